/*
 * Checks that the main window and several dialogs show captions, column headers and message-box
 * texts from the language tables, in English and after French is saved as the language setting.
 * Blank walks a control tree recursively and yields the path of each captionless button, group,
 * tab page or grid column; the caption tests pass only when it yields nothing. Message boxes are
 * captured by a timer that records each box's title and text before closing it, so
 * AnswerWithTitles must run after the main window opens and before the actions that raise boxes.
 * Dispose puts English back for later tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The captions and messages the main program reads from its language tables: English, and
    /// French after a switch in Preferences and a restart.
    /// </summary>
    public class LanguageTests : BehindGate
    {
        /// <summary>Groups, columns and buttons the designers themselves leave without text.</summary>
        static readonly string[] DesignerBlank = { "groupBox1", "groupBox2", "groupBox3", "groupBox4", "groupBox5", "gBoxPanel", "gradiantGroupBox1", "btnAddDataItem", "button3", "datGrdViewSelctedChnls[8]" };

        /// <summary>Buttons (not image buttons), groups, tab pages and columns under root that show no caption.</summary>
        static IEnumerable<string> Blank(Control root, string path = "")
        {
            foreach (Control c in root.Controls)
            {
                // A PropertyGrid and everything inside it is left out of the walk.
                if (c is PropertyGrid) continue;
                string p = path + "/" + c.Name;
                // Buttons with a foreground or background image need no text; any name listed in
                // DesignerBlank is exempt too.
                if (((c is ButtonBase b && b.Image == null && b.BackgroundImage == null) || c is GroupBox || c is TabPage) && string.IsNullOrWhiteSpace(c.Text) && !DesignerBlank.Contains(c.Name))
                    yield return p;
                // Columns is found by reflection, so any control that exposes such a property is
                // checked whatever its grid type.
                if (c.GetType().GetProperty("Columns")?.GetValue(c, null) is IEnumerable columns)
                {
                    int i = 0;
                    foreach (object col in columns)
                    {
                        // Column names take the form control[index]: the ninth column of
                        // datGrdViewSelctedChnls is "datGrdViewSelctedChnls[8]", which matches its
                        // DesignerBlank entry.
                        string name = c.Name + "[" + i++ + "]";
                        // HeaderText is tried first, then Text. With neither property, or a
                        // non-string value, text counts as blank.
                        object text = (col.GetType().GetProperty("HeaderText") ?? col.GetType().GetProperty("Text"))?.GetValue(col, null);
                        if (string.IsNullOrWhiteSpace(text as string) && !DesignerBlank.Contains(name)) yield return path + "/" + name;
                    }
                }
                // Every child is walked, including those already reported, so the paths returned
                // reach all depths.
                foreach (string sub in Blank(c, p)) yield return sub;
            }
        }

        /// <summary>Title and text of each message box, answered by a timer of this test.</summary>
        readonly List<string[]> boxes = new List<string[]>();
        Timer titled;

        void AnswerWithTitles()
        {
            // Stops the timer in the answer field and puts this one in its place, so each box's
            // title and text are recorded before it is closed.
            Field<Timer>(this, "answer").Stop();
            titled = new Timer { Interval = 100 };
            titled.Tick += delegate
            {
                // Boxes are matched by type name. ToArray takes a copy first, because closing a
                // form changes Application.OpenForms while it is being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.GetType().Name == "MessageBoxForm").ToArray())
                {
                    boxes.Add(new[] { box.Text, Field<string>(box, "msgbox_text") });
                    box.Close();
                }
            };
            titled.Start();
        }

        public override void Dispose()
        {
            titled?.Dispose();
            // The French test changes this static value, so it is reset here and later tests start
            // in English.
            GStaticVars.sSelectedLanguageVal = "EN";
            base.Dispose();
        }

        [Fact]
        public void EveryPageAndDialogShowsItsCaptionsInEnglish()
        {
            using (frmParent main = OpenMainWindow())
            {
                GlobalVariables g = Field<GlobalVariables>(main, "m_GlobalVars");
                List<ied_ip> ips = new List<ied_ip>();
                Assert.Empty(Blank(main));
                // Each dialog is disposed as soon as its captions have been checked.
                foreach (Form dialog in new Form[] { new frmIEDCompare(g), new frmSetIEDIP(g, ref ips), new frmSelectGooseDataItem(false, false, 0) })
                    using (dialog)
                        Assert.Empty(Blank(dialog));
                // Headers that read other forms' texts before.
                using (frmIEDCompare compare = new frmIEDCompare(g))
                {
                    IList columns = (IList)Field<Control>(compare, "tlstvDataset").GetType().GetProperty("Columns").GetValue(Field<Control>(compare, "tlstvDataset"), null);
                    Assert.Equal("Substation messages", columns[0].GetType().GetProperty("HeaderText").GetValue(columns[0], null));
                }
                Assert.Equal("Time Aligned View", Field<Control>(Field<Form>(main, "m_frmAllLogs"), "tabPageAdv4").Text);
                // The help page's feature lists read their labels from the table down to the last one.
                TreeView pro = Field<TreeView>(Field<Form>(main, "m_frmMainHelp"), "treeViewLicensed");
                Assert.Equal("File Generation", pro.Nodes["Node0"].Nodes["Node18"].Nodes["Node19"].Text);
            }
        }

        [Fact]
        public void MessageBoxesOfASaveAConfirmAndAFailedLoadHaveTitleAndText()
        {
            using (frmParent main = OpenMainWindow())
            {
                AnswerWithTitles();
                // A save: the F6 instrument's name is edited and saved.
                Field<TabControl>(main, "tbcAdvMain").SelectedTab = Field<TabPage>(main, "tbgF6Inst");
                Application.DoEvents();
                Form instrument = Field<Form>(main, "m_frmInstrumnt");
                Field<Button>(instrument, "btnEditClick").PerformClick();
                Field<Button>(instrument, "btnsaveName").PerformClick();
                // A confirm before the annunciator configuration closes.
                Form widgets = Application.OpenForms.Cast<Form>().Concat(Forms(main)).First(f => f.GetType().Name == "frmWidgetConf");
                widgets.GetType().GetMethod("frmWidgetConf_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(widgets, new object[] { widgets, new FormClosingEventArgs(CloseReason.UserClosing, false) });
                // A failed load: a recently opened file that is gone.
                string gone = Path.Combine(tmp, "gone.gsx2");
                // The item's sub-items mirror a row of the recent-files list, and Tag holds the
                // full path of the file that does not exist.
                Field<frmFileBrowse>(main, "m_frmFileBrws").OpenFile(new ListViewItem(new[] { "gone.gsx2", "1", "gsx2", tmp, "" }) { Tag = gone }, false);
                // Waits up to 5000 ms. The next assertion reports a timeout as a plain count
                // failure.
                WaitFor(() => boxes.Count >= 3, 5000);
                Assert.True(boxes.Count >= 3);
                // Titles are checked in the order the three actions ran: the save, the close
                // confirmation, then the failed load.
                Assert.Equal(new[] { "Success", "Confirm", "Failed" }, boxes.Select(b => b[0]).ToArray());
                Assert.Equal("Do you want to close the configuration without saving?", boxes[1][1]);
                Assert.Equal("File does not exist!", boxes[2][1]);
                Assert.All(boxes, b => Assert.False(string.IsNullOrWhiteSpace(b[1])));
            }
        }

        /// <summary>
        /// Yields forms hosted as child controls anywhere under root, depth first, for pages that
        /// are forms placed inside the main window.
        /// </summary>
        static IEnumerable<Form> Forms(Control root)
        {
            foreach (Control c in root.Controls)
            {
                if (c is Form f) yield return f;
                foreach (Form sub in Forms(c)) yield return sub;
            }
        }

        [Fact]
        public void AfterSwitchingToFrenchEveryPageHasCaptionsAndPreferencesSwitchesBack()
        {
            // French saved as Preferences saves it, in the settings file of the folder the start uses.
            GStaticVars.AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.1.5";
            // The folder must exist before the settings file can be written into it.
            Directory.CreateDirectory(GStaticVars.AppDataPath);
            new AppSettingFileHelper().Setlanguage_Theme_Path(AppSettingFileHelper.GlobalSettingParamater.Language, "FR");
            // English is set in memory, so the assertion below can show that French came from the
            // saved setting when the window started.
            GStaticVars.sSelectedLanguageVal = "EN";
            using (frmParent main = OpenMainWindow())
            {
                Assert.Equal("FR", GStaticVars.sSelectedLanguageVal);
                Assert.Empty(Blank(main));
                // Captions the French Files page showed from another form's texts.
                Assert.Equal(new[] { "SV", "SV simulator", "Folder", "Clear" }, new[] { "chbSV", "chkSVSim", "label2", "btnClear" }.Select(c => Field<Control>(main.m_frmFileBrws, c).Text));
                Field<RadioButton>(Forms(main).First(f => f is frmSelectColor), "rdbEnglish").Checked = true;
            }
            new AppSettingFileHelper().GetlanguageAndTheme();
            Assert.Equal("EN", GStaticVars.sSelectedLanguageVal);
        }

        [Fact]
        public void EachLogItemTogglesBetweenItsStartAndStopCaptions()
        {
            using (frmParent main = OpenMainWindow())
            {
                // Each tuple holds the menu item's field name, its start caption and its stop
                // caption.
                foreach (var item in new[] { ("startGooseToolStripMenuItem", "Start Goose", "Stop Goose"), ("startRuntimeToolStripMenuItem", "Start Report", "Stop Report"),
                    ("startPollingToolStripMenuItem", "Start Polling", "Stop Polling"), ("startAllToolStripMenuItem", "Start All", "Stop All") })
                {
                    ToolStripMenuItem log = Field<ToolStripMenuItem>(main, item.Item1);
                    Assert.Equal(item.Item2, log.Text);
                    // Two clicks are made per item: the first must show the stop caption and the
                    // second must restore the start caption.
                    log.PerformClick();
                    Assert.Equal(item.Item3, log.Text);
                    log.PerformClick();
                    Assert.Equal(item.Item2, log.Text);
                }
            }
        }
    }
}
