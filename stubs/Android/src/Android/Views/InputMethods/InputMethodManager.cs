// Stand-in for the Android platform (Android.Views.InputMethods): the soft keyboard, shown or hidden.
using System;
using Android.OS;

namespace Android.Views.InputMethods
{
    public sealed partial class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }

        /// <summary>Whether the soft keyboard is up (the phone has no keyboard to draw).</summary>
        internal static bool Shown { get; set; }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            bool was = Shown;
            Shown = false;
            return was;
        }
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0, ImplicitOnly = 1,
    }

    [Flags]
    public enum ImeAction
    {
        Done = 6,
        ImeFlagNoFullscreen = 0x2000000,
    }
}
