/*
 * Property attribute that carries parsing settings and builds a regular expression for a date and
 * time. The compiler fills PropertyName with the decorated property's name through
 * CallerMemberName, and the other settings are given as named arguments.
 * GenerateDateTimeRegexPattern combines DatePrefix, TimePrefix, HasSeconds and DateFirst into one
 * pattern whose named groups use the Day to Second constants.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Alrinor.Ct.CableLocators.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ParseableAttribute : Attribute
    {
        /// <summary>
        /// These constants are the group names in the generated pattern, so a match can be read as
        /// Groups[Day], Groups[Month] and so on.
        /// </summary>
        public const string Day = "day";
        public const string Month = "month";
        public const string Year = "year";
        public const string Hour = "hour";
        public const string Minute = "minute";
        public const string Second = "second";

        public ParseableAttribute([CallerMemberName] string propertyName = null)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
        public string TimePrefix { get; set; }
        public string DatePrefix { get; set; }
        public bool HasSeconds { get; set; }
        public bool DateFirst { get; set; }
        public bool TrimEnd { get; set; }
        public bool ReadAsMultipleLittleEndianThreeDigitDecimalBytes { get; set; }
        public bool ReadAsNmeaDegrees { get; set; }


        public string GenerateDateTimeRegexPattern()
        {
            // A null DatePrefix or TimePrefix throws CustomAttributeFormatException before any
            // pattern is built.
            if (DatePrefix == null || TimePrefix == null)
            {
                throw new CustomAttributeFormatException(
                    $"For a DateTime you need to specify the DatePrefix and the {nameof(TimePrefix)} property of the {nameof(ParseableAttribute)}");
            }

            // Each group bounds only the first digit of its pair (day 0–3, month 0–1, hour 0–2,
            // minute and second 0–5). The prefixes are inserted unescaped, so any regex characters
            // in them act as regex syntax.
            var datePattern =
                $"{DatePrefix}(?<{Day}>[0-3][0-9])\\/(?<{Month}>[01][0-9])\\/(?<{Year}>[0-9]{{2}})";
            var timePattern =
                $"{TimePrefix}(?<{Hour}>[012][0-9]):(?<{Minute}>[0-5][0-9])" +
                (HasSeconds ? $":(?<{Second}>[0-5][0-9])" : string.Empty);

            // With DatePrefix "D", TimePrefix "T", DateFirst true and HasSeconds false, the
            // pattern matches "D01/02/03T04:05"; with DateFirst false the time part comes first.
            return DateFirst ? datePattern + timePattern : timePattern + datePattern;
        }
    }
}
