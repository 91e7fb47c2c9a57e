/*
 * Runs the external dialog program as a child process and drives its window with xdotool on the
 * current display. Each test instance gets a fresh temporary folder holding one file, and Dispose
 * deletes it. Start passes a single argument with spaces turned into '>' and redirects standard
 * output. Answer waits for the window by exact title, focuses it, types, presses a key, waits for
 * exit and returns the first output line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace TelvoZo.Tests
{
    /// <summary>
    /// Starts TelvoZo.exe from the programs' folder as the main program's DialogBoxHelper does (one
    /// argument, spaces sent as '>', the answer read as the first line of its output) and works
    /// the dialog with xdotool on the test's display.
    /// </summary>
    public class TelvoZoTests : IDisposable
    {
        /// <summary>
        /// The executable is looked up one folder above the folder that holds the test assembly.
        /// </summary>
        static readonly string exe = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TelvoZoTests).Assembly.Location), "..", "TelvoZo.exe"));
        /// <summary>
        /// The GUID in "N" format has no hyphens, so each instance gets its own folder name.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "telvozo-" + Guid.NewGuid().ToString("N"));

        public TelvoZoTests()
        {
            Directory.CreateDirectory(dir);
            // This file exists so the Open test has a real file to pick.
            File.WriteAllText(Path.Combine(dir, "signals.txt"), "x");
        }

        public void Dispose() { Directory.Delete(dir, true); }

        static Process Start(string argument)
        {
            var prc = new Process();
            prc.StartInfo.FileName = exe;
            // Spaces are replaced so the whole request stays one argument, e.g. "Cancel me" is
            // sent as "Cancel>me".
            prc.StartInfo.Arguments = argument.Replace(' ', '>');
            prc.StartInfo.RedirectStandardOutput = true;
            prc.StartInfo.UseShellExecute = false;
            prc.StartInfo.CreateNoWindow = true;
            prc.Start();
            return prc;
        }

        static string Xdotool(string args)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", args) { RedirectStandardOutput = true, UseShellExecute = false });
            // Output is read to the end before WaitForExit, so a full pipe cannot block the child.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        /// <summary>Waits for the dialog with the given title, types into it and returns the printed line.</summary>
        static string Answer(Process prc, string title, string typed, string key)
        {
            string window = "";
            // Polls up to 300 times at 200 ms, about 60 seconds.
            for (int i = 0; i < 300 && window.Length == 0; i++)
            {
                Thread.Sleep(200);
                // The ^ and $ anchors make only an exact title match.
                window = Xdotool("search --name \"^" + title + "$\"");
            }
            Assert.True(window.Length > 0, "no dialog titled " + title);
            // If several windows match, the first id is focused.
            Xdotool("windowfocus --sync " + window.Split('\n')[0]);
            Thread.Sleep(500);
            if (typed.Length > 0)
                Xdotool("type --delay 30 \"" + typed + "\"");
            Xdotool("key " + key);
            Assert.True(prc.WaitForExit(60000));
            // ReadLine returns null if the program exited without printing a line.
            return prc.StandardOutput.ReadLine();
        }

        [Fact]
        public void OpenShowsTheTitleFolderAndFilterGivenAndPrintsTheChosenPath()
        {
            var prc = Start("Open-~~" + dir + "~~<<Text files|*.txt|All|*.*<<??txt??~?Pick a signal file~?");
            // A bare name resolves in the folder the argument gave.
            Assert.Equal(Path.Combine(dir, "signals.txt"), Answer(prc, "Pick a signal file", "signals.txt", "Return"));
        }

        [Fact]
        public void SaveAppliesTheFilterExtensionToTheChosenName()
        {
            var prc = Start("Save-~~" + dir + "~~<<GSX files (*.gsx2)|*.gsx2<<??gsx2??~?Save configuration~?");
            Assert.Equal(Path.Combine(dir, "mycfg.gsx2"), Answer(prc, "Save configuration", "mycfg", "Return"));
        }

        [Fact]
        public void CancelPrintsAnEmptyLineAndAnUnknownRequestPrintsNothing()
        {
            var prc = Start("Open-~~" + dir + "~~~?Cancel me~?");
            Assert.Equal("", Answer(prc, "Cancel me", "", "Escape"));

            var unknown = Start("Print-");
            Assert.True(unknown.WaitForExit(20000));
            // A request the program does not know produces no output line.
            Assert.Null(unknown.StandardOutput.ReadLine());
            Assert.Equal(0, unknown.ExitCode);
        }
    }
}
