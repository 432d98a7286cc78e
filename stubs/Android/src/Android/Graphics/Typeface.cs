// Stand-in for the Android platform (Android.Graphics.Typeface): only the members this project calls (none: 003 passes it through).
namespace Android.Graphics
{
    public partial class Typeface : Java.Lang.Object
    {
    }
}
