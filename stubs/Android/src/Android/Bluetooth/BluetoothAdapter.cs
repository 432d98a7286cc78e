// Stand-in for the Android platform (Android.Bluetooth.BluetoothAdapter): the phone's Bluetooth, its nearby devices from the devices file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Bluetooth
{
    /// <summary>
    /// "--bluetooth absent" gives no adapter, "--bluetooth off" an adapter that is off until an enable
    /// request is allowed ("--bluetooth-enable allow", the default, or "refuse"). Nearby devices are the
    /// lines "&lt;name&gt; &lt;mac&gt; &lt;port&gt;" of "--devices FILE".
    /// </summary>
    public sealed partial class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionDiscoveryStarted = "android.bluetooth.adapter.action.DISCOVERY_STARTED";
        public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";

        // Discovery finds one device after another, this far apart.
        const int FoundIntervalMs = 300;

        static BluetoothAdapter s_default;

        readonly Phone.PhoneOptions m_options = Phone.Device.Options;
        Handler m_discovery;

        static BluetoothAdapter() => Phone.Device.IntentHandlers.Add(AnswerEnableRequest);

        BluetoothAdapter() { IsEnabled = m_options.Bluetooth != "off"; }

        /// <summary>One adapter for each set of phone options (tests give each phone new options).</summary>
        public static BluetoothAdapter DefaultAdapter =>
            Phone.Device.Options.Bluetooth == "absent" ? null
            : s_default?.m_options == Phone.Device.Options ? s_default : s_default = new BluetoothAdapter();

        public bool IsEnabled { get; private set; }

        /// <summary>Broadcasts started, then each nearby device found, then finished, on the UI thread.</summary>
        public bool StartDiscovery()
        {
            if (!IsEnabled)
                return false;
            CancelDiscovery();
            Phone.Device.EnsureStarted();
            var discovery = m_discovery = new Handler(Looper.MainLooper);
            var devices = NearbyDevices();
            discovery.Post(() => Broadcast(new Intent(ActionDiscoveryStarted)));
            for (int i = 0; i < devices.Count; i++)
            {
                var found = new Intent(BluetoothDevice.ActionFound);
                found.PutExtra(BluetoothDevice.ExtraDevice, devices[i]);
                discovery.PostDelayed(() => Broadcast(found), (i + 1) * FoundIntervalMs);
            }
            discovery.PostDelayed(() => Finish(discovery), (devices.Count + 1) * FoundIntervalMs);
            return true;
        }

        public bool CancelDiscovery()
        {
            var discovery = m_discovery;
            if (discovery == null)
                return true;
            discovery.RemoveCallbacksAndMessages(null);
            discovery.Post(() => Finish(discovery));
            return true;
        }

        public BluetoothDevice GetRemoteDevice(string address) =>
            NearbyDevices().FirstOrDefault(d => string.Equals(d.Address, address, StringComparison.OrdinalIgnoreCase))
            ?? new BluetoothDevice(null, address.ToUpperInvariant(), 0);

        void Finish(Handler discovery)
        {
            if (m_discovery != discovery)
                return;
            m_discovery = null;
            Broadcast(new Intent(ActionDiscoveryFinished));
        }

        static void Broadcast(Intent intent) => Phone.Device.SendBroadcast(Phone.Device.App, intent);

        static List<BluetoothDevice> NearbyDevices()
        {
            string file = Phone.Device.Options.DevicesFile;
            if (file == null)
                return new List<BluetoothDevice>();
            return File.ReadAllLines(file)
                .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Where(f => f.Length == 3 && !f[0].StartsWith("#"))
                .Select(f => new BluetoothDevice(f[0], f[1].ToUpperInvariant(), int.Parse(f[2], System.Globalization.CultureInfo.InvariantCulture)))
                .ToList();
        }

        /// <summary>The system's "turn Bluetooth on?" question, answered as the options say.</summary>
        static bool AnswerEnableRequest(Context from, Intent intent, int requestCode)
        {
            if (intent.Action != ActionRequestEnable || DefaultAdapter == null)
                return false;
            bool allow = Phone.Device.Options.Get("bluetooth-enable") != "refuse";
            DefaultAdapter.IsEnabled |= allow;
            Phone.Device.Print("BLUETOOTH: enable request " + (allow ? "allowed" : "refused"));
            Phone.Device.DeliverResult(from, requestCode, allow ? Result.Ok : Result.Canceled, null);
            return true;
        }
    }
}
