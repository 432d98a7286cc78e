/*
 * Locator modes numbered implicitly from Power at 0 to Hz640 at 6, so reordering the members
 * changes their numeric values.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;

using Attributes;

[ParsingType(ParsingType.Numeric)]
public enum SeriesILocatorMode : int {
    [CsvEnum("Power")]
    Power,
    [CsvEnum("Radio")]
    Radio,
    [CsvEnum("8KHz")]
    Khz8,
    [CsvEnum("33KHz")]
    Khz33,
    [CsvEnum("Auto")]
    Auto,
    [CsvEnum("512Hz")]
    Hz512,
    [CsvEnum("650Hz")]
    Hz640
}
