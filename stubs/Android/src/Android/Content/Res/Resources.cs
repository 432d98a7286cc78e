// Stand-in for the Android platform (Android.Content.Res: Resources, Theme, Configuration, enums).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public partial class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string message) : base(message) { }
        }

        public virtual DisplayMetrics DisplayMetrics => Phone.Device.Metrics();
        public virtual Configuration Configuration => Phone.Device.Configuration();

        public static Resources System => Phone.Device.AppResources;

        public Theme NewTheme() => new Theme(this);

        string Value(int id) => Phone.Resources.Resolve(Phone.Resources.GetValue(id) ?? throw new NotFoundException($"Resource ID #0x{id:x}"), null);

        public string GetString(int id) => Value(id);
        public string GetString(int id, params Java.Lang.Object[] formatArgs) => Phone.JavaText.Format(Value(id), formatArgs);
        public Java.Lang.ICharSequence GetText(int id) => new Java.Lang.String(Value(id));
        public string GetResourceName(int id) => Phone.Resources.GetKey(id) ?? throw new NotFoundException();
        public string GetResourceEntryName(int id) => Phone.Resources.GetName(id) ?? throw new NotFoundException();
        public int GetIdentifier(string name, string defType, string defPackage) => Phone.Resources.GetId(defType, name);

        public int GetColor(int id) => GetColor(id, null);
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
            return size != 0 ? size : px == 0 ? 0 : px > 0 ? 1 : -1;
        }

        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);
        public int GetInteger(int id) => Phone.Resources.ParseInt(Value(id));
        public bool GetBoolean(int id) => Value(id) == "true";
        public string[] GetStringArray(int id) => Phone.Resources.GetArray(id);

        public Drawable GetDrawable(int id) => GetDrawable(id, null);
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

            /// <summary>Names of the applied styles, in order.</summary>
            internal IReadOnlyList<string> Styles => m_styles;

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

            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs, 0, 0, this);
            public TypedArray ObtainStyledAttributes(int resid, int[] attrs) => new TypedArray(null, attrs, 0, resid, this);
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) =>
                new TypedArray(set, attrs, defStyleAttr, defStyleRes, this);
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
        public float FontScale { get; set; } = 1f;
        public UiMode UiMode { get; set; } = UiMode.TypeNormal | UiMode.NightNo;
        public Java.Util.Locale Locale { get; set; } = new Java.Util.Locale(CultureInfo.CurrentCulture.Name);
    }

    public enum Orientation
    {
        Undefined = 0, Portrait = 1, Landscape = 2, Square = 3,
    }

    [Flags]
    public enum ScreenLayout
    {
        SizeUndefined = 0, SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15,
        LongNo = 16, LongYes = 32, LongMask = 48,
    }

    [Flags]
    public enum UiMode
    {
        TypeUndefined = 0, TypeNormal = 1, TypeMask = 15, NightUndefined = 0, NightNo = 16, NightYes = 32, NightMask = 48,
    }
}

namespace Java.Util
{
    public partial class Locale : Java.Lang.Object
    {
        public Locale(string language) { Language = language; }
        public string Language { get; }
        public static Locale Default => new Locale(CultureInfo.CurrentCulture.Name);
        public override string ToString() => Language;
    }
}
