// Stand-in for the Android platform (the phone's hardware and surroundings): the phone program's options.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Views;

namespace Phone
{
    /// <summary>
    /// What the phone is: its identity, screen, network, storage, position, other apps. Options are parsed
    /// leniently: "--name value" pairs (or "--name" alone for a switch); unknown names are kept in Extra.
    /// </summary>
    public partial class PhoneOptions
    {
        public string Manufacturer = "Samsung";
        public string Brand = "samsung";
        public string Model = "SM-T575";
        public string DeviceName = "gts3lltexx";
        public int SdkInt = 33;
        public string[] Abis = { "arm64-v8a", "armeabi-v7a" };

        /// <summary>Natural (rotation 0) screen size in pixels, and density (1 = 160 dpi).</summary>
        public int ScreenWidth = 1920;
        public int ScreenHeight = 1200;
        public float Density = 2f;
        public SurfaceOrientation Rotation = SurfaceOrientation.Rotation0;

        /// <summary>"wifi", "mobile" or "none".</summary>
        public string Network = "wifi";
        public int WifiRssi = -50;
        public int WifiLinkSpeed = 72;

        /// <summary>Folder holding external storage ("external") and app data ("data/&lt;package&gt;").</summary>
        public string Storage = Path.Combine(Path.GetTempPath(), "phone-" + Environment.ProcessId);
        public string DevicesFile;
        /// <summary>"on", "off" or "absent".</summary>
        public string Bluetooth = "on";
        /// <summary>Latitude, longitude (degrees) and altitude (m); null: location is off.</summary>
        public double[] Position;
        public string Package;
        public string[] MailApps = { "com.android.email" };
        public HashSet<string> Features = new HashSet<string>
        {
            "android.hardware.camera", "android.hardware.camera.any", "android.hardware.bluetooth",
            "android.hardware.location.gps", "android.hardware.wifi",
        };
        public bool Log;

        /// <summary>Options this class does not know, for later parts of the phone.</summary>
        public readonly Dictionary<string, string> Extra = new Dictionary<string, string>();

        public string Get(string name) => Extra.TryGetValue(name, out string v) ? v : null;

        /// <summary>Reads options; returns the arguments that are not options (the assembly path first).</summary>
        public List<string> Parse(IEnumerable<string> args)
        {
            var rest = new List<string>();
            var list = args.ToList();
            for (int i = 0; i < list.Count; i++)
            {
                string a = list[i];
                if (!a.StartsWith("--"))
                {
                    rest.Add(a);
                    continue;
                }
                string name = a.Substring(2);
                string value = null;
                int eq = name.IndexOf('=');
                if (eq >= 0)
                {
                    value = name.Substring(eq + 1);
                    name = name.Substring(0, eq);
                }
                else if (i + 1 < list.Count && !list[i + 1].StartsWith("--"))
                    value = list[++i];
                Set(name, value);
            }
            return rest;
        }

        public void Set(string name, string value)
        {
            var inv = CultureInfo.InvariantCulture;
            switch (name)
            {
                case "storage": Storage = Path.GetFullPath(value); break;
                case "devices": DevicesFile = Path.GetFullPath(value); break;
                case "bluetooth": Bluetooth = value ?? "on"; break;
                case "position": Position = value.Split(',').Select(v => double.Parse(v, inv)).ToArray(); break;
                case "network": Network = value; break;
                case "wifi":
                    var w = value.Split(',');
                    WifiRssi = int.Parse(w[0], inv);
                    if (w.Length > 1) WifiLinkSpeed = int.Parse(w[1], inv);
                    break;
                case "screen":
                    var at = value.Split('@');
                    var wh = at[0].Split('x');
                    ScreenWidth = int.Parse(wh[0], inv);
                    ScreenHeight = int.Parse(wh[1], inv);
                    if (at.Length > 1) Density = float.Parse(at[1], inv);
                    break;
                case "rotation": Rotation = (SurfaceOrientation)(int.Parse(value, inv) / 90); break;
                case "package": Package = value; break;
                case "mail-apps": MailApps = value == "none" ? new string[0] : value.Split(','); break;
                case "features": Features = new HashSet<string>(value.Split(',', StringSplitOptions.RemoveEmptyEntries)); break;
                case "log": Log = true; break;
                case "build":
                    foreach (var kv in value.Split(','))
                    {
                        var p = kv.Split('=', 2);
                        switch (p[0])
                        {
                            case "manufacturer": Manufacturer = p[1]; break;
                            case "brand": Brand = p[1]; break;
                            case "model": Model = p[1]; break;
                            case "device": DeviceName = p[1]; break;
                            case "sdk": SdkInt = int.Parse(p[1], inv); break;
                            case "abi": Abis = p[1].Split('/'); break;
                        }
                    }
                    break;
                default: Extra[name] = value; break;
            }
        }
    }
}
