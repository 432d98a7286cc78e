// Stand-in for the Android platform (Android.Locations): the phone's position is the --position option; without it location is off.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Locations
{
    public partial class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public long Time { get; set; }
    }

    public partial interface ILocationListener : Android.Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public enum Availability
    {
    }

    public partial class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";

        readonly List<ILocationListener> m_listeners = new List<ILocationListener>();

        internal LocationManager() { }

        internal static Location Current(string provider)
        {
            var p = Phone.Device.Options.Position;
            if (p == null)
                return null;
            return new Location(provider) { Latitude = p[0], Longitude = p[1], Altitude = p.Length > 2 ? p[2] : 0, Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
        }

        public IList<string> AllProviders => new List<string> { GpsProvider, NetworkProvider, PassiveProvider };
        public IList<string> GetProviders(bool enabledOnly) => enabledOnly && !IsLocationEnabled ? new List<string> { PassiveProvider } : AllProviders;
        public bool IsLocationEnabled => Phone.Device.Options.Position != null;
        public bool IsProviderEnabled(string provider) => provider == PassiveProvider || IsLocationEnabled;
        public Location GetLastKnownLocation(string provider) => IsProviderEnabled(provider) ? Current(provider) : null;

        /// <summary>A disabled provider reports so; an enabled one delivers the phone's position on the looper.</summary>
        public void RequestLocationUpdates(string provider, long minTimeMs, float minDistanceM, ILocationListener listener)
        {
            m_listeners.Add(listener);
            var handler = new Handler(Looper.MyLooper() ?? Looper.MainLooper);
            // Only one update is posted per request, and minTimeMs and minDistanceM are ignored,
            // whereas Android keeps delivering updates until RemoveUpdates.
            handler.Post(() =>
            {
                if (!m_listeners.Contains(listener))
                    return;
                if (IsProviderEnabled(provider))
                    listener.OnLocationChanged(Current(provider));
                else
                    listener.OnProviderDisabled(provider);
            });
        }

        public void RemoveUpdates(ILocationListener listener) => m_listeners.Remove(listener);
    }

    public partial class Address : Java.Lang.Object
    {
        readonly List<string> m_lines = new List<string>();
        public int MaxAddressLineIndex => m_lines.Count - 1;
        public string GetAddressLine(int index) => index >= 0 && index < m_lines.Count ? m_lines[index] : null;
    }

    /// <summary>The phone has no geocoding service, so no address is found.</summary>
    public sealed partial class Geocoder : Java.Lang.Object
    {
        public Geocoder(Android.Content.Context context) { }
        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => new List<Address>();
    }
}
