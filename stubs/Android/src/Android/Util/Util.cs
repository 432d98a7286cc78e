// Stand-in for the Android platform (Android.Util: IAttributeSet, DisplayMetrics, TypedValue, Log).
using System;
using Android.Runtime;

namespace Android.Util
{
    public partial interface IAttributeSet : IJavaObject
    {
        string GetAttributeValue(string namespaceURI, string name);
    }

    public partial class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public DisplayMetricsDensity DensityDpi { get; set; }
        public float ScaledDensity { get; set; }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }

        public void SetTo(DisplayMetrics o)
        {
            Density = o.Density; DensityDpi = o.DensityDpi; ScaledDensity = o.ScaledDensity;
            WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; Xdpi = o.Xdpi; Ydpi = o.Ydpi;
        }
    }

    public enum DisplayMetricsDensity
    {
    }

    public enum DataType
    {
        Reference = 1, String = 3, Dimension = 5,
        IntDec = 16, IntBoolean = 18, IntColorArgb8 = 28,
    }

    public partial class TypedValue : Java.Lang.Object
    {
        public DataType Type;
        public int Data;
        public int ResourceId;
        public Java.Lang.ICharSequence String;
    }

    public static partial class Log
    {
        /// <summary>Log lines go to standard error so that the screen output stays clean.</summary>
        static int Write(string level, string tag, string msg)
        {
            if (Phone.Device.Options.Log)
                Console.Error.WriteLine($"{level}/{tag}: {msg}");
            // Returns 0 whether or not anything is written, whereas Android's Log methods return
            // the number of bytes written.
            return 0;
        }

        public static int Debug(string tag, string msg) => Write("D", tag, msg);
    }
}
