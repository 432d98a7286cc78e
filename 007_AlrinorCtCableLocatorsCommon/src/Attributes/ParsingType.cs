/*
 * Defines two parsing kinds, Numeric and Text, and an attribute that tags an enum type with one of
 * them.
 */
using System;

namespace Alrinor.Ct.CableLocators.Common.Attributes
{
    public enum ParsingType
    {
        Numeric,
        Text
    }

    [AttributeUsage(AttributeTargets.Enum)]
    public class ParsingTypeAttribute : Attribute
    {
        public ParsingTypeAttribute(ParsingType parsingType)
        {
            ParsingType = parsingType;
        }

        public ParsingType ParsingType { get; }
    }
}
