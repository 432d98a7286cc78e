// Stand-in for the Android platform (Android.Animation): the namespace the parts import; its animators are not called.
namespace Android.Animation
{
    public abstract partial class Animator : Java.Lang.Object
    {
    }
}
