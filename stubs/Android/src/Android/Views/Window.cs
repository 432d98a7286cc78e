// Stand-in for the Android platform (Android.Views: Window, IWindowManager, Display, ContextThemeWrapper, LayoutInflater, ViewConfiguration).
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    /// <summary>A window holds a decor view whose content frame has the id android.R.id.content.</summary>
    public partial class Window : Java.Lang.Object
    {
        internal readonly Android.OS.Binder Token = new Android.OS.Binder();
        internal View Focused;

        internal Window(Context context)
        {
            Context = context;
            var decor = new FrameLayout(context);
            Content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
            decor.AddView(Content, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            DecorView = decor;
            Phone.Views.SetWindow(decor, this);
        }

        public Context Context { get; }
        public View DecorView { get; }
        internal FrameLayout Content { get; }
        public View CurrentFocus => Focused;
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public SoftInput SoftInputMode { get; private set; }
        public WindowManagerFlags Flags => Attributes.Flags;

        public void SetContentView(View view)
        {
            Content.RemoveAllViews();
            Content.AddView(view, view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public void SetContentView(int layoutResId)
        {
            Content.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResId, Content, true);
        }

        public View FindViewById(int id) => DecorView.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)DecorView.FindViewById(id);

        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
        public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;
        public void SetBackgroundDrawable(Drawable drawable) => DecorView.Background = drawable;
        public void SetBackgroundDrawableResource(int resId) => DecorView.SetBackgroundResource(resId);
        public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
        public void SetDimAmount(float amount) => Attributes.DimAmount = amount;
    }

    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public WindowManagerFlags Flags;
        public GravityFlags Gravity;
        public float DimAmount;
        public SoftInput SoftInputMode;
        public int X;
        public int Y;
    }

    [Flags]
    public enum WindowManagerFlags
    {
        DimBehind = 2, NotFocusable = 8, NotTouchModal = 32, KeepScreenOn = 128, Fullscreen = 1024, Secure = 8192,
        AltFocusableIm = 131072,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4,
        StateAlwaysVisible = 5, AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48,
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3,
    }

    public partial interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    public partial class Display : Java.Lang.Object
    {
        internal Display() { }
        public SurfaceOrientation Rotation => Phone.Device.Options.Rotation;
        public int DisplayId => 0;
        public void GetMetrics(DisplayMetrics outMetrics) => outMetrics.SetTo(Phone.Device.Metrics());
        public void GetRealMetrics(DisplayMetrics outMetrics) => outMetrics.SetTo(Phone.Device.Metrics());
        public void GetSize(Android.Graphics.Point outSize)
        {
            var m = Phone.Device.Metrics();
            outSize.X = m.WidthPixels;
            outSize.Y = m.HeightPixels;
        }
        public void GetRealSize(Android.Graphics.Point outSize) => GetSize(outSize);
        public int Width => Phone.Device.Metrics().WidthPixels;
        public int Height => Phone.Device.Metrics().HeightPixels;
    }

    public partial class ContextThemeWrapper : ContextWrapper
    {
        Resources.Theme m_theme;
        int m_themeResId;

        public ContextThemeWrapper() : base(null) { }
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { m_themeResId = themeResId; }
        public ContextThemeWrapper(Context @base, Resources.Theme theme) : base(@base) { m_theme = theme; }
        protected ContextThemeWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public virtual void SetTheme(int resid)
        {
            m_themeResId = resid;
            m_theme = null;
        }

        internal void SetTheme(string styleName)
        {
            m_theme = Resources.NewTheme();
            m_theme.ApplyStyle(styleName);
        }

        public override Resources.Theme Theme
        {
            get
            {
                if (m_theme == null)
                {
                    m_theme = Resources.NewTheme();
                    var baseTheme = BaseContext?.Theme;
                    if (baseTheme != null)
                        m_theme.SetTo(baseTheme);
                    if (m_themeResId != 0)
                        m_theme.ApplyStyle(m_themeResId, true);
                }
                return m_theme;
            }
        }
    }

    /// <summary>Builds views from layout XML (see Phone.Inflater).</summary>
    public partial class LayoutInflater : Java.Lang.Object
    {
        protected LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Phone.Inflater.Inflate(Context, resource, root, attachToRoot);
        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);
    }

    public partial class ViewConfiguration : Java.Lang.Object
    {
        readonly float m_density;
        ViewConfiguration(float density) { m_density = density; }
        public static ViewConfiguration Get(Context context) => new ViewConfiguration(context.Resources.DisplayMetrics.Density);
        public int ScaledTouchSlop => (int)(8 * m_density + 0.5f);
        public int ScaledPagingTouchSlop => (int)(16 * m_density + 0.5f);
        public int ScaledMinimumFlingVelocity => (int)(50 * m_density + 0.5f);
        public int ScaledMaximumFlingVelocity => (int)(8000 * m_density + 0.5f);
        public static int LongPressTimeout => 400;
        public static int TapTimeout => 100;
    }
}
