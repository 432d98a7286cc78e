using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download;
using Alrinor.Ct.Common.GalsaTra.Exceptions;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.Ct.Common.GalsaTra.Repositories;
using Alrinor.Ct.Common.GalsaTra.Services.Download;
using Xunit;

namespace Common.GalsaTra.Tests
{
    public class WorkflowTests : TempDatabase
    {
        /// <summary>
        /// March.AddDays(n) is the (n+1)th of March in UTC.
        /// </summary>
        private static readonly DateTime March = new DateTime(2021, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// GetHeader and GetLatestHeader throw, so a test fails if the workflow calls them.
        /// </summary>
        private class FakeDd : IDdLocatorService
        {
            public DdLocatorLogSessionInfo[] Sessions = Array.Empty<DdLocatorLogSessionInfo>();
            /// <summary>
            /// Set by Enter and cleared by Exit, so a test can see that the workflow left log mode,
            /// also when it throws.
            /// </summary>
            public bool InLogMode;

            public int? SessionId => 1;
            public Task<int> Login(string userName, string passWord) => Task.FromResult(1);
            public Task Logout() => Task.CompletedTask;
            /// <summary>
            /// The assignment runs when the method is called, and the bool task serves as the plain
            /// Task.
            /// </summary>
            public Task EnterLogRetrievalMode() => Task.FromResult(InLogMode = true);
            public Task ExitLogRetrievalMode() => Task.FromResult(InLogMode = false);
            /// <summary>
            /// The device reports logs from 4 to 7 March.
            /// </summary>
            public Task<(DateTime StartDate, DateTime EndDate)> GetDatesLogged() => Task.FromResult((March.AddDays(3), March.AddDays(6)));
            /// <summary>
            /// Both ends are inclusive.
            /// </summary>
            public Task<IEnumerable<DdLocatorLogSessionInfo>> GetLogSessionInfosForDateRange(DateTime startDate, DateTime endDate) =>
                Task.FromResult(Sessions.Where(s => s.SessionTime >= startDate && s.SessionTime <= endDate));
            public Task<DdLocatorLogHeader> GetHeader(DdLocatorLogSessionInfo logSessionInfo) => throw new NotSupportedException();
            public Task<DdLocatorLogHeader> GetLatestHeader(IEnumerable<DdLocatorLogSessionInfo> logSessionInfos) => throw new NotSupportedException();
            /// <summary>
            /// Every session download returns user "Tom" and two rows one second apart, with
            /// battery levels 80 and 79.
            /// </summary>
            public Task<DdLocatorLogSession> GetLogSession(DdLocatorLogSessionInfo info, CancellationToken token, Action<int, int> progressCallBack = null)
            {
                var session = new DdLocatorLogSession(new DdLocatorLogHeader { LogSessionTime = info.SessionTime, NumberOfRows = 2, UserName = "Tom" });
                session.Rows.Add(new DdLocatorLogRow { Time = info.SessionTime, BatteryPercentage = 80 });
                session.Rows.Add(new DdLocatorLogRow { Time = info.SessionTime.AddSeconds(1), BatteryPercentage = 79 });
                return Task.FromResult(session);
            }
            public Task EnterAutoSyncMode() => Task.CompletedTask;
            public Task ExitAutoSyncMode() => Task.CompletedTask;
            public Task WaitForHandleRelease() => Task.CompletedTask;
        }

        private class FakeSeriesI : ISeriesILocatorService
        {
            // Session 7 on 5 March and 8 on 6 March, each with two rows from 14:07; the device's
            // dates are local days, as the header parser reads them.
            public SeriesILocatorLogHeader[] Headers = new[] { 7, 8 }
                .Select(id => new SeriesILocatorLogHeader { DeviceSessionId = id, NumberOfRows = 2, LogSessionTime = new DateTime(2021, 3, id - 2, 0, 0, 0, DateTimeKind.Local).ToUniversalTime() }).ToArray();
            /// <summary>
            /// Starts true, so a false value afterwards shows that the workflow called ExitLogMode.
            /// </summary>
            public bool InLogMode = true;

            public SeriesILocatorDeviceInfo SeriesILocatorDeviceInfo { get; } = new SeriesILocatorDeviceInfo { FirmwareVersion = "1.23", ModelName = "175" };
            public Task<SeriesILocatorUserInfo> GetUserInfo() => Task.FromResult(new SeriesILocatorUserInfo { DeviceName = "CAT4-123", UserName = "Tom" });
            public Task<SeriesILocatorLogSessionInfo> GetLogSessionInfo() => Task.FromResult(new SeriesILocatorLogSessionInfo());
            public Task<IEnumerable<SeriesILocatorLogHeader>> GetLogHeaders(CancellationToken token, SeriesILocatorLogSessionInfo logSessionInfo, DateTime fromDate, DateTime toDate, Action<int, int> progressCallback = null) =>
                Task.FromResult(Headers.Where(h => h.LogSessionTime >= fromDate && h.LogSessionTime <= toDate));
            /// <summary>
            /// Two rows per header, at 14:07 and 14:08 after the header time, with depths 100 and
            /// 101.
            /// </summary>
            public Task<IEnumerable<SeriesILocatorLogRow>> GetLogRows(SeriesILocatorLogHeader logHeader, CancellationToken token, Action<int, int> progressCallback = null) =>
                Task.FromResult(Enumerable.Range(0, 2).Select(i => new SeriesILocatorLogRow { Time = logHeader.LogSessionTime.AddHours(14).AddMinutes(7 + i), Depth = 100 + i }));
            public Task ExitLogMode() => Task.FromResult(InLogMode = false);
        }

        /// <summary>
        /// Inserted so the device has a database id and a row whose LastUpdated can be read back.
        /// </summary>
        private async Task<DxsDevice> StoredDevice(string name)
        {
            var device = new DxsDevice { Name = name, MacAddress = "00:11:22:33:44:55" };
            await Db.InsertAsync(device);
            return device;
        }

        [Theory]
        [InlineData("DD-0042", LocatorType.Dd)]
        [InlineData("SeriesI-7", LocatorType.SeriesI)]
        [InlineData("Headset dd", LocatorType.Unknown)]
        public void LocatorType_FollowsTheBluetoothName(string name, LocatorType type) => Assert.Equal(type, new DxsDevice { Name = name }.LocatorType);

        // The period ends at the last tick of the local day of the device's last log.
        private static DateTime EndOfLocalDay(DateTime time) => time.ToLocalTime().Date.AddDays(1).ToUniversalTime().AddTicks(-1);

        /// <summary>
        /// Device dates run from day 0 to day 10. In case (-5, 20) both ends are clamped: from to
        /// day 0, and to to the end of the local day of day 10. Case (2, 8) lies inside and stays
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData(-5, 20, 0)]
        [InlineData(2, 8, 2)]
        public void AdjustDates_ClampsThePeriodToTheDeviceDates(int from, int to, int expectedFrom)
        {
            // AdjustDates works without the locator service or the database, so both are null
            // here.
            ILocatorWorkflowService workflow = new DdLocatorWorkflowService(null, null);
            DateTime fromDate = March.AddDays(from), toDate = March.AddDays(to);

            workflow.AdjustDates(ref fromDate, ref toDate, March, March.AddDays(10));

            Assert.Equal((March.AddDays(expectedFrom), to > 10 ? EndOfLocalDay(March.AddDays(10)) : March.AddDays(to)), (fromDate, toDate));
        }

