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
        readonly Dictionary<string, object> m_map;

        public Bundle() { m_map = new Dictionary<string, object>(); }
        internal Bundle(IReadOnlyDictionary<string, object> map) { m_map = map.ToDictionary(k => k.Key, k => k.Value); }

        public int Size() => m_map.Count;
        public bool IsEmpty => m_map.Count == 0;
        public bool ContainsKey(string key) => m_map.ContainsKey(key);
        public ICollection<string> KeySet() => m_map.Keys.ToList();
        public Java.Lang.Object Get(string key) => m_map.TryGetValue(key, out object v) ? v as Java.Lang.Object ?? Box(v) : null;
        public void Remove(string key) => m_map.Remove(key);
        public void Clear() => m_map.Clear();

        static Java.Lang.Object Box(object v)
        {
            switch (v)
            {
                case int i: return i;
                case long l: return l;
                case bool b: return b;
                case double d: return d;
                case string s: return s;
                default: return null;
            }
        }

        public void PutString(string key, string value) => m_map[key] = value;
        public void PutInt(string key, int value) => m_map[key] = value;
        public void PutLong(string key, long value) => m_map[key] = value;
        public void PutBoolean(string key, bool value) => m_map[key] = value;
        public void PutDouble(string key, double value) => m_map[key] = value;
        public void PutStringArray(string key, string[] value) => m_map[key] = value;
        public void PutParcelable(string key, IParcelable value) => m_map[key] = value;
        public void PutBundle(string key, Bundle value) => m_map[key] = value;

        public string GetString(string key) => m_map.TryGetValue(key, out object v) ? v as string : null;
        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;
        public int GetInt(string key, int defaultValue = 0) => m_map.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public long GetLong(string key, long defaultValue = 0) => m_map.TryGetValue(key, out object v) && v is long l ? l : defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => m_map.TryGetValue(key, out object v) && v is bool b ? b : defaultValue;
        public double GetDouble(string key, double defaultValue = 0) => m_map.TryGetValue(key, out object v) && v is double d ? d : defaultValue;
        public string[] GetStringArray(string key) => m_map.TryGetValue(key, out object v) ? v as string[] : null;
        public Java.Lang.Object GetParcelable(string key) => m_map.TryGetValue(key, out object v) ? v as Java.Lang.Object : null;
        public Bundle GetBundle(string key) => m_map.TryGetValue(key, out object v) ? v as Bundle : null;
    }

    public enum BuildVersionCodes
    {
        Base = 1, Kitkat = 19, Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27,
        P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33, UpsideDownCake = 34, VanillaIceCream = 35,
    }

    /// <summary>The phone's identity, from the phone program's --build option.</summary>
    public static partial class Build
    {
        public static string Manufacturer => Phone.Device.Options.Manufacturer;
        public static string Brand => Phone.Device.Options.Brand;
        public static string Model => Phone.Device.Options.Model;
        public static string Device => Phone.Device.Options.DeviceName;
        public static string Product => Phone.Device.Options.DeviceName;
        public static string Hardware => Phone.Device.Options.DeviceName;
        public static IList<string> SupportedAbis => Phone.Device.Options.Abis.ToList();
        public static string CpuAbi => Phone.Device.Options.Abis.FirstOrDefault() ?? "";
        public static string Serial => "unknown";

        public static partial class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Phone.Device.Options.SdkInt;
            public static string Release => Phone.Device.Options.SdkInt >= 33 ? "13" : Phone.Device.Options.SdkInt.ToString();
        }
    }

    public static partial class SystemClock
    {
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        public static long UptimeMillis() => s_clock.ElapsedMilliseconds;
        public static long ElapsedRealtime() => s_clock.ElapsedMilliseconds;
        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }

    /// <summary>External storage is the folder "external" under the phone's --storage folder.</summary>
    public partial class Environment : Java.Lang.Object
    {
        public const string MediaMounted = "mounted";
        public static string DirectoryDownloads => "Download";
        public static string DirectoryDocuments => "Documents";
        public static string DirectoryPictures => "Pictures";
        public static Java.IO.File ExternalStorageDirectory => Phone.Device.ExternalFolder(null);
        public static Java.IO.File DataDirectory => Phone.Device.Folder("..");
        public static string ExternalStorageState => MediaMounted;
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(ExternalStorageDirectory, type);
    }
}
