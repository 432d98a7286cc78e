// Stand-in for the Android platform (the phone program): starts an app and plays the user from standard input.
using System;

namespace Phone
{
    public static class Program
    {
        const string Usage = "usage: dotnet run --project stubs/Android -- <app assembly> [--storage DIR] [--devices FILE] [--bluetooth on|off|absent] [--bluetooth-enable allow|refuse] "
            + "[--position LAT,LON[,ALT]] [--build manufacturer=..,brand=..,model=..,device=..,sdk=..] [--screen WxH[@density]] [--rotation 0|90|180|270] "
            + "[--network wifi|mobile|none] [--wifi RSSI[,MBPS]] [--mail-apps PKG,..|none] [--package NAME] [--log]";

        public static int Main(string[] args)
        {
            var rest = Device.Options.Parse(args);
            if (rest.Count == 0)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            try
            {
                Device.Start(rest[0]);
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR: " + (e.InnerException ?? e).Message);
                Console.Error.WriteLine(e);
                return 1;
            }
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line);
                if (line == "quit")
                    break;
                try
                {
                    Execute(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("ERROR: " + e.Message);
                }
            }
            Environment.Exit(0); // ends the loaded app's own threads too, as the device ends its process
            return 0;
        }

        static void Execute(string line)
        {
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string arg = parts.Length > 1 ? parts[1] : null;
            switch (parts[0])
            {
                case "screen": Console.Write(Device.Screen()); break;
                case "tap": Device.Tap(Need(arg)); break;
                case "type": Device.Type(Need(arg), parts.Length > 2 ? parts[2] : ""); break;
                case "item": Device.Item(Need(arg), int.Parse(Need(parts.Length > 2 ? parts[2] : null))); break;
                case "date": Device.Date(Need(arg)); break;
                case "button": Device.Button(Need(arg)); break;
                case "back": Device.Back(); break;
                case "wait": Device.Wait(double.Parse(Need(arg), System.Globalization.CultureInfo.InvariantCulture)); break;
                default: throw new PhoneException("unknown command; commands: screen, tap, type, item, date, button, back, wait, quit");
            }
        }

        static string Need(string arg) => arg ?? throw new PhoneException("missing argument");
    }
}
