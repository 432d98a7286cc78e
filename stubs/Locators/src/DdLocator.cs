// Stand-in for the DD cable locator: serves its log sessions over the framed JSON protocol on a 127.0.0.1 TCP port.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Locators;

/// <summary>
/// Frames are STX, "len(4),session(5),id(3),cmd(3),sub(3),status(3),json,", two hex checksum digits, ETX.
/// Each reply carries the request's session and message id fields.
/// </summary>
public class DdLocator
{
    private const char Stx = (char)0x02, Etx = (char)0x03;
    private const int Success = 0, UnknownCommand = 1, CommandNotAllowed = 2, Eof = 7, InvalidSessionId = 8,
        InvalidChecksum = 9, BadMessageLength = 11, NoSuchModule = 15, NoDataAvailable = 18;
    private const int RowsPerEntry = 32;

    private static int nextSessionId = 4711;

    private readonly DdLocatorData data;
    private readonly List<(string Name, DateTime Start, DdSessionData Session)> sessions;
    private readonly List<Connection> connections = new();

    public DdLocator(DdLocatorData data)
    {
        this.data = data;
        sessions = data.Sessions.Select(s => s.StartTime(true)).Zip(data.Sessions)
            .Select(p => (SessionName(p.First), p.First, p.Second)).OrderBy(s => s.Item2).ToList();
    }

    public Task Run(CancellationToken token) => Program.Listen(data.Port,
        $"{data.Name}: DD locator {data.Mac} listening on 127.0.0.1:{data.Port}, sessions {string.Join(' ', sessions.Select(s => $"{s.Name}({s.Session.Rows.Count})"))}",
        client => Serve(client, token), token);

    /// <summary>Sends the handle-release frame to every connection waiting after AutoSynchRqst.</summary>
    public int ReleaseHandle()
    {
        Connection[] waiting;
        lock (connections) waiting = connections.Where(c => c.AutoSyncMessageId > 0).ToArray();
        foreach (var c in waiting)
        {
            var frame = Frame(c.SessionId ?? 0, c.AutoSyncMessageId, Success, "{\"Mod\":\"Log\",\"Cmd\":\"HandleReleased\"}");
            c.AutoSyncMessageId = 0;
            c.Send(frame);
            Console.WriteLine($"{data.Name}: handle released -> {frame.Trim(Stx, Etx)}");
        }
        return waiting.Length;
    }

    private async Task Serve(TcpClient client, CancellationToken token)
    {
        var connection = new Connection(client);
        lock (connections) connections.Add(connection);
        Console.WriteLine($"{data.Name}: connected");
        try
        {
            var buffer = new byte[4096];
            var frame = new StringBuilder();
            var inFrame = false;
            int n;
            while ((n = await client.GetStream().ReadAsync(buffer, token)) > 0)
            {
                for (var i = 0; i < n; i++)
                {
                    var ch = (char)buffer[i];
                    if (ch == Stx) { frame.Clear(); inFrame = true; }
                    else if (ch == Etx && inFrame)
                    {
                        inFrame = false;
                        var reply = Handle(connection, frame.ToString());
                        if (reply != null) connection.Send(reply);
                    }
                    else if (inFrame) frame.Append(ch);
                }
            }
        }
        catch (Exception ex) when (ex is System.IO.IOException or SocketException or OperationCanceledException) { }
        finally
        {
            lock (connections) connections.Remove(connection);
            client.Dispose();
            Console.WriteLine($"{data.Name}: disconnected");
        }
    }

    private string Handle(Connection c, string frame)
    {
        var parts = frame.Split(',');
        if (parts.Length < 8 || !parts.Take(6).All(p => int.TryParse(p, NumberStyles.None, CultureInfo.InvariantCulture, out _)))
        {
            Console.WriteLine($"{data.Name}: ignored malformed frame {frame}");
            return null;
        }
        int Field(int i) => int.Parse(parts[i], CultureInfo.InvariantCulture);
        var (session, messageId) = (Field(1), Field(2));
        var payload = string.Join(',', parts[6..^1]);
        string Reply(int status, string json = "{}") => Frame(session, messageId, status, json);

        var body = frame[..(frame.LastIndexOf(',') + 1)];
        if (!byte.TryParse(parts[^1], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var sum) || sum != (byte)body.Sum(ch => ch))
            return Log("bad checksum", InvalidChecksum, Reply(InvalidChecksum));
        if (Field(0) != frame.Length)
            return Log("bad length", BadMessageLength, Reply(BadMessageLength));

        JsonElement json;
        try { json = JsonDocument.Parse(payload).RootElement.Clone(); }
        catch (JsonException) { return Log("bad payload", UnknownCommand, Reply(UnknownCommand)); }
        string Str(JsonElement e, string name) => e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out var v) ? v.ToString() : null;
        var (module, command) = (Str(json, "Mod"), Str(json, "Cmd"));

