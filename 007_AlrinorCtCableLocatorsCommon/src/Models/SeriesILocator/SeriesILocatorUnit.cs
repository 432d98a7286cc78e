/*
 * Measurement unit system, read from and written as the single letters M and I.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;

using Attributes;

[ParsingType(ParsingType.Text)]
public enum SeriesILocatorUnit : int {
    [ParseAs("M")]
    [CsvEnum("M")]
    Metric,
    [ParseAs("I")]
    [CsvEnum("I")]
    Imperial,
}
