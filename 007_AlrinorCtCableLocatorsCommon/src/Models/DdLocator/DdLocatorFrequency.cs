/*
 * Detected frequency values stored as bytes 0x00 to 0x0C, each with a CsvEnum text; NotDetected
 * uses "0".
 */
using Alrinor.Ct.CableLocators.Common.Attributes;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorFrequency : byte
    {
        [CsvEnum("0")] NotDetected = 0x00,
        [CsvEnum("P")] Power = 0x01,
        [CsvEnum("R")] Radio = 0x02,
        [CsvEnum("512Hz")] Hz512 = 0x03,
        [CsvEnum("640Hz")] Hz640 = 0x04,
        [CsvEnum("8kHz")] Khz8 = 0x05,
        [CsvEnum("33kHz")] Khz33 = 0x06,
        [CsvEnum("131kHz")] Khz131 = 0x07,
        /// <summary>
        /// The two combined values name the same two frequencies in opposite order, so their texts
        /// are distinct strings.
        /// </summary>
        [CsvEnum("33kHz-131kHz")] Combined33KhzStrongest = 0x08,
        [CsvEnum("131kHz-33kHz")] Combined131KhzStrongest = 0x09,
        [CsvEnum("83kHz")] Khz83 = 0x0A,
        [CsvEnum("33kHz_above")] Khz33Above = 0x0B,
        [CsvEnum("33kHz_below")] Khz33Below = 0x0C
    }

}
