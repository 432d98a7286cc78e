using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Locations;

namespace Bradavia.Core.Droid.Locations
{
    /// <summary>
    /// Position and address helpers
    /// </summary>
    public static class BradaviaLocationHelper
    {
        /// <summary>
        /// The most recent position any provider knows, or null
        /// </summary>
        /// <param name="context">Current context</param>
        public static Location GetLastKnownLocation(Context context)
        {
            LocationManager manager = (LocationManager)context.GetSystemService(Context.LocationService);
            Location best = null;
            foreach (string provider in manager.GetProviders(true))
            {
                Location location = manager.GetLastKnownLocation(provider);
                if (location != null && (best == null || location.Time > best.Time))
                {
                    best = location;
                }
            }

            return best;
        }

        /// <summary>
        /// The address at a position; "lat, lon" when no address is found
        /// </summary>
        /// <param name="context">Current context</param>
        /// <param name="latitude">Latitude in degrees</param>
        /// <param name="longitude">Longitude in degrees</param>
        public static string GetAddressFromLocation(Context context, double latitude, double longitude)
        {
            Geocoder geocoder = new Geocoder(context);
            IList<Address> addresses = geocoder.GetFromLocation(latitude, longitude, 1);
            if (addresses != null && addresses.Count > 0)
            {
                List<string> lines = new List<string>();
                for (int i = 0; i <= addresses[0].MaxAddressLineIndex; i++)
                {
                    lines.Add(addresses[0].GetAddressLine(i));
                }

                return string.Join(", ", lines);
            }

            return latitude.ToString("F6", CultureInfo.InvariantCulture) + ", " + longitude.ToString("F6", CultureInfo.InvariantCulture);
        }
    }
}
