// Stand-in for the Android platform (Android.Widget: LinearLayout, RelativeLayout, FrameLayout, ScrollView, ImageView, ImageButton).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0, Vertical = 1,
    }

    public partial class LinearLayout : ViewGroup
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayout(Context context) : this(context, null, 0, 0) { }
        public LinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            var a = new Phone.AttrReader(context, attrs, defStyleAttr, defStyleRes);
            if (a.Get("orientation") == "vertical")
                Orientation = Orientation.Vertical;
            string weightSum = a.Get("weightSum");
            if (weightSum != null)
                WeightSum = float.Parse(weightSum, System.Globalization.CultureInfo.InvariantCulture);
        }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public float WeightSum { get; set; } = -1;
        public GravityFlags Gravity { get; private set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
        public void SetHorizontalGravity(GravityFlags gravity) => Gravity = gravity;
        public void SetVerticalGravity(GravityFlags gravity) => Gravity = gravity;

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal ? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) : new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        public new partial class LayoutParams : MarginLayoutParams
        {
            public float Weight;
            public GravityFlags Gravity = (GravityFlags)(-1);

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                string w = Phone.Views.Raw(attrs, "layout_weight");
                if (w != null)
                    Weight = float.Parse(w, System.Globalization.CultureInfo.InvariantCulture);
                string g = Phone.Views.Raw(attrs, "layout_gravity");
                if (g != null)
                    Gravity = Phone.Views.GravityOf(g);
            }
        }
    }

    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : this(context, null, 0, 0) { }
        public FrameLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        public new partial class LayoutParams : MarginLayoutParams
        {
            public GravityFlags Gravity = (GravityFlags)(-1);

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                string g = Phone.Views.Raw(attrs, "layout_gravity");
                if (g != null)
                    Gravity = Phone.Views.GravityOf(g);
            }
        }
    }

    public partial class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ScrollY { get; private set; }
        public void ScrollTo(int x, int y) => ScrollY = y;
        public void SmoothScrollTo(int x, int y) => ScrollY = y;
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public partial class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public enum LayoutRules
    {
        LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7,
        AlignBottom = 8, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12,
        CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18,
        AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21,
    }

    public partial class RelativeLayout : ViewGroup
    {
        public const int True = -1;

        public RelativeLayout(Context context) : this(context, null, 0, 0) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public GravityFlags Gravity { get; private set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        public new partial class LayoutParams : MarginLayoutParams
        {
            static readonly string[] s_xmlNames =
            {
                "layout_toLeftOf", "layout_toRightOf", "layout_above", "layout_below", "layout_alignBaseline", "layout_alignLeft",
                "layout_alignTop", "layout_alignRight", "layout_alignBottom", "layout_alignParentLeft", "layout_alignParentTop",
                "layout_alignParentRight", "layout_alignParentBottom", "layout_centerInParent", "layout_centerHorizontal",
                "layout_centerVertical", "layout_toStartOf", "layout_toEndOf", "layout_alignStart", "layout_alignEnd",
                "layout_alignParentStart", "layout_alignParentEnd",
            };

            readonly int[] m_rules = new int[22];

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                for (int i = 0; i < s_xmlNames.Length; i++)
                {
                    string v = Phone.Views.Raw(attrs, s_xmlNames[i]);
                    if (v == "true")
                        m_rules[i] = True;
                    else if (v != null && v != "false")
                        m_rules[i] = Phone.Resources.RefId(v);
                }
            }

            public void AddRule(LayoutRules verb) => m_rules[(int)verb] = True;
            public void AddRule(LayoutRules verb, int subject) => m_rules[(int)verb] = subject;
            public void RemoveRule(LayoutRules verb) => m_rules[(int)verb] = 0;
            public int GetRule(LayoutRules verb) => m_rules[(int)verb];
            public int[] GetRules() => (int[])m_rules.Clone();
        }
    }

    public partial class ImageView : View
    {
        Drawable m_drawable;

        public ImageView(Context context) : this(context, null, 0, 0) { }
        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            m_drawable = new Phone.AttrReader(context, attrs, defStyleAttr, defStyleRes).Drawable("src");
        }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Drawable Drawable => m_drawable;
        public virtual void SetImageResource(int resId) => m_drawable = Drawable.FromResource(resId);
        public virtual void SetImageDrawable(Drawable drawable) => m_drawable = drawable;
        public int ImageAlpha { get; set; } = 255;
        public void SetAlpha(int alpha) => ImageAlpha = alpha;
        public bool AdjustViewBounds { get; private set; }
        public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;
        public ScaleType GetScaleType() => m_scaleType;
        public void SetScaleType(ScaleType scaleType) => m_scaleType = scaleType;
        ScaleType m_scaleType = ScaleType.FitCenter;
        public Color? ColorFilter { get; private set; }
        public void SetColorFilter(Color color) => ColorFilter = color;
        public void ClearColorFilter() => ColorFilter = null;

        public sealed partial class ScaleType : Java.Lang.Object
        {
            readonly string m_name;
            ScaleType(string name) { m_name = name; }
            public static readonly ScaleType Center = new ScaleType("CENTER");
            public static readonly ScaleType CenterCrop = new ScaleType("CENTER_CROP");
            public static readonly ScaleType CenterInside = new ScaleType("CENTER_INSIDE");
            public static readonly ScaleType FitCenter = new ScaleType("FIT_CENTER");
            public static readonly ScaleType FitXy = new ScaleType("FIT_XY");
            public override string ToString() => m_name;
        }
    }

    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : this(context, null, 0, 0) { }
        public ImageButton(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Clickable = true;
            Focusable = true;
        }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
