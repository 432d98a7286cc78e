/*
 * Holds app-wide constants and two helpers. One builds the app's folder path under external
 * storage and creates the folder if needed. The other checks the runtime permissions for Bluetooth
 * scanning, Bluetooth connecting and location, and asks for them when any is missing.
 * RC_ANDROID_PERMISSION is the request code sent with that request.
 */
using System.IO;
using Android.App;
using Android.OS;
using Bradavia.Core.Droid.Files;

namespace Alrinor.GalsaTra.Application
{
    public class GalsaTraApp
    {
        public const string GALSATRA_APP_PATH = "GalsaTra";
        public const int RC_ANDROID_PERMISSION = 100;

        /// <summary>
        /// Computed on every read; a failure to create the folder is ignored and the path is still
        /// returned.
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                var appPath = Path.Combine(BradaviaFilesHelper.GetExternalStoragePath(), GALSATRA_APP_PATH);
                try
                {
                    if (!Directory.Exists(appPath))
                    {
                        Directory.CreateDirectory(appPath);
                    }
                }
                catch { }

                return appPath;
            }
        }

        public static bool CheckPermissions(Activity activity)
        {
            bool retVal = true;
            // Below Android 6 (API 23) there are no runtime permission checks, so the method
            // returns true and never asks.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                foreach (string permission in new[]
                {
                    Android.Manifest.Permission.BluetoothScan,
                    Android.Manifest.Permission.BluetoothConnect,
                    Android.Manifest.Permission.AccessFineLocation
                })
                {
                    // Bluetooth scan and connect exist from Android 12 (API 31) on; earlier
                    // versions never grant them, so only location is checked there.
                    if (permission != Android.Manifest.Permission.AccessFineLocation && Build.VERSION.SdkInt < BuildVersionCodes.S)
                        continue;

                    if (activity.CheckSelfPermission(permission) != Android.Content.PM.Permission.Granted)
                    {
                        retVal = false;
                        // One missing permission is enough to trigger the request, so the
                        // remaining permissions are not checked.
                        break;
                    }
                }
            }

            if (!retVal)
            {
                AskPermission(activity);
            }

            return retVal;
        }

        private static void AskPermission(Activity activity)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                // All three permissions are requested together on every version, and the results
                // come back to the activity under RC_ANDROID_PERMISSION.
                activity.RequestPermissions(new[]
                    {
                        Android.Manifest.Permission.BluetoothScan,
                        Android.Manifest.Permission.BluetoothConnect,
                        Android.Manifest.Permission.AccessFineLocation
                    },
                    RC_ANDROID_PERMISSION);
            }
        }
    }
}
