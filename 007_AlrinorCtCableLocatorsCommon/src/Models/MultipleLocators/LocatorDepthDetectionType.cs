/*
 * Two depth detection kinds, each tagged with a one-letter text code for parsing and CSV.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;

using Attributes;

[ParsingType(ParsingType.Text)]
public enum LocatorDepthDetectionType : byte {
    [ParseAs("L")]
    [CsvEnum("L")]
    Line = 0,
    [ParseAs("S")]
    [CsvEnum("S")]
    Sonde
}
