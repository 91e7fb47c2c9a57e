/*
 * Drives the configuration tool's main form through each job without a user. Tests start frmMain
 * with Tool.Start on the project the constructor makes, then act in three ways: private handlers
 * called through Priv, drops made through Tool.Drop, and modal forms answered by Dialogs handlers.
 * They check both the tree and list views and the static ProjectUtil state. A Dialogs handler must
 * be registered before the call that shows its form, and the Dialogs block collects the message
 * texts shown meanwhile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IED_Config_Tool;
using Xunit;

namespace IEDConfigTool.Tests
{
    /// <summary>
    /// Tests in the 'tool' collection run one at a time, as they share ProjectUtil's static state
    /// and the fixture's folder.
    /// </summary>
    [Collection("tool")]
    public class IEDConfigToolTests
    {
        /// <summary>
        /// Node texts from the GOOSE library root down to Ind1.stVal under IED2's GCB1 and DS1; the
        /// mapping file also uses this string as the source path.
        /// </summary>
        const string Ind1Source = @"IED2\AP1\LD0.GCB1\DS1\LD0/GGIO1$ST$Ind1$stVal\Ind1\stVal";
        /// <summary>
        /// Node texts in the IED data items tree leading to the selected IED's own Ind1.stVal
        /// input.
        /// </summary>
        const string Ind1Input = @"AP1\LD0\GGIO1\ST\Ind1\stVal";

        /// <summary>
        /// xUnit builds the class anew for each test, so MakeProject runs before every test.
        /// </summary>
        public IEDConfigToolTests(ToolFixture fixture)
        {
            ToolFixture.MakeProject();
        }

        /// <summary>
        /// Clicks the first Button captioned 'OK' that Dialogs.All finds and stops; a form with no
        /// such button is left as it is.
        /// </summary>
        static void ClickOk(Form f)
        {
            foreach (Control c in Dialogs.All(f))
                if (c is Button && c.Text == "OK") { ((Button)c).PerformClick(); return; }
        }

        /// <summary>Maps IED2's GCB1 Ind1.stVal onto IED1's GGIO1 Ind1.stVal, accepting source 127.0.0.2.</summary>
        static TreeNode MapInd1(frmMain form, Dialogs d)
        {
            TreeView lib = Tool.Tree(form, "trvLocalGooseLibrary");
            TreeView inputs = Tool.Tree(form, "trvIEDDataItems");
            TreeNode src = Tool.Node(lib, Ind1Source);
            TreeNode dst = Tool.Node(inputs, Ind1Input);
            d.On("frmSrcIP", f =>
            {
                frmSrcIP ip = (frmSrcIP)f;
                ip.rbSelected.Checked = true;
                ip.lstIP.SetItemChecked(ip.lstIP.Items.IndexOf("127.0.0.2"), true);
                ClickOk(f);
            });
            // The drag-drop handler is called directly with library node src over input node dst;
            // the caller's Dialogs instance answers the form it opens.
            Tool.Drop(form, "trvIEDDataItems_DragDrop", inputs, src, dst);
            return dst;
        }

        [Fact]
        public void Job01_OpensProjectFolderAtStart()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                TreeView project = Tool.Tree(form, "trvProject");
                // The first project group lists the folder's IEDs in order, and IED1 is selected
                // at start.
                Assert.Equal(new[] { "IED1", "IED2" }, project.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.Equal("IED1", ProjectUtil.SelctedIEDName);
                Assert.Equal("Project Name : GOOSESimulation", Priv.Get<Label>(form, "lblProject").Text);
                // The libraries hold every IED but the selected one.
                TreeView lib = Tool.Tree(form, "trvLocalGooseLibrary");
                Assert.Equal(new[] { "IED2" }, lib.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                TreeNode cb = Tool.Node(lib, @"IED2\AP1\LD0.GCB1");
                // DS1 under GCB1 holds two entries.
                Assert.Equal(2, cb.Nodes[0].Nodes.Count);
                // SMV dataset entries reach down to a BDA node for TotW.mag.f.
                Assert.IsType<BDA>(Tool.Node(Tool.Tree(form, "trvSMVLibrary"), @"IED2\LD0.MSVCB1\DS2\LD0/MMXU1$MX$TotW\TotW\mag\f").Tag);
                // macmap.cfg of the main program overrides the addresses of IED2's GCB1.
                GSEControl gcb = (GSEControl)cb.Tag;
                Assert.Equal("01-0C-CD-01-00-22", gcb.MACAddress);
                Assert.Equal("01-0C-CD-01-00-33", gcb.RemoteMacAddress);
                // The report block of LLN0 is read too.
                Assert.Equal("IED1RCB1", ProjectUtil.project.IEDs["IED1"].GetAllReportControlBlocks()[0].ID);
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job02_AddsIEDFromFileAndRefusesDuplicateInstanceName()
        {
            // The extra SDO gives the file's Ind1 a sub data object, used by the last check.
            string file = ToolFixture.WriteScl("Relay.icd", ToolFixture.Scl("IED1", "127.0.0.3", "01-0C-CD-01-00-03", "01-0C-CD-04-00-03", "<SDO name=\"sub\" type=\"ENC_T\"/>"));
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                {
                    DataGridView grid = null;
                    // The handlers chain: the file dialog picks the SCL file, then frmSelectIED is
                    // answered twice within one menu call.
                    d.On("DialogForm", f => Dialogs.ChooseFile(f, file))
                     .On("frmSelectIED", f =>
                     {
                         grid = ((frmSelectIED)f).grdIEDs;
                         // The file's IED is named IED1, which the project already holds.
                         ClickOk(f);
                         // The first OK is refused with an 'already exists' message and the form
                         // stays open. The test then renames the instance in grid cell 2 to IED3
                         // and clicks OK again.
                         Assert.Contains(d.Messages, m => m.Contains("'IED1' already exists"));
                         Assert.True(f.Visible);
                         grid.Rows[0].Cells[2].Value = "IED3";
                         ClickOk(f);
                     });
                    Priv.Call(form, "addIEDStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.True(d.Done);
                }
                // The import is stored under its new instance name and keeps IED1 as
                // IEDOrginalName. It is Remote, appears first in the second project group and
                // becomes the selected IED.
                IED added = ProjectUtil.project.IEDs["IED3"];
                Assert.NotNull(added);
                Assert.Equal("IED1", added.IEDOrginalName);
                Assert.Equal(IED.IEDType.Remote, added.Type);
                TreeView project = Tool.Tree(form, "trvProject");
                Assert.Equal("IED3", project.Nodes[1].Nodes[0].Text);
                Assert.Equal("IED3", ProjectUtil.SelctedIEDName);
                // An input under a sub data object keeps the LD/LN and DO part of its path.
                Assert.Equal("LD0/GGIO1$ST$Ind1$sub$stVal", ((DA)Tool.Node(Tool.Tree(form, "trvIEDDataItems"), @"AP1\LD0\GGIO1\ST\Ind1\sub\stVal").Tag).Path);
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job03_DeletesImportedIEDButNotLocalOne()
        {
            // The instance name is IED3 from the start, so frmSelectIED needs just one OK.
            string file = ToolFixture.WriteScl("Relay3.cid", ToolFixture.Scl("IED3", "127.0.0.3", "01-0C-CD-01-00-03", "01-0C-CD-04-00-03"));
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                {
                    d.On("DialogForm", f => Dialogs.ChooseFile(f, file)).On("frmSelectIED", ClickOk);
                    Priv.Call(form, "addIEDStripMenuItem_Click", null, EventArgs.Empty);
                }
                // The two IEDs from the folder plus the import.
                Assert.Equal(3, ProjectUtil.project.IEDs.Count);
                // IED1's first SMV stream subscribes the imported IED3's MSVCB1.
                Tool.Click(form, "IED1");
                Tool.Select(form, "tabPage1");
                TreeView streams = Tool.Tree(form, "trvSMVSubscriber");
                // IED3's DS2 is dropped on IED1's first SMV stream, so deleting IED3 later must
                // clear that subscription.
                Tool.Drop(form, "trvSMVSubscriber_DragDrop", streams, Tool.Node(Tool.Tree(form, "trvSMVLibrary"), @"IED3\LD0.MSVCB1\DS2"), streams.Nodes[0]);
                SMVStream s = ProjectUtil.project.IEDs["IED1"].smvStream[0];
                Assert.True(s.IsMapped);
                TreeView project = Tool.Tree(form, "trvProject");
                // Nodes[0].Nodes[1] is IED2 in the first group, and the delete leaves it in the
                // project.
                project.SelectedNode = project.Nodes[0].Nodes[1];
                Priv.Call(form, "deleteIEDToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.NotNull(ProjectUtil.project.IEDs["IED2"]);
                // Nodes[1].Nodes[0] is the imported IED3; deleting it removes it from the project,
                // the tree and the GOOSE library.
                project.SelectedNode = project.Nodes[1].Nodes[0];
                Priv.Call(form, "deleteIEDToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Null(ProjectUtil.project.IEDs["IED3"]);
                Assert.Empty(project.Nodes[1].Nodes.Cast<TreeNode>());
                Assert.DoesNotContain(Tool.Tree(form, "trvLocalGooseLibrary").Nodes.Cast<TreeNode>(), n => n.Text == "IED3");
                // The subscription to the deleted IED is gone, and IED1's mapping is still exported.
                Assert.False(s.IsMapped);
                Priv.Call(form, "btnSave_Click", null, EventArgs.Empty);
                Assert.True(File.Exists(Path.Combine(ToolFixture.Folder, "IED1 (AP1)", "iedmap.cfg")));
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job04_SelectsAndBrowsesIED()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                // Selecting IED2 records IED1 as last selected and leaves only IED1 in both
                // libraries. It also refills the inputs, the header and the publisher list for
                // IED2.
                Tool.Click(form, "IED2");
                Assert.Equal("IED2", ProjectUtil.SelctedIEDName);
                Assert.Equal("IED1", ProjectUtil.LastSelectedIEDName);
                Assert.Equal(new[] { "IED1" }, Tool.Tree(form, "trvLocalGooseLibrary").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.Equal(new[] { "IED1" }, Tool.Tree(form, "trvSMVLibrary").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                DA input = (DA)Tool.Node(Tool.Tree(form, "trvIEDDataItems"), Ind1Input).Tag;
                Assert.Equal("LD0/GGIO1$ST$Ind1$stVal", input.Path);
                Assert.Equal("GOOSE inputs of IED2", Priv.Get<Label>(form, "lblGooseMapHeader").Text);
                Assert.Equal("LD0.GCB1", Tool.List(form, "lstViewPublisherConf").Items[0].Text);
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job05_ListsGoosePublisherAndSubscriberWithColumnChoice()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                ListView pub = Tool.List(form, "lstViewPublisherConf");
                Assert.Single(pub.Items.Cast<ListViewItem>());
                // The first six subitems: control block, dataset, MAC, '000', '0001' and the GOOSE
                // ID.
                Assert.Equal(new[] { "LD0.GCB1", "DS1", "01-0C-CD-01-00-01", "000", "0001", "IED1GO" },
                    pub.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(6).Select(s => s.Text).ToArray());
                ContextMenuStrip columns = Priv.Get<ContextMenuStrip>(form, "contextMenuStrip1");
                columns.Items[0].PerformClick();          // hide MAC Address
                // With MAC hidden, 9 columns remain and the later values shift left, so subitem 2
                // holds '000'.
                Assert.Equal(9, pub.Columns.Count);
                Assert.Equal("000", pub.Items[0].SubItems[2].Text);
                columns.Items[0].PerformClick();          // show it again, in its place
                // Shown again, the column returns at index 2 with its value rather than at the
                // end.
                Assert.Equal("MAC Address", pub.Columns[2].Text);
                Assert.Equal("01-0C-CD-01-00-01", pub.Items[0].SubItems[2].Text);
                using (Dialogs d = new Dialogs())
                    MapInd1(form, d);
                Tool.Select(form, "tabPage2");
                Tool.Select(form, "pageGooseSub");
                ListView sub = Tool.List(form, "lstViewSubscriberConf");
                // After MapInd1 the row lists IED2, LD0, GCB1, DS1, the mapped MAC
                // FF-FF-FF-FF-FF-FF at subitem 4, and GCB1's MACAddress as overridden by
                // macmap.cfg.
                Assert.Equal(new[] { "IED2", "LD0", "GCB1", "DS1", "FF-FF-FF-FF-FF-FF", "01-0C-CD-01-00-22" },
                    sub.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job06_EditsGooseControlBlock()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                {
                    // The ID box is changed and btnOk pressed. No message may appear, and the new
                    // ID must reach both the IED1 GSE block and subitem 5 of the publisher list.
                    d.On("frmEditGOOSE", f =>
                    {
                        Priv.Get<TextBox>(f, "txtGOOSEID").Text = "NEWGOID";
                        Priv.Get<Button>(f, "btnOk").PerformClick();
                    });
                    Priv.Call(form, "btnEditGOCB_Click", null, EventArgs.Empty);
                    Assert.True(d.Done);
                    Assert.Empty(d.Messages);
                }
                Assert.Equal("NEWGOID", ProjectUtil.project.IEDs["IED1"].GetAllGSEControlBlocks()[0].ID);
                Assert.Equal("NEWGOID", Tool.List(form, "lstViewPublisherConf").Items[0].SubItems[5].Text);
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job07_EditsSubscriberMac()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                {
                    MapInd1(form, d);
                    // A block of the same name in another logical device of the publisher.
                    VI other = (VI)ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs[0].Clone();
                    other.MappedLDevice = "LD1";
                    ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs.Add(other);
                    // The list is refilled so it holds the added copy as well before the edit.
                    Priv.Call(form, "FillGooseSubscriberDetails", "IED1");
                    d.On("frmMACAddress", f =>
                    {
                        frmMACAddress mac = (frmMACAddress)f;
                        // The dialog opens on the current mapped MAC, FF-FF-FF-FF-FF-FF.
                        Assert.Equal("FF-FF-FF-FF-FF-FF", mac.txtMACAddress.Value);
                        mac.txtMACAddress.Value = "01-0C-CD-01-00-99";
                        ClickOk(f);
                    });
                    Priv.Call(form, "btnEditsubscriber_Click", null, EventArgs.Empty);
                    Assert.True(d.Done);
                }
                // Only the first input changes; the LD1 copy with the same block name keeps its
                // MAC.
                Assert.Equal("01-0C-CD-01-00-99", ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs[0].MappedMACAddress);
                Assert.Equal("FF-FF-FF-FF-FF-FF", ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs[1].MappedMACAddress);
                Assert.Equal("01-0C-CD-01-00-99", Tool.List(form, "lstViewSubscriberConf").Items[0].SubItems[4].Text);
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job08_MapsListsAndRemovesGooseMapping()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                // The form's private dictionary, fetched once; later asserts on it see the form's
                // changes.
                Dictionary<string, string> mappingLst = Priv.Get<Dictionary<string, string>>(form, "mappingLst");
                TreeNode dst;
                using (Dialogs d = new Dialogs())
                {
                    dst = MapInd1(form, d);
                    Assert.True(d.Done);
                }
                VI vi = ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs.Single();
                // The VI records the publisher's IED, access point, LD, control block and dataset,
                // then IED1's own access point and the full source path.
                Assert.Equal(new[] { "IED2", "AP1", "LD0", "GCB1", "DS1", "AP1", Ind1Source },
                    new[] { vi.MappedIED, vi.MappedAccesspoint, vi.MappedLDevice, vi.MappedGOOSE, vi.MappedDataSet, vi.Accesspoint, vi.MappedPath });
                // A mapped input's node text becomes 'stVal - ' followed by the source path.
                Assert.Equal("stVal - " + Ind1Source, dst.Text);
                Assert.Equal(new List<string> { "127.0.0.2" }, ExportCIDUtil.ipMapping[Ind1Source]);
                // mappingLst maps the source path to 'IED1\' plus the input path, compared after
                // trimming blanks.
                Assert.Equal(@"IED1\" + Ind1Input, mappingLst[Ind1Source].Trim());
                using (Dialogs d = new Dialogs())
                {
                    int rows = -1;
                    // The list form is closed from its own handler once its row count has been
                    // taken.
                    d.On("frmMapList", f => { rows = ((frmMapList)f).lstMapping.Items.Count; f.Close(); });
                    Priv.Call(form, "btnMapLst_Click", null, EventArgs.Empty);
                    Assert.Equal(1, rows);
                }
                // A second drop on the same input is refused.
                using (Dialogs d = new Dialogs())
                {
                    TreeNode q = Tool.Node(Tool.Tree(form, "trvLocalGooseLibrary"), @"IED2\AP1\LD0.GCB1\DS1\LD0/GGIO1$ST$Ind2\Ind2\stVal");
                    Tool.Drop(form, "trvIEDDataItems_DragDrop", Tool.Tree(form, "trvIEDDataItems"), q, dst);
                    Assert.Contains(d.Messages, m => m.Contains("already used for mapping"));
                }
                Tool.Tree(form, "trvIEDDataItems").SelectedNode = dst;
                // Removing the mapping on the selected node undoes each trace of it: the VI, the
                // DA flag, the node text, the IP entry and the mappingLst entry.
                Priv.Call(form, "tsRemoveMapping_Click", null, EventArgs.Empty);
                Assert.Empty(ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs);
                Assert.False(((DA)dst.Tag).IsMapped);
                Assert.Equal("stVal", dst.Text);
                Assert.False(ExportCIDUtil.ipMapping.ContainsKey(Ind1Source));
                Assert.Empty(mappingLst);
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job08_RefusesMappingBetweenDifferentTypes()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                {
                    TreeNode src = Tool.Node(Tool.Tree(form, "trvLocalGooseLibrary"), Ind1Source);
                    // The q node's type differs from stVal's, so the drop is refused with a 'does
                    // not match' message and nothing is mapped.
                    TreeNode quality = Tool.Node(Tool.Tree(form, "trvIEDDataItems"), @"AP1\LD0\GGIO1\ST\Ind1\q");
                    Tool.Drop(form, "trvIEDDataItems_DragDrop", Tool.Tree(form, "trvIEDDataItems"), src, quality);
                    Assert.Contains(d.Messages, m => m.Contains("does not match"));
                }
                Assert.Empty(ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs);
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job09_EditsSmvPublisher()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                Tool.Select(form, "tabPage2");
                ListView pub = Tool.List(form, "lstSMVPublisher");
                // The SMV publisher list sits on tabPage2 and shows LD0.MSVCB1 first.
                Assert.Equal("LD0.MSVCB1", pub.Items[0].Text);
                using (Dialogs d = new Dialogs())
                {
                    d.On("frmEditGOOSE", f =>
                    {
                        // The SMV edit reuses frmEditGOOSE, with its own caption.
                        Assert.Equal("Edit SMV control block", f.Text);
                        Priv.Get<TextBox>(f, "txtGOOSEID").Text = "NEWSVID";
                        Priv.Get<Button>(f, "btnOk").PerformClick();
                    });
                    Priv.Call(form, "btnEditSMVPub_Click", null, EventArgs.Empty);
                    Assert.True(d.Done);
                    Assert.Empty(d.Messages);   // an SMV block has no max time to check
                }
                Assert.Equal("NEWSVID", ProjectUtil.project.IEDs["IED1"].GetAllSMVControlBlocks()[0].ID);
                Assert.Equal("NEWSVID", pub.Items[0].SubItems[5].Text);
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job10_SubscribesSmvStreamAtMost16ValuesEditsMacAndRemoves()
        {
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                Tool.Select(form, "tabPage1");
                TreeView streams = Tool.Tree(form, "trvSMVSubscriber");
                // IED1 offers 8 SMV streams before any subscription.
                Assert.Equal(8, streams.Nodes.Count);
                TreeNode ds = Tool.Node(Tool.Tree(form, "trvSMVLibrary"), @"IED2\LD0.MSVCB1\DS2");
                TreeNode stream = streams.Nodes[0];
                Tool.Drop(form, "trvSMVSubscriber_DragDrop", streams, ds, stream);
                SMVStream s = ProjectUtil.project.IEDs["IED1"].smvStream[0];
                Assert.True(s.IsMapped);
                Assert.Equal("IED2", s.MappedIED);
                Assert.Equal(18, stream.Nodes.Count);   // TotW.mag.f and Vals.v1..v17
                // Checking the stream node selects only 16 values, leaving Nodes[16], the 17th,
                // unchecked.
                stream.Checked = true;
                Assert.Equal(16, s.Values.Count(v => v.Selected));
                Assert.False(stream.Nodes[16].Checked);
                stream.Nodes[17].Checked = true;      // a 17th value is refused
                Assert.False(stream.Nodes[17].Checked);
                Tool.Select(form, "tabPage2");
                ListView sub = Tool.List(form, "lstSMVSubscriber");
                Assert.Equal("IED2", sub.Items[0].Text);
                // Before the edit, IED1 is clicked, its project node selected and the subscriber
                // row selected.
                Tool.Click(form, "IED1");
                Tool.Tree(form, "trvProject").SelectedNode = Tool.Tree(form, "trvProject").Nodes[0].Nodes[0];
                sub.Items[0].Selected = true;
                using (Dialogs d = new Dialogs())
                {
                    d.On("frmMACAddress", f => { ((frmMACAddress)f).txtMACAddress.Value = "01-0C-CD-04-00-77"; ClickOk(f); });
                    Priv.Call(form, "btnEditSMVSub_Click", null, EventArgs.Empty);
                    Assert.True(d.Done);
                }
                // The new MAC lands on the mapped control block's RemoteMacAddress.
                Assert.Equal("01-0C-CD-04-00-77", s.MappedCB.RemoteMacAddress);
                Tool.Select(form, "tabPage1");
                stream = streams.Nodes[0];    // the streams were shown again for IED1
                // The right click falls inside the node, 30 px in from its left edge at half its
                // height, before tspRemoveSubscription_Click runs.
                System.Drawing.Rectangle r = stream.Bounds;
                Priv.Call(form, "trvSMVSubscriber_NodeMouseClick", streams,
                    new TreeNodeMouseClickEventArgs(stream, MouseButtons.Right, 1, r.X + 30, r.Y + r.Height / 2));
                Priv.Call(form, "tspRemoveSubscription_Click", null, EventArgs.Empty);
                // Removal unmaps the stream and empties its value nodes.
                Assert.False(s.IsMapped);
                Assert.Empty(stream.Nodes.Cast<TreeNode>());
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job11_ExportsSmvSubscriptionWithPublisherSelected()
        {
            // IED1's access point AP1 is exported to its own 'IED1 (AP1)' folder.
            string map = Path.Combine(ToolFixture.Folder, "IED1 (AP1)", "iedmap.cfg");
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                Tool.Select(form, "tabPage1");
                TreeView streams = Tool.Tree(form, "trvSMVSubscriber");
                Tool.Drop(form, "trvSMVSubscriber_DragDrop", streams, Tool.Node(Tool.Tree(form, "trvSMVLibrary"), @"IED2\LD0.MSVCB1\DS2"), streams.Nodes[0]);
                // Only the first value, TotW.mag.f, is selected.
                streams.Nodes[0].Nodes[0].Checked = true;
                Tool.Click(form, "IED2");   // the publisher's node leaves the SMV library tree
                Priv.Call(form, "btnSave_Click", null, EventArgs.Empty);
                Tool.Close(form);
                // The file is read after Close. The SMV line still names IED2's MSVCB1, DS2 and
                // ID, the selected value is written as a Primitive VALID entry after 4, and no
                // field after 4 is empty.
                string text = File.ReadAllText(map);
                Assert.Contains("<Private type=\"SMVMapping\">IED2LD0/LLN0$MS$MSVCB1|DS2|IED2SV|", text);
                Assert.Contains("|Primitive|VALID|4|", text);
                Assert.DoesNotContain("|4||", text);

                // Reopened, the GOOSE mapping list takes no SMV entry.
                form = Tool.Start();
                Assert.Empty(Priv.Get<Dictionary<string, string>>(form, "mappingLst"));
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job11_ExportsMappingFile()
        {
            string map = Path.Combine(ToolFixture.Folder, "IED1 (AP1)", "iedmap.cfg"), text = null;
            // IED1 has a second access point, with its own logical device.
            File.WriteAllText(Path.Combine(ToolFixture.Folder, "SimFiles", "IED1.cid"), ToolFixture.Scl("IED1", "127.0.0.1", "01-0C-CD-01-00-01", "01-0C-CD-04-00-01")
                .Replace("</AccessPoint>", "</AccessPoint><AccessPoint name=\"AP2\"><Server><LDevice inst=\"LD2\"/></Server></AccessPoint>"));
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                    MapInd1(form, d);
                // An input mapped from an IED no longer in the project comes first.
                VI stale = (VI)ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs[0].Clone();
                stale.MappedIED = "IED9";
                stale.MappedPath = stale.MappedPath.Replace("IED2", "IED9");
                ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs.Insert(0, stale);
                // The marker file exists before the save and must be gone after btnSave_Click.
                File.WriteAllText(ToolFixture.Marker, "");
                Priv.Call(form, "btnSave_Click", null, EventArgs.Empty);
                Assert.False(File.Exists(ToolFixture.Marker));
                // The first export's text is kept for the checks after Ui.Run.
                text = File.ReadAllText(map);
                // With DS1's entries reordered in the library, the next export writes Ind1's new index.
                TreeNode ds1 = Tool.Node(Tool.Tree(form, "trvLocalGooseLibrary"), @"IED2\AP1\LD0.GCB1\DS1"), first = ds1.Nodes[0];
                // Ind1 is DS1's first entry and exported as 0,0; moved behind the other entry, it
                // becomes 1,0.
                first.Remove();
                ds1.Nodes.Add(first);
                Priv.Call(form, "btnSave_Click", null, EventArgs.Empty);
                Assert.Contains("|" + Ind1Source + "|1,0|", File.ReadAllText(map));
                Tool.Close(form);
            });
            // The second access point gets its own 'IED1 (AP2)' file holding its LD2 device.
            Assert.Contains("<LDevice inst=\"LD2\"", File.ReadAllText(Path.Combine(ToolFixture.Folder, "IED1 (AP2)", "iedmap.cfg")));
            // The first export carries several parts: IED1's GSE block with its MAC and a MaxTime
            // of 1000 ms, and the GooseMapping line for IED2's GCB1 with both macmap.cfg
            // addresses. It also holds the accepted IP, the two dataset entries and Ind1's
            // Primitive entry at 0,0.
            Assert.Contains("<GSE ldInst=\"LD0\" cbName=\"GCB1\"", text);
            Assert.Contains("<P type=\"MAC-Address\">01-0C-CD-01-00-01</P>", text);
            Assert.Contains("<MaxTime unit=\"s\" multiplier=\"m\">1000</MaxTime>", text);
            Assert.Contains("<Private type=\"GooseMapping\">IED2LD0/LLN0$GO$GCB1|IED2LD0/LLN0$DS1|IED2GO|01-0C-CD-01-00-22|01-0C-CD-01-00-33|", text);
            Assert.Contains("127.0.0.2|", text);
            Assert.Contains("|NumDatasetVars|2|", text);
            Assert.Contains("|Primitive|IED1LD0/GGIO1$ST$Ind1$stVal|" + Ind1Source + "|0,0|", text);
        }

        [Fact]
        public void Job12_SavesProjectAndOpensItAgain()
        {
            string saved = Path.Combine(ToolFixture.Folder, "GOOSESimulation.simprj");
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                    MapInd1(form, d);
                // btnSaveProject_Click writes GOOSESimulation.simprj into the project folder.
                Priv.Call(form, "btnSaveProject_Click", null, EventArgs.Empty);
                Assert.True(File.Exists(saved));
                Tool.Close(form);

                // A fresh start reads the saved project, restoring the single VI and the mapped
                // node text.
                form = Tool.Start();
                VI vi = ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs.Single();
                Assert.Equal(Ind1Source, vi.MappedPath);
                Assert.Equal("stVal - " + Ind1Source, Tool.Node(Tool.Tree(form, "trvIEDDataItems"), @"AP1\LD0\GGIO1\ST\Ind1").Nodes[0].Text);
                // The mapping list is read back from the exported iedmap.cfg.
                Assert.True(Priv.Get<Dictionary<string, string>>(form, "mappingLst").ContainsKey(Ind1Source));
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job12_SavesOnMainProgramRequest()
        {
            string saved = Path.Combine(ToolFixture.Folder, "GOOSESimulation.simprj");
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                    MapInd1(form, d);
                // Nothing has been saved yet. After the marker is written, the test waits up to 20
                // s for the project file to appear and the marker to go, and the IED1 map is
                // written too.
                Assert.False(File.Exists(saved));
                File.WriteAllText(ToolFixture.Marker, "");
                Ui.Until(() => File.Exists(saved) && !File.Exists(ToolFixture.Marker), 20000);
                Assert.True(File.Exists(Path.Combine(ToolFixture.Folder, "IED1 (AP1)", "iedmap.cfg")));
                Tool.Close(form);
            });
        }

        [Fact]
        public void Job13_VerifiesSclAgainstSchema()
        {
            // The bad file adds a DA without bType, which the schema error must name.
            string good = ToolFixture.WriteScl("good.icd", ToolFixture.Scl("IED9", "127.0.0.9", "01-0C-CD-01-00-09", "01-0C-CD-04-00-09"));
            string bad = ToolFixture.WriteScl("bad.icd", ToolFixture.Scl("IED9", "127.0.0.9", "01-0C-CD-01-00-09", "01-0C-CD-04-00-09", "<DA name=\"x\" fc=\"ST\"/>"));
            Ui.Run(() =>
            {
                // The tool reads SchemaFiles/SCL.xsd beside its exe (Application.StartupPath, which
                // in this test process is the test runner's folder).
                string common = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
                // CommonDataFolder and the private static SchemaFiles both point at the folder of
                // the tool's assembly before validation.
                ProjectUtil.CommonDataFolder = common;
                Priv.Set(typeof(SCLParsing), "SchemaFiles", new[] { common + "/SchemaFiles/SCL.xsd" });
                // missing is passed by ref and must come back false.
                bool missing = false;
                using (Dialogs d = new Dialogs())
                    Assert.True(SCLParsing.ValidateXMLSchema(good, ref missing));
                Assert.False(missing);
                Assert.False(SCLParsing.ValidateXMLSchema(bad, ref missing));
                // After the bad file, Util.Result holds one entry whose Error mentions bType.
                System.Collections.IList result = Priv.Get<System.Collections.IList>(Priv.ToolType("Util"), "Result");
                Assert.Single(result.Cast<object>());
                Assert.Contains("bType", Priv.Get<string>(result[0], "Error"));
            });
        }

        [Fact]
        public void Job14_OpensRecentProject()
        {
            string saved = Path.Combine(ToolFixture.Folder, "GOOSESimulation.simprj");
            Ui.Run(() =>
            {
                frmMain form = Tool.Start();
                using (Dialogs d = new Dialogs())
                    MapInd1(form, d);
                Priv.Call(form, "btnSaveProject_Click", null, EventArgs.Empty);
                Tool.Close(form);

                // Started on the folder's IED files alone, then the saved project is opened.
                File.Move(saved, saved + ".keep");
                form = Tool.Start();
                // With the project file moved aside, the start reads only the IED files, so no
                // mapping exists.
                Assert.Empty(ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs);
                File.Move(saved + ".keep", saved);
                ContextMenuStrip menu = Priv.Get<ContextMenuStrip>(form, "projectContextMenu");
                ToolStripMenuItem recent = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Recent Projects");
                recent.ShowDropDown();
                Ui.Pump(50);
                // The first recent item is the saved project's full path. Clicking it loads the
                // project, sets the title, restores the VI and selects IED1.
                Assert.Equal(saved, recent.DropDownItems[0].Text);
                recent.DropDownItems[0].PerformClick();
                recent.HideDropDown();
                Assert.Equal("GOOSESimulation - Cyrivik IED Configuration Tool", form.Text);
                Assert.Single(ProjectUtil.project.IEDs["IED1"].MappedIEC61850Inputs);
                Assert.Equal("IED1", ProjectUtil.SelctedIEDName);
                Tool.Close(form);

                // A recent project whose file is gone is dropped from the list.
                File.Delete(saved);
                form = Tool.Start();
                using (Dialogs d = new Dialogs())
                {
                    // The handler gets the missing path as its sender. It shows 'File not found !'
                    // and drops the path from the preferences' RecentProjects.
                    Priv.Call(form, "dynamicRecentMenu_DynamicMenuClicked", saved, null);
                    Assert.Contains("File not found !", d.Messages);
                }
                object prefs = Priv.Get<object>(Priv.ToolType("Util"), "preferences");
                Assert.Empty(Priv.Get<List<string>>(prefs, "RecentProjects"));
                Tool.Close(form);
            });
        }
    }
}
