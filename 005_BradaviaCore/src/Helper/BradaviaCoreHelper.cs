using System;

namespace Bradavia.Core.Helper
{
    public static class BradaviaCoreHelper
    {
        /// <summary>
        /// True when a and b differ by no more than tolerance.
        /// </summary>
        public static bool SameValue(double a, double b, double tolerance)
        {
            return Math.Abs(a - b) <= tolerance;
        }

        /// <summary>
        /// Degrees to radians; with normalize the result is wrapped into [0, 2π).
        /// </summary>
        public static double DegreesToRadians(double degrees, bool normalize)
        {
            double radians = degrees * Math.PI / 180.0;
            if (normalize)
                radians -= 2 * Math.PI * Math.Floor(radians / (2 * Math.PI));
            return radians;
        }
    }
}
