// Stand-in for the Android platform (AndroidX.AppCompat.Widget): the namespace the parts import; its widgets are not called.
using Android.Content;

namespace AndroidX.AppCompat.Widget
{
    public partial class AppCompatTextView : Android.Widget.TextView
    {
        public AppCompatTextView(Context context) : base(context) { }
    }
}
