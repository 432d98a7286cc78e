/*
 * Hazard zone states stored as bytes 0 to 3, each with a CsvEnum text; Disabled uses "-X-".
 */
using Alrinor.Ct.CableLocators.Common.Attributes;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorHazardState : byte
    {
        [CsvEnum("---")] ZoneOnAlarmOff = 0x00,
        [CsvEnum("<0.3")] Zone30CentimetersAlarmOn = 0x01,
        [CsvEnum("<0.5")] Zone50CentimetersAlarmOn = 0x02,
        [CsvEnum("-X-")] Disabled = 0x03
    }
}
