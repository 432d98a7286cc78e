using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;
using Alrinor.Ct.CableLocators.Common.Services.Locators;
using Xunit;

namespace CableLocators.Common.Tests
{
    public class SeriesILocatorTests
    {
        // The device clock is local time; the models hold UTC.
        private static DateTime Local(int y, int mo, int d, int h = 0, int mi = 0, int s = 0) =>
            new DateTime(y, mo, d, h, mi, s, DateTimeKind.Local).ToUniversalTime();

        [Fact]
        public void UserInfo_SplitsNamesHoldingMAndP()
        {
            // The name contains m and p, so parsing must not split at every m or p inside a value.
            // The expected values lose their marker letters and trailing spaces.
            var info = SeriesILocatorUserInfo.Parse("iCAT4-123   mTom Smith-Kemp   p+441234? ");
            Assert.Equal(("CAT4-123", "Tom Smith-Kemp", "+441234?"), (info.DeviceName, info.UserName, info.PhoneNumber));
        }

        /// <summary>
        /// With three-digit fields the expected ids run 250 to 252 and then 1 to 3. The four-digit
        /// form is expected to mark the new model.
        /// </summary>
        [Theory]
        [InlineData("File003I250252E", false, new[] { 250, 251, 252, 1, 2, 3 })]
        [InlineData("File0002I00000000E", true, new[] { 1, 2 })]
        public void LogSessionInfo_GivesSessionIdsAndModel(string message, bool isNewModel, int[] ids)
        {
            var info = SeriesILocatorLogSessionInfo.Parse(message);
            Assert.Equal(isNewModel, info.IsNewModel);
            Assert.Equal(ids, info.SessionIds);
        }

        [Fact]
        public void Header_ReadsLittleEndianDecimalBytesAndDate()
        {
            // Multi-byte fields are decimal byte triples in little-endian order, so I012001 is 12
            // + 1 × 256 = 268, Head007000 is 7 and S003000000 is 3. L050321 is day 05, month 03,
            // year 21, taken as local midnight.
            var header = SeriesILocatorLogHeader.Parse("Head007000I012001S003000000L050321D\n", true);
            Assert.Equal((7, 268, 3, true), (header.DeviceSessionId, header.InternalMemoryPageOfLogSessionInLocator, header.NumberOfRows, header.IsNewModel));
            Assert.Equal(Local(2021, 3, 5), header.LogSessionTime);
        }

        [Fact]
        public void Row_OldModel()
        {
            // In the old layout each letter opens a field. C11 is months to calibration, E7 is
            // read as Est.YesPass, B8 is battery, MA is mode A and S42 is signal. H0 means no
            // hazard, M means metric, L means line detection and D123 is the depth.
            var row = SeriesILocatorLogRow.Parse("T14:07:09D05/03/21C11E7B8MAS42H0MLD123\n");
            Assert.False(row.IsNewModel);
            Assert.Equal(Local(2021, 3, 5, 14, 7, 9), row.Time);
            Assert.Equal((11, Est.YesPass, 8, "A", 42), (row.MonthsToNextCalibration, row.Est, row.BatteryLevel, row.Mode, row.SignalStrength));
            Assert.Equal((false, SeriesILocatorUnit.Metric, LocatorDepthDetectionType.Line, 123), (row.IsHazard, row.Unit, row.DetectionType, row.Depth));
        }

        [Fact]
        public void Row_NewModelWithCoordinates()
        {
            var row = SeriesILocatorLogRow.Parse("T23:59:00D31/12/24C01E2B9MGS05H1ISD---+5130.1234-00007.2000\n");
            Assert.True(row.IsNewModel);
            Assert.Equal(Local(2024, 12, 31, 23, 59, 0), row.Time);
            Assert.Equal((Est.Yes, true, SeriesILocatorUnit.Imperial, LocatorDepthDetectionType.Sonde, (int?)null), (row.Est, row.IsHazard, row.Unit, row.DetectionType, row.Depth));
            Assert.Equal(51 + 30.1234 / 60, row.LatitudeDegrees, 9);
            Assert.Equal(-0.12, row.LongitudeDegrees, 9);
        }

        [Fact]
        public void DeviceInfo_AndAReplyThatDoesNotMatch()
        {
            // A device info reply starts with V, then the firmware and model separated by a comma.
            // A reply starting with any other letter is refused.
            var info = SeriesILocatorDeviceInfo.Parse("V1.23,175\n");
            Assert.Equal(("1.23", "175"), (info.FirmwareVersion, info.ModelName));
            Assert.Throws<InvalidDataException>(() => SeriesILocatorDeviceInfo.Parse("U1.23\n"));
        }

