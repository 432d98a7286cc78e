// Stand-in for the Android platform (Android.Text.Style): the namespace the parts import; its spans are not called.
namespace Android.Text.Style
{
    public partial class UnderlineSpan : Java.Lang.Object
    {
    }
}
