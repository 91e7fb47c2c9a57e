using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Obsaro;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The start with a file on the command line, and the Files tab of the main window:
    /// opening a configuration through the day folder of the temp copy, the correction of an SCL
    /// file before loading, the Recent list and search box, and paste. Needs MONO_IOMAP=all.
    /// </summary>
    public class FilesTabTests : BehindGate
    {
        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        [Fact]
        public void StartWithAConfigurationFileCopiesItToTheDayFolderAndSetsUpTabsAndTitle()
        {
            string file = Path.Combine(tmp, "Start.gsx2");
            File.WriteAllText(file, "<SCL/>");
            GStaticVars.AplicationArgs = file;
            try
            {
                using (frmParent main = OpenMainWindow())
                {
                    // The copy made by LoadFile lies in TEMP/<day>, a folder the load creates.
                    string[] copies = Directory.GetFiles(Path.Combine(Path.GetTempPath(), DateTime.Now.Day.ToString()), "*Start.gsx2");
                    Assert.NotEmpty(copies);
                    foreach (string copy in copies) File.Delete(copy);
                    // frmParent_Load went on to the tab set-up and the licence's title.
                    Assert.Equal("61850 TesT v3.1.5", main.Text);
                    Assert.Same(Field<ContextMenuStrip>(main, "contextMenuStrpLog"), Field<Control>(main, "tbgScan").ContextMenuStrip);
                }
            }
            finally { GStaticVars.AplicationArgs = ""; }
        }

        [Fact]
        public void FileCorrectionAddsMissingMinAndMaxTimeInTheSclNamespace()
        {
            string file = Path.Combine(tmp, "NoMinTime" + Guid.NewGuid().ToString("N") + ".scd");
            File.Copy(Path.Combine(TestFolder, "SclFiles", "TwoIED.scd"), file);
            using (frmFileBrowse browse = new frmFileBrowse(new GlobalVariables()))
            {
                string corrected = (string)Call(browse, "fileCorrection", file);
                XmlDocument doc = new XmlDocument();
                doc.Load(corrected);
                File.Delete(corrected);
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("s", "http://www.iec.ch/61850/2003/SCL");
                // IEDB's block had neither; IEDA's keeps its own 2 ms.
                Assert.Equal(new[] { "2", "10" }, new[] { 0, 1 }.Select(i => doc.SelectNodes("//s:GSE/s:MinTime", ns)[i].InnerText));
                Assert.Equal("2000", doc.SelectSingleNode("//s:ConnectedAP[@iedName='IEDB']/s:GSE/s:MaxTime", ns).InnerText);
            }
        }

        [Fact]
        public void MergeTablesTakeEachBlocksAddressFromItsOwnIed()
        {
            // Both IEDs name their block GCB01; IEDB's address has no VLAN-ID.
            string file = Path.Combine(tmp, "SameCbName.scd");
            File.WriteAllText(file, File.ReadAllText(Path.Combine(TestFolder, "SclFiles", "TwoIED.scd")).Replace("GCB02", "GCB01")
                .Replace("<P type=\"VLAN-ID\">005</P>", ""));
            using (frmFileBrowse browse = new frmFileBrowse(new GlobalVariables()))
            {
                var tables = (System.Data.DataTable[])Call(browse, "FillDataTablesForMerging", file);
                Assert.Equal(new[] { "IEDA 01-0C-CD-01-00-0A 000", "IEDB 01-0C-CD-01-00-0B " },
                    tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["IEDName"] + " " + r["Dest MAC addr"] + " " + r["VLANID"]));
            }
        }

        [Fact]
        public void RecentSelectionEnablesOpenSearchBoxTakesTextAndPasteCopiesIntoTheFolder()
        {
            using (frmFileBrowse browse = new frmFileBrowse(new GlobalVariables()))
            {
                browse.Show();
                Application.DoEvents();
                // The bottom row's spare button, which has no job, is out of sight.
                Assert.False(Field<Control>(browse, "button3").Visible);
                Field<TabControl>(browse, "tabFileBrws").SelectedIndex = 1;
                Application.DoEvents();
                ListView recent = Field<ListView>(browse, "lstRecentlyOpenedFiles");
                recent.Items.Add(new ListViewItem(new[] { "a.gsx2", "1 KB", "gsx2", tmp, "" }));
                recent.Items[0].Selected = true;
                Application.DoEvents();
                Assert.True(Field<Control>(browse, "btnFileBrowseOpenFile").Enabled, "open");
                Assert.True(Field<TextBox>(browse, "txtSearchPattern").Enabled, "search");

                string source = Path.Combine(tmp, "copied.scd"), folder = Directory.CreateDirectory(Path.Combine(tmp, "dest")).FullName;
                File.WriteAllText(source, "<SCL/>");
                // As after Copy: the copy flag set.
                typeof(frmFileBrowse).GetField("bCopyStatus", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(browse, true);
                Call(browse, "CopyOperation", new[] { source }, folder);
                Assert.True(File.Exists(Path.Combine(folder, "copied.scd")));
            }
        }
    }
}
