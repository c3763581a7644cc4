// Stand-in for the Bing Maps REST Locations service, which can't be had here: a small HTTP server on
// 127.0.0.1, set as the HTTP proxy, that answers GET http://dev.virtualearth.net/REST/v1/Locations?...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace BingMapsStandIn
{
    /// <summary>
    /// Reads the request line itself, so it answers both a proxied request (absolute URI, Host
    /// dev.virtualearth.net) and a direct one (/REST/v1/Locations?...). The key is not checked.
    /// </summary>
    public class Server : IDisposable
    {
        readonly TcpListener listener;
        volatile bool stopped;

        public Gazetteer Gazetteer { get; }

        /// <summary>The port listened on; the one picked when 0 was asked for, once started.</summary>
        public int Port { get; private set; }

        /// <param name="port">0 picks a free port.</param>
        /// <param name="gazetteerPath">Defaults to gazetteer.txt next to the assembly.</param>
        public Server(int port = 0, string gazetteerPath = null)
        {
            Gazetteer = new Gazetteer(gazetteerPath ?? Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "gazetteer.txt"));
            listener = new TcpListener(IPAddress.Loopback, port);
            Port = port;
        }

        public Server Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "BingMapsStandIn" }.Start();
            return this;
        }

        public void Stop()
        {
            stopped = true;
            listener.Stop();
        }

        public void Dispose() => Stop();

        void Accept()
        {
            while (!stopped)
            {
                try
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
                catch (Exception)
                {
                    Thread.Sleep(10);
                }
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = 10000;
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    string xml = request.Length < 2 ? null : Answer(request[1]);
                    string status = request[0] != "GET" && request[0] != "HEAD" ? "405 Method Not Allowed" : xml == null ? "404 Not Found" : "200 OK";
                    byte[] body = new UTF8Encoding(false).GetBytes(xml ?? status);
                    string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + (xml == null ? "text/plain" : "application/xml") + "; charset=utf-8\r\n"
                        + "Content-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    if (request[0] != "HEAD")
                    {
                        stream.Write(body, 0, body.Length);
                    }
                    stream.Flush();
                }
                catch (Exception)
                {
                    // The client went away or timed out: nothing to answer.
                }
            }
        }

        /// <summary>
        /// The XML answer to a request target (absolute URI or path and query), or null when it is
        /// not a Locations request. Locations?q=... is a free-form query, anything else a structured
        /// query (addressLine, locality, adminDistrict, postalCode, countryRegion). c, culture, key
        /// and other parameters are ignored.
        /// </summary>
        public string Answer(string target)
        {
            int scheme = target.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                int slash = target.IndexOf('/', scheme + 3);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            int mark = target.IndexOf('?');
            string path = Uri.UnescapeDataString(mark < 0 ? target : target.Substring(0, mark)).TrimEnd('/');
            var query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in (mark < 0 ? "" : target.Substring(mark + 1)).Split('&'))
            {
                int eq = pair.IndexOf('=');
                string name = Decode(eq < 0 ? pair : pair.Substring(0, eq));
                if (name != "" && !query.ContainsKey(name))
                {
                    query[name] = Decode(eq < 0 ? "" : pair.Substring(eq + 1));
                }
            }
            const string prefix = "/REST/v1/Locations";
            if (!path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) || (path.Length > prefix.Length && path[prefix.Length] != '/'))
            {
                return null;
            }
            int max = query.TryGetValue("maxResults", out string m) && int.TryParse(m, out int n) && n > 0 ? Math.Min(n, 20) : 5;
            List<XElement> found;
            if (path.Length > prefix.Length)
            {
                found = new List<XElement>();
            }
            else if (query.TryGetValue("q", out string q) || query.TryGetValue("query", out q))
            {
                found = Gazetteer.FindFreeForm(q, max);
            }
            else
            {
                found = Gazetteer.FindStructured(Gazetteer.Fields.Select(f => query.TryGetValue(f, out string v) ? v : null).ToArray(), max);
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + Gazetteer.Response(found);
        }

        static string Decode(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

        /// <summary>Serves on the port in args[0] (default 0, a free one), prints it, and runs until stdin closes.</summary>
        public static int Main(string[] args)
        {
            using (Server server = new Server(args.Length > 0 ? int.Parse(args[0]) : 0).Start())
            {
                Console.WriteLine(server.Port);
                Console.Out.Flush();
                // Read slowly, so that a never-ending stdin (start.sh gives < /dev/zero) costs nothing.
                Stream stdin = Console.OpenStandardInput();
                var buffer = new byte[4096];
                while (stdin.Read(buffer, 0, buffer.Length) > 0)
                {
                    Thread.Sleep(200);
                }
            }
            return 0;
        }
    }
}
