// Stand-in for the Android platform (Android.Widget: LinearLayout, RelativeLayout, FrameLayout, ScrollView, ImageView, ImageButton).
using System;
using Android.Content;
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
        /// <summary>
        /// Gravity starts at 0 and the XML gravity attribute is not read, unlike Android, where a
        /// LinearLayout's gravity defaults to start and top and can be set from layout XML.
        /// </summary>
        public GravityFlags Gravity { get; private set; }
        /// <summary>
        /// Stores the value as given; Android also fills in a missing horizontal part with start
        /// and a missing vertical part with top.
        /// </summary>
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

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
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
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
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        public new partial class LayoutParams : MarginLayoutParams
        {
            public GravityFlags Gravity = (GravityFlags)(-1);

            public LayoutParams(int width, int height) : base(width, height) { }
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
        /// <summary>
        /// Any number of children can be added here, while Android's ScrollView throws when it is
        /// given a second direct child.
        /// </summary>
        public ScrollView(Context context) : base(context) { }
    }

    public enum LayoutRules
    {
        AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12,
        CenterInParent = 13, CenterHorizontal = 14,
    }

    public partial class RelativeLayout : ViewGroup
    {
        public const int True = -1;

        public RelativeLayout(Context context) : this(context, null, 0, 0) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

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

        public Drawable Drawable => m_drawable;
        public virtual void SetImageResource(int resId) => m_drawable = Drawable.FromResource(resId);
        public virtual void SetImageDrawable(Drawable drawable) => m_drawable = drawable;
        public int ImageAlpha { get; set; } = 255;
        public bool AdjustViewBounds { get; private set; }
        public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;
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
    }
}
