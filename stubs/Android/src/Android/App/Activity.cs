// Stand-in for the Android platform (Android.App: Activity, Application, ActivityAttribute, Result).
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public ActivityAttribute() { }
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed partial class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
    }

    public enum Result
    {
        Canceled = 0, Ok = -1, FirstUser = 1,
    }

    public partial class Application : ContextWrapper
    {
        public Application() : base(null) { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static Context Context => Phone.Device.App;
        public virtual void OnCreate() { }
        public override Context ApplicationContext => this;
        public override Resources.Theme Theme => Phone.Device.AppTheme;
    }

    public partial class Activity : ContextThemeWrapper
    {
        Window m_window;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Called by the phone before OnCreate.</summary>
        internal void Attach(Context app, Intent intent, string themeStyle)
        {
            AttachBaseContext(app);
            Intent = intent;
            if (themeStyle != null)
                SetTheme(themeStyle);
            m_window = new Window(this);
        }

        public Intent Intent { get; set; }
        public Window Window => m_window;
        public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);
        public Application Application => Phone.Device.App;
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed { get; internal set; }
        public View CurrentFocus => m_window?.CurrentFocus;
        public string Title { get; set; }
        public void SetTitle(int titleId) => Title = GetString(titleId);
        internal Result ResultCode { get; private set; } = Result.Canceled;
        internal Intent ResultData { get; private set; }

        public virtual void SetContentView(int layoutResID) => m_window.SetContentView(layoutResID);
        public virtual void SetContentView(View view) => m_window.SetContentView(view);
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            view.LayoutParameters = @params;
            m_window.SetContentView(view);
        }

        public View FindViewById(int id) => m_window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)m_window.FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper != null && Looper.MainLooper.IsCurrentThread)
                action();
            else
                Phone.Device.Ui.Post(action);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        internal void PerformCreate(Bundle state) { OnCreate(state); OnPostCreate(state); }
        internal virtual void PerformStart() => OnStart();
        internal void PerformResume() { OnResume(); OnPostResume(); }
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal virtual void PerformDestroy() { IsDestroyed = true; OnDestroy(); }
        internal virtual void DispatchActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => keyCode == Keycode.Back;

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
                return false;
            OnBackPressed();
            return true;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e) =>
            e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Phone.Device.FinishActivity(this);
        }

        public void SetResult(Result resultCode) => SetResult(resultCode, null);
        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public override void StartActivity(Intent intent) => Phone.Device.StartActivity(this, intent, -1);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Phone.Device.StartActivity(this, intent, requestCode);

        public void RequestPermissions(string[] permissions, int requestCode) =>
            Phone.Device.Ui.Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Permission.Granted)));

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;
    }
}
