/*
 * Tests for writing and reading back COMFEDE index files. Each test builds a CFDGenClass with one
 * fixed header and a list of entries, saves it, and checks the result through COMFEDEParser or the
 * file system. Every test gets its own temporary folder. The current directory is switched while
 * the test runs and put back on dispose. Message boxes the code shows are closed and counted, so
 * each test asserts how many appeared.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using COMFEDE;
using Xunit;

namespace COMFEDE.Tests
{
    public class ComfedeTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh folder; the "N"
        /// format gives hex digits without dashes.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "comfede-" + Guid.NewGuid().ToString("N"));
        readonly string startDir = Environment.CurrentDirectory;

        public ComfedeTests()
        {
            Directory.CreateDirectory(dir);
            // ParseFile looks for COMFEDE.xsd in the current directory: the program's folder.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(CFDGenClass).Assembly.Location);
        }

        public void Dispose()
        {
            // The current directory is process-wide, so later tests would otherwise start in the
            // program's folder.
            Environment.CurrentDirectory = startDir;
            // Recursive delete also removes the files the tests wrote.
            Directory.Delete(dir, true);
        }

        /// <summary>Runs the call, answering each message box it shows; returns the boxes' count.</summary>
        static int AnsweringMessageBoxes(Action call)
        {
            int shown = 0;
            // A Windows Forms timer ticks on the UI thread; a modal dialog pumps messages, so
            // ticks still arrive while the call is blocked in it.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Closing a form takes it out of OpenForms, so the loop stops rather than go
                    // on over the changed collection; at most one form is closed per 100 ms tick.
                    if (f.Modal) { shown++; f.Close(); break; }
                }
            };
            timer.Start();
            // Disposing in finally stops the ticks even when the call throws.
            try { call(); } finally { timer.Dispose(); }
            return shown;
        }

        /// <summary>
        /// Every entry gets fault type "AB" and validity "good". The recording name is the base of
        /// the .cfg and .dat names the first test reads back.
        /// </summary>
        static CFDGenClass IndexAsTheTrendWindowWritesIt(params string[] recordings)
        {
            var gen = new CFDGenClass();
            gen.SetHeaderDetails("Obsaro Engineering", "00", "Comtrade", "120", "L1202", "-300", "IED", "vendorX", "ExtremeModel", "ABC123456789");
            foreach (string rec in recordings)
                gen.AddEntry("2069", DateTime.Now, true, "DEF S LOADED", "", DateTime.Now, "good", "Protection", "1", "AB", true, rec, "L7023", "k", "m", "48.17");
            return gen;
        }

        [Fact]
        public void WritesAnIndexOfTwoRecordingsThatParsesBack()
        {
            string path = Path.Combine(dir, "ComFEDE.xml");
            IndexAsTheTrendWindowWritesIt("20240101T101010", "20240101T101020").Save(path);

            bool ok;
            XmlDocument doc = null;
            Assert.Equal(0, AnsweringMessageBoxes(() => doc = new COMFEDEParser().ParseFile(path, out ok)));
            Assert.NotNull(doc);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("c", "http://www.pes-psrc.org/Subcommittee/H/COMFEDE");
            Assert.Equal(2, doc.SelectNodes("/c:COMFEDE/c:Log/c:Entry", ns).Count);
            var names = doc.SelectNodes("//c:Entry/c:EntryData/c:PayloadData/c:ComtradeFileName", ns);
            // Names come in entry order, .cfg before .dat for each recording.
            Assert.Equal(new[] { "20240101T101010.cfg", "20240101T101010.dat", "20240101T101020.cfg", "20240101T101020.dat" },
                new[] { names[0].InnerText, names[1].InnerText, names[2].InnerText, names[3].InnerText });
            Assert.Equal("ABC123456789", doc.SelectSingleNode("//c:Location/*[local-name()='IEDNameplate']/@serNum", ns).Value);

            // Without a path the save dialog asks for one; cancelled, it writes nothing.
            string fallback = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ComfedeGenFile.xml");
            // For a missing file this returns a fixed early date, so the check also holds when no
            // fallback file exists.
            DateTime before = File.GetLastWriteTimeUtc(fallback);
            Assert.Equal(1, AnsweringMessageBoxes(() => IndexAsTheTrendWindowWritesIt("rec").Save("")));
            Assert.Equal(before, File.GetLastWriteTimeUtc(fallback));
        }

        [Fact]
        public void AnInvalidFaultTypeIsDroppedAndAnEmptyLogWritesNothing()
        {
            var gen = IndexAsTheTrendWindowWritesIt();
            // "XY" is refused with one box and no entry is added, so the later Save sees an empty
            // log.
            Assert.Equal(1, AnsweringMessageBoxes(() =>
                gen.AddEntry("1", DateTime.Now, true, "DEF S LOADED", "", DateTime.Now, "good", "Protection", "1", "XY", true, "rec", "L7023", "k", "m", "48.17")));
            string path = Path.Combine(dir, "empty.xml");
            Assert.Equal(1, AnsweringMessageBoxes(() => gen.Save(path)));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void ParseFileRefusesAFileTheSchemaRejects()
        {
            string path = Path.Combine(dir, "bad.xml");
            IndexAsTheTrendWindowWritesIt("rec").Save(path);
            // Swapping "good" for "fine" makes the validity value one the schema rejects.
            File.WriteAllText(path, File.ReadAllText(path).Replace("validity=\"good\"", "validity=\"fine\""));
            bool ok = true;
            XmlDocument doc = null;
            Assert.Equal(1, AnsweringMessageBoxes(() => doc = new COMFEDEParser().ParseFile(path, out ok)));
            Assert.False(ok);
            Assert.Null(doc);
        }
    }
}
