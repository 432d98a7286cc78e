// Stand-in for the Android platform (the phone itself): UI thread, activities, dialogs, toasts, intents, services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Phone
{
    /// <summary>The phone. Its operations run on the UI thread and return when the phone is idle.</summary>
    public static partial class Device
    {
        static readonly object s_lock = new object();
        static Thread s_uiThread;
        static readonly List<Activity> s_activities = new List<Activity>();
        static readonly HashSet<Activity> s_started = new HashSet<Activity>();
        static readonly List<Dialog> s_dialogs = new List<Dialog>();
        static readonly List<Exception> s_crashes = new List<Exception>();
        static readonly Dictionary<string, Java.Lang.Object> s_services = new Dictionary<string, Java.Lang.Object>();
        static Android.Content.Res.Resources s_resources;
        static Android.Content.Res.Resources.Theme s_appTheme;
        static Application s_app;

        public static PhoneOptions Options { get; set; } = new PhoneOptions();

        /// <summary>The started app's assembly (its Resource class wins).</summary>
        public static Assembly AppAssembly { get; set; }

        /// <summary>Where event lines (TOAST:, DIALOG:, INTENT:, SOUND: ...) go; null to keep them silent.</summary>
        public static TextWriter Output { get; set; } = Console.Out;

        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<Intent> Intents = new List<Intent>();

        /// <summary>System services the parts of the phone add (name to maker), e.g. from a [ModuleInitializer].</summary>
        public static readonly Dictionary<string, Func<Context, Java.Lang.Object>> Services = new Dictionary<string, Func<Context, Java.Lang.Object>>();

        /// <summary>Other apps: a handler that answers an intent returns true (it may deliver a result with DeliverResult).</summary>
        public static readonly List<Func<Context, Intent, int, bool>> IntentHandlers = new List<Func<Context, Intent, int, bool>>();

        public static Activity Activity { get { lock (s_lock) return s_activities.LastOrDefault(); } }
        public static IReadOnlyList<Dialog> Dialogs { get { lock (s_lock) return s_dialogs.ToList(); } }

        public static Application App { get { EnsureStarted(); return s_app; } }
        public static Android.Content.Res.Resources AppResources => s_resources ?? (s_resources = new Android.Content.Res.Resources());
        public static Android.Content.Res.Resources.Theme AppTheme => s_appTheme ?? (s_appTheme = AppResources.NewTheme());
        public static string PackageName => Options.Package ?? (AppAssembly?.GetName().Name ?? "com.phone.app").ToLowerInvariant();
        internal static Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();
        internal static AssetManager Assets { get; } = new AssetManager();
        internal static Handler Ui { get { EnsureStarted(); return s_ui; } }
        static Handler s_ui;

        // ------------------------------------------------------------ the UI thread

        /// <summary>Starts the UI thread (its looper, its SynchronizationContext) once.</summary>
        public static void EnsureStarted()
        {
            lock (s_lock)
            {
                if (s_uiThread != null)
                    return;
                using (var ready = new ManualResetEventSlim())
                {
                    s_uiThread = new Thread(() =>
                    {
                        Looper.PrepareMainLooper();
                        SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(Looper.MyLooper()));
                        ready.Set();
                        Looper.Loop();
                    }) { IsBackground = true, Name = "main" };
                    s_uiThread.Start();
                    ready.Wait();
                }
                s_ui = new Handler(Looper.MainLooper);
                s_app = new Application();
            }
        }

        public static bool IsUiThread => Looper.MainLooper != null && Looper.MainLooper.IsCurrentThread;

        /// <summary>Runs an action on the UI thread and waits until the phone is idle; a crash on the way is thrown here.</summary>
        public static void Run(Action action)
        {
            if (IsUiThread)
            {
                action();
                return;
            }
            EnsureStarted();
            int crashes;
            lock (s_crashes)
                crashes = s_crashes.Count;
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Looper.MainLooper.Queue.Enqueue(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                }, 0, null);
                done.Wait();
            }
            if (error != null)
                throw new PhoneException(error.Message, error);
            Idle();
            lock (s_crashes)
                if (s_crashes.Count > crashes)
                    throw new PhoneException("The app crashed: " + s_crashes[crashes].Message, s_crashes[crashes]);
        }

        public static T Run<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        /// <summary>Lets the UI thread finish what is due (layout passes included).</summary>
        public static void Idle()
        {
            if (IsUiThread)
                return;
            for (int i = 0; i < 3; i++)
            {
                Looper.MainLooper.Queue.WaitIdle(TimeSpan.FromSeconds(30));
                if (!Views.LayoutPending)
                    break;
            }
        }

        internal static void ReportCrash(Exception e)
        {
            lock (s_crashes)
                s_crashes.Add(e);
            Print("CRASH: " + e);
        }

        public static void Print(string line)
        {
            var w = Output;
            if (w == null)
                return;
            lock (w)
            {
                w.WriteLine(line);
                w.Flush();
            }
        }

        // ------------------------------------------------------------ screen and environment

        internal static DisplayMetrics Metrics()
        {
            var o = Options;
            bool rotated = o.Rotation == SurfaceOrientation.Rotation90 || o.Rotation == SurfaceOrientation.Rotation270;
            // Xdpi and Ydpi are Density times 160, where a real phone reports its physical pixels
            // per inch, and ScaledDensity equals Density, as if the font scale were always 1.
            return new DisplayMetrics
            {
                WidthPixels = rotated ? o.ScreenHeight : o.ScreenWidth,
                HeightPixels = rotated ? o.ScreenWidth : o.ScreenHeight,
                Density = o.Density,
                ScaledDensity = o.Density,
                DensityDpi = (DisplayMetricsDensity)(int)(o.Density * 160),
                Xdpi = o.Density * 160,
                Ydpi = o.Density * 160,
            };
        }

        /// <summary>Orientation from the current screen; size class from the screen in dp (large from 640x480 dp, xlarge from 960x720 dp).</summary>
        internal static Configuration Configuration()
        {
            var m = Metrics();
            int wdp = (int)(m.WidthPixels / m.Density), hdp = (int)(m.HeightPixels / m.Density);
            int longDp = Math.Max(wdp, hdp), shortDp = Math.Min(wdp, hdp);
            var size = longDp >= 960 && shortDp >= 720 ? ScreenLayout.SizeXlarge
                : longDp >= 640 && shortDp >= 480 ? ScreenLayout.SizeLarge
                : longDp >= 470 && shortDp >= 320 ? ScreenLayout.SizeNormal : ScreenLayout.SizeSmall;
            return new Configuration
            {
                Orientation = m.WidthPixels > m.HeightPixels ? Android.Content.Res.Orientation.Landscape : Android.Content.Res.Orientation.Portrait,
                ScreenLayout = size | (longDp * 3 / 5 >= shortDp ? ScreenLayout.LongYes : ScreenLayout.LongNo),
                ScreenWidthDp = wdp,
                ScreenHeightDp = hdp,
                SmallestScreenWidthDp = shortDp,
                DensityDpi = (int)m.DensityDpi,
            };
        }

        internal static Java.IO.File Folder(string name)
        {
            string path = Path.Combine(Options.Storage, "data", PackageName, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(Path.GetFullPath(path));
        }

        internal static Java.IO.File ExternalFolder(string type)
        {
            string path = type == null ? Path.Combine(Options.Storage, "external") : Path.Combine(Options.Storage, "external", "Android", "data", PackageName, "files", type);
            Directory.CreateDirectory(path);
            return new Java.IO.File(Path.GetFullPath(path));
        }

        internal static string AppLabel(string package)
        {
            string last = package.Substring(package.LastIndexOf('.') + 1);
            return char.ToUpperInvariant(last[0]) + last.Substring(1);
        }

        internal static Java.Lang.Object Service(Context context, string name)
        {
            if (Services.TryGetValue(name, out var make))
                return make(context);
            lock (s_services)
            {
                if (s_services.TryGetValue(name, out var s))
                    return s;
                switch (name)
                {
                    case Context.WindowService: s = new WindowManager(); break;
                    case Context.ConnectivityService: s = new Android.Net.ConnectivityManager(); break;
                    case Context.WifiService: s = new Android.Net.Wifi.WifiManager(); break;
                    case Context.InputMethodService: s = new Android.Views.InputMethods.InputMethodManager(); break;
                    case Context.LocationService: s = new Android.Locations.LocationManager(); break;
                    case Context.LayoutInflaterService: return LayoutInflater.From(context);
                    default: return null;
                }
                s_services[name] = s;
                return s;
            }
        }

        sealed class WindowManager : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }

        // ------------------------------------------------------------ activities

        /// <summary>Starts an activity of the app (OnCreate, OnStart, OnResume) and returns it when the phone is idle.</summary>
        public static Activity Start(Type activityType, Intent intent = null)
        {
            EnsureStarted();
            if (AppAssembly == null)
                AppAssembly = activityType.Assembly;
            Resources.Unify();
            return Run(() => Launch(activityType, intent, null, -1));
        }

        /// <summary>Loads an app (with the assemblies of its folder) and starts its [Activity(MainLauncher = true)].</summary>
        public static Activity Start(string assemblyPath)
        {
            string full = Path.GetFullPath(assemblyPath);
            string dir = Path.GetDirectoryName(full);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string candidate = Path.Combine(dir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
            };
            // native libraries of the app's packages (such as SQLite's) come from its folder too
            System.Runtime.Loader.AssemblyLoadContext.Default.ResolvingUnmanagedDll += (a, name) =>
            {
                string rid = System.Runtime.InteropServices.RuntimeInformation.RuntimeIdentifier;
                string arch = System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant();
                foreach (string file in new[] { "lib" + name + ".so", name + ".so", name + ".dll", "lib" + name + ".dylib" })
                    foreach (string folder in new[] { dir, Path.Combine(dir, "runtimes", rid, "native"), Path.Combine(dir, "runtimes", "linux-" + arch, "native") })
                    {
                        string candidate = Path.Combine(folder, file);
                        if (File.Exists(candidate))
                            return System.Runtime.InteropServices.NativeLibrary.Load(candidate);
                    }
                return IntPtr.Zero;
            };
            var asm = Assembly.LoadFrom(full);
            AppAssembly = asm;
            LoadReferences(asm, new HashSet<string>());
            var launcher = asm.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("No activity with [Activity(MainLauncher = true)] in " + asm.GetName().Name);
            return Start(launcher);
        }

        static void LoadReferences(Assembly asm, HashSet<string> seen)
        {
            foreach (var name in asm.GetReferencedAssemblies())
            {
                if (!seen.Add(name.Name))
                    continue;
                try { LoadReferences(Assembly.Load(name), seen); }
                catch (FileNotFoundException) { }
            }
        }

        static Activity Launch(Type type, Intent intent, Activity caller, int requestCode)
        {
            var activity = (Activity)Activator.CreateInstance(type, true);
            string theme = type.GetCustomAttribute<ActivityAttribute>()?.Theme;
            if (theme != null && theme.StartsWith("@style/"))
                theme = theme.Substring(7);
            intent = intent ?? new Intent(Intent.ActionMain);
            intent.ComponentType = type;
            activity.Attach(App, intent, theme);
            var previous = Activity;
            lock (s_lock)
                s_activities.Add(activity);
            if (caller != null)
                s_results[activity] = (caller, requestCode);
            previous?.PerformPause();
            Print("ACTIVITY: " + type.Name);
            activity.PerformCreate(null);
            activity.PerformStart();
            lock (s_lock)
                s_started.Add(activity);
            activity.PerformResume();
            previous?.PerformStop();
            return activity;
        }

        static readonly Dictionary<Activity, (Activity caller, int requestCode)> s_results = new Dictionary<Activity, (Activity, int)>();

        internal static void FinishActivity(Activity activity)
        {
            Ui.Post(() =>
            {
                bool top = Activity == activity;
                foreach (var d in Dialogs.Where(d => Views.OwnerActivity(d) == activity))
                    d.Dismiss();
                activity.PerformPause();
                lock (s_lock)
                {
                    s_activities.Remove(activity);
                    s_started.Remove(activity);
                }
                var next = Activity;
                // Only PerformResume is called on the activity below, which Launch had stopped;
                // Android runs onRestart and onStart on it first.
                if (top && next != null)
                    next.PerformResume();
                activity.PerformStop();
                activity.PerformDestroy();
                Print("FINISHED: " + activity.GetType().Name);
                // The caller gets its result after it has resumed, whereas Android delivers
                // onActivityResult just before onResume.
                if (s_results.TryGetValue(activity, out var r))
                {
                    s_results.Remove(activity);
                    r.caller.DispatchActivityResult(r.requestCode, activity.ResultCode, activity.ResultData);
                }
            });
        }

        /// <summary>Hands a result to the activity that asked for it (for other apps' handlers).</summary>
        public static void DeliverResult(Context caller, int requestCode, Result resultCode, Intent data)
        {
            if (caller is Activity a && requestCode >= 0)
                Ui.Post(() => a.DispatchActivityResult(requestCode, resultCode, data));
        }

        /// <summary>An intent for one of the app's activities starts it; any other is printed and offered to the other apps.</summary>
        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            // Only an explicit component of this app is matched; the intent filters of the app's
            // own activities are not consulted, as Android would for an implicit intent.
            var type = intent.ComponentType ?? FindActivity(intent.Component);
            if (type != null)
            {
                // The new activity is created, started and resumed before StartActivity returns,
                // while Android's startActivity returns first and launches later.
                Launch(type, intent, from as Activity, requestCode);
                return;
            }
            lock (Intents)
                Intents.Add(intent);
            Print("INTENT: " + Phone.Screen.Describe(intent));
            // When no handler answers, the intent is only recorded and printed, whereas Android
            // throws ActivityNotFoundException.
            foreach (var handler in IntentHandlers.ToArray())
                if (handler(from, intent, requestCode))
                    return;
        }

        static Type FindActivity(ComponentName component)
        {
            if (component == null || component.PackageName != PackageName)
                return null;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(component.ClassName, false)).FirstOrDefault(t => t != null && typeof(Activity).IsAssignableFrom(t));
        }

        /// <summary>Broadcast receivers of later parts of the phone hook in here.</summary>
        public static event Action<Context, Intent> Broadcast;

        internal static void SendBroadcast(Context from, Intent intent) => Broadcast?.Invoke(from, intent);

        // ------------------------------------------------------------ dialogs and toasts

        internal static void ShowDialog(Dialog dialog)
        {
            lock (s_lock)
            {
                s_dialogs.Remove(dialog);
                s_dialogs.Add(dialog);
            }
            Views.Attach(dialog.Window.DecorView);
            Print("DIALOG: " + Phone.Screen.DialogTitle(dialog));
        }

        internal static void HideDialog(Dialog dialog)
        {
            bool removed;
            lock (s_lock)
                removed = s_dialogs.Remove(dialog);
            if (removed)
                Views.Detach(dialog.Window.DecorView);
        }

        internal static void ShowToast(Toast toast)
        {
            string text = toast.Text;
            lock (Toasts)
                Toasts.Add(text);
            Print("TOAST: " + text);
        }

        /// <summary>Closes every activity and dialog and forgets toasts and intents (between tests).</summary>
        public static void Reset()
        {
            if (s_uiThread == null)
                return;
            Run(() =>
            {
                foreach (var d in Dialogs)
                    d.Dismiss();
                foreach (var a in s_activities.ToArray().Reverse())
                    a.Finish();
            });
            lock (Toasts)
                Toasts.Clear();
            lock (Intents)
                Intents.Clear();
            lock (s_crashes)
                s_crashes.Clear();
        }
    }

    public class PhoneException : Exception
    {
        public PhoneException(string message, Exception inner = null) : base(message, inner) { }
    }
}
