using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Models.SeriesILocator;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download;
using Alrinor.Ct.Common.GalsaTra.Exceptions;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.Ct.Common.GalsaTra.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Services.Download
{
    /// <summary>
    /// Holds the device service and the shared SQLite connection used by the download.
    /// </summary>
    public class SeriesIWorkflowService : ISeriesIWorkflowService, ILocatorWorkflowService
    {
        private readonly ISeriesILocatorService seriesIService;
        private readonly SQLiteAsyncConnection  connection;

        public SeriesIWorkflowService(ISeriesILocatorService seriesIService,
                                      SQLiteAsyncConnection  connection)
        {
            this.seriesIService = seriesIService;
            this.connection     = connection;
        }


        /// <inheritdoc />
        public async Task DownloadAndWriteToDatabase(CancellationTokenSource    tokenSource,
                                                     DxsDevice                  selectedLocator,
                                                     IEnumerable<ILogSessionInfo> existingLogSessionInfos,
                                                     DateTime                   fromDate,
                                                     DateTime                   toDate,
                                                     Action<string>             setMessage        = null,
                                                     Action<ILogSessionInfo>    newSessionDownloaded = null,
                                                     Action<DateTime, DateTime> updateDates       = null)
        {
            setMessage?.Invoke(string.Format(GalsaTraTextStrings.GetLocatorInfo,
                                             selectedLocator.Name));
            tokenSource.Token.ThrowIfCancellationRequested();
            // Leaving log mode first starts from a known device state; it sits outside the try, so
            // a failure here skips the second exit.
            await seriesIService.ExitLogMode()
                                .ConfigureAwait(false);
            tokenSource.Token.ThrowIfCancellationRequested();
            // Read once; its DeviceName becomes UserName on every stored header.
            var userInfo = await seriesIService.GetUserInfo()
                                               .ConfigureAwait(false);

            try
            {
                setMessage?.Invoke(GalsaTraTextStrings.EnteringLogRetrievalMode);
                tokenSource.Token.ThrowIfCancellationRequested();
                var logSessionInfo = await seriesIService.GetLogSessionInfo()
                                                         .ConfigureAwait(false);
                // Sorted newest first, so First and Last below give the newest and oldest session
                // times.
                var logHeaders =
                    (await seriesIService.GetLogHeaders(tokenSource.Token,
                                                        logSessionInfo,
                                                        fromDate,
                                                        toDate,
                                                        (current,
                                                         total) => setMessage?.Invoke(string.Format(GalsaTraTextStrings.RetrievingLogHeader,
                                                                                                    current,
                                                                                                    total)))
                                         .ConfigureAwait(false)).OrderByDescending(h => h.LogSessionTime)
                                                                .ToArray();

                // Only headers returned for the requested range count here.
                if (logHeaders.Length == 0)
                {
                    throw new WorkflowException(string.Format(GalsaTraTextStrings.NoLogsAvailable,
                                                              fromDate.ToLocalTime(),
                                                              toDate.ToLocalTime()),
                                                WorkflowError.NoLogsPresent);
                }

                // For header times T1 < T2 < T3, the descending array is T3, T2, T1, so oldestDate
                // is T1 and newestDate is T3.
                var oldestDate = logHeaders.Last().LogSessionTime;
                var newestDate = logHeaders.First().LogSessionTime;

                ((ILocatorWorkflowService)this).AdjustDates(ref fromDate,
                                                            ref toDate,
                                                            oldestDate,
                                                            newestDate);
                // The caller receives the clamped range.
                updateDates?.Invoke(fromDate,
                                    toDate);

                // The key is the session id padded to four digits plus the local calendar date. Id
                // 7 gives "0007", so "0007" logged on another day counts as new. Stored
                // SessionTime can be the first row's time, so a match needs that to fall on the
                // header's local date.
                var unprocessedLogHeaders = logHeaders.Where(lh =>
                                                                 !existingLogSessionInfos.Select(l => (l.SessionName,
                                                                                                          l.SessionTime
                                                                                                           .ToLocalTime()
                                                                                                           .Date))
                                                                                         .Contains((lh.DeviceSessionId
                                                                                                      .ToString("D4",
                                                                                                                CultureInfo
                                                                                                                    .InvariantCulture),
                                                                                                    lh.LogSessionTime
                                                                                                      .ToLocalTime()
                                                                                                      .Date)))
                                                      .ToArray();

                // Reached when every header in range matches a stored session.
                if (unprocessedLogHeaders.Length == 0)
                {
                    throw new WorkflowException(string.Format(GalsaTraTextStrings.AlreadyDownloaded,
                                                              fromDate.ToLocalTime(),
                                                              toDate.ToLocalTime()),
                                                WorkflowError.NoLogsDownloaded);
                }

                foreach (var logHeader in unprocessedLogHeaders)
                {
                    // Same "D4" format as the key above, so the stored name matches on the next
                    // run.
                    var sessionName = logHeader.DeviceSessionId.ToString("D4",
                                                                         CultureInfo.InvariantCulture);
                    tokenSource.Token.ThrowIfCancellationRequested();
                    setMessage?.Invoke(string.Format(GalsaTraTextStrings.RetrievingFile,
                                                     sessionName));

                    // Rows are fetched per header; the progress text shows the file and "record X
                    // of Y" on a second line.
                    var rows = await seriesIService.GetLogRows(logHeader,
                                                               tokenSource.Token,
                                                               (current,
                                                                total) => setMessage?.Invoke(string.Format(GalsaTraTextStrings.RetrievingFile,
                                                                                                           sessionName)
                                                                        + string.Format(GalsaTraTextStrings.RecordXofY,
                                                                                        Environment.NewLine,
                                                                                        current,
                                                                                        total)))
                                                   .ConfigureAwait(false);

                    // Wraps the header and its rows; the rows feed the session time and the row
                    // inserts below.
                    var logSession = new SeriesILocatorLogSession(logHeader);
                    logSession.Rows.AddRange(rows);

                    // SessionTime is the first row's time, or the header time when there are no
                    // rows; IsAutoSync is not set here.
                    var dbLogSession = new SeriesILogSessionInfo
                    {
                        DeviceId         = selectedLocator.Id,
                        NumberOfRecords  = logHeader.NumberOfRows,
                        Selected         = true,
                        SessionName      = sessionName,
                        SessionTime      = logSession.Rows.FirstOrDefault()?.Time ?? logHeader.LogSessionTime,
                        DownloadTime     = DateTime.UtcNow
                    };

                    // Stamped for each session and saved with it in the transaction.
                    selectedLocator.LastUpdated = DateTime.UtcNow;

                    setMessage?.Invoke(string.Format(GalsaTraTextStrings.WritingFileToDataBase,
                                                     sessionName));

                    // One transaction per session, so the locator update, session, header and rows
                    // commit or roll back together.
                    await connection.RunInTransactionAsync(db =>
                    {
                               db.Update(selectedLocator);
                               db.Insert(dbLogSession);
                               // Firmware and model fall back to an empty string when the device
                               // info is null.
                               var dbLogHeader = new SeriesILogHeader(logHeader)
                               {
                                   LogSessionId    = dbLogSession.Id,
                                   FirmwareVersion = seriesIService.SeriesILocatorDeviceInfo?.FirmwareVersion ?? string.Empty,
                                   ModelName       = seriesIService.SeriesILocatorDeviceInfo?.ModelName       ?? string.Empty,
                                   UserName        = userInfo.DeviceName
                               };
                               db.Insert(dbLogHeader);
                               // Every row gets the header's id, which is set by the insert just
                               // above.
                               var dbLogRows = new SeriesILogRow[logSession.Rows.Count];
                               for (var i = 0; i < logSession.Rows.Count; i++)
                               {
                                   dbLogRows[i] = new SeriesILogRow(logSession.Rows[i])
                                   {
                                       LogHeaderId = dbLogHeader.Id
                                   };
                               }

                               db.InsertAll(dbLogRows);
                           })
                           .ConfigureAwait(false);

                    // Reported only after the commit.
                    newSessionDownloaded?.Invoke(dbLogSession);
                    tokenSource.Token.ThrowIfCancellationRequested();
                }
            }
            finally
            {
                // Not wrapped in a try, so an exception here replaces any exception from the
                // download itself.
                await seriesIService.ExitLogMode()
                                    .ConfigureAwait(false);
            }
        }
    }
}
