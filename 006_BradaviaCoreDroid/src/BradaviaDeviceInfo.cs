using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Net;
using Android.Net.Wifi;

namespace Bradavia.Core.Droid
{
    /// <summary>
    /// Class to provide information about the device
    /// </summary>
    public static class BradaviaDeviceInfo
    {
        /// <summary>
        /// Checks run top to bottom and the first match wins, so a device matching two rules gets
        /// the earlier model. Every Build value is upper-cased before comparing, so the literals
        /// must stay upper case.
        /// </summary>
        public static ControllerModel ControllerModel
        {
            get
            {
                if (Build.Manufacturer.ToUpper() == "HHG")
                {
                    if (Build.Model.ToUpper() == "NAUTIZ X8" || Build.Model.ToUpper() == "ZENIUS8")
                    {
                        return ControllerModel.NautizX8;
                    }
                }

                if (Build.Device.ToUpper() == "EVODROID_R7V2")
                {
                    return ControllerModel.GeoTabPro;
                }

                if (Build.Brand.ToUpper() == "HANDHELD" && Build.Device.ToUpper() == "ALGIZRT7")
                {
                    return ControllerModel.AlgizRT7;
                }

                if (Build.Brand.ToUpper() == "GETAC" && Build.Device.ToUpper() == "ZX70")
                {
                    return ControllerModel.Getac_Z700;
                }

                if (Build.Brand.ToUpper() == "SAMSUNG" && Build.Model.ToUpper() == "SM-T365")
                {
                    return ControllerModel.Samsung_TabActive1;
                }

                if (Build.Brand.ToUpper() == "JUNIPERSYSTEMS" && Build.Model.ToUpper() == "MESA2")
                {
                    return ControllerModel.Mesa2;
                }

                // Matches any model name containing the text, from either of the two
                // manufacturers, so model variants map to the same value.
                if ((Build.Manufacturer.ToUpper() == "GEOELECTRON" && Build.Model.ToUpper().Contains("ZENIUSX")) || (Build.Manufacturer.ToUpper() == "GEOMAX" && Build.Model.ToUpper().Contains("ZENIUSX")))
                {
                    return ControllerModel.ZeniusX;
                }

                if (Build.Manufacturer.ToUpper() == "PANASONIC" && Build.Model.ToUpper() == "FZ-B2D")
                {
                    return ControllerModel.Panasonic_FZB2D;
                }

                if (Build.Manufacturer.ToUpper() == "K-TOUCH" && Build.Model.ToUpper() == "UT30")
                {
                    return ControllerModel.Zenius800;
                }

                // A prefix match, so any manufacturer string starting with the text qualifies, not
                // only one exact spelling.
                if (Build.Manufacturer.ToUpper().StartsWith("JUNIPER") && Build.Model.ToUpper() == "MS3A")
                {
                    return ControllerModel.Mesa3;
                }

                if (Build.Brand.ToUpper() == "ALPS" && Build.Model.ToUpper() == "T17A")
                {
                    return ControllerModel.HowayGIS_HC1;
                }

                // Fallback for every device that matches none of the rules above.
                return ControllerModel.AndroidDevie;
            }
        }

        /// <summary>
        /// Check if the device is a Tablet
        /// </summary>
        /// <param name="context">Current context</param>
        public static bool IsTablet(Context context) 
        {
            // These two models count as tablets whatever their screen layout reports.
            if (ControllerModel == ControllerModel.Mesa3 || ControllerModel == ControllerModel.Zenius800)
            {
                return true;
            }

            // The size bits of ScreenLayout are ordered small, normal, large, xlarge, so ">=
            // large" takes both large and xlarge screens.
            return (context.Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask) >= ScreenLayout.SizeLarge;
        }

        /// <summary>
        /// Check if the device is using Landscape orientation
        /// </summary>
        /// <param name="context">Current context</param>
        public static bool IsLandscape(Context context) 
        {
            return context.Resources.Configuration.Orientation == Orientation.Landscape;
        }

        /// <summary>
        /// Check if the device is a high resolution device
        /// </summary>
        /// <param name="metrics">Metrics of the current device</param>
        public static bool IsHighResolution(Android.Util.DisplayMetrics metrics)
        {
            // Density 1.0 is the 160 dpi baseline, so only screens denser than mdpi count; an ldpi
            // screen at 0.75 returns false.
            return metrics.Density > 1.0f;
        }

        /// <summary>
        /// Indicates if the device use an X86 architecture
        /// </summary>
        /// <returns>True if the current device is x86</returns>
        public static bool IsX86Architecture()
        {
            // If no ABI is reported, the empty string is compared and the result is false.
            return GetCPUAbi().ToUpper() == "X86";
        }

        /// <summary>
        /// Retrieves the CPU Abi used by the current device
        /// </summary>
        public static string GetCPUAbi()
        {
            // API 21 introduced SupportedAbis; older releases only expose the single CpuAbi value.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                IList<string> abis = Build.SupportedAbis;
                if (abis.Count > 0)
                {
                    // the first one is preferred
                    return abis[0];
                }
                // An empty list gives an empty string rather than an exception, so callers must
                // treat "" as unknown.
                return "";
            }
            else
            {
                return Build.CpuAbi;
            }
        }

