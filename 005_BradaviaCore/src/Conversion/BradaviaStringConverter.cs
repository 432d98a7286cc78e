using System;
using System.Globalization;
using Bradavia.Core.Units;

namespace Bradavia.Core.Conversion
{
    /// <summary>
    /// Reads and writes the text of the input controls in the current culture's number format.
    /// Distances are kept in metres and angles in radians; the text shows them in the chosen unit.
    /// </summary>
    public static class BradaviaStringConverter
    {
        /// <summary>
        /// The number format every conversion here uses (the current culture's).
        /// </summary>
#pragma warning disable CS8981 // the callers spell it nfs.nfi
        public static class nfs
#pragma warning restore CS8981
        {
            public static NumberFormatInfo nfi
            {
                get { return CultureInfo.CurrentCulture.NumberFormat; }
            }
        }

        public static string DecimalSeparator
        {
            get { return nfs.nfi.NumberDecimalSeparator; }
        }

        /// <summary>
        /// Text that does not parse reads as 0, so range checks made while the user types never throw.
        /// </summary>
        public static double StringToDouble(string value)
        {
            double result;
            return double.TryParse(value, NumberStyles.Float, nfs.nfi, out result) ? result : 0;
        }

        /// <summary>
        /// Leading and trailing blanks are allowed ("15 " gives 15); other text that does not parse reads as 0.
        /// </summary>
        public static int StringToInt(string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, nfs.nfi, out result) ? result : 0;
        }

        public static bool IsUnitFractional(BradaviaDistanceUnits units)
        {
            return units == BradaviaDistanceUnits.duFeetFractional
                || units == BradaviaDistanceUnits.duUSFeetFractional
                || units == BradaviaDistanceUnits.duInchFractional;
        }

        /// <summary>
        /// Reads text in the given unit and returns metres. The unit's own symbol may follow the
        /// number ("1.5 m"); fractional units take feet-inch text such as 5' 6 1/2" (inches only for
        /// duInchFractional). Blank or unreadable text sets invalid and returns 0.
        /// </summary>
        public static double StringToDistance(string value, BradaviaDistanceUnits units, out bool invalid)
        {
            double result = 0;
            string text = (value ?? "").Trim();
            if (text.Length == 0)
                invalid = true;
            else if (IsUnitFractional(units))
                invalid = !BradaviaFractionConverter.ArchitecturalAsReal(text, units, out result);
            else
            {
                string symbol = UnitSymbol(units);
                if (text.EndsWith(symbol, StringComparison.OrdinalIgnoreCase))
                    text = text.Substring(0, text.Length - symbol.Length);
                invalid = !double.TryParse(text, NumberStyles.Float, nfs.nfi, out result);
            }
            return invalid ? 0 : result * MetersPerUnit(units);
        }

        /// <summary>
        /// Writes metres in the given unit with decDigits decimals, followed by the unit symbol when
        /// showUnit is set. Fractional units are written as feet and inches to 1/16" (inches to
        /// 1/32") with their ' and " marks, whatever decDigits and showUnit say.
        /// </summary>
        public static string DistanceToString(double value, BradaviaDistanceUnits units, int decDigits, bool showUnit)
        {
            double unitValue = value / MetersPerUnit(units);
            if (IsUnitFractional(units))
            {
                string text = unitValue.ToString("F6", nfs.nfi);
                BradaviaFractionConverter.ReformatForFeetAndInches(units, ref text);
                return text;
            }
            string result = unitValue.ToString("F" + decDigits, nfs.nfi);
            return showUnit ? result + " " + UnitSymbol(units) : result;
        }

        private static double MetersPerUnit(BradaviaDistanceUnits units)
        {
            switch (units)
            {
                case BradaviaDistanceUnits.duFeet:
                case BradaviaDistanceUnits.duFeetFractional:
                    return 0.3048;
                case BradaviaDistanceUnits.duUSFeet:
                case BradaviaDistanceUnits.duUSFeetFractional:
                    return 1200.0 / 3937.0;
                case BradaviaDistanceUnits.duInch:
                case BradaviaDistanceUnits.duInchFractional:
                    return 0.0254;
                case BradaviaDistanceUnits.duMillimeters:
                    return 0.001;
                case BradaviaDistanceUnits.duCentimeters:
                    return 0.01;
                case BradaviaDistanceUnits.duYard:
                    return 0.9144;
                default:
                    return 1.0;
            }
        }

        private static string UnitSymbol(BradaviaDistanceUnits units)
        {
            switch (units)
            {
                case BradaviaDistanceUnits.duFeet:
                    return "ft";
                case BradaviaDistanceUnits.duUSFeet:
                    return "US ft";
                case BradaviaDistanceUnits.duInch:
                    return "in";
                case BradaviaDistanceUnits.duMillimeters:
                    return "mm";
                case BradaviaDistanceUnits.duCentimeters:
                    return "cm";
                case BradaviaDistanceUnits.duYard:
                    return "yd";
                default:
                    return "m";
            }
        }

