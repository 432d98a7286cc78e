// Stand-in for the Android platform (Android.Content.PM: PackageManager, ResolveInfo, LabeledIntent, enums): the phone's other apps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags : long
    {
        MatchAll = 131072,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1, Landscape = 0, Portrait = 1,
        ReverseLandscape = 8, ReversePortrait = 9,
    }

    public partial class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";

        internal PackageManager() { }

        public bool HasSystemFeature(string name) => Phone.Device.Options.Features.Contains(name);

        /// <summary>The mail apps of the --mail-apps option answer e-mail intents (SENDTO mailto:, SEND of message/rfc822).</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            // The flags argument is ignored, and every intent other than these two e-mail shapes
            // resolves to an empty list, unlike Android, which looks through all installed apps.
            bool mail = (intent.Action == Intent.ActionSendto && intent.Data?.Scheme == "mailto")
                || (intent.Action == Intent.ActionSend && intent.Type == "message/rfc822");
            if (!mail)
                return new List<ResolveInfo>();
            return Phone.Device.Options.MailApps.Select(p => new ResolveInfo(p, p + ".ComposeActivity", Phone.Device.AppLabel(p))).ToList();
        }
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

        public string SourcePackage { get; }
        public string NonLocalizedLabel { get; }
        public int IconResource { get; }
    }
}
