/*
 * Swing alert states stored as bytes 0 to 2, each with a CsvEnum text.
 */
using Alrinor.Ct.CableLocators.Common.Attributes;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorSwingAlert : byte
    {
        [CsvEnum("---")] SwingAlertOnButAlertOff = 0x00,
        [CsvEnum("Yes")] SwingAlertOnAndAlertOn = 0x01,
        [CsvEnum("-X-")] SwingAlertOff = 0x02
    }
}
