/*
 * Starts one stub executable under mono and blocks until it accepts TCP connections on the given
 * port, or kills it and throws. The stub is found by walking up from the test assembly's directory
 * to the folder holding stubs, picking the same Debug or Release build the tests run from. Dispose
 * kills the process if still alive and waits for it, so the port is free for the next test.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace Tests.StandIns
{
    /// <summary>
    /// A stand-in from stubs/ (built beside the tests' configuration) run with mono on 127.0.0.1
    /// for one test; Dispose stops it.
    /// </summary>
    internal sealed class StandInProcess : IDisposable
    {
        private readonly Process _process;

        public StandInProcess(string project, int port, params string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Release only when the base path has a Release directory segment; any other path uses
            // Debug.
            string config = dir.Contains(Path.DirectorySeparatorChar + "Release" + Path.DirectorySeparatorChar) ? "Release" : "Debug";
            string root = dir.TrimEnd(Path.DirectorySeparatorChar);
            // Walks up one directory at a time; with no stubs folder on the way, GetDirectoryName
            // ends at null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root);
            string exe = Path.Combine(root, "stubs", project, "bin", config, "net48", project + ".exe");
            // Each argument, exe path first, is wrapped in double quotes so paths with spaces stay
            // one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", new[] { exe }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            _process = Process.Start(start);
            // Output is read asynchronously and dropped, so the child never blocks on a full pipe.
            _process.BeginOutputReadLine();
            // Up to 150 probes about 100 ms apart, roughly 15 s, ending early if the process
            // exits.
            for (int i = 0; i < 150 && !_process.HasExited; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                    }
                    // After a successful probe the process must still be alive 100 ms later; a
                    // stub that exited, say because another listener held the port, fails the
                    // start even though the probe reached that listener.
                    Thread.Sleep(100);
                    if (!_process.HasExited)
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Kill before throwing so a half-started stub does not linger.
            Dispose();
            throw new InvalidOperationException(project + " did not start on 127.0.0.1:" + port + " (is another one running?)");
        }

        /// <summary>A worker as Form1's designer sets them up: it reports progress and can be cancelled.</summary>
        public static BackgroundWorker Worker()
        {
            return new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit();
            _process.Dispose();
        }
    }
}
