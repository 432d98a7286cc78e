// Stand-in for the Android platform (Android.Views: Window, IWindowManager, Display, ContextThemeWrapper, LayoutInflater, ViewConfiguration).
using System;
using Android.Content;
using Android.Content.Res;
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

        public void SetContentView(View view)
        {
            Content.RemoveAllViews();
            // A view's own LayoutParameters are kept here, whereas Android always gives the
            // content view match-parent params in both directions.
            Content.AddView(view, view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public void SetContentView(int layoutResId)
        {
            Content.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResId, Content, true);
        }

        public View FindViewById(int id) => DecorView.FindViewById(id);

        public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
    }

    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
    }

    [Flags]
    public enum SoftInput
    {
        StateAlwaysVisible = 5,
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
        public void GetMetrics(DisplayMetrics outMetrics) => outMetrics.SetTo(Phone.Device.Metrics());
    }

    public partial class ContextThemeWrapper : ContextWrapper
    {
        Resources.Theme m_theme;
        int m_themeResId;

        public ContextThemeWrapper() : base(null) { }
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { m_themeResId = themeResId; }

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

        /// <summary>
        /// Creates a new inflater on each call, whereas Android returns the inflater service kept
        /// by the context.
        /// </summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Phone.Inflater.Inflate(Context, resource, root, attachToRoot);
    }

    public partial class ViewConfiguration : Java.Lang.Object
    {
        readonly float m_density;
        ViewConfiguration(float density) { m_density = density; }
        public static ViewConfiguration Get(Context context) => new ViewConfiguration(context.Resources.DisplayMetrics.Density);
        public int ScaledPagingTouchSlop => (int)(16 * m_density + 0.5f);
    }
}
