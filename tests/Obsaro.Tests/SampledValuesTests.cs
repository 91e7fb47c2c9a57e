using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Obsaro;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// Sampled values through the sampled-values library (stand-in Server.so), on a capture of two
    /// 9-2LE streams made here: MU01 and MU02, 8 channels (IA IB IC IN VA VB VC VN), 80 samples a
    /// 50 Hz cycle, smpCnt wrapping at 4000; MU02 is tagged VLAN 5 priority 4 and names its dataset
    /// MU02LD0/LLN0$MSVCB01. The peaks are 1000 and 10000 (MU01), 2000 and 20000 (MU02) for the
    /// currents and voltages; the neutrals are 0.
    /// </summary>
    public class SampledValuesTests : BehindGate
    {
        const int Frames = 800;

        static byte[] Tlv(int tag, params byte[][] parts)
        {
            byte[] v = parts.SelectMany(p => p).ToArray();
            byte[] len = v.Length < 128 ? new[] { (byte)v.Length } : new byte[] { 0x81, (byte)v.Length };
            return new[] { (byte)tag }.Concat(len).Concat(v).ToArray();
        }

        static byte[] BE(int v, int n) { return Enumerable.Range(0, n).Select(i => (byte)(v >> (8 * (n - 1 - i)))).ToArray(); }

        /// <summary>Frame k of stream mu (0 = MU01, 1 = MU02).</summary>
        static byte[] SVFrame(int mu, int k)
        {
            List<byte> seq = new List<byte>();
            for (int c = 0; c < 8; c++)
            {
                int peak = (c < 4 ? 1000 : 10000) * (mu + 1);
                seq.AddRange(BE(c % 4 == 3 ? 0 : (int)Math.Round(peak * Math.Sin(2 * Math.PI * (k / 80.0 - c % 4 / 3.0))), 4));
                seq.AddRange(new byte[4]);
            }
            byte[] asdu = Tlv(0x30, Tlv(0x80, Encoding.ASCII.GetBytes("MU0" + (mu + 1))),
                mu == 1 ? Tlv(0x81, Encoding.ASCII.GetBytes("MU02LD0/LLN0$MSVCB01")) : new byte[0], Tlv(0x82, BE((k + 3700) % 4000, 2)),
                Tlv(0x83, BE(1, 4)), Tlv(0x85, new byte[] { 2 }), Tlv(0x87, seq.ToArray()));
            byte[] pdu = Tlv(0x60, Tlv(0x80, new byte[] { 1 }), Tlv(0xA2, asdu));
            List<byte> f = new List<byte> { 1, 0x0c, 0xcd, 4, 0, (byte)(mu + 1), 0, 0x11, 0x22, 0x33, 0x44, (byte)(mu + 1) };
            if (mu == 1)
                f.AddRange(new byte[] { 0x81, 0x00, 4 << 5, 5 });
            f.AddRange(new byte[] { 0x88, 0xBA, 0x40, (byte)mu });
            f.AddRange(BE(8 + pdu.Length, 2));
            f.AddRange(new byte[4]);
            f.AddRange(pdu);
            return f.ToArray();
        }

        /// <summary>A classic .pcap of both streams, frames 250 µs apart.</summary>
        string Capture(string name, Func<int, int, byte[]> frame)
        {
            string path = Path.Combine(tmp, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(0xa1b2c3d4); w.Write((ushort)2); w.Write((ushort)4); w.Write(0); w.Write(0); w.Write(65535); w.Write(1);
                for (int k = 0; k < Frames; k++)
                    for (int mu = 0; mu < 2; mu++)
                    {
                        byte[] f = frame(mu, k);
                        w.Write(1700000000); w.Write(k * 250); w.Write(f.Length); w.Write(f.Length); w.Write(f);
                    }
            }
            return path;
        }

        [DllImport("libpcap.so.0.8")] static extern IntPtr pcap_open_live(string device, int snaplen, int promisc, int ms, StringBuilder err);
        [DllImport("libpcap.so.0.8")] static extern int pcap_inject(IntPtr pcap, byte[] frame, IntPtr size);
        [DllImport("libpcap.so.0.8")] static extern void pcap_close(IntPtr pcap);

        /// <summary>An ARP request, a frame that is no sampled value.</summary>
        static byte[] ArpFrame(int mu, int k)
        {
            return new byte[] { 255, 255, 255, 255, 255, 255, 0, 0x11, 0x22, 0x33, 0x44, 1, 8, 6, 0, 1, 8, 0, 6, 4, 0, 1 }.Concat(new byte[20]).ToArray();
        }

        static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        static void Call(object form, string handler, params object[] args)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>Runs action while a timer hands each visible window that opens to answer until it says done.</summary>
        static void WithModal(Action action, Func<bool> answer)
        {
            Timer t = new Timer { Interval = 200 };
            bool done = false;
            t.Tick += delegate { if (!done) done = answer(); };
            t.Start();
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
        }

        static IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(d => new[] { d }.Concat(Descendants(d)));
        }

        static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>Live Data > Trend > SV Trend: PCAP file as the source, Browse answered with the file.</summary>
        frmSVTrendContainer Browse(frmParent main, string file)
        {
            Field<TabControl>(main, "tbcAdvMain").SelectedTab = Field<TabPage>(main, "tbgLivDat");
            LiveDataContainer live = main.m_LiveDataContainer;
            Field<TabControl>(live, "tabControlAdv1").SelectedTab = Field<TabPage>(live, "tbgTrend");
            Field<TabControl>(live._frmTrendContainer, "tbTrend").SelectedTab = Field<TabPage>(live._frmTrendContainer, "tbgSVTrend");
            Application.DoEvents();
            frmSVTrendContainer page = live._frmTrendContainer._frmSVTrendContainer;
            Field<RadioButton>(page, "rBtnPCAP").Checked = true;
            OpenFileDialog dialog = Field<OpenFileDialog>(page, "opnFileDlg");
            WithModal(() => Click(page, "btnBrowse_Click"), () =>
            {
                if (!Field<Form>(dialog, "form").Visible) return false;
                Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                Field<Button>(dialog, "openSaveButton").PerformClick();
                return true;
            });
            return page;
        }

        /// <summary>
        /// Adds a graph, stream sv as its group, a chart, and its IA and VA channels as series (the dialogs answered
        /// as a user does), the same for each stream in more, gives sv's VA an offset of 5 and starts the plot.
        /// </summary>
        frmSVTrendContainer StartReplay(frmParent main, out DSeries ia, out DSeries va, string sv = "MU01", params string[] more)
        {
            frmSVTrendContainer page = Browse(main, Capture("two.pcap", SVFrame));
            Click(page, "btnAddNewFile_Click");
            Field<TextBox>(page, "txtFileName").Text = "G1";
            Click(page, "btnFilenameOk_Click");
            foreach (string stream in new[] { sv }.Concat(more))
                AddGroup(page, stream);
            List<DSeries> series = Field<TreeView>(page, "treeView").Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => (DSeries)n.Tag).ToList();
            ia = series.Single(s => s.DisplayName == "IA.Amp");
            va = series.Single(s => s.DisplayName == "VA.Vol");
            va.channelOffSet = 5;
            page.btnAdd_Click(null, EventArgs.Empty);
            return page;
        }

        /// <summary>Adds stream sv as a group, a chart in it, and its IA and VA channels as series.</summary>
        static void AddGroup(frmSVTrendContainer page, string sv)
        {
            WithModal(() => Click(page, "btnSVGrp_Click"), () =>
            {
                frmSVGroup group = Open<frmSVGroup>();
                if (group == null) return false;
                DataGridView grid = Field<DataGridView>(group, "dtSVGrid");
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => sv.Equals(r.Cells[0].Value)).Index;
                typeof(frmSVGroup).GetMethod("dtSVGrid_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(group, new object[] { grid, new DataGridViewCellEventArgs(0, row) });
                Click(group, "btnSelect_Click");
                return true;
            });
            Click(page, "btnAddChart_Click");
            WithModal(() => Click(page, "btnAddSeries_Click"), () =>
            {
                frmSelectSVDataItem items = Open<frmSelectSVDataItem>();
                if (items == null) return false;
                DataGridView grid = Field<DataGridView>(items, "GrdDataItem");
                grid.ClearSelection();
                grid.Rows[0].Selected = grid.Rows[4].Selected = true;
                Click(items, "btnSelection_Click");
                return true;
            });
        }

        /// <summary>The records a stop writes go to the Documents folder, outside the test's own.</summary>
        public override void Dispose()
        {
            base.Dispose();
            string records = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Obsaro", "ComtradeFile");
            if (Directory.Exists(records))
                foreach (string record in Directory.GetDirectories(records, "G1_SV_*"))
                    Directory.Delete(record, true);
        }

        [Fact]
        public void Browse_ListsBothStreamsOfTheCapture()
        {
            using (frmParent main = OpenMainWindow())
            {
                frmSVTrendContainer page = Browse(main, Capture("two.pcap", SVFrame));
                List<SVHelper.PCAPSV_Struct> streams = Field<List<SVHelper.PCAPSV_Struct>>(page, "pCapLst");
                Assert.Equal(new[] { "MU01", "MU02" }, streams.Select(s => s.svID));
                Assert.All(streams, s => Assert.Equal(8, s.NoOfChannels));
                Assert.All(streams, s => Assert.Equal(3999, s.smplRate));
                SVHelper.PCAPSV_Struct mu2 = streams[1];
                Assert.Equal("01-0C-CD-04-00-02", mu2.dMAC);
                Assert.Equal("00-11-22-33-44-02", mu2.sMAC);
                Assert.Equal(new[] { 0, 5 }, streams.Select(s => s.vlanID));
                Assert.Equal(4, mu2.priority);
                Assert.Equal("MU02LD0/LLN0$MSVCB01", mu2.svDataset);
                float[] max = new float[24], min = new float[24];
                Buffer.BlockCopy(mu2.maxPtr, 0, max, 0, 96);
                Buffer.BlockCopy(mu2.minPtr, 0, min, 0, 96);
                Assert.Equal(new float[] { 2000, 0, 20000 }, new[] { max[0], max[3], max[4] });
                Assert.Equal(new float[] { -2000, 0, -20000 }, new[] { min[0], min[3], min[4] });
                // Each stream becomes a dataset of the page at 4000 samples a second.
                Assert.Equal(new[] { 4000, 4000 }, main.m_GlobalVars._SVDatasetCollection.Select(d => (int)d.SmpRate));
            }
        }

        [Fact]
        public void Browse_OfAFileWithoutStreams_ListsNothingAndStartSaysSo()
        {
            using (frmParent main = OpenMainWindow())
            {
                string text = Path.Combine(tmp, "notes.pcap");
                File.WriteAllText(text, "not a capture");
                foreach (string file in new[] { text, Capture("arp.pcap", ArpFrame) })
                {
                    frmSVTrendContainer page = Browse(main, file);
                    Assert.Empty(Field<List<SVHelper.PCAPSV_Struct>>(page, "pCapLst"));
                    Assert.Empty(main.m_GlobalVars._SVDatasetCollection);
                    Boxes.Clear();
                    page.btnAdd_Click(null, EventArgs.Empty);
                    Assert.True(WaitFor(() => Boxes.Count > 0));
                    Assert.Equal(new[] { "Please select a configuration to plot" }, Boxes);
                }
            }
        }

        [Fact]
        public void SVScanning_OnTheLoopbackCard_ListsTheStreamsSent()
        {
            using (frmParent main = OpenMainWindow())
            {
                // The card as the card dialog stores it; the vendor list names the sources' vendor.
                GStaticVars.sCurrentNetworkCardID_forSV = "Loopback: lo";
                string manuf = Path.Combine(Application.StartupPath, "manuf.txt");
                File.WriteAllText(manuf, File.ReadAllText(Path.Combine(TestFolder, "manuf.txt")) + "00:11:22\tVendorX\tVendor X\n");
                main.startstopSVScanning();
                Assert.Empty(Boxes);
                Action send = () =>
                {
                    IntPtr lo = pcap_open_live("lo", 65535, 0, 10, new StringBuilder(256));
                    Assert.NotEqual(IntPtr.Zero, lo);
                    for (int k = 0; k < Frames; k++)
                        for (int mu = 0; mu < 2; mu++)
                        {
                            byte[] f = SVFrame(mu, k);
                            pcap_inject(lo, f, (IntPtr)f.Length);
                        }
                    pcap_close(lo);
                };
                send();
                GridControl grid = Field<GridControl>(frmParent.m_frmSVMain._frmSVConfigObj, "syncGrdDataset");
                Assert.True(WaitFor(() => grid.RowCount >= 3));
                // Below the header row: svID, APPID, VLAN, priority, rate.
                Assert.Equal(new[] { "MU01|0x4000|0|0|4000", "MU02|0x4001|5|4|4000" }, Enumerable.Range(2, grid.RowCount - 1)
                    .Select(r => string.Join("|", new[] { 4, 7, 9, 10, 11 }.Select(c => grid[r, c].Text))).OrderBy(t => t));
                // Shown in the list, the streams keep their sync code (2, global) for a later save.
                Assert.All(main.m_GlobalVars._SVDatasetCollection, d => Assert.Equal(2, (int)d.SmpSynch));
                // A channel's label and scale typed in stay when its stream's row is shown again.
                frmSVConfiguration conf = frmParent.m_frmSVMain._frmSVConfigObj;
                DataGridView channels = Field<DataGridView>(conf, "GrdCtrlSVData");
                int mu1 = Enumerable.Range(2, grid.RowCount - 1).Single(r => grid[r, 4].Text == "MU01");
                Call(conf, "fillGrdCtrlSVData", mu1, false);
                channels[1, 0].Value = "Feeder IA";
                channels[4, 0].Value = 2.5;
                Call(conf, "GrdCtrlSVData_CellEndEdit", null, new DataGridViewCellEventArgs(1, 0));
                Call(conf, "GrdCtrlSVData_CellEndEdit", null, new DataGridViewCellEventArgs(4, 0));
                Call(conf, "fillGrdCtrlSVData", mu1, false);
                Assert.Equal("Feeder IA", channels[1, 0].Value);
                Assert.Equal(2.5, channels[4, 0].Value);
                // A stream's settings changed on the trend page replace its dataset in its row and the collection.
                SVDataSet changed = new SVDataSet("MU02", 1, "", 0, 3999, 64, "", "00-11-22-33-44-02", 0, 0, '\0', 1, "", 0, 0);
                frmParent.m_frmSVMain._frmSVConfigObj.onConfigChange(changed);
                Assert.Same(changed, grid[Enumerable.Range(2, grid.RowCount - 1).Single(r => grid[r, 4].Text == "MU02"), 0].Tag);
                Assert.Contains(changed, main.m_GlobalVars._SVDatasetCollection);
                // Stopping on the card gone quiet returns at once, not when the next frame (here 3 s on) arrives.
                WaitFor(() => false, 1000);
                new System.Threading.Thread(() =>
                {
                    System.Threading.Thread.Sleep(3000);
                    IntPtr late = pcap_open_live("lo", 65535, 0, 10, new StringBuilder(256));
                    byte[] f = SVFrame(0, 0);
                    pcap_inject(late, f, (IntPtr)f.Length);
                    pcap_close(late);
                }) { IsBackground = true }.Start();
                System.Diagnostics.Stopwatch stop = System.Diagnostics.Stopwatch.StartNew();
                main.startstopSVScanning();
                Assert.False(main.m_GlobalVars.IsSVScanning);
                Assert.InRange(stop.ElapsedMilliseconds, 0, 1000);
                // Scanned again, the streams update their rows (shown as "VendorX (MAC)"), not add rows.
                main.startstopSVScanning();
                send();
                bool added = WaitFor(() => grid.RowCount > 3, 3000);
                main.startstopSVScanning();
                // Without the vendor list a source MAC is shown bare.
                File.Delete(manuf);
                Assert.Equal("00-11-22-33-44-01", typeof(frmSVConfiguration).GetMethod("getOUIName", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frmParent.m_frmSVMain._frmSVConfigObj, new object[] { "00-11-22-33-44-01" }));
                File.Copy(Path.Combine(TestFolder, "manuf.txt"), manuf, true);
                Assert.False(added, grid[2, 2].Text);
                // The source time: seconds since 1970 plus a 24-bit fraction of a second.
                Assert.Equal(new DateTime(1970, 1, 1).AddSeconds(1700000000.5), new SVDataSet("MU01", 0, "", 0, 3999, 64, "", "00-11-22-33-44-01", 1700000000, 0x800000, '\0', 1, "", 0, 0).svSourceTimeStamp);
            }
        }

        [Fact]
        public void Replay_HandsTheTrendTheSamplesScaledAndOffset()
        {
            using (frmParent main = OpenMainWindow())
            {
                DSeries ia, va;
                // The second stream of the capture, then the first as a second group.
                frmSVTrendContainer page = StartReplay(main, out ia, out va, "MU02", "MU01");
                DSeries ia1 = (DSeries)Field<TreeView>(page, "treeView").Nodes[1].Nodes[0].Nodes[0].Tag;
                Assert.True(WaitFor(() => ia.yValues.Count >= Frames && va.yValues.Count >= Frames && ia1.yValues.Count >= Frames), ia.yValues.Count + " samples");
                // IA scaled by 0.001, VA by 0.01 and offset by 5; sample 20 is the peak.
                Assert.Equal(2.0, ia.yValues[20], 3);
                Assert.Equal(205.0, va.yValues[20], 3);
                Assert.Equal(2.0, ia.yValues.Max(), 3);
                // The second group's stream has its own scale: its IA peaks at 1 A.
                Assert.Equal("IA.Amp", ia1.DisplayName);
                Assert.Equal(1.0, ia1.yValues.Max(), 3);
                Assert.True(WaitFor(() => main.m_GlobalVars.m_SVScanInstnce.bufferOver));
                // Saved and loaded again, a series that lacks its colour in the file is the only one left out.
                page.writeToFile(true, false, false);
                ((System.Xml.XmlElement)main.m_GlobalVars.XmlDocForSVTrend.SelectSingleNode("//*[local-name()='TrendPosition']")).RemoveAttribute("Color");
                page.LoadTrends(false, "G1");
                Assert.Equal(new[] { 1, 2 }, Field<TreeView>(page, "treeView").Nodes.Cast<TreeNode>().Select(g => g.Nodes[0].Nodes.Count));
            }
        }

        [Fact]
        public void Stop_WritesComtradeOfTheChosenChannelsThatTheViewerOpens()
        {
            using (frmParent main = OpenMainWindow())
            {
                DSeries ia, va;
                frmSVTrendContainer page = StartReplay(main, out ia, out va);
                Assert.True(WaitFor(() => main.m_GlobalVars.m_SVScanInstnce.bufferOver));
                page.btnAdd_Click(null, EventArgs.Empty);
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Obsaro", "ComtradeFile");
                string cfg = null;
                Assert.True(WaitFor(() => (cfg = Directory.GetFiles(dir, "G1_SV_*_Data.CFG", SearchOption.AllDirectories).FirstOrDefault()) != null));
                string[] dat = File.ReadAllLines(Path.ChangeExtension(cfg, ".DAT"));
                Assert.Equal(Frames, dat.Length);
                // The .CFG names the two chosen channels with their multipliers; the .DAT rows hold
                // the samples, 250 µs apart: peaks of 1 A and 100 V.
                string[] cfgLines = File.ReadAllLines(cfg);
                Assert.Equal("2, 2A, 0D", cfgLines[1]);
                Assert.StartsWith("1,MU01_00-11-22-33-44-01_IA.Amp, A, , A, 0.001,", cfgLines[2]);
                Assert.StartsWith("2,MU01_00-11-22-33-44-01_VA.Vol, A, , V, 0.01,", cfgLines[3]);
                Assert.Equal("4000, 800", cfgLines[6]);
                Assert.Equal("21,5000,1000,10000", dat[20]);

                // The COMTRADE tab's viewer lists the record in its folder and shows the two
                // channels, from the capture's first sample, with their peaks.
                Field<TabControl>(main, "tbcAdvMain").SelectedTab = Field<TabPage>(main, "tbgComtrade");
                Field<TabControl>(main.m_frmMainComtrade, "mainTab").SelectedTab = Field<TabPage>(main.m_frmMainComtrade, "tabPageComtradeViewr");
                Comtrade.frmMain viewer = Field<Comtrade.frmMain>(main.m_frmMainComtrade, "_frmComtradeMain");
                Assert.True(WaitFor(() => viewer.Visible));
                Field<TextBox>(viewer, "txtBoxPath").Text = Path.GetDirectoryName(cfg);
                Call(viewer, "txtBoxPath_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { Path.GetFileNameWithoutExtension(cfg) }, Field<DataGridView>(viewer, "datGrdViewFiles").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                DataGridView signals = Field<DataGridView>(viewer, "dataGridView_List");
                Assert.Equal(new[] { "MU01_00-11-22-33-44-01_IA.Amp", "MU01_00-11-22-33-44-01_VA.Vol" }, signals.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value));
                foreach (DataGridViewRow r in signals.Rows) r.Cells[0].Value = 1;
                Click(viewer, "glasBtnChnlAdd_Click");
                Click(viewer, "glasBtnShwGrph_Click");
                Comtrade.frmGrphicalView graph = null;
                Assert.True(WaitFor(() => (graph = Field<TabControl>(viewer, "tabControlMain").SelectedTab.Controls.OfType<Comtrade.frmGrphicalView>().FirstOrDefault()) != null
                    && Field<List<Comtrade.AnalogChannel>>(graph, "m_analogChnls").Count(c => c.ChanelID.StartsWith("MU01") && c.yValues.Count == Frames) == 2), string.Join("|", Boxes));
                List<Comtrade.AnalogChannel> drawn = Field<List<Comtrade.AnalogChannel>>(graph, "m_analogChnls").Where(c => c.ChanelID.StartsWith("MU01")).ToList();
                Assert.Equal(new[] { 1.0, 100.0 }, drawn.Select(c => Math.Round(c.GetCalcYVal.Max(), 3)));
                Assert.All(drawn, c => Assert.EndsWith(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(1700000000).ToLocalTime().ToString("HH:mm:ss.ffffff"), c.StartTime));
            }
        }
    }
}
