// Stand-in for the I/O modules (devices) the program talks to, used for runs and tests.
// Usage: DeviceStandIn.exe [--search ADDRESS]   (ADDRESS must be 127.0.0.x; default 127.0.0.1)
// Runs until a line "quit" is read or the process is ended (Ctrl+C, kill).
using System;
using System.Threading;

namespace DeviceStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string search = "127.0.0.1";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--search" && i + 1 < args.Length) search = args[++i];
                else { Console.Error.WriteLine("usage: DeviceStandIn.exe [--search ADDRESS]"); return 2; }
            }
            using (var standIn = new StandIn(search))
            {
                try { standIn.Start(); }
                catch (Exception ex) { Console.Error.WriteLine("stand-in: " + ex.Message); return 1; }
                Console.CancelKeyPress += (s, e) => { standIn.Stop(); Environment.Exit(0); };
                foreach (var m in standIn.Modules) Console.WriteLine($"{m.Name} {m.IP}");
                Console.WriteLine("ready");
                Console.Out.Flush();
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    if (line.Trim() == "quit") return 0;
                Thread.Sleep(Timeout.Infinite); // stdin closed or not interactive: run until killed
                return 0;
            }
        }
    }
}
