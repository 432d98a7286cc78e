// Stand-in for the Android platform (Android.Bluetooth.BluetoothDevice): a nearby device of the devices file.
using Android.OS;

namespace Android.Bluetooth
{
    public sealed partial class BluetoothDevice : Java.Lang.Object, IParcelable
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";

        internal BluetoothDevice(string name, string address, int port)
        {
            Name = name;
            Address = address;
            Port = port;
        }

        public string Name { get; }

        public string Address { get; }

        /// <summary>The 127.0.0.1 port that stands for the device's serial port; 0 for a device not nearby.</summary>
        internal int Port { get; }

        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this);

        public override string ToString() => Address;
    }
}
