// Stand-in for the Android platform (Android.Graphics: Color, Point, Rect, Paint): values only, no drawing.
using System;

namespace Android.Graphics
{
    public partial struct Color
    {
        int m_argb;

        public Color(int argb) { m_argb = argb; }
        public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }
        public Color(byte r, byte g, byte b, byte a) { m_argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public Color(int r, int g, int b) : this((byte)r, (byte)g, (byte)b) { }
        public Color(int r, int g, int b, int a) : this((byte)r, (byte)g, (byte)b, (byte)a) { }

        public byte A { get => (byte)(m_argb >> 24); set => m_argb = (m_argb & 0x00ffffff) | (value << 24); }
        public byte R { get => (byte)(m_argb >> 16); set => m_argb = (int)((m_argb & 0xff00ffff) | (uint)(value << 16)); }
        public byte G { get => (byte)(m_argb >> 8); set => m_argb = (int)((m_argb & 0xffff00ff) | (uint)(value << 8)); }
        public byte B { get => (byte)m_argb; set => m_argb = (int)((m_argb & 0xffffff00) | value); }

        public int ToArgb() => m_argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
        public static Color ParseColor(string colorString)
        {
            if (!Phone.Resources.TryParseColor(colorString, out int argb))
                throw new ArgumentException("Unknown color");
            return new Color(argb);
        }
        public static int GetAlphaComponent(int color) => (color >> 24) & 0xff;
        public static int GetRedComponent(int color) => (color >> 16) & 0xff;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xff;
        public static int GetBlueComponent(int color) => color & 0xff;

        public static Color Transparent => new Color(0);
        public static Color White => new Color(unchecked((int)0xffffffff));
        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color Red => new Color(unchecked((int)0xffff0000));
        public static Color Green => new Color(unchecked((int)0xff00ff00));
        public static Color Blue => new Color(unchecked((int)0xff0000ff));
        public static Color Gray => new Color(unchecked((int)0xff888888));
        public static Color LightGray => new Color(unchecked((int)0xffcccccc));
        public static Color DarkGray => new Color(unchecked((int)0xff444444));
        public static Color Yellow => new Color(unchecked((int)0xffffff00));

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
        public Point(int x, int y) { X = x; Y = y; }
    }

    public partial class PointF : Java.Lang.Object
    {
        public float X;
        public float Y;
        public PointF() { }
        public PointF(float x, float y) { X = x; Y = y; }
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
        public bool Contains(int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32,
    }

    /// <summary>Text is measured as a fixed-width font of the text size.</summary>
    public partial class Paint : Java.Lang.Object
    {
        public Paint() { }
        public Paint(PaintFlags flags) { Flags = flags; }
        public PaintFlags Flags { get; set; }
        public float TextSize { get; set; } = 14;
        public Color Color { get; set; }
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.6f;
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Set(0, (int)-TextSize, (int)((end - start) * TextSize * 0.6f), 0);
        }
    }

    public partial class Canvas : Java.Lang.Object
    {
    }
}
