// Stand-in for the DD and Series I cable locators: starts every locator of a data file on 127.0.0.1 and reads release/quit on stdin.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Locators;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: Locators <data file>");
            return 2;
        }

        var stop = new CancellationTokenSource();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };

        var ddLocators = new List<DdLocator>();
        var runs = new List<Task>();
        foreach (var locator in LocatorData.Load(args[0]))
        {
            if (locator is DdLocatorData dd)
            {
                var simulator = new DdLocator(dd);
                ddLocators.Add(simulator);
                runs.Add(simulator.Run(stop.Token));
            }
            else if (locator is SeriesILocatorData seriesI)
            {
                runs.Add(new SeriesILocator(seriesI).Run(stop.Token));
            }
        }

        // Run starts listening before it first awaits, so a locator that cannot start (its port in use, say) has failed by now.
        var failed = runs.FirstOrDefault(run => run.IsFaulted);
        if (failed != null)
        {
            Console.Error.WriteLine($"error: {failed.Exception.InnerException.Message}");
            return 1;
        }

        // stdin runs on its own thread; without a console (stdin at end) the locators keep serving until Ctrl+C.
        _ = Task.Run(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                switch (line.Trim())
                {
                    case "release":
                        if (ddLocators.Sum(d => d.ReleaseHandle()) == 0)
                            Console.WriteLine("release: no DD locator is waiting after AutoSynchRqst");
                        break;
                    case "quit":
                        stop.Cancel();
                        return;
                    case "":
                        break;
                    default:
                        Console.WriteLine("commands: release, quit");
                        break;
                }
            }
        });

        await Task.WhenAll(runs);
        return 0;
    }

    /// <summary>Listens on the 127.0.0.1 port, prints the banner, and serves each connection until the token is cancelled.</summary>
    public static async Task Listen(int port, string banner, Func<TcpClient, Task> serve, CancellationToken token)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine(banner);
        using (token.Register(listener.Stop))
        {
            while (!token.IsCancellationRequested)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(token); }
                catch (Exception) when (token.IsCancellationRequested) { break; }
                _ = serve(client);
            }
        }
    }
}
