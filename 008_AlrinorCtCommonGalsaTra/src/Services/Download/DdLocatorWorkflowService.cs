/*
 * Downloads log sessions from a DD locator through IDdLocatorService and stores each one, with its
 * header and rows, in SQLite. It also runs an auto-sync handshake and drains a queue of stored
 * session ids for upload. DownloadAndWriteToDatabase and AutoSync both log in first and then hand
 * off to DownloadLogSessions. That method enters log retrieval mode, narrows the date range, skips
 * sessions whose names are already stored, and writes each new session in its own transaction. It
 * leaves retrieval mode in a finally block. The caller's token source is checked for cancellation
 * between device steps, and the SQLite connection is shared by the download writes and the upload
 * queue lookups.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download;
using Alrinor.Ct.Common.GalsaTra.Exceptions;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.Ct.Common.GalsaTra.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Services.Download
{
    /// <summary>
    ///     Implements the interface <see cref="IDdLocatorWorkflowService" /> and handles the DD-specific workflow for
    ///     downloading log sessions
    /// </summary>
    public class DdLocatorWorkflowService : IDdLocatorWorkflowService, ILocatorWorkflowService
    {
        /// <summary>
        /// Target of the per-session insert transactions and of the id lookups in
        /// UploadCurrentQueue.
        /// </summary>
        private readonly SQLiteAsyncConnection connection;

        /// <summary>
        /// Device-side service; the methods below enter its login, auto-sync and log retrieval
        /// modes and leave the last two again in finally blocks.
        /// </summary>
        private readonly IDdLocatorService ddLocatorService;


        public DdLocatorWorkflowService(IDdLocatorService ddLocatorService,
                                        SQLiteAsyncConnection connection)
        {
            this.ddLocatorService = ddLocatorService;
            this.connection = connection;
        }

        /// <summary>
        ///     Executes and writes log sessions
        /// </summary>
        /// <inheritdoc />
        public async Task DownloadAndWriteToDatabase(CancellationTokenSource tokenSource,
                                                     DxsDevice selectedLocator,
                                                     IEnumerable<ILogSessionInfo> existingLogSessionInfos,
                                                     DateTime fromDate,
                                                     DateTime toDate,
                                                     Action<string>
                                                         setMessage = null,
                                                     Action<ILogSessionInfo>
                                                         newSessionDownloaded = null,
                                                     Action<DateTime, DateTime>
                                                         updateDates = null)
        {
            setMessage?.Invoke(GalsaTraTextStrings.LoggingInToLocator);
            // Logs in with fixed service credentials; unlike AutoSync, there is no Logout
            // beforehand.
            await ddLocatorService.Login("Service", "<service-password>")
                                  .ConfigureAwait(false);
            // Checked after login so a cancel during login stops before retrieval mode is entered.
            tokenSource.Token.ThrowIfCancellationRequested();

            // isAutoSync is false, so the stored sessions are flagged as manual downloads.
            await DownloadLogSessions(tokenSource,
                                      selectedLocator,
                                      existingLogSessionInfos,
                                      fromDate,
                                      toDate,
                                      false,
                                      setMessage,
                                      newSessionDownloaded,
                                      updateDates);
        }

        /// <summary>
        /// Re-logs in, puts the locator into auto-sync mode, waits for the handle to be released,
        /// leaves auto-sync mode and then downloads the last day's sessions flagged as auto-sync;
        /// updateDates is not passed, so the adjusted range is not reported back.
        /// </summary>
        public async Task AutoSync(CancellationTokenSource tokenSource,
                                   DxsDevice selectedLocator,
                                   IEnumerable<ILogSessionInfo> existingLogSessionInfos,
                                   Action<string> setMessage = null,
                                   Action<ILogSessionInfo> newSessionDownloaded = null)
        {
            setMessage?.Invoke(GalsaTraTextStrings.LoggingInToLocator);
            // Logging out before logging in starts from a fresh device login even if one is still
            // open.
            await ddLocatorService.Logout()
                                  .ConfigureAwait(false);
            await ddLocatorService.Login("Service", "<service-password>")
                                  .ConfigureAwait(false);

            setMessage?.Invoke(GalsaTraTextStrings.InitiateAutoSync);
            await ddLocatorService.EnterAutoSyncMode()
                                  .ConfigureAwait(false);

            try
            {
                // Waits without limit: each TimeoutException restarts the wait, so only a release,
                // a cancellation or another exception ends the loop.
                while (true)
                {
                    try
                    {
                        setMessage?.Invoke(GalsaTraTextStrings.ReleaseHandle);
                        await ddLocatorService.WaitForHandleRelease()
                                              .ConfigureAwait(false);
                        // Checked after the release so a cancel still stops before the download
                        // starts.
                        tokenSource.Token.ThrowIfCancellationRequested();
                        break;
                    }
                    catch (TimeoutException)
                    {
                        // After a timeout, cancellation is the only way out of the loop.
                        tokenSource.Token.ThrowIfCancellationRequested();
                    }
                }
            }
            finally
            {
                // Runs on release, cancel or failure, so the device is not left in auto-sync mode;
                // an exception thrown here replaces any pending one.
                await ddLocatorService.ExitAutoSyncMode()
                                      .ConfigureAwait(false);
            }

            // The window is fixed at this moment: a call at 10:00 UTC covers 10:00 UTC the day
            // before up to now.
            await DownloadLogSessions(tokenSource,
                                      selectedLocator,
                                      existingLogSessionInfos,
                                      DateTime.UtcNow.AddDays(-1),
                                      DateTime.UtcNow,
                                      true,
                                      setMessage,
                                      newSessionDownloaded)
                .ConfigureAwait(false);
        }


        /// <summary>
        /// Drains the queue of session ids, loads each DdLogSessionInfo and hands those not yet
        /// uploaded to logUploader, then blocks until uploadEvent is signalled. Ids whose lookup
        /// fails are dropped silently.
        /// </summary>
        public async Task UploadCurrentQueue(ConcurrentQueue<long> uploadQueue,
                                             CancellationToken token,
                                             ManualResetEventSlim uploadEvent,
                                             Action<DdLogSessionInfo> logUploader)
        {
            // IsEmpty can be true while another consumer empties the queue, so a failed TryDequeue
            // waits 100 ms and checks again.
            while (!uploadQueue.IsEmpty)
            {
                token.ThrowIfCancellationRequested();
                if (!uploadQueue.TryDequeue(out var id))
                {
                    // Throws on cancellation instead of just returning early.
                    await Task.Delay(100, token);
                }
                else
                {
                    DdLogSessionInfo sessionInfo = null;
                    // FirstAsync throws when no row has the id; that, and a cancellation thrown
                    // right after it, is caught below and the id is skipped.
                    try
                    {
                        sessionInfo = await connection.Table<DdLogSessionInfo>()
                                                      .FirstAsync(si => si.Id == id);
                        token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        // A swallowed cancellation still surfaces at the loop's next check, or at
                        // uploadEvent.Wait once the queue is empty.
                        continue;
                    }

                    // Skips sessions already uploaded, so an id queued twice is not uploaded
                    // twice.
                    if (!sessionInfo.UploadedToDxManager)
                    {
                        // logUploader runs synchronously; if it throws, draining stops and the
                        // remaining ids stay queued.
                        logUploader(sessionInfo);
                    }
                }
            }

            //Wait for next DxManager connection if server has shutdown or if automatic cancellation has occurred
            uploadEvent.Wait(token);
            // Resetting after the wait makes the next call block until the event is signalled
            // again; a cancelled Wait throws and skips this reset.
            uploadEvent.Reset();
        }


        /// <summary>
        /// Shared download path. It throws WorkflowException with NoLogsPresent when the device has
        /// no sessions in range, and with NoLogsDownloaded when every session in range is already
        /// stored.
        /// </summary>
        private async Task DownloadLogSessions(CancellationTokenSource tokenSource,
                                               DxsDevice selectedLocator,
                                               IEnumerable<ILogSessionInfo> existingLogSessionInfos,
                                               DateTime fromDate,
                                               DateTime toDate,
                                               bool isAutoSync,
                                               Action<string>
                                                   setMessage,
                                               Action<ILogSessionInfo>
                                                   newSessionDownloaded,
                                               Action<DateTime, DateTime>
                                                   updateDates = null)
        {
            setMessage?.Invoke(GalsaTraTextStrings.EnteringLogRetrievalMode);
            // Entered before the try, so a failed entry does not trigger ExitLogRetrievalMode.
            await ddLocatorService.EnterLogRetrievalMode()
                                  .ConfigureAwait(false);
            tokenSource.Token.ThrowIfCancellationRequested();
            try
            {
                setMessage?.Invoke(GalsaTraTextStrings.RetrievingLogHeaders);
                // The device's first and last logged dates are used to clamp the requested range.
                var (firstDate, lastDate) = await ddLocatorService.GetDatesLogged();

                ((ILocatorWorkflowService)this).AdjustDates(ref fromDate,
                                                            ref toDate,
                                                            firstDate,
                                                            lastDate);
                // The caller receives the range that was actually used.
                updateDates?.Invoke(fromDate,
                                    toDate);

                // Materialized so the result is counted and enumerated only once.
                var logSessionInfos = (await ddLocatorService.GetLogSessionInfosForDateRange(fromDate,
                                                                                             toDate)
                                                             .ConfigureAwait(false))
                    .ToArray();
                if (logSessionInfos.Length == 0)
                {
                    throw new WorkflowException(string.Format(GalsaTraTextStrings.NoLogsAvailable,
                                                              fromDate.ToLocalTime(),
                                                              toDate.ToLocalTime()),
                                                WorkflowError.NoLogsPresent);
                }

                // Matches on SessionName only, so a device session named like any stored one is
                // skipped whatever its time. existingLogSessionInfos is enumerated again for every
                // device session. Newest-first order means a cancel leaves the most recent
                // sessions stored.
                var unprocessedLogSessions = logSessionInfos.Where(si => !existingLogSessionInfos.Select(l => l.SessionName)
                                                                                                 .Contains(si.SessionName))
                                                            .OrderByDescending(si => si.SessionTime)
                                                            .ToArray();
                tokenSource.Token.ThrowIfCancellationRequested();

                if (unprocessedLogSessions.Length == 0)
                {
                    throw new WorkflowException(string.Format(GalsaTraTextStrings.AlreadyDownloaded,
                                                              fromDate.ToLocalTime(),
                                                              toDate.ToLocalTime()),
                                                WorkflowError.NoLogsDownloaded);
                }

                /* Download each log session */
                foreach (var logSessionInfo in unprocessedLogSessions)
                {
                    // Sessions written before a cancel stay in the database.
                    tokenSource.Token.ThrowIfCancellationRequested();
                    setMessage?.Invoke(string.Format(GalsaTraTextStrings.RetrievingFile,
                                                     logSessionInfo.SessionName));

                    // Each progress callback rewrites the whole message: the file line, then
                    // "record X of Y" on a new line.
                    var logSession = await ddLocatorService.GetLogSession(logSessionInfo,
                                                                          tokenSource.Token,
                                                                          (current,
                                                                           total) => setMessage?.Invoke(string.Format(GalsaTraTextStrings.RetrievingFile,
                                                                                                                      logSessionInfo.SessionName)
                                                                                   + string.Format(GalsaTraTextStrings.RecordXofY,
                                                                                                   Environment
                                                                                                       .NewLine,
                                                                                                   current,
                                                                                                   total)))
                                                           .ConfigureAwait(false);

                    // Links the session to the locator row and records whether it came from
                    // auto-sync.
                    var dbLogSession = new DdLogSessionInfo(logSessionInfo)
                    {
                        Selected = true, DeviceId = selectedLocator.Id, DownloadTime = DateTime.UtcNow, IsAutoSync = isAutoSync
                    };
                    setMessage?.Invoke(string.Format(GalsaTraTextStrings.WritingFileToDataBase,
                                                     logSessionInfo.SessionName));
                    // Stamped for each session and saved together with it in the transaction
                    // below.
                    selectedLocator.LastUpdated = DateTime.UtcNow;
                    // One transaction per session, so the locator update, session, header and rows
                    // commit or roll back together.
                    await connection.RunInTransactionAsync(db =>
                    {
                               db.Update(selectedLocator);

                               // The header below takes dbLogSession.Id as set by this insert, so
                               // the order of inserts matters.
                               db.Insert(dbLogSession);
                               var dbLogHeader = new DdLogHeader(logSession.Header)
                               {
                                   LogSessionId = dbLogSession.Id
                               };
                               db.Insert(dbLogHeader);
                               // Every row gets the header's id and is written in one InsertAll.
                               var dbLogRows = new DdLogRow[logSession.Rows.Count];
                               for (var i = 0; i < logSession.Rows.Count; i++)
                               {
                                   dbLogRows[i] = new DdLogRow(logSession.Rows[i])
                                   {
                                       LogHeaderId = dbLogHeader.Id
                                   };
                               }

                               db.InsertAll(dbLogRows);
                           })
                           .ConfigureAwait(false);

                    // Reported only after the commit, so the callback sees persisted sessions
                    // only.
                    newSessionDownloaded?.Invoke(dbLogSession);
                    tokenSource.Token.ThrowIfCancellationRequested();
                }
            }
            finally
            {
                try
                {
                    // Exceptions are swallowed so they neither mask the download's own exception
                    // nor fail a successful download.
                    await ddLocatorService.ExitLogRetrievalMode()
                                          .ConfigureAwait(false);
                }
                catch
                {
                    //Any exception should not affect the outcome
                }
            }
        }
    }
}
