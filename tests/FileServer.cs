/*
 * Serves the byte arrays in Files over HTTP on a free loopback port and answers each request on a
 * thread-pool thread. Each reply carries the fixed LastModifiedUtc and a Content-Length. A
 * "bytes=N-" Range header gets a 206 reply from offset N, and every Range header received is
 * recorded in Ranges so tests can check that a resume happened. ChunkDelayMs pauses after each
 * 2048-byte chunk so a test can act midway through a transfer.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TradeTiger.Tests
{
    // A small update server on 127.0.0.1: Content-Length, Last-Modified and Range, sent slowly if asked.
    sealed class FileServer : IDisposable
    {
        public readonly DateTime LastModifiedUtc = new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc);
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Ranges = new List<string>();
        public int ChunkDelayMs;
        public readonly string Url;
        readonly HttpListener listener = new HttpListener();

        public FileServer()
        {
            // Port 0 makes the OS pick a free port, and the probe is then stopped so HttpListener
            // can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void AddList(params string[] lines)
        {
            // Each line ends in CRLF, the last one included.
            Files["FileList.txt"] = Encoding.ASCII.GetBytes(string.Join("\r\n", lines) + "\r\n");
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                // Each request is answered on its own pool thread, so a slow transfer doesn't hold
                // up later requests.
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                byte[] body;
                // The key is the path without its leading slash, so "/tt_new.txt" looks up
                // "tt_new.txt"; an unknown name gets a 404 with no body.
                if (!Files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out body))
                {
                    response.StatusCode = 404;
                    return;
                }
                int from = 0;
                string range = context.Request.Headers["Range"];
                if (range != null)
                {
                    lock (Ranges) Ranges.Add(range);
                    // Only the open-ended form is parsed: "bytes=4000-" against 10000 bytes gives
                    // from 4000, Content-Range "bytes 4000-9999/10000" and Content-Length 6000.
                    from = int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
                    response.StatusCode = 206;
                    response.Headers["Content-Range"] = "bytes " + from + "-" + (body.Length - 1) + "/" + body.Length;
                }
                response.Headers["Last-Modified"] = LastModifiedUtc.ToString("R");
                response.ContentLength64 = body.Length - from;
                for (int at = from; at < body.Length; at += 2048)
                {
                    response.OutputStream.Write(body, at, Math.Min(2048, body.Length - at));
                    response.OutputStream.Flush();
                    Thread.Sleep(ChunkDelayMs);
                }
            }
            catch (Exception) { }
            finally
            {
                // Errors while writing and closing are swallowed, so a client that drops a
                // transfer doesn't throw on a pool thread.
                try { response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            // Closing the listener makes the pending GetContext throw, which ends the Serve loop.
            listener.Close();
        }
    }
}
