/*
 * Wraps the given text in a custom view inflated from bradavia_lyt_toast and returns an unshown
 * Toast with that view and duration.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Bradavia.Components.Toast
{
    public class BradaviaToast
    {
        public static global::Android.Widget.Toast MakeText(Context context, string text, ToastLength duration)
        {
            View layoutMessage = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_toast, null);
            // The inflated view has no parent, so it is its own RootView, and this cast needs the
            // layout's root to be a LinearLayout.
            LinearLayout viewToast = (LinearLayout)layoutMessage.RootView;
            layoutMessage.FindViewById<TextView>(Resource.Id.lbToast).Text = text;

            global::Android.Widget.Toast toast = new global::Android.Widget.Toast(context);
            toast.Duration = duration;
            toast.View = viewToast;

            return toast;
        }
    }
}
