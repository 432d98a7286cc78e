/*
 * Checks BradaviaFractionConverter in both directions: decimal numbers to text in sixteenths or in
 * feet-and-inches notation, and that text back to numbers. The cases include negative values,
 * empty text and text that cannot be read. Each theory pairs an input with the exact text or
 * number expected, so the cases fix the rounding, the spacing and where the sign goes.
 */
using System.Globalization;
using Bradavia.Core.Conversion;
using Bradavia.Core.Units;
using Xunit;

namespace Bradavia.Core.Tests
{
    public class FractionConverterTests
    {
        public FractionConverterTests()
        {
            // Runs before each test, so decimal points in inputs and outputs do not depend on the
            // machine's culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// 2.3 is 36.8 sixteenths, which rounds to 37, or 2 5/16. Eight sixteenths are written as
        /// 1/2, so fractions are reduced. -0.5 has no whole part and is written as -1/2.
        /// </summary>
        [Theory]
        [InlineData("2.3", "2 5/16")]
        [InlineData("3", "3")]
        [InlineData("-2.5", "-2 1/2")]
        [InlineData("-0.5", "-1/2")]
        public void Convert_WritesSixteenths(string value, string expected)
        {
            Assert.Equal(expected, BradaviaFractionConverter.Convert(decimal.Parse(value, CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// A hyphen or a single space may separate the whole part from the fraction, but two spaces
        /// are refused. A zero denominator is also refused, and every refused text leaves 0 in the
        /// out value.
        /// </summary>
        [Theory]
        [InlineData("1-1/2", true, 1.5)]
        [InlineData("3/4", true, 0.75)]
        [InlineData("abc", false, 0)]
        [InlineData("1/0", false, 0)]
        [InlineData("-2.5", true, -2.5)]
        [InlineData("-1 1/2", true, -1.5)]
        [InlineData("1  1/2", false, 0)]
        public void Convert_ParsesFractionText(string text, bool ok, double expected)
        {
            double value;
            Assert.Equal(ok, BradaviaFractionConverter.Convert(text, out value));
            Assert.Equal(expected, value);
        }

        /// <summary>
        /// 5.999 feet is 11.988 inches, which rounds to 12 and carries into 6'. 2.99 inches is
        /// 15.84 sixteenths, which rounds to 16 and carries into 3". A negative value under one
        /// unit keeps its minus sign on a 0 whole part, and empty text becomes 0'.
        /// </summary>
        [Theory]
        [InlineData(BradaviaDistanceUnits.duFeetFractional, "5.5", "5' 6\"")]
        [InlineData(BradaviaDistanceUnits.duFeetFractional, "5.999", "6'")]
        [InlineData(BradaviaDistanceUnits.duFeetFractional, "5.001", "5'")]
        [InlineData(BradaviaDistanceUnits.duFeetFractional, "-0.5", "-0' 6\"")]
        [InlineData(BradaviaDistanceUnits.duFeetFractional, "", "0'")]
        [InlineData(BradaviaDistanceUnits.duInchFractional, "2.5", "2 1/2\"")]
        [InlineData(BradaviaDistanceUnits.duInchFractional, "2.99", "3\"")]
        [InlineData(BradaviaDistanceUnits.duInchFractional, "-0.5", "-0 1/2\"")]
        public void ReformatForFeetAndInches_WritesFeetAndInches(BradaviaDistanceUnits units, string text, string expected)
        {
            Assert.True(BradaviaFractionConverter.ReformatForFeetAndInches(units, ref text));
            Assert.Equal(expected, text);
        }

        [Fact]
        public void ReformatForFeetAndInches_RefusesText()
        {
            string text = "abc";
            Assert.False(BradaviaFractionConverter.ReformatForFeetAndInches(BradaviaDistanceUnits.duFeetFractional, ref text));
            Assert.Equal("abc", text);
        }

        /// <summary>
        /// 5'3 1/2" in feet is 5 + 3.5/12 = 5.291667. In inch units the same notation gives inches,
        /// so 1'6" is 18 and a bare 5 is 5 inches.
        /// </summary>
        [Theory]
        [InlineData("5'3 1/2\"", BradaviaDistanceUnits.duFeetFractional, true, 5.291667)]
        [InlineData("-1' 6\"", BradaviaDistanceUnits.duFeetFractional, true, -1.5)]
        [InlineData("2 1/2\"", BradaviaDistanceUnits.duInchFractional, true, 2.5)]
        [InlineData("1'6\"", BradaviaDistanceUnits.duInchFractional, true, 18)]
        [InlineData("5", BradaviaDistanceUnits.duInchFractional, true, 5)]
        [InlineData("abc", BradaviaDistanceUnits.duFeetFractional, false, 0)]
        public void ArchitecturalAsReal_ReadsFeetAndInches(string text, BradaviaDistanceUnits units, bool ok, double expected)
        {
            double value;
            Assert.Equal(ok, BradaviaFractionConverter.ArchitecturalAsReal(text, units, out value));
            Assert.Equal(expected, value, 6);
        }

        /// <summary>
        /// 2.375 is 6/16, written reduced as 3/8 and joined with a hyphen, not the space Convert
        /// uses. 0.3 is 4.8 sixteenths, which rounds to 5/16.
        /// </summary>
        [Theory]
        [InlineData(2.375, "2-3/8\"")]
        [InlineData(0.3, "5/16\"")]
        [InlineData(3.0, "3\"")]
        [InlineData(-2.375, "-2-3/8\"")]
        public void ToInchFraction_WritesInchFraction(double value, string expected)
        {
            Assert.Equal(expected, value.ToInchFraction(16));
        }
    }
}
