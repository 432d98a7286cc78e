/*
 * GPS states stored as bytes 0 to 2, with no CsvEnum texts.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorGpsState : byte
    {
        NotAvailable = 0x00,
        Fault = 0x01,
        Available = 0x02
    }
}
