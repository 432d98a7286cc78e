/*
 * Time zone offsets stored as 39 consecutive bytes, 0x00 to 0x26, where OffsetN has value N. The
 * members run from the most negative offset to the most positive, and each CsvEnum text gives
 * hours and minutes in the form "Xhr YYmin".
 */
using Alrinor.Ct.CableLocators.Common.Attributes;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    /// <summary>
    /// Values relative to GMT
    /// </summary>
    public enum DdLocatorTimeOffset : byte
    {
        /// <summary>
        /// Only the hour part carries the minus sign, as in "-9hr 30min", and minutes are always
        /// written with two digits.
        /// </summary>
        [CsvEnum("-12hr 00min")] Offset0 = 0x00,
        [CsvEnum("-11hr 00min")] Offset1 = 0x01,
        [CsvEnum("-10hr 00min")] Offset2 = 0x02,
        [CsvEnum("-9hr 30min")] Offset3 = 0x03,
        [CsvEnum("-9hr 00min")] Offset4 = 0x04,
        [CsvEnum("-8hr 00min")] Offset5 = 0x05,
        [CsvEnum("-7hr 00min")] Offset6 = 0x06,
        [CsvEnum("-6hr 00min")] Offset7 = 0x07,
        [CsvEnum("-5hr 00min")] Offset8 = 0x08,
        [CsvEnum("-4hr 00min")] Offset9 = 0x09,
        [CsvEnum("-3hr 30min")] Offset10 = 0x0A,
        [CsvEnum("-3hr 00min")] Offset11 = 0x0B,
        [CsvEnum("-2hr 00min")] Offset12 = 0x0C,
        [CsvEnum("-1hr 00min")] Offset13 = 0x0D,
        /// <summary>
        /// Offset14, value 0x0E, is the zero offset: lower values have negative texts and higher
        /// values positive ones.
        /// </summary>
        [CsvEnum("0hr 00min")] Offset14 = 0x0E,
        [CsvEnum("1hr 00min")] Offset15 = 0x0F,
        [CsvEnum("2hr 00min")] Offset16 = 0x10,
        [CsvEnum("3hr 00min")] Offset17 = 0x11,
        [CsvEnum("3hr 30min")] Offset18 = 0x12,
        [CsvEnum("4hr 00min")] Offset19 = 0x13,
        [CsvEnum("4hr 30min")] Offset20 = 0x14,
        [CsvEnum("5hr 00min")] Offset21 = 0x15,
        [CsvEnum("5hr 30min")] Offset22 = 0x16,
        [CsvEnum("5hr 45min")] Offset23 = 0x17,
        [CsvEnum("6hr 00min")] Offset24 = 0x18,
        [CsvEnum("6hr 30min")] Offset25 = 0x19,
        [CsvEnum("7hr 00min")] Offset26 = 0x1A,
        [CsvEnum("8hr 00min")] Offset27 = 0x1B,
        [CsvEnum("8hr 30min")] Offset28 = 0x1C,
        [CsvEnum("8hr 45min")] Offset29 = 0x1D,
        [CsvEnum("9hr 00min")] Offset30 = 0x1E,
        [CsvEnum("9hr 30min")] Offset31 = 0x1F,
        [CsvEnum("10hr 00min")] Offset32 = 0x20,
        [CsvEnum("10hr 30min")] Offset33 = 0x21,
        [CsvEnum("11hr 00min")] Offset34 = 0x22,
        [CsvEnum("12hr 00min")] Offset35 = 0x23,
        [CsvEnum("12hr 45min")] Offset36 = 0x24,
        [CsvEnum("13hr 00min")] Offset37 = 0x25,
        /// <summary>
        /// Steps between neighbours are uneven, some a whole hour and others 15, 30 or 45 minutes,
        /// so an offset cannot be computed from its index.
        /// </summary>
        [CsvEnum("14hr 00min")] Offset38 = 0x26
    }
}
