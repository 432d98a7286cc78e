/*
 * Log entry kinds backed by sbyte, which lets Unknown hold -1.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorLogType : sbyte
    {
        Unknown = -1,
        None = 0,
        Header = 1,
        Row = 2
    }
}
