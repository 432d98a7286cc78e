/*
 * Reads and deletes locator log sessions stored in SQLite through one shared async connection,
 * where each session has at most one header and each header has many rows. GetByLogSessionIds
 * builds full logs by fetching the sessions first, then running one header query and one row query
 * per session. DeleteByIds reuses it to find what to remove. The other query methods filter
 * sessions by device id and return them ordered by session time or download time.
 */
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
    public class DdLocatorRepository : ILocatorRepository
    {
        /// <summary>
        /// Supplied by the caller, shared by every method and never disposed here.
        /// </summary>
        private readonly SQLiteAsyncConnection connection;

        public DdLocatorRepository(SQLiteAsyncConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Loads each selected session with its header and rows, one query per session. A session
        /// without a header gives a null header and no rows.
        /// </summary>
        public async Task<List<AlrinorLog>> GetByLogSessionIds(IEnumerable<long> sessionIds)
        {
            var logs = new List<AlrinorLog>();
            // No order is requested, so the returned logs need not follow the order of sessionIds,
            // and a repeated id still yields its session only once.
            DdLogSessionInfo[] logSessions = await connection.Table<DdLogSessionInfo>()
                .Where(session => sessionIds.Contains(session.Id)).ToArrayAsync();

            foreach (DdLogSessionInfo session in logSessions)
            {
                DdLogHeader header = await connection.Table<DdLogHeader>()
                    .FirstOrDefaultAsync(logHeader => logHeader.LogSessionId == session.Id);
                DdLogRow[] rows = header == null ? Array.Empty<DdLogRow>() : await connection.Table<DdLogRow>()
                    .Where(row => row.LogHeaderId == header.Id)
                    .ToArrayAsync();

                logs.Add(new AlrinorLog(session, header, rows));
            }

            return logs;
        }

        public async Task<IEnumerable<ILogSessionInfo>> GetLogSessionsByLocatorId(long locatorId, DateTime from,
            DateTime to)
        {
            // Both time bounds are inclusive, and results come newest first.
            return await connection.Table<DdLogSessionInfo>()
                .Where(s => s.SessionTime >= from && s.SessionTime <= to && s.DeviceId == locatorId)
                .OrderByDescending(s => s.SessionTime)
                .ToArrayAsync()
                .ConfigureAwait(false);
        }

        public async Task<ILogSessionInfo> GetLastDownloadSession(long locatorId)
        {
            // Picks the session with the latest download time, and resolves to null when the
            // locator has no sessions.
            return await connection.Table<DdLogSessionInfo>()
                .Where(s => s.DeviceId == locatorId)
                .OrderByDescending(s => s.DownloadTime)
                .FirstOrDefaultAsync()
                .ConfigureAwait(false);
        }

        public async Task<IEnumerable<long>> GetNonUploadedAutoSyncSessionIds(long locatorId)
        {
            // Sorts by session time, newest first, before filtering.
            DdLogSessionInfo[] result = await connection.Table<DdLogSessionInfo>()
                .OrderByDescending(s => s.SessionTime)
                .Where(s => !s.UploadedToDxManager && s.Selected && s.IsAutoSync && s.DeviceId == locatorId)
                .ToArrayAsync()
                .ConfigureAwait(false);
            // The Select runs lazily over the fetched array, so the ids keep the newest-first
            // order.
            return result.Select(s => s.Id);
        }

        public async Task DeleteByIds(IEnumerable<long> logSessionIds, CancellationTokenSource tokenSource)
        {
            // Every selected session is loaded together with its header before anything is
            // deleted.
            foreach (AlrinorLog log in await GetByLogSessionIds(logSessionIds))
            {
                // Each session is deleted in its own transaction, rows first, then the header,
                // then the session, so a failure rolls back only that session while earlier ones
                // stay deleted.
                await connection.RunInTransactionAsync(db =>
                {
                    // For a session with no header the bound parameter is null, and "= NULL"
                    // matches no rows in SQL, so this statement removes nothing.
                    db.Execute("DELETE FROM DdLogRow WHERE LogHeaderId = ?", log.Header?.Id);
                    db.Execute("DELETE FROM DdLogHeader WHERE LogSessionId = ?", log.Session.Id);
                    db.Delete<DdLogSessionInfo>(log.Session.Id);
                });
                // Cancellation is checked only after a session's transaction has completed, so
                // sessions already deleted stay deleted and no session is left half removed.
                tokenSource.Token.ThrowIfCancellationRequested();
            }
        }
    }
}
