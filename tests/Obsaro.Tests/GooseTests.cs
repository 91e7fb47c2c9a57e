/*
 * Drives the window's GOOSE features end to end. It builds GOOSE Ethernet frames and an R-GOOSE
 * UDP datagram byte by byte, sends them on the loopback card, and then reads the window's grids,
 * live-data pages, log files and COMTRADE output through reflection. Tlv, Text and Num build the
 * encoded fields, Goose wraps them into a frame, RGoose reuses that frame's PDU inside a session
 * header, and Send injects frames through libpcap. Most tests first open the window with Open or
 * OpenMainWindow, which sets the main and g fields that Scan, Stream and Dispose rely on. Scanning
 * is started with Scan before frames are sent, and Dispose toggles it off again if it is still
 * running.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Obsaro;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// GOOSE on the station bus through the RGOOSE stand-in (libpcap): the card list, scanning and
    /// logging, with frames the test sends itself on the loopback card. Capturing and sending need
    /// root (or CAP_NET_RAW and CAP_NET_ADMIN), as here and on CI.
    /// </summary>
    public class GooseTests : BehindGate
    {
        /// <summary>
        /// libpcap bindings, used by Send to put raw frames on the loopback card.
        /// </summary>
        [DllImport("libpcap.so.0.8")] static extern IntPtr pcap_open_live(string dev, int snaplen, int promisc, int ms, byte[] err);
        [DllImport("libpcap.so.0.8")] static extern int pcap_inject(IntPtr p, byte[] frame, IntPtr size);
        [DllImport("libpcap.so.0.8")] static extern void pcap_close(IntPtr p);

        /// <summary>
        /// Concatenates the body parts and prefixes a one-byte tag and a length. The length is one
        /// byte below 128, otherwise 0x81 followed by one length byte: a 200-byte body gives tag,
        /// 0x81, 200, then the body.
        /// </summary>
        static byte[] Tlv(int tag, params byte[][] body)
        {
            byte[] b = body.SelectMany(x => x).ToArray();
            return new[] { (byte)tag }.Concat(b.Length < 128 ? new[] { (byte)b.Length } : new byte[] { 0x81, (byte)b.Length }).Concat(b).ToArray();
        }

        static byte[] Text(int tag, string s) => Tlv(tag, System.Text.Encoding.ASCII.GetBytes(s));
        /// <summary>
        /// Encodes v big-endian with leading zero bytes dropped, keeping one zero byte for v = 0:
        /// 2000 becomes 07 D0 and 0 becomes 00. Reversing BitConverter's output relies on a
        /// little-endian machine.
        /// </summary>
        static byte[] Num(int tag, uint v) => Tlv(tag, Enumerable.Reverse(BitConverter.GetBytes(v)).SkipWhile(x => x == 0).DefaultIfEmpty((byte)0).ToArray());

        /// <summary>A GOOSE frame of IED1's (n = 1) or IED2's (n = 2, VLAN-tagged) control block.</summary>
        internal static byte[] Goose(int n, uint stNum, uint sqNum, bool b, int i, float f, byte q)
        {
            // The allData entries in order are a boolean (0x83), the integer (0x85), the float,
            // and a bit string. The float is written as a leading byte 8 followed by its four
            // bytes reversed into big-endian. The bit string's first byte, 3, counts the unused
            // trailing bits, so q = 2 reads back as 0000001000000.
            byte[] data = Tlv(0xAB, Tlv(0x83, new[] { (byte)(b ? 1 : 0) }), Num(0x85, (uint)i),
                Tlv(0x87, new byte[] { 8 }, Enumerable.Reverse(BitConverter.GetBytes(f)).ToArray()), Tlv(0x84, new byte[] { 3, q, 0 }));
            // GOOSE PDU with its fields in ascending tag order. The integer fields go through Num,
            // so stNum and sqNum take only as many bytes as their values need, and the entry count
            // 4 matches the four values in data.
            byte[] pdu = Tlv(0x61, Text(0x80, "IED" + n + "LD0/LLN0$GO$GCB" + n), Num(0x81, 2000), Text(0x82, "IED" + n + "LD0/LLN0$DS" + n),
                Text(0x83, "GOID" + n), Tlv(0x84, new byte[8]), Num(0x85, stNum), Num(0x86, sqNum), Tlv(0x87, new byte[1]), Num(0x88, 1),
                Tlv(0x89, new byte[1]), Num(0x8A, 4), data);
            // Destination MAC 01-0C-CD-01-00-0n followed by source MAC 02-00-00-00-00-0n, the
            // addresses the tests read back from each dataset.
            byte[] head = { 1, 0x0C, 0xCD, 1, 0, (byte)n, 2, 0, 0, 0, 0, (byte)n };
            // Only IED2's frame carries a four-byte VLAN tag, which shifts everything after the
            // MAC addresses by four bytes.
            byte[] vlan = n == 2 ? new byte[] { 0x81, 0, 0x80, 5 } : new byte[0];
            // Ethertype 0x88B8, then APPID 0x10 0n, then a two-byte length counting the PDU plus
            // these eight header bytes, then four reserved zero bytes. A 150-byte PDU gives length
            // bytes 00 9E.
            return head.Concat(vlan).Concat(new byte[] { 0x88, 0xB8, 0x10, (byte)n, (byte)((pdu.Length + 8) >> 8), (byte)(pdu.Length + 8), 0, 0, 0, 0 }).Concat(pdu).ToArray();
        }

        /// <summary>An R-GOOSE datagram (IEC 61850-90-5 session, version 1, no security) carrying
        /// the GOOSE PDU of IED3's control block.</summary>
        static byte[] RGoose(uint stNum)
        {
            // be(v, n) writes the low n bytes of v big-endian: be(0x3003, 2) is 30 03.
            Func<int, int, byte[]> be = (v, n) => Enumerable.Range(0, n).Select(k => (byte)(v >> (8 * (n - 1 - k)))).ToArray();
            // Skipping 22 bytes drops IED3's untagged header (12 address bytes, 2 Ethertype bytes,
            // 8 APPID, length and reserved bytes), leaving only the PDU that starts with 0x61.
            byte[] apdu = Goose(3, stNum, 0, true, 3, 3, 0).Skip(22).ToArray();
            // Payload entry: a type byte and a zero byte, a two-byte field, then a two-byte length
            // covering the PDU plus two.
            byte[] payload = new byte[] { 0x81, 0 }.Concat(be(0x3003, 2)).Concat(be(apdu.Length + 2, 2)).Concat(apdu).ToArray();
            // Session body: a four-byte number, the two-byte version 1, twelve zero bytes since
            // the datagram carries no security, then the four-byte payload length and the payload.
            byte[] spdu = be(1, 4).Concat(be(1, 2)).Concat(new byte[12]).Concat(be(payload.Length, 4)).Concat(payload).ToArray();
            // Fixed session header bytes, then the four-byte length of the session body.
            return new byte[] { 0xA1, 0x18, 0x80, 0x16 }.Concat(be(spdu.Length, 4)).Concat(spdu).ToArray();
        }

        /// <summary>Sends frames on the loopback card.</summary>
        internal static void Send(params byte[][] frames)
        {
            // Opens lo non-promiscuously with a 65535-byte snapshot and a 100 ms timeout; the
            // 256-byte buffer receives libpcap's error text.
            IntPtr p = pcap_open_live("lo", 65535, 0, 100, new byte[256]);
            // A zero handle means the card could not be opened, for instance without the capture
            // rights the class summary names, and it fails the test here rather than at a later
            // wait.
            Assert.NotEqual(IntPtr.Zero, p);
            // Frames are injected in argument order, which tests use to decide what arrives first.
            foreach (byte[] f in frames) pcap_inject(p, f, (IntPtr)f.Length);
            pcap_close(p);
        }

        /// <summary>
        /// Set by Open or by the test itself; Dispose uses it to stop scanning and close the
        /// window.
        /// </summary>
        frmParent main;
        /// <summary>
        /// The window's global state, where scanned datasets, COMTRADE items and IGMP lists are
        /// read and seeded.
        /// </summary>
        GlobalVariables g;

        /// <summary>Opens the main window with the loopback card chosen and, when scl is set,
        /// SclFiles/Goose.scd opened from the Files tab as its Open button does (else new messages
        /// are taken in).</summary>
        void Open(bool scl)
        {
            main = OpenMainWindow();
            g = main.m_GlobalVars;
            // The card is chosen through a static setting, so it is set before scanning starts and
            // is read by whatever starts the capture next.
            GStaticVars.sCurrentNetworkCardID = "lo: lo";
            g.checkFirstScanning = true;
            if (!scl)
            {
                // With no SCL file nothing is preloaded, so receiving new items is switched on for
                // scanned frames to create datasets.
                Field<CheckBox>(frmParent.m_frmGOOSEConfig._FrmSubstation, "ckbRecvNewItem").Checked = true;
                return;
            }
            // The schema check reads XSD_2.0 from Application.StartupPath, the runner's folder.
            foreach (string xsd in Directory.GetFiles(Path.Combine(TestFolder, "XSD_2.0")))
                File.Copy(xsd, Path.Combine(Directory.CreateDirectory(Path.Combine(Application.StartupPath, "XSD_2.0")).FullName, Path.GetFileName(xsd)), true);
            File.Copy(Path.Combine(TestFolder, "SclFiles", "Goose.scd"), Path.Combine(tmp, "Goose.scd"));
            frmFileBrowse files = main.m_frmFileBrws;
            // The browser is pointed at the folder and refilled before selecting, because the file
            // is picked out of the list by its item text.
            Field<TextBox>(files, "txtBrowse").Text = tmp;
            files.ListFiles();
            Field<ListView>(files, "lstFiles").Items.Cast<ListViewItem>().First(i => i.Text == "Goose.scd").Selected = true;
            // The timer is started before the open click, so that while the reflected click is
            // still running, each 200 ms tick can find an open frmIEDSelector and invoke its OK
            // handler. Ticks with no selector open do nothing.
            Timer select = new Timer { Interval = 200 };
            select.Tick += delegate
            {
                Form selector = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmIEDSelector);
                selector?.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selector, new object[] { null, EventArgs.Empty });
            };
            select.Start();
            files.GetType().GetMethod("btnFileBrowseOpenFile_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(files, new object[] { null, EventArgs.Empty });
            // Success is judged by a message box reporting both control blocks added. On timeout,
            // the failure text lists every box collected so far.
            Assert.True(WaitFor(() => Boxes.Any(b => b.Contains("2 GOOSE message(s) added")), 120000), string.Join("|", Boxes));
            // Disposing the timer also stops it, so it does not press OK in later dialogs.
            select.Dispose();
        }

        /// <summary>
        /// Invokes a non-public instance method by name with the given arguments. A misspelt name
        /// makes GetMethod return null and the call throw.
        /// </summary>
        static void Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// The same menu item starts and stops scanning, so each call toggles IsGooseDiscovering.
        /// </summary>
        void Scan() => Field<ToolStripMenuItem>(main, "startGOOSEScanningToolStripMenuItem").PerformClick();

        /// <summary>The dataset that takes the values of IED n's stream (its source MAC bound).</summary>
        DataSet Stream(int n) => g._DatasetCollection.Cast<DataSet>().FirstOrDefault(d => d.ControlBlockRef == "IED" + n + "LD0/LLN0$GO$GCB" + n && d.SourceMACAddress == "02-00-00-00-00-0" + n);

        public override void Dispose()
        {
            // A test that fails before opening the window leaves main null, and then there is
            // nothing to close.
            if (main != null)
            {
                // Scanning left running is stopped first, so capture ends before the window it
                // reports to is disposed.
                if (g.IsGooseDiscovering) Scan();
                main.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Walks the network card dialog from its menu item. It checks that the loopback card is
        /// offered, picks it, and checks that the choice is kept in memory and in
        /// GlobalSettings.cfg.
        /// </summary>
        [Fact]
        public void NetworkCardSettingsListsTheCardsAndSavesTheChoice()
        {
            main = OpenMainWindow();
            g = Field<GlobalVariables>(main, "m_GlobalVars");
            string[] listed = null;
            // The menu click opens the card dialog and does not return until it closes, so the
            // dialog is driven from this timer. The timer stops itself on the first tick that
            // finds the dialog, so it acts only once.
            Timer pick = new Timer { Interval = 200 };
            pick.Tick += delegate
            {
                frmNetwrkCardConfig dialog = Application.OpenForms.OfType<frmNetwrkCardConfig>().FirstOrDefault();
                if (dialog == null) return;
                pick.Stop();
                ComboBox cards = Field<ComboBox>(dialog, "cmbNetworkCards");
                // The offered names are captured before choosing, so the assertion checks what the
                // dialog listed and not only what was set.
                listed = cards.Items.Cast<object>().Select(c => c.ToString()).ToArray();
                cards.SelectedItem = "lo: lo";
                Field<Button>(dialog, "btnOK").PerformClick();
            };
            pick.Start();
            Field<ToolStripMenuItem>(main, "forGOOSEScanningToolStripMenuItem").PerformClick();
            pick.Dispose();

            Assert.Contains("lo: lo", listed);
            Assert.Equal("lo: lo", GStaticVars.sCurrentNetworkCardID);
            Assert.Contains("lo: lo", File.ReadAllText(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"));
        }

        /// <summary>
        /// After the SCL file brings in both control blocks, three rounds of frames update them
        /// while scanning; stopping the scan must then freeze the stored numbers.
        /// </summary>
        [Fact]
        public void ScanningListsBothStreamsAndFollowsTheirNumbersUntilStopped()
        {
            Open(true);
            Scan();
            Assert.True(g.IsGooseDiscovering);
            // Round i sends IED1 with state number 1 and sequence i, and IED2 with state number 1
            // + i. The last round (i = 2) leaves sequence 2 on stream 1 and state 3 on stream 2.
            for (uint i = 0; i < 3; i++)
            {
                Send(Goose(1, 1, i, i % 2 == 0, 100 + (int)i, 1.5f * i, (byte)i), Goose(2, 1 + i, 0, false, 7, 0, 0));
                // A fixed pause, so each round is taken in before the next one is sent.
                WaitFor(() => false, 400);
            }
            // Frames are taken in asynchronously, so this waits until both streams show the last
            // round's numbers.
            Assert.True(WaitFor(() => Stream(1)?.SeqNo == 2 && Stream(2)?.StateChangeNo == "3"));
            DataSet one = Stream(1);
            // Values of round 2: boolean true as 1, integer 100 + 2 = 102, float 1.5 * 2 = 3, and
            // quality 2 as the 13 bits 0000001000000.
            Assert.Equal(new[] { "1", "102", "3", "0000001000000" }, new[] { 0, 1, 2, 3 }.Select(k => one.FindDA(k).LiveValue).ToArray());
            Assert.Equal(("01-0C-CD-01-00-01", "GOID1", "02-00-00-00-00-01"), (one.DestMACAddress, one.ApplicationID, one.SourceMACAddress));
            GridControl grid = Field<GridControl>(frmParent.m_frmGOOSEConfig._FrmSubstation, "syncGrdDataset");
            // Rows from 2 on hold one dataset each, and column 9 holds the stream's control block
            // reference.
            Assert.Equal(new[] { "IED1LD0/LLN0$GO$GCB1", "IED2LD0/LLN0$GO$GCB2" }, Enumerable.Range(2, grid.RowCount - 1).Select(r => grid[r, 9].Text));

            Scan();
            Assert.False(g.IsGooseDiscovering);
            // A new state number 9 sent after stopping must leave state number 1 from the scan
            // rounds.
            Send(Goose(1, 9, 0, true, 1, 1, 1));
            // Waits the full second, so a frame that was still taken in would show up in the
            // assertion below.
            WaitFor(() => false, 1000);
            Assert.Equal("1", Stream(1).StateChangeNo);
        }

        /// <summary>
        /// Follows one subscribed stream into the Live Data table, an annunciator LED, a trend and
        /// the COMTRADE page, then checks ComTradeFileGen directly on small item lists.
        /// </summary>
        [Fact]
        public void LiveDataTableAnnunciatorAndTrendFollowASubscribedValue()
        {
            Open(false);
            Scan();
            // With receiving new items on, this first frame creates IED1's dataset.
            Send(Goose(1, 1, 0, false, 5, 0.5f, 0));
            frmSubstation substation = frmParent.m_frmGOOSEConfig._FrmSubstation;
            GridControl grid = Field<GridControl>(substation, "syncGrdDataset");
            // One data row below the two header rows, tagged with the same dataset that Stream(1)
            // finds.
            Assert.True(WaitFor(() => grid.RowCount == 2 && grid[2, 0].Tag == Stream(1)));
            DataSet one = Stream(1);
            // Show Live Data ticked on its row (the first below the two header rows), then the Live Data tab.
            Call(substation, "syncGrdDataset_CheckBoxClick", grid, new GridCellClickEventArgs(2, 15, null));
            Field<Syncfusion.Windows.Forms.Tools.TabControlAdv>(main, "tbcAdvMain").SelectedTab = Field<Syncfusion.Windows.Forms.Tools.TabPageAdv>(main, "tbgLivDat");
            // Without the vendor list the data item selector still lists the stream's items, under the bare MAC;
            // an IED whose name holds a listed one's (IED1LD01 after the stream's IED1LD0) is listed too.
            File.Delete(Path.Combine(Application.StartupPath, "manuf.txt"));
            // Added so the selector's IED list must also show a name that starts with the stream's
            // IED name.
            IED longer = new IED("IED1LD01", "", "");
            g.IEDColl.AddIED(longer, "");
            using (frmSelectGooseDataItem bare = new frmSelectGooseDataItem { m_GlobalVars = g })
            {
                bare.Show();
                Assert.Equal("02-00-00-00-00-01", Field<DataGridView>(bare, "grdDataItem").Rows.Cast<DataGridViewRow>().FirstOrDefault()?.Cells[0].Value);
                Assert.Equal(new[] { "IED1LD0", "IED1LD01" }, Field<ListBox>(bare, "lstIEDs").Items.Cast<string>());
            }
            ((System.Collections.IList)g.IEDColl).Remove(longer);
            // The float picked in the data item selector (it reads manuf.txt from the program's folder).
            File.Copy(Path.Combine(TestFolder, "manuf.txt"), Path.Combine(Application.StartupPath, "manuf.txt"), true);
            frmSelectGooseDataItem pick = new frmSelectGooseDataItem { m_GlobalVars = g };
            pick.Show();
            DataGridView items = Field<DataGridView>(pick, "grdDataItem");
            // Cleared first, so that only the float row is selected when the select handler reads
            // the selection.
            items.ClearSelection();
            items.Rows.Cast<DataGridViewRow>().First(r => ((DA)r.Tag).DataType == DA.DataTypes.Float).Selected = true;
            Call(pick, "btnSelect_Click", null, EventArgs.Empty);
            // SelectedDA gives the float's index in its dataset and its dataset's source MAC,
            // which the analog trend series below uses.
            DA analog = pick.SelectedDA;
            pick.Dispose();
            // A LED on the boolean and a trend of the float, as an activated configuration holds them;
            // the Annunciator page's panel tab, and the trend started.
            Func<int, string> item = k => string.Join("|", one.ControlBlockRef, one.DataSetRef, one.ApplicationID, k, one.SourceMACAddress);
            // Each widget and series names a value by the key that item builds: control block,
            // dataset, application ID, index and source MAC joined with '|'. So item(0) names the
            // boolean.
            System.Xml.XmlDocument conf = new System.Xml.XmlDocument();
            // One annunciator widget at row 1, column 1 bound to the boolean, plus trend file T
            // with an analog chart of the float in red and a digital chart of the boolean in blue.
            // Widget file Bay and cell 1,1 are repeated in the globals set next.
            conf.LoadXml("<SCL><IED><Private type='WidGetConf'><GooseWidgetFile FileName='Bay'><WidgetPosition Row='1' Col='1' WidgetType='15' "
                + "DatasetSignel='" + item(0) + "' DataItemNameForWidget='" + item(0) + "'/></GooseWidgetFile></Private><Private type='TrendConfig'>"
                + "<TrendType type='GooseTrendConfig'><FileName Name='T' Continuous='true' WindowDuration='60' UnitSec='0'><Chart Name='C' Type='Analog'>"
                + "<Series Color='Red' ChartType='' DatasetSignel='" + item(analog.IndexInDataset) + "' SourceMAC='" + analog.Dataset.SourceMACAddress + "'/></Chart>"
                + "<Chart Name='D' Type='Digital'><Series Color='Blue' ChartType='' DatasetSignel='" + item(0) + "' SourceMAC='" + one.SourceMACAddress + "'/></Chart>"
                + "</FileName></TrendType></Private></IED></SCL>");
            (g.XmlDocForGooseWidget, g._ActivateGooseWidgetFile, g.annuciatorRow, g.annuciatorColumn, g.XmlDocForGooseTrend) = (conf, "Bay", 1, 1, conf);
            LiveDataContainer live = main.m_LiveDataContainer;
            // Selecting the annunciator tab and the widget page, then loading trend file T and
            // pressing add, brings up the LED and the trend before any values arrive.
            Field<TabControl>(live, "tabControlAdv1").SelectedTab = Field<TabPage>(live, "tbgAnnunc");
            Field<TabControl>(live._frmWidgetConfigContainer, "tbWindgetConf").SelectedIndex = 1;
            live._frmTrendContainer.LoadTrends(false, "T");
            Call(live._frmTrendContainer, "btnAdd_Click_1", null, EventArgs.Empty);
            // The COMTRADE page logs the boolean and the integer, two items of the same control block.
            frmComTradeConfig comtrade = Field<frmComTradeConfig>(main.m_frmMainComtrade, "_frmComtradeConfig");
            // The boolean (index 0) and the integer (index 1) are added both to the logged list
            // and to the page's chart, whose series later hold the logged values.
            foreach (DA da in new[] { one.FindDA(0), one.FindDA(1) })
            {
                g.m_ComTradeDAs.Add(da);
                comtrade.GetType().GetMethod("AddSeriesToChart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(comtrade, new object[] { da.Name, da, Field<DChart>(comtrade, "chart"), null });
            }
            // The same button starts logging here and stops it later, writing the .dat and .cfg
            // under this name.
            Field<TextBox>(comtrade, "txtFileName").Text = Path.Combine(tmp, "page.dat");
            Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);

            DataGridView table = Field<DataGridView>(live._frmTextualLiveDataDisplay, "grdLiveData");
            WidgetContainer led = Field<TableLayoutPanel>(live._frmWidgetConfigContainer.m_AnnunciatorPanel, "tblLayPnlWidgetBase").Controls.OfType<WidgetContainer>().Single();
            DSeries trend = Field<System.Collections.Generic.List<DChart>>(live._frmTrendContainer.m_frmGooseTrnd, "Charts").First().Series.Single();
            // i = 2, 3, 4 sends booleans true, false, true, integers 42, 43, 44 and floats 1, 1.5,
            // 2. These values are exact in float, so the trend's last value can be compared for
            // equality.
            for (uint i = 2; i < 5; i++)
            {
                bool on = i % 2 == 0;
                Send(Goose(1, i, 0, on, 40 + (int)i, 0.5f * i, 0));
                Assert.True(WaitFor(() => (string)table.Rows[0].Cells[3].Value == (on ? "true" : "false") && led.WidgetValue == (on ? "1" : "0")
                    && trend.yValues.LastOrDefault() == 0.5 * i), i + ": " + table.Rows[0].Cells[3].Value + " " + led.WidgetValue + " " + string.Join(",", trend.yValues));
            }
            // The trend graph paints both charts, the digital one's band in its colour.
            ChartDirector.WinChartViewer viewer = Field<ChartDirector.WinChartViewer>(live._frmTrendContainer.m_frmGooseTrnd, "winChartViewer1");
            // The viewer's chart object is replaced when it redraws, so waiting for a new one
            // means the painted image includes received values.
            ChartDirector.BaseChart drawn = viewer.Chart;
            Assert.True(WaitFor(() => viewer.Chart != drawn));
            using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(viewer.Width, viewer.Height))
            {
                using (System.Drawing.Graphics paint = System.Drawing.Graphics.FromImage(shot))
                    Call(viewer, "OnPaint", new PaintEventArgs(paint, new System.Drawing.Rectangle(0, 0, shot.Width, shot.Height)));
                // Alpha is masked off, so pure blue from the digital series matches 0x0000FF
                // whatever the pixel's opacity.
                int[] colours = Enumerable.Range(0, shot.Width * shot.Height).Select(k => shot.GetPixel(k % shot.Width, k / shot.Width).ToArgb() & 0xFFFFFF).Distinct().ToArray();
                Assert.Contains(0x0000FF, colours);
            }
            // Each message enters the COMTRADE page's record once, in each of its items.
            Assert.True(WaitFor(() => Field<DChart>(comtrade, "chart").Series.Last().yValues.Count >= 3));
            // The extra pause lets any duplicate entries arrive, so the exact lists below also
            // show each message was recorded once.
            WaitFor(() => false, 500);
            Assert.Equal(new double[] { 1, 0, 1 }, Field<DChart>(comtrade, "chart").Series.First().yValues);
            Assert.Equal(new double[] { 42, 43, 44 }, Field<DChart>(comtrade, "chart").Series.Last().yValues);
            // A value of a message no longer loaded is skipped, and the page goes on logging.
            comtrade.UpdateValue(new DA("Ghost", DA.DataTypes.Integer, new DataSet("DS9", "IED9LD0/LLN0$GO$GCB9", "GOID9", 1, 0)));
            // State number 5 with integer 45 must still reach the record after the unknown value
            // was handed in.
            Send(Goose(1, 5, 0, false, 45, 2.5f, 0));
            Assert.True(WaitFor(() => Field<DChart>(comtrade, "chart").Series.Last().yValues.Contains(45)));
            // Values handed in while the page's thread takes them from its queue all reach the record, in order.
            DSeries logged = Field<DChart>(comtrade, "chart").Series.Last();
            int had = logged.yValues.Count;
            // One clone is reused and changed before each hand-in, so the record must keep the
            // value as it was at each call. For example, k = 5 records 42 + 5 % 4 = 43.
            DA burst = (DA)one.FindDA(1).Clone();
            for (int k = 0; k < 20000; k++)
            {
                burst.LiveValue = (42 + k % 4).ToString();
                comtrade.UpdateValue(burst);
            }
            Assert.True(WaitFor(() => logged.yValues.Count >= had + 20000), logged.yValues.Count - had + " of 20000");
            WaitFor(() => false, 500);
            // The sequence 42, 43, 44, 45, 42, ... must follow the earlier samples exactly, with
            // nothing lost, doubled or reordered.
            Assert.Equal(Enumerable.Range(0, 20000).Select(k => 42.0 + k % 4), logged.yValues.Skip(had));
            // Taken before stopping; the .cfg's start time is compared with it.
            DateTime first = logged.xValues.Min();
            Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);
            // Its .cfg gives the integer channel the range of its samples, and the first sample's time (UTC, 24-hour clock).
            string[] cfg = File.ReadAllLines(Path.Combine(tmp, "page.cfg")), data = File.ReadAllLines(Path.Combine(tmp, "page.dat"));
            // After the sample number and time stamp, column 2 of each .dat line is the first
            // channel, the integer.
            double[] samples = data.Select(l => double.Parse(l.Split(',')[2])).ToArray();
            // On the first channel line of the .cfg, fields 8 and 9 are the channel's minimum and
            // maximum.
            Assert.Equal(new[] { samples.Min(), samples.Max() }, cfg[2].Split(',').Skip(8).Take(2).Select(double.Parse));
            // The fourth line from the end is the first sample's date and time.
            Assert.Equal(first.ToUniversalTime().ToString("dd/MM/yyyy,HH:mm:ss.ffff"), cfg[cfg.Length - 4]);
            // Two report leaves without SCL details, logged by arrival time into a folder: each keeps its own values and
            // channel, each value its arrival time (or 1 ms past the last one given out), and the record is named by its stop time.
            Call(comtrade, "btnRemoveAll_Click", null, EventArgs.Empty);
            LEAF[] leaves = new[] { "A", "B" }.Select(n => new LEAF { LeafName = n, IEC61850_Type = "FLOAT32", SCLDetails = "", _fullLeafPath = "IED1LD0$MMXU1$MX$" + n }).ToArray();
            foreach (LEAF l in leaves)
            {
                g.m_ComTradeLeaves.Add(l);
                Call(comtrade, "AddSeriesToChart", l.LeafName, l, Field<DChart>(comtrade, "chart"), null);
            }
            // Ticking both makes txtFileName a folder, in which the record is created under its
            // stop time.
            Field<RadioButton>(comtrade, "rBtnArrivalTime").Checked = Field<CheckBox>(comtrade, "chkBoxComFEDE").Checked = true;
            Field<TextBox>(comtrade, "txtFileName").Text = Path.Combine(tmp, "fede");
            Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);
            DateTime at = DateTime.Now;
            // Leaf A gets values 0 to 999 and B gets 1000 to 1999, both stamped at + 5k ms, so
            // each pair shares one arrival time.
            for (int k = 0; k < 1000; k++)
                foreach (LEAF l in leaves)
                {
                    (l.DefaultValue, l._ArrivalTime) = ((l == leaves[0] ? k : 1000 + k).ToString(), at.AddMilliseconds(5 * k));
                    comtrade.UpdateValue(l);
                }
            DSeries[] two = Field<DChart>(comtrade, "chart").Series.ToArray();
            Assert.True(WaitFor(() => two.All(s => s.yValues.Count >= 1000)));
            WaitFor(() => false, 300);
            // Concatenated per series, the values run 0 to 1999, showing that neither leaf took
            // the other's values.
            Assert.Equal(Enumerable.Range(0, 2000).Select(k => (double)k), two[0].yValues.Concat(two[1].yValues));
            // A keeps at + 5k ms, while B, handed in second with the same time, gets 1 ms more: k
            // = 3 gives A at + 15 ms and B at + 16 ms.
            Assert.Equal(Enumerable.Range(0, 2000).Select(k => at.AddMilliseconds(5 * (k % 1000) + k / 1000)), two[0].xValues.Concat(two[1].xValues));
            // A second is allowed back because the file name only has whole-second resolution.
            DateTime before = DateTime.Now.AddSeconds(-1);
            Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);
            string record = Directory.GetFiles(Path.Combine(tmp, "fede"), "*.dat").Single();
            Assert.InRange(DateTime.ParseExact(Path.GetFileNameWithoutExtension(record), "yyyyMMdd'T'HHmmss", null), before, DateTime.Now);
            Assert.Equal(new[] { "1,IED1LD0$MMXU1$MX$A-Rpt", "2,IED1LD0$MMXU1$MX$B-Rpt" },
                File.ReadAllLines(Path.ChangeExtension(record, "cfg")).Skip(2).Take(2).Select(l => string.Join(",", l.Split(',').Take(2))));
            // A busy analog leaf (every 10 ms) and a boolean set at 5 ms and 55 ms: one row per time, each channel at its latest value (0 before its first).
            Call(comtrade, "btnRemoveAll_Click", null, EventArgs.Empty);
            LEAF busy = new LEAF { LeafName = "V", IEC61850_Type = "FLOAT32", SCLDetails = "", _fullLeafPath = "IED1LD0$MMXU1$MX$V" }, rare = new LEAF { LeafName = "S", IEC61850_Type = "BOOLEAN", SCLDetails = "", _fullLeafPath = "IED1LD0$GGIO1$ST$S" };
            foreach (LEAF l in new[] { busy, rare }) { g.m_ComTradeLeaves.Add(l); Call(comtrade, "AddSeriesToChart", l.LeafName, l, Field<DChart>(comtrade, "chart"), null); }
            // Unticked, so txtFileName names the .dat file itself again.
            Field<CheckBox>(comtrade, "chkBoxComFEDE").Checked = false;
            Field<TextBox>(comtrade, "txtFileName").Text = Path.Combine(tmp, "rare.dat");
            Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);
            // Of the 5 ms steps, only multiples of 10 (busy, value 1000 + ms / 10) and 5 and 55
            // (rare, False then True) are sent. That is twelve values in all, a minute after at.
            for (int ms = 0; ms < 100; ms += 5)
                if (ms % 10 == 0 || ms == 5 || ms == 55)
                {
                    LEAF l = ms % 10 == 0 ? busy : rare;
                    (l.DefaultValue, l._ArrivalTime) = (l == busy ? (1000 + ms / 10).ToString() : (ms == 55).ToString(), at.AddMinutes(1).AddMilliseconds(ms));
                    comtrade.UpdateValue(l);
                }
            Assert.True(WaitFor(() => Field<DChart>(comtrade, "chart").Series.Sum(s => s.yValues.Count) >= 12));
            Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);
            // Each row gives the time in microseconds, then V's latest value, then S's. At 0 ms S
            // has no value yet and reads 0. At 5 ms V still holds 1000 and S is False, so 0. At 55
            // ms V holds 1005 and S becomes 1, which it keeps.
            Assert.Equal(new[] { 0, 5, 10, 20, 30, 40, 50, 55, 60, 70, 80, 90 }.Select(ms => (ms * 1000.0, 1000 + ms / 10, ms >= 55 ? 1 : 0)),
                File.ReadAllLines(Path.Combine(tmp, "rare.dat")).Select(r => r.Split(',').Select(double.Parse).ToArray()).Select(r => (r[1], (int)r[2], (int)r[3])));
            // A channel of -5 and 20000 is scaled by its larger size, so both fit in 16 bits.
            var wide = new[] { -5f, 20000f }.Select((v, k) => new ComTradeItem(new System.Collections.Generic.List<float> { v }, new System.Collections.Generic.List<float>()) { RecDateTime = DateTime.Now.AddSeconds(k) }).ToList();
            Assert.True(new ComTradeFileGen(g, "", wide, DateTime.Now, "").GenerateAsCiiDatFile(1, 0, true, Path.Combine(tmp, "wide.dat")));
            // Both samples come out halved in column 2: 20000 as 10000 and -5 as -2.
            Assert.Equal(new[] { "-2", "10000" }, File.ReadAllLines(Path.Combine(tmp, "wide.dat")).Select(l => l.Split(',')[2].Trim()));
            // Samples are written in time order, also one earlier than all those before it.
            DateTime t0 = DateTime.Now;
            // Items stamped at t0 + 2, + 3 and + 1 seconds, with the last one earliest.
            var late = new[] { 2, 3, 1 }.Select(s => new ComTradeItem(new System.Collections.Generic.List<float> { s }, new System.Collections.Generic.List<float>()) { RecDateTime = t0.AddSeconds(s) }).ToList();
            Assert.True(new ComTradeFileGen(g, "", late, t0, "").GenerateAsCiiDatFile(1, 0, false, Path.Combine(tmp, "late.dat")));
            // Column 1 is microseconds from the earliest item, t0 + 1 s, so that item comes first
            // with 0 and the one at + 3 s comes last with 2000000.
            Assert.Equal(new[] { "0", "1000000", "2000000" }, File.ReadAllLines(Path.Combine(tmp, "late.dat")).Select(l => l.Split(',')[1].Trim()));
            // In a binary file, 20 digital channels take two status words: channels 0-15, then 16-19.
            var bits = new ComTradeItem(new System.Collections.Generic.List<float> { 1 }, Enumerable.Range(0, 20).Select(k => k == 0 || k == 17 ? 1f : 0f).ToList());
            ComTradeFileGen binary = new ComTradeFileGen(g, "", new System.Collections.Generic.List<ComTradeItem> { bits }, t0, "");
            Assert.True(binary.GenerateBinaryDatFile(1, 0, false, Path.Combine(tmp, "bits.dat")));
            // Each binary record starts with a 4-byte sample number, a 4-byte time stamp and the
            // 2-byte analog value, so skipping 10 bytes reaches the status words, written low byte
            // first. Channel 0 sets bit 0 of the first word (01 00) and channel 17 sets bit 1 of
            // the second (02 00).
            Assert.Equal(new byte[] { 1, 0, 2, 0 }, File.ReadAllBytes(Path.Combine(tmp, "bits.dat")).Skip(10));
            // Its .cfg counts the binary file's records, of 14 bytes each here.
            Assert.True(binary.CreateCFGFile(21, 1, 0, 0, 20, t0, 0, "50", new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), t0, false, Path.Combine(tmp, "bits.dat"), 0));
            Assert.Equal("0," + File.ReadAllBytes(Path.Combine(tmp, "bits.dat")).Length / 14, File.ReadAllLines(Path.Combine(tmp, "bits.cfg"))[25]);
        }

        /// <summary>
        /// An R-GOOSE datagram sent to UDP port 102 while scanning becomes a dataset carrying its
        /// IP addresses, and an IGMP join merges sources by multicast group.
        /// </summary>
        [Fact]
        public void RGooseOnUdpPort102IsListedWithItsAddresses()
        {
            Open(false);
            Scan();
            byte[] datagram = RGoose(7);
            using (System.Net.Sockets.UdpClient udp = new System.Net.Sockets.UdpClient())
                udp.Send(datagram, datagram.Length, "127.0.0.1", 102);
            GridControl grid = Field<GridControl>(frmParent.m_frmGOOSEConfig._FrmSubstation, "syncGrdDataset");
            Assert.True(WaitFor(() => grid.RowCount == 2));
            DataSet three = Assert.Single(g._DatasetCollection.Cast<DataSet>());
            // isGoose is false for the UDP stream, both addresses are the loopback the datagram
            // went to, and item 0 is the boolean true, shown as 1.
            Assert.Equal(("IED3LD0/LLN0$GO$GCB3", "7", false, "127.0.0.1", "127.0.0.1", "1"), (three.ControlBlockRef, three.StateChangeNo, three.isGoose, three.SrcIPAddress, three.MulticastAddress, three.FindDA(0).LiveValue));
            // In the grid, column 2 shows the protocol and columns 5 and 6 show the two addresses.
            Assert.Equal(new[] { "R-GOOSE", "127.0.0.1", "127.0.0.1" }, new[] { 2, 5, 6 }.Select(c => grid[2, c].Text));
            // An IGMP join while scanning adds to a subscription the sources of its own group only.
            System.Collections.Generic.List<string> sources = new System.Collections.Generic.List<string> { "10.0.0.1" };
            // The subscription's source list is the local list itself, so the join's additions can
            // be read back from sources directly.
            g.IGMPSubItem.Add(new IGMPItem { multiIPAddress = "239.0.0.1", srcIPAddress = sources });
            g.F6IGMPGroupLst.Add(new F6IGMPGroup { multicastIP = "239.0.0.2", srcIP = new System.Collections.Generic.List<string> { "10.0.0.9" } });
            g.F6IGMPGroupLst.Add(new F6IGMPGroup { multicastIP = "239.0.0.1", srcIP = new System.Collections.Generic.List<string> { "10.0.0.2" } });
            g.m_DiscvInstnce.issueIGMPJoin();
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, sources);
        }

        /// <summary>The UTC value editor of the message and F6 dataset grids, given a value without
        /// milliseconds but with its quality byte.</summary>
        [Fact]
        public void UtcEditorShowsTheDateFlagsAndAccuracyOfAValueWithoutMilliseconds()
        {
            // The trailing hex byte after the time is the quality byte, which the editor splits
            // into its flags and its accuracy.
            using (frmUTCEdit edit = new frmUTCEdit { Value = "2024/03/05 14:25:36 8A" })
            {
                edit.Show();
                // Without milliseconds the value still parses, to a whole-second time.
                Assert.Equal(new DateTime(2024, 3, 5, 14, 25, 36), Field<DateTimePicker>(edit, "dtpValue").Value);
                // The expected reading of that byte: leap second known ticked, both clock flags
                // clear, accuracy at list index 2.
                Assert.Equal((true, false, false, 2), (Field<CheckBox>(edit, "chkLeapSecKnwn").Checked, Field<CheckBox>(edit, "chkClockFailure").Checked,
                    Field<CheckBox>(edit, "chkClockNotSync").Checked, Field<ComboBox>(edit, "NumUpDwnAccOfSencd").SelectedIndex));
            }
        }

        [Fact]
        public void GooseLogStartedAndStoppedShowsTheMessagesAndKeepsOnlyItsFile()
        {
            Open(false);
            Scan();
            ToolStripMenuItem log = Field<ToolStripMenuItem>(main, "startGooseToolStripMenuItem");
            log.PerformClick();
            string folder = GStaticVars.AppDataPath + "\\GooseLogData";
            // Written into the log folder after the log starts. The single-file check at the end
            // shows the log's own file is all that remains.
            File.WriteAllText(folder + "\\older.glg", "");
            // Two streams, then a state change of IED1 after a pause: three messages in all.
            Send(Goose(1, 1, 0, true, 1, 1, 0), Goose(2, 1, 0, true, 1, 1, 0));
            WaitFor(() => false, 500);
            Send(Goose(1, 2, 0, false, 2, 2, 0));
            // The Logging tab's GOOSE page, refreshed every second while the log runs.
            object page = Field<object>(main.m_frmAllLogs, "_frmGooseLogObj");
            Field<CheckBox>(page, "chkRefresh").Checked = true;
            ListView shown = Field<ListView>(page, "lstLog");
            // Waits for all three messages to be listed on the refreshed page before stopping the
            // log.
            Assert.True(WaitFor(() => shown.Items.Count >= 3, 10000));
            log.PerformClick();

            // Column 1 holds the control block and column 5 the state number, here 2 from the
            // third frame.
            Assert.Contains(shown.Items.Cast<ListViewItem>(), r => r.SubItems[1].Text == "IED1LD0/LLN0$GO$GCB1" && r.SubItems[5].Text == "2");
            string file = Assert.Single(Directory.GetFiles(folder));
            // The remaining file deserializes with BinaryFormatter into a list of datasets that
            // must not be empty.
            using (FileStream f = File.OpenRead(file))
                Assert.NotEmpty((System.Collections.Generic.List<DataSet>)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(f));
        }

        /// <summary>
        /// Of four frames sent, only the last, complete GOOSE frame may create a dataset.
        /// </summary>
        [Fact]
        public void FramesThatAreNotGooseOrCutShortAreSkipped()
        {
            Open(false);
            Scan();
            byte[] good = Goose(2, 4, 0, true, 1, 1, 0), other = (byte[])good.Clone();
            // IED2's VLAN tag puts the Ethertype at bytes 16 and 17 (12 address bytes plus 4 tag
            // bytes), so byte 17 is its second byte.
            other[17] = 0xBA;                             // Ethertype 0x88BA (sampled values)
            // A 60-byte cut of IED1's frame and the good frame without its last 3 bytes are sent
            // between the wrong-Ethertype frame and the good frame.
            Send(other, Goose(1, 1, 0, true, 1, 1, 0).Take(60).ToArray(), good.Take(good.Length - 3).ToArray(), good);
            Assert.True(WaitFor(() => Stream(2)?.StateChangeNo == "4"));
            // A further pause, so any of the earlier frames that was going to be taken in would
            // show.
            WaitFor(() => false, 500);
            // No dataset for IED1 and only one in all: none of the cut or foreign frames left
            // anything behind.
            Assert.Null(Stream(1));
            Assert.Single(g._DatasetCollection.Cast<DataSet>());
        }
    }
}
