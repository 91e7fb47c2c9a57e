/*
 * Hosts two frmIEDCompare windows side by side: the left is filled with the datasets of the IED
 * passed in, and the right is loaded from a file the user picks. Below them is a message list fed
 * by the comparison text that the file side returns. That text is kept in m_strBldrResult and
 * reparsed on every FillMessageList call, unfiltered after a load or filtered when a caller passes
 * a dataset. SplitterValueChanged copies the splitter height from whichever side moved, and the
 * toolbar buttons expand or collapse both sides at once.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Compares an IED of the substation window with the same IED in an ICD/SCD file: the
    /// loaded IED on the left, the file's on the right, their splitters kept at the same
    /// height, and the differences listed below (all, or those of the selected dataset).
    /// Each compare window sits six parents below this form (panel, table, splitter panel,
    /// split container, main table, form), as frmIEDCompare expects.
    /// </summary>
    public class frmIEDCompareContainer : Form
    {
        private IContainer components = null;
        private TableLayoutPanel tblMain;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private GlassButton btnBrowse;
        private GlassButton btnExpand;
        private GlassButton btnCollapse;
        private SplitContainer splitCompare;
        private TableLayoutPanel tblActual;
        private System.Windows.Forms.Label lblActual;
        private System.Windows.Forms.Panel pnlActual;
        private TableLayoutPanel tblFile;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Panel pnlFile;
        private ListView lstMessages;
        private ColumnHeader colType;
        private ColumnHeader colMessage;
        private ImageList imgMessages;

        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// The IED the window was opened for; its name and object are handed to the file side when
        /// a file is loaded.
        /// </summary>
        private IED m_ActualIED;
        private frmIEDCompare m_IEDCompareActualForm;
        private frmIEDCompare m_IEDCompareFileForm;
        /// <summary>
        /// Comparison output from the last successful load; it is null until then, so
        /// FillMessageList shows nothing.
        /// </summary>
        private StringBuilder m_strBldrResult;

        public frmIEDCompareContainer(GlobalVariables GlobalVars, IED ActualIED)
        {
            // Runs first so that pnlActual and pnlFile exist before the compare windows are added
            // to them.
            InitializeComponent();
            m_GlobalVars = GlobalVars;
            m_ActualIED = ActualIED;

            m_IEDCompareActualForm = new frmIEDCompare(GlobalVars);
            m_IEDCompareActualForm.Name = "m_IEDCompareActualForm";
            AddCompareForm(m_IEDCompareActualForm, pnlActual);
            m_IEDCompareFileForm = new frmIEDCompare(GlobalVars);
            m_IEDCompareFileForm.Name = "m_IEDCompareFileForm";
            AddCompareForm(m_IEDCompareFileForm, pnlFile);

            lblActual.Text = "Loaded IED: " + ActualIED.Name;
            // Only the left side is filled here; the right stays empty until btnBrowse_Click loads
            // a file.
            m_IEDCompareActualForm.AddDatasetInListView(ActualIED);
        }

        private void AddCompareForm(frmIEDCompare form, System.Windows.Forms.Panel panel)
        {
            // A form must stop being top-level before it can be added as a child control, or
            // WinForms throws.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            form.Show();
            panel.Controls.Add(form);
        }

        /// <summary>
        /// Called by a compare window when its splitter moved; the other window follows.
        /// </summary>
        public void SplitterValueChanged(bool ActualMoved)
        {
            // The side that moved is the source and the other side the target, so a single
            // assignment runs per call.
            if (ActualMoved)
            {
                m_IEDCompareFileForm.SplitterPanelHeight = m_IEDCompareActualForm.SplitterPanelHeight;
            }
            else
            {
                m_IEDCompareActualForm.SplitterPanelHeight = m_IEDCompareFileForm.SplitterPanelHeight;
            }
        }

        /// <summary>
        /// Lists the comparison messages ("0||" error, "1||" warning, each ending with " --"),
        /// those naming the dataset when one is given.
        /// </summary>
        public void FillMessageList(DataSet SelectedDataset)
        {
            lstMessages.Items.Clear();
            if (m_strBldrResult == null)
            {
                return;
            }
            // Splits on Environment.NewLine and drops blank lines.
            foreach (string line in m_strBldrResult.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splits only at the first "||", so a message may itself contain "||"; lines
                // without it are skipped.
                string[] parts = line.Split(new string[] { "||" }, 2, StringSplitOptions.None);
                if (parts.Length < 2)
                {
                    continue;
                }
                // Every " --" is removed, not only the trailing one. For example, "0||DS1 missing
                // --" gives type 0 and message "DS1 missing".
                string message = parts[1].Replace(" --", "").Trim();
                // A case-sensitive substring test, so a name contained in another matches both;
                // DS1 matches messages about DS10.
                if (SelectedDataset != null && !message.Contains(SelectedDataset.DataSetName))
                {
                    continue;
                }
                // Type "0" maps to Error with image 0, and any other type maps to Warning with
                // image 1, matching the order of imgMessages.
                ListViewItem item = new ListViewItem(parts[0] == "0" ? "Error" : "Warning", parts[0] == "0" ? 0 : 1);
                item.SubItems.Add(message);
                lstMessages.Items.Add(item);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = DialogBoxHelper.OpenFileDialog("SCL Files (*.icd;*.cid;*.iid;*.scd)|*.icd;*.cid;*.iid;*.scd|(All)|*.*");
                // A null or empty name means the dialog was cancelled; the finally block still
                // resets the cursor.
                if (fileName == null || fileName.Length == 0)
                {
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                lblFile.Text = "File: " + fileName;
                // The file side looks up the IED by the loaded IED's name and receives that IED
                // and the left window to compare against; the text it returns is kept for
                // FillMessageList.
                m_strBldrResult = m_IEDCompareFileForm.LoadIEDFromFile(fileName, m_ActualIED.Name, m_ActualIED, m_IEDCompareActualForm);
                // Passing null shows all messages after a new load.
                FillMessageList(null);
            }
            catch (Exception ex)
            {
                // Errors go to the application log, not a dialog; if the load throws,
                // m_strBldrResult keeps its earlier value.
                m_GlobalVars._ApplicationLog.AddNewLog("IED compare window-Browse", ex.Message, AppLog.LogTypes.AppError);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            // Both sides change together so their trees stay in step.
            m_IEDCompareActualForm.ExpandAllDataset();
            m_IEDCompareFileForm.ExpandAllDataset();
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            m_IEDCompareActualForm.CollapseAllDataset();
            m_IEDCompareFileForm.CollapseAllDataset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one side of the compare area: a one-column table with a 24-pixel bold label row
        /// above a panel that fills the rest, with zero margins so the hosted window gets the whole
        /// space.
        /// </summary>
        private TableLayoutPanel NewSideTable(string name, System.Windows.Forms.Label label, System.Windows.Forms.Panel panel)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 1;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.Controls.Add(label, 0, 0);
            table.Controls.Add(panel, 0, 1);
            table.Dock = DockStyle.Fill;
            table.Margin = new Padding(0);
            table.Name = name;
            table.RowCount = 2;
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            label.Dock = DockStyle.Fill;
            label.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label.TextAlign = ContentAlignment.MiddleLeft;
            panel.Dock = DockStyle.Fill;
            panel.Margin = new Padding(0);
            return table;
        }

        /// <summary>
        /// tblMain stacks a 36-pixel toolbar, the compare split and the message list, which share
        /// the remaining height 75 to 25, about 513 and 171 pixels at the 720-pixel design height.
        /// The splitter starts at 600 of 1200, giving even halves. imgMessages receives the error
        /// icon, then the warning icon, the order FillMessageList relies on for indices 0 and 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tblMain = new TableLayoutPanel();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnBrowse = new GlassButton();
            this.btnExpand = new GlassButton();
            this.btnCollapse = new GlassButton();
            this.splitCompare = new SplitContainer();
            this.lblActual = new System.Windows.Forms.Label();
            this.pnlActual = new System.Windows.Forms.Panel();
            this.lblFile = new System.Windows.Forms.Label();
            this.pnlFile = new System.Windows.Forms.Panel();
            this.lstMessages = new ListView();
            this.colType = new ColumnHeader();
            this.colMessage = new ColumnHeader();
            this.imgMessages = new ImageList(this.components);
            this.tblActual = NewSideTable("tblActual", this.lblActual, this.pnlActual);
            this.tblFile = NewSideTable("tblFile", this.lblFile, this.pnlFile);
            this.tblMain.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.splitCompare.Panel1.SuspendLayout();
            this.splitCompare.Panel2.SuspendLayout();
            this.splitCompare.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.gradientTableLayoutPanel1, 0, 0);
            this.tblMain.Controls.Add(this.splitCompare, 0, 1);
            this.tblMain.Controls.Add(this.lstMessages, 0, 2);
            this.tblMain.Dock = DockStyle.Fill;
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 3;
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 75F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 4;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnBrowse, 1, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnExpand, 2, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnCollapse, 3, 0);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(248, 219, 124);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.White;
            this.gradientTableLayoutPanel1.Margin = new Padding(0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = Color.RoyalBlue;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Compare the IED with an SCL file";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnBrowse, btnExpand, btnCollapse
            // 
            this.btnBrowse.Dock = DockStyle.Fill;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Text = "Browse file";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnExpand.Dock = DockStyle.Fill;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Text = "Expand all";
            this.btnExpand.Click += new EventHandler(this.btnExpand_Click);
            this.btnCollapse.Dock = DockStyle.Fill;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Text = "Collapse all";
            this.btnCollapse.Click += new EventHandler(this.btnCollapse_Click);
            // 
            // splitCompare
            // 
            this.splitCompare.Dock = DockStyle.Fill;
            this.splitCompare.Name = "splitCompare";
            this.splitCompare.Panel1.Controls.Add(this.tblActual);
            this.splitCompare.Panel2.Controls.Add(this.tblFile);
            this.splitCompare.Size = new Size(1200, 500);
            this.splitCompare.SplitterDistance = 600;
            // 
            // lblActual, lblFile
            // 
            this.lblActual.Name = "lblActual";
            this.lblActual.Text = "Loaded IED";
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "File";
            this.pnlActual.Name = "pnlActual";
            this.pnlFile.Name = "pnlFile";
            // 
            // lstMessages
            // 
            this.lstMessages.Columns.AddRange(new ColumnHeader[] { this.colType, this.colMessage });
            this.lstMessages.Dock = DockStyle.Fill;
            this.lstMessages.FullRowSelect = true;
            this.lstMessages.Name = "lstMessages";
            this.lstMessages.SmallImageList = this.imgMessages;
            this.lstMessages.UseCompatibleStateImageBehavior = false;
            this.lstMessages.View = View.Details;
            this.colType.Text = "Type";
            this.colType.Width = 90;
            this.colMessage.Text = "Message";
            this.colMessage.Width = 1000;
            // 
            // imgMessages
            // 
            this.imgMessages.Images.Add(SystemIcons.Error);
            this.imgMessages.Images.Add(SystemIcons.Warning);
            // 
            // frmIEDCompareContainer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1200, 720);
            this.Controls.Add(this.tblMain);
            this.Name = "frmIEDCompareContainer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IED Compare";
            this.WindowState = FormWindowState.Maximized;
            this.tblMain.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.splitCompare.Panel1.ResumeLayout(false);
            this.splitCompare.Panel2.ResumeLayout(false);
            this.splitCompare.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
