using System;
using System.Globalization;
using System.Linq;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.Ct.Common.GalsaTra.Services.Csv;
using Xunit;

namespace Common.GalsaTra.Tests
{
    public class CsvTests
    {
        /// <summary>
        /// Turns CRLF into LF before splitting, so the line indexes hold whichever line ending the
        /// service writes. A trailing newline would leave one empty last element.
        /// </summary>
        private static string[] Lines(string csv) => csv.Replace("\r\n", "\n").Split('\n');

        [Fact]
        public void Dd_HeaderAndRows()
        {
            // A comma-decimal culture: every field must still use the invariant format.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var header = new DdLogHeader
            {
                TimeOffset = DdLocatorTimeOffset.Offset8, LogSessionTime = new DateTime(2021, 3, 5, 14, 7, 0, DateTimeKind.Utc),
                NumberOfRows = 2, ModelName = "DD-X", FirmwareVersion = "1.2", CalibrationDueTime = new DateTime(2024, 5, 6),
                CompanyName = "Acme, \"Cables\"", EmailAddress = ""
            };
            var located = new DdLogRow
            {
                Time = new DateTime(2021, 3, 5, 14, 7, 9, DateTimeKind.Utc), HealthCheck = DdLocatorTestStatus.Passed, BatteryPercentage = 80,
                SwingAlert = DdLocatorSwingAlert.SwingAlertOnAndAlertOn, DetectionMode = DdLocatorDetectionMode.Radio,
                DetectionFrequency = DdLocatorFrequency.Khz33, LocatorScale = 50, NumericScaleSsi = 1234, DepthStatus = DdLocatorDepthStatus.Ok,
                Depth = 1.25f, Current = 12.5f, Unit = DdLocatorUnit.Metric, GpsState = DdLocatorGpsState.Available,
                LatitudeDegrees = 51.5, LongitudeDegrees = -0.125, NumberOfGpsSatellites = 7, TriggerRelease = true,
                BluetoothMode = DdLocatorBluetoothMode.DdOutput
            };
            // Leaves most fields at their defaults, so its line shows which empty or zero values
            // are written as "---" and which as 0.
            var tooDeep = new DdLogRow
            {
                Time = new DateTime(2021, 3, 6, 2, 0, 0, DateTimeKind.Utc), FaultCode = "E12", DetectionMode = DdLocatorDetectionMode.Sonde,
                DepthStatus = DdLocatorDepthStatus.TooDeep, GpsState = DdLocatorGpsState.NotAvailable, PointOfInterest = 3,
                OverloadProtection = true
            };

            string[] lines = Lines(new DdCsvExportService().Serialize("123456", header, new[] { located, tooDeep }, "DX Field Shield"));

            // Header lines are padded to 22 fields (2 values plus 20 commas), the same count as a
            // row line such as the one asserted for the located row.
            string padding = new string(',', 20);
            Assert.Equal("UTC Time Offset,-5hr 00min" + padding, lines[5]);
            Assert.Equal(new[] { "Session Date,05/03/2021" + padding, "Session Time,14:07:00" + padding }, lines[6..8]);
            Assert.Equal("Cal Due,06/05/2024" + padding, lines[12]);
            // The name holds a comma and quotes, so it is quoted as a whole and each inner quote
            // is doubled.
            Assert.Equal("Company Name,\"Acme, \"\"Cables\"\"\"" + padding, lines[14]);
            // An empty email is written as "---", not as an empty field.
            Assert.Equal("email,---" + padding, lines[16]);
            Assert.StartsWith("Offset Time,Date,", lines[21]);
            // Offset8 moves 14:07:09 UTC back five hours to 09:07:09. Depth 1.25 and latitude
            // 51.50000000 keep a dot despite the de-DE culture.
            Assert.Equal("09:07:09,05/03/2021,Yes/Pass,80,---,---,Yes,Radio33k,50,1234,---,1.25,12.5,M,L,51.50000000,-0.12500000,7,---,Yes,---,DD", lines[22]);
            // 02:00 on 6 March minus five hours is 21:00 on 5 March, so the date column moves back
            // a day along with the time.
            Assert.Equal("21:00:00,05/03/2021,---,0,E12,---,---,S,0,0,Yes,>depth,---,---,---,---,---,0,3,---,---,-X-", lines[23]);
        }

        [Fact]
        public void SeriesI_HeaderAndRows()
        {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var header = new SeriesILogHeader
            {
                LogSessionTime = new DateTime(2021, 3, 5, 0, 0, 0), DeviceSessionId = 7, InternalMemoryPageOfLogSessionInLocator = 268,
                NumberOfRows = 3, UserName = "CAT4-123", FirmwareVersion = "1.23", ModelName = "175"
            };
            // A time with no zone. Unlike the DD rows, it is written unshifted as 14:07:09.
            var time = new DateTime(2021, 3, 5, 14, 7, 9);
            var rows = new[]
            {
                new SeriesILogRow { Time = time, MonthsToNextCalibration = 11, Est = Est.YesPass, BatteryLevel = 8, Mode = "A", SignalStrength = 42, Unit = SeriesILocatorUnit.Metric, Depth = 123 },
                new SeriesILogRow { Time = time, Mode = "6", IsHazard = true, Unit = SeriesILocatorUnit.Imperial, DetectionType = LocatorDepthDetectionType.Sonde, Depth = 254, IsNewModel = true, LatitudeDegrees = 51.5, LongitudeDegrees = -0.12 },
                new SeriesILogRow { Time = time, Mode = "B", Unit = SeriesILocatorUnit.Metric }
            };

            string[] lines = Lines(new SeriesICsvExportService().Serialize("SN1", header, rows, "DX Field Shield"));

            // The header's model "175" is written as "750xf", and the serial passed to Serialize
            // appears as SerialNo.
            Assert.Equal(new[] { "RTC Date,05/03/2021,RTC Time,00:00", "FileIndex,7", "FileStartAddr,268", "FileLength,3", "SerialNo,SN1", "UserID,CAT4-123", "Firmware Ver,1.23", "Model,750xf" }, lines[2..10]);
            // Only the second row, which has IsNewModel set, carries position fields. 51.5 becomes
            // +5130.0000 (51 degrees, 30 minutes) and -0.12 becomes -00007.2000 (0.12 × 60 = 7.2
            // minutes). Imperial depth 254 is written as 8'4". The null depth of the third row is
            // written as "---".
            Assert.Equal(new[]
            {
                "14:07:09,05/03/2021,11,Yes/PAS,8,Power,42,No,M,L,123",
                "14:07:09,05/03/2021,0,No,0,640Hz,0,Yes,I,S,8'4\",+5130.0000,-00007.2000",
                "14:07:09,05/03/2021,0,No,0,Radio,0,No,M,L,---"
            }, lines[11..14]);
        }
    }
}
