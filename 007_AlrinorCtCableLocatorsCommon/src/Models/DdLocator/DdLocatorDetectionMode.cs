/*
 * Detection modes stored as bytes 0 to 6 with CsvEnum texts. PassiveAuto and TransmitterAutoMode
 * differ only by case, "A" versus "a", so lookups on these texts must compare case-sensitively.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    using Alrinor.Ct.CableLocators.Common.Attributes;

    public enum DdLocatorDetectionMode : byte
    {
        [CsvEnum("Power")] Power = 0x00,
        [CsvEnum("Radio")] Radio = 0x01,
        [CsvEnum("A")] PassiveAuto = 0x02,
        [CsvEnum("a")] TransmitterAutoMode = 0x03,
        [CsvEnum("TX")] TransmitterManualMode = 0x04,
        [CsvEnum("S")] Sonde = 0x05,
        [CsvEnum("User")] UserDefined = 0x06
    }
}
