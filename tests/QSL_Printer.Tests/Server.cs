/*
 * Starts the Python web server script found under stubs/web on a free loopback port and blocks
 * until it accepts connections, so tests can build URLs with Url and end the process with Dispose.
 * The constructor finds the script, picks the port, launches python3 and polls for readiness, in
 * that order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace QSL_Printer.Tests
{
    /// <summary>
    /// The stand-in web server (QRZ.com and ARRL) of stubs/web, started on a free port.
    /// </summary>
    public sealed class Server : IDisposable
    {
        private Process m_Process;
        public int Port { get; private set; }

        public Server()
        {
            // Climbs from the test binary folder through its parents until one holds
            // stubs/web/server.py; the trailing '/' is trimmed so GetDirectoryName goes up a level
            // instead of returning the same folder.
            string theFolder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(theFolder, "stubs", "web", "server.py"))) theFolder = Path.GetDirectoryName(theFolder.TrimEnd('/'));
            // Binding to port 0 makes the OS choose a free port, and the listener is stopped at
            // once so the Python process can bind that same port.
            TcpListener theListener = new TcpListener(IPAddress.Loopback, 0);
            theListener.Start();
            Port = ((IPEndPoint)theListener.LocalEndpoint).Port;
            theListener.Stop();
            m_Process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1}", Path.Combine(theFolder, "stubs", "web", "server.py"), Port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Polls up to 100 times at 100 ms, about ten seconds, and returns on the first
            // successful connection.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("The stand-in web server did not start");
        }

        public string Url(string thePath)
        {
            return string.Format("http://127.0.0.1:{0}{1}", Port, thePath);
        }

        public void Dispose()
        {
            // Kill is called only on a process that is still running.
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.Dispose();
        }
    }
}
