/*
 * Test fixtures that replace the network peers the server talks to. NotificationSinks listens on
 * two free loopback ports: one speaks just enough SMTP to record each message body, the other
 * answers one HTTP request per connection and records its unescaped request line. Tests read
 * aMails and aSmsRequests after the server code has run. DeviceStandIn copies the sample register
 * files to a private folder, starts DeviceSim.exe under mono on i32Port, and waits until it
 * accepts connections.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace OMTests
{
    /// <summary>
    /// Listeners on 127.0.0.1 that stand where the mail server and the SMS gateway are configured.
    /// </summary>
    public class NotificationSinks : IDisposable
    {
        public readonly List<string> aMails = new List<string>();
        public readonly List<string> aSmsRequests = new List<string>();
        public readonly int i32SmtpPort, i32HttpPort;
        private readonly TcpListener _smtp, _http;

        public NotificationSinks()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
            _smtp = new TcpListener(IPAddress.Loopback, 0);
            _smtp.Start();
            i32SmtpPort = ((IPEndPoint)_smtp.LocalEndpoint).Port;
            _http = new TcpListener(IPAddress.Loopback, 0);
            _http.Start();
            i32HttpPort = ((IPEndPoint)_http.LocalEndpoint).Port;
            // Background threads don't keep the test process alive if Dispose is never reached.
            new Thread(() => Serve(_smtp, ServeSmtp)) { IsBackground = true }.Start();
            new Thread(() => Serve(_http, ServeHttp)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Clients are served one at a time, and each connection is closed after one call of serve.
        /// Stop makes AcceptTcpClient throw, and the catches turn that into the end of the loop.
        /// </summary>
        private static void Serve(TcpListener listener, Action<StreamReader, StreamWriter> serve)
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    {
                        serve(new StreamReader(stream), new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" });
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Every command gets 250 except DATA and QUIT. Commands are upper-cased so that lower-case
        /// verbs match too.
        /// </summary>
        private void ServeSmtp(StreamReader reader, StreamWriter writer)
        {
            writer.WriteLine("220 localhost");
            string sLine;
            while ((sLine = reader.ReadLine()) != null)
            {
                string sCommand = sLine.ToUpperInvariant();
                // The message lines up to the lone "." are joined with \n and stored as one entry
                // in aMails.
                if (sCommand.StartsWith("DATA"))
                {
                    writer.WriteLine("354 go on");
                    var lines = new List<string>();
                    while ((sLine = reader.ReadLine()) != null && sLine != ".")
                    {
                        lines.Add(sLine);
                    }
                    lock (aMails)
                    {
                        aMails.Add(string.Join("\n", lines));
                    }
                    writer.WriteLine("250 ok");
                }
                else if (sCommand.StartsWith("QUIT"))
                {
                    writer.WriteLine("221 bye");
                    return;
                }
                else
                {
                    writer.WriteLine("250 ok");
                }
            }
        }

        /// <summary>
        /// Only the request line is kept; header lines are read and dropped up to the blank line
        /// that ends them.
        /// </summary>
        private void ServeHttp(StreamReader reader, StreamWriter writer)
        {
            string sRequest = reader.ReadLine();
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            lock (aSmsRequests)
            {
                // The line is unescaped, so tests can match percent-encoded text such as "to=0999"
                // in plain form.
                aSmsRequests.Add(Uri.UnescapeDataString(sRequest));
            }
            // Content-Length 2 matches the "OK" body.
            writer.Write("HTTP/1.0 200 OK\r\nContent-Length: 2\r\n\r\nOK");
        }

        /// <summary>
        /// Stopping the listeners ends both Serve loops.
        /// </summary>
        public void Dispose()
        {
            _smtp.Stop();
            _http.Stop();
        }
    }

    /// <summary>
    /// The device stand-in with the sample devices, on a port of its own.
    /// </summary>
    public class DeviceStandIn : IDisposable
    {
        /// <summary>
        /// The port of the stand-in; OM_TEST_PORT_BASE moves it (and the WCF host's), so that two runs don't share it.
        /// </summary>
        public static readonly int i32Port = TestDatabase.i32PortBase + 1;
        private readonly Process _process;

        /// <summary>
        /// A copy of the sample register files that a test may edit.
        /// </summary>
        public readonly string sSamples = Path.Combine(Path.GetTempPath(), "omsamples-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The samples are copied into sSamples, so a test can edit the copies and leave the
        /// originals unchanged.
        /// </summary>
        public DeviceStandIn()
        {
            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(sSamples);
            foreach (string sFile in Directory.GetFiles(Path.Combine(sDir, "samples")))
            {
                File.Copy(sFile, Path.Combine(sSamples, Path.GetFileName(sFile)));
            }
            // DeviceSim.exe is given the copied devices.txt and i32Port.
            _process = Process.Start(new ProcessStartInfo("mono",
                "\"" + Path.Combine(sDir, "DeviceSim.exe") + "\" \"" + Path.Combine(sSamples, "devices.txt") + "\" " + i32Port)
            {
                UseShellExecute = false
            });
            // Connects up to 100 times, 100 ms apart, which is about 10 s; the constructor returns
            // after that even if the simulator never accepted.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.4", i32Port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // The process is killed and awaited before the copied samples are deleted.
            _process.Kill();
            _process.WaitForExit();
            Directory.Delete(sSamples, true);
        }
    }
}
