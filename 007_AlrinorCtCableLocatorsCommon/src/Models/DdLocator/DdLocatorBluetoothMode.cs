/*
 * Bluetooth output modes stored as bytes 0 to 5, each tagged with a CsvEnum text, for example
 * "-X-" for Disabled.
 */
using Alrinor.Ct.CableLocators.Common.Attributes;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorBluetoothMode : byte
    {
        [CsvEnum("-X-")] Disabled = 0x00,
        [CsvEnum("DD")] DdOutput = 0x01,
        [CsvEnum("BT1")] Bt1Output = 0x02,
        [CsvEnum("BT2")] Bt2Output = 0x03,
        [CsvEnum("User")] UserDefined = 0x04,
        [CsvEnum("USB")] Usb = 0x05
    }
}
