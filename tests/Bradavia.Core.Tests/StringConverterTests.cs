/*
 * Checks how BradaviaStringConverter formats and parses distances, angles, latitudes and plain
 * numbers. Most theories write a value to text and read the text back, expecting the original
 * within six decimal places. The invalid-text theories expect 0 with the invalid flag set.
 * Distances go in as metres, and angles go in as radians made from degrees by Rad.
 */
using System;
using System.Globalization;
using Bradavia.Core.Conversion;
using Bradavia.Core.Units;
using Xunit;

namespace Bradavia.Core.Tests
{
    public class StringConverterTests
    {
        const BradaviaAngleDirection North = BradaviaAngleDirection.adNorthClockwise;

        /// <summary>
        /// Runs before each test and resets any culture a previous test set, such as the it-IT
        /// culture in the last test.
        /// </summary>
        public StringConverterTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        static double Rad(double degrees) => degrees * Math.PI / 180;

        /// <summary>
        /// 1.6764 m is 1.6764 / 0.3048 = 5.5 feet, written as 5.500 ft with three decimals or as 5'
        /// 6". -0.4572 m is -1.5 feet, and 0.0635 m is 2.5 inches.
        /// </summary>
        [Theory]
        [InlineData(1.5, BradaviaDistanceUnits.duMeters, "1.500 m")]
        [InlineData(1.6764, BradaviaDistanceUnits.duFeet, "5.500 ft")]
        [InlineData(1.6764, BradaviaDistanceUnits.duFeetFractional, "5' 6\"")]
        [InlineData(-0.4572, BradaviaDistanceUnits.duFeetFractional, "-1' 6\"")]
        [InlineData(0.0635, BradaviaDistanceUnits.duInchFractional, "2 1/2\"")]
        public void Distance_WritesUnitAndReadsBackMetres(double metres, BradaviaDistanceUnits units, string text)
        {
            bool invalid;
            Assert.Equal(text, BradaviaStringConverter.DistanceToString(metres, units, 3, true));
            Assert.Equal(metres, BradaviaStringConverter.StringToDistance(text, units, out invalid), 6);
            Assert.False(invalid);
        }

        /// <summary>
        /// A unit suffix that does not belong to the chosen units makes the text invalid, such as
        /// km for metres or ft for US feet. An unreadable inch part does too.
        /// </summary>
        [Theory]
        [InlineData("", BradaviaDistanceUnits.duMeters)]
        [InlineData("abc", BradaviaDistanceUnits.duMeters)]
        [InlineData("5 km", BradaviaDistanceUnits.duMeters)]
        [InlineData("5 ft", BradaviaDistanceUnits.duUSFeet)]
        [InlineData("5' x\"", BradaviaDistanceUnits.duFeetFractional)]
        public void StringToDistance_FlagsInvalidText(string text, BradaviaDistanceUnits units)
        {
            bool invalid;
            Assert.Equal(0, BradaviaStringConverter.StringToDistance(text, units, out invalid));
            Assert.True(invalid);
        }

        /// <summary>
        /// StringToDouble gets the same cases: a trailing space is accepted, and unreadable or
        /// empty text gives 0.
        /// </summary>
        [Theory]
        [InlineData("15 ", 15)]
        [InlineData("-3", -3)]
        [InlineData("abc", 0)]
        [InlineData("", 0)]
        public void StringToInt_ReadsZeroForInvalidText(string text, int expected)
        {
            Assert.Equal(expected, BradaviaStringConverter.StringToInt(text));
            Assert.Equal(expected, BradaviaStringConverter.StringToDouble(text));
        }

