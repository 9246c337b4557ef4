// Stand-in for the tracking server and the vendor's web services, which are not reachable here:
// a small HTTP server bound to 127.0.0.1 that answers by host and path. data/hosts.txt names the
// site (a folder of data/) that answers each host; a site's endpoints are in Endpoints.cs, and any
// other file under data/<site>/ is served as it stands. Proxy-form requests
// ("GET http://host/path HTTP/1.1") are taken too, so the program reaches the fixed vendor hosts
// through http_proxy. Unknown hosts and paths get a 404. Each connection carries one request:
// Mono reads a proxy's Proxy-Connection, not Connection, before it reuses a socket.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIn
{
    public class StandInServer
    {
        private readonly string dataDir;
        private readonly Endpoints endpoints;
        private TcpListener listener;

        /// <summary>Where each request line is written, when set.</summary>
        public TextWriter Log;

        /// <summary>The port listened on (the one the system chose when Start was given 0).</summary>
        public int Port { get; private set; }

        public StandInServer(string dataDir)
        {
            this.dataDir = Path.GetFullPath(dataDir);
            endpoints = new Endpoints(this.dataDir);
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    string head = ReadHead(stream);
                    if (head == null) return;
                    string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string[] request = lines[0].Split(' ');
                    if (request.Length < 3) return;
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 1; i < lines.Length; i++)
                    {
                        int colon = lines[i].IndexOf(':');
                        if (colon > 0) headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                    }

                    // Origin form carries the host in the Host header, proxy form in the target.
                    string target = request[1], authority;
                    if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    {
                        string rest = target.Substring(7);
                        int slash = rest.IndexOf('/');
                        authority = slash < 0 ? rest : rest.Substring(0, slash);
                        target = slash < 0 ? "/" : rest.Substring(slash);
                    }
                    else
                    {
                        headers.TryGetValue("Host", out authority);
                    }
                    string host = (authority ?? "").Split(':')[0].ToLowerInvariant();
                    string path = Uri.UnescapeDataString(target.Split('?')[0]);

                    var query = new Dictionary<string, string>();
                    if (target.IndexOf('?') >= 0) ParseForm(target.Substring(target.IndexOf('?') + 1), query);
                    string length, expect;
                    Endpoints.Authority = authority ?? "";
                    Endpoints.Body = new byte[0];
                    if (headers.TryGetValue("Content-Length", out length) && length != "0")
                    {
                        if (headers.TryGetValue("Expect", out expect) && expect.ToLowerInvariant() == "100-continue")
                            Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                        Endpoints.Body = ReadBytes(stream, int.Parse(length));
                        ParseForm(Encoding.UTF8.GetString(Endpoints.Body), query);
                    }

                    string status = "200 OK", type = path.EndsWith(".swf") ? "application/x-shockwave-flash" : "text/html; charset=utf-8";
                    byte[] body;
                    try { body = Answer(host, path, query); }
                    catch (Exception e) { body = Encoding.UTF8.GetBytes(e.ToString()); status = "500 Internal Server Error"; type = "text/plain"; }
                    if (body == null)
                    {
                        body = Encoding.UTF8.GetBytes("Not Found");
                        status = "404 Not Found";
                        type = "text/plain";
                    }
                    if (Log != null) lock (Log) Log.WriteLine(request[0] + " " + host + path + " " + status);
                    Write(stream, "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n");
                    stream.Write(body, 0, body.Length);
                }
                catch (IOException) { }
            }
        }

        /// <summary>The endpoint's answer, or the file at data/site/path; null for a 404.</summary>
        private byte[] Answer(string host, string path, Dictionary<string, string> query)
        {
            string site = endpoints.Site(host);
            if (site == null || path.Contains("..")) return null;
            string text = endpoints.Call(site, path, query);
            if (text != null) return Encoding.UTF8.GetBytes(text);
            string file = Path.Combine(dataDir, site, path.TrimStart('/'));
            return path.EndsWith(".php") || !File.Exists(file) ? null : File.ReadAllBytes(file);
        }

        private static void ParseForm(string form, Dictionary<string, string> into)
        {
            foreach (string pair in form.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                into[Uri.UnescapeDataString(key.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
        }

        /// <summary>The request line and headers, up to the blank line; null if the client left.</summary>
        private static string ReadHead(Stream stream)
        {
            var bytes = new List<byte>();
            while (bytes.Count < 4 || bytes[bytes.Count - 4] != '\r' || bytes[bytes.Count - 3] != '\n' || bytes[bytes.Count - 2] != '\r' || bytes[bytes.Count - 1] != '\n')
            {
                int b = stream.ReadByte();
                if (b < 0) return null;
                bytes.Add((byte)b);
            }
            return Encoding.UTF8.GetString(bytes.ToArray(), 0, bytes.Count - 4);
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new IOException("The client closed the connection");
            }
            return buffer;
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
