// Stand-in for the Android platform (Android.Views.View): properties, listeners and touch handling as on a device; no drawing.
using System;
using System.Collections.Generic;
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
        static int s_nextGeneratedId = 1;

        IOnClickListener m_onClick;
        IOnLongClickListener m_onLongClick;
        IOnTouchListener m_onTouch;
        IOnFocusChangeListener m_onFocusChange;
        IOnKeyListener m_onKey;
        EventHandler m_click;
        EventHandler<LongClickEventArgs> m_longClick;
        EventHandler<TouchEventArgs> m_touch;
        EventHandler<FocusChangeEventArgs> m_focusChange;
        EventHandler<KeyEventArgs> m_keyPress;
        Dictionary<int, Java.Lang.Object> m_keyedTags;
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
        public Java.Lang.Object GetTag(int key) => m_keyedTags != null && m_keyedTags.TryGetValue(key, out var v) ? v : null;
        public void SetTag(int key, Java.Lang.Object tag) { (m_keyedTags = m_keyedTags ?? new Dictionary<int, Java.Lang.Object>())[key] = tag; }

        public virtual ViewStates Visibility { get => m_visibility; set => m_visibility = value; }
        public virtual bool Enabled { get => m_enabled; set => m_enabled = value; }
        public virtual bool Selected { get => m_selected; set => m_selected = value; }
        public virtual bool Activated { get; set; }
        public virtual bool Pressed { get; set; }
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool SoundEffectsEnabled { get; set; } = true;
        public bool HapticFeedbackEnabled { get; set; } = true;
        public float Alpha { get; set; } = 1f;
        public float Elevation { get; set; }
        public string ContentDescription { get; set; }
        public bool IsShown
        {
            get
            {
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
        public Handler Handler => Looper.MainLooper == null ? null : new Handler(Looper.MainLooper);
        public bool Post(Action action) { Phone.Device.Ui.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Phone.Device.Ui.PostDelayed(action, delayMillis); return true; }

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
        public int PaddingStart => PaddingLeft;
        public int PaddingEnd => PaddingRight;
        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }
        public virtual void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);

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
        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;
        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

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

        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            int ow = Width, oh = Height;
            Left = l; Top = t; Right = r; Bottom = b;
            if (changed)
                OnSizeChanged(r - l, b - t, ow, oh);
            OnLayout(changed, l, t, r, b);
        }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        public virtual void RequestLayout() { }
        public virtual void ForceLayout() { }
        public void Invalidate() { }
        public void PostInvalidate() { }
        public virtual void Draw(Canvas canvas) { }
        protected virtual void OnDraw(Canvas canvas) { }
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
        public void SetBackgroundDrawable(Drawable d) { Background = d; }

        // ------------------------------------------------------------ tree

        public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref s_nextGeneratedId);

        public View FindViewById(int id) => id == -1 ? null : FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTagTraversal(tag);
        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => tag != null && tag.Equals(Tag) ? this : null;

        // ------------------------------------------------------------ focus

        public bool IsFocused => m_focused;
        public virtual bool HasFocus => m_focused;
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
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            m_onFocusChange?.OnFocusChange(this, gainFocus);
        }

        // ------------------------------------------------------------ listeners and events

        public void SetOnClickListener(IOnClickListener l)
        {
            m_onClick = l;
            if (l != null)
                Clickable = true;
        }
        public void SetOnLongClickListener(IOnLongClickListener l)
        {
            m_onLongClick = l;
            if (l != null)
                LongClickable = true;
        }
        public void SetOnTouchListener(IOnTouchListener l) => m_onTouch = l;
        public void SetOnFocusChangeListener(IOnFocusChangeListener l) => m_onFocusChange = l;
        public void SetOnKeyListener(IOnKeyListener l) => m_onKey = l;
        public bool HasOnClickListeners => m_onClick != null;

        /// <summary>As in the bindings, subscribing installs the event's own listener in place of one set before.</summary>
        public event EventHandler Click
        {
            add { m_click += value; if (!(m_onClick is Bridge)) SetOnClickListener(new Bridge(this)); }
            remove { m_click -= value; }
        }
        public event EventHandler<LongClickEventArgs> LongClick
        {
            add { m_longClick += value; if (!(m_onLongClick is Bridge)) SetOnLongClickListener(new Bridge(this)); }
            remove { m_longClick -= value; }
        }
        public event EventHandler<TouchEventArgs> Touch
        {
            add { m_touch += value; if (!(m_onTouch is Bridge)) SetOnTouchListener(new Bridge(this)); }
            remove { m_touch -= value; }
        }
        public event EventHandler<FocusChangeEventArgs> FocusChange
        {
            add { m_focusChange += value; if (!(m_onFocusChange is Bridge)) SetOnFocusChangeListener(new Bridge(this)); }
            remove { m_focusChange -= value; }
        }
        public event EventHandler<KeyEventArgs> KeyPress
        {
            add { m_keyPress += value; if (!(m_onKey is Bridge)) SetOnKeyListener(new Bridge(this)); }
            remove { m_keyPress -= value; }
        }

        sealed class Bridge : Java.Lang.Object, IOnClickListener, IOnLongClickListener, IOnTouchListener, IOnFocusChangeListener, IOnKeyListener
        {
            readonly View m_view;
            public Bridge(View view) { m_view = view; }
            public void OnClick(View v) => m_view.m_click?.Invoke(v, EventArgs.Empty);
            public bool OnLongClick(View v)
            {
                var e = new LongClickEventArgs(true);
                m_view.m_longClick?.Invoke(v, e);
                return e.Handled;
            }
            public bool OnTouch(View v, MotionEvent ev)
            {
                var e = new TouchEventArgs(true, ev);
                m_view.m_touch?.Invoke(v, e);
                return e.Handled;
            }
            public void OnFocusChange(View v, bool hasFocus) => m_view.m_focusChange?.Invoke(v, new FocusChangeEventArgs(hasFocus));
            public bool OnKey(View v, Keycode keyCode, KeyEvent ev)
            {
                var e = new KeyEventArgs(true, keyCode, ev);
                m_view.m_keyPress?.Invoke(v, e);
                return e.Handled;
            }
        }

        public virtual bool PerformClick()
        {
            if (m_onClick == null)
                return false;
            m_onClick.OnClick(this);
            return true;
        }

        public virtual bool PerformLongClick() => m_onLongClick != null && m_onLongClick.OnLongClick(this);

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
            if (!Enabled)
                return clickable;
            if (!clickable && !(Focusable && FocusableInTouchMode))
                return false;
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
            if (m_onKey != null && Enabled && m_onKey.OnKey(this, e.KeyCode, e))
                return true;
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;

        public partial interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public partial interface IOnLongClickListener : IJavaObject { bool OnLongClick(View v); }
        public partial interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public partial interface IOnFocusChangeListener : IJavaObject { void OnFocusChange(View v, bool hasFocus); }
        public partial interface IOnKeyListener : IJavaObject { bool OnKey(View v, Keycode keyCode, KeyEvent e); }

        public partial class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public partial class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public partial class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public partial class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
    }

    public partial interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
        void RequestLayout();
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public enum ViewStates
    {
        Visible = 0, Invisible = 4, Gone = 8,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000),
    }

    public enum FocusSearchDirection
    {
        Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130,
    }

    public enum DescendantFocusability
    {
        BeforeDescendants = 0x20000, AfterDescendants = 0x40000, BlockDescendants = 0x60000,
    }
}
