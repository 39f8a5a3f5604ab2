// Stand-in for the remote archive server (REST API and the older SOAP endpoints), for local runs
// and tests. It listens on 127.0.0.1 and works from the data file beside it, keeping what it
// receives in memory.
using System;
using System.IO;

namespace ZalridexServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            using (Server server = new Server(data))
            {
                server.Start(port);
                Console.WriteLine("ZalridexServer en http://127.0.0.1:" + port + "/ (Ctrl+C para parar)");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
