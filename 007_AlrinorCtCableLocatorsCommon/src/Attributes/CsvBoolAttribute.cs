/*
 * Attribute that attaches two strings to a single property, at most once per property, kept in the
 * read-only fields True and False.
 */
using System;

namespace Alrinor.Ct.CableLocators.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CsvBoolAttribute : Attribute
    {
        public readonly string True;
        public readonly string False;
        public CsvBoolAttribute(string @true, string @false)
        {
            True = @true;
            False = @false;
        }
    }
}
