// Stand-in for the Android platform (Android.Content.PM: PackageManager, ResolveInfo, LabeledIntent, enums): the phone's other apps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1, Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags : long
    {
        Activities = 1, MetaData = 128, MatchDefaultOnly = 65536, MatchAll = 131072,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5,
        SensorLandscape = 6, SensorPortrait = 7, ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10,
        Locked = 14,
    }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64,
        Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048,
        Density = 4096, LayoutDirection = 8192, FontScale = 1073741824,
    }

    public enum LaunchMode
    {
        Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3,
    }

    public partial class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraAny = "android.hardware.camera.any";
        public const string FeatureBluetooth = "android.hardware.bluetooth";
        public const string FeatureLocationGps = "android.hardware.location.gps";
        public const string FeatureWifi = "android.hardware.wifi";

        internal PackageManager() { }

        public bool HasSystemFeature(string name) => Phone.Device.Options.Features.Contains(name);

        /// <summary>The mail apps of the --mail-apps option answer e-mail intents (SENDTO mailto:, SEND of message/rfc822).</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            bool mail = (intent.Action == Intent.ActionSendto && intent.Data?.Scheme == "mailto")
                || (intent.Action == Intent.ActionSend && intent.Type == "message/rfc822");
            if (!mail)
                return new List<ResolveInfo>();
            return Phone.Device.Options.MailApps.Select(p => new ResolveInfo(p, p + ".ComposeActivity", Phone.Device.AppLabel(p))).ToList();
        }

        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) => QueryIntentActivities(intent, (PackageInfoFlags)flags);
    }

    public partial class ResolveInfo : Java.Lang.Object
    {
        readonly string m_label;

        internal ResolveInfo(string package, string activity, string label)
        {
            ActivityInfo = new ActivityInfo { PackageName = package, Name = activity };
            m_label = label;
        }

        public ActivityInfo ActivityInfo { get; }
        public int Icon => 0;
        public string LoadLabel(PackageManager pm) => m_label;
        public Java.Lang.ICharSequence LoadLabelFormatted(PackageManager pm) => new Java.Lang.String(m_label);
    }

    public partial class ActivityInfo : Java.Lang.Object
    {
        public string PackageName;
        public string Name;
    }

    public partial class LabeledIntent : Intent
    {
        public LabeledIntent(Intent origIntent, string sourcePackage, string nonLocalizedLabel, int icon) : base(origIntent)
        {
            SourcePackage = sourcePackage;
            NonLocalizedLabel = nonLocalizedLabel;
            IconResource = icon;
        }

        public LabeledIntent(Intent origIntent, string sourcePackage, Java.Lang.ICharSequence nonLocalizedLabel, int icon)
            : this(origIntent, sourcePackage, nonLocalizedLabel?.ToString(), icon) { }

        public string SourcePackage { get; }
        public string NonLocalizedLabel { get; }
        public int IconResource { get; }
    }
}
