/*
 * Extends the Bluetooth contract with a settable ThreadStart named ReadLoopBase.
 */
using System.Threading;

namespace Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth
{
    public interface IPlatformSpecificBluetoothService : IBluetoothService
    {
        ThreadStart ReadLoopBase { get; set; }

    }
}
