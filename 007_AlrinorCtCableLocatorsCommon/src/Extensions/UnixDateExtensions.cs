/*
 * Converts between Unix time in seconds and DateTime, measured from DateTime.UnixEpoch in UTC. A
 * culture governs number and string conversion and defaults to the current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Ct.CableLocators.Common.Extensions
{
    public static class UnixDateExtensions
    {
        public static DateTime FromUnixUtc(this IConvertible number, CultureInfo culture = null)
        {
            culture ??= CultureInfo.CurrentCulture;

            var seconds = number.ToDouble(culture);

            return DateTime.UnixEpoch.AddSeconds(seconds);
        }

        private static readonly IEnumerable<Type> floatingPointTypes = new[]
            {typeof(float), typeof(double), typeof(decimal), typeof(string) };
        public static TConvertible ToUnixUtc<TConvertible>(this DateTime dateTime, CultureInfo culture = null) 
            where TConvertible: IConvertible
        {
            culture ??= CultureInfo.CurrentCulture;

            // ToUniversalTime treats a DateTime of Unspecified kind as local time.
            var timeSpan = dateTime.ToUniversalTime() - DateTime.UnixEpoch;

            var seconds = timeSpan.TotalSeconds;

            // Targets outside the floating list are rounded half away from zero first, because
            // Convert.ChangeType alone rounds half to even: 2.5 seconds becomes 3, not 2. String
            // is in the list, so it keeps fractional seconds.
            if (!floatingPointTypes.Contains(typeof(TConvertible)))
            {
                seconds = Math.Round(seconds, MidpointRounding.AwayFromZero);
            }

            // A value outside the target type's range throws OverflowException.
            return (TConvertible)Convert.ChangeType(seconds, typeof(TConvertible), culture);
        }
    }
}
