/*
 * Contract for a disposable Bluetooth connection: open a port with parameters and a cancellation
 * token, send bytes, read through ReadStream, close the socket, and report state through flags, a
 * change event and two reset events.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth
{
    public interface IBluetoothService : IDisposable
    {
        event EventHandler<bool> OnIsConnectChanged;

        Stream ReadStream { get; }

        ManualResetEventSlim MessageReceivedEvent { get; }
        ManualResetEventSlim MessageHandledEvent { get; }

        bool IsConnected { get; }
        bool IsOpen { get; }
        void CloseSocket();

        Task Send(byte[] data);

        Task OpenPort(IConnectionParameters parameters, CancellationToken token);
    }
}
