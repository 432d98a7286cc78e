using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Phone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Locators.Bluetooth.Tests
{
    /// <summary>
    /// A DD and a Series I locator stand-in on free 127.0.0.1 ports, each with a session two hours
    /// old and one three days old (three rows each), and the phone's devices file naming them.
    /// </summary>
    public sealed class Nearby : IDisposable
    {
        public const string DdName = "DD-1001", SeriesIName = "SeriesI-2001";

        private readonly CancellationTokenSource stop = new CancellationTokenSource();
        private readonly string devicesFile = Path.GetTempFileName();

        public Nearby()
        {
            var dd = new DdLocatorData { Name = DdName, Mac = "00:11:22:33:10:01", Port = FreePort(), Password = "<service-password>", Model = "DD-7" };
            var seriesI = new SeriesILocatorData { Name = SeriesIName, Mac = "00:11:22:33:20:01", Port = FreePort(), Model = "new", ModelName = "175", Firmware = "3.10",
                UserName = "JOE", Phone = "123" };
            foreach (var age in new[] { TimeSpan.FromHours(2), TimeSpan.FromDays(3) })
            {
                // DD clocks run in UTC, a Series I clock shows local time.
                dd.Sessions.Add(new DdSessionData { Start = (DateTime.UtcNow - age).ToString("s") + "Z", Rows = { new(), new(), new() } });
                seriesI.Sessions.Add(new SeriesISessionData { Start = (DateTime.Now - age).ToString("s"), Rows = { new(), new(), new() } });
            }

            Dd = new DdLocator(dd);
            _ = Dd.Run(stop.Token);
            _ = new SeriesILocator(seriesI).Run(stop.Token);
            File.WriteAllLines(devicesFile, new LocatorData[] { dd, seriesI }.Select(l => $"{l.Name} {l.Mac} {l.Port}"));
            Macs = (dd.Mac, seriesI.Mac);
        }

        public DdLocator Dd { get; }

        public (string Dd, string SeriesI) Macs { get; }

        public string Mac(string name) => name == DdName ? Macs.Dd : Macs.SeriesI;

        /// <summary>A phone whose Bluetooth sees the two locators.</summary>
        public void NewPhone()
        {
            Device.Options = new PhoneOptions { DevicesFile = devicesFile };
            Device.Output = null;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            stop.Cancel();
            File.Delete(devicesFile);
        }
    }
}
