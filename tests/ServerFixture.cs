using System;
using System.IO;
using System.Net;
using StandIn;

namespace SELNODEX.Tests
{
    /// <summary>
    /// The stand-in tracking server hosted in-process on a free port, on a fresh copy of its data,
    /// with every request (the vendor's fixed hosts too) sent to it as the program's proxy setting does.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly string data = Path.Combine(Path.GetTempPath(), "selnodex-server-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;
        private readonly IWebProxy previousProxy = WebRequest.DefaultWebProxy;

        public ServerFixture()
        {
            string from = Path.Combine(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location), "data");
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(data, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            server = new StandInServer(data);
            server.Start(0);
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", server.Port);
        }

        /// <summary>The server's address as server.txt and the start name it.</summary>
        public string Address => "127.0.0.1:" + server.Port;

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = previousProxy;
            server.Stop();
            try { Directory.Delete(data, true); } catch (IOException) { }
        }
    }
}
