// Stand-in for the Android platform (Android.Net: Uri, ConnectivityManager, NetworkInfo, NetworkCapabilities): the network of the --network option.
using System;
using Android.OS;

namespace Android.Net
{
    public abstract partial class Uri : Java.Lang.Object, IParcelable, IComparable
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);

        public abstract string Scheme { get; }
        public abstract string Path { get; }
        public int CompareTo(object obj) => string.CompareOrdinal(ToString(), obj?.ToString());
        public override bool Equals(object obj) => obj is Uri u && u.ToString() == ToString();
        public override int GetHashCode() => ToString().GetHashCode();

        sealed class StringUri : Uri
        {
            readonly string m_text;
            public StringUri(string text) { m_text = text ?? throw new ArgumentNullException("uriString"); }
            public override string Scheme { get { int i = m_text.IndexOf(':'); return i > 0 ? m_text.Substring(0, i) : null; } }
            public override string Path
            {
                get
                {
                    int i = m_text.IndexOf("://", StringComparison.Ordinal);
                    if (i < 0) { int c = m_text.IndexOf(':'); return c < 0 ? m_text : null; }
                    string rest = m_text.Substring(i + 3);
                    int slash = rest.IndexOf('/');
                    return slash < 0 ? "" : System.Uri.UnescapeDataString(rest.Substring(slash));
                }
            }
            public override string ToString() => m_text;
        }
    }

    public enum ConnectivityType
    {
        Mobile = 0, Wifi = 1,
    }

    public enum TransportType
    {
        Cellular = 0, Wifi = 1,
    }

    public partial class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type) { Type = type; }
        public ConnectivityType Type { get; }
        /// <summary>
        /// Always true in this stub; Android reports the network's actual connection state.
        /// </summary>
        public bool IsConnected => true;
    }

    public partial class Network : Java.Lang.Object
    {
        internal Network(ConnectivityType type) { Type = type; }
        internal ConnectivityType Type { get; }
    }

    public partial class NetworkCapabilities : Java.Lang.Object
    {
        readonly ConnectivityType m_type;
        internal NetworkCapabilities(ConnectivityType type) { m_type = type; }
        public bool HasTransport(TransportType transportType) =>
            transportType == (m_type == ConnectivityType.Wifi ? TransportType.Wifi : TransportType.Cellular);
    }

    public partial class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }

        ConnectivityType? Current
        {
            get
            {
                switch (Phone.Device.Options.Network)
                {
                    case "wifi": return ConnectivityType.Wifi;
                    case "mobile": return ConnectivityType.Mobile;
                    default: return null;
                }
            }
        }

        public NetworkInfo ActiveNetworkInfo => Current is ConnectivityType t ? new NetworkInfo(t) : null;
        public Network ActiveNetwork => Current is ConnectivityType t ? new Network(t) : null;
        public NetworkCapabilities GetNetworkCapabilities(Network network) => network == null ? null : new NetworkCapabilities(network.Type);
    }
}

namespace Android.Net.Wifi
{
    public partial class WifiManager : Java.Lang.Object
    {
        internal WifiManager() { }

        /// <summary>
        /// Wi-Fi counts as enabled only while the network option is wifi, whereas on Android the
        /// radio can be on without the phone using it.
        /// </summary>
        public bool IsWifiEnabled => Phone.Device.Options.Network == "wifi";

        /// <summary>The Wi-Fi link of the --wifi option while the phone is on Wi-Fi, otherwise an unconnected link.</summary>
        public WifiInfo ConnectionInfo => IsWifiEnabled
            ? new WifiInfo(Phone.Device.Options.WifiRssi, Phone.Device.Options.WifiLinkSpeed, "\"phone-wifi\"")
            : new WifiInfo(-127, -1, "<unknown ssid>");

        /// <summary>Spreads -100 dBm (level 0) to -55 dBm (top level) evenly over the levels.</summary>
        public static int CalculateSignalLevel(int rssi, int numLevels)
        {
            const int min = -100, max = -55;
            if (rssi <= min)
                return 0;
            if (rssi >= max)
                return numLevels - 1;
            return (rssi - min) * (numLevels - 1) / (max - min);
        }
    }

    public partial class WifiInfo : Java.Lang.Object
    {
        internal WifiInfo(int rssi, int linkSpeed, string ssid) { Rssi = rssi; LinkSpeed = linkSpeed; SSID = ssid; }
        public int Rssi { get; }
        public int LinkSpeed { get; }
        public string SSID { get; }
    }
}
