// Stand-in for the Android platform (Android.Content: Intent, ComponentName): what the app asks of other apps.
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    public partial class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        readonly Dictionary<string, object> m_extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, System.Type type) { Component = new ComponentName(packageContext.PackageName, type.FullName); ComponentType = type; }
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

        public Bundle Extras => m_extras.Count == 0 ? null : new Bundle(m_extras);

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public Intent SetType(string type) { Type = type; Data = null; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public string Package { get; private set; }

        Intent Put(string name, object value) { m_extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, long value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, double value) => Put(name, value);
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable[] value) => Put(name, value);
        public Intent PutExtra(string name, Bundle value) => Put(name, value);
        public Intent PutExtras(Bundle extras) { foreach (var k in extras.KeySet()) m_extras[k] = extras.Get(k); return this; }
        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) => Put(name, value.ToArray());

        public bool HasExtra(string name) => m_extras.ContainsKey(name);
        public string GetStringExtra(string name) => m_extras.TryGetValue(name, out object v) ? v?.ToString() : null;
        public string[] GetStringArrayExtra(string name) => m_extras.TryGetValue(name, out object v) ? v as string[] : null;
        public int GetIntExtra(string name, int defaultValue) => m_extras.TryGetValue(name, out object v) && v is int i ? i : defaultValue;
        public bool GetBooleanExtra(string name, bool defaultValue) => m_extras.TryGetValue(name, out object v) && v is bool b ? b : defaultValue;
        public long GetLongExtra(string name, long defaultValue) => m_extras.TryGetValue(name, out object v) && v is long l ? l : defaultValue;
        public Java.Lang.ICharSequence GetCharSequenceExtra(string name) =>
            m_extras.TryGetValue(name, out object v) ? v as Java.Lang.ICharSequence ?? (v is string s ? new Java.Lang.String(s) : null) : null;
        public Java.Lang.Object GetParcelableExtra(string name) => m_extras.TryGetValue(name, out object v) ? v as Java.Lang.Object : null;
        public IParcelable[] GetParcelableArrayExtra(string name) => m_extras.TryGetValue(name, out object v) ? v as IParcelable[] : null;
        public Intent RemoveExtra(string name) { m_extras.Remove(name); return this; }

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
        NewTask = 0x10000000, ClearTop = 0x04000000, SingleTop = 0x20000000, NoHistory = 0x40000000,
        GrantReadUriPermission = 1, GrantWriteUriPermission = 2, ClearTask = 0x8000,
    }

    public sealed partial class ComponentName : Java.Lang.Object, IParcelable
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context pkg, string cls) : this(pkg.PackageName, cls) { }
        public ComponentName(Context pkg, System.Type cls) : this(pkg.PackageName, cls.FullName) { }
        public string PackageName { get; }
        public string ClassName { get; }
        public string FlattenToShortString() => PackageName + "/" + ClassName;
        public override string ToString() => FlattenToShortString();
    }
}
