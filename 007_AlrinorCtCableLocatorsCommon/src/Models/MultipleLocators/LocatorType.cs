/*
 * Locator kinds stored as sbyte so that Invalid can sit at -1, below Unknown.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.MultipleLocators
{
    public enum LocatorType : sbyte
    {
        Invalid = -1,
        Unknown = 0,
        Dd = 1,
        SeriesI = 2,
    }
}
