/*
 * Builds a two-column report of program files, the data folder and the loaded IED count when the
 * form is constructed and again on each Refresh. FillDiagnosis clears the list first, so repeated
 * refreshes do not duplicate rows. Each name in the fixed list is looked up only in
 * Application.StartupPath, not on any search path. An exception stops the filling partway and is
 * only logged, so the list can be left partial.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// The Diagnosis page of the Help tab: whether the libraries and programs the main window
    /// loads or starts are in the program folder, and where the program keeps its data and logs.
    /// </summary>
    public class frmDiagnosis : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private ListView lstDiagnosis;
        private ColumnHeader colItem;
        private ColumnHeader colStatus;
        private GlassButton btnRefresh;
        private GlobalVariables m_GlobalVars;

        /// <summary>
        /// Rows appear in this array's order; adding a name adds a row.
        /// </summary>
        private static readonly string[] sRequiredFiles = new string[] {
            "IEC61850dll.dll", "IEC61850Client.dll", "RGOOSE.dll", "RunTime.dll", "pClient.dll", "Server.dll",
            "Klksmrt.exe", "Lorrevo.exe", "TelvoZo.exe", "ComtradeReader.exe", "MapFile.xml", "simlFile.xml" };

        public frmDiagnosis(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            FillDiagnosis();
        }

        private void FillDiagnosis()
        {
            try
            {
                lstDiagnosis.Items.Clear();
                foreach (string file in sRequiredFiles)
                {
                    ListViewItem item = new ListViewItem(file);
                    // Outside Windows the runtime loads a library <name>.dll from its file <name>.so.
                    string loaded = file.EndsWith(".dll") && Environment.OSVersion.Platform != PlatformID.Win32NT ? Path.ChangeExtension(file, ".so") : file;
                    // For example, outside Windows "Server.dll" is checked as "Server.so", while
                    // the ".exe" and ".xml" names keep their extension.
                    item.SubItems.Add(File.Exists(Path.Combine(Application.StartupPath, loaded)) ? "Found" : "Missing");
                    lstDiagnosis.Items.Add(item);
                }
                ListViewItem dataItem = new ListViewItem("Application data folder");
                // A missing folder still shows its path, with " (missing)" appended.
                dataItem.SubItems.Add(GStaticVars.AppDataPath + (Directory.Exists(GStaticVars.AppDataPath) ? "" : " (missing)"));
                lstDiagnosis.Items.Add(dataItem);
                ListViewItem iedCountItem = new ListViewItem("Loaded IEDs");
                // A null collection is shown as 0 instead of throwing.
                iedCountItem.SubItems.Add(m_GlobalVars.IEDColl == null ? "0" : m_GlobalVars.IEDColl.Count.ToString());
                lstDiagnosis.Items.Add(iedCountItem);
            }
            catch (Exception ex)
            {
                // Message and stack trace go on one log line, separated by a tab.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FillDiagnosis();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lstDiagnosis = new ListView();
            this.colItem = new ColumnHeader();
            this.colStatus = new ColumnHeader();
            this.btnRefresh = new GlassButton();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnRefresh, 1, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lstDiagnosis, 0, 1);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lstDiagnosis, 2);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 2;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Diagnosis";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lstDiagnosis
            // 
            this.lstDiagnosis.Columns.AddRange(new ColumnHeader[] { this.colItem, this.colStatus });
            this.lstDiagnosis.Dock = DockStyle.Fill;
            this.lstDiagnosis.FullRowSelect = true;
            this.lstDiagnosis.GridLines = true;
            this.lstDiagnosis.Name = "lstDiagnosis";
            this.lstDiagnosis.UseCompatibleStateImageBehavior = false;
            this.lstDiagnosis.View = View.Details;
            this.colItem.Text = "Item";
            this.colItem.Width = 250;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 400;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = DockStyle.Fill;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // frmDiagnosis
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 420);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmDiagnosis";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Diagnosis";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