        /// <summary>
        /// 0.5125 degrees is 30.75 minutes, so 45.5125 is written 45°30'45". 29.99999 rounds up to
        /// 30°00'00" and reads back as 30. The DMS input form packs the same angle as 45.3045. 90
        /// degrees is 90 × 400 / 360 = 100 gon, and 135 is the bearing S 45°00'00" E. -90 is
        /// written and read back as 270. With the east-counterclockwise direction, 0 is shown as
        /// 90.0° but reads back as 0.
        /// </summary>
        [Theory]
        [InlineData(45.5125, BradaviaAngleType.atDegreeDMS, North, 0, "45°30'45\"", 45.5125)]
        [InlineData(29.99999, BradaviaAngleType.atDegreeDMS, North, 0, "30°00'00\"", 30)]
        [InlineData(45.5125, BradaviaAngleType.atDegreeDMSInput, North, 4, "45.3045", 45.5125)]
        [InlineData(90, BradaviaAngleType.atGrades, North, 2, "100.00 gon", 90)]
        [InlineData(135, BradaviaAngleType.atBearing, North, 0, "S 45°00'00\" E", 135)]
        [InlineData(-90, BradaviaAngleType.atDegree, North, 1, "270.0°", 270)]
        [InlineData(0, BradaviaAngleType.atDegree, BradaviaAngleDirection.adEastCounterclockwise, 1, "90.0°", 0)]
        public void Angle_WritesTypeAndReadsBackRadians(double degrees, BradaviaAngleType type, BradaviaAngleDirection direction, int decDigits, string text, double readDegrees)
        {
            bool invalid;
            Assert.Equal(text, BradaviaStringConverter.AngleToString(Rad(degrees), type, direction, decDigits, true, true));
            Assert.Equal(Rad(readDegrees), BradaviaStringConverter.StringToAngle(text, type, direction, true, out invalid), 6);
            Assert.False(invalid);
        }

        /// <summary>
        /// Minutes of 75 are refused in both DMS forms. A bearing over 90 degrees or with an
        /// unknown quadrant letter is refused, and empty text is invalid.
        /// </summary>
        [Theory]
        [InlineData("", BradaviaAngleType.atDegree)]
        [InlineData("12°75'", BradaviaAngleType.atDegreeDMS)]
        [InlineData("12.7500", BradaviaAngleType.atDegreeDMSInput)]
        [InlineData("N 95 E", BradaviaAngleType.atBearing)]
        [InlineData("X 45 E", BradaviaAngleType.atBearing)]
        public void StringToAngle_FlagsInvalidText(string text, BradaviaAngleType type)
        {
            bool invalid;
            Assert.Equal(0, BradaviaStringConverter.StringToAngle(text, type, North, true, out invalid));
            Assert.True(invalid);
        }

        /// <summary>
        /// Standard mode trims spaces and turns a comma into a point. Bearing mode upper-cases the
        /// quadrant letters.
        /// </summary>
        [Theory]
        [InlineData(" 12,5 ", BradaviaAzimuthMode.Standard, "12.5")]
        [InlineData("n 45 e", BradaviaAzimuthMode.Bearing, "N 45 E")]
        public void FormatInputAngle_TidiesTypedText(string text, BradaviaAzimuthMode mode, string expected)
        {
            Assert.Equal(expected, BradaviaStringConverter.FormatInputAngle(text, mode));
        }

        /// <summary>
        /// A latitude without a hemisphere is a bare number. A negative longitude with a hemisphere
        /// drops the minus sign and gets a degree sign and W.
        /// </summary>
        [Theory]
        [InlineData(45.5, BradaviaAngleType.atDegree, true, false, "45.500000")]
        [InlineData(-9.25, BradaviaAngleType.atDegree, false, true, "9.250000° W")]
        public void LatLongToString_WritesSignOrHemisphere(double degrees, BradaviaAngleType type, bool isLatitude, bool showHemisphere, string expected)
        {
            Assert.Equal(expected, BradaviaStringConverter.LatLongToString(Rad(degrees), type, 6, isLatitude, showHemisphere));
        }

        /// <summary>
        /// Metres use the it-IT comma when writing and when reading. Feet-and-inches text has no
        /// decimal part, so it comes out the same as in the invariant culture.
        /// </summary>
        [Fact]
        public void Conversions_FollowTheCurrentCulture()
        {
            bool invalid;
            CultureInfo.CurrentCulture = new CultureInfo("it-IT");
            Assert.Equal(",", BradaviaStringConverter.DecimalSeparator);
            Assert.Equal("2,5 m", BradaviaStringConverter.DistanceToString(2.5, BradaviaDistanceUnits.duMeters, 1, true));
            Assert.Equal("5' 6\"", BradaviaStringConverter.DistanceToString(1.6764, BradaviaDistanceUnits.duFeetFractional, 3, true));
            Assert.Equal(2.5, BradaviaStringConverter.StringToDistance("2,5", BradaviaDistanceUnits.duMeters, out invalid));
        }
    }
}
