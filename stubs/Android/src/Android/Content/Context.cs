// Stand-in for the Android platform (Android.Content: Context, ContextWrapper): the app's view of the phone.
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string WifiService = "wifi";
        public const string WindowService = "window";
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string LayoutInflaterService = "layout_inflater";

        protected Context() { }

        public virtual Resources Resources => Phone.Device.AppResources;
        public virtual Resources.Theme Theme => ApplicationContext == this ? null : ApplicationContext?.Theme;
        public virtual Context ApplicationContext => Phone.Device.App;
        public virtual string PackageName => Phone.Device.PackageName;
        public virtual PackageManager PackageManager => Phone.Device.PackageManager;
        public virtual AssetManager Assets => Phone.Device.Assets;
        public virtual Java.IO.File FilesDir => Phone.Device.Folder("files");
        public virtual Java.IO.File CacheDir => Phone.Device.Folder("cache");
        public virtual Java.IO.File GetExternalFilesDir(string type) => Phone.Device.ExternalFolder(type);

        public virtual Java.Lang.Object GetSystemService(string name) => Phone.Device.Service(this, name);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(set, attrs, 0, 0, Theme);
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs, defStyleAttr, defStyleRes, Theme);

        public int GetColor(int id) => Resources.GetColor(id, Theme);
        public Drawable GetDrawable(int id) => Resources.GetDrawable(id, Theme);

        public virtual void StartActivity(Intent intent) => Phone.Device.StartActivity(this, intent, -1);

        /// <summary>
        /// Always reports Granted, whereas Android returns Denied for a permission the app has not
        /// been granted.
        /// </summary>
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;
    }

    public partial class ContextWrapper : Context
    {
        public ContextWrapper(Context @base) { BaseContext = @base; }

        public Context BaseContext { get; private set; }

        /// <summary>
        /// Replaces the base every time, unlike Android, which throws IllegalStateException when a
        /// base context is already set.
        /// </summary>
        protected virtual void AttachBaseContext(Context @base) { BaseContext = @base; }

        public override Resources Resources => BaseContext?.Resources ?? base.Resources;
        public override Resources.Theme Theme => BaseContext != null ? BaseContext.Theme : base.Theme;
        public override Context ApplicationContext => BaseContext?.ApplicationContext ?? base.ApplicationContext;
    }

    public partial interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public partial interface IDialogInterfaceOnDismissListener : Android.Runtime.IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public partial interface IDialogInterfaceOnCancelListener : Android.Runtime.IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public partial class DialogClickEventArgs : System.EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public partial class DialogKeyEventArgs : System.EventArgs
    {
        public DialogKeyEventArgs(bool handled, Android.Views.Keycode keyCode, Android.Views.KeyEvent e)
        {
            Handled = handled;
            KeyCode = keyCode;
            Event = e;
        }
        public bool Handled { get; set; }
        public Android.Views.Keycode KeyCode { get; }
        public Android.Views.KeyEvent Event { get; }
    }

    public enum DialogButtonType
    {
        Positive = -1, Negative = -2,
    }
}
