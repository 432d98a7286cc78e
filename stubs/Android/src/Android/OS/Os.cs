// Stand-in for the Android platform (Android.OS: Bundle, IParcelable, IBinder, Build, SystemClock, Environment).
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
    public partial interface IParcelable : IJavaObject
    {
    }

    public partial interface IBinder : IJavaObject
    {
    }

    public partial class Binder : Java.Lang.Object, IBinder
    {
    }

    public sealed partial class Bundle : Java.Lang.Object, IParcelable
    {
    }

    public enum BuildVersionCodes
    {
        M = 23,
        S = 31,
    }

    /// <summary>The phone's identity, from the phone program's --build option.</summary>
    public static partial class Build
    {
        public static string Manufacturer => Phone.Device.Options.Manufacturer;
        public static string Brand => Phone.Device.Options.Brand;
        public static string Model => Phone.Device.Options.Model;
        public static string Device => Phone.Device.Options.DeviceName;
        public static IList<string> SupportedAbis => Phone.Device.Options.Abis.ToList();
        public static string CpuAbi => Phone.Device.Options.Abis.FirstOrDefault() ?? "";

        public static partial class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Phone.Device.Options.SdkInt;
        }
    }

    public static partial class SystemClock
    {
        /// <summary>
        /// Uptime counts from the first use of SystemClock, not from boot as on Android.
        /// </summary>
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        public static long UptimeMillis() => s_clock.ElapsedMilliseconds;
    }

    /// <summary>External storage is the folder "external" under the phone's --storage folder.</summary>
    public partial class Environment : Java.Lang.Object
    {
        public static Java.IO.File ExternalStorageDirectory => Phone.Device.ExternalFolder(null);
    }
}
