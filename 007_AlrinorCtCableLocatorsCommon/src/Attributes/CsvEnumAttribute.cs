/*
 * Attribute for fields that stores one optional string, CsvValue; the parameterless constructor
 * leaves CsvValue null.
 */
using System;

namespace Alrinor.Ct.CableLocators.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class CsvEnumAttribute : Attribute
    {
        public readonly string CsvValue;

        public CsvEnumAttribute(string csvValue)
        {
            CsvValue = csvValue;
        }

        public CsvEnumAttribute() {
        }
    }
}
