/*
 * Measurement units stored as bytes: Imperial 0 ("I") and Metric 1 ("M").
 */
using Alrinor.Ct.CableLocators.Common.Attributes;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorUnit : byte
    {
        [CsvEnum("I")] Imperial = 0x00,
        [CsvEnum("M")] Metric = 0x01
    }
}
