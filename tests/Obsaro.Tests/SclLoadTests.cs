using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro;
using Obsaro.DomainHelper;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// SCL files opened on the Files tab, through the native configuration library's stand-in
    /// (stubs/native/IEC61850dll.c): the IED selector, the WELLANO Messages grid and the MMS tree.
    /// The files carry the header text of files the program wrote, so it skips the schema check,
    /// whose report a worker thread shows as a dialog (under Mono's X11 driver that can deadlock).
    /// </summary>
    public class SclLoadTests : BehindGate
    {
        [Fact]
        public void ScdOpensIntoTheWellanoMessagesAndMmsTabs()
        {
            using (frmParent main = OpenMainWindow())
            {
                string[] ieds = OpenScl(main, "Station.scd", true);
                Assert.Equal(new[] { "BAY1", "BAY2" }, ieds);
                Assert.Contains("3 WELLANO message(s) added.", Boxes);
                // Each GOOSE dataset with its control block, MAC, APPID and data items; the R-GOOSE
                // block takes its multicast address and times from wellano_info.xml.
                Assert.Equal(new[] { "BAY1CTRL/LLN0$GO$GCB_POS 01-0C-CD-01-00-21 21 4 stVal,q", "BAY1PROT/LLN0$RG$RG_TRIP 239.0.0.5 22 8 general,MMXU1.MX.Hz",
                    "BAY2LD0/LLN0$GO$GCB_IND 01-0C-CD-01-00-31 31 10 PTRC1.ST.Tr" },
                    main.m_GlobalVars._DatasetCollection.Where(ds => ds.HasControlBlock).Select(ds => ds.ControlBlockRef + " " + (ds.isGoose ? ds.DestMACAddress : ds.MulticastAddress) + " " + ds.GooseAPPID + " " + ds.MinTime + " "
                        + string.Join(",", ds.DAs.Select(da => da.Name).Concat(ds.DOs.Select(d => d.Name)))));
                // The MMS tab's tree: IEDs, logical devices, nodes, functional constraints, data.
                TreeView tree = Field<TreeView>(Field<object>(main.m_frm61850, "m_frmIEDDetails"), "trvIEDDetails");
                Assert.Equal(new[] { "BAY1(127.0.0.1)", "BAY2(127.0.0.1)" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "CTRL", "PROT" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("orIdent", Node(tree.Nodes[0], "CTRL", "XCBR1", "CO", "Pos", "Oper", "origin").LastNode.Text);
                Assert.Equal("2", Node(tree.Nodes[0], "PROT", "MMXU1", "MX", "Hz", "hist").LastNode.Text);
            }
        }

        [Fact]
        public void IcdAndCidOpenAndTheSameFileOpensTwiceWithItsServerIndex()
        {
            using (frmParent main = OpenMainWindow())
            {
                Assert.Equal(new[] { "BAY" }, OpenScl(main, "Bay.icd"));
                Assert.Equal(new[] { "FEEDER" }, OpenScl(main, "Feeder.cid"));
                var grid = Field<Syncfusion.Windows.Forms.Grid.GridControl>(frmParent.m_frmWELLANOConfig._FrmSubstation, "syncGrdDataset");
                int rows = grid.RowCount;
                Func<string> indexes = () => string.Join(" ", main.m_GlobalVars.IEDColl.Cast<IED>().Select(i => i.Name + "-" + i.ServerIndex));
                Assert.Equal("BAY-0 FEEDER-1", indexes());
                OpenScl(main, "Feeder.cid");
                Assert.Equal("BAY-0 FEEDER-1", indexes());
                Assert.Equal(rows, grid.RowCount);
                Assert.Equal(new[] { "1 WELLANO message(s) added.", "1 WELLANO message(s) added.", "0 WELLANO message(s) added." }, Boxes.Where(b => b.Contains("message(s) added")));
            }
        }

        [Fact]
        public void AddingAnIedOverTheNetworkEndsInTheNoIedMessage()
        {
            using (frmParent main = OpenMainWindow())
            using (Timer add = new Timer { Interval = 200 })
            {
                add.Tick += delegate
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmAddIED && f.Visible);
                    if (form == null) return;
                    add.Stop();
                    Field<ComboBox>(form, "cmbIPAddress").Text = "127.0.0.1";
                    Click(form, "btnGetCapability_Click");
                    Click(form, "btnCancel_Click");
                };
                add.Start();
                DateTime start = DateTime.Now;
                Click(frmParent.m_frmWELLANOConfig._FrmSubstation, "newIEDToolStripMenuItem_Click");
                Assert.Contains("Could not read the capability of the IED at 127.0.0.1.", Boxes);
                Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(20));
            }
        }

        [Fact]
        public void FileWithoutIedsListsNoneAndLoadsNothing()
        {
            using (frmParent main = OpenMainWindow())
            {
                Assert.Empty(OpenScl(main, "NoIED.scd", loads: false));
                WaitFor(() => false, 3000);
                Assert.Empty(main.m_GlobalVars.IEDColl);
            }
        }

        static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

        static TreeNode Node(TreeNode node, params string[] texts)
        {
            foreach (string t in texts) node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == t);
            return node;
        }
    }
}
