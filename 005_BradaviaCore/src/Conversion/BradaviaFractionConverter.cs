/*
 * Converts between decimal numbers and fraction text for lengths, such as 2.375 to "2 3/8", "1
 * 1/2" to 1.5, and feet-inch text like 5' 6 1/2" to decimal feet or inches. The
 * decimal-to-fraction Convert rounds through DecimalRound, which itself calls Convert without
 * rounding to turn a step such as 0.0625 into its denominator 16, and GreatestCommonDivisor
 * reduces the result. ReformatForFeetAndInches parses decimal text, splits it into feet and inches
 * and writes the inches with Convert, while ArchitecturalAsReal parses feet-inch text back into a
 * number. ToInchFraction and RoundToNearest are extension methods on double, and no state is
 * shared between calls.
 */
using System;
using System.Linq;
using System.Text;
using Bradavia.Core.Units;


namespace Bradavia.Core.Conversion
{
    public static class BradaviaFractionConverter
    {
        /// <summary>
        /// Rounds pvalue to the nearest multiple of dplaces, 1/16 by default, then writes it as a
        /// whole number or as "whole numerator/denominator" in lowest terms, for example 2.375
        /// giving "2 3/8" and 0.5 giving "1/2".
        /// </summary>
        public static string Convert(decimal pvalue, bool skip_rounding = false, decimal dplaces = 0.0625m)
        {

            decimal value = pvalue;
            if (!skip_rounding)
            
                value = DecimalRound(pvalue, dplaces);
            

            // Whole values return here, so no denominator is built for them.
            if (value == Math.Round(value, 0))
            {
                return value.ToString();
            }

            // A negative value is written as its absolute value behind a minus sign.
            if (value < 0)
                return "-" + Convert(-value, true, dplaces);

            decimal truncVal = Math.Truncate(value);
            decimal floatPart = value - truncVal;

            uint denominator = 0;
            uint numerator = 1;

            if (floatPart > 0)
            {
                // The fraction's digits are read from its text after the leading "0.", so 0.375
                // gives "375" and a denominator of 10^3 = 1000; dividing both by their GCD of 125
                // gives 3/8.
                var fractionDigits = floatPart.ToString().Remove(0, 2);
                uint exp = (uint)fractionDigits.Length;

                denominator = (uint)Math.Pow(10, exp);
                UInt32.TryParse(fractionDigits, out numerator);

                uint gcd = GreatestCommonDivisor(numerator, denominator);
                denominator /= gcd;
                numerator /= gcd;
            }

            StringBuilder sb = new StringBuilder();

            // A whole part of zero is left out, so values below one are written as just the
            // fraction.
            if (truncVal > 0)
                sb.Append(truncVal);

            if (floatPart > 0)
            {
                if (sb.Length > 0)
                    sb.Append(" ");

                sb.Append(numerator);
                sb.Append("/");
                sb.Append(denominator);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Parses "whole-num/den", "whole num/den", "num/den" or a plain number into dReturnDouble;
        /// "1-1/2" and "1 1/2" both give 1.5, and false is returned when a piece cannot be
        /// converted.
        /// </summary>
        public static bool Convert(string value, out double dReturnDouble)
        {
            // A leading minus applies to the whole value, so "-1 1/2" gives -1.5.
            if (value.StartsWith('-'))
            {
                bool bNegativeOk = Convert(value.Substring(1), out dReturnDouble);
                dReturnDouble = -dReturnDouble;
                return bNegativeOk;
            }

            // A hyphen, when present, separates the whole part from the fraction; otherwise a
            // space does.
            string[] splitComponents = value.Contains('-') ? value.Split(new char[] { '-' }) : value.Split(new char[] { ' '});
            decimal dValue;
            bool bReturnVal = true;
            string whole = "0";
            string decimalPart = "";
            int nCount = splitComponents.Count();
            dValue = default(decimal);
            dReturnDouble = 0.0d;

            if (nCount == 2)
            {
                whole = splitComponents[0];
                decimalPart = splitComponents[1];
            }
            else if (nCount == 1)
            {
                decimalPart = splitComponents[0];
            }
            else
            {
                // More than two pieces, such as "1  1/2" with two spaces, are not a number.
                return false;
            }

            string[] values = decimalPart.Split(new char[] { '/' });
            if (values.Count() == 2)
            {
                try
                {
                    decimal num = System.Convert.ToDecimal(values[0]);
                    decimal denom = System.Convert.ToDecimal(values[1]);

                    // A zero denominator throws inside the try, so the method returns false
                    // instead of a value.
                    dValue = num / denom;
                    dValue = System.Convert.ToDecimal(whole) + dValue;

                    dReturnDouble = System.Convert.ToDouble(dValue);
                }
                catch
                {
                    bReturnVal = false;
                }
            }
            else
            {
                try
                {
                    // With no '/' the pieces are joined as text; for a single piece whole is "0",
                    // so "2.5" is read as "02.5", which is 2.5.
                    dValue = System.Convert.ToDecimal(whole + decimalPart);
                    dReturnDouble = System.Convert.ToDouble(dValue);
                }
                catch
                {
                    bReturnVal = false;
                }
            }

            return bReturnVal;
        }

        /// <summary>
        /// Uses the subtraction form of Euclid's algorithm, taking the smaller value from the
        /// larger until both are equal; for example, 375 and 1000 end at 125. A zero input returns
        /// the other value, and two zeros return 0.
        /// </summary>
        static uint GreatestCommonDivisor(uint valA, uint valB)
        {
            if (valA == 0 && valB == 0)
                return 0;

            if (valA == 0 && valB != 0)
                return valB;

            if (valA != 0 && valB == 0)
                return valA;

            uint a = valA;
            uint b = valB;
            while (a != b)
                if (a > b)
                    a -= b;
                else
                    b -= a;

            return a;
        }

        // This will convert a string with a decimal feet value into a fractional form
        public static bool ReformatForFeetAndInches(BradaviaDistanceUnits dType, ref string text, bool zero_for_blank = true)
        {
            // Empty text counts as success and becomes 0' when zero_for_blank is set. For feet
            // units the text is decimal feet, written as feet and inches to 1/16 inch, so 5.5
            // gives 5' 6"; for duInchFractional it is decimal inches rounded to 1/32, so 3.5 gives
            // 3 1/2".
            if (string.IsNullOrEmpty(text))
            {
                if (zero_for_blank)
                    text = "0'";

                return true;
            }

            decimal dval;
            try
            {
                // Unparsable text is a failure and is left as it is.
                dval = System.Convert.ToDecimal(text);
            }
            catch
            {
                return false;
            }
            if (dType == BradaviaDistanceUnits.duInchFractional)
                dval = System.Convert.ToDecimal(RoundToNearest(System.Convert.ToDouble(dval), Math.Pow(32, -1)));
            decimal dWholePart = Math.Abs(Math.Truncate(dval));
            decimal dDecimalPart = Math.Abs(dval) - dWholePart;

            // In inch mode the scaled and rounded value only tests whether any fraction remains;
            // the fraction that is kept is the unscaled one, still in inches.
            if (dType == BradaviaDistanceUnits.duInchFractional) {
                dDecimalPart = Math.Round(dDecimalPart * 12, 2);
                if (dDecimalPart > 0)
                    dDecimalPart = Math.Abs(dval) - dWholePart;
                else
                    dDecimalPart = default(decimal);
            }
            else
            {
                dDecimalPart = Math.Round(dDecimalPart * 12, 2); // Round to 2 decimal places: e.g. 5.50000001 and 5.49999999 will become 5.50
                // Inches are rounded to 1/16 here, so 5.999 ft carries to 6' and 5.001 ft gives 5'.
                dDecimalPart = DecimalRound(dDecimalPart, 0.0625m);
                // This check runs after the 1/16 rounding because only then can a value such as
                // 11.99 inches reach exactly 12.
                if (dDecimalPart == 12)
                {
                    dWholePart += 1;
                    dDecimalPart = decimal.Zero;
                }
            }

            // Only the whole part carries the sign, and the inch part stays positive, so -5.5 ft
            // gives -5' 6". A negative value under one foot has no nonzero whole part to carry the
            // sign, which is why the "-0" forms below exist.
            dWholePart = Math.Sign(dval) * dWholePart;
            string whole, dec;
            if (dType == BradaviaDistanceUnits.duInchFractional)
            {
                whole = dval < decimal.Zero && dWholePart == decimal.Zero ? "-0" : dWholePart.ToString();
                dec = "";
            }
            else
            {
                if (dval >= decimal.Zero)
                    whole = dWholePart == decimal.Zero ? "0'" : dWholePart + "'";
                else
                    whole = dWholePart == decimal.Zero ? "-0'" : dWholePart + "'";
                // Inch values below one get a "0 " prefix, so 0.01 ft is shown as 0' 0 1/8" after
                // rounding to 1/16.
                dec = dDecimalPart < decimal.One ? "0 " : "";
            }
            // Inches are formatted by Convert, which rounds again to 1/32 in inch mode and to 1/16
            // otherwise; a zero inch part writes nothing, and the Trim below removes the leftover
            // space.
            string decimalAsStr = dDecimalPart == decimal.Zero ? "" : dec + Convert(dDecimalPart, dplaces: dType == BradaviaDistanceUnits.duInchFractional ? 0.03125m : 0.0625m) + "\"";
            // With no fraction the inch mark goes on the whole number, so 3.0 inches gives 3".
            if (dType == BradaviaDistanceUnits.duInchFractional && decimalAsStr == "")
                whole += "\"";
            text = $"{whole} {decimalAsStr}".Trim();

            if (String.IsNullOrEmpty(text))
            {
                if (zero_for_blank)
                    text = "0'";

                return true;
            }



            return true;
        }

        //Sometimes decimal.Round chooses to do some weird stuff. Just going to make this, then do what i want from there
        private static decimal DecimalRound(decimal val, decimal places)
        {

            // Convert without rounding turns the step into a reduced fraction, so 0.0625 becomes
            // "1/16". Only its denominator is used, and val is rounded to the nearest 1/16 with
            // Math.Round's default half-to-even rule. A step with no fraction part, such as 1,
            // leaves val unchanged.
            string[] parseFrac = Convert(places, true, (625m / 10000m)).Split(new char[] { '/' });
            if (parseFrac.Count() == 2)
            {
                var denominator = System.Convert.ToInt32(parseFrac[1]);


                return Math.Round(val * denominator) / denominator;
            }
            else
                return val;

        }

        /// <summary>
        /// Parses feet-inch text such as 5' 6 1/2", 5'6, 6 1/2" or -2' into dResult, in feet or,
        /// for duInchFractional, in inches. It returns false on a character other than digits,
        /// spaces, ', ", /, - and +, including a decimal point, or on a conversion error.
        /// </summary>
        public static bool ArchitecturalAsReal(string str, BradaviaDistanceUnits dType, out double dResult)
        {
            dResult = 0;
            // Becomes false on any non-digit character or conversion error.
            bool isValid = true;
            double feet = 0;
            double inch = 0;
            double num = 0;
            double den = 1;
            double sign = 1;//-1 if negative
            bool isdiv = false;

            //if it has a / and not a " add that
            //if it has no ' add that
            //if it has a ' inbetween, ad a "
            str = str.Trim();
            // Normalises shorthand. Text with a fraction and no inch mark is closed with ", bare
            // numbers are taken as feet (as inches for duInchFractional), and text that continues
            // after ' is closed with ".
            if (str.IndexOf("/") >= 0 && str.IndexOf('"') < 0)
                str += "\"";
            else if (str.IndexOf("'") < 0)
                str += dType == BradaviaDistanceUnits.duInchFractional ? "\"" : "'";
            else if (str.IndexOf("'") > 0 && str.IndexOf("'") != str.Length - 1)
                str += "\"";

            string s = "";

            // Spaces just before a ' or " are dropped, so "5 '" reads as 5'.
            for(int i = 0; i < str.Length; i++)
            {
                if (str[i] == '\'' || str[i] == '"')
                    s = s.TrimEnd() + str[i].ToString();

                else
                    s += str[i].ToString();
            }

            str = s;


            char[] c = str.ToCharArray();
            string dig = "";

            try
            {
                // Digits collect in dig until a separator assigns them: ' makes them feet, a space
                // or a non-leading - makes them whole inches, and / makes them the numerator. A "
                // makes them the denominator after a /, or inches otherwise, and stops the scan.
                for (int i = 0; i < str.Length; i++)
                {

                    if (c[i] == '"')
                    {
                        if (isdiv)
                            den = System.Convert.ToDouble(dig);
                        else
                            inch = System.Convert.ToDouble(dig);

                        dig = "";
                        break;
                    }

                    else if (c[i] == '/')
                    {
                        isdiv = true;
                        num = System.Convert.ToDouble(dig);

                        dig = "";
                    }

                    else if (c[i] == ' ')
                    {
                        if (dig != "")
                        {
                            inch = System.Convert.ToDouble(dig);

                            dig = "";
                        }
                    }
                    else if (c[i] == '-')
                    {
                        if (i == 0)
                            sign = -1;
                        else if (dig != "")
                            inch = System.Convert.ToDouble(dig);

                        dig = "";
                    }
                    else if (c[i] == '+')
                    {
                        if (i == 0)
                            sign = 1;

                        dig = "";
                    }
                    else if (c[i] == '\'')
                    {
                        if (dig != "")
                            feet = System.Convert.ToDouble(dig);

                        dig = "";
                    }
                    else
                    {
                        // A non-digit such as '.' marks the result invalid but is still collected,
                        // and it may then make the later conversion throw.
                        if (!char.IsNumber(c[i]))
                            isValid = false;


                        dig += c[i].ToString();
                    }
                }



                // For 5' 6 1/2", feet is 5, inch is 6, num is 1 and den is 2, giving 5 + 6.5 / 12
                // ≈ 5.5417 feet, or 66.5 inches for duInchFractional.
                if (dType == BradaviaDistanceUnits.duInchFractional)
                {
                    if (isdiv)
                        dResult = sign * (feet * 12 + (inch + (num / den)));
                    else
                        dResult = sign * (feet * 12 + inch);

                }
                else
                    if (isdiv)
                        dResult = sign * (feet + (inch + (num / den)) / 12);
                    else
                        dResult = sign * (feet + (inch) / 12);
            }
            catch
            {
                isValid = false;
            }

            return isValid;

        }

        /// <summary>
        /// Rounds Value to the nearest 1/maxDenominator, then tries denominators 2, 4, 8 and so on
        /// up to maxDenominator and writes the first that fits. For 2.3 and 16, 2.3 * 16 = 36.8
        /// rounds to 37, giving 2.3125, whose remainder 0.3125 first fits at 1/16, so the result is
        /// "2-5/16"". When no power of two up to maxDenominator fits, which can happen when it is
        /// not itself a power of two, "Error" is returned.
        /// </summary>
        public static string ToInchFraction(this double Value, int maxDenominator)
            {
                // A negative value is written as its absolute value behind a minus sign.
                if (Value < 0)
                    return "-" + ToInchFraction(-Value, maxDenominator);
                double roundedVal = RoundToNearest(Value, Math.Pow(maxDenominator, -1));
                int wholeNumber = (int)Math.Truncate(roundedVal);
                double remainder = roundedVal - wholeNumber;
                
                // A whole value is written without a fraction, for example 3.0 gives "3\"".
                if (remainder == 0)
                    return $"{wholeNumber}\"";

                for(int i = 1; i < (int)Math.Log(maxDenominator, 2) + 1; i++)
                {
                    double denPow = Math.Pow(2, i);
                    double step = Math.Pow(denPow, -1);
                    if(remainder % step == 0)
                    {
                        int numerator = System.Convert.ToInt32(remainder * denPow);
                        return $"{(wholeNumber > 0 ? $"{wholeNumber}-" : "")}{numerator}/{(int)denPow}\"";
                    }
                }

                return "Error";
            }

            /// <summary>
            /// Scales by 1/increment, rounds to a whole number with Math.Round's default
            /// half-to-even rule, and scales back; for example, 2.3 with 1/32 gives 73.6, then 74,
            /// then 2.3125.
            /// </summary>
            public static double RoundToNearest(this double Value, double increment)
            {
                return Math.Round(Value * Math.Pow(increment, -1), 0) * increment;
            }
        }
}
