// Stand-in for the Android platform (Android.Views.View): properties, listeners and touch handling as on a device; no drawing.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        /// <summary>
        /// Interlocked.Increment returns the raised value, so the first id handed out here is 2,
        /// whereas Android's GenerateViewId returns 1 first.
        /// </summary>
        static int s_nextGeneratedId = 1;

        IOnClickListener m_onClick;
        IOnTouchListener m_onTouch;
        EventHandler m_click;
        ViewStates m_visibility = ViewStates.Visible;
        bool m_enabled = true;
        bool m_selected;
        bool m_focused;
        int m_measuredWidth, m_measuredHeight;

        public View(Context context) : this(context, null, 0, 0) { }
        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            Context = context;
            ApplyXml(new Phone.AttrReader(context, attrs, defStyleAttr, defStyleRes));
        }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; private set; }
        public Resources Resources => Context?.Resources ?? Phone.Device.AppResources;

        int m_id = -1;
        public virtual int Id { get => m_id; set => m_id = value; }
        public virtual Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility { get => m_visibility; set => m_visibility = value; }
        public virtual bool Enabled { get => m_enabled; set => m_enabled = value; }
        public virtual bool Selected { get => m_selected; set => m_selected = value; }
        public virtual bool Pressed { get; set; }
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public float Alpha { get; set; } = 1f;
        public string ContentDescription { get; set; }
        public bool IsShown
        {
            get
            {
                // A view attached to no window still counts as shown here when it and its
                // ancestors are visible, whereas Android returns false for a detached view.
                for (View v = this; v != null; v = v.Parent as View)
                    if (v.Visibility != ViewStates.Visible)
                        return false;
                return true;
            }
        }

        public IViewParent Parent { get; internal set; }
        public View RootView
        {
            get
            {
                View v = this;
                while (v.Parent is View p)
                    v = p;
                return v;
            }
        }

        /// <summary>Views in a window share the window's token; others have none.</summary>
        public IBinder WindowToken => Phone.Views.WindowOf(this)?.Token;

        /// <summary>The android: attributes a View reads in its constructor (fields set directly, as the platform does).</summary>
        void ApplyXml(Phone.AttrReader a)
        {
            if (!a.HasAny)
                return;
            string id = a.Raw("id");
            if (id != null)
                m_id = Phone.Resources.RefId(id);
            switch (a.Get("visibility"))
            {
                case "invisible": m_visibility = ViewStates.Invisible; break;
                case "gone": m_visibility = ViewStates.Gone; break;
            }
            m_enabled = a.Bool("enabled", true);
            Clickable = a.Bool("clickable", Clickable);
            LongClickable = a.Bool("longClickable", LongClickable);
            Focusable = a.Bool("focusable", Focusable);
            FocusableInTouchMode = a.Bool("focusableInTouchMode", FocusableInTouchMode);
            string tag = a.Get("tag");
            if (tag != null)
                Tag = new Java.Lang.String(tag);
            ContentDescription = a.Get("contentDescription");
            int padding = a.Dimension("padding", 0);
            PaddingLeft = a.Dimension("paddingLeft", a.Dimension("paddingStart", a.Dimension("paddingHorizontal", padding)));
            PaddingRight = a.Dimension("paddingRight", a.Dimension("paddingEnd", a.Dimension("paddingHorizontal", padding)));
            PaddingTop = a.Dimension("paddingTop", a.Dimension("paddingVertical", padding));
            PaddingBottom = a.Dimension("paddingBottom", a.Dimension("paddingVertical", padding));
            MinimumWidth = a.Dimension("minWidth", 0);
            MinimumHeight = a.Dimension("minHeight", 0);
            Background = a.Drawable("background");
            string alpha = a.Get("alpha");
            if (alpha != null)
                Alpha = float.Parse(alpha, System.Globalization.CultureInfo.InvariantCulture);
        }

        // ------------------------------------------------------------ layout (sizes only)

        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        /// <summary>
        /// Nothing here lays a view out, so Left, Top, Right and Bottom stay 0 and so do Width and
        /// Height, whereas Android sets them in Layout.
        /// </summary>
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth => m_measuredWidth;
        public int MeasuredHeight => m_measuredHeight;
        public int MinimumWidth { get; set; }
        public int MinimumHeight { get; set; }

        /// <summary>
        /// Calls OnMeasure directly, with no measure cache and no check that it called
        /// SetMeasuredDimension, which Android enforces by throwing IllegalStateException.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
        }
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            m_measuredWidth = measuredWidth;
            m_measuredHeight = measuredHeight;
        }
        public static int GetDefaultSize(int size, int measureSpec)
        {
            var mode = MeasureSpec.GetMode(measureSpec);
            return mode == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        /// <summary>
        /// Empty here; Android marks the view and its ancestors for a new measure and layout pass.
        /// </summary>
        public virtual void RequestLayout() { }
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() => OnFinishInflate();
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        internal void AttachedToWindow() => OnAttachedToWindow();
        internal void DetachedFromWindow() => OnDetachedFromWindow();

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xc0000000));
            public static int GetSize(int measureSpec) => measureSpec & 0x3fffffff;
        }

        // ------------------------------------------------------------ background

        public Drawable Background { get; set; }
        public void SetBackgroundResource(int resid) { Background = resid == 0 ? null : Drawable.FromResource(resid); }
        public virtual void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }

        // ------------------------------------------------------------ tree

        public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref s_nextGeneratedId);

        public View FindViewById(int id) => id == -1 ? null : FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        // ------------------------------------------------------------ focus

        public bool IsFocused => m_focused;
        public bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);
        public bool RequestFocus(FocusSearchDirection direction)
        {
            if (!Focusable || !IsShown || !Enabled)
                return false;
            if (m_focused)
                return true;
            var window = Phone.Views.WindowOf(this);
            var old = window?.Focused;
            if (old != null && old != this)
                old.SetFocus(false, direction);
            if (window != null)
                window.Focused = this;
            SetFocus(true, direction);
            return true;
        }
        public virtual void ClearFocus()
        {
            if (!m_focused)
                return;
            var window = Phone.Views.WindowOf(this);
            if (window != null && window.Focused == this)
                window.Focused = null;
            SetFocus(false, FocusSearchDirection.Down);
        }
        internal void SetFocus(bool focus, FocusSearchDirection direction)
        {
            m_focused = focus;
            OnFocusChanged(focus, direction, null);
        }
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }

        // ------------------------------------------------------------ listeners and events

        public void SetOnClickListener(IOnClickListener l)
        {
            m_onClick = l;
            if (l != null)
                Clickable = true;
        }
        public void SetOnTouchListener(IOnTouchListener l) => m_onTouch = l;

        /// <summary>As in the bindings, subscribing installs the event's own listener in place of one set before.</summary>
        public event EventHandler Click
        {
            add { m_click += value; if (!(m_onClick is Bridge)) SetOnClickListener(new Bridge(this)); }
            remove { m_click -= value; }
        }
        /// <summary>The phone has no long press: subscribing only makes the view long-clickable.</summary>
        public event EventHandler<LongClickEventArgs> LongClick
        {
            add { LongClickable = true; }
            remove { }
        }

        sealed class Bridge : Java.Lang.Object, IOnClickListener
        {
            readonly View m_view;
            public Bridge(View view) { m_view = view; }
            public void OnClick(View v) => m_view.m_click?.Invoke(v, EventArgs.Empty);
        }

        public virtual bool PerformClick()
        {
            if (m_onClick == null)
                return false;
            m_onClick.OnClick(this);
            return true;
        }

        /// <summary>The touch listener first (when enabled), then OnTouchEvent, as a device does.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (m_onTouch != null && Enabled && m_onTouch.OnTouch(this, e))
                return true;
            return OnTouchEvent(e);
        }

        internal bool DispatchTouchToSelf(MotionEvent e) => m_onTouch != null && Enabled && m_onTouch.OnTouch(this, e) || OnTouchEvent(e);

        /// <summary>A clickable view consumes the gesture; the up gives a click (or takes focus first, as a text field does).</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            bool clickable = Clickable || LongClickable;
            // A disabled view keeps any Pressed state here, whereas Android clears it on an up.
            if (!Enabled)
                return clickable;
            if (!clickable && !(Focusable && FocusableInTouchMode))
                return false;
            // Move is ignored here, so a press that slides off the view still clicks on up,
            // whereas Android drops the press once the pointer leaves the view.
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    Pressed = true;
                    break;
                case MotionEventActions.Up:
                    bool pressed = Pressed;
                    Pressed = false;
                    if (pressed)
                    {
                        bool focusTaken = Focusable && FocusableInTouchMode && !IsFocused && RequestFocus();
                        if (!focusTaken)
                            PerformClick();
                    }
                    break;
                case MotionEventActions.Cancel:
                    Pressed = false;
                    break;
            }
            return true;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;

        public partial interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public partial interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }

        public partial class LongClickEventArgs : EventArgs
        {
        }
    }

    public partial interface IViewParent : IJavaObject
    {
    }

    public enum ViewStates
    {
        Visible = 0, Invisible = 4, Gone = 8,
    }

    /// <summary>
    /// Lacks Android's AtMost mode, so GetMode can return a value with no named member.
    /// </summary>
    public enum MeasureSpecMode
    {
        Unspecified = 0, Exactly = 0x40000000,
    }

    public enum FocusSearchDirection
    {
        Down = 130,
    }

    public enum DescendantFocusability
    {
        BeforeDescendants = 0x20000, BlockDescendants = 0x60000,
    }
}
