using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace F6InterComm.Tests
{
    /// <summary>
    /// Runs the stand-in test set (bin/F6Instrument.exe) on 127.0.0.1 UDP 3339 and, when asked, on
    /// a serial line: a socat pty pair whose one end is linked as /dev/ttyS(n-1), i.e. "COMn".
    /// </summary>
    sealed class StandIn : IDisposable
    {
        readonly Process _Instrument;
        readonly List<string> _Lines = new List<string>();
        Process _Socat;
        string _Dir;

        public string ComName { get; private set; }
        public int ComNumber { get; private set; }

        public StandIn(bool serial = false, string options = "", bool instrument = true)
        {
            // Options are added after "--seconds 120", and "--serial" after the options.
            string args = "--seconds 120 " + options;
            if (serial)
            {
                StartSerialPair();
                args += " --serial " + Path.Combine(_Dir, "instrument");
            }
            // With instrument false only the serial pair is made; _Instrument stays null and
            // Dispose skips it.
            if (!instrument)
                return;
            // The executable sits one folder above the test assembly.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(StandIn).Assembly.Location), "..", "F6Instrument.exe");
            _Instrument = Start("mono", "\"" + exe + "\" " + args, _Lines);
            // The process prints "ready" once it is listening; without it the constructor throws
            // with everything logged so far.
            if (!WaitFor(l => l == "ready", 15000))
                throw new Exception("stand-in did not start: " + string.Join("\n", Lines));
        }

        /// <summary>The requests the stand-in has logged so far ("cmd N ...").</summary>
        public string[] Lines
        {
            // Returns a copy under the lock, because the output handlers add lines on other
            // threads.
            get { lock (_Lines) return _Lines.ToArray(); }
        }

        public string[] Commands(int cmd)
        {
            // Matches "cmd N" alone or followed by a space, so Commands(5) does not pick up "cmd
            // 54".
            return Lines.Where(l => l == "cmd " + cmd || l.StartsWith("cmd " + cmd + " ")).ToArray();
        }

        /// <summary>
        /// Polls every 50 ms and returns false on timeout instead of throwing. The whole log is
        /// searched, so a line logged before the call also counts.
        /// </summary>
        public bool WaitFor(Func<string, bool> match, int milliseconds)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < milliseconds)
            {
                if (Lines.Any(match))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>Makes a socat pty pair: /dev/ttyS(n-1) for the code, _Dir/instrument for the stand-in.</summary>
        public void StartSerialPair()
        {
            _Dir = Path.Combine(Path.GetTempPath(), "f6serial-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_Dir);
            // Searches /dev/ttyS8 to /dev/ttyS31 for the first free name.
            int n = Enumerable.Range(8, 24).First(k => !File.Exists("/dev/ttyS" + k) && !Directory.Exists("/dev/ttyS" + k));
            // COMn maps to /dev/ttyS(n-1), so ttyS8 is COM9.
            ComNumber = n + 1;
            ComName = "COM" + ComNumber;
            _Socat = Start("socat", string.Format("pty,raw,echo=0,link=/dev/ttyS{0} pty,raw,echo=0,link={1}/instrument", n, _Dir), null);
            var sw = Stopwatch.StartNew();
            // socat creates the links asynchronously; using them before both exist fails, so this
            // waits up to 10 s.
            while (!(File.Exists("/dev/ttyS" + n) && File.Exists(Path.Combine(_Dir, "instrument"))))
            {
                if (sw.ElapsedMilliseconds > 10000)
                    throw new Exception("socat did not make the pty pair");
                Thread.Sleep(50);
            }
        }

        /// <summary>The stand-in's end of the serial pair.</summary>
        public string InstrumentEnd { get { return Path.Combine(_Dir, "instrument"); } }

        static Process Start(string file, string args, List<string> lines)
        {
            var p = new Process
            {
                StartInfo = new ProcessStartInfo(file, args)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                }
            };
            // Output is read even when lines is null (for socat) and then dropped, so a full pipe
            // cannot block the child.
            p.OutputDataReceived += (s, e) => { if (e.Data != null && lines != null) lock (lines) lines.Add(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null && lines != null) lock (lines) lines.Add("stderr: " + e.Data); };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        public void Dispose()
        {
            // socat removes its links when stopped with SIGTERM.
            if (_Socat != null && !_Socat.HasExited)
                using (Process kill = Process.Start("kill", "-TERM " + _Socat.Id))
                    kill.WaitForExit(5000);
            foreach (Process p in new[] { _Instrument, _Socat })
            {
                if (p == null)
                    continue;
                // The instrument gets no grace time and is killed at once; socat gets 5 s to exit
                // after SIGTERM. Exceptions from a process that has already exited are ignored.
                try { if (!p.WaitForExit(p == _Socat ? 5000 : 0)) p.Kill(); p.WaitForExit(5000); } catch (InvalidOperationException) { } catch (System.ComponentModel.Win32Exception) { }
                p.Dispose();
            }
            // The pair's folder is removed only after both processes are gone.
            if (_Dir != null)
                try { Directory.Delete(_Dir, true); } catch (IOException) { }
        }
    }
}
