/*
 * Attribute for fields that stores one string, exposed read-only as ParseAs.
 */
using System;

namespace Alrinor.Ct.CableLocators.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ParseAsAttribute : Attribute
    {
        public ParseAsAttribute(string parseAs)
        {
            ParseAs = parseAs;
        }

        public string ParseAs { get; }
    }
}
