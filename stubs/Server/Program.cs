// The servers' stand-in for the app (sign-in, store, share, object storage): command-line start.
using System;
using System.IO;
using System.Threading;

namespace Server
{
    public static class Program
    {
        // dotnet run --project stubs/Server -- [--port N] [--data DIR]
        public static int Main(string[] args)
        {
            int port = 5080;
            string data = Path.Combine(AppContext.BaseDirectory, "data");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else { Console.Error.WriteLine("usage: Server [--port N] [--data DIR]"); return 2; }
            }
            if (args.Length % 2 != 0) { Console.Error.WriteLine("usage: Server [--port N] [--data DIR]"); return 2; }

            using var server = new StandInServer(port, data);
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            server.Start();
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
