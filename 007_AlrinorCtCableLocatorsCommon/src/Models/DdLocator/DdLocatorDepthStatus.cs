/*
 * Depth reading states stored as bytes 0 to 5; every state except Ok carries a CsvEnum text.
 */
using Alrinor.Ct.CableLocators.Common.Attributes;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorDepthStatus : byte
    {
        Ok = 0x00,
        [CsvEnum("---")] NotRecorded = 0x01,
        [CsvEnum("<depth")] TooShallow = 0x02,
        [CsvEnum(">depth")] TooDeep = 0x03,
        [CsvEnum("low")] SignalTooLow = 0x04,
        [CsvEnum("high")] SignalTooHigh = 0x05
    }
}
