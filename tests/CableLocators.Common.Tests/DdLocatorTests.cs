/*
 * Checks the DD locator protocol and service against a scripted link. Frame builds replies in the
 * device's text framing, and Header and Rows build Base64 binary log data. FakeComm frames each
 * scripted reply with the request's id and session, so DdLocatorMessage parsing runs on every
 * exchange. The service tests cover the command order (Logoff before Logon, Finalize after
 * reading), the session carried after login, status errors, date and binary log parsing, and
 * saving a log session to a file and reading it back.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Locators;
using Alrinor.Ct.CableLocators.Common.Exceptions;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;
using Alrinor.Ct.CableLocators.Common.Services.Locators;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CableLocators.Common.Tests
{
    public class DdLocatorTests
    {
        /// <summary>
        /// The markers that open and close every frame.
        /// </summary>
        private const char Stx = (char)2, Etx = (char)3;

        // A frame as the device writes it: fixed-width fields, payload, comma, 8-bit char sum in hex.
        private static string Frame(int id, int status, string payload, int session = 0)
        {
            // The length field counts every character between the markers. With payload {} the
            // body is 30 characters, and the two checksum digits make 32, which is the 0032 a
            // bad-frame case raises to 0033.
            var body = $"{30 + payload.Length:D4},{session:D5},{id:D3},001,000,{status:D3},{payload},";
            // The checksum adds the character codes of the whole body, including the length field
            // and the trailing comma, and keeps the low byte as two hex digits.
            return $"{Stx}{body}{body.Sum(c => c) & 0xff:X2}{Etx}";
        }

        /// <summary>
        /// Written into the header and rows as Unix seconds, so parsed times can be compared with
        /// it exactly.
        /// </summary>
        private static readonly DateTime SessionTime = new(2021, 3, 5, 14, 7, 0, DateTimeKind.Utc);

        /// <summary>
        /// Builds a 488-byte header as Base64 for the Data field. The session time in Unix seconds
        /// is little-endian at offset 8 and the rows argument at 12. The user name is Latin-1 at
        /// 370, so the non-ASCII letter must come back intact, and the serial number is at 460.
        /// </summary>
        private static string Header(uint rows)
        {
            var b = new byte[488];
            BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(0), 2);
            BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(8), (uint)(SessionTime - DateTime.UnixEpoch).TotalSeconds);
            BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(12), rows);
            Encoding.Latin1.GetBytes("Jürgen").CopyTo(b, 370);
            Encoding.Latin1.GetBytes("123456").CopyTo(b, 460);
            b[485] = 0x0E;
            return Convert.ToBase64String(b);
        }

        /// <summary>
        /// Builds one 56-byte little-endian record per depth. Each record has a latitude double at
        /// 0, the time at 16, the depth as a float at 24, the ASCII fault code at 28 and the
        /// detection mode byte at 35. The time is SessionTime plus the record's index, so records
        /// are one second apart.
        /// </summary>
        private static string Rows(params double[] depths)
        {
            var b = new byte[56 * depths.Length];
            for (var i = 0; i < depths.Length; i++)
            {
                var r = b.AsSpan(56 * i);
                BinaryPrimitives.WriteDoubleLittleEndian(r, 51.5);
                BinaryPrimitives.WriteUInt32LittleEndian(r.Slice(16), (uint)(SessionTime - DateTime.UnixEpoch).TotalSeconds + (uint)i);
                BinaryPrimitives.WriteSingleLittleEndian(r.Slice(24), (float)depths[i]);
                Encoding.ASCII.GetBytes("E42").CopyTo(r.Slice(28));
                r[35] = (byte)DdLocatorDetectionMode.Sonde;
            }
            return Convert.ToBase64String(b);
        }

        /// <summary>
        /// Records each request's Cmd and session id, then frames the next scripted reply with the
        /// request's message id and session and parses it back. Dequeue throws once the replies run
        /// out, so a service that sends more commands than a test scripts fails.
        /// </summary>
        private class FakeComm : IDdLocatorCommunicationService
        {
            private readonly Queue<(DdLocatorStatus Status, string PayLoad)> replies;
            public readonly List<string> Sent = new();
            public readonly List<int> Sessions = new();

            public FakeComm(params (DdLocatorStatus, string)[] replies) => this.replies = new(replies);

            public Task<DdLocatorMessage> SendAndWait(DdLocatorMessage request, int timeoutMilliseconds = 5000)
            {
                Sent.Add(request.JsonPayLoad["Cmd"].Value<string>());
                Sessions.Add(request.SessionId);
                var (status, payLoad) = replies.Dequeue();
                return Task.FromResult(DdLocatorMessage.Parse(Frame(request.MessageId, (int)status, payLoad, request.SessionId), request.MessageId));
            }
        }

        /// <summary>
        /// Scripted replies with an empty object payload that differ only in status.
        /// </summary>
        private static readonly (DdLocatorStatus, string) Ok = (DdLocatorStatus.Success, "{}");
        private static readonly (DdLocatorStatus, string) Eof = (DdLocatorStatus.Eof, "{}");
        private static readonly (DdLocatorStatus, string) NoData = (DdLocatorStatus.NoDataAvailable, "{}");

        [Fact]
        public void Message_BuildsFrameAndParsesReplyWithItsOwnId()
        {
            var payLoad = "{\"Mod\":\"Sec\",\"Cmd\":\"Logoff\"}";
            var message = new DdLocatorMessage(payLoad, 4711);
            // A request's frame must follow the helper's layout, with status 0 and the given
            // session.
            Assert.Equal(Frame(message.MessageId, 0, payLoad, 4711), message.FullMessage);

            // A reply parsed without an expected id keeps the id it carries.
            var reply = DdLocatorMessage.Parse($"{Stx}0046,00000,124,001,000,000,{{\"Session\":4711}},5D{Etx}");
            Assert.Equal(124, reply.MessageId);
            Assert.Equal(4711, reply.JsonPayLoad["Session"].Value<int>());
        }

        /// <summary>
        /// Each frame is parsed expecting id 5. Changing the payload after the checksum was
        /// computed, or raising the length field, gives DdLocatorException, and so does an error
        /// status. A fragment without markers and a frame with id 6 give InvalidDataException.
        /// </summary>
        public static IEnumerable<object[]> BadFrames => new[]
        {
            new object[] { Frame(5, 0, "{}").Replace(",{},", ",{ },"), typeof(DdLocatorException) }, // checksum
            new object[] { Frame(5, 0, "{}").Replace("0032,", "0033,"), typeof(DdLocatorException) }, // length
            new object[] { Frame(5, (int)DdLocatorStatus.InvalidSessionId, "{}"), typeof(DdLocatorException) },
            new object[] { "0032,00000,005,001", typeof(InvalidDataException) },
            new object[] { Frame(6, 0, "{}"), typeof(InvalidDataException) }, // not the id expected
        };

        [Theory, MemberData(nameof(BadFrames))]
        public void Message_RejectsBadFrames(string frame, Type exceptionType)
        {
            Assert.Throws(exceptionType, () => DdLocatorMessage.Parse(frame, 5));
        }

        [Fact]
        public async Task Login_LogsOffFirstAndSendsLaterCommandsInTheSession()
        {
            var comm = new FakeComm(Ok, (DdLocatorStatus.Success, "{\"Session\":4711}"), Ok);
            var service = new DdLocatorService(comm);

            // Login sends Logoff and then Logon, both in session 0, and returns the Session from
            // the Logon reply. The next command carries 4711. A password containing a quote is
            // accepted.
            Assert.Equal(4711, await service.Login("Service", "pw\"x"));
            await service.EnterLogRetrievalMode();

            Assert.Equal(new[] { "Logoff", "Logon", "EnterLogRetMode" }, comm.Sent);
            Assert.Equal(new[] { 0, 0, 4711 }, comm.Sessions);
            // A Logon reply without a Session must give InvalidCredentialException.
            await Assert.ThrowsAsync<InvalidCredentialException>(() => new DdLocatorService(new FakeComm(Ok, Ok)).Login("a", "b"));
        }

        [Fact]
        public async Task ErrorStatus_IsThrownWithItsStatus()
        {
            var service = new DdLocatorService(new FakeComm((DdLocatorStatus.CommandNotAllowed, "{}")));
            var ex = await Assert.ThrowsAsync<DdLocatorException>(() => service.EnterAutoSyncMode());
            // A non-success status comes back as DdLocatorException carrying that status.
            Assert.Equal(DdLocatorStatus.CommandNotAllowed, ex.Status);
        }

        [Fact]
        public async Task GetDatesLogged_ReadsUnixDates()
        {
            var service = new DdLocatorService(new FakeComm(
                (DdLocatorStatus.Success, "{\"GetDatesLogged\":{\"StartDate\":1614902400,\"EndDate\":1614988800}}"),
                (DdLocatorStatus.Success, "{\"GetDatesLogged\":{\"StartDate\":1614902400}}")));

            // 1614902400 is 2021-03-05 00:00 UTC, and the end date is 86400 seconds (one day)
            // later. The second reply has no EndDate and must give InvalidDataException.
            var (start, end) = await service.GetDatesLogged();
            Assert.Equal(new DateTime(2021, 3, 5, 0, 0, 0, DateTimeKind.Utc), start);
            Assert.Equal(new DateTime(2021, 3, 6, 0, 0, 0, DateTimeKind.Utc), end);
            await Assert.ThrowsAsync<InvalidDataException>(() => service.GetDatesLogged());
        }

        [Fact]
        public async Task GetLogSessionInfos_ReadsUntilEofThenFinalizes()
        {
            var comm = new FakeComm(Ok, (DdLocatorStatus.Success, "{\"Data\":{\"EC4O0700\":12}}"),
                (DdLocatorStatus.Eof, "{\"Data\":{\"EC4O0800\":3}}"), Ok);

            // Replies are read until Eof, and the entry in the Eof reply is kept, so two sessions
            // come back. Finalize follows the last read.
            var sessions = (await new DdLocatorService(comm).GetLogSessionInfosForDateRange(SessionTime, SessionTime)).ToArray();

            Assert.Equal(new[] { "EC4O0700", "EC4O0800" }, sessions.Select(s => s.SessionName));
            Assert.Equal(SessionTime, sessions[0].SessionTime);
            Assert.Equal(new[] { "OpenSessionsByDateRange", "NextSessionByDateRange", "NextSessionByDateRange", "Finalize" }, comm.Sent);

            // NoData on the opening command gives an empty result with only that command sent, so
            // no Finalize is sent.
            var none = new FakeComm(NoData);
            Assert.Empty(await new DdLocatorService(none).GetLogSessionInfosForDateRange(SessionTime, SessionTime));
            Assert.Single(none.Sent);
        }

        [Fact]
        public async Task GetLogSession_ReadsHeaderAndRowsWithProgress()
        {
            var comm = new FakeComm(Ok,
                (DdLocatorStatus.Success, $"{{\"NextLogEntry\":\"LogHdr\",\"NumRecs\":1,\"Data\":\"{Header(3)}\"}}"),
                (DdLocatorStatus.Success, $"{{\"NextLogEntry\":\"LogRow\",\"NumRecs\":2,\"Data\":\"{Rows(1.5, 2.5)}\"}}"),
                (DdLocatorStatus.Success, $"{{\"NextLogEntry\":\"LogRow\",\"NumRecs\":1,\"Data\":\"{Rows(3.5)}\"}}"),
                Eof, Ok);
            var progress = new List<(int, int)>();

            // The info gives three rows. Progress is reported after each batch of rows with the
            // running count and that total, and not after the header.
            var session = await new DdLocatorService(comm).GetLogSession(new DdLocatorLogSessionInfo("EC4O0700", 3),
                CancellationToken.None, (done, total) => progress.Add((done, total)));

            Assert.Equal(SessionTime, session.Header.LogSessionTime);
            Assert.Equal("Jürgen", session.Header.UserName);
            Assert.Equal("123456", session.Header.SerialNumber);
            Assert.Equal(new[] { 1.5f, 2.5f, 3.5f }, session.Rows.Select(r => r.Depth));
            Assert.Equal(SessionTime.AddSeconds(1), session.Rows[1].Time);
            Assert.Equal("E42", session.Rows[2].FaultCode);
            Assert.Equal(DdLocatorDetectionMode.Sonde, session.Rows[0].DetectionMode);
            Assert.Equal(51.5, session.Rows[0].LatitudeDegrees);
            Assert.Equal(new[] { (2, 3), (3, 3) }, progress);
            Assert.Equal("Finalize", comm.Sent.Last());
        }

        /// <summary>
        /// Each case ends with an Ok for Finalize. NoData at the start, or Eof before any header,
        /// gives DdLocatorException. A row before the header, or a header followed straight by Eof
        /// when one row is expected, gives InvalidDataException.
        /// </summary>
        public static IEnumerable<object[]> BrokenSessions => new[]
        {
            new object[] { typeof(DdLocatorException), new[] { NoData, Ok } },
            new object[] { typeof(DdLocatorException), new[] { Ok, Eof, Ok } },
            new object[] { typeof(InvalidDataException), new[] { Ok, (DdLocatorStatus.Success, $"{{\"NextLogEntry\":\"LogRow\",\"NumRecs\":1,\"Data\":\"{Rows(1)}\"}}"), Ok } },
            new object[] { typeof(InvalidDataException), new[] { Ok, (DdLocatorStatus.Success, $"{{\"NextLogEntry\":\"LogHdr\",\"NumRecs\":1,\"Data\":\"{Header(2)}\"}}"), Eof, Ok } },
        };

        [Theory, MemberData(nameof(BrokenSessions))]
        public async Task GetLogSession_RejectsBrokenSessionsAndStillFinalizes(Type exceptionType, (DdLocatorStatus, string)[] replies)
        {
            var comm = new FakeComm(replies);
            var ex = await Assert.ThrowsAnyAsync<Exception>(() =>
                new DdLocatorService(comm).GetLogSession(new DdLocatorLogSessionInfo("EC4O0700", 1), CancellationToken.None));
            Assert.IsType(exceptionType, ex);
            // Finalize is still sent after each failure.
            Assert.Equal("Finalize", comm.Sent.Last());
        }

        [Fact]
        public async Task LogSessionFile_RoundTripsAndIsClosedAfterReading()
        {
            var session = new DdLocatorLogSession(DdLocatorLogHeader.FromBase64(Header(2)));
            session.Rows.Add(DdLocatorLogRow.FromBase64(Rows(4), 1)[0]);
            session.Rows.Add(DdLocatorLogRow.FromBase64(Rows(5), 1)[0]);
            var path = Path.GetTempFileName();
            try
            {
                await session.SerializeAsync(path);
                var read = await DdLocatorLogSession.DeserializeAsync(path);

                Assert.Equal(new[] { 4f, 5f }, read.Rows.Select(r => r.Depth));
                // Opening with FileShare.None fails if serializing or deserializing left the file
                // open.
                using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
