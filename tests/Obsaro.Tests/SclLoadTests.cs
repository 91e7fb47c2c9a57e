/*
 * Drives the main window through whole SCL loading scenarios on the Files tab, one window per
 * test, and checks the resulting global collections, the GOOSE grid, the MMS tree and the texts
 * gathered in Boxes. Where the program opens a modal window, a WinForms timer started beforehand
 * polls Application.OpenForms, acts on the window once it is visible and closes it, so the
 * blocking call that opened it can return. Private handlers, fields and methods are reached by
 * reflection, through Click, Field and direct GetMethod calls. Node walks the MMS tree by child
 * texts.
 */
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
    /// (stubs/native/IEC61850dll.c): the IED selector, the GOOSE Messages grid and the MMS tree.
    /// The files but SchemaError.icd carry the header text of files the program wrote, so it skips
    /// the schema check and its report.
    /// </summary>
    public class SclLoadTests : BehindGate
    {
        [Fact]
        public void ScdOpensIntoTheGooseMessagesAndMmsTabs()
        {
            using (frmParent main = OpenMainWindow())
            {
                // The third argument is true here, as the loads parameter that the NoIED.scd test
                // sets to false; the returned array holds the IED names the selector offered.
                string[] ieds = OpenScl(main, "Station.scd", true);
                Assert.Equal(new[] { "BAY1", "BAY2" }, ieds);
                Assert.Contains("3 GOOSE message(s) added.", Boxes);
                // Each GOOSE dataset with its control block, MAC, APPID and data items; the R-GOOSE
                // block takes its multicast address and times from goose_info.xml.
                Assert.Equal(new[] { "BAY1CTRL/LLN0$GO$GCB_POS 01-0C-CD-01-00-21 21 4 stVal,q", "BAY1PROT/LLN0$RG$RG_TRIP 239.0.0.5 22 8 general,MMXU1.MX.Hz",
                    "BAY2LD0/LLN0$GO$GCB_IND 01-0C-CD-01-00-31 31 10 PTRC1.ST.Tr" },
                    main.m_GlobalVars._DatasetCollection.Where(ds => ds.HasControlBlock).Select(ds => ds.ControlBlockRef + " " + (ds.isGoose ? ds.DestMACAddress : ds.MulticastAddress) + " " + ds.GooseAPPID + " " + ds.MinTime + " "
                        + string.Join(",", ds.DAs.Select(da => da.Name).Concat(ds.DOs.Select(d => d.Name)))));
                // The grid shows them below its two header rows.
                var grid = Field<Syncfusion.Windows.Forms.Grid.GridControl>(frmParent.m_frmGOOSEConfig._FrmSubstation, "syncGrdDataset");
                // Data rows start one below HeaderCount, so with HeaderCount 1 and RowCount 4 the
                // range is rows 2, 3 and 4; column 9 holds the control block reference.
                Assert.Equal(new[] { "BAY1CTRL/LLN0$GO$GCB_POS", "BAY1PROT/LLN0$RG$RG_TRIP", "BAY2LD0/LLN0$GO$GCB_IND" },
                    Enumerable.Range(grid.Rows.HeaderCount + 1, grid.RowCount - grid.Rows.HeaderCount).Select(r => grid[r, 9].Text));
                // The MMS tab's tree: IEDs, logical devices, nodes, functional constraints, data.
                TreeView tree = Field<TreeView>(Field<object>(main.m_frm61850, "m_frmIEDDetails"), "trvIEDDetails");
                // Each root node reads as the IED name followed by its address in brackets.
                Assert.Equal(new[] { "BAY1(127.0.0.1)", "BAY2(127.0.0.1)" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "CTRL", "PROT" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Node throws if any step along the path is missing or appears twice, so this also
                // checks the whole chain from CTRL down to origin.
                Assert.Equal("orIdent", Node(tree.Nodes[0], "CTRL", "XCBR1", "CO", "Pos", "Oper", "origin").LastNode.Text);
                Assert.Equal("2", Node(tree.Nodes[0], "PROT", "MMXU1", "MX", "Hz", "hist").LastNode.Text);

                // Saved as a project: the recent list names the .dpjt; the project's saved tree,
                // loaded as opening it does, replaces the tree instead of adding to it.
                GStaticVars.AppDataPath = tmp;
                // The project is saved under a temp folder named after the day of the month, for
                // example the 7th gives %TEMP%\7, and the GUID keeps the project name unique
                // between runs.
                string name = "Proj" + Guid.NewGuid().ToString("N"), day = Path.Combine(Path.GetTempPath(), DateTime.Now.Day.ToString());
                string dpjt = Path.Combine(tmp, name + ".dpjt");
                // CreateProjectFile is private and takes a GSXFileCreator built over the window's
                // global variables; it returns true on success.
                Assert.True((bool)typeof(frmGOOSEEditorMain).GetMethod("CreateProjectFile", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(frmParent.m_frmGOOSEConfig, new object[] { Activator.CreateInstance(typeof(frmParent).Assembly.GetType("Obsaro.GSXFileCreator"), main.m_GlobalVars), dpjt }));
                // Single asserts that exactly one folder in the day folder ends with this project
                // name.
                string saved = Directory.GetDirectories(day, "*" + name).Single();
                // Reloading the saved IED details must leave the same two roots, which shows that
                // the tree is replaced rather than appended to.
                main.m_frm61850.loadIEDDetails(Path.Combine(saved, name + "_IEDDetails.dat"), Path.Combine(saved, "Client"));
                // The saved folder is removed here, after the reload has read it, so temp does not
                // fill up between runs.
                Directory.Delete(saved, true);
                // The last line of the recent-files list begins with the .dpjt path and a pipe.
                Assert.StartsWith(dpjt + "|", File.ReadLines(Path.Combine(tmp, "RescentlyOpenFiles.txt")).Last());
                Assert.Equal(new[] { "BAY1(127.0.0.1)", "BAY2(127.0.0.1)" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // BAY2's only message deleted by its row's button (confirmed with Yes): BAY2 leaves
                // the MMS client, BAY1, still shown, stays in it.
                Field<Timer>(this, "answer").Stop();
                // Stopping the answer timer leaves the delete confirmation to this timer, which
                // clicks Yes on every open message box.
                using (Timer yes = new Timer { Interval = 50 })
                {
                    yes.Tick += delegate
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.GetType().Name == "MessageBoxForm").ToArray())
                            box.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                    };
                    yes.Start();
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GetType().GetMethod("syncGrdDataset_CellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(frmParent.m_frmGOOSEConfig._FrmSubstation, new object[] { null, new Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventArgs(grid.RowCount, 20, 0, null) });
                }
                // The answer timer is restarted once the delete handler has returned.
                Field<Timer>(this, "answer").Start();
                Assert.Equal(new[] { "BAY1CTRL/LLN0$GO$GCB_POS", "BAY1PROT/LLN0$RG$RG_TRIP" },
                    Enumerable.Range(grid.Rows.HeaderCount + 1, grid.RowCount - grid.Rows.HeaderCount).Select(r => grid[r, 9].Text));
                // Only the client IED collection is checked here: BAY2 leaves it once its last
                // message is gone, while BAY1 keeps two.
                Assert.Equal(new[] { "BAY1" }, main.m_GlobalVars._61850ClientIEDColl.Cast<IED>().Select(i => i.Name));
            }
        }

        [Fact]
        public void IcdAndCidOpenAndTheSameFileOpensTwiceWithItsServerIndex()
        {
            using (frmParent main = OpenMainWindow())
            {
                Assert.Equal(new[] { "BAY" }, OpenScl(main, "Bay.icd"));
                Assert.Equal(new[] { "FEEDER" }, OpenScl(main, "Feeder.cid"));
                var grid = Field<Syncfusion.Windows.Forms.Grid.GridControl>(frmParent.m_frmGOOSEConfig._FrmSubstation, "syncGrdDataset");
                int rows = grid.RowCount;
                // Renders every loaded IED as name-ServerIndex, for example BAY-0 FEEDER-1, so the
                // indexes can be compared before and after the second open.
                Func<string> indexes = () => string.Join(" ", main.m_GlobalVars.IEDColl.Cast<IED>().Select(i => i.Name + "-" + i.ServerIndex));
                // Counts the data items in every dataset of every logical device of every IED; the
                // total must not grow when the same file is opened again.
                Func<int> items = () => main.m_GlobalVars.IEDColl.Cast<IED>().SelectMany(i => i).SelectMany(ld => ld.Datasets).Sum(ds => ds.DAs.Count);
                Assert.Equal("BAY-0 FEEDER-1", indexes());
                int count = items();
                OpenScl(main, "Feeder.cid");
                Assert.Equal("BAY-0 FEEDER-1", indexes());
                // An unchanged RowCount shows that no duplicate GOOSE rows were added.
                Assert.Equal(rows, grid.RowCount);
                // The IED already loaded is skipped, its items not added again, and named in the message.
                Assert.Equal(count, items());
                // Message boxes in order: one each for the first two opens, then the
                // already-loaded notice from the repeated Feeder.cid.
                Assert.Equal(new[] { "1 GOOSE message(s) added.", "1 GOOSE message(s) added.", "Following IEDs in the selected file are already loaded: \n\nFEEDER. \n\n\n" },
                    Boxes.Where(b => b.Contains("message(s) added") || b.Contains("already loaded")));
            }
        }

        [Fact]
        public void IedComparedWithAnotherVersionOfItsIcdListsTheDifferences()
        {
            using (frmParent main = OpenMainWindow())
            using (Timer compare = new Timer { Interval = 200 })
            {
                OpenScl(main, "Bay.icd");
                frmSubstation substation = frmParent.m_frmGOOSEConfig._FrmSubstation;
                var grid = Field<Syncfusion.Windows.Forms.Grid.GridControl>(substation, "syncGrdDataset");
                // The compare button acts on the current row, so the first data row, BAY's
                // message, is made current and selected across all columns.
                grid.CurrentCell.Activate(grid.Rows.HeaderCount + 1, 9);
                grid.Selections.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(grid.Rows.HeaderCount + 1, 0, grid.Rows.HeaderCount + 1, grid.ColCount));
                string result = null;
                string[] colours = null;
                compare.Tick += delegate
                {
                    // The tick handler keeps returning until the compare container is showing,
                    // because the compare click opens that window and holds the test until it
                    // closes.
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmIEDCompareContainer && f.Visible);
                    if (form == null) return;
                    compare.Stop();
                    // What Browse file does with the file chosen in its dialog.
                    IED ied = Field<IED>(form, "m_ActualIED");
                    // The null-conditional leaves result null if the load returns nothing, which
                    // makes the Contains checks below fail.
                    result = Field<frmIEDCompare>(form, "m_IEDCompareFileForm").LoadIEDFromFile(Path.Combine(TestFolder, "SclFiles", "BayV2.icd"), ied.Name, ied, Field<frmIEDCompare>(form, "m_IEDCompareActualForm"))?.ToString();
                    // The actual IED's tree, logical devices at its root: its data sets are coloured.
                    colours = Field<TreelistVew>(Field<frmIEDCompare>(form, "m_IEDCompareActualForm"), "tlstvDataset").Nodes.SelectMany(ld => ld.ChildNode).Select(n => n.BackColor.Name).ToArray();
                    form.Close();
                };
                compare.Start();
                Click(substation, "btnCopareIED_Click");
                // BayV2.icd differs from Bay.icd in MAC address and configuration revision, and
                // each difference is reported with both values.
                Assert.Contains("Dest. MAC address value is not matching--Loaded Dataset Value = 01-0C-CD-01-00-52. Discovered dataset value = 01-0C-CD-01-00-51", result);
                Assert.Contains("Config. Rev value is not matching--Loaded Dataset Value = 2. Discovered dataset value = 1", result);
                // At least one dataset node whose back colour is not White shows that the
                // differences were marked in the tree.
                Assert.Contains(colours, c => c != "White");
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
                    // The loopback address is typed before Get Capability is pressed; the cancel
                    // then closes the add window so the menu click can return.
                    Field<ComboBox>(form, "cmbIPAddress").Text = "127.0.0.1";
                    Click(form, "btnGetCapability_Click");
                    Click(form, "btnCancel_Click");
                };
                add.Start();
                DateTime start = DateTime.Now;
                Click(frmParent.m_frmGOOSEConfig._FrmSubstation, "newIEDToolStripMenuItem_Click");
                Assert.Contains("Could not read the capability of the IED at 127.0.0.1.", Boxes);
                // The failed capability read has to end within 20 seconds rather than hang on the
                // network.
                Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(20));
            }
        }

        [Fact]
        public void FileWithSchemaErrorsLoadsAndShowsTheValidationReport()
        {
            using (frmParent main = OpenMainWindow())
            using (Timer close = new Timer { Interval = 200 })
            {
                string report = null;
                close.Tick += delegate
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmFileValidation && f.Visible);
                    if (form == null) return;
                    // The report text is read before the window is closed, while its controls
                    // still hold it.
                    report = Field<TextBox>(form, "txtReport").Text;
                    form.Close();
                };
                close.Start();
                Assert.Equal(new[] { "BAY" }, OpenScl(main, "SchemaError.icd"));
                Assert.Contains("File has Schema validation error.\n\n Do you want to load the file and view the errors?", Boxes);
                // The validation report can appear after OpenScl returns, so the test waits for
                // the timer to capture it.
                Assert.True(WaitFor(() => report != null));
                Assert.Contains("Error:,The 'colour' attribute is not allowed.", report);
            }
        }

        [Fact]
        public void FileWithoutIedsListsNoneAndLoadsNothing()
        {
            using (frmParent main = OpenMainWindow())
            {
                // With loads false, the call does not expect any IED to load from the file.
                Assert.Empty(OpenScl(main, "NoIED.scd", loads: false));
                // The condition never holds, so this is a fixed 3000 wait that gives any late
                // loading time to run before the collection is checked.
                WaitFor(() => false, 3000);
                Assert.Empty(main.m_GlobalVars.IEDColl);
                // The file names no schema edition: the program asks before it reads on.
                Assert.Equal(new[] { "Selected file will support only SCL Schema validation \nDo you want to proceed?" }, Boxes);
            }
        }

        /// <summary>
        /// Invokes a private instance handler with a null sender and EventArgs.Empty; the call
        /// returns only when the handler does.
        /// </summary>
        static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Descends one level per text from the given node and returns the final node.
        /// </summary>
        static TreeNode Node(TreeNode node, params string[] texts)
        {
            foreach (string t in texts) node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == t);
            return node;
        }
    }
}