        if (module == "Sec")
        {
            switch (command)
            {
                case "Logoff":
                    c.SessionId = null;
                    c.LogMode = false;
                    return Log(command, Success, Reply(Success));
                case "Logon":
                    if (data.Password != null && Str(json, "Pwd") != data.Password)
                        return Log("Logon refused", Success, Reply(Success));
                    c.SessionId = Interlocked.Increment(ref nextSessionId) % 100000;
                    return Log($"Logon {Str(json, "User")} -> session {c.SessionId}", Success, Reply(Success, $"{{\"Session\":{c.SessionId}}}"));
                default:
                    return Log(command, UnknownCommand, Reply(UnknownCommand));
            }
        }
        if (module != "Log")
            return Log($"module {module}", NoSuchModule, Reply(NoSuchModule));
        if (c.SessionId == null || c.SessionId != session)
            return Log(command, InvalidSessionId, Reply(InvalidSessionId));

        switch (command)
        {
            case "EnterLogRetMode":
                c.LogMode = true;
                return Log(command, Success, Reply(Success));
            case "ExitLogRetMode":
                c.LogMode = false;
                return Log(command, Success, Reply(Success));
            case "AutoSynchRqst":
                c.AutoSyncMessageId = messageId;
                return Log(command + " (type 'release' to release the handle)", Success, Reply(Success));
            case "AutoSynchCancel":
                c.AutoSyncMessageId = 0;
                return Log(command, Success, Reply(Success));
            case "Finalize":
                c.SessionList = null;
                c.LogEntries = null;
                return Log(command, Success, Reply(Success));
        }
        if (!c.LogMode)
            return Log(command + " outside log retrieval mode", CommandNotAllowed, Reply(CommandNotAllowed));

