using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using Obsaro;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The GOOSE Messages editor as the main window builds it: a GOOSE
    /// message edited and its details, the substation grid's flag columns, the F6 pages and the
    /// report page; then the F6 instrument's address box and the Live Data annunciator panel.
    /// Needs MONO_IOMAP=all.
    /// </summary>
    public class GooseEditorTests : BehindGate
    {
        readonly GlobalVariables gv = new GlobalVariables();
        readonly frmGOOSEEditorMain editor;

        public GooseEditorTests()
        {
            GStaticVars.AppDataPath = tmp;
            gv.m_DiscvInstnce = new DiscoveryHelper(gv);
            editor = new frmGOOSEEditorMain(gv);
            editor.Show();
        }

        public override void Dispose()
        {
            editor.Dispose();
            base.Dispose();
        }

        static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void GooseMessageWithTheSclDashMacIsSavedAndItsDetailsShowEveryMember()
        {
            Action<Form> names = edit =>
            {
                foreach (string[] f in new[] { new[] { "txtIEDName", "IEDB" }, new[] { "txtLDName", "PROT" }, new[] { "txtGoCBRef", "IEDBPROT/LLN0$GO$GCB02" },
                    new[] { "txtDataSetName", "DSB" }, new[] { "txtGoID", "IEDB_GOOSE" }, new[] { "txtDestMAC", "01-0C-CD-01-00-0B" } })
                    Field<TextBox>(edit, f[0]).Text = f[1];
            };
            // Add new > New dataset > GOOSE, a Save with the source MAC empty refused, then Cancel:
            // the page's buttons act again (under Mono the windows a ShowDialog disabled stay so
            // when the dialog is only hidden), and Add new opens the type dialog again.
            frmSubstation page = editor._FrmSubstation;
            string step = "type";
            using (Timer user = new Timer { Interval = 200 })
            {
                user.Tick += delegate
                {
                    Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f is frmMessageType || f is frmGooseMsgEdit));
                    if (step == "type" && open is frmMessageType)
                    {
                        step = "editor";
                        open.BeginInvoke((Action)(() => Call(open, "button1_Click")));
                    }
                    else if (step == "editor" && open is frmGooseMsgEdit)
                    {
                        names(open);
                        Call(open, "btnSave_Click");
                        step = "cancelled " + open.DialogResult;
                        Call(open, "btnCancel_Click");
                    }
                    else if (step == "again" && open is frmMessageType)
                    {
                        step = "closed";
                        Call(open, "button3_Click");
                    }
                };
                user.Start();
                Call(page, "newDatasetToolStripMenuItem_Click");
                Assert.Equal("cancelled None", step);
                Assert.Equal(new[] { "Please enter a value." }, Boxes);
                Assert.All(new[] { "btnAddNewDataSet", "btnViewDetail", "btnCapabilityReq", "btnCopareIED", "btnAddNewSubStnDataItem" }, b => Assert.True(Field<Button>(page, b).Enabled, b));
                step = "again";
                Field<Button>(page, "btnAddNewDataSet").PerformClick();
                Field<ToolStripMenuItem>(page, "newDatasetToolStripMenuItem").PerformClick();
                Assert.Equal("closed", step);
                Boxes.Clear();
            }
            using (frmGooseMsgEdit edit = new frmGooseMsgEdit(gv, false, true) { bIsNew = true, _IEds = gv.IEDColl, gooseConfigEdit = new GOOSEEditConfig() })
            {
                edit.Show();
                names(edit);
                Field<NumericUpDown>(edit, "updDataItems").Value = 3;
                // The source MAC is asked for as the names are.
                Call(edit, "btnSave_Click");
                Assert.NotEqual(DialogResult.OK, edit.DialogResult);
                Assert.Equal(new[] { "Please enter a value." }, Boxes);
                Field<ComboBox>(edit, "cmbSrcMAC").Text = "00-1B-2C-3D-4E-5F";
                Call(edit, "btnSave_Click");
                Assert.Equal(DialogResult.OK, edit.DialogResult);

                TreelistVew tree = Field<TreelistVew>(editor._FrmSubstation, "tlstvDataItems");
                gv.DisplayDatasetItemInTreeListView(tree, edit.dataset, 1, 1, null);
                Assert.Equal(new[] { "1  -  1", "2  -  2", "3  -  3" }, tree.Nodes.Select(n => n.Text).ToArray());
                // Each member is drawn, the first one too.
                tree.Refresh();
                Application.DoEvents();
                Assert.Equal(tree.Nodes.ToArray(), Field<System.Collections.Generic.List<TreeListNode>>(tree, "VisibleNodes").ToArray());

                // A click on the value cell opens the list of the item's values, and the value
                // picked is kept; a click on the label cell opens a text box whose text is kept.
                TreeListNode first = tree.Nodes.First();
                ClickCell(tree, first, 2);
                // It stays open when the tree is painted again.
                tree.Refresh();
                ListBox values = Field<ListBox>(tree, "_ComboBxList");
                Assert.True(values.Visible, "value list");
                // A click in the list with no value picked closes it and keeps the value.
                string before = ((DA)first.Tag).DefaultValue;
                values.SelectedIndex = -1;
                typeof(TreelistVew).GetMethod("_ComboBxList_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { values, EventArgs.Empty });
                Assert.False(values.Visible, "closed without a value");
                Assert.Equal(before, ((DA)first.Tag).DefaultValue);
                values.SelectedItem = "1";
                typeof(TreelistVew).GetMethod("_ComboBxList_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { values, EventArgs.Empty });
                Assert.Equal("1", ((DA)first.Tag).DefaultValue);
                ClickCell(tree, first, 4);
                TextBox label = Field<TextBox>(tree, "_TxtEditor");
                Assert.True(label.Visible, "label box");
                label.Text = "Breaker open";
                typeof(TreelistVew).GetMethod("_TxtEditor_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { label, new KeyEventArgs(Keys.Return) });
                Assert.Equal("Breaker open", ((DA)first.Tag).DefaultLabel);
            }
            // The message's second sender made the default, then its address edited: Save takes
            // both, and the message's entry in the GOOSE list follows the edited address.
            string ident = "IEDBPROT/LLN0$GO$GCB02DSB";
            gv.MACList[ident + "IEDB_GOOSE"] = new System.Collections.Generic.List<string> { "00-1B-2C-3D-4E-5F", "00-1B-2C-3D-4E-60" };
            gv.m_GooseIEDList.Add(ident + "00-1B-2C-3D-4E-60");
            using (frmMACEdit macs = new frmMACEdit(ident + "IEDB_GOOSE", gv, ident))
            {
                macs.Show();
                Action pick = () => macs.GetType().GetMethod("dgView_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(macs, new object[] { null, new DataGridViewCellEventArgs(0, 1) });
                pick();
                Call(macs, "btnDefault_Click");
                pick();
                Field<Control>(macs, "txtSourceMAC").Text = "00-1B-2C-3D-4E-61";
                Call(macs, "btnEdit_Click");
                Call(macs, "btnSave_Click");
                Assert.Equal(DialogResult.OK, macs.DialogResult);
                Assert.Contains(ident + "00-1B-2C-3D-4E-61", gv.m_GooseIEDList);
            }
            // Another message added with its source MAC, then found on the network from another
            // sender: the row takes that sender, and the entry the add made in the GOOSE list goes.
            using (Timer user = new Timer { Interval = 200 })
            {
                user.Tick += delegate
                {
                    Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f is frmMessageType || f is frmGooseMsgEdit));
                    if (open is frmMessageType && step != "type picked")
                    {
                        step = "type picked";
                        open.BeginInvoke((Action)(() => Call(open, "button1_Click")));
                    }
                    else if (open is frmGooseMsgEdit && step == "type picked")
                    {
                        foreach (string[] f in new[] { new[] { "txtIEDName", "IEDC" }, new[] { "txtLDName", "PROT" }, new[] { "txtGoCBRef", "IEDCPROT/LLN0$GO$GCB03" },
                            new[] { "txtDataSetName", "DSC" }, new[] { "txtGoID", "IEDC_GOOSE" }, new[] { "txtDestMAC", "01-0C-CD-01-00-0C" }, new[] { "cmbSrcMAC", "00-1B-2C-3D-4E-5F" } })
                            Field<Control>(open, f[0]).Text = f[1];
                        step = "added";
                        Call(open, "btnSave_Click");
                    }
                };
                user.Start();
                Call(page, "newDatasetToolStripMenuItem_Click");
            }
            Assert.Equal("added", step);
            Assert.Contains("IEDCPROT/LLN0$GO$GCB03DSC00-1B-2C-3D-4E-5F", gv.m_GooseIEDList);
            GridControl rows = Field<GridControl>(page, "syncGrdDataset");
            DataSet added = (DataSet)rows[rows.RowCount, 0].Tag;
            // Each sender's dataset taken into the collection and its entry listed, as discovery
            // does, before the page is told; a second sender's leaves the first one's entry.
            foreach (string mac in new[] { "00-1B-2C-3D-4E-70", "00-1B-2C-3D-4E-71" })
            {
                DataSet found = (DataSet)added.Clone();
                found.SourceMACAddress = mac;
                found.IsDisplayed = false;
                gv._DatasetCollection.Add(found);
                gv.m_GooseIEDList.Add("IEDCPROT/LLN0$GO$GCB03DSC" + mac);
                page.GetType().GetMethod("oDiscvInstnce_DiscoverNewDataset", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { found, found.IEDName, found.LDName });
                Assert.Equal(mac, added.SourceMACAddress);
            }
            Assert.Equal(new[] { "IEDCPROT/LLN0$GO$GCB03DSC00-1B-2C-3D-4E-70", "IEDCPROT/LLN0$GO$GCB03DSC00-1B-2C-3D-4E-71" }, gv.m_GooseIEDList.Where(k => k.StartsWith("IEDC")));
        }

        static void ClickCell(TreelistVew tree, TreeListNode node, int column)
        {
            Rectangle cell = node.GetColumnRectanlge(column);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string step in new[] { "OnMouseMove", "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                typeof(TreelistVew).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { click });
            tree.Refresh();
            Application.DoEvents();
        }

        [Fact]
        public void FlagColumnsAreCheckBoxesAndConfigureReportSelectsTheReportPage()
        {
            GridControl grid = Field<GridControl>(editor._FrmSubstation, "syncGrdDataset");
            grid.RowCount = 3;
            // Enable PC simulation, live data, simulate mode and the GN/GP selections.
            Assert.All(Enumerable.Range(14, 5), c => Assert.Equal("CheckBox", grid[2, c].CellType));
            Assert.NotEqual("CheckBox", grid[0, 16].CellType);
            // The simulator's message map is written when the first message is below row 2.
            grid[3, 0].Tag = new DataSet("DS1", "IED1LD0/LLN0$GO$GCB1", "GOID1", 1, 0) { IEDName = "IED1", LDName = "LD0" };
            editor._FrmSubstation.GetType().GetMethod("fillSimulateXMLFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor._FrmSubstation, null);
            XmlDocument map = new XmlDocument();
            map.Load(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/Projects/GOOSESimulation/gsemap.cfg");
            Assert.Equal("LD0", map.SelectSingleNode("/SCL/IED[@name='IED1']/LDevice/@name").Value);
            // Simulated, the message's file, which has no MinTime or MaxTime, takes the row's times.
            (grid[3, 0].Tag as DataSet).MinTime = "8";
            (grid[3, 0].Tag as DataSet).MaxTime = "2000";
            string scl = System.IO.Path.Combine(tmp, "Times.scd");
            System.IO.File.WriteAllText(scl, "<SCL><Communication><SubNetwork><ConnectedAP iedName='IED1'><GSE ldInst='LD0' cbName='GCB1'/></ConnectedAP></SubNetwork></Communication></SCL>");
            foreach (var cell in new[] { Tuple.Create(2, "GOOSE"), Tuple.Create(7, "IED1"), Tuple.Create(8, "LD0"), Tuple.Create(9, "IED1LD0/LLN0$GO$GCB1"), Tuple.Create(16, "1") })
                grid[3, cell.Item1].CellValue = cell.Item2;
            grid[3, 16].Tag = scl;
            editor._FrmSubstation.GetType().GetMethod("setMaxMinTime", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor._FrmSubstation, null);
            map.Load(scl);
            Assert.Equal("8 2000", map.SelectSingleNode("//*[local-name()='MinTime']").InnerText + " " + map.SelectSingleNode("//*[local-name()='MaxTime']").InnerText);
            // An R-GOOSE destination with a stray character after the last octet is refused.
            grid[3, 2].CellValue = "R-GOOSE";
            Assert.False((bool)editor._FrmSubstation.GetType().GetMethod("validateDestIP", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor._FrmSubstation, new object[] { "239.1.1.1x", 3 }));
            // A value typed as ".5" in the float dialog reads "0.5".
            using (frmInteger number = new frmInteger("Float", ""))
            {
                number.Show();
                TextBox value = Field<TextBox>(number, "txtValue");
                number.GetType().GetMethod("txtInteger_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(number, new object[] { value, new KeyPressEventArgs('.') });
                value.SelectedText = "5";
                Assert.Equal("0.5", value.Text);
            }
            // The time dialog's last quality item is kept through OK and shown again on reload.
            using (frmInteger time = new frmInteger("TimeStamp") { Value = "2024/03/05 14:25:36.000 14" })
            {
                time.Show();
                Field<ComboBox>(time, "cmbTimeQlty").SelectedIndex = 6;
                time.GetType().GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(time, new object[] { null, EventArgs.Empty });
            }
            using (frmInteger time = new frmInteger("TimeStamp") { Value = GStaticVars.ValueForPopup })
            {
                time.Show();
                Assert.Equal(6, Field<ComboBox>(time, "cmbTimeQlty").SelectedIndex);
            }

            Call(editor._FrmSubstation, "configureReportToolStripMenuItem_Click");
            Assert.Equal(3, editor.SelectedTabIndex);
            Assert.IsType<frmConfigReport>(Field<CustomTabControl>(editor, "tabGOOSEEditor").SelectedTab.Controls[0]);
            // OK for a device whose domain file has no ControlBlocks element keeps the file.
            string domain = System.IO.Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850").FullName + "\\IED1-LD0-Ref.xml";
            System.IO.File.WriteAllText(domain, "<Domain Name='LD0' Index='0'/>");
            GC.SuppressFinalize(gv.m_ParentForm = (frmParent)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmParent)));
            Control report = Field<CustomTabControl>(editor, "tabGOOSEEditor").SelectedTab.Controls[0];
            Field<System.Collections.ArrayList>(report, "m_ConfiguredLDs").Add(new LogicalDevice("IED1", "LD0", 0, 0, 0, 0, 0, "IED1", 0, 0, true));
            Call(report, "btnOK_Click");
            Assert.True(System.IO.File.Exists(domain));
        }

        [Fact]
        public void EnteringTheF6PagesAfterTheMarksChangedRefillsTheirAvailableItems()
        {
            // The main window's own editor is the one tried here; this spare one is kept out of sight.
            editor.Hide();
            using (frmParent main = OpenMainWindow())
            {
                OpenScl(main, "Goose.scd");
                Field<TabControl>(main, "tbcAdvMain").SelectedIndex = 1;
                frmGOOSEEditorMain goose = frmParent.m_frmGOOSEConfig;
                // The message's Select all GN and Select all GP boxes (columns 17 and 18) clicked.
                foreach (int column in new[] { 17, 18 })
                    goose._FrmSubstation.GetType().GetMethod("syncGrdDataset_CheckBoxClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(goose._FrmSubstation, new object[] { null, new GridCellClickEventArgs(2, column, null) });
                goose.SelectedTabIndex = 1;
                goose.SelectedTabIndex = 2;
                // Each page lists the message's four items: control block, dataset, item number, type.
                foreach (GridControl grid in new[] { Field<GridControl>(goose._FrmInputConfig, "syncGrdCtrlInputDatasetItemAvailable"),
                    Field<GridControl>(goose._FrmOutputConfig, "syncGrdCtrlOutputDatasetItemAvailable") })
                    Assert.Equal(new[] { "1 Boolean", "2 Integer", "3 Float", "4 Quality" }.Select(i => "IED1LD0/LLN0$GO$GCB1 DS1 " + i),
                        Enumerable.Range(2, grid.RowCount - 1).Select(r => grid[r, 2].Text + " " + grid[r, 3].Text + " " + grid[r, 7].Text + " " + grid[r, 8].Text));

                // Removing the last item's row, as deleting its data item does, leaves the other three.
                goose._FrmInputConfig.RemoveGNAvailableItems(Field<System.Collections.Generic.Dictionary<int, DA>>(goose._FrmInputConfig, "_inputAvailableDaColl")[5]);
                goose._FrmOutputConfig.RemoveGPAvailableItems(Field<System.Collections.Generic.Dictionary<int, DA>>(goose._FrmOutputConfig, "_outputAvailableDaColl")[5]);
                foreach (GridControl grid in new[] { Field<GridControl>(goose._FrmInputConfig, "syncGrdCtrlInputDatasetItemAvailable"),
                    Field<GridControl>(goose._FrmOutputConfig, "syncGrdCtrlOutputDatasetItemAvailable") })
                    Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(2, grid.RowCount - 1).Select(r => grid[r, 7].Text));

                // Simulate with the message's Enable PC simulation left as the SCL load left it.
                int boxes = Boxes.Count;
                Call(goose._FrmSubstation, "btnSimulator_Click");
                Assert.Contains(Boxes.Skip(boxes), b => b.Contains("Nothing is selected for simulation"));

                // The first item ticked is assigned by the page's own button, below the assigned
                // grid's header, and is shown there again after a .gcx2 save and load.
                new AppSettingFileHelper().SaveAvailableInstrument("Bench set", "127.0.0.1", "1");
                new AppSettingFileHelper().GetAvailableInstrument();
                string gcx = System.IO.Path.Combine(tmp, "Assigned.gcx2");
                foreach (string step in new[] { "assign", "save and load" })
                {
                    if (step != "assign")
                    {
                        Type creator = typeof(frmParent).Assembly.GetType("Obsaro.GSXFileCreator");
                        Assert.True((bool)creator.GetMethod("CreateNewSCL").Invoke(Activator.CreateInstance(creator, main.m_GlobalVars), new object[] { gcx, main.m_GlobalVars, true, false, false, "" }));
                        Assert.True((bool)main.m_frmFileBrws.GetType().GetMethod("LoadFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main.m_frmFileBrws, new object[] { gcx, "gcx2", goose }));
                    }
                    foreach (Form page in new Form[] { goose._FrmInputConfig, goose._FrmOutputConfig })
                    {
                        string side = page is frmInputConfig ? "Input" : "Output";
                        GridControl assigned = Field<GridControl>(page, "syncGrdCtrl" + side + "DatasetItemAssigned");
                        if (step == "assign")
                        {
                            Field<GridControl>(page, "syncGrdCtrl" + side + "DatasetItemAvailable")[2, 1].Text = "1";
                            Call(page, side == "Input" ? "btnAddInputAssign_Click" : "btnOutputAssign_Click");
                        }
                        Assert.Equal((side == "Input" ? "GN1" : "GP1") + " DS1 1", string.Join(" ", new[] { 2, 6, 8 }.Select(c => assigned[assigned.RowCount, c].Text)));
                        Assert.Null(assigned.CoveredRanges.Find(assigned.RowCount, 1));
                    }
                }
                Assert.DoesNotContain(Boxes.Skip(boxes), b => b.Contains("last configured"));

                // A download to the instrument whose address in the instrument list is no longer its
                // items' own tries them on the listed address (where the stand-in refuses them).
                foreach (GNGPCommonAttributes item in main.m_GlobalVars.IEDColl.GNConfItems.Cast<GNGPCommonAttributes>().Concat(main.m_GlobalVars.IEDColl.GPConfItems.Cast<GNGPCommonAttributes>()))
                {
                    item.DeviceAddress = "127.0.0.2";
                    main.m_GlobalVars._InstrumentIPList[item.DeviceName] = "127.0.0.1";
                }
                using (var set = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + System.IO.Path.Combine(TestFolder, "..", "F6Instrument.exe") + "\" --seconds 60") { UseShellExecute = false, RedirectStandardOutput = true }))
                {
                    Assert.Equal("ready", set.StandardOutput.ReadLine());
                    boxes = Boxes.Count;
                    Type download = typeof(frmParent).Assembly.GetType("Obsaro.F6DownloadHelper");
                    download.GetMethod("DownloadToF6Device").Invoke(Activator.CreateInstance(download, main.m_GlobalVars), null);
                    set.Kill();
                }
                Assert.Contains(Boxes.Skip(boxes), b => b.Contains("GN to F6150"));
            }
        }

        [Fact]
        public void InstrumentAddressBoxShowsAllFourFieldsAtTheDialogsSize()
        {
            using (Form dialog = new Form())
            {
                IPAddressBox box = new IPAddressBox { Size = new Size(133, 25) };
                dialog.Controls.Add(box);
                dialog.Show();
                Application.DoEvents();
                foreach (Control field in new Control[] { box.IPValue1, box.IPValue2, box.IPValue3, box.IPValue4 })
                    Assert.True(field.Right <= box.Width && field.Width > 0, field.Name);
            }
        }

        [Fact]
        public void AGsseMessageEditedToMoreBitPairsShowsThemWhenOpenedAgain()
        {
            // A new GSSE message of 32 bit pairs, then edited to 40 and opened again.
            DataSet gsse = null;
            foreach (int pairs in new[] { 32, 40, 0 })
                using (frmGSEMsgConf dialog = new frmGSEMsgConf { bIsNew = gsse == null, dataset = gsse, _IEds = gv.IEDColl })
                {
                    dialog.Show();
                    if (pairs == 0)
                        Assert.Equal(40, (int)dialog.updTotalBitPairs.Value);
                    else
                    {
                        if (gsse == null)
                            (dialog.txtIEDGSSEIED.Text, dialog.txtPhaseID.Text, dialog.txtMAC.Text) = ("GSSE1", "A", "01:0C:CD:00:00:01");
                        dialog.updTotalBitPairs.Value = pairs;
                        Call(dialog, "btnSave_Click");
                        Assert.Equal(DialogResult.OK, dialog.DialogResult);
                        gsse = dialog.dataset;
                    }
                }
            Assert.Equal(40, gsse.DAs.Count);
        }

        [Fact]
        public void OpeningTheAnnunciatorPanelPageDrawsTheActivatedLayout()
        {
            XmlDocument layout = new XmlDocument();
            layout.LoadXml("<SCL><IED><Private type='WidGetConf'><GooseWidgetFile FileName='Bay'><Widget Row='1' Col='1'/></GooseWidgetFile></Private></IED></SCL>");
            gv.XmlDocForGooseWidget = layout;
            gv._ActivateGooseWidgetFile = "Bay";
            GStaticVars.sLoadedGCSFile = "";
            using (frmAnnunciatorContainer container = new frmAnnunciatorContainer(gv))
            {
                container.Show();
                // As activateConfiguration leaves them: a layout of 2 rows and 3 columns.
                gv.annuciatorRow = 2;
                gv.annuciatorColumn = 3;
                TabControl tabs = Field<TabControl>(container, "tbWindgetConf");
                tabs.SelectedIndex = 1;
                tabs.SelectedIndex = 0;
                Assert.Equal(6, Field<Array>(container.m_AnnunciatorPanel, "m_WidgetCntnr").Length);
            }
        }
    }
}
