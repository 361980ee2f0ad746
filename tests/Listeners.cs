/*
 * Two servers on this machine that the alarm tests point the program at. Each constructor starts
 * its listener and a background thread that serves one connection at a time and puts a text record
 * of what arrived into a BlockingCollection. Tests read the records with Take, which waits for the
 * next one, in arrival order. Dispose stops the listener, which makes the blocking accept call
 * throw; the empty catch then ends the thread.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
    // The alarm's outside services in the tests, on this machine: an HTTP server (API calls, the SMS service) and an SMTP server.
    sealed class HttpRecorder : IDisposable
    {
        public const string Url = "http://127.0.0.1:18470/"; // the SMS service's address in tests/App.config
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Each request becomes "method path authorization body", with the spaces kept even when a
        /// part is empty.
        /// </summary>
        public readonly BlockingCollection<string> Requests = new BlockingCollection<string>();

        public HttpRecorder()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            // A background thread does not keep the test process alive after a test forgets to
            // dispose.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // Blocks until a request arrives; after Close it throws, which leaves the
                        // loop.
                        var context = listener.GetContext();
                        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        Requests.Add($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath} {context.Request.Headers["Authorization"]} {body}");
                        // /balance is answered with an amount of 10 and every other path with an
                        // empty JSON object.
                        byte[] answer = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/balance" ? "{\"amount\":10}" : "{}");
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Close();
    }

    sealed class SmtpRecorder : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, read through Port once the listener has
        /// started.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly BlockingCollection<string> Messages = new BlockingCollection<string>();
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public SmtpRecorder()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (var client = listener.AcceptTcpClient())
                        {
                            var reader = new StreamReader(client.GetStream());
                            // SMTP lines end in CR LF; AutoFlush sends each reply before the next
                            // client line is read.
                            var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                            writer.WriteLine("220 localhost");
                            var message = new StringBuilder();
                            // Every client line is recorded, commands such as RCPT TO included,
                            // which the tests look for.
                            for (string line; (line = reader.ReadLine()) != null;)
                            {
                                message.AppendLine(line);
                                if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                                // Every command other than QUIT and DATA gets 250 OK.
                                if (!line.StartsWith("DATA")) { writer.WriteLine("250 OK"); continue; }
                                // After DATA, lines go into the record until a line holding a
                                // single dot.
                                writer.WriteLine("354 go on");
                                while ((line = reader.ReadLine()) != null && line != ".") message.AppendLine(line);
                                writer.WriteLine("250 OK");
                            }
                            // One record per connection, added when the client quits or hangs up,
                            // so several mails on one connection end up in a single record.
                            Messages.Add(message.ToString());
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stop makes AcceptTcpClient throw, ending the accept thread.
        /// </summary>
        public void Dispose() => listener.Stop();
    }
}