        /// <summary>
        /// Replies are keyed by the exact command. A command with no reply throws
        /// KeyNotFoundException, and each reply must match the pattern the service passes.
        /// GetLogRows only records how many rows were asked for.
        /// </summary>
        private class FakeComm : ISeriesICommunicationService
        {
            public readonly List<string> Sent = new();
            public Dictionary<string, string> Replies = new();
            public int RowsAsked;

            public Task<string> SendAndWait(string message, string expectedPattern, int timeoutMilliseconds = 5000)
            {
                Sent.Add(message);
                Assert.Matches(expectedPattern, Replies[message]);
                return Task.FromResult(Replies[message]);
            }

            public Task SendWithoutWaiting(string message)
            {
                Sent.Add(message);
                return Task.CompletedTask;
            }

            public Task<IEnumerable<SeriesILocatorLogRow>> GetLogRows(int numberOfRows, CancellationToken token, Action<int, int> progressCallback = null, int timeoutMilliseconds = 5000)
            {
                RowsAsked = numberOfRows;
                return Task.FromResult(Enumerable.Empty<SeriesILocatorLogRow>());
            }

            /// <summary>
            /// Fixed, so the service reports model 175.
            /// </summary>
            public SeriesILocatorDeviceInfo SeriesILocatorDeviceInfo { get; } = SeriesILocatorDeviceInfo.Parse("V2.0,175\n");
        }

        [Fact]
        public async Task Service_SendsRequestsAndKeepsHeadersOfThePeriod()
        {
            // Three sessions dated 3, 5 and 7 March, holding 2, 5 and 1 rows.
            var comm = new FakeComm { Replies =
            {
                ["U\n"] = "iCAT4 mTom p123 ",
                ["F\n"] = "File003I000000E",
                ["H001\n"] = "Head001000I000000S002000000L030321D\n",
                ["H002\n"] = "Head002000I000000S005000000L050321D\n",
                ["H003\n"] = "Head003000I000000S001000000L070321D\n",
            } };
            var service = new SeriesILocatorService(comm);
            var progress = new List<(int, int)>();

            await service.ExitLogMode();
            Assert.Equal("Tom", (await service.GetUserInfo()).UserName);
            var info = await service.GetLogSessionInfo();
            // The range from 4 March to the end of 6 March keeps only the 5 March header, yet
            // progress counts all three headers read.
            var headers = (await service.GetLogHeaders(CancellationToken.None, info, Local(2021, 3, 4), Local(2021, 3, 6, 23, 59, 59),
                (current, total) => progress.Add((current, total)))).ToArray();
            await service.GetLogRows(headers.Single(), CancellationToken.None);

            Assert.Equal(2, headers.Single().DeviceSessionId);
            Assert.Equal(new[] { (1, 3), (2, 3), (3, 3) }, progress);
            // Commands use three-digit ids. Rows are requested with R and the kept header's id,
            // and the count of 5 comes from that header.
            Assert.Equal(new[] { "X\n", "U\n", "F\n", "H001\n", "H002\n", "H003\n", "R002\n" }, comm.Sent);
            Assert.Equal(5, comm.RowsAsked);
            Assert.Equal("175", service.SeriesILocatorDeviceInfo.ModelName);
            // With a token that is already cancelled, the call must end in
            // OperationCanceledException or a subclass of it.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() =>
                service.GetLogHeaders(new CancellationToken(true), info, DateTime.MinValue, DateTime.MaxValue));
        }

        [Fact]
        public async Task Service_UsesFourDigitIdsOnTheNewModel()
        {
            // A four-digit session message makes the service use four-digit ids in both H and R
            // commands, even for a header with no rows.
            var comm = new FakeComm { Replies = { ["H0001\n"] = "Head001000I000000S000000000L050321D\n" } };
            var service = new SeriesILocatorService(comm);

            var header = (await service.GetLogHeaders(CancellationToken.None, SeriesILocatorLogSessionInfo.Parse("File0001I00000000E"),
                Local(2021, 3, 5), Local(2021, 3, 5))).Single();
            await service.GetLogRows(header, CancellationToken.None);

            Assert.Equal(new[] { "H0001\n", "R0001\n" }, comm.Sent);
        }
    }
}
