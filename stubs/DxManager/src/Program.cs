// Stand-in for the DX Manager server: command line `<data file> <upload folder> [--port N]`.
using System;
using System.Threading;

namespace DxManager
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: DxManager <data file> <upload folder> [--port N]");
                return 2;
            }

            int port = 0;
            int portIndex = Array.IndexOf(args, "--port");
            if (portIndex >= 0 && portIndex + 1 < args.Length)
            {
                port = int.Parse(args[portIndex + 1]);
            }

            using var server = new DxManagerServer(DxManagerData.Load(args[0]), args[1], port);
            server.Log = Console.WriteLine;
            server.Start();
            Console.WriteLine(server.Url);

            using var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            stop.Wait();
            return 0;
        }
    }
}