        [Fact]
        public async Task Dd_StoresTheNewSessionWithHeaderAndRows()
        {
            DxsDevice device = await StoredDevice("DD-0042");
            // "EC4O0700" is already in the known list passed below, so only "ECAP0800" should be
            // downloaded.
            var fake = new FakeDd { Sessions = new[] { new DdLocatorLogSessionInfo("EC4O0700", 2), new DdLocatorLogSessionInfo("ECAP0800", 2) } };
            var stored = new List<ILogSessionInfo>();
            (DateTime, DateTime) period = default;

            // Asks for 30 days of logs, with no progress callback, a callback that collects each
            // stored session, and one that records the adjusted period.
            await new DdLocatorWorkflowService(fake, Db).DownloadAndWriteToDatabase(new CancellationTokenSource(), device,
                new[] { new DdLogSessionInfo { SessionName = "EC4O0700" } }, March, March.AddDays(30), null, stored.Add, (f, t) => period = (f, t));

            // The 30-day request is clamped to the device's 4 to 7 March, with the end pushed to
            // the last tick of that local day.
            Assert.Equal((March.AddDays(3), EndOfLocalDay(March.AddDays(6))), period);
            var session = Assert.IsType<DdLogSessionInfo>(Assert.Single(stored));
            // A manual download stores the session selected and not auto-sync, under the device's
            // id.
            Assert.Equal(("ECAP0800", device.Id, true, false), (session.SessionName, session.DeviceId, session.Selected, session.IsAutoSync));
            DdLogHeader header = await Db.Table<DdLogHeader>().FirstAsync(h => h.LogSessionId == session.Id);
            Assert.Equal("Tom", header.UserName);
            Assert.Equal(new byte[] { 80, 79 }, (await Db.Table<DdLogRow>().Where(r => r.LogHeaderId == header.Id).ToListAsync()).Select(r => r.BatteryPercentage));
            // The device row is updated once logs are stored.
            Assert.NotEqual(default, (await Db.GetAsync<DxsDevice>(device.Id)).LastUpdated);
            Assert.False(fake.InLogMode);
        }

