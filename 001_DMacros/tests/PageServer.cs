/*
 * Minimal HTTP server for the tests on a free loopback port. The constructor starts listening and
 * a background thread serves one connection at a time. Each request line is recorded in Requests
 * under a lock, and its target is reduced to a path, absolute proxy-style targets included. The
 * page for that path, or a 404, is then sent and the connection closed. Dispose stops the
 * listener, which makes AcceptTcpClient throw and ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TestPages
{
    /// <summary>
    /// A web server on 127.0.0.1 for the tests: it answers each request with the page set for its
    /// path (404 when there is none) and keeps each request line, so that it can be a proxy too.
    /// </summary>
    public sealed class PageServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, and Url reads the real one back from
        /// LocalEndpoint.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public readonly List<string> Requests = new List<string>();

        public PageServer()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url(string path)
        {
            return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + path;
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; //stopped
                }
                try
                {
                    using (NetworkStream stream = client.GetStream())
                    {
                        StreamReader reader = new StreamReader(stream);
                        string requestLine = reader.ReadLine();
                        // Reads and drops header lines up to the blank line that ends them;
                        // request bodies are not read.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        lock (Requests) { Requests.Add(requestLine); }

                        string target = requestLine.Split(' ')[1];
                        string path = target.StartsWith("http") ? new Uri(target).AbsolutePath : target;
                        string page;
                        bool found = Pages.TryGetValue(path, out page);
                        byte[] body = Encoding.UTF8.GetBytes(found ? page : "not found");
                        byte[] head = Encoding.ASCII.GetBytes(string.Format(
                            "HTTP/1.1 {0}\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                            found ? "200 OK" : "404 Not Found", body.Length));
                        stream.Write(head, 0, head.Length);
                        stream.Write(body, 0, body.Length);
                    }
                }
                catch (IOException) { } //the client went away
                finally
                {
                    client.Close();
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