        /// <summary>
        /// Writes an angle given in radians. adEastCounterclockwise shows 90° - value; normalize
        /// wraps the shown angle into [0°, 360°); showSymbols adds °, ' and ", " gon" or " rad"
        /// (without them DMS parts are split by spaces). decDigits counts the decimals of the
        /// seconds for atDegreeDMS and the digits after MMSS for atDegreeDMSInput (D.MMSS).
        /// </summary>
        public static string AngleToString(double value, BradaviaAngleType type, BradaviaAngleDirection direction, int decDigits, bool normalize, bool showSymbols)
        {
            return FormatAngle(ToDirection(value, direction, normalize), type, decDigits, showSymbols);
        }

        /// <summary>
        /// Tidies typed angle text before StringToAngle: trims it, takes '.' or ',' as the decimal
        /// separator, and in Bearing mode upper-cases the quadrant letters.
        /// </summary>
        public static string FormatInputAngle(string value, BradaviaAzimuthMode mode)
        {
            string text = (value ?? "").Trim().Replace(",", DecimalSeparator).Replace(".", DecimalSeparator);
            return mode == BradaviaAzimuthMode.Bearing ? text.ToUpperInvariant() : text;
        }

        /// <summary>
        /// Reads an angle written as AngleToString writes it (symbols optional) and returns radians.
        /// For atDegreeDMS a bare number is read as D.MMSS, the only form a numeric keyboard can
        /// type. Minutes or seconds of 60 or more, a bearing over 90° and unreadable text set
        /// invalid and return 0.
        /// </summary>
        public static double StringToAngle(string value, BradaviaAngleType type, BradaviaAngleDirection direction, bool normalize, out bool invalid)
        {
            double radians;
            invalid = !ParseAngle((value ?? "").Trim(), type, out radians);
            return invalid ? 0 : ToDirection(radians, direction, normalize);
        }

        /// <summary>
        /// Writes a latitude or longitude given in radians. With showHemisphere the value is written
        /// unsigned with its symbols and followed by N/S (latitude) or E/W (longitude); without it
        /// the signed number is written alone.
        /// </summary>
        public static string LatLongToString(double value, BradaviaAngleType type, int decDigits, bool isLatitude, bool showHemisphere)
        {
            if (!showHemisphere)
                return FormatAngle(value, type, decDigits, false);
            string hemisphere = isLatitude ? (value < 0 ? "S" : "N") : (value < 0 ? "W" : "E");
            return FormatAngle(Math.Abs(value), type, decDigits, true) + " " + hemisphere;
        }

        // The east-counterclockwise angle is 90° minus the north-clockwise one, both ways.
        private static double ToDirection(double radians, BradaviaAngleDirection direction, bool normalize)
        {
            if (direction == BradaviaAngleDirection.adEastCounterclockwise)
                radians = Math.PI / 2 - radians;
            return normalize ? radians - 2 * Math.PI * Math.Floor(radians / (2 * Math.PI)) : radians;
        }

        private static string FormatAngle(double radians, BradaviaAngleType type, int decDigits, bool showSymbols)
        {
            double degrees = radians * 180.0 / Math.PI;
            switch (type)
            {
                case BradaviaAngleType.atDegreeDMS:
                    return FormatDms(degrees, decDigits, showSymbols);
                case BradaviaAngleType.atDegreeDMSInput:
                    return FormatPackedDms(degrees, Math.Max(decDigits, 4));
                case BradaviaAngleType.atGrades:
                    return (degrees * 400.0 / 360.0).ToString("F" + decDigits, nfs.nfi) + (showSymbols ? " gon" : "");
                case BradaviaAngleType.atRadians:
                    return radians.ToString("F" + decDigits, nfs.nfi) + (showSymbols ? " rad" : "");
                case BradaviaAngleType.atBearing:
                    double azimuth = degrees - 360.0 * Math.Floor(degrees / 360.0);
                    string ns = azimuth <= 90 || azimuth > 270 ? "N" : "S";
                    string ew = azimuth <= 180 ? "E" : "W";
                    double quadrant = azimuth <= 90 ? azimuth : azimuth <= 180 ? 180 - azimuth : azimuth <= 270 ? azimuth - 180 : 360 - azimuth;
                    return ns + " " + FormatDms(quadrant, decDigits, showSymbols) + " " + ew;
                default:
                    return degrees.ToString("F" + decDigits, nfs.nfi) + (showSymbols ? "°" : "");
            }
        }

        // Rounds the total seconds first, so 29.99999° carries to 30°00'00" instead of 29°59'60".
        private static void SplitDms(double degrees, int secDigits, out int d, out int m, out double s)
        {
            double scale = Math.Pow(10, secDigits);
            double totalSeconds = Math.Round(Math.Abs(degrees) * 3600.0 * scale) / scale;
            d = (int)(totalSeconds / 3600.0);
            m = (int)((totalSeconds - d * 3600.0) / 60.0);
            s = totalSeconds - d * 3600.0 - m * 60.0;
        }

