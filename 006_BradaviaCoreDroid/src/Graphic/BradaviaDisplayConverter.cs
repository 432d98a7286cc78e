using System;
using Android.Content;

namespace Bradavia.Core.Droid.Graphic
{
    /// <summary>
    /// Converts density-independent pixels to screen pixels
    /// </summary>
    public static class BradaviaDisplayConverter
    {
        /// <summary>
        /// Pixels for a size in dp on the screen of the context
        /// </summary>
        /// <param name="context">Current context</param>
        /// <param name="dp">Size in dp</param>
        /// <param name="round">True to round to the nearest pixel, false to drop the fraction</param>
        public static int DPToPixel(Context context, int dp, bool round = true)
        {
            float pixels = dp * context.Resources.DisplayMetrics.Density;
            return round ? (int)Math.Round(pixels, MidpointRounding.AwayFromZero) : (int)pixels;
        }
    }
}