        [Theory]
        [InlineData(false, WorkflowError.NoLogsPresent)]
        [InlineData(true, WorkflowError.NoLogsDownloaded)]
        public async Task Dd_WithoutNewLogs_ThrowsItsError(bool deviceHasStoredLog, WorkflowError error)
        {
            // With no sessions on the device the error is NoLogsPresent. With one session that is
            // already known it is NoLogsDownloaded.
            var fake = new FakeDd { Sessions = deviceHasStoredLog ? new[] { new DdLocatorLogSessionInfo("EC4O0700", 2) } : Array.Empty<DdLocatorLogSessionInfo>() };

            var ex = await Assert.ThrowsAsync<WorkflowException>(() => new DdLocatorWorkflowService(fake, Db).DownloadAndWriteToDatabase(
                new CancellationTokenSource(), new DxsDevice(), new[] { new DdLogSessionInfo { SessionName = "EC4O0700" } }, March, March.AddDays(30)));

            Assert.Equal(error, ex.Error);
            Assert.False(fake.InLogMode);
        }

        [Fact]
        public async Task SeriesI_StoresSessions_ThenFindsThemAlreadyDownloaded()
        {
            DxsDevice device = await StoredDevice("SeriesI-7");
            var fake = new FakeSeriesI();
            var workflow = new SeriesIWorkflowService(fake, Db);

            // An empty known list, so both headers the fake reports count as new.
            await workflow.DownloadAndWriteToDatabase(new CancellationTokenSource(), device, Array.Empty<ILogSessionInfo>(), March, March.AddDays(30));

            var listed = (await new SeriesILocatorRepository(Db).GetLogSessionsByLocatorId(device.Id, March, March.AddDays(30))).ToArray();
            // Session names are the device session ids padded to four digits, newest first, so
            // listed[1] is session 7.
            Assert.Equal(new[] { "0008", "0007" }, listed.Select(s => s.SessionName));
            AlrinorLog log = (await new SeriesILocatorRepository(Db).GetByLogSessionIds(new[] { listed[1].Id })).Single();
            var header = (SeriesILogHeader)log.Header;
            // The firmware and model come from the device info, and the user name comes from the
            // device name "CAT4-123", not from "Tom".
            Assert.Equal((7, "1.23", "175", "CAT4-123"), (header.DeviceSessionId, header.FirmwareVersion, header.ModelName, header.UserName));
            Assert.Equal(new int?[] { 100, 101 }, log.Rows.Cast<SeriesILogRow>().Select(r => r.Depth));
            Assert.False(fake.InLogMode);

            // The same workflow is run again with the sessions just stored as the known list, so
            // nothing is new.
            var ex = await Assert.ThrowsAsync<WorkflowException>(() =>
                workflow.DownloadAndWriteToDatabase(new CancellationTokenSource(), device, listed, March, March.AddDays(30)));
            Assert.Equal(WorkflowError.NoLogsDownloaded, ex.Error);
        }

        [Fact]
        public async Task SeriesI_WithoutHeaders_NoLogsPresent()
        {
            // No headers at all gives NoLogsPresent rather than NoLogsDownloaded.
            var fake = new FakeSeriesI { Headers = Array.Empty<SeriesILocatorLogHeader>() };

            var ex = await Assert.ThrowsAsync<WorkflowException>(() => new SeriesIWorkflowService(fake, Db).DownloadAndWriteToDatabase(
                new CancellationTokenSource(), new DxsDevice(), Array.Empty<ILogSessionInfo>(), March, March.AddDays(30)));

            Assert.Equal(WorkflowError.NoLogsPresent, ex.Error);
        }
    }
}
