/*
 * Builds small COMTRADE recordings on disk for the tests and writes them as ASCII, binary or
 * combined .cff files. Cfg produces the configuration text that every format shares. Rows yields
 * each sample's number, microsecond timestamp, three raw analog values and two digital states.
 * Ascii and Binary both turn Rows into a .dat file, so every format carries the same samples. Cff
 * first calls one of them, so that a .cfg/.dat pair sits beside the .cff it then writes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ComtradeReader.Tests
{
    /// <summary>
    /// Small COMTRADE 1999 recordings written for the tests: three 50 Hz phase voltages of 100 kV
    /// peak (120 degrees apart) and two digital signals, 1000 samples at 1000 samples/s.
    /// </summary>
    static class Recordings
    {
        /// <summary>
        /// Together these make one second of data with samples 1 ms apart; Cfg writes Rate unless a
        /// caller passes another rate.
        /// </summary>
        public const int Samples = 1000, Rate = 1000;

        public static string NewDir()
        {
            // Each call makes a new folder under the temp path, named from the first 8 hex digits
            // of a new GUID, so tests never see each other's files; nothing here deletes the
            // folders.
            string dir = Path.Combine(Path.GetTempPath(), "cmtr-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Cfg(string type, int rate, int samples = Samples)
        {
            // The lines are: station with revision year, channel counts (5 in all, 3 analog, 2
            // digital), three analog channels with multiplier 0.01 so that raw 10000 reads as 100
            // kV, two digital channels, line frequency 50, one rate entry holding rate and last
            // sample number, start and trigger times 200 ms apart, data type and time multiplier
            // 1.
            return "Station1,Dev1,1999\n5,3A,2D\n" +
                "1,Va,A,,kV,0.01,0,0,-32767,32767,1,1,P\n" +
                "2,Vb,B,,kV,0.01,0,0,-32767,32767,1,1,P\n" +
                "3,Vc,C,,kV,0.01,0,0,-32767,32767,1,1,P\n" +
                "1,Trip,,,0\n2,Close,,,0\n50\n1\n" + rate + "," + samples + "\n" +
                "01/01/2020,00:00:00.000000\n01/01/2020,00:00:00.200000\n" + type + "\n1\n";
        }

        static IEnumerable<object[]> Rows(ICollection<int> lost, int samples = Samples)
        {
            for (int i = 0; i < samples; i++)
            {
                // Time in seconds, taken from the fixed Rate even when the .cfg carries another
                // rate; sample 250 gives 0.25.
                double t = (double)i / Rate;
                int[] a = new int[3];
                for (int p = 0; p < 3; p++)
                    a[p] = (int)Math.Round(10000 * Math.Sin(2 * Math.PI * 50 * t - p * 2 * Math.PI / 3));
                // Only Va is overwritten, with a value above the configured maximum of 32767; the
                // viewer tests expect such samples to be shown as gaps and listed as lost.
                if (lost != null && lost.Contains(i))
                    a[0] = 99999;
                // Sample numbers start at 1 and timestamps are in microseconds (i = 3 gives 3000);
                // Trip is 1 from index 200 (200 ms) and Close from index 500.
                yield return new object[] { i + 1, (long)Math.Round(t * 1e6), a, i >= 200 ? 1 : 0, i >= 500 ? 1 : 0 };
            }
        }

        static string AsciiRows(ICollection<int> lost, int samples = Samples)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object[] r in Rows(lost, samples))
            {
                int[] a = (int[])r[2];
                // Invariant culture keeps numbers such as negative samples written the same way
                // whatever the machine's culture.
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}\n", r[0], r[1], a[0], a[1], a[2], r[3], r[4]));
            }
            return sb.ToString();
        }

        /// <summary>An ASCII .cfg/.dat pair; type is written as given (e.g. "ascii").</summary>
        public static void Ascii(string dir, string name, string type = "ASCII", int rate = Rate, ICollection<int> lost = null, int samples = Samples)
        {
            // ASCII files pass the rate and sample count on to the .cfg, so a rate of 0 gives a
            // config without a usable rate.
            File.WriteAllText(Path.Combine(dir, name + ".cfg"), Cfg(type, rate, samples));
            File.WriteAllText(Path.Combine(dir, name + ".dat"), AsciiRows(lost, samples));
        }

        public static void Binary(string dir, string name)
        {
            // The binary recording always has the full sample count, the default rate and no lost
            // samples.
            File.WriteAllText(Path.Combine(dir, name + ".cfg"), Cfg("BINARY", Rate));
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, name + ".dat"))))
                foreach (object[] r in Rows(null))
                {
                    // Each sample takes 16 bytes: 4-byte unsigned sample number, 4-byte unsigned
                    // timestamp, three 16-bit signed analogs, then one 16-bit word with Trip in
                    // bit 0 and Close in bit 1, all little-endian as BinaryWriter writes them; at
                    // sample 600 that word is 3.
                    w.Write((uint)(int)r[0]);
                    w.Write((uint)(long)r[1]);
                    foreach (int v in (int[])r[2]) w.Write((short)v);
                    w.Write((ushort)((int)r[3] | ((int)r[4] << 1)));
                }
        }

        /// <summary>A 2013 .cff with CFG and ASCII (or BINARY) DAT sections, beside a .cfg/.dat
        /// pair so the file list offers it.</summary>
        public static void Cff(string dir, string name, bool binary = false)
        {
            if (binary) Binary(dir, name); else Ascii(dir, name);
            // The ASCII DAT text is generated again without lost samples, while the binary case
            // reuses the bytes just written.
            byte[] dat = binary ? File.ReadAllBytes(Path.Combine(dir, name + ".dat")) : Encoding.ASCII.GetBytes(AsciiRows(null));
            // The CFG section is the same config with its revision year changed to 2013, followed
            // by empty INF and HDR sections; a binary DAT header also carries the byte count, 1000
            // samples of 16 bytes giving 16000.
            byte[] head = Encoding.ASCII.GetBytes("--- file type: CFG ---\n" + Cfg(binary ? "BINARY" : "ASCII", Rate).Replace(",1999\n", ",2013\n") +
                "--- file type: INF ---\n--- file type: HDR ---\n--- file type: DAT " + (binary ? "BINARY: " + dat.Length : "ASCII") + " ---\n");
            using (FileStream f = File.Create(Path.Combine(dir, name + ".cff")))
            {
                // The data bytes follow the header text directly, with no separator.
                f.Write(head, 0, head.Length);
                f.Write(dat, 0, dat.Length);
            }
        }
    }
}
