// Stand-in for the Android platform (Android.Graphics.Drawables): blank drawables that remember their resource.

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable : Java.Lang.Object
    {
        /// <summary>The resource the drawable came from, 0 when made in code.</summary>
        internal int ResourceId { get; set; }

        public Rect Bounds { get; set; } = new Rect();
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public Color? Tint { get; private set; }

        public void SetBounds(int left, int top, int right, int bottom) { Bounds = new Rect(left, top, right, bottom); }
        public virtual Drawable Mutate() => this;
        public virtual void SetTint(int tintColor) { Tint = new Color(tintColor); }

        public override string ToString() => ResourceId != 0 ? "@" + (Phone.Resources.GetName(ResourceId) ?? ResourceId.ToString()) : GetType().Name;

        internal static Drawable FromResource(int id) => id == 0 ? null : new ResourceDrawable { ResourceId = id };
    }

    internal sealed class ResourceDrawable : Drawable
    {
        /// <summary>
        /// Every resource drawable reports 48 by 48 in this stub, whatever its image, where Android
        /// gives the image's own size.
        /// </summary>
        public override int IntrinsicWidth => 48;
        public override int IntrinsicHeight => 48;
    }

    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
        public override string ToString() => Color.ToString();
    }
}
