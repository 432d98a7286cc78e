using Android.Content;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth;

namespace Alrinor.GalsaTra.Services
{
    /// <summary>
    /// Opens a locator link through Android Bluetooth: the device with MacAddress.
    /// </summary>
    public class AndroidBluetoothConnectionParameters : IConnectionParameters
    {
        public Context Context { get; set; }

        public string MacAddress { get; set; }
    }
}
