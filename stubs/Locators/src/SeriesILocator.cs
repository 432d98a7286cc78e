// Stand-in for the Series I cable locator: answers the text requests (X, V, U, F, H<id>, R<id>) on a 127.0.0.1 TCP port.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Locators;

/// <summary>
/// Each request is one line ending in "\n"; each reply line ends in "\n". Session ids run
/// First..SpillOver, then 1..Last (the F reply), 3 digits on the old model and 4 on the new.
/// </summary>
public class SeriesILocator
{
    private readonly SeriesILocatorData data;
    private readonly List<(int Id, int Page, DateTime Start, SeriesISessionData Session)> sessions = new();
    private readonly int last, first, spillOver;

    public SeriesILocator(SeriesILocatorData data)
    {
        this.data = data;
        // Memory pages of 256 bytes, filled one session after the other.
        var (page, nextId) = (1, 1);
        var rowLength = data.IsNewModel ? 60 : 39;
        for (var i = 0; i < data.Sessions.Count; i++)
        {
            var s = data.Sessions[i];
            sessions.Add((s.Id ?? nextId++, page, s.StartTime(false), s));
            page += (s.Rows.Count * rowLength + 255) / 256 + 1;
        }
        var ids = sessions.Select(s => s.Id).ToHashSet();
        while (ids.Contains(last + 1)) last++;
        var rest = ids.Where(id => id > last).ToList();
        (first, spillOver) = rest.Count == 0 ? (0, 0) : (rest.Min(), rest.Max());
    }

    public Task Run(CancellationToken token) => Program.Listen(data.Port,
        $"{data.Name}: Series I locator ({data.Model} model) {data.Mac} listening on 127.0.0.1:{data.Port}, sessions {string.Join(' ', sessions.Select(s => $"{s.Id}({s.Session.Rows.Count})"))}",
        client => Serve(client, token), token);

    private async Task Serve(TcpClient client, CancellationToken token)
    {
        Console.WriteLine($"{data.Name}: connected");
        var stream = client.GetStream();
        try
        {
            var buffer = new byte[1024];
            var line = new StringBuilder();
            int n;
            while ((n = await stream.ReadAsync(buffer, token)) > 0)
            {
                for (var i = 0; i < n; i++)
                {
                    if (buffer[i] != '\n') { line.Append((char)buffer[i]); continue; }
                    var reply = Handle(line.ToString().TrimEnd('\r'));
                    line.Clear();
                    if (reply != null) await stream.WriteAsync(Encoding.Latin1.GetBytes(reply), token);
                }
            }
        }
        catch (Exception ex) when (ex is System.IO.IOException or SocketException or OperationCanceledException) { }
        finally
        {
            client.Dispose();
            Console.WriteLine($"{data.Name}: disconnected");
        }
    }

    private string Handle(string request)
    {
        if (request.Length == 0) return null;
        var digits = data.IsNewModel ? "D4" : "D3";
        int.TryParse(request[1..], NumberStyles.None, CultureInfo.InvariantCulture, out var id);
        var session = sessions.FirstOrDefault(s => s.Id == id);
        switch (request[0])
        {
            case 'X':
                return Log(request, "no reply", null);
            case 'V':
                return Log(request, "device info", $"V{data.Firmware},{data.ModelName}\n");
            case 'U':
                return Log(request, "user info", $"i{data.DeviceName ?? data.Name}m{data.UserName}p{data.Phone} \n");
            case 'F':
                return Log(request, "log session info",
                    $"File{last.ToString(digits)}I{first.ToString(digits)}{spillOver.ToString(digits)}E\n");
            case 'H' when session.Session != null:
                return Log(request, $"header, {session.Session.Rows.Count} rows",
                    $"Head{Bytes(id, 2)}I{Bytes(session.Page, 2)}S{Bytes(session.Session.Rows.Count, 3)}L{session.Start:ddMMyy}D\n");
            case 'R' when session.Session != null:
                var rows = session.Session.Rows.Select((r, i) => Row(r, session.Start.AddSeconds(i * session.Session.RowIntervalSeconds)));
                return Log(request, $"{session.Session.Rows.Count} rows", string.Concat(rows));
            default:
                return Log(request, "unknown request or session, no reply", null);
        }
    }

    private string Log(string request, string what, string reply)
    {
        Console.WriteLine($"{data.Name}: {request} -> {what}");
        return reply;
    }

    /// <summary>The number as 3-digit decimal bytes, least significant first: 268 in 2 bytes is "012001".</summary>
    private static string Bytes(int value, int count) =>
        string.Concat(Enumerable.Range(0, count).Select(i => ((value >> (8 * i)) & 0xFF).ToString("D3", CultureInfo.InvariantCulture)));

    /// <summary>"T14:07:09D05/03/21C11E7B8MAS42H0MLD123", plus "+5130.1234-00007.2000" on the new model.</summary>
    private string Row(SeriesIRowData r, DateTime time)
    {
        var depth = r.Depth.HasValue ? r.Depth.Value.ToString("D3", CultureInfo.InvariantCulture) : "---";
        var row = string.Create(CultureInfo.InvariantCulture,
            $"T{time:HH:mm:ss}D{time:dd'/'MM'/'yy}C{r.CalMonths:D2}E{r.Est}B{r.Battery}M{r.Mode}S{r.Signal:D2}H{(r.Hazard ? 1 : 0)}{r.Unit}{r.DetectionType}D{depth}");
        return row + (data.IsNewModel ? Nmea(r.Lat, 2) + Nmea(r.Lon, 3) : "") + "\n";
    }

    /// <summary>Signed degrees then minutes: 51.502 with 2 degree digits is "+5130.1200".</summary>
    private static string Nmea(double value, int degreeDigits)
    {
        var degrees = (int)Math.Abs(value);
        var minutes = (Math.Abs(value) - degrees) * 60;
        return (value < 0 ? "-" : "+") + degrees.ToString("D" + degreeDigits, CultureInfo.InvariantCulture)
            + minutes.ToString("00.0000", CultureInfo.InvariantCulture);
    }
}
