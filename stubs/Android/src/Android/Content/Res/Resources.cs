// Stand-in for the Android platform (Android.Content.Res: Resources, Theme, Configuration, enums).
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public partial class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }

        public virtual DisplayMetrics DisplayMetrics => Phone.Device.Metrics();
        public virtual Configuration Configuration => Phone.Device.Configuration();

        public Theme NewTheme() => new Theme(this);

        string Value(int id) => Phone.Resources.Resolve(Phone.Resources.GetValue(id) ?? throw new NotFoundException($"Resource ID #0x{id:x}"), null);

        /// <summary>
        /// The theme argument goes unused, because Value resolves with no theme, whereas Android
        /// uses the theme to resolve attributes in colors.
        /// </summary>
        public int GetColor(int id, Theme theme)
        {
            if (Phone.Resources.TryParseColor(Value(id), out int argb))
                return argb;
            throw new NotFoundException($"Resource ID #0x{id:x} is not a color");
        }

        public float GetDimension(int id)
        {
            if (Phone.Resources.TryParseDimension(Value(id), out float px))
                return px;
            throw new NotFoundException($"Resource ID #0x{id:x} is not a dimension");
        }

        public int GetDimensionPixelSize(int id)
        {
            float px = GetDimension(id);
            int size = (int)(px + 0.5f);
            // Negative values are rounded up after adding 0.5, so -1.7 gives -1 here, where
            // Android rounds away from zero and gives -2.
            return size != 0 ? size : px == 0 ? 0 : px > 0 ? 1 : -1;
        }

        public Drawable GetDrawable(int id, Theme theme)
        {
            if (Phone.Resources.GetKey(id) == null)
                throw new NotFoundException($"Resource ID #0x{id:x}");
            return Drawable.FromResource(id);
        }

        public partial class Theme : Java.Lang.Object
        {
            readonly List<string> m_styles = new List<string>();

            internal Theme(Resources resources) { Resources = resources; }

            public Resources Resources { get; }

            /// <summary>
            /// The force argument is ignored and a later style always wins in Item, whereas on
            /// Android force false keeps attributes that are already set.
            /// </summary>
            public void ApplyStyle(int resId, bool force)
            {
                string name = Phone.Resources.GetName(resId);
                if (name != null)
                    m_styles.Add(name);
            }

            internal void ApplyStyle(string name)
            {
                if (!string.IsNullOrEmpty(name))
                    m_styles.Add(name);
            }

            public void SetTo(Theme other)
            {
                m_styles.Clear();
                m_styles.AddRange(other.m_styles);
            }

            /// <summary>The raw value of a theme attribute (later styles win), or null.</summary>
            internal string Item(string attrName)
            {
                for (int i = m_styles.Count - 1; i >= 0; i--)
                {
                    string v = Phone.Resources.StyleItem(m_styles[i], attrName);
                    if (v != null)
                        return v;
                }
                return null;
            }

            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                string attr = Phone.Resources.GetName(resid);
                string raw = attr == null ? null : Item(attr);
                if (raw == null)
                    return false;
                Phone.Resources.Fill(raw, outValue, resolveRefs, this);
                return true;
            }
        }
    }

    public partial class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; }
        public ScreenLayout ScreenLayout { get; set; }
        public int ScreenWidthDp { get; set; }
        public int ScreenHeightDp { get; set; }
        public int SmallestScreenWidthDp { get; set; }
        public int DensityDpi { get; set; }
    }

    public enum Orientation
    {
        Portrait = 1, Landscape = 2,
    }

    [Flags]
    public enum ScreenLayout
    {
        SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15,
        LongNo = 16, LongYes = 32,
    }
}

namespace Java.Util
{
}
