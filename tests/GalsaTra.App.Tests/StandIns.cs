using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DxManager;
using Locators;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalsaTra.App.Tests
{
    /// <summary>
    /// The world around the phone: a DD and a Series I locator on free 127.0.0.1 ports (a session two
    /// hours old and one three days old each), the devices file naming them, and the DX Manager server.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        /// <summary>
        /// New ids each run, but fixed for the process, so tests can name these two employees as
        /// upload targets.
        /// </summary>
        public static readonly Guid Carla = Guid.NewGuid(), David = Guid.NewGuid();

        private readonly DdLocatorData dd;
        /// <summary>
        /// Not readonly: a cancelled source cannot be reused, so RestartDd puts a fresh one here
        /// before starting again.
        /// </summary>
        private CancellationTokenSource ddStop = new CancellationTokenSource();
        private readonly CancellationTokenSource stop = new CancellationTokenSource();
        private readonly DxManagerServer server;

        public StandIns()
        {
            dd = new DdLocatorData { Name = "DD-1001", Mac = "00:11:22:33:10:01", Port = FreePort(), Password = "<service-password>", Model = "DD-7" };
            var seriesI = new SeriesILocatorData { Name = "SeriesI-2001", Mac = "00:11:22:33:20:01", Port = FreePort(), Model = "new", ModelName = "175", Firmware = "3.10", UserName = "JOE", Phone = "123" };
            foreach (var age in new[] { TimeSpan.FromHours(2), TimeSpan.FromDays(3) })
            {
                dd.Sessions.Add(new DdSessionData { Start = (DateTime.UtcNow - age).ToString("s") + "Z", Rows = { new(), new(), new() } });
                seriesI.Sessions.Add(new SeriesISessionData { Start = (DateTime.Now - age).ToString("s"), Rows = { new(), new(), new() } });
            }
            StartDd();
            // The task is discarded on purpose; the locator runs until stop is cancelled in
            // Dispose.
            _ = new SeriesILocator(seriesI).Run(stop.Token);
            DevicesFile = Path.Combine(Folder, "devices.txt");
            // One line per locator: name, MAC and port, separated by spaces.
            File.WriteAllLines(DevicesFile, new[] { $"{dd.Name} {dd.Mac} {dd.Port}", $"{seriesI.Name} {seriesI.Mac} {seriesI.Port}" });

            var data = new DxManagerData();
            // Anna is the only person with a password, so she is the account to log in with; Carla
            // and David are employees to upload for.
            data.Users.Add(new DxManagerPerson { ObjectId = Guid.NewGuid(), FirstName = "Anna", LastName = "Field", Email = "anna@example.com", Password = "pw" });
            data.Employees.Add(new DxManagerPerson { ObjectId = Carla, FirstName = "Carla", LastName = "Digger", Email = "carla@example.com" });
            data.Employees.Add(new DxManagerPerson { ObjectId = David, FirstName = "David", LastName = "Trench", Email = "david@example.com" });
            Uploads = Path.Combine(Folder, "uploads");
            server = new DxManagerServer(data, Uploads);
            server.Start();
            Url = server.Url;
        }

        /// <summary>
        /// Property initializers run before the constructor body, so the folder already exists when
        /// DevicesFile and Uploads are built from it.
        /// </summary>
        public string Folder { get; } = Directory.CreateTempSubdirectory().FullName;

        public string DevicesFile { get; }

        public string Uploads { get; }

        public string Url { get; }

        /// <summary>
        /// Replaced on each restart, so a test must read Dd again after RestartDd to reach the
        /// running instance.
        /// </summary>
        public DdLocator Dd { get; private set; }

        /// <summary>Switches the DD locator off (its links drop) and on again.</summary>
        public void RestartDd()
        {
            ddStop.Cancel();
            ddStop = new CancellationTokenSource();
            // Waits 200 ms between cancelling the old locator and starting a new one on the same
            // port from dd.
            Thread.Sleep(200);
            StartDd();
        }

        private void StartDd()
        {
            Dd = new DdLocator(dd);
            _ = Dd.Run(ddStop.Token);
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free loopback port; the listener stops at once and only
            // the number is kept for a locator to use later.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            ddStop.Cancel();
            stop.Cancel();
            server.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
