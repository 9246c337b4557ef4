// Stand-in tracking server, run on its own: server.exe [port [data folder]], by default port 8123
// and the data folder beside the program. It serves until it is stopped.
using System;
using System.IO;
using System.Threading;

namespace StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new StandInServer(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            server.Log = Console.Out;
            server.Start(args.Length > 0 ? int.Parse(args[0]) : 8123);
            Console.WriteLine("Stand-in server on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
