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
        frmParent Open(string file, out string[] selectorIeds)
        {
            frmParent main = OpenMainWindow();
            string dir = Path.Combine(tmp, "scl");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(TestFolder, "SclFiles", file), Path.Combine(dir, file), true);
            frmFileBrowse files = main.m_frmFileBrws;
            Field<TextBox>(files, "txtBrowse").Text = dir;
            files.ListFiles();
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
            using (frmParent main = Open("TwoIED.scd", out string[] ieds))
            {
                Assert.Equal(new[] { "IEDA", "IEDB" }, ieds);
                GlobalVariables g = main.m_GlobalVars;
                Assert.Contains("2 WELLANO message(s) added.", Boxes);
                DataSet[] sets = g.IEDColl.Cast<IED>().SelectMany(i => i.Cast<LogicalDevice>()).SelectMany(ld => ld.Datasets).ToArray();
                Assert.Equal(new[] { "IEDALD0/LLN0$GO$GCB01 01-0C-CD-01-00-0A A stVal", "IEDBPROT/LLN0$GO$GCB02 01-0C-CD-01-00-0B B stVal" },
                    sets.Select(ds => ds.ControlBlockRef + " " + ds.DestMACAddress + " " + ds.GooseAPPID + " " + string.Join(",", ds.DAs.Select(da => da.Name))));
            }
        }
    }
}
