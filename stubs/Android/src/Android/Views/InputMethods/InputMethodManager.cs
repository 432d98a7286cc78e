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

        public bool IsActive => Shown;

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            bool was = Shown;
            Shown = false;
            return was;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            Shown = true;
            return true;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => Shown = !Shown;
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0, ImplicitOnly = 1, NotAlways = 2,
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1, Forced = 2,
    }

    [Flags]
    public enum ImeAction
    {
        Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7,
        ImeMaskAction = 255, ImeFlagNoExtractUi = 0x10000000, ImeFlagNoFullscreen = 0x2000000,
    }
}
