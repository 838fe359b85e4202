using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace BillAnalyser.Tests
{
    // Stands in for the company's mail server: Debian's aiosmtpd on 127.0.0.1 (a free port), keeping the letters it gets
    // in a maildir (aiosmtpd.handlers.Mailbox). Started for the mail tests, killed after them.
    public class SmtpServerFixture : IDisposable
    {
        public readonly int Port;
        public readonly string MailDir = Path.Combine(Path.GetTempPath(), "billanalyser-mail-" + Guid.NewGuid().ToString("N"));
        private readonly Process _server;

        public SmtpServerFixture()
        {
            // Port 0 lets the OS choose a free port. The listener is stopped so aiosmtpd can bind
            // that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            _server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                string.Format("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox {1}", Port, MailDir)) { UseShellExecute = false });
            // Polls every 100 ms until a connection succeeds. It fails at the 100th retry (about
            // 10 s), or at once if the process has exited.
            for (var i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) break; }
                catch (SocketException) { Assert.False(_server.HasExited || i == 100, "aiosmtpd did not start on port " + Port); Thread.Sleep(100); }
            }
        }

        // the letters that came to an address (raw, as the maildir keeps them)
        public string[] Letters(string to)
        {
            var inbox = Path.Combine(MailDir, "new");
            // The maildir puts letters in "new". Before the first letter the folder is absent and
            // the result is empty.
            return Directory.Exists(inbox)
                ? Directory.GetFiles(inbox).Select(File.ReadAllText).Where(l => l.Contains("To: " + to)).ToArray()
                : new string[0];
        }

        // SIGSTOP/SIGCONT of the server: a letter being sent waits meanwhile (the mid-run moments of the mail tests)
        public void Pause(bool pause)
        {
            // Waits for kill to finish, so the signal has been delivered when Pause returns.
            using (var kill = Process.Start("kill", (pause ? "-STOP " : "-CONT ") + _server.Id)) kill.WaitForExit();
        }

        // a connection to the server is open (so a paused server holds a letter in the middle of its sending)
        public bool Connected()
        {
            // In /proc/net/tcp, field 2 is the remote "address:port" in hex and field 3 is the
            // state; "01" is ESTABLISHED. For example, port 8025 appears as ":1F59".
            return File.ReadAllLines("/proc/net/tcp").Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Any(f => f[2].EndsWith(":" + Port.ToString("X4")) && f[3] == "01");
        }

        public void Dispose()
        {
            // Resumes the server before killing it. InvalidOperationException means the process
            // has already exited.
            try { Pause(false); _server.Kill(); _server.WaitForExit(); } catch (InvalidOperationException) { }
            _server.Dispose();
            if (Directory.Exists(MailDir)) Directory.Delete(MailDir, true);
        }
    }
}
