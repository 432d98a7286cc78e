// Stand-in for the Android platform (AndroidX.Core.Graphics.Drawable.DrawableCompat): only the members this project calls.
namespace AndroidX.Core.Graphics.Drawable
{
    public partial class DrawableCompat : Java.Lang.Object
    {
        /// <summary>The drawable itself: a tint set later is stored on it.</summary>
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;
        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable.SetTint(tint);
    }
}
