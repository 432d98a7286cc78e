using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Repositories;
using Alrinor.Ct.Common.GalsaTra.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Repositories
{
    public class SeriesILocatorRepository : ILocatorRepository
    {
        private readonly SQLiteAsyncConnection connection;

        public SeriesILocatorRepository(SQLiteAsyncConnection connection)
        {
            this.connection = connection;
        }

        public async Task<List<AlrinorLog>> GetByLogSessionIds(IEnumerable<long> sessionIds)
        {
            var logs = new List<AlrinorLog>();
            // Ids that have no stored session are simply missing from the result. The output is
            // not necessarily in the order of sessionIds.
            SeriesILogSessionInfo[] logSessions = await connection.Table<SeriesILogSessionInfo>()
                .Where(session => sessionIds.Contains(session.Id)).ToArrayAsync().ConfigureAwait(false);

            foreach (SeriesILogSessionInfo session in logSessions)
            {
                // Each session costs one query for its header and one for its rows, so n sessions
                // take up to 2n + 1 queries. If several headers share a session id, only the first
                // is used.
                SeriesILogHeader header = await connection.Table<SeriesILogHeader>()
                    .FirstOrDefaultAsync(logHeader => logHeader.LogSessionId == session.Id).ConfigureAwait(false);
                // A session without a header gives a null header and no rows.
                SeriesILogRow[] rows = header == null ? Array.Empty<SeriesILogRow>() : await connection.Table<SeriesILogRow>()
                    .Where(row => row.LogHeaderId == header.Id)
                    .ToArrayAsync()
                    .ConfigureAwait(false);

                logs.Add(new AlrinorLog(session, header, rows));
            }

            return logs;
        }

        public async Task<IEnumerable<ILogSessionInfo>> GetLogSessionsByLocatorId(long locatorId, DateTime from,
            DateTime to)
        {
            // Both bounds are inclusive. With from 08:00 and to 17:00, a session at 17:00 is kept
            // and one at 17:01 is not. Results come newest first.
            return await connection.Table<SeriesILogSessionInfo>()
                .Where(s => s.SessionTime >= from && s.SessionTime <= to && s.DeviceId == locatorId)
                .OrderByDescending(s => s.SessionTime)
                .ToArrayAsync()
                .ConfigureAwait(false);
        }

        public async Task<ILogSessionInfo> GetLastDownloadSession(long locatorId)
        {
            // This orders by DownloadTime, not SessionTime, so it gives the most recently
            // downloaded session. It gives null when the device has no stored session.
            return await connection.Table<SeriesILogSessionInfo>()
                .Where(s => s.DeviceId == locatorId)
                .OrderByDescending(s => s.DownloadTime)
                .FirstOrDefaultAsync()
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Series I locators have no auto sync, so there is never such a session.
        /// </summary>
        public Task<IEnumerable<long>> GetNonUploadedAutoSyncSessionIds(long locatorId)
        {
            return Task.FromResult(Enumerable.Empty<long>());
        }

        /// <summary>
        /// Each session is removed in its own transaction: rows, then header, then session.
        /// </summary>
        public async Task DeleteByIds(IEnumerable<long> logSessionIds, CancellationTokenSource tokenSource)
        {
            foreach (long id in logSessionIds)
            {
                // The transaction makes the three deletes for one session succeed or fail
                // together. Sessions deleted in earlier passes stay deleted if a later one fails.
                await connection.RunInTransactionAsync(db =>
                {
                    // Rows are found through their header's Id, so they have to be deleted before
                    // the header row is removed.
                    db.Execute("DELETE FROM SeriesILogRow WHERE LogHeaderId IN (SELECT Id FROM SeriesILogHeader WHERE LogSessionId = ?)", id);
                    db.Execute("DELETE FROM SeriesILogHeader WHERE LogSessionId = ?", id);
                    db.Delete<SeriesILogSessionInfo>(id);
                }).ConfigureAwait(false);
                // Cancellation is checked only after a session is fully deleted. A cancel
                // therefore stops between sessions, never leaves one half removed, and does not
                // restore sessions already deleted.
                tokenSource.Token.ThrowIfCancellationRequested();
            }
        }
    }
}
