// Stand-in for the Android platform (Android.Content.Res.TypedArray): attribute values of a view from XML, style and theme.
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public partial class TypedArray : Java.Lang.Object
    {
        readonly string[] m_names;
        readonly string[] m_raw;
        readonly Resources.Theme m_theme;

        internal TypedArray(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes, Resources.Theme theme)
        {
            m_theme = theme;
            attrs = attrs ?? new int[0];
            m_names = new string[attrs.Length];
            m_raw = new string[attrs.Length];
            var xml = set as Phone.XmlAttributeSet;
            string xmlStyle = xml?.Style;
            string defStyle = null;
            if (defStyleAttr != 0 && theme != null)
            {
                string n = Phone.Resources.GetName(defStyleAttr);
                string v = n == null ? null : Phone.Resources.Resolve(theme.Item(n), theme);
                if (v != null && v.StartsWith("@style/"))
                    defStyle = v.Substring(7);
            }
            if (defStyle == null && defStyleRes != 0)
                defStyle = Phone.Resources.GetName(defStyleRes);
            for (int i = 0; i < attrs.Length; i++)
            {
                string name = Phone.Resources.GetName(attrs[i]);
                m_names[i] = name;
                if (name == null)
                    continue;
                string raw = set?.GetAttributeValue(null, name);
                if (raw == null && xmlStyle != null)
                    raw = Phone.Resources.StyleItem(xmlStyle, name);
                if (raw == null && defStyle != null)
                    raw = Phone.Resources.StyleItem(defStyle, name);
                if (raw == null && theme != null)
                    raw = theme.Item(name);
                m_raw[i] = raw;
            }
        }

        string Get(int index)
        {
            if (index < 0 || index >= m_raw.Length || m_raw[index] == null)
                return null;
            return Phone.Resources.Resolve(m_raw[index], m_theme);
        }

        public bool GetBoolean(int index, bool defValue)
        {
            string v = Get(index);
            return v == null ? defValue : v == "true";
        }

        public int GetInt(int index, int defValue)
        {
            string v = Get(index);
            if (v == null)
                return defValue;
            int? symbol = Phone.Resources.AttrSymbol(m_names[index], v);
            if (symbol.HasValue)
                return symbol.Value;
            if (Phone.Resources.TryParseColor(v, out int argb))
                return argb;
            return Phone.Resources.ParseInt(v);
        }

        public Color GetColor(int index, int defValue)
        {
            string v = Get(index);
            if (v == null)
                return new Color(defValue);
            if (Phone.Resources.TryParseColor(v, out int argb))
                return new Color(argb);
            throw new NotSupportedException($"Can't convert value at index {index} to color: {v}");
        }

        public float GetDimension(int index, float defValue)
        {
            string v = Get(index);
            // A value that is not a dimension gives defValue here, whereas Android throws
            // UnsupportedOperationException.
            return v != null && Phone.Resources.TryParseDimension(v, out float px) ? px : defValue;
        }

        public int GetDimensionPixelSize(int index, int defValue)
        {
            string v = Get(index);
            // This is plain rounding without the nonzero-to-one rule, so 0.3px gives 0 here, where
            // Android gives 1.
            return v != null && Phone.Resources.TryParseDimension(v, out float px) ? (int)(px + 0.5f) : defValue;
        }

        public int GetResourceId(int index, int defValue)
        {
            string v = Get(index);
            int id = v == null ? 0 : Phone.Resources.RefId(v);
            return id != 0 ? id : defValue;
        }

        public Drawable GetDrawable(int index)
        {
            string v = Get(index);
            if (v == null)
                return null;
            if (Phone.Resources.TryParseColor(v, out int argb))
                return new ColorDrawable(new Color(argb));
            return Drawable.FromResource(Phone.Resources.RefId(v));
        }

        /// <summary>
        /// Does nothing, so the array stays readable and a second call passes, whereas Android
        /// throws when an array is recycled twice.
        /// </summary>
        public void Recycle() { }
    }
}
