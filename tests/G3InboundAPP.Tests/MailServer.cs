using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace G3InboundAPP.Tests
{
    /// <summary>The mail stand-in (Debian's aiosmtpd) on a port of this machine, with what it printed.</summary>
    public sealed class MailServer : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public MailServer(int port)
        {
            Port = port;
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-u -m aiosmtpd -n -l 127.0.0.1:{port}") { RedirectStandardOutput = true });
            // Output lines arrive on another thread, so these appends and the reads in Recipients
            // share a lock on the builder.
            process.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.BeginOutputReadLine();
            Until(() => { try { using (new TcpClient("127.0.0.1", port)) { return true; } } catch (SocketException) { return false; } });
        }

        public int Port { get; }

        /// <summary>The recipients of each message received, waiting a little for the count expected.</summary>
        public string[] Recipients(int expected)
        {
            string[] Read()
            {
                lock (output)
                {
                    return System.Text.RegularExpressions.Regex.Matches(output.ToString(), @"^To: (.*)$", System.Text.RegularExpressions.RegexOptions.Multiline)
                        .Select(m => m.Groups[1].Value.Trim()).ToArray();
                }
            }
            Until(() => Read().Length >= expected);
            return Read();
        }

        private static void Until(Func<bool> done)
        {
            // Polls at most 100 times with 100 ms between tries, about ten seconds, and then
            // returns without error even if done never held, so Recipients may return fewer
            // entries than expected.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.Dispose();
        }
    }
}
