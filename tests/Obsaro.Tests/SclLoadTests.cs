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
    /// </summary>
    public class SclLoadTests : BehindGate
    {
        /// <summary>Opens the file from the Files tab's list as the Open button does, ticking every
        /// IED in the selector; returns the main window once the load's closing message came.</summary>
        frmParent Open(string file, out string[] selectorIeds, bool client = false)
        {
            frmParent main = OpenMainWindow();
            string dir = Path.Combine(tmp, "scl");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(TestFolder, "SclFiles", file), Path.Combine(dir, file), true);
            frmFileBrowse files = main.m_frmFileBrws;
            Field<TextBox>(files, "txtBrowse").Text = dir;
            files.ListFiles();
            Field<CheckBox>(files, "chckBoxClient").Checked = client;
            ListView list = Field<ListView>(files, "lstFiles");
            list.Items.Cast<ListViewItem>().First(i => i.Text == file).Selected = true;
            string[] seen = null;
            Timer select = new Timer { Interval = 200 };
            select.Tick += delegate
            {
                Form selector = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmIEDSelector);
                if (selector == null) return;
                seen = Field<CheckedListBox>(selector, "chkLstIEDs").Items.Cast<string>().ToArray();
                selector.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selector, new object[] { null, EventArgs.Empty });
            };
            select.Start();
            files.GetType().GetMethod("btnFileBrowseOpenFile_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(files, new object[] { null, EventArgs.Empty });
            Assert.True(WaitFor(() => Boxes.Any(b => b.Contains("message(s) added")), 120000), string.Join("|", Boxes));
            select.Dispose();
            selectorIeds = seen;
            return main;
        }

        [Fact]
        public void ScdOpensIntoTheWellanoMessagesAndMmsTabs()
        {
            using (frmParent main = Open("Station.scd", out string[] ieds, true))
            {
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

        static TreeNode Node(TreeNode node, params string[] texts)
        {
            foreach (string t in texts) node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == t);
            return node;
        }
    }
}
