/*
 * Test states stored as bytes 0 to 4 with CsvEnum texts. All but NotPerformed start with "Yes/",
 * and InProgress has nothing after the slash.
 */
using Alrinor.Ct.CableLocators.Common.Attributes;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorTestStatus : byte
    {
        [CsvEnum("---")] NotPerformed = 0x00,
        [CsvEnum("Yes/")] InProgress = 0x01,
        [CsvEnum("Yes/Pass")] Passed = 0x02,
        [CsvEnum("Yes/ERR")] Failed = 0x03,
        [CsvEnum("Yes/Halt")] TestStartedButCouldNotCommenceDueToHighLevelOfInterference = 0x04
    }
}
