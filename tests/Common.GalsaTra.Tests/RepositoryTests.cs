using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Repositories;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.Ct.Common.GalsaTra.Repositories;
using Xunit;

namespace Common.GalsaTra.Tests
{
    public class RepositoryTests : TempDatabase
    {
        /// <summary>
        /// A UTC midnight that every stored session time is placed around.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 5, 6, 0, 0, 0, DateTimeKind.Utc);

        // Stores a session of the family with a header and two rows; returns the session id.
        private async Task<long> Store(bool dd, long deviceId, string name, DateTime time, bool autoSync = false)
        {
            // The header stores session.Id and the rows store header.Id, both read after the
            // earlier insert. This makes the order session, header, rows required.
            if (dd)
            {
                // DownloadTime is one hour after SessionTime, so the latest download belongs to
                // the latest session time in every test here.
                var session = new DdLogSessionInfo { DeviceId = deviceId, SessionName = name, SessionTime = time, DownloadTime = time.AddHours(1), Selected = true, IsAutoSync = autoSync };
                await Db.InsertAsync(session);
                var header = new DdLogHeader { LogSessionId = session.Id };
                await Db.InsertAsync(header);
                await Db.InsertAllAsync(new[] { new DdLogRow { LogHeaderId = header.Id }, new DdLogRow { LogHeaderId = header.Id } });
                return session.Id;
            }

            var seriesISession = new SeriesILogSessionInfo { DeviceId = deviceId, SessionName = name, SessionTime = time, DownloadTime = time.AddHours(1), Selected = true };
            await Db.InsertAsync(seriesISession);
            var seriesIHeader = new SeriesILogHeader { LogSessionId = seriesISession.Id };
            await Db.InsertAsync(seriesIHeader);
            await Db.InsertAllAsync(new[] { new SeriesILogRow { LogHeaderId = seriesIHeader.Id }, new SeriesILogRow { LogHeaderId = seriesIHeader.Id } });
            return seriesISession.Id;
        }

        /// <summary>
        /// Picks the repository of the family that Store wrote to.
        /// </summary>
        private ILocatorRepository Repository(bool dd) => dd ? new DdLocatorRepository(Db) : new SeriesILocatorRepository(Db);

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task SessionsOfLocatorInPeriod_NewestFirst_AndLastDownload(bool dd)
        {
            // "early" falls before the period, "other" belongs to device 2, and "newest" falls
            // after the period. Only "a" and "b" should be listed.
            await Store(dd, 1, "early", Day.AddDays(-1));
            await Store(dd, 1, "a", Day.AddHours(2));
            await Store(dd, 1, "b", Day.AddHours(5));
            await Store(dd, 2, "other", Day.AddHours(3));
            await Store(dd, 1, "newest", Day.AddDays(3));
            ILocatorRepository repository = Repository(dd);

            var sessions = await repository.GetLogSessionsByLocatorId(1, Day, Day.AddDays(1));

            // "b" at 05:00 comes before "a" at 02:00, so the sessions are ordered newest first.
            Assert.Equal(new[] { "b", "a" }, sessions.Select(s => s.SessionName));
            // The last download is looked up without a period, so "newest", which lies outside the
            // listed period, is returned.
            Assert.Equal("newest", (await repository.GetLastDownloadSession(1)).SessionName);
            // Device 3 has no sessions, which gives null rather than an exception.
            Assert.Null(await repository.GetLastDownloadSession(3));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task LoadAndDelete_TakeHeaderAndRowsAlong(bool dd)
        {
            long gone = await Store(dd, 1, "gone", Day);
            long kept = await Store(dd, 1, "kept", Day);
            ILocatorRepository repository = Repository(dd);

            AlrinorLog log = (await repository.GetByLogSessionIds(new[] { gone })).Single();
            // The header type differs by family, so LogSessionId is read through dynamic.
            Assert.Equal((gone, gone, 2), (log.Session.Id, (long)((dynamic)log.Header).LogSessionId, log.Rows.Count()));

            await repository.DeleteByIds(new[] { gone }, new CancellationTokenSource());

            Assert.Empty(await repository.GetByLogSessionIds(new[] { gone }));
            Assert.Equal(2, (await repository.GetByLogSessionIds(new[] { kept })).Single().Rows.Count());
            // After the delete, only the header and two rows of "kept" may remain.
            int headers = dd ? await Db.Table<DdLogHeader>().CountAsync() : await Db.Table<SeriesILogHeader>().CountAsync();
            int rows = dd ? await Db.Table<DdLogRow>().CountAsync() : await Db.Table<SeriesILogRow>().CountAsync();
            Assert.Equal((1, 2), (headers, rows));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task SessionWithoutHeader_LoadsWithNoRows_AndDeletes(bool dd)
        {
            // A session stored with no header and no rows, to show that loading and deleting still
            // work.
            ILogSessionInfo session = dd ? new DdLogSessionInfo { DeviceId = 1 } : new SeriesILogSessionInfo { DeviceId = 1 };
            await Db.InsertAsync(session);
            ILocatorRepository repository = Repository(dd);

            AlrinorLog log = (await repository.GetByLogSessionIds(new[] { session.Id })).Single();
            Assert.Null(log.Header);
            Assert.Empty(log.Rows);

            await repository.DeleteByIds(new[] { session.Id }, new CancellationTokenSource());
            Assert.Empty(await repository.GetByLogSessionIds(new[] { session.Id }));
        }

        [Fact]
        public async Task NonUploadedAutoSyncIds_AreThoseOfTheLocator()
        {
            // Only "older" and "newer" qualify. "manual" is not auto-sync, "other locator" belongs
            // to device 2, and "uploaded" is marked uploaded by the statement below.
            long older = await Store(true, 1, "older", Day, autoSync: true);
            long newer = await Store(true, 1, "newer", Day.AddHours(1), autoSync: true);
            await Store(true, 1, "manual", Day);
            await Store(true, 2, "other locator", Day, autoSync: true);
            long uploaded = await Store(true, 1, "uploaded", Day, autoSync: true);
            await Db.ExecuteAsync("UPDATE DdLogSessionInfo SET UploadedToDxManager = 1 WHERE Id = ?", uploaded);

            var ids = await new DdLocatorRepository(Db).GetNonUploadedAutoSyncSessionIds(1);

            // Ordered by session time, newest first.
            Assert.Equal(new[] { newer, older }, ids);
        }
    }
}
