// Stand-in for the Android platform (Android.Content: Intent, ComponentName): what the app asks of other apps.
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public partial class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";

        readonly Dictionary<string, object> m_extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Intent o)
        {
            Action = o.Action; Data = o.Data; Type = o.Type; Component = o.Component; ComponentType = o.ComponentType; Flags = o.Flags;
            foreach (var kv in o.m_extras) m_extras[kv.Key] = kv.Value;
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        public ComponentName Component { get; set; }
        public ActivityFlags Flags { get; set; }
        internal System.Type ComponentType { get; set; }
        internal IReadOnlyDictionary<string, object> ExtrasMap => m_extras;

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public Intent SetType(string type) { Type = type; Data = null; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        Intent Put(string name, object value) { m_extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable[] value) => Put(name, value);

        /// <summary>
        /// A non-string extra comes back as its ToString() text here, whereas Android returns null
        /// for an extra of the wrong type.
        /// </summary>
        public string GetStringExtra(string name) => m_extras.TryGetValue(name, out object v) ? v?.ToString() : null;
        public string[] GetStringArrayExtra(string name) => m_extras.TryGetValue(name, out object v) ? v as string[] : null;
        public Java.Lang.Object GetParcelableExtra(string name) => m_extras.TryGetValue(name, out object v) ? v as Java.Lang.Object : null;
        public IParcelable[] GetParcelableArrayExtra(string name) => m_extras.TryGetValue(name, out object v) ? v as IParcelable[] : null;

        public static Intent CreateChooser(Intent target, string title) => CreateChooser(target, title == null ? null : (Java.Lang.ICharSequence)new Java.Lang.String(title));
        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            if (title != null)
                chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString() => Phone.Screen.Describe(this);
    }

    [System.Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
    }

    public sealed partial class ComponentName : Java.Lang.Object, IParcelable
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
        /// <summary>
        /// Always keeps the full class name, whereas Android shortens a class name that starts with
        /// the package name to ".Rest".
        /// </summary>
        public string FlattenToShortString() => PackageName + "/" + ClassName;
        /// <summary>
        /// Android's ToString() gives the form "ComponentInfo{package/class}", but here it is the
        /// short string.
        /// </summary>
        public override string ToString() => FlattenToShortString();
    }
}
