// Stand-in for the Android platform (AndroidX.ViewPager.Widget: ViewPager, PagerAdapter): only the members this project calls.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    /// <summary>A pager of pages; swiping is not played here, so it shows its children as a group.</summary>
    public partial class ViewPager : ViewGroup
    {
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
    }
}
