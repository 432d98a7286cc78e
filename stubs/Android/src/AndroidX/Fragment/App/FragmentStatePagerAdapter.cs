// Stand-in for the Android platform (AndroidX.Fragment.App.FragmentStatePagerAdapter): only the members this project calls.
using System;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
    public abstract partial class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        protected FragmentStatePagerAdapter(FragmentManager fm) { }
        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract Fragment GetItem(int position);
    }
}
