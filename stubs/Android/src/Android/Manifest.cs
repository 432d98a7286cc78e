// Stand-in for the Android platform (Android.Manifest): only the members this project calls.
namespace Android
{
    public sealed partial class Manifest
    {
        public sealed partial class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
        }
    }
}
