// Stand-in for the Android platform (Android.Graphics: Color, Point, Rect, Paint): values only, no drawing.
using System;

namespace Android.Graphics
{
    public partial struct Color
    {
        int m_argb;

        public Color(int argb) { m_argb = argb; }
        public Color(byte r, byte g, byte b, byte a) { m_argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public Color(int r, int g, int b, int a) : this((byte)r, (byte)g, (byte)b, (byte)a) { }

        public byte A { get => (byte)(m_argb >> 24); set => m_argb = (m_argb & 0x00ffffff) | (value << 24); }

        public int ToArgb() => m_argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        public static Color Transparent => new Color(0);
        public static Color White => new Color(unchecked((int)0xffffffff));
        public static Color Red => new Color(unchecked((int)0xffff0000));
        public static Color Green => new Color(unchecked((int)0xff00ff00));
        public static Color Blue => new Color(unchecked((int)0xff0000ff));

        public static explicit operator int(Color color) => color.m_argb;
        public static bool operator ==(Color a, Color b) => a.m_argb == b.m_argb;
        public static bool operator !=(Color a, Color b) => a.m_argb != b.m_argb;
        public override bool Equals(object obj) => obj is Color c && c.m_argb == m_argb;
        public override int GetHashCode() => m_argb;
        public override string ToString() => "#" + ((uint)m_argb).ToString("X8");
    }

    public partial class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
        public Point() { }
    }

    public sealed partial class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
        public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    [Flags]
    public enum PaintFlags
    {
        UnderlineText = 8,
    }

    /// <summary>Text is measured as a fixed-width font of the text size.</summary>
    public partial class Paint : Java.Lang.Object
    {
        public Paint() { }
        public float TextSize { get; set; } = 14;
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            // The box depends only on the character count, not on real glyph shapes as on Android:
            // five characters at size 14 span 0 to 42 wide and -14 to 0 high.
            bounds.Set(0, (int)-TextSize, (int)((end - start) * TextSize * 0.6f), 0);
        }
    }
}