        switch (command)
        {
            case "GetDatesLogged":
                var first = sessions.Count == 0 ? DateTime.UtcNow : sessions[0].Start;
                var last = sessions.Count == 0 ? DateTime.UtcNow : sessions.Max(s => RowTime(s.Start, s.Session, s.Session.Rows.Count - 1));
                return Log(command, Success, Reply(Success, $"{{\"GetDatesLogged\":{{\"StartDate\":{Unix(first)},\"EndDate\":{Unix(last)}}}}}"));
            case "OpenSessionsByDateRange":
                json.TryGetProperty("DateRange", out var range);
                long.TryParse(Str(range, "StartDate"), out var from);
                long.TryParse(Str(range, "EndDate"), out var to);
                c.SessionList = new Queue<string>(sessions.Where(s => Unix(s.Start) >= from && Unix(s.Start) <= to)
                    .Select(s => $"\"{s.Name}\":{s.Session.Rows.Count}"));
                var status = c.SessionList.Count == 0 ? NoDataAvailable : Success;
                return Log($"{command} {c.SessionList.Count} session(s)", status, Reply(status));
            case "NextSessionByDateRange":
                if (c.SessionList == null) return Log(command, CommandNotAllowed, Reply(CommandNotAllowed));
                return c.SessionList.Count == 0
                    ? Log(command, Eof, Reply(Eof))
                    : Log(command, Success, Reply(Success, $"{{\"Data\":{{{c.SessionList.Dequeue()}}}}}"));
            case "OpenLogsBySession":
                var name = Str(json, "SessionId");
                var found = sessions.FirstOrDefault(s => s.Name == name);
                c.LogEntries = found.Session == null ? null : LogEntries(found.Start, found.Session);
                var openStatus = c.LogEntries == null ? NoDataAvailable : Success;
                return Log($"{command} {name}", openStatus, Reply(openStatus));
            case "NextLogEntry":
                if (c.LogEntries == null) return Log(command, CommandNotAllowed, Reply(CommandNotAllowed));
                if (c.LogEntries.Count == 0) return Log(command, Eof, Reply(Eof));
                var (kind, count, base64) = c.LogEntries.Dequeue();
                return Log($"{command} {kind} x{count}", Success,
                    Reply(Success, $"{{\"NextLogEntry\":\"{kind}\",\"NumRecs\":{count},\"Data\":\"{base64}\"}}"));
            default:
                return Log(command, UnknownCommand, Reply(UnknownCommand));
        }
    }

    private string Log(string what, int status, string reply)
    {
        Console.WriteLine($"{data.Name}: {what} -> {status:D3}");
        return reply;
    }

    private static string Frame(int session, int messageId, int status, string payload)
    {
        var body = $"{30 + payload.Length:D4},{session:D5},{messageId:D3},001,000,{status:D3},{payload},";
        return $"{Stx}{body}{(byte)body.Sum(ch => ch):X2}{Etx}";
    }

    /// <summary>Year A=2017, month A-L, day 0-4 = 1-5 and A-Z = 6-31, hour A-X, then mmss.</summary>
    private static string SessionName(DateTime t) =>
        $"{(char)('A' + t.Year - 2017)}{(char)('A' + t.Month - 1)}{(t.Day <= 5 ? (char)('0' + t.Day - 1) : (char)('A' + t.Day - 6))}{(char)('A' + t.Hour)}{t:mmss}";

    private static long Unix(DateTime utc) => new DateTimeOffset(utc).ToUnixTimeSeconds();

    private static DateTime RowTime(DateTime start, DdSessionData s, int index) => start.AddSeconds(Math.Max(index, 0) * s.RowIntervalSeconds);

    /// <summary>The header entry, then the rows in batches, each base64 of the raw bytes.</summary>
    private Queue<(string, int, string)> LogEntries(DateTime start, DdSessionData s)
    {
        var entries = new Queue<(string, int, string)>();
        entries.Enqueue(("LogHdr", 1, Convert.ToBase64String(Header(start, s))));
        for (var i = 0; i < s.Rows.Count; i += RowsPerEntry)
        {
            var batch = s.Rows.Skip(i).Take(RowsPerEntry).Select((r, j) => Row(r, RowTime(start, s, i + j))).ToArray();
            entries.Enqueue(("LogRow", batch.Length, Convert.ToBase64String(batch.SelectMany(b => b).ToArray())));
        }
        return entries;
    }

    /// <summary>The 488-byte little-endian header; strings are Latin-1, NUL-padded.</summary>
    private byte[] Header(DateTime start, DdSessionData s)
    {
        var b = new byte[488];
        BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(0), data.SchemaVersion);
        BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(4), (uint)Unix(DateTime.UtcNow));
        BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(8), (uint)Unix(start));
        BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(12), (uint)s.Rows.Count);
        var due = DateTime.Parse(data.CalibrationDue, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(16), (uint)Unix(due));
        Text(b, 20, 100, data.Email);
        Text(b, 120, 100, data.CompanyUrl);
        Text(b, 220, 100, data.CompanyName);
        Text(b, 320, 50, data.Notes);
        Text(b, 370, 30, data.UserName);
        Text(b, 400, 20, data.Model);
        Text(b, 420, 20, data.CompanyPhone);
        Text(b, 440, 20, data.UserPhone);
        Text(b, 460, 6, data.Serial.Length > 6 ? data.Serial[^6..] : data.Serial);
        Text(b, 466, 19, data.Firmware);
        b[485] = data.TimeOffset;
        b[486] = (byte)(data.MaintenanceReminder ? 1 : 0);
        return b;
    }

    /// <summary>The 56-byte little-endian row.</summary>
    private static byte[] Row(DdRowData r, DateTime time)
    {
        var b = new byte[56];
        BinaryPrimitives.WriteDoubleLittleEndian(b.AsSpan(0), r.Lat);
        BinaryPrimitives.WriteDoubleLittleEndian(b.AsSpan(8), r.Lon);
        BinaryPrimitives.WriteUInt32LittleEndian(b.AsSpan(16), (uint)Unix(time));
        BinaryPrimitives.WriteSingleLittleEndian(b.AsSpan(20), r.Current);
        BinaryPrimitives.WriteSingleLittleEndian(b.AsSpan(24), r.Depth);
        Text(b, 28, 3, r.FaultCode);
        b[31] = r.HealthCheck;
        b[32] = r.Battery;
        b[33] = r.Hazard;
        b[34] = r.Swing;
        b[35] = r.Mode;
        b[36] = r.Frequency;
        b[37] = r.Scale;
        BinaryPrimitives.WriteUInt16LittleEndian(b.AsSpan(38), r.Ssi);
        b[40] = (byte)(r.Overload ? 1 : 0);
        b[41] = r.Unit;
        b[42] = r.DetectionType;
        b[43] = r.GpsState;
        b[44] = r.Satellites;
        b[45] = (byte)r.Poi;
        b[46] = (byte)(r.TriggerRelease ? 1 : 0);
        b[47] = r.CalTest;
        b[48] = r.BluetoothMode;
        b[49] = r.DepthStatus;
        return b;
    }

    private static void Text(byte[] b, int offset, int size, string value)
    {
        value ??= "";
        if (value.Length > size) throw new ArgumentException($"'{value}' is longer than {size} characters");
        Encoding.Latin1.GetBytes(value, b.AsSpan(offset, size));
    }

    private class Connection
    {
        private readonly NetworkStream stream;

        public Connection(TcpClient client) => stream = client.GetStream();

        public int? SessionId { get; set; }
        public bool LogMode { get; set; }
        /// <summary>Message id of the pending AutoSynchRqst; 0 when not waiting for the handle release.</summary>
        public int AutoSyncMessageId { get; set; }
        public Queue<string> SessionList { get; set; }
        public Queue<(string Kind, int Count, string Base64)> LogEntries { get; set; }

        public void Send(string frame)
        {
            var bytes = Encoding.Latin1.GetBytes(frame);
            lock (this)
            {
                try { stream.Write(bytes); }
                catch (Exception ex) when (ex is System.IO.IOException or ObjectDisposedException) { }
            }
        }
    }
}
