namespace Bradavia.Core.Droid.Locations
{
    public delegate void BradaviaLocationListener_LocationChanged(Android.Locations.Location location);
    public delegate void BradaviaLocationListener_EventHandler();

    /// <summary>
    /// A position of the device; callers choose the angle unit of Latitude and Longitude
    /// </summary>
    public class BradaviaDeviceLocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        /// <summary>
        /// UTC time of the fix, in milliseconds since 1970 (as Location.Time)
        /// </summary>
        public long Time { get; set; }
    }
}
