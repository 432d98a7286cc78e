// Stand-in for the Android platform (Android.Views.ViewGroup and its LayoutParams).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public abstract partial class ViewGroup : View, IViewParent
    {
        readonly List<View> m_children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => m_children.Count;
        public View GetChildAt(int index) => index >= 0 && index < m_children.Count ? m_children[index] : null;
        public int IndexOfChild(View child) => m_children.IndexOf(child);
        internal IReadOnlyList<View> Children => m_children;

        public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;
        public bool MotionEventSplittingEnabled { get; set; } = true;
        public void SetClipChildren(bool clipChildren) { }

        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index) =>
            AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (@params != null && !CheckLayoutParams(@params))
                @params = GenerateLayoutParams(@params);
            child.LayoutParameters = @params;
            // An index past the end appends here, whereas Android appends only for a negative
            // index and throws IndexOutOfBoundsException when the index exceeds the child count.
            if (index < 0 || index > m_children.Count)
                m_children.Add(child);
            else
                m_children.Insert(index, child);
            child.Parent = this;
            OnViewAdded(child);
            if (Phone.Views.WindowOf(this) != null)
                Phone.Views.Attach(child);
        }

        public virtual void RemoveView(View view)
        {
            int i = m_children.IndexOf(view);
            if (i >= 0)
                RemoveViewAt(i);
        }

        public virtual void RemoveViewAt(int index)
        {
            var child = m_children[index];
            bool attached = Phone.Views.WindowOf(this) != null;
            if (child.IsFocused || Phone.Views.Contains(child, Phone.Views.WindowOf(this)?.Focused))
                Phone.Views.WindowOf(this).Focused = null;
            m_children.RemoveAt(index);
            child.Parent = null;
            OnViewRemoved(child);
            if (attached)
                Phone.Views.Detach(child);
        }

        public virtual void RemoveAllViews()
        {
            while (m_children.Count > 0)
                RemoveViewAt(m_children.Count - 1);
        }

        public virtual void OnViewAdded(View child) { }
        public virtual void OnViewRemoved(View child) { }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p;
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (var child in m_children)
            {
                var v = child.FindViewTraversal(id);
                if (v != null)
                    return v;
            }
            return null;
        }

        public override void ClearFocus()
        {
            base.ClearFocus();
            foreach (var child in m_children.ToArray())
                child.ClearFocus();
        }

        /// <summary>
        /// Android's ViewGroup keeps View's OnMeasure and measures no children; here each child is
        /// measured first, with this group's width spec and an unspecified height.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            foreach (var child in m_children)
                child.Measure(widthMeasureSpec, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// Empty here, whereas OnLayout is abstract on Android's ViewGroup, so each subclass must
        /// place its children.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }

        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public int Width;
            public int Height;

            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public LayoutParams(Context c, IAttributeSet attrs)
            {
                Width = Phone.Views.LayoutSize(attrs, "layout_width");
                Height = Phone.Views.LayoutSize(attrs, "layout_height");
            }
        }

        public partial class MarginLayoutParams : LayoutParams
        {
            public int LeftMargin;
            public int TopMargin;
            public int RightMargin;
            public int BottomMargin;

            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m)
                    SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }
            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                // A per-side attribute overrides layout_margin here, whereas Android, when
                // layout_margin is set, puts it on all four sides and ignores the per-side ones.
                int all = Phone.Views.Dimension(attrs, "layout_margin", int.MinValue);
                int d = all == int.MinValue ? 0 : all;
                LeftMargin = Phone.Views.Dimension(attrs, "layout_marginLeft", Phone.Views.Dimension(attrs, "layout_marginStart", d));
                TopMargin = Phone.Views.Dimension(attrs, "layout_marginTop", d);
                RightMargin = Phone.Views.Dimension(attrs, "layout_marginRight", Phone.Views.Dimension(attrs, "layout_marginEnd", d));
                BottomMargin = Phone.Views.Dimension(attrs, "layout_marginBottom", d);
            }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }
}
