/*
 * Drives a cable locator through a JSON command protocol. Every operation builds a JSON command
 * string and wraps it, with the current session number, in a DdLocatorMessage. It then sends the
 * message through the injected communication service and reads Status and JsonPayLoad from the
 * reply. Login stores the session number that the device returns, and Logout clears it. Log reads
 * open a query by date range or by session name, then request entries until the reply status is
 * Eof, and send Finalize from a finally block. Two static helpers copy single-byte strings out of
 * and into fixed-size native buffers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Exceptions;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Localization;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alrinor.Ct.CableLocators.Common.Services.Locators
{
    public class DdLocatorService : IDdLocatorService
    {
        /// <summary>
        /// Sole transport: every request, including the null one from WaitForHandleRelease, is
        /// passed to SendAndWait on this service.
        /// </summary>
        private readonly IDdLocatorCommunicationService commService;

        public DdLocatorService(IDdLocatorCommunicationService commService)
        {
            this.commService = commService;
        }

        /// <summary>
        /// Holds the number from the Logon reply's "Session" field. It is null before login and
        /// after Logout, and GetResponseForPayload sends it as 0 while null.
        /// </summary>
        public int? SessionId
        {
            get;
            private set;
        }

        /// <summary>
        /// Extract a string from a pointer to a fixed memory region (received from the cable locator)
        /// Fastest implementation with Span instead of fixed memory operations
        /// </summary>
        /// <param name="szChar">The pointer to the fixed memory region</param>
        /// <param name="size">Size of the fixed memory region</param>
        /// <returns>The string representation of the fixed memory reagion</returns>
        unsafe public static string GetStringFromDdLocatorPointer(byte* szChar, int size)
        {

            // The caller must guarantee that size bytes are readable at szChar, because the span
            // does no bounds checking against native memory.
            ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(szChar, size);

            StringBuilder builder = new StringBuilder(size);

            // Copying stops at the first NUL byte or after size bytes, whichever comes first. Each
            // byte maps straight to the char with the same code, so 0xE9 becomes U+00E9. Example:
            // bytes 'A','B',0,'C' with size 4 give "AB".
            for (int i = 0; i < size && span[i] != '\0'; i++)
                builder.Append((char)span[i]);

            return builder.ToString();
        }

        /// <summary>
        /// Put a string to a pointer to a fixed memory region (used to send data to the cable locator)
        /// Fastest implementation with Span instead of fixed memory operations
        /// </summary>
        /// <param name="szChar">pointer to the fixed memory region</param>
        /// <param name="size">Size of the fixed memory region</param>
        /// <param name="value">The string value to put into the fixed memory region</param>
        unsafe public static void PutStringToDdLocatorPointer(byte* szChar, int size, string value)
        {
            // The caller must guarantee that size bytes are writable at szChar.
            Span<byte> span = new Span<byte>(szChar, size);

            // The length is checked before the loop writes anything. A string exactly size
            // characters long is accepted and leaves no terminating NUL.
            if (value.Length > size)
                throw new ArgumentException(CableLocatorTextStrings.StringTooLong, nameof(value));

            // Every position in the buffer is written: string characters first, then NUL padding.
            // Example: size 5 and "Hi" give 'H','i',0,0,0. A character above 255 throws, because
            // it cannot fit in one byte.
            for (int i = 0; i < size; i++)
                span[i] = i < value.Length ?
                    value[i] <= 255 ? (byte)value[i] :
                      throw new ArgumentException(CableLocatorTextStrings.MustBeIso8859Charset)
                    : (byte)'\0';
        }

        public async Task<int> Login(string userName, string passWord)
        {
            // Logout sends Logoff with the current session (0 if none) and sets SessionId to null,
            // so a Logon reply without a session leaves SessionId null.
            await Logout().ConfigureAwait(false);

            // Both credentials are escaped so that quotes or backslashes in them cannot break the
            // JSON. For example, a"b is sent as a\"b.
            var response = await GetResponseForPayload(
                $"{{\"Mod\":\"Sec\",\"Cmd\":\"Logon\",\"User\":\"{EscapeJsonString(userName)}\",\"Pwd\":\"{EscapeJsonString(passWord)}\"}}")
                  .ConfigureAwait(false);
            // A reply without a "Session" key yields null rather than throwing.
            SessionId = response.JsonPayLoad["Session"]?.Value<int>();

            return SessionId ?? throw new InvalidCredentialException(CableLocatorTextStrings.LoginFailed);
        }

        private static string EscapeJsonString(string? value)
        {
            // A null credential is sent as an empty JSON string.
            if (value == null)
                return string.Empty;

            // JsonConvert.ToString returns a quoted JSON literal, such as "a\"b" for a"b, and the
            // Substring strips the outer quotes so the text can be embedded inside an existing
            // string.
            var quoted = JsonConvert.ToString(value);
            return quoted.Substring(1, quoted.Length - 2);
        }

        public async Task Logout()
        {
            await GetResponseForPayload("{\"Mod\":\"Sec\",\"Cmd\":\"Logoff\"}")
               .ConfigureAwait(false);

            // SessionId is cleared only after the Logoff reply arrives, so the Logoff itself still
            // carries the old session number.
            SessionId = null;
        }

        public async Task EnterLogRetrievalMode()
        {
            await GetResponseForPayload("{\"Mod\":\"Log\",\"Cmd\":\"EnterLogRetMode\"}")
               .ConfigureAwait(false);
        }

        public async Task ExitLogRetrievalMode()
        {
            await GetResponseForPayload("{\"Mod\":\"Log\",\"Cmd\":\"ExitLogRetMode\"}")
               .ConfigureAwait(false);
        }

        public async Task EnterAutoSyncMode()
        {
            await GetResponseForPayload("{\"Mod\":\"Log\",\"Cmd\":\"AutoSynchRqst\"}")
               .ConfigureAwait(false);
        }

        public async Task WaitForHandleRelease()
        {
            // Passes null instead of a built message, so no payload or session number is sent, and
            // the reply is discarded.
            await commService.SendAndWait(null).ConfigureAwait(false);
        }

        public async Task ExitAutoSyncMode()
        {
            await GetResponseForPayload("{\"Mod\":\"Log\",\"Cmd\":\"AutoSynchCancel\"}")
               .ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the datewise range of the logs present in the DDLocator.
        /// Throws if the start or end date cannot be read from the DDLocator.
        /// </summary>
        /// <returns>The start date and end date of the logs.</returns>
        public async Task<(DateTime StartDate, DateTime EndDate)> GetDatesLogged()
        {
            var response = await GetResponseForPayload("{\"Mod\":\"Log\",\"Cmd\":\"GetDatesLogged\"}").ConfigureAwait(false);

            var datesLogged = response.JsonPayLoad["GetDatesLogged"];
            // Dates arrive as Unix seconds in int fields. A missing GetDatesLogged object, or a
            // missing field in it, yields null instead of throwing.
            DateTime? startDate = datesLogged?["StartDate"]?.Value<int>().FromUnixUtc();
            DateTime? endDate = datesLogged?["EndDate"]?.Value<int>().FromUnixUtc();

            // If either date is missing, the method throws; otherwise it returns both dates.
            return !startDate.HasValue || !endDate.HasValue ?
                throw new System.IO.InvalidDataException(CableLocatorTextStrings.CouldNotGetStartAndEndDate)
                : (startDate.Value, endDate.Value);
        }

        public async Task<IEnumerable<DdLocatorLogSessionInfo>> GetLogSessionInfosForDateRange(DateTime startDate, DateTime endDate)
        {
            var openStatus = await OpenSessionsByDateRange(startDate, endDate).ConfigureAwait(false);
            // When the device reports no data, the method returns an empty sequence without
            // reading sessions and without sending Finalize.
            if (openStatus == DdLocatorStatus.NoDataAvailable)
                return Array.Empty<DdLocatorLogSessionInfo>();

            try
            {
                // Awaiting inside the try makes Finalize run only after every session page has
                // been read, and also when reading throws.
                return await GetLogSessions().ConfigureAwait(false);
            }
            finally
            {
                await FinalizeDdLocatorOperation().ConfigureAwait(false);
            }
        }

        public async Task<DdLocatorLogHeader> GetHeader(DdLocatorLogSessionInfo logSessionInfo)
        {
            // The status is checked inside the try block, so Finalize is sent even when the query
            // reports no data.
            var status = await OpenLogQuery(logSessionInfo).ConfigureAwait(false);

            try
            {
                if (status == DdLocatorStatus.NoDataAvailable)
                    throw new DdLocatorException(status);

                var response = await GetNextLogEntry().ConfigureAwait(false);
                var (logType, numberOfRecord, endOfLog) = GetLogInfo(response);
                // The first entry must be a single header record. Eof, a row, or a record count
                // other than 1 is rejected.
                if (endOfLog || numberOfRecord != 1 || logType != DdLocatorLogType.Header)
                    throw new System.IO.InvalidDataException("The cable locator did not return a log session header");

                // A missing Data field passes an empty string to FromBase64.
                return DdLocatorLogHeader.FromBase64(response.JsonPayLoad["Data"]?.Value<string>()
                  ?? string.Empty);
            }
            finally
            {
                await FinalizeDdLocatorOperation().ConfigureAwait(false);
            }
        }

        public async Task<DdLocatorLogHeader> GetLatestHeader(IEnumerable<DdLocatorLogSessionInfo> logSessionInfos)
        {
            // Takes the log session whose SessionName sorts highest under the default string
            // ordering. An empty input throws before any request is sent to the device.
            var logSessionInfo = logSessionInfos
              .AsParallel()
              .OrderByDescending(i => i.SessionName)
              .FirstOrDefault()
              ?? throw new ArgumentException("You cannot provide an empty list", nameof(logSessionInfos));

            return await GetHeader(logSessionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the cable locator session by retrieving all the rows of the provided cable locator log session.
        /// </summary>
        /// <param name="logSessionInfo">The log session to retrieve</param>
        /// <param name="token">Token to cancel the retrieval</param>
        /// <param name="progressCallBack">Called with the number of rows received and the total number of rows</param>
        /// <returns>The log session with its header and rows</returns>
        public async Task<DdLocatorLogSession> GetLogSession(DdLocatorLogSessionInfo logSessionInfo, CancellationToken token,
          Action<int, int>? progressCallBack = null)
        {
            var status = await OpenLogQuery(logSessionInfo).ConfigureAwait(false);

            try
            {
                if (status == DdLocatorStatus.NoDataAvailable)
                    throw new DdLocatorException(status);

                DdLocatorLogSession? logSession = null;

                while (true)
                {
                    // Cancellation is checked before each entry request. Throwing here still
                    // passes through the finally block, so Finalize is sent.
                    token.ThrowIfCancellationRequested();

                    var response = await GetNextLogEntry().ConfigureAwait(false);
                    var (logType, numberOfRecord, endOfLog) = GetLogInfo(response);
                    if (endOfLog)
                        break;

                    // Entries of unrecognised type are skipped, as are replies without a
                    // NextLogEntry field, which GetLogInfo reports as None with 0 records.
                    if (logType == DdLocatorLogType.Unknown || numberOfRecord <= 0)
                        continue;

                    switch (logType)
                    {
                        case DdLocatorLogType.Header:
                            // Only one header is allowed, and it must hold exactly one record.
                            if (numberOfRecord != 1 || logSession != null)
                                throw new System.IO.InvalidDataException("More than one cable locator log header received");

                            logSession = new DdLocatorLogSession(DdLocatorLogHeader.FromBase64(
                                response.JsonPayLoad["Data"]?.Value<string>() ?? string.Empty));
                            break;
                        case DdLocatorLogType.Row:
                            if (logSession == null)
                                throw new System.IO.InvalidDataException("Cable locator log received before header");

                            // One entry can carry several rows, and numberOfRecord tells
                            // FromBase64 how many to decode from the Base64 data.
                            logSession.Rows.AddRange(DdLocatorLogRow.FromBase64(response.JsonPayLoad["Data"]?.Value<string>() ?? string.Empty, numberOfRecord));

                            // Reports rows received so far against the header's NumberOfRows.
                            // Example: three entries of 50 rows for a 150-row header report
                            // 50/150, 100/150 and 150/150.
                            progressCallBack?.Invoke(logSession.Rows.Count, (int)logSession.Header.NumberOfRows);

                            break;
                    }
                }

                // A stream that ends without a header throws DdLocatorException with
                // NoDataAvailable. A row count that differs from the header's NumberOfRows throws
                // InvalidDataException.
                return logSession == null
                    ? throw new DdLocatorException(DdLocatorStatus.NoDataAvailable)
                    : logSession.Header.NumberOfRows != logSession.Rows.Count ?
                    throw new System.IO.InvalidDataException("The number of log rows does not match the header")
                    : logSession;
            }
            finally
            {
                await FinalizeDdLocatorOperation().ConfigureAwait(false);
            }
        }

        private async Task<DdLocatorStatus> OpenLogQuery(DdLocatorLogSessionInfo logSessionInfo)
        {
            // The session name is placed as a JSON string value, and the returned status tells
            // callers whether the device has data for it.
            var response = await GetResponseForPayload($"{{\"Mod\":\"Log\",\"Cmd\":\"OpenLogsBySession\",\"SessionId\":\"{logSessionInfo.SessionName}\"}}")
             .ConfigureAwait(false);
            return response.Status;
        }

        private async Task<DdLocatorMessage> GetNextLogEntry()
        {
            return await GetResponseForPayload("{\"Mod\":\"Log\",\"Cmd\":\"NextLogEntry\"}")
                  .ConfigureAwait(false);
        }

        private static (DdLocatorLogType logType, int numberOfRecord, bool eof) GetLogInfo(DdLocatorMessage response)
        {
            // An Eof status takes priority over the payload. A missing NextLogEntry gives None
            // with 0 records, and a missing NumRecs also gives 0.
            return response.Status == DdLocatorStatus.Eof ? (DdLocatorLogType.None, 0, true)
                : response.JsonPayLoad["NextLogEntry"] is not JToken nextLogEntry
                ? (DdLocatorLogType.None, 0, false)
                : ((nextLogEntry.Value<string>() ?? string.Empty) switch
                {
                    "LogHdr" => DdLocatorLogType.Header,
                    "LogRow" => DdLocatorLogType.Row,
                    _ => DdLocatorLogType.Unknown
                }, response.JsonPayLoad["NumRecs"]?.Value<int>() ?? 0, false);
        }

        private async Task<IEnumerable<DdLocatorLogSessionInfo>> GetLogSessions()
        {
            var result = new List<DdLocatorLogSessionInfo>();

            DdLocatorMessage response;
            // The do-while sends at least one request. Data in the reply that carries Eof is still
            // added, because it is read before the loop condition is tested.
            do
            {
                response = await GetResponseForPayload("{\"Mod\":\"Log\",\"Cmd\":\"NextSessionByDateRange\"}").ConfigureAwait(false);

                // Each property of the Data object is one session: its name is the session name
                // and its value is read as an int.
                var props = response.JsonPayLoad["Data"]?.Value<JObject>()?.Properties();
                if (props != null)
                    result.AddRange(props.Select(p => new DdLocatorLogSessionInfo(p.Name, p.Value.Value<int>())));

            } while (response.Status != DdLocatorStatus.Eof);

            return result;
        }

        private async Task<DdLocatorStatus> OpenSessionsByDateRange(DateTime startDate, DateTime endDate)
        {
            // Both bounds are converted to UTC and then to whole Unix seconds before being placed
            // in the command.
            var start = startDate.ToUniversalTime().ToUnixUtc<int>();
            var end = endDate.ToUniversalTime().ToUnixUtc<int>();

            var response = await GetResponseForPayload(
                $"{{\"Mod\":\"Log\",\"Cmd\":\"OpenSessionsByDateRange\",\"DateRange\":{{\"StartDate\":{start},\"EndDate\":{end}}}}}")
              .ConfigureAwait(false);

            return response.Status;
        }

        private async Task FinalizeDdLocatorOperation()
        {
            await GetResponseForPayload("{\"Mod\":\"Log\",\"Cmd\":\"Finalize\"}").ConfigureAwait(false);
        }

        private async Task<DdLocatorMessage> GetResponseForPayload(string payload)
        {
            // The session number goes into every message, with 0 standing in when no login is
            // active.
            var command = new DdLocatorMessage(payload, SessionId ?? 0);
            return await commService
              .SendAndWait(command)
              .ConfigureAwait(false);
        }
    }
}
