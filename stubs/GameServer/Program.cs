// The game server stand-in's start.
//   --port N [--configure-version V]        serves the bundle files and the routes on http://127.0.0.1:N/ until killed
//   --build-configure SOURCE.json FOLDER   writes Configure.bytes and ConfigureVersion.txt made from SOURCE.json
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "--build-configure")
            {
                ConfigureBuilder.Write(args[1], args[2]);
                Console.WriteLine("wrote Configure.bytes and ConfigureVersion.txt to " + args[2]);
                return 0;
            }
            int port = 0;
            int? configureVersion = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                else if (args[i] == "--configure-version") configureVersion = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                else port = 0;
            }
            if (port <= 0 || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: GameServer --port N [--configure-version V]");
                Console.Error.WriteLine("       GameServer --build-configure SOURCE.json FOLDER");
                return 2;
            }
            using (ManualResetEvent stop = new ManualResetEvent(false))
            using (PosixSignalRegistration sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); }))
            using (PosixSignalRegistration sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); }))
            using (Server server = new Server(port, configureVersion))
            {
                server.Start();
                Console.WriteLine("game server stand-in listening on http://127.0.0.1:" + port + "/");
                stop.WaitOne();
                Console.WriteLine("game server stand-in stopped");
            }
            return 0;
        }
    }
}
