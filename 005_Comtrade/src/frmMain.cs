/*
 * Lets the user find COMTRADE recordings, pick channels from them and open graph views of those
 * channels in extra tabs. A .cfg file is listed only if a .dat file with the same name sits beside
 * it. Data flows in one direction. A folder chosen in the tree (or given to the file-mode
 * constructor) fills datGrdViewFiles. Selecting a file runs fillChannels, which parses its .cfg
 * into dataGridView_List. Checked channels are copied by addChannelFromGrid into
 * datGrdViewSelctedChnls, where each row gets a chart group and a colour. glasBtnShwGrph_Click
 * then builds SignalChartProperties per file and hosts a frmGrphicalView in a new tab.
 * fillChannels leaves m_currentDir, sampleRateFound and configFileSampleRate behind as shared
 * state, and later steps read them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Obsaro;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools;
using System.Reflection;
using System.ComponentModel;
using System.Resources;
using Comtrade.ClassFiles;

namespace Comtrade
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Maximum number of rows in datGrdViewSelctedChnls, enforced in addChannelFromGrid. It
        /// also keeps the colour index, which is the row position (0 to 23), inside the 40-entry
        /// m_seriesClr.
        /// </summary>
        private const int m_chnlLimit = 24;
        /// <summary>
        /// Folder whose files are listed. An empty string means none, and glassBtnRefresh_Click
        /// then does nothing. fillChannels and addChannelFromGrid join this with a file name and
        /// ".cfg" or ".dat" to build paths.
        /// </summary>
        string m_currentDir = "";
        /// <summary>
        /// Rebuilt from scratch on every Show Graph click, with one entry per file name (without
        /// extension). Each entry holds parallel lists, one element per selected signal row, in
        /// grid order.
        /// </summary>
        public Dictionary<string, CustomChartProperties> SignalChartProperties = new Dictionary<string, CustomChartProperties>();

        /// <summary>
        /// File named to the file-mode constructor. Its last four characters are cut off as the
        /// extension before it is used as a file-grid name.
        /// </summary>
        private string m_fileName;
        /// <summary>
        /// True for the tree-browsing constructor and false for the file-mode one. frmMain_Load
        /// branches on it.
        /// </summary>
        private bool m_isdll;
        private bool m_isTT;
        private int m_panelDirWidth;
        /// <summary>
        /// Display mode captured when the graph was last shown, exposed through SuperImposed.
        /// </summary>
        private bool _superImposd;
        /// <summary>
        /// Set while dataGridView_List_CellClick changes chckBoxSelctAll in code. It stops
        /// chckBoxSelctAll_CheckedChanged from rewriting every row's select cell in response.
        /// </summary>
        private bool updating;

        /// <summary>
        /// Help viewer started from lnkLabelHelp. It is kept so a second viewer is not started
        /// while it runs, and so frmMain_FormClosing can end it.
        /// </summary>
        Process m_helpFile;

        /// <summary>
        /// In tree mode, the folder opened at load, whose file name (without extension) is also
        /// used to preselect a file row. In file mode, the folder passed to fillTreeFolder.
        /// </summary>
        public String m_appFilePath;
        /// <summary>
        /// A single close button shared by all graph tabs. It lives in the form's own Controls and
        /// is moved over the selected tab header whenever the tab selection changes.
        /// </summary>
        private Button tabcloseBtn;
        private double analogSignalCount;
        /// <summary>
        /// Reset to true by each fillChannels call. Set to false only when readSampleRateValue gets
        /// no rate and its dialog is not confirmed. Passed to the next graph view and stored as
        /// text in the last column of each added row.
        /// </summary>
        private bool sampleRateFound;
        /// <summary>
        /// Rate taken from the .cfg, or derived by readSampleRateValue when the .cfg gives 0. Like
        /// sampleRateFound, it reflects the file last loaded into the signal list.
        /// </summary>
        private int configFileSampleRate;

        /// <summary>
        /// Threshold in megabytes. At or below this much available physical memory, Show Graph
        /// refuses to open a view.
        /// </summary>
        float freeMemReq = 100;

        //Alerts
        String m_statText = "Maximum of 24 files can be selected.";
        /// <summary>
        /// These English texts and the msg strings below are defaults that setLanguage overwrites
        /// from the resource file. If the resource set cannot be loaded, the exception is logged
        /// and the defaults stay.
        /// </summary>
        String m_chnlText = "Maximum of 24 channels can be selected.";
        String m_dupChnlSelectn = "Channel already selected.";

        #region Msg Boxes
        string msg1 = "Atleast 1 channel should be selected.";
        string msg1Hdr = "Warning";
        string msg2 = "Grouping is possible with signals in same file.";
        string msg3 = "Invalid configuration file.";
        string msg4 = "Loading this configuration will clear any current selections. Do you want to continue?";
        string msg4Hdr = "Confirm";
        string msg5 = "Configuration file is no longer valid.";
        string msg5Hdr = "Error";
        #endregion
        
        /// <summary>
        /// Starting colour for each selected-signal row, picked by row position in
        /// addChannelFromGrid. A colour chosen in the grid's colour column overwrites the entry at
        /// that row's position, so a later row at the same position starts with it.
        /// </summary>
        private Color[] m_seriesClr = {
                                           Color.Tomato, Color.Maroon, Color.Green, Color.Blue, Color.Olive, Color.DarkGreen,
                                           Color.Brown, Color.DarkSeaGreen, Color.SlateGray, Color.Chocolate, Color.PaleVioletRed,
                                           Color.Crimson, Color.DarkCyan, Color.DarkGoldenrod, Color.Sienna, Color.DarkRed,
                                           Color.DarkSlateBlue, Color.DarkGoldenrod, Color.Chocolate, Color.DimGray,
                                           Color.DodgerBlue, Color.ForestGreen, Color.Fuchsia, Color.SlateBlue, Color.RoyalBlue,
                                           Color.HotPink, Color.Indigo, Color.Maroon, Color.OrangeRed, Color.Purple, Color.DarkBlue,
                                           Color.Brown, Color.Maroon, Color.MediumOrchid, Color.DarkViolet, Color.RoyalBlue,
                                           Color.SaddleBrown, Color.Goldenrod, Color.SlateBlue, Color.SlateGray
                                       };        

        /// <summary>
        /// Passed as the chart-list value when a row is added. For analog rows,
        /// glasBtnChnlAdd_Click then swaps that cell for a combo cell filled with "Chart_n" items.
        /// </summary>
        DataGridViewComboBoxCell lComboCell = new DataGridViewComboBoxCell();

        /// <summary>
        /// Tree-browsing mode: the directory tree is shown and frmMain_Load opens m_appFilePath, or
        /// a default folder, in it.
        /// </summary>
        public frmMain(String appFilePath, String langCode)
        {
            InitializeComponent();
            // Must be set before setLanguage, because getLanguageFile reads this static field to
            // choose the resource file.
            m_langCode = langCode;
            setLanguage();            
            m_appFilePath = appFilePath;
            // The button has to exist before setTabCloseBtn styles it and adds it to the form.
            tabcloseBtn = new GlassButton() ;
            setTabCloseBtn();
            m_isdll = true;
            m_panelDirWidth = pnlDirPath.Width;
        }

        /// <summary>
        /// File-mode constructor: opens one folder and file directly, without the directory tree.
        /// </summary>
        public frmMain(String appFilePath, String fileName, String langCode)
        {
            InitializeComponent();
            m_langCode = langCode;
            setLanguage();
            m_appFilePath = appFilePath;
            m_fileName = fileName;
            tabcloseBtn = new GlassButton();
            setTabCloseBtn();
            // Hides the tree side of the first splitter and the signal-list refresh button. The
            // folder is fixed in this mode, so frmMain_Load uses fillTreeFolder instead of the
            // tree.
            splitContainer1.Panel1Collapsed = true;
            glassBtnRefresh.Visible = false;
            m_isdll = false;
            m_panelDirWidth = pnlDirPath.Width;
        }

        /// <summary>
        /// Return takes the tree to the typed path, which through AfterSelect also lists that
        /// folder's files. Ctrl+A selects the whole path.
        /// </summary>
        private void txtBoxPath_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    selctNodFrmTxtBox();
                    // Suppressing the key press keeps the Return (and Ctrl+A) keystroke from
                    // reaching the text box after it has been handled here.
                    e.SuppressKeyPress = true;
                    txtBoxPath.SelectAll();
                }
                else if (e.KeyCode == Keys.A && e.Control)
                {
                    txtBoxPath.SelectAll();
                    e.SuppressKeyPress = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void txtBoxPath_Enter(object sender, EventArgs e)
        {
            txtBoxPath.SelectAll();
        }

        /// <summary>
        /// To set rich tool tips for the controls.
        /// </summary>
        void setToolTips()
        {
            // A new ToolTip is created on each call. frmMain_Load calls this, so RedrawCntrls also
            // leads here.
            ToolTip toolTip1 = new ToolTip();
            toolTip1.UseFading = true;
            toolTip1.UseAnimation = true;
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.SetToolTip(glasBtnDeltAll, "Remove all the selected signals from the signal list.");            
            toolTip1.SetToolTip(glasBtnShwGrph, "Display the graph of selected signals from the signal list.");            
            toolTip1.SetToolTip(glassBtnRefresh, "Refresh signal list.");
            toolTip1.SetToolTip(btnRefreshDir, "Refresh directory and files.");            
            toolTip1.SetToolTip(btnOpenExplorer, "Open specified folder location.");
            toolTip1.SetToolTip(rdBtnSuprImpsd, "Superimpose all the signals to a single chart.");
            toolTip1.SetToolTip(rdBtnStckd, "Stack each signals to a seperate chart.\nUser can group the signals in below signal list");
            toolTip1.SetToolTip(chkRefLineFrequency, "Option for adding reference Line Frequency in the graph for phasor calculation\nEnabling this option will add a reference Sine wave in the graph and added in phasor calculation.");
        }

        /// <summary>
        /// Also re-run by RedrawCntrls, so every step here must be safe to repeat on a form that is
        /// already filled.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The image list is attached before RefreshDisplay so that the rebuilt nodes can
                // use its icons.
                dirTreeFoldrSelect.ImageList = imageList1;
                dirTreeFoldrSelect.RefreshDisplay();
                dirTreeFoldrSelect.HideSelection = false;
                rdBtnStckd.Checked = true;
                txtBoxPath.Clear();
                // Column 5 is the file-name column of the selected-signal grid.
                datGrdViewSelctedChnls.Columns[5].DefaultCellStyle.ForeColor = Color.Red;
                #region TT Integration
                // Tree mode: put a folder path in the text box and let selctNodFrmTxtBox expand
                // the tree to it. Selecting the final node raises AfterSelect, which fills the
                // file grid.
                if (m_isdll)
                {
                    // In this branch the tree is only moved when m_appFilePath is an existing
                    // folder. Otherwise nothing is selected.
                    if (m_isTT)
                    {
                        if (!m_appFilePath.Trim().Equals("") && Directory.Exists(m_appFilePath))
                        {
                            txtBoxPath.Text = m_appFilePath;
                            selctNodFrmTxtBox();
                        }
                    }
                    else
                    {
                        // A non-blank existing folder wins. Otherwise the fixed folder under the
                        // user's Personal folder is tried, whether or not it exists, and the tree
                        // falls back to its "My Computer" node if no node matches.
                        if (!m_appFilePath.Trim().Equals("") && Directory.Exists(m_appFilePath))
                        {
                            txtBoxPath.Text = m_appFilePath;
                        }
                        else
                        {
                            txtBoxPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\ComtradeFile";
                        }
                        selctNodFrmTxtBox();
                        dirTreeFoldrSelect.Focus();
                    }
                }
                #endregion
                #region Manual Integration
                else
                {
                    // File mode: list the folder's files directly and load the channels of
                    // m_fileName without using the tree.
                    datGrdViewFiles.Rows.Clear();
                    fillTreeFolder(m_appFilePath);
                    m_currentDir = m_appFilePath;
                    if (m_fileName != null)
                    {
                        // If the given file is gone but an earlier fillChannels left a full .cfg
                        // path in lblFileName, that path is used instead. This happens, for
                        // example, when RedrawCntrls reloads the form.
                        if (!File.Exists(m_fileName) && !string.IsNullOrEmpty(lblFileName.Text))                        
                            m_fileName = lblFileName.Text;
                        // The last four characters are stripped as the extension, for example
                        // "fault1.cfg" becomes "fault1". fillChannels then adds m_currentDir in
                        // front and ".cfg" after.
                        fillChannels(m_fileName.Substring(0, m_fileName.Length - 4));
                        // Makes the file row whose name column equals the stripped name the
                        // current cell. If no row matches, FirstOrDefault yields null; the
                        // resulting exception is logged and the remaining steps of the load are
                        // skipped.
                        datGrdViewFiles.CurrentCell = datGrdViewFiles.Rows.Cast<DataGridViewRow>().FirstOrDefault(drow => drow.Cells[1].Value.ToString().Equals(m_fileName.Substring(0, m_fileName.Length - 4))).Cells[0];
                    }
                    datGrdViewFiles.Focus();
                }
                #endregion
                // The selection tab is the one shown after load, and it has no close button.
                tabcloseBtn.Visible = false;
                setToolTips();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the file grid for the folder stored in the node's Tag. The same routine serves
        /// glassBtnRefresh_Click through a synthetic node.
        /// </summary>
        private void dirTreeFoldrSelect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Everything is cleared first, so a node with no tag or a missing folder leaves an
                // empty file list and m_currentDir empty.
                datGrdViewFiles.Rows.Clear();
                txtBoxPath.Clear();
                m_currentDir = "";
                int rowIndex = 1;
                // Nodes without a folder path in their Tag stop here.
                if (e.Node.Tag == null || e.Node.Tag.ToString().Equals(""))
                    return;
                String dirName = e.Node.Tag.ToString();
                if (!Directory.Exists(dirName))
                {
                    return;
                }
                txtBoxPath.Text = dirName;

                // Union drops duplicates. Where the file system ignores case and both patterns
                // return the same file, it is listed once.
                String[] files = Directory.GetFiles(dirName, "*.cfg").Union(Directory.GetFiles(dirName, "*.CFG")).ToArray();
                foreach (String fileNam in files)
                {
                    // A configuration is listed only if the .dat file with the same base name
                    // exists. The date and size columns come from that .dat file, not from the
                    // .cfg.
                    if (File.Exists(ComtradeReader.OnDisk(dirName + "\\" + Path.GetFileName(fileNam).Substring(0, Path.GetFileName(fileNam).Length - 4) + ".dat")))
                    {
                        FileInfo finfo = new FileInfo(ComtradeReader.OnDisk(dirName + "\\" + Path.GetFileName(fileNam).Substring(0, Path.GetFileName(fileNam).Length - 4) + ".dat"));
                        // Size is rounded to whole kilobytes with a minimum of 1. For example, 300
                        // bytes gives 0.29, which rounds to 0 and is shown as "1 KB". 5000 bytes
                        // gives "5 KB". 2560 bytes gives 2.5, which Math.Round takes to the even
                        // value "2 KB".
                        datGrdViewFiles.Rows.Add(
                            rowIndex,
                            Path.GetFileName(fileNam).Substring(0, Path.GetFileName(fileNam).Length - 4),
                            finfo.LastWriteTime,
                            (Math.Round(finfo.Length / 1024.0) > 0 ? Math.Round(finfo.Length / 1024.0) : 1) + " KB"
                            );
                        rowIndex++;
                    }
                }
                // Preselects the row whose name equals m_appFilePath's file name without
                // extension, if there is one.
                for (int i = 0; i < datGrdViewFiles.RowCount; i++)
                {
                    if (datGrdViewFiles.Rows[i].Cells[1].Value.ToString().Equals(
                        Path.GetFileNameWithoutExtension(m_appFilePath)))
                    {
                        datGrdViewFiles.Rows[i].Cells[0].Selected = true;
                        break;
                    }
                }      
                {
                    // m_currentDir is set only after listing, and the selection handler is called
                    // directly. This makes the signal list follow whatever row is selected now, or
                    // leaves it empty.
                    m_currentDir = dirName;
                    datGrdViewFiles_SelectionChanged(null,null);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
       

        /// <summary>
        /// Re-lists the current folder by passing a node that exists only for this call, with
        /// m_currentDir as its Tag. The tree's selected node is left as it is.
        /// </summary>
        private void glassBtnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_currentDir.Equals(""))
                    return;
                TreeNode treeNode = new TreeNode();
                treeNode.Tag = m_currentDir;
                dirTreeFoldrSelect_AfterSelect(null, new TreeViewEventArgs(treeNode));
                dirTreeFoldrSelect.Focus();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts a new 4000 ms timer on each call. m_timer_Tick switches it off at the first tick.
        /// </summary>
        private void lblStatus_TextChanged(object sender, EventArgs e)
        {
            try
            {
                m_timer = new Timer();
                m_timer.Interval = 4000;
                m_timer.Tick += new System.EventHandler(this.m_timer_Tick);
                
                m_timer.Enabled = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Checks memory, the selection and the signal names. Then it groups the selected rows by
        /// file into SignalChartProperties and hosts a new frmGrphicalView in a tab. When three
        /// graph tabs already exist, the oldest is dropped first.
        /// </summary>
        private void glasBtnShwGrph_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.UseWaitCursor = true;
                frmGrphicalView frmGrh = null;
                TabPageAdv tabPage = null;
                // Collecting first lets memory freed by closed views count as available before the
                // check.
                GC.Collect();
                // Mono has no "Memory" category; its "Mono Memory" counter gives the figure in bytes.
                bool mono = Type.GetType("Mono.Runtime") != null;
                PerformanceCounter perf = mono ? new PerformanceCounter("Mono Memory", "Available Physical Memory") : new PerformanceCounter("Memory", "Available MBytes");
                // Both branches end up in megabytes. The Mono counter gives bytes, so for example
                // 2,147,483,648 bytes becomes 2048 MB.
                float availMem = mono ? perf.NextValue() / (1024 * 1024) : perf.NextValue();
                
                // With freeMemReq at 100, exactly 100 MB available is still refused.
                if (availMem <= freeMemReq)
                {
                    MessageBox.Show("System did not issue required memory. Please try again after system refresh.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (datGrdViewSelctedChnls.Rows.Count == 0)
                {
                    MessageBox.Show(msg1, msg1Hdr, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Every signal name must be non-blank after trimming, and the names must be
                // distinct. For example, "Va", "Vb", "Va" gives 3 rows but 2 distinct names, so it
                // is rejected. The comparison is case-sensitive, so "Va" and "va" both pass.
                if (datGrdViewSelctedChnls.Rows.Cast<DataGridViewRow>().Where(drow=>drow.Cells["clmnChnlName"].Value == null || drow.Cells["clmnChnlName"].Value.ToString().Trim().Length == 0).Count() > 0 ||
                    datGrdViewSelctedChnls.RowCount > datGrdViewSelctedChnls.Rows.Cast<DataGridViewRow>().Select(drow => drow.Cells["clmnChnlName"].Value.ToString().Trim()).Distinct().Count())
                {
                    MessageBox.Show("Signal name(s) should be valid and unique.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Four tabs means the selection tab plus three graph views. New views are
                // appended, so the oldest is always at index 1.
                if (tabControlMain.TabCount == 4)                
                    if (MessageBox.Show("Three graph views exist. Do you want to replace the oldest graph view?" + Environment.NewLine + "Note: New graph view will appear as the last tab.", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        == DialogResult.Cancel)
                        return;
                
                // The mode is captured here, so SuperImposed reports the mode of the last shown
                // graph, not the current radio state.
                SignalChartProperties.Clear();
                _superImposd = rdBtnSuprImpsd.Checked;
                int tempNoOfChnlSelected = 0;
                String fileSelected;
                String groupBy = "";
                foreach (DataGridViewRow dRow in datGrdViewSelctedChnls.Rows)
                {                                        
                    fileSelected = dRow.Cells["clmnFilNam"].Value.ToString();
                    // The first row from each file creates that file's entry, after both its .cfg
                    // and .dat are found. The file name is added to groupBy, so rows from A, A, B
                    // give "A, B".
                    if (SignalChartProperties.Keys.Count == 0 || !SignalChartProperties.Keys.Contains(fileSelected))
                    {
                        // If a file is missing, the method returns and no tab is opened. Entries
                        // already added for earlier files stay in SignalChartProperties until the
                        // next click clears them.
                        if (!File.Exists(ComtradeReader.OnDisk(dRow.Cells["clmnFilePath"].Value.ToString() + "\\" + fileSelected + ".cfg")) ||
                            !File.Exists(ComtradeReader.OnDisk(dRow.Cells["clmnFilePath"].Value.ToString() + "\\" + fileSelected + ".dat")))
                        {
                            MessageBox.Show("File not found: Either file location is modified or file is removed.", "File Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        SignalChartProperties.Add(fileSelected, new CustomChartProperties(dRow.Cells["clmnFilePath"].Value.ToString(), fileSelected));
                        groupBy += groupBy.Trim().Length == 0 ? fileSelected : ", " + fileSelected;
                    }
                    // These lists stay parallel, one element per row. The row Tag is the channel's
                    // row index in the signal list, as set by addChannelFromGrid. The colour is
                    // the colour cell's back colour. The group comes from the hidden chart-name
                    // column.
                    SignalChartProperties[fileSelected].SignalName.Add(dRow.Cells["clmnChnlName"].Value.ToString());
                    SignalChartProperties[fileSelected].SignalIndices.Add(Convert.ToInt32(dRow.Tag));
                    SignalChartProperties[fileSelected].SignalColor.Add(dRow.Cells["channelColor"].Style.BackColor);
                    SignalChartProperties[fileSelected].ChartGroup.Add(dRow.Cells["clmnChrtName"].Value.ToString());
                    SignalChartProperties[fileSelected].IsAnalog.Add(dRow.Cells["clmnChnltype"].Value.ToString().Equals("Analog"));
                    tempNoOfChnlSelected++;
                }
                // Removes the oldest graph tab. Its phasor diagram is closed and its controls are
                // disposed before the page itself is removed.
                if (tabControlMain.TabPages.Count == 4)
                {
                    tabControlMain.SuspendLayout();
                    // The controls are copied into an array first, because removing them from the
                    // collection while looping over that same collection would break the
                    // enumeration.
                    Control[] ctrl = tabControlMain.TabPages[1].Controls.Cast<Control>().ToArray();
                    foreach (Control control in ctrl)
                    {
                        if (control is frmGrphicalView)
                        {
                            (control as frmGrphicalView).ClosePhasorDiag();
                        }
                        control.Dispose();
                        tabControlMain.TabPages[1].Controls.Remove(control);
                    }
                    tabControlMain.TabPages.RemoveAt(1);
                    ctrl = null;
                    tabControlMain.ResumeLayout(false);
                    GC.Collect();
                }
                
                {
                    string tempGroup = "";
                    // The sample-rate values passed here come from the last fillChannels call,
                    // that is the file shown in the signal list, whichever files the selected rows
                    // belong to.
                    frmGrh = new frmGrphicalView(chkRefLineFrequency.Checked, sampleRateFound, configFileSampleRate);
                    // A non-top-level, borderless form can be placed inside the tab page as an
                    // ordinary child control.
                    frmGrh.TopLevel = false;
                    frmGrh.FormBorderStyle = FormBorderStyle.None;
                    frmGrh.Dock = DockStyle.Fill;
                    // Long titles are cut to 25 characters followed by " ..". A groupBy of 30
                    // characters shows its first 25. Exactly 25 characters are kept whole.
                    if (groupBy.Length > 25)
                    {
                        tempGroup = groupBy.Substring(0, 25) + " ..";
                    }
                    else
                    {
                        tempGroup = groupBy;
                    }
                    tabPage = new TabPageAdv("    " + tempGroup + "     ");
                    frmGrh.Text = tempGroup;
                    tabPage.Controls.Add(frmGrh);
                    // The creation time is kept in the page's Tag.
                    tabPage.Tag = DateTime.Now;
                    tabControlMain.TabPages.Add(tabPage);
                    // Shown once the view sits in its tab: its Shown handler reads the parent form,
                    // and Mono raises Shown within Show itself.
                    frmGrh.Show();
                    frmGrh.Refresh();
                    tabControlMain.SelectedTab = tabPage;
                    tabControlMain.Invalidate();
                    this.Invalidate();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            { 
                this.UseWaitCursor = false;
                this.Cursor = Cursors.Default; 
            }
        }

        /// <summary>
        /// Copies every checked signal-list row into the selected grid, stopping at the first one
        /// addChannelFromGrid refuses. It then gives every analog row a chart combo that lists one
        /// "Chart_n" per analog row.
        /// </summary>
        private void glasBtnChnlAdd_Click(object sender, EventArgs e)
        {
            try{

            // Analog count before adding. New analog rows take chart numbers starting just after
            // it.
            int analogCount = datGrdViewSelctedChnls.Rows.Cast<DataGridViewRow>().Where(dr => dr.Cells[4].Value.ToString().Equals("Analog")).Count();
            int startChartIndx = analogCount;
            int origRowCount = datGrdViewSelctedChnls.RowCount;
            for (int i = 0; i < dataGridView_List.RowCount; i++)
            {
                // Select cells hold the integers 1 or 0, set by fillChannels and the click
                // handlers, so ToString gives "1" for a checked row.
                if (dataGridView_List[0, i].Value.ToString() == "1")
                {
                    if (!addChannelFromGrid(i))
                    {
                        break;
                    }
                }
            }
            // Recount after adding. tempACount becomes the new number of charts offered.
            int tempACount = 0, tempDCount = 0;
            for (int i = 0; i < datGrdViewSelctedChnls.RowCount; i++)
            {
                if (datGrdViewSelctedChnls[4, i].Value.ToString() == "Analog")
                {
                    tempACount++;
                }
                else if (datGrdViewSelctedChnls[4, i].Value.ToString() == "Digital")
                {
                    tempDCount++;
                }
            }
            lblTypeCount.Text = "Analog: " + tempACount + "     Digital: " + tempDCount;
            DataGridViewComboBoxCell tempCBCell;
            
            // Rows that existed before this click gain the new chart names. For example, with 2
            // old analog rows and 3 added, each old combo gets Chart_3, Chart_4 and Chart_5.
            for (int k = 0; k < origRowCount; k++)
            {
                if (datGrdViewSelctedChnls[4, k].Value.ToString() == "Analog")
                {
                    tempCBCell = datGrdViewSelctedChnls.Rows[k].Cells[1] as DataGridViewComboBoxCell;
                    for (int i = startChartIndx + 1; i <= tempACount; i++)
                    {
                        tempCBCell.Items.Add("Chart_"+i);
                    }
                }
            }
            // New rows have larger serial numbers than every existing row, and addChannelFromGrid
            // sorts by serial number. So after each add the new rows sit from origRowCount onward.
            for (int k = origRowCount; k < datGrdViewSelctedChnls.RowCount; k++)
            {
                if (datGrdViewSelctedChnls[4, k].Value.ToString() == "Analog")
                {
                    tempCBCell = new DataGridViewComboBoxCell();
                    for (int i = 1; i <= tempACount; i++)
                    {
                        tempCBCell.Items.Add("Chart_"+i);
                    }
                    // Each new analog signal starts on its own chart. Continuing the example, the
                    // three new rows get Chart_3, Chart_4 and Chart_5 from the full list Chart_1
                    // to Chart_5.
                    tempCBCell.Value = tempCBCell.Items[startChartIndx];
                    startChartIndx++;
                    // Replaced by removal and insertion: Mono's cell indexer inserts the cell
                    // instead of replacing the old one, which shifts the later columns.
                    datGrdViewSelctedChnls.Rows[k].Cells.RemoveAt(1);
                    datGrdViewSelctedChnls.Rows[k].Cells.Insert(1, tempCBCell);
                    // The hidden chart-name column mirrors the combo. Show Graph reads it as the
                    // row's chart group, and chartGrouping compares against it.
                    datGrdViewSelctedChnls.Rows[k].Cells[2].Value = tempCBCell.Value.ToString();
                }
                else
                {
                    // Digital rows get no chart choice.
                    datGrdViewSelctedChnls.Rows[k].Cells[1].ReadOnly = true;
                }
            }
        }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Empties the selected-signal grid and the type counts. Colours already chosen stay in
        /// m_seriesClr.
        /// </summary>
        private void glasBtnDeltAll_Click(object sender, EventArgs e)
        {                       
            try
            {
                if (datGrdViewSelctedChnls.Rows.Count == 0)
                {
                    return;
                }

                datGrdViewSelctedChnls.Rows.Clear();
                lblTypeCount.Text = "";
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Column 8 is the remove button and column 7 the colour cell. Clicks on the header row are
        /// ignored.
        /// </summary>
        private void datGrdViewSelctedChnls_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                    return;
                // After a row is removed, the counts are redone and the highest chart name is
                // taken out of every analog combo, so there is again one chart per analog row.
                if (e.ColumnIndex == 8 && e.RowIndex < datGrdViewSelctedChnls.Rows.Count)
                {
                    datGrdViewSelctedChnls.Rows.RemoveAt(e.RowIndex);
                    int tempACount = 0, tempDCount = 0;
                    for (int i = 0; i < datGrdViewSelctedChnls.RowCount; i++)
                    {
                        if (datGrdViewSelctedChnls[4, i].Value.ToString() == "Analog")
                        {
                            tempACount++;
                        }
                        else if (datGrdViewSelctedChnls[4, i].Value.ToString() == "Digital")
                        {
                            tempDCount++;
                        }
                    }
                    lblTypeCount.Text = "Analog: " + tempACount + "     Digital: " + tempDCount;
                    DataGridViewComboBoxCell tempCBCell;
                    // Analog rows left after removal. Chart_(analogCount+1) is the name that no
                    // longer has a row of its own.
                    int analogCount = datGrdViewSelctedChnls.Rows.Cast<DataGridViewRow>().Where(dr => dr.Cells[4].Value.ToString().Equals("Analog")).Count();
                    for (int k = 0; k < datGrdViewSelctedChnls.RowCount; k++)
                    {
                        if (datGrdViewSelctedChnls[4, k].Value.ToString() == "Analog")
                        {
                            tempCBCell = datGrdViewSelctedChnls.Rows[k].Cells[1] as DataGridViewComboBoxCell;
                            // Rows on the dropped chart move to another chart, in practice
                            // Chart_1, and the hidden chart-name column follows. For example, with
                            // rows on Chart_1, Chart_2 and Chart_3, removing the Chart_2 row moves
                            // the Chart_3 row to Chart_1. If a digital row is removed, the analog
                            // count is unchanged and no combo holds the name.
                            if (tempCBCell.Value.ToString().Equals("Chart_" + (analogCount + 1)))
                            {
                                tempCBCell.Value = tempCBCell.Value == tempCBCell.Items[0] ? tempCBCell.Items[1] : tempCBCell.Items[0];
                                datGrdViewSelctedChnls[2, k].Value = tempCBCell.Value;
                            }
                            tempCBCell.Items.Remove("Chart_" + (analogCount + 1));
                        }
                    }
                }
                else if (e.ColumnIndex == 7 && e.RowIndex < datGrdViewSelctedChnls.Rows.Count)
                {
                    // The chosen colour becomes the cell's back colour, which Show Graph reads. It
                    // is also stored at this row's position in m_seriesClr.
                    ColorDialog colorDia = new ColorDialog();
                    colorDia.AllowFullOpen = true;
                    if (colorDia.ShowDialog() != DialogResult.Cancel)
                    {
                        datGrdViewSelctedChnls[e.ColumnIndex, e.RowIndex].Style.BackColor = colorDia.Color;
                        m_seriesClr[e.RowIndex] = colorDia.Color;
                        datGrdViewSelctedChnls.CurrentCell = datGrdViewSelctedChnls.Rows[0].Cells[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Deactivates the phasor view of every graph tab, then reactivates only the selected one.
        /// It also sets the window title and places the shared close button on the selected tab.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UseWaitCursor = true; 
                tabcloseBtn.Visible = false;
                
                foreach (TabPageAdv tab in tabControlMain.TabPages)
                {
                    if ((tab.Controls.Cast<Control>().FirstOrDefault() as Control) is frmGrphicalView)
                    {
                        (tab.Controls.Cast<Control>().FirstOrDefault() as frmGrphicalView).ModifyPhasorView(false);
                    }
                }
                // Index 0 is the signal-selection page, which has no close button.
                if (tabControlMain.SelectedIndex == 0)
                {
                    this.Text = "COMTRADE Viewer";
                    tabcloseBtn.Visible = false;
                }
                else
                {
                    // The button goes 21 px in from the tab's right edge and 5 px down, offset by
                    // the tab control's position on the form. For example, with the tab at X 200,
                    // width 150, and the control at (0,0), the button sits at (329,5). Being 18 px
                    // wide, it ends 3 px inside the tab.
                    Rectangle r = tabControlMain.GetTabRect(tabControlMain.SelectedIndex);
                    Point ptTabHeaderLocation = tabControlMain.Location;
                    ptTabHeaderLocation.X += (r.Location.X + r.Width - 21);
                    ptTabHeaderLocation.Y += (r.Location.Y + 5);
                    tabcloseBtn.Location = ptTabHeaderLocation;
                    tabcloseBtn.BringToFront();
                    tabcloseBtn.Visible = true;
                    this.Text = "COMTRADE Viewer -" + tabControlMain.SelectedTab.Text;
                    (tabControlMain.SelectedTab.Controls.Cast<Control>().FirstOrDefault() as frmGrphicalView).Refresh();
                    (tabControlMain.SelectedTab.Controls.Cast<Control>().FirstOrDefault() as frmGrphicalView).ModifyPhasorView(true);
                    tabControlMain.SelectedTab.Focus();
                }
                tabControlMain.SelectedTab.Refresh();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Outside the try block, so the wait cursor is cleared even after a logged exception.
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Re-runs the whole load routine. Because that hides the close button, the button is
        /// placed again if a graph tab is selected.
        /// </summary>
        public void RedrawCntrls()
        {
            try
            {
                frmMain_Load(null, null);
                if (tabControlMain.SelectedIndex > 0)
                {
                    Rectangle r = tabControlMain.GetTabRect(tabControlMain.SelectedIndex);
                    Point ptTabHeaderLocation = tabControlMain.Location;
                    ptTabHeaderLocation.X += (r.Location.X + r.Width - 21);
                    ptTabHeaderLocation.Y += (r.Location.Y + 5);
                    tabcloseBtn.Location = ptTabHeaderLocation;
                    tabcloseBtn.BringToFront();
                    tabcloseBtn.Visible = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void datGrdViewSelctedChnls_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 5 && e.RowIndex > -1)
                {
                    datGrdViewSelctedChnls.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets every select cell to 1 or to 0. When the list is empty, or while
        /// dataGridView_List_CellClick is updating this box in code, it does nothing.
        /// </summary>
        private void chckBoxSelctAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // datGrdViewFiles_SelectionChanged checks this box after clearing the list. The
                // early return then skips the loop, and fillChannels adds its rows already
                // checked.
                if (dataGridView_List.RowCount == 0 || updating)
                    return;
                if (!chckBoxSelctAll.Checked)
                {
                    for (int i = 0; i < dataGridView_List.RowCount; i++)
                        dataGridView_List[0, i].Value = 0;
                }
                else
                {
                    for (int i = 0; i < dataGridView_List.RowCount; i++)
                        dataGridView_List[0, i].Value = 1;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the tree, then expands it again along the path in the text box.
        /// </summary>
        private void btnRefreshDir_Click(object sender, EventArgs e)
        {
            dirTreeFoldrSelect.ImageList = imageList1;
            dirTreeFoldrSelect.RefreshDisplay();
            selctNodFrmTxtBox();
        }

        /// <summary>
        /// The grid and its select column are read-only, so clicks on column 0 toggle the value
        /// here in code.
        /// </summary>
        private void dataGridView_List_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 0)
                {
                    // Keeps the select-all handler from reacting when chckBoxSelctAll is set
                    // below. The finally block clears it again.
                    updating = true;
                    if (dataGridView_List[e.ColumnIndex, e.RowIndex].Value.ToString() == "1")
                        dataGridView_List[e.ColumnIndex, e.RowIndex].Value = 0;
                    else
                        dataGridView_List[e.ColumnIndex, e.RowIndex].Value = 1;
                    // The select-all box is checked only when every row is checked.
                    if (dataGridView_List.Rows.Cast<DataGridViewRow>().Where(i => i.Cells[0].Value.ToString().Equals("1")).Count() == dataGridView_List.Rows.Count)
                        chckBoxSelctAll.Checked = true;    
                    else
                        chckBoxSelctAll.Checked = false; 
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally { updating = false; }
        }

        /// <summary>
        /// In superimposed mode the chart-list column is hidden, since chart grouping is not
        /// offered there.
        /// </summary>
        private void rdBtnSuprImpsd_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdBtnSuprImpsd.Checked)
                {
                    datGrdViewSelctedChnls.Columns[1].Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }                      
        }

        /// <summary>
        /// Stacked mode shows the chart-list column again, so signals can be grouped into charts.
        /// </summary>
        private void rdBtnStckd_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdBtnStckd.Checked)
                {
                    datGrdViewSelctedChnls.Columns[1].Visible = true;
                }
                    
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }                       
        }

        /// <summary>
        /// Opens the compiled help file from the application folder in hh.exe. It is not opened
        /// again while the earlier viewer is still running.
        /// </summary>
        private void lnkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (m_helpFile != null && !m_helpFile.HasExited)
                    return;
                ProcessStartInfo helpFileinfo = new ProcessStartInfo();
                helpFileinfo.FileName = "hh.EXE";
                helpFileinfo.Arguments = Application.StartupPath + "\\Comtrade_Help.chm";
                m_helpFile = Process.Start(helpFileinfo);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Ends the help viewer started by lnkLabelHelp. If that fails, for example because
                // it has already exited, the exception is logged.
                if (m_helpFile != null)
                    m_helpFile.Kill();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

            // Each graph tab's phasor chart is disposed, then the view itself.
            foreach(TabPageAdv tab in tabControlMain.TabPages)
            {
                if((tab.Controls.Cast<Control>().FirstOrDefault() as Control) is frmGrphicalView)
                {
                    (tab.Controls.Cast<Control>().FirstOrDefault() as frmGrphicalView).m_phasorChart.Dispose();
                    (tab.Controls.Cast<Control>().FirstOrDefault() as frmGrphicalView).Dispose();
                }
            }
        }
        /// <summary>
        /// Reloads the signal list for the selected file row, or leaves it empty when no row is
        /// selected.
        /// </summary>
        private void datGrdViewFiles_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                dataGridView_List.Rows.Clear();
                if (datGrdViewFiles.SelectedRows.Count == 0)
                    return;
                // Set before fillChannels, while the list is empty, so the select-all handler
                // returns at once.
                chckBoxSelctAll.Checked = true;
                fillChannels(datGrdViewFiles.SelectedRows[0].Cells[1].Value.ToString());
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnOpenExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtBoxPath.Text.Trim().Length == 0)
                    return;
                // Quoting keeps a path with spaces as a single argument to explorer.exe.
                System.Diagnostics.Process.Start("explorer.exe", "\"" + txtBoxPath.Text + "\"");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The grid reuses its combo editing control. Removing the handler before adding it keeps
        /// each change from being handled more than once.
        /// </summary>
        private void datGrdViewSelctedChnls_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                ComboBox comboBox = e.Control as ComboBox;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -=
                        new EventHandler(combo_SelectedIndexChanged);
                    comboBox.SelectedIndexChanged +=
                        new EventHandler(combo_SelectedIndexChanged);
                }               
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var dataCmbo = (ComboBox)sender;
                if (dataCmbo == null)
                {
                    return;
                }

                // The row's current chart name is passed along, so chartGrouping can restore it if
                // the new choice is refused.
                chartGrouping(datGrdViewSelctedChnls.CurrentCell.RowIndex, dataCmbo, datGrdViewSelctedChnls.Rows[datGrdViewSelctedChnls.CurrentCell.RowIndex].Cells[2].Value.ToString());
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Having any handler stops DataGridView from showing its default error dialog when a cell
        /// value fails, for example a combo value that is not in its list.
        /// </summary>
        private void datGrdViewSelctedChnls_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Opens the same help file as lnkLabelHelp, but the process is not kept, so it is neither
        /// limited to one instance nor ended at closing.
        /// </summary>
        private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo() { FileName = "hh.exe", Arguments = Application.StartupPath + "\\Comtrade_Help.chm" });
        }

        #region Private methods
        /// <summary>
        /// Styles the shared tab close button as a small red "X" and wires it to tabcloseBtn_Click.
        /// </summary>
        private void setTabCloseBtn()
        {
            try
            {                
                this.tabcloseBtn.SuspendLayout();
                this.tabcloseBtn.BackColor = System.Drawing.Color.AliceBlue;
                this.tabcloseBtn.Name = "tabcloseBtn";
                this.tabcloseBtn.Text = "X";
                this.tabcloseBtn.Font = new Font(tabcloseBtn.Font.FontFamily, 6.75f, FontStyle.Bold, tabcloseBtn.Font.Unit, tabcloseBtn.Font.GdiCharSet, tabcloseBtn.Font.GdiVerticalFont);
                this.tabcloseBtn.ForeColor = System.Drawing.Color.Red;
                this.tabcloseBtn.Size = new Size(18,18);                
                this.tabcloseBtn.UseVisualStyleBackColor = true;                
                tabcloseBtn.Click += new EventHandler(tabcloseBtn_Click);                
                // Added to the form rather than to the tab control, so that it can be placed over
                // the tab header area. tabControlMain_SelectedIndexChanged sets its position.
                this.Controls.Add(this.tabcloseBtn);
                this.tabcloseBtn.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// File-mode counterpart of dirTreeFoldrSelect_AfterSelect. It lists the folder's .cfg/.dat
        /// pairs without the tree, selects the first row and loads m_fileName's channels.
        /// </summary>
        private void fillTreeFolder(String dirName)
        {
            try
            {
                if (!Directory.Exists(dirName))
                {
                    return;
                }
                int rowIndex = 1;
                txtBoxPath.Text = dirName;                
                
                String[] files = Directory.GetFiles(dirName, "*.cfg").Union(Directory.GetFiles(dirName, "*.CFG")).ToArray();
                foreach (String fileNam in files)
                {
                    if (File.Exists(ComtradeReader.OnDisk(dirName + "\\" + Path.GetFileName(fileNam).Substring(0, Path.GetFileName(fileNam).Length - 4) + ".dat")))
                    {
                        FileInfo finfo = new FileInfo(ComtradeReader.OnDisk(dirName + "\\" + Path.GetFileName(fileNam).Substring(0, Path.GetFileName(fileNam).Length - 4) + ".dat"));
                        datGrdViewFiles.Rows.Add(
                            rowIndex,
                            Path.GetFileName(fileNam).Substring(0, Path.GetFileName(fileNam).Length - 4),
                            finfo.LastWriteTime,
                            (Math.Round(finfo.Length / 1024.0) > 0 ? Math.Round(finfo.Length / 1024.0) : 1) + " KB"
                            );
                        rowIndex++;
                    }
                }
                dataGridView_List.Rows.Clear();
                // With no listed file, Rows[0] throws. The exception is logged, and m_currentDir
                // and the signal list stay unset.
                datGrdViewFiles.Rows[0].Cells[0].Selected = true;
                // Must be set before fillChannels, which builds the .cfg path from m_currentDir.
                m_currentDir = dirName;
                if (!File.Exists(m_fileName) && !string.IsNullOrEmpty(lblFileName.Text))
                    m_fileName = lblFileName.Text;
                // Same extension stripping as in frmMain_Load: "fault1.cfg" becomes "fault1".
                fillChannels(m_fileName.Substring(0, m_fileName.Length - 4));
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Closes the selected graph tab, with its phasor diagram and controls, and selects a
        /// neighbouring tab.
        /// </summary>
        private void tabcloseBtn_Click(object sender, EventArgs e)
        {
            try
            {
                int clickedTabIndx = tabControlMain.SelectedIndex;
                tabControlMain.SuspendLayout();
                // Copied into an array so that controls can be removed while looping.
                Control[] ctrl = tabControlMain.TabPages[clickedTabIndx].Controls.Cast<Control>().ToArray();
                foreach (Control control in ctrl)
                {
                    if (control is frmGrphicalView)
                    {
                        (control as frmGrphicalView).ClosePhasorDiag();
                    }
                    control.Dispose();
                    tabControlMain.TabPages[clickedTabIndx].Controls.Remove(control);
                }
                tabControlMain.TabPages.RemoveAt(clickedTabIndx);
                ctrl = null;
                // The same index is selected again, unless the last tab was closed. For example,
                // with tabs 0 to 3, closing 3 selects 2, while closing 2 selects the former tab 3,
                // now at index 2.
                tabControlMain.SelectedIndex = (clickedTabIndx == tabControlMain.TabPages.Count) ? clickedTabIndx - 1 : clickedTabIndx;
                this.Refresh();
                tabControlMain.ResumeLayout(false);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rule: a chart may only hold signals from a single file. A choice that would mix files is
        /// refused and the combo is set back to currentGroupName.
        /// </summary>
        private void chartGrouping(int groupIndex, ComboBox cbChrt, String currentGroupName)
        {
            try
            {
                // A clash is any row already on the chosen chart whose file name (column 5)
                // differs from this row's. For example, row 0 from file A is on Chart_1 and a row
                // from file B picks Chart_1: that is refused. The row itself has the same file, so
                // it never blocks its own choice.
                if (datGrdViewSelctedChnls.Rows.Cast<DataGridViewRow>().Where(dr => dr.Cells[2].Value.Equals(cbChrt.Text) &&
                    !datGrdViewSelctedChnls.Rows[groupIndex].Cells[5].Value.ToString().Equals(dr.Cells[5].Value.ToString())).Count() > 0)
                {
                    MessageBox.Show(msg2, msg1Hdr, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Only the combo text is restored. The hidden chart-name column was never
                    // changed, so it still holds currentGroupName.
                    cbChrt.Text = currentGroupName;
                }
                else
                {
                    datGrdViewSelctedChnls.Rows[groupIndex].Cells[2].Value = cbChrt.Text;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Expands the tree along the typed path. A child is followed when its Tag path, as whole
        /// folders, is contained in the text, and the first match at each level wins. If nothing
        /// matches, the "My Computer" node is opened instead.
        /// </summary>
        private void selctNodFrmTxtBox()
        {
            try
            {
                if (dirTreeFoldrSelect.Nodes.Count == 0)
                    return;
                // Selection is cleared and the tree rebuilt first, so navigation starts again from
                // the top nodes.
                dirTreeFoldrSelect.SelectedNode = null;
                dirTreeFoldrSelect.RefreshDisplay();
                // Nothing to do for an empty path or one equal to the top node's own Tag.
                if (txtBoxPath.Text == null || txtBoxPath.Text == "" || dirTreeFoldrSelect.Nodes[0].Tag.ToString().Equals(txtBoxPath.Text))
                    return;
                foreach (TreeNode rootChild in dirTreeFoldrSelect.Nodes[0].Nodes)
                {
                    // Adding a separator to both sides makes the match work on whole folders.
                    // "C:\Data2\x\" contains "C:\Data2\" but not "C:\Data\". TrimEnd keeps a drive
                    // root as "C:\" rather than "C:\\". Contains is case-sensitive, so "c:\data"
                    // does not match a node tagged "C:\Data".
                    if (rootChild.Tag != null && !rootChild.Tag.ToString().Equals("") && (txtBoxPath.Text + Path.DirectorySeparatorChar).Contains(rootChild.Tag.ToString().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                    {
                        rootChild.Expand();
                        selectNode(rootChild);
                        // An exact match selects this node. The loop also stops once selectNode
                        // has selected a deeper node that equals the path.
                        if (txtBoxPath.Text.Equals(rootChild.Tag.ToString()))
                        {
                            dirTreeFoldrSelect.SelectedNode = rootChild;
                            break;
                        }
                        if (dirTreeFoldrSelect.SelectedNode != null && txtBoxPath.Text.Equals(dirTreeFoldrSelect.SelectedNode.Tag.ToString()))
                            break;
                    }
                }
                // When nothing matches, the child tagged "My Computer" is expanded as the starting
                // point instead.
                if (dirTreeFoldrSelect.SelectedNode == null)
                {
                    foreach (TreeNode rootChild in dirTreeFoldrSelect.Nodes[0].Nodes)
                    {
                        if (rootChild.Tag.ToString().Equals("My Computer"))
                        {
                            rootChild.Expand();
                            selectNode(rootChild);
                            break;
                        }
                    }
                }
                dirTreeFoldrSelect.Invalidate();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Follows the first child at each level whose Tag folder lies on the typed path. Only the
        /// node whose Tag equals the full text is selected, and that selection raises the tree's
        /// AfterSelect.
        /// </summary>
        private void selectNode(TreeNode node)
        {
            try
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    // Same whole-folder containment test as in selctNodFrmTxtBox.
                    if ((txtBoxPath.Text + Path.DirectorySeparatorChar).Contains(childNode.Tag.ToString().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                    {
                        childNode.Expand();
                        selectNode(childNode);
                        // The recursive call runs first, so when this child equals the path it is
                        // selected after any deeper attempts. The break keeps only the first
                        // matching child.
                        if (txtBoxPath.Text.Equals(childNode.Tag.ToString()))
                            dirTreeFoldrSelect.SelectedNode = childNode;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the given file's .cfg from m_currentDir and fills the signal list with one checked
        /// row per channel. It also sets the title counts and the sample-rate state that the next
        /// graph view uses. Blank lines are skipped and not counted.
        /// </summary>
        private void fillChannels(String file)
        {
            try
            {
                // Keeps the full .cfg path. frmMain_Load and fillTreeFolder fall back to it when
                // m_fileName no longer exists.
                lblFileName.Text = m_currentDir + "\\" + file + ".cfg";
                using (StreamReader reader = new StreamReader(ComtradeReader.OnDisk(m_currentDir + "\\" + file + ".cfg")))
                {
                    dataGridView_List.Rows.Clear();
                    String line = "";
                    int lineNo = 0;
                    int totalChannels = 0;
                    int signalIndex = -1;
                    // Assume a rate is available until readSampleRateValue says otherwise, and
                    // re-enable the line-frequency option for the new file.
                    sampleRateFound = true;
                    chkRefLineFrequency.Checked = true;
                    chkRefLineFrequency.Enabled = true;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (!line.Trim().Equals(""))
                        {
                            lineNo++;
                            if (lineNo == 2)
                            {
                                LblTitle.Text = "Analog: " + line.Split(',')[1].Trim().Split('A')[0];
                                analogSignalCount = Convert.ToDouble(line.Split(',')[1].Trim().Split('A')[0]);
                                LblTitle.Text = LblTitle.Text + "      Digital: " + line.Split(',')[2].Trim().Split('D')[0];
                                totalChannels = Convert.ToInt32(line.Split(',')[0].Trim());
                            }
                            if (lineNo > 2 && lineNo <= totalChannels + 2)
                            {
                                // Columns are: select (checked), position, the line's first field
                                // (hidden), the second field as the signal name, and the type.
                                // signalIndex starts at -1 and rises on every non-blank line, so
                                // the first channel line shows 1. A line with at most five comma
                                // fields counts as digital, any longer line as analog.
                                dataGridView_List.Rows.Add(
                                    1,
                                    signalIndex,
                                    line.Split(',')[0].Trim(),
                                    line.Split(',')[1].Trim(),
                                    line.Split(',').Length <= 5 ? "Digital" : "Analog");
                            }
                            if (lineNo == totalChannels + 5)
                            {
                                if (line.Split(',')[0].Trim() == "0")
                                    configFileSampleRate = readSampleRateValue(ComtradeReader.OnDisk(m_currentDir + "\\" + file + ".dat"));
                                else
                                    configFileSampleRate = Convert.ToInt32(Convert.ToDouble(line.Split(',')[0].Trim(), CultureInfo.InvariantCulture));
                            }
                            signalIndex++;
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// For a configuration without a sample rate: samples per second from the step between
        /// the first two timestamps (microseconds) of the .dat file. Without usable timestamps the
        /// rate is asked for with frmSampleRate; if that is not applied, phasors are unavailable.
        /// </summary>
        private int readSampleRateValue(String fileName)
        {
            int sampleRate = 0;
            try
            {
                // ReadLines is lazy, so only the first two non-blank sample lines of the .dat are
                // read. Field 1 of each is its timestamp.
                string[] lines = File.ReadLines(fileName).Where(l => l.Trim().Length > 0).Take(2).ToArray();
                if (lines.Length == 2)
                {
                    // For example, timestamps 0 and 833 give a step of 833. 1,000,000 / 833 =
                    // 1200.48, which converts to 1200.
                    double step = Convert.ToDouble(lines[1].Split(',')[1].Trim(), CultureInfo.InvariantCulture)
                        - Convert.ToDouble(lines[0].Split(',')[1].Trim(), CultureInfo.InvariantCulture);
                    // A zero or negative step, or any parse failure, leaves the rate at 0 and
                    // leads to the dialog below.
                    if (step > 0)
                        sampleRate = Convert.ToInt32(1000000 / step);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            if (sampleRate == 0)
            {
                frmSampleRate frmRate = new frmSampleRate();
                // A confirmed dialog returns 60 or 50, depending on its choice. Otherwise 0 is
                // returned, and sampleRateFound=false tells the next graph view that no rate is
                // known.
                if (frmRate.ShowDialog() == DialogResult.OK)
                    sampleRate = frmRate.select60Hz ? 60 : 50;
                else
                    sampleRateFound = false;
            }
            return sampleRate;
        }

        /// <summary>
        /// Adds signal-list row chnlIndx of the selected file as a new selected-signal row.
        /// Returning false stops glasBtnChnlAdd_Click's loop, on the row limit, a duplicate, a
        /// short file or an exception.
        /// </summary>
        private bool addChannelFromGrid(int chnlIndx)
        {
            try
            {
                // The limit is checked before each single add, so adding stops at exactly 24 rows.
                if (datGrdViewSelctedChnls.Rows.Count == m_chnlLimit)
                {
                    MessageBox.Show(m_chnlText, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // A duplicate is a row with the same list index in its Tag and the same file name
                // as the selected file. The folder is not compared.
                if (datGrdViewSelctedChnls.Rows.Cast<DataGridViewRow>().Where(i => i.Tag.ToString().Equals(chnlIndx.ToString()) &&
                    i.Cells[5].Value.ToString().Equals(datGrdViewFiles.SelectedRows[0].Cells[1].Value.ToString())).Count() > 0)
                {
                    MessageBox.Show(m_dupChnlSelectn, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // The .cfg is read again. After blank lines are removed, the channel's line sits
                // two past its index, so index 0 is lines[2].
                String[] lines = File.ReadAllLines(ComtradeReader.OnDisk(m_currentDir + "\\" + datGrdViewFiles.SelectedRows[0].Cells[1].Value.ToString() + ".cfg"));
                lines = lines.Where(i => !i.Trim().Equals("")).ToArray();
                if (lines.Count() <= chnlIndx + 2)
                    return false;
                String chnlLine = lines[chnlIndx + 2];
                int serialNo = 1;
                // The serial number follows the last row's number, not the row count. With serials
                // 1, 2 and 3, removing row 2 and adding gives 4. This keeps new rows last after
                // sorting.
                if (datGrdViewSelctedChnls.Rows.Count > 0)
                    serialNo = Convert.ToInt32(datGrdViewSelctedChnls.Rows[datGrdViewSelctedChnls.Rows.Count - 1].Cells[0].Value) + 1;
                datGrdViewSelctedChnls.Rows.Add(
                    serialNo,
                    lComboCell,
                    "",
                    dataGridView_List[3, chnlIndx].Value.ToString(),
                    chnlLine.Split(',').Length <= 5 ? "Digital" : "Analog",
                    datGrdViewFiles.SelectedRows[0].Cells[1].Value.ToString(),
                    m_currentDir,
                    " ..",
                    "X",
                    sampleRateFound.ToString());
                // Colour by position: the new row at index n takes m_seriesClr[n].
                datGrdViewSelctedChnls.Rows[datGrdViewSelctedChnls.Rows.Count - 1].Cells[7].Style.BackColor = m_seriesClr[datGrdViewSelctedChnls.Rows.Count - 1];
                datGrdViewSelctedChnls.Rows[datGrdViewSelctedChnls.Rows.Count - 1].Cells[8].Style.ForeColor = Color.Red;
                // The Tag holds the list row index. Show Graph reads it as the signal index, and
                // the duplicate check compares it.
                datGrdViewSelctedChnls.Rows[datGrdViewSelctedChnls.Rows.Count - 1].Tag = chnlIndx;
                // Sorting by the serial column keeps rows in the order they were added.
                datGrdViewSelctedChnls.Sort(datGrdViewSelctedChnls.Columns[0], ListSortDirection.Ascending);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Turns the timer off after its first tick.
        /// </summary>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            m_timer.Enabled = false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Whether the graph last shown was superimposed, as captured in glasBtnShwGrph_Click.
        /// </summary>
        public bool SuperImposed
        {
            get { return _superImposd; }
        }
        
        Timer m_timer;


        #endregion

        #region lingual
        /// <summary>
        /// Static, so all instances share it. Each constructor overwrites it with its langCode.
        /// </summary>
        public static String m_langCode = "EN";

        /// <summary>
        /// Loads the language resource and applies it to the form title, labels, buttons and grid
        /// headers, and also replaces the message texts.
        /// </summary>
        private void setLanguage()
        {
            try
            {
                String resFileName = "";
                // For example, code "SP" gives the resource base name
                // "Comtrade.ResourceFiles.frmMain.Spanish".
                resFileName = "Comtrade.ResourceFiles.frmMain." + getLanguageFile();

                ResourceManager resMgr = new ResourceManager(resFileName, typeof(frmMain).Assembly);
                this.Text = resMgr.GetString("Title");                
                tabPageSelection.Text = "    " + resMgr.GetString("SelectSignals") + "    ";
                label1.Text = resMgr.GetString("FileList");
                lblSelctdChnlDtls.Text = resMgr.GetString("SelectedSignalDetails");                
                groupBox_Option.Text = resMgr.GetString("DisplayType");
                glasBtnDeltAll.Text = resMgr.GetString("RemoveAll");
                label2.Text = resMgr.GetString("SignalList");
                rdBtnSuprImpsd.Text = resMgr.GetString("SuperImposed");
                rdBtnStckd.Text = resMgr.GetString("Stacked");
                chckBoxSelctAll.Text = resMgr.GetString("SelectAll");
                glasBtnShwGrph.Text = resMgr.GetString("ShowGraph");
                // Headers are set by column index, so they depend on the designer's column order.
                // Columns 8 and 9 of this grid, and column 2 of the signal list, keep their
                // designer headers.
                datGrdViewSelctedChnls.Columns[0].HeaderText = resMgr.GetString("Slno");
                datGrdViewSelctedChnls.Columns[1].HeaderText = resMgr.GetString("ChartList");
                datGrdViewSelctedChnls.Columns[2].HeaderText = resMgr.GetString("ChartName");
                datGrdViewSelctedChnls.Columns[3].HeaderText = resMgr.GetString("SignalName");
                datGrdViewSelctedChnls.Columns[4].HeaderText = resMgr.GetString("Type");
                datGrdViewSelctedChnls.Columns[5].HeaderText = resMgr.GetString("FileName");
                datGrdViewSelctedChnls.Columns[6].HeaderText = resMgr.GetString("FilePath");
                datGrdViewSelctedChnls.Columns[7].HeaderText = resMgr.GetString("Color");
                dataGridView_List.Columns[0].HeaderText = resMgr.GetString("Select");                
                dataGridView_List.Columns[1].HeaderText = resMgr.GetString("Slno");
                dataGridView_List.Columns[3].HeaderText = resMgr.GetString("SignalName");
                dataGridView_List.Columns[4].HeaderText = resMgr.GetString("Type");
                m_statText = resMgr.GetString("MaxFiles");
                m_chnlText = resMgr.GetString("MaxChnls");
                m_dupChnlSelectn = resMgr.GetString("DupChannelSelect");
                msg1 = resMgr.GetString("msg1");
                msg1Hdr = resMgr.GetString("msg1Hdr");
                msg2 = resMgr.GetString("msg2");
                msg3 = resMgr.GetString("msg3");
                msg4 = resMgr.GetString("msg4");                
                msg4Hdr = resMgr.GetString("msg4Hdr");
                msg5 = resMgr.GetString("msg5");
                msg5Hdr = resMgr.GetString("msg5Hdr");
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Maps the two-letter code to a resource file suffix. The match is case-sensitive, and any
        /// unknown code, such as "fr", falls back to English.
        /// </summary>
        public string getLanguageFile()
        {
            try
            {
                switch (m_langCode)
                {
                    case "EN":
                        return "English";
                    case "SP":
                        return "Spanish";
                    case "PG":
                        return "Portuguese";
                    case "FR":
                        return "French";
                    case "TR":
                        return "Turkish";
                    default:
                        return "English";
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return "English";
        }
        #endregion
    }
}