        /// <summary>
        /// Indicates if the current device has a camera
        /// </summary>
        /// <param name="context">Current context</param>
        /// <returns>True if the device has a camera</returns>
        public static bool HasCamera(Context context)
        {
            if (context.PackageManager.HasSystemFeature(Android.Content.PM.PackageManager.FeatureCamera))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get the Stats bar height based on the screen resolution
        /// </summary>
        /// <param name="metrics">Current screen metrics</param>
        /// <returns>Height of the stats bar</returns>
        public static int GetStatusBarHeight(Android.Util.DisplayMetrics metrics)
        {
            //                       ldpi  mdpi  hdpi  xhdpi xxhdpi
            //            dp      =     25    25    38    50   75   
            //            px      =     19    25    38    50   75
            //            density =    120   160   240   320   480

            int height = 25;
            // Density is a scale factor, so multiplying by 160 gives dpi: 1.5 x 160 = 240 selects
            // the hdpi case. Values that are not exact, such as 2.625 x 160 = 420, fall to the
            // default.
            switch ((int)(metrics.Density * 160))
            {
                case 160: //mdpi => 25px
                    height = 25;
                    break;
                case 120: //ldpi => 19px
                    height = 19;
                    break;
                case 240: //hdpi => 38px
                    height = 38;
                    break;
                case 320: //xhdpi => 50px
                    height = 50;
                    break;
                case 480: //xxhdpi => 75px
                    height = 75;
                    break;
                default: //mdpi => 25px
                    height = 25;
                    break;
            }

            return height;
        }

        /// <summary>
        /// Get the device surface orientation
        /// </summary>
        /// <param name="context">Current context</param>
        /// <returns>The surface orientation</returns>
        public static SurfaceOrientation GetSurfaceOrientation(Context context)
        {
            IWindowManager windowManager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            return windowManager.DefaultDisplay.Rotation;
        }

        /// <summary>
        /// Get the default orientation of the device.
        /// </summary>
        /// <param name="context">Current context</param>
        /// <remarks>The device may be running on portrait, but the default orientation is landscape</remarks>
        public static Orientation GetDeviceDefaultOrientation(Context context)
        {
            IWindowManager windowManager = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            Configuration configuration = context.Resources.Configuration;
            // The current rotation from the default orientation; it is combined with the
            // configuration below to work out the default.
            SurfaceOrientation rotation = windowManager.DefaultDisplay.Rotation;

            // A landscape config at 0 or 180 degrees, or a portrait config at 90 or 270, means the
            // unrotated screen is landscape. Every other combination is reported as portrait.
            if ((
                    ((rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180) && configuration.Orientation == Orientation.Landscape)
                    ||
                    ((rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270) && configuration.Orientation == Orientation.Portrait)
                )
               )
            {
                return Orientation.Landscape;
            }

            return Orientation.Portrait;
        }

        /// <summary>
        /// Check for internet connexion
        /// </summary>
        /// <param name="context">Current context</param>
        /// <returns>True if internet is available, false otherwise</returns>
        public static bool CheckInternet(Context context)
        {
            try
            {
                ConnectivityManager connectivity = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
                // ActiveNetworkInfo is null when no network is active, so there is no connection.
                if (connectivity.ActiveNetworkInfo != null)
                {
                    if (connectivity.ActiveNetworkInfo.IsConnected)
                    {
                        // On Wi-Fi a connected state alone is not accepted; the link speed must
                        // also pass the check below.
                        if (connectivity.ActiveNetworkInfo.Type == ConnectivityType.Wifi)
                        {
                            WifiInfo wifi = ((WifiManager)context.GetSystemService(Context.WifiService)).ConnectionInfo;
                            if (wifi != null)
                            {
                                // LinkSpeed is in Mbps, so a link of 3 Mbps or less counts as no
                                // internet.
                                return wifi.LinkSpeed > 3;
                            }

                            return false;
                        }

                        // Any connected non-Wi-Fi network, such as mobile data, counts as internet
                        // with no speed check.
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                // Any exception, such as a missing service, reports no internet instead of
                // throwing.
                return false;
            }
        }

        /// <summary>
        /// Retrieves the strength of the wifi network
        /// </summary>
        /// <param name="context">Current context</param>
        /// <returns>The level of the wifi connection</returns>
        public static BradaviaWifiSignal GetWifiStrength(Context context)
        {
            try
            {
                ConnectivityManager connectivity = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
                if (connectivity.ActiveNetworkInfo != null)
                {
                    if (connectivity.ActiveNetworkInfo.IsConnected)
                    {
                        NetworkCapabilities capabilities = connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork);
                        if (capabilities != null)
                        {
                            if (capabilities.HasTransport(TransportType.Wifi))
                            {
                                WifiInfo wifiInfo = ((WifiManager)context.GetSystemService(Context.WifiService)).ConnectionInfo;
                                // CalculateSignalLevel with 4 levels returns 0 to 3, and this is
                                // cast straight to BradaviaWifiSignal, so the enum's first four
                                // values must line up with those levels.
                                int level = WifiManager.CalculateSignalLevel(wifiInfo.Rssi, 4);

                                if (wifiInfo != null)
                                {
                                    return (BradaviaWifiSignal)level;
                                }
                                else
                                {
                                    return BradaviaWifiSignal.Unknown;
                                }
                            }
                        }
                    }                    
                }

                // No active network, no connection, no capabilities, or a non-Wi-Fi transport all
                // give Unknown.
                return BradaviaWifiSignal.Unknown;
            }
            catch
            {
                return BradaviaWifiSignal.Unknown;
            }
        }
    }
}
