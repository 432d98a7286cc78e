/*
 * Status values with explicit numbers and CSV texts; No is implicitly 0, which leaves 1 and 3 to 5
 * unnamed.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;

using Attributes;

[ParsingType(ParsingType.Numeric)]
public enum Est : int {
    [CsvEnum("No")]
    No,
    [CsvEnum("Yes/")]
    Yes = 2,
    [CsvEnum("Yes/ERR")]
    YesError = 6,
    [CsvEnum("Yes/PAS")]
    YesPass = 7
}