        private static string FormatDms(double degrees, int secDigits, bool showSymbols)
        {
            int d, m;
            double s;
            SplitDms(degrees, secDigits, out d, out m, out s);
            string sign = degrees < 0 && (d != 0 || m != 0 || s != 0) ? "-" : "";
            string seconds = s.ToString(secDigits > 0 ? "00." + new string('0', secDigits) : "00", nfs.nfi);
            return showSymbols ? $"{sign}{d}°{m:00}'{seconds}\"" : $"{sign}{d} {m:00} {seconds}";
        }

        // D.MMSS: 12°30'45" is written 12.3045, with digits - 4 decimals of the seconds after it.
        private static string FormatPackedDms(double degrees, int digits)
        {
            int d, m;
            double s;
            SplitDms(degrees, digits - 4, out d, out m, out s);
            string sign = degrees < 0 && (d != 0 || m != 0 || s != 0) ? "-" : "";
            return sign + (d + m / 100.0 + s / 10000.0).ToString("F" + digits, nfs.nfi);
        }

        private static bool ParseAngle(string text, BradaviaAngleType type, out double radians)
        {
            double degrees;
            bool ok;
            radians = 0;
            switch (type)
            {
                case BradaviaAngleType.atDegreeDMS:
                    ok = ParseDms(text, out degrees);
                    break;
                case BradaviaAngleType.atDegreeDMSInput:
                    ok = ParsePackedDms(text, out degrees);
                    break;
                case BradaviaAngleType.atGrades:
                    ok = ParseNumber(text, "gon", out degrees);
                    degrees = degrees * 360.0 / 400.0;
                    break;
                case BradaviaAngleType.atRadians:
                    ok = ParseNumber(text, "rad", out radians);
                    return ok;
                case BradaviaAngleType.atBearing:
                    ok = ParseBearing(text, out degrees);
                    break;
                default:
                    ok = ParseNumber(text, "°", out degrees);
                    break;
            }
            radians = degrees * Math.PI / 180.0;
            return ok;
        }

        private static bool ParseNumber(string text, string symbol, out double value)
        {
            if (text.EndsWith(symbol, StringComparison.OrdinalIgnoreCase))
                text = text.Substring(0, text.Length - symbol.Length);
            return double.TryParse(text, NumberStyles.Float, nfs.nfi, out value);
        }

        // Degrees, minutes and seconds split by the ° ' " marks or by spaces; minutes and seconds may be left out.
        private static bool ParseDms(string text, out double degrees)
        {
            degrees = 0;
            char[] marks = new char[] { '°', '\'', '"', ' ' };
            if (text.IndexOfAny(marks) < 0)
                return ParsePackedDms(text, out degrees);
            string[] parts = text.Split(marks, StringSplitOptions.RemoveEmptyEntries);
            double[] dms = new double[3];
            if (parts.Length == 0 || parts.Length > 3)
                return false;
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i], i == 0 ? NumberStyles.Float : NumberStyles.AllowDecimalPoint, nfs.nfi, out dms[i]))
                    return false;
            if (dms[1] >= 60 || dms[2] >= 60)
                return false;
            degrees = Math.Abs(dms[0]) + dms[1] / 60.0 + dms[2] / 3600.0;
            if (text.StartsWith("-"))
                degrees = -degrees;
            return true;
        }

        // D.MMSS read from the digits themselves, so 12.3045 is 12°30'45" without rounding errors.
        private static bool ParsePackedDms(string text, out double degrees)
        {
            degrees = 0;
            string[] parts = text.Split(new string[] { DecimalSeparator }, StringSplitOptions.None);
            if (parts.Length > 2)
                return false;
            string fraction = (parts.Length == 2 ? parts[1] : "").PadRight(4, '0');
            string secondsText = fraction.Substring(2, 2) + (fraction.Length > 4 ? DecimalSeparator + fraction.Substring(4) : "");
            int d, m;
            double s;
            if (!int.TryParse(parts[0], NumberStyles.AllowLeadingSign, nfs.nfi, out d)
                || !int.TryParse(fraction.Substring(0, 2), NumberStyles.None, nfs.nfi, out m)
                || !double.TryParse(secondsText, NumberStyles.AllowDecimalPoint, nfs.nfi, out s)
                || m >= 60 || s >= 60)
                return false;
            degrees = Math.Abs(d) + m / 60.0 + s / 3600.0;
            if (text.StartsWith("-"))
                degrees = -degrees;
            return true;
        }

        // "N 45°30'00" E": the quadrant angle (0° to 90°) is turned into an azimuth.
        private static bool ParseBearing(string text, out double degrees)
        {
            degrees = 0;
            string upper = text.ToUpperInvariant();
            double angle;
            if (upper.Length < 3 || (upper[0] != 'N' && upper[0] != 'S') || (upper[upper.Length - 1] != 'E' && upper[upper.Length - 1] != 'W')
                || !ParseDms(upper.Substring(1, upper.Length - 2).Trim(), out angle) || angle < 0 || angle > 90)
                return false;
            bool east = upper[upper.Length - 1] == 'E';
            degrees = upper[0] == 'N' ? (east ? angle : 360 - angle) : (east ? 180 - angle : 180 + angle);
            return true;
        }
    }
}
