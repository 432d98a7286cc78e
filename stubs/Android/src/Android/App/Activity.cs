// Stand-in for the Android platform (Android.App: Activity, Application, ActivityAttribute, Result).
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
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
        public string Name { get; set; }
    }

    public enum Result
    {
        Canceled = 0, Ok = -1,
    }

    public partial class Application : ContextWrapper
    {
        public Application() : base(null) { }

        public static Context Context => Phone.Device.App;
        public override Context ApplicationContext => this;
        public override Resources.Theme Theme => Phone.Device.AppTheme;
    }

    public partial class Activity : ContextThemeWrapper
    {
        Window m_window;

        public Activity() { }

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
        public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed { get; internal set; }
        public string Title { get; set; }
        internal Result ResultCode { get; private set; } = Result.Canceled;
        internal Intent ResultData { get; private set; }

        public virtual void SetContentView(int layoutResID) => m_window.SetContentView(layoutResID);
        public virtual void SetContentView(View view) => m_window.SetContentView(view);

        public View FindViewById(int id) => m_window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)m_window.FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper != null && Looper.MainLooper.IsCurrentThread)
                action();
            else
                Phone.Device.Ui.Post(action);
        }

        /// <summary>
        /// These hooks have empty bodies, and nothing checks that an override calls the base
        /// method. Android, by contrast, throws SuperNotCalledException when an override of
        /// OnCreate, OnStart, OnResume, OnPause, OnStop or OnDestroy skips it.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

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

        public override void StartActivity(Intent intent) => Phone.Device.StartActivity(this, intent, -1);

        /// <summary>
        /// This stub posts a result that marks every permission as Granted, without asking anyone.
        /// Android instead asks the user and can report Denied.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode) =>
            Phone.Device.Ui.Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Permission.Granted)));

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
