using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The 61850 client (Communication > Start Client, the MMS tab, commands, reports) against the
    /// plain IED stand-ins behind the client libraries (stubs/native/pClient.c, RunTime.c), on
    /// SclFiles/RuntimeTwoIED.scd opened for the client: IEDA (LD0, buffered report of DSA) and
    /// IEDB (CTRL, a controllable SPCSO1, unbuffered report of DSB), both at 127.0.0.1 (IEDB is
    /// moved to 127.0.0.2 in the IP dialog).
    /// </summary>
    public class RuntimeTests : BehindGate
    {
        const string Scl = "RuntimeTwoIED.scd";

        static void Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);

        /// <summary>Opens the SCL from the Files tab for the client, every IED ticked in the selector.</summary>
        frmParent OpenForClient()
        {
            frmParent main = OpenMainWindow();
            OpenScl(main, Scl, true);
            Assert.True(WaitFor(() => main.m_GlobalVars._61850ClientIEDColl.Count == 2), string.Join("|", Boxes));
            return main;
        }

        /// <summary>Communication > Start Client; the IP dialog it opens is answered with both IEDs ticked (or none), IEDB at 127.0.0.2.</summary>
        void StartClient(frmParent main, bool tick = true)
        {
            using (Timer ip = new Timer { Interval = 200 })
            {
                ip.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmSetIEDIP);
                    if (dialog == null) return;
                    foreach (DataGridViewRow row in Field<DataGridView>(dialog, "GrdIEDList").Rows) row.Cells[2].Value = tick;
                    Field<DataGridView>(dialog, "GrdIEDList").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "IEDB").Cells[1].Value = "127.0.0.2";
                    Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                };
                ip.Start();
                Call(main, "startRuntimeValuesToolStripMenuItem1_Click", null, EventArgs.Empty);
            }
        }

        /// <summary>Opens the SCL for the client, starts the client and runs the body; the client is
        /// stopped at the end as the program does on exit (its driver threads keep a process alive).</summary>
        void WithClient(Action<frmParent> body)
        {
            using (frmParent main = OpenForClient())
            {
                try
                {
                    StartClient(main);
                    Assert.True(WaitFor(() => ClientLog(main).Length >= 2), string.Join("|", Boxes));
                    body(main);
                }
                finally
                {
                    main.startstopRunTimeValue("STOP");
                    // Its finalizer frees the driver library once more: in one test process that
                    // would be the next test's load.
                    GC.SuppressFinalize(main.m_GlobalVars.m_RuntimeConfigHelper);
                }
            }
        }

        static string[] ClientLog(frmParent main) =>
            Field<ListView>(Field<object>(main.m_frm61850, "m_frmIEDDetails"), "rchTxtBox").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();

        static Form Details(frmParent main) => Field<Form>(main.m_frm61850, "m_frmIEDDetails");

        /// <summary>Selects the MMS tree's node of the path (IED, then the nodes under its LD) as a click does.</summary>
        static void SelectNode(frmParent main, params string[] path)
        {
            TreeView tree = Field<TreeView>(Details(main), "trvIEDDetails");
            TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text.StartsWith(path[0])).Nodes[0];
            foreach (string text in path.Skip(1))
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
            tree.SelectedNode = node;
            Call(Details(main), "trvIEDDetails_AfterSelect", tree, new TreeViewEventArgs(node));
        }

        /// <summary>A left click in the middle of a grid cell, as the mouse gives it: press, then release.</summary>
        static void Click(Syncfusion.Windows.Forms.Grid.GridControl grid, int row, int col)
        {
            int x = Enumerable.Range(0, col).Sum(grid.GetColWidth) + grid.GetColWidth(col) / 2;
            int y = Enumerable.Range(0, row).Sum(grid.GetRowHeight) + grid.GetRowHeight(row) / 2;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            Call(grid, "OnMouseDown", e);
            Call(grid, "OnMouseUp", e);
        }

        [Fact]
        public void StartClientConnectsBothIedsAndStopClientDisconnectsThem()
        {
            WithClient(main =>
            {
                Assert.Equal(new[] { "IEDA connected", "IEDB connected" }, ClientLog(main).OrderBy(s => s));
                // The MMS tab's tree takes the address given in the IP dialog.
                Assert.Contains("IEDB(127.0.0.2)", Field<TreeView>(Details(main), "trvIEDDetails").Nodes.Cast<TreeNode>().Select(n => n.Text));
                Call(main, "startRuntimeValuesToolStripMenuItem1_Click", null, EventArgs.Empty);
                Assert.True(WaitFor(() => ClientLog(main).Length >= 4));
                Assert.Equal(new[] { "IEDA disconnected", "IEDB disconnected" }, ClientLog(main).Skip(2).OrderBy(s => s));
            });
        }

        [Fact]
        public void TheWatchListShowsALeafsValueAndAWrittenValueOnTheNextRead()
        {
            WithClient(main =>
            {
                Form details = Details(main);
                SelectNode(main, "IEDA", "GGIO1", "ST", "Ind1");
                DataGridView leaves = Field<DataGridView>(details, "grdLeaves");
                DataGridViewRow stVal = leaves.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "GGIO1.ST.Ind1.stVal");
                Call(details, "grdLeaves_CellContentClick", leaves, new DataGridViewCellEventArgs(5, stVal.Index));
                DataGridView watch = Field<DataGridView>(details, "grdWatchWindow");
                Assert.Equal("GGIO1.ST.Ind1.stVal", watch.Rows[0].Cells[0].Value);
                // The refresh worker writes the watch rows through the UI thread.
                bool offUiThread = false;
                watch.CellValueChanged += delegate { offUiThread |= watch.InvokeRequired; };
                Field<CheckBox>(details, "chkBoxReadFromServer").Checked = true;
                Call(details, "setRefreshTimer");
                Assert.True(WaitFor(() => "0".Equals(watch.Rows[0].Cells[3].Value) && "FALSE".Equals(watch.Rows[0].Cells[2].Value)));

                stVal.Cells[3].Value = "TRUE";
                leaves.CurrentCell = stVal.Cells[0];
                Call(details, "btnWriteSlctedValue2Servr_Click", null, EventArgs.Empty);
                Assert.True(WaitFor(() => "1".Equals(watch.Rows[0].Cells[3].Value) && "TRUE".Equals(watch.Rows[0].Cells[2].Value)));
                Assert.False(offUiThread);
                // A write the device rejects (to a server that is not connected) reports failure; an accepted one success.
                GlobalVariables g = main.m_GlobalVars;
                int notConnected = Math.Max(g._61850ClientIEDColl["IEDA"].ServerIndex, g._61850ClientIEDColl["IEDB"].ServerIndex) + 1;
                Assert.False(g.m_RunTimeHelperInstnce.SetData(notConnected, "IEDALD0", "GGIO1$ST$Ind1$stVal", "false"));
                Assert.True(g.m_RunTimeHelperInstnce.SetData(g._61850ClientIEDColl["IEDA"].ServerIndex, "IEDALD0", "GGIO1$ST$Ind1$stVal", "true"));
            });
        }

        [Fact]
        public void ACommandFromTheCommandWindowIsAnsweredAndItsResultShown()
        {
            WithClient(main =>
            {
                Call(Details(main), "btnCmdIssue_Click", null, EventArgs.Empty);
                Form cmd = Application.OpenForms.Cast<Form>().First(f => f is frmIssueCmd);
                ComboBox objects = Field<ComboBox>(cmd, "cmbObject");
                objects.SelectedItem = objects.Items.Cast<object>().First(o => o.ToString() == "IEDBCTRL/GGIO1.CO.SPCSO1");
                System.Windows.Forms.Label result = Field<System.Windows.Forms.Label>(cmd, "lblResult");
                Call(cmd, "btnSelect_Click", null, EventArgs.Empty);
                Assert.Equal("Select succeeded", result.Text);
                Call(cmd, "btnOperate_Click", null, EventArgs.Empty);
                Assert.Equal("Operate succeeded", result.Text);
                Call(cmd, "btnCancel_Click", null, EventArgs.Empty);
                Assert.Equal("Cancel succeeded", result.Text);
                // The IED keeps the value operated.
                Assert.Equal("true", main.m_GlobalVars.m_RunTimeHelperInstnce.GetStructData(main.m_GlobalVars._61850ClientIEDColl["IEDB"].ServerIndex, "IEDBCTRL", "GGIO1$CO$SPCSO1$Oper$ctlVal"));
                cmd.Close();
            });
        }

        /// <summary>MMS > Config Report: clicks brcbA's Enable and Live Data boxes; returns its row of the grid.</summary>
        static int EnableBrcbA(frmParent main, out Syncfusion.Windows.Forms.Grid.GridControl grid)
        {
            var blocks = grid = Field<Syncfusion.Windows.Forms.Grid.GridControl>(Field<frmConfigRuntimeRpt>(Details(main), "_frmConfRpt"), "syncGrdDataset");
            int row = Enumerable.Range(1, blocks.RowCount).First(r => blocks[r, 3].Text == "IEDALD0/LLN0$BR$brcbA");
            Click(grid, row, 8);
            Click(grid, row, 9);
            return row;
        }

        [Fact]
        public void AnEnabledReportOfAChangedValueReachesTheLiveDataViewAndTheReportLogAndPollingIsLogged()
        {
            WithClient(main =>
            {
                GlobalVariables g = main.m_GlobalVars;
                main.startRuntimeToolStripMenuItem_Click(null, EventArgs.Empty);
                main.startPollingToolStripMenuItem_Click(null, EventArgs.Empty);
                frmConfigRuntimeRpt config = Field<frmConfigRuntimeRpt>(Details(main), "_frmConfRpt");
                int row = EnableBrcbA(main, out var grid);
                Assert.Equal(new[] { "1", "1" }, new[] { grid[row, 8].Text, grid[row, 9].Text });
                Assert.DoesNotContain(Boxes, b => b.Contains("report"));
                // The page's captions are at least a line high (Mono draws no text in a lower label).
                Assert.All(new[] { "label1", "label2", "label3", "lblIPAddress", "label4", "label5" }, l => Assert.True(Field<System.Windows.Forms.Label>(config, l).Height >= Field<System.Windows.Forms.Label>(config, l).PreferredHeight, l));
                g.m_RunTimeHelperInstnce.SetData(g._61850ClientIEDColl["IEDA"].ServerIndex, "IEDALD0", "GGIO1$ST$Ind1$stVal", "true");
                g.m_RunTimeHelperInstnce.SetData(g._61850ClientIEDColl["IEDA"].ServerIndex, "IEDALD0", "GGIO1$MX$AnIn1$mag$f", "20.25");
                Assert.True(WaitFor(() => g._ReportLoggedItems.Count > 1));
                WaitFor(() => false, 500);
                // The Live Data tab, opened after the reports came as a user does, shows the last one's header.
                Field<Syncfusion.Windows.Forms.Tools.TabControlAdv>(main, "tbcAdvMain").SelectedTab = Field<Syncfusion.Windows.Forms.Tools.TabPageAdv>(main, "tbgLivDat");
                DataGridView reports = Field<DataGridView>(main.m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay, "grdRptWindow");
                Assert.Equal("IEDALD0/LLN0$BR$brcbA", reports.Rows[0].Cells[1].Value);
                Assert.True(reports.Visible);
                Assert.True(WaitFor(() => "2".Equals(reports.Rows[0].Cells[4].Value)));
                Assert.Equal("IEDA_RPT", reports.Rows[0].Cells[0].Value);
                // A click on the row shows in the Dataset items the value of each item of the
                // last report, before and after the tab was first opened.
                Form window = main.m_LiveDataContainer._frmTextualLiveDataDisplay.m_frmRptValDisplay;
                TreelistVew items = Field<TreelistVew>(window, "tlstvDataItems");
                Func<string> shown = () => string.Join("|", items.Nodes.Select(n => n.Text + " " + n.GetColumnValue(3)));
                Func<string, bool> shows = values =>
                {
                    Call(window, "grdRptWindow_CellClick", reports, new DataGridViewCellEventArgs(0, 0));
                    return shown() == values;
                };
                Assert.True(WaitFor(() => shows("LD0/GGIO1.ST.Ind1.stVal 1|LD0/GGIO1.MX.AnIn1.f 20.25")), shown());
                g.m_RunTimeHelperInstnce.SetData(g._61850ClientIEDColl["IEDA"].ServerIndex, "IEDALD0", "GGIO1$MX$AnIn1$mag$f", "33.5");
                Assert.True(WaitFor(() => "3".Equals(reports.Rows[0].Cells[4].Value)));
                Assert.True(WaitFor(() => shows("LD0/GGIO1.ST.Ind1.stVal 1|LD0/GGIO1.MX.AnIn1.f 33.5")), shown());
                Assert.Contains(g._ReportLoggedItems, r => r.RcbRef == "IEDALD0/LLN0$BR$brcbA" && r.Header.SqNum == 1);
                Assert.True(WaitFor(() => g._RuntimeLoggedItems.ToArray().Any(i => i.LeafName == "GGIO1.ST.Ind1.stVal" && i.ItemValue == "true")));
                // The report is logged once.
                WaitFor(() => false, 1000);
                Assert.Single(g._ReportLoggedItems, r => r.Header.SqNum == 1);
            });
        }

        /// <summary>Answers the chart type (analog) and item type (Report) dialogs and picks IEDA's
        /// report item of the leaf in the report data item picker, while the action runs (a GOOSE
        /// picker is closed).</summary>
        static void PickReportItem(string leafName, Action action)
        {
            using (Timer dialogs = new Timer { Interval = 200 })
            {
                dialogs.Tick += delegate
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (dialog is frmChartType)
                        {
                            Field<RadioButton>(dialog, "rdbAnalog").Checked = true;
                            Call(dialog, "btnOk_Click", null, EventArgs.Empty);
                        }
                        else if (dialog is frmDataType)
                        {
                            Field<RadioButton>(dialog, "rdbReport").Checked = true;
                            Call(dialog, "btnOk_Click", null, EventArgs.Empty);
                        }
                        else if (dialog is frmSelectRuntimeDataItem && dialog.Visible)
                        {
                            DataGridView items = Field<DataGridView>(dialog, "grdDataItem");
                            items.ClearSelection();
                            items.Rows.Cast<DataGridViewRow>().First(r => "IEDA".Equals(r.Cells[0].Value) && ((LEAF)r.Tag).LeafName == leafName).Selected = true;
                            Call(dialog, "btnSelect_Click", null, EventArgs.Empty);
                        }
                        else if (dialog is frmSelectGooseDataItem)
                            dialog.Close();
                    }
                };
                dialogs.Start();
                action();
            }
        }

        [Fact]
        public void AReportItemPickedForATrendSeriesTheComtradeLogAndAnAnnunciatorLedGetsItsWrittenValues()
        {
            WithClient(main =>
            {
                GlobalVariables g = main.m_GlobalVars;
                Action<string, string> write = (leaf, value) => g.m_RunTimeHelperInstnce.SetData(g._61850ClientIEDColl["IEDA"].ServerIndex, "IEDALD0", leaf, value);
                main.startRuntimeToolStripMenuItem_Click(null, EventArgs.Empty);
                // brcbA (dataset DSA: Ind1.stVal, AnIn1.mag.f) enabled, with Live Data.
                EnableBrcbA(main, out _);
                // The report data item picker lists each item of the blocks' datasets once, with its IED, LD and type.
                using (frmSelectRuntimeDataItem picker = new frmSelectRuntimeDataItem(true, true) { m_GlobalVars = g })
                {
                    picker.Show();
                    Assert.Equal(new[] { "IEDA|LD0|RT_BOOL", "IEDA|LD0|RT_FLOATING_POINT", "IEDB|CTRL|RT_BOOL" },
                        Field<DataGridView>(picker, "grdDataItem").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[4].Value).OrderBy(s => s));
                }

                // Live Data > Annunciator > configuration: a new layout, its first cell an LED on
                // Ind1.stVal (Data Item's "..." as a click gives it, type Report); saved and activated.
                LiveDataContainer live = main.m_LiveDataContainer;
                Field<Syncfusion.Windows.Forms.Tools.TabControlAdv>(main, "tbcAdvMain").SelectedTab = Field<Syncfusion.Windows.Forms.Tools.TabPageAdv>(main, "tbgLivDat");
                Field<TabControl>(live, "tabControlAdv1").SelectedTab = Field<TabPage>(live, "tbgAnnunc");
                frmWidgetConf conf = live._frmWidgetConfigContainer._frmWidgetConf;
                Field<ComboBox>(conf, "cmbFileName").SelectedItem = "Create New Config...";
                Field<TextBox>(conf, "txtCreateNewFileName").Text = "Leds";
                Call(conf, "btnCreateNewFileOK_Click", null, EventArgs.Empty);
                Call(conf, "grdAnnuanciationView_CellClick", null, new DataGridViewCellEventArgs(0, 0));
                PropertyGrid properties = Field<PropertyGrid>(conf, "propertyGrid1");
                Func<string, GridItem> item = label =>
                {
                    GridItem root = properties.SelectedGridItem;
                    while (root.Parent != null) root = root.Parent;
                    return root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == label);
                };
                GridItem type = item("Annunciator Type");
                type.GetType().GetMethod("SetValue", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(type, new object[] { WidgetContainer.eWidgetType.Led, null });
                PickReportItem("GGIO1$ST$Ind1$stVal", () =>
                {
                    item("Data Item for Widget").Select();
                    Call(Field<Control>(properties, "property_grid_view"), "DialogButtonClicked", null, EventArgs.Empty);
                });
                // An item rebuilt from a saved reference whose leaf is not loaded keeps what it is given.
                SelectedItem kept = new SelectedItem();
                kept.SetValues("IEDZ", "LD9", "", "", "", "GGIO9$ST$Ind1$stVal", "", "", "", "", "");
                kept.ControlBlockRef = "cb";
                Assert.Equal("IEDZ|LD9|cb", kept.IEDName + "|" + kept.LDName + "|" + kept.ControlBlockRef);
                Call(conf, "btnSave_Click", null, EventArgs.Empty);
                Call(conf, "btnActivateConf_Click", null, EventArgs.Empty);
                Assert.Contains("The configuration is activated.", Boxes);
                // The panel's LED follows TRUE, FALSE, TRUE written through the client.
                Field<TabControl>(live._frmWidgetConfigContainer, "tbWindgetConf").SelectedIndex = 1;
                WidgetContainer led = Field<TableLayoutPanel>(live._frmWidgetConfigContainer.m_AnnunciatorPanel, "tblLayPnlWidgetBase").Controls.OfType<WidgetContainer>().Single();
                object lamp = Field<object>(led, "_Led");
                foreach (bool on in new[] { true, false, true })
                {
                    write("GGIO1$ST$Ind1$stVal", on ? "true" : "false");
                    Assert.True(WaitFor(() => (bool)lamp.GetType().GetProperty("Value").GetValue(lamp) == on), on + ": " + led.WidgetValue);
                }

                // Live Data > Trend: a new graph with an analog chart, AnIn1.mag.f added as a Report series; Start Plot.
                frmTrendContainer trend = live._frmTrendContainer;
                Call(trend, "btnAddNewFile_Click", null, EventArgs.Empty);
                Field<TextBox>(trend, "txtFileName").Text = "rpt";
                Call(trend, "btnFilenameOk_Click", null, EventArgs.Empty);
                PickReportItem("GGIO1$MX$AnIn1$mag$f", () =>
                {
                    Call(trend, "btnAddChart_Click", null, EventArgs.Empty);
                    Call(trend, "btnAddSeries_Click", null, EventArgs.Empty);
                });
                DSeries series = Field<System.Collections.Generic.List<DChart>>(trend.m_frmGooseTrnd, "Charts").Single().Series.Single();
                Call(trend, "btnAdd_Click_1", null, EventArgs.Empty);
                // COMTRADE > Configuration: Start log with no item picked is refused; AnIn1.mag.f
                // added as a Report item; Start log.
                frmComTradeConfig comtrade = Field<frmComTradeConfig>(main.m_frmMainComtrade, "_frmComtradeConfig");
                string dat = Path.Combine(tmp, "rec.dat");
                Field<TextBox>(comtrade, "txtFileName").Text = dat;
                Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);
                Assert.True(WaitFor(() => Boxes.Contains("Could not start Logging. Please select at-least one data item for logging")));
                Assert.False(g._ComtradeLogRunning);
                PickReportItem("GGIO1$MX$AnIn1$mag$f", () => Call(comtrade, "btnAddItem_Click", null, EventArgs.Empty));
                int boxes = Boxes.Count;
                Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);
                Assert.True(g._ComtradeLogRunning, string.Join("|", Boxes.Skip(boxes)));

                // Values of AnIn1.mag.f written through the client reach the series' points and the COMTRADE log.
                double[] written = { 41.5, -42.25, 43.75 };
                try
                {
                    foreach (double value in written)
                    {
                        write("GGIO1$MX$AnIn1$mag$f", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        Assert.True(WaitFor(() => series.yValues.Contains(value) && Field<DChart>(comtrade, "chart").Series.Single().yValues.Contains(value)),
                            value + ": " + string.Join(",", series.yValues) + " / " + string.Join(",", Field<DChart>(comtrade, "chart").Series.Single().yValues));
                    }
                }
                finally
                {
                    // Stop log (its logging thread, not a background one, would keep the process alive), Stop Plot.
                    Call(comtrade, "btnStartLog_Click", null, EventArgs.Empty);
                    Call(trend, "btnAdd_Click_1", null, EventArgs.Empty);
                }
                Assert.True(WaitFor(() => Boxes.Count > boxes));
                Assert.Equal(new[] { "Successfully generated file" }, Boxes.Skip(boxes));
                // The .cfg names one analogue channel; the .dat holds a sample per written value
                // (raw times the channel's a, plus b), each at its own time. The IED's poll every
                // 10 s may add a sample repeating the value it holds (at first 0).
                string[] cfg = File.ReadAllLines(Path.ChangeExtension(dat, ".cfg"));
                Assert.Equal("1,1A,0D", cfg[1]);
                string[] channel = cfg[2].Split(',');
                double scale = double.Parse(channel[5]), offset = double.Parse(channel[6]);
                double[] samples = File.ReadAllLines(dat).Where(l => l.Length > 0).Select(l => Math.Round(double.Parse(l.Split(',')[2]) * scale + offset, 2)).ToArray();
                Assert.Equal(written, samples.Where((v, i) => v != 0 && (i == 0 || v != samples[i - 1])));

                // A chart added after one was deleted takes a name that no other chart has.
                TreeView charts = Field<TreeView>(trend, "treeView");
                PickReportItem("", () =>
                {
                    Call(trend, "btnAddChart_Click", null, EventArgs.Empty);
                    Call(trend, "btnAddChart_Click", null, EventArgs.Empty);
                    charts.SelectedNode = charts.Nodes[1];
                    Call(trend, "btnDeleteChart_Click", null, EventArgs.Empty);
                    Call(trend, "btnAddChart_Click", null, EventArgs.Empty);
                });
                Assert.Equal(3, charts.Nodes.Cast<TreeNode>().Select(n => n.Text).Distinct().Count());
            });
        }

        [Fact]
        public void StartingTheClientWithNoIedTickedGivesTheProgramsMessage()
        {
            using (frmParent main = OpenForClient())
            {
                // An unticked IED's address edited to three parts is refused; the IED keeps its address.
                System.Collections.Generic.List<ied_ip> ips = new System.Collections.Generic.List<ied_ip>();
                using (frmSetIEDIP dialog = new frmSetIEDIP(main.m_GlobalVars, ref ips))
                {
                    dialog.Show();
                    DataGridViewRow iedb = Field<DataGridView>(dialog, "GrdIEDList").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "IEDB");
                    iedb.Cells[2].Value = false;
                    iedb.Cells[1].Value = "127.0.0";
                    Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                }
                Assert.Equal("127.0.0.1", main.m_GlobalVars._61850ClientIEDColl["IEDB"].IPAddress);
                StartClient(main, false);
                Assert.Contains("No IED has been configured for runtime. Please configure an IED to start 61850 client", Boxes);
                Assert.Empty(ClientLog(main));
            }
        }
    }
}
