/*
 * Lists the grid column layouts saved in GridConfig.xml under the application data folder, one row
 * per Grid element with its count of Col children, and lets the user delete the selected layouts
 * from that file. FillLayouts rebuilds the list from the file. It runs at construction, after each
 * reset, and from getNapatechStatus, which also reports whether Server.dll is in the startup
 * folder. SetCultureInfo localizes only the title. File and resource errors are written to the log
 * instead of being raised.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// The table display page of the Preferences tab: the column layouts the program keeps for
    /// its grids (GridConfig.xml, written by GridConfig when the user resizes a grid's columns),
    /// each of which can be reset to the grid's default, and whether the capture card library
    /// is available.
    /// </summary>
    public class frmGridConfig : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private ListView lstLayouts;
        private ColumnHeader colGrid;
        private ColumnHeader colColumns;
        private GlassButton btnReset;
        private System.Windows.Forms.Label lblNapatech;
        private GlobalVariables m_GlobalVars;

        /// <summary>
        /// Built on each access from GStaticVars.AppDataPath, so a changed path is used by the next
        /// read or write.
        /// </summary>
        private static string ConfigFileName
        {
            get { return GStaticVars.AppDataPath + "\\GridConfig.xml"; }
        }

        public frmGridConfig(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            // The controls must exist before FillLayouts can fill lstLayouts.
            InitializeComponent();
            FillLayouts();
        }

        public void SetCultureInfo()
        {
            try
            {
                // If the resource file or key cannot be loaded, the error is logged and the title
                // keeps the designer text.
                string FileName = GStaticVars.GetLanguageResourceFile("frmPreference");
                ResourceManager rm = new ResourceManager(FileName, typeof(frmParent).Assembly);
                lblTitle.Text = rm.GetString("TableDisplayConfg");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows whether the capture card library the SV server uses is in the program folder.
        /// </summary>
        public void getNapatechStatus()
        {
            // Only the file's presence in Application.StartupPath is checked; the library is not
            // loaded.
            bool bFound = File.Exists(Path.Combine(Application.StartupPath, "Server.dll"));
            lblNapatech.Text = "Capture card library (Server.dll): " + (bFound ? "available" : "not found");
            // Refreshes the layout list too, so this one call updates the whole page.
            FillLayouts();
        }

        private void FillLayouts()
        {
            // Cleared first, so a missing or unreadable file leaves an empty list rather than
            // stale rows.
            lstLayouts.Items.Clear();
            try
            {
                if (!File.Exists(ConfigFileName))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(ConfigFileName);
                foreach (XmlElement gridElem in doc.SelectNodes("GridConfig/Grid"))
                {
                    ListViewItem item = new ListViewItem(gridElem.GetAttribute("Name"));
                    // The second column is the number of Col children; for example, a Grid with
                    // five Col elements shows 5.
                    item.SubItems.Add(gridElem.SelectNodes("Col").Count.ToString());
                    lstLayouts.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is done without a selection or a file, which also covers an empty list.
                if (lstLayouts.SelectedItems.Count == 0 || !File.Exists(ConfigFileName))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(ConfigFileName);
                foreach (ListViewItem item in lstLayouts.SelectedItems)
                {
                    foreach (XmlElement gridElem in doc.SelectNodes("GridConfig/Grid"))
                    {
                        // Matching is by exact, case-sensitive text, and every Grid element with
                        // that Name is removed, so duplicate entries go together.
                        if (gridElem.GetAttribute("Name") == item.Text)
                        {
                            gridElem.ParentNode.RemoveChild(gridElem);
                        }
                    }
                }
                // The file is rewritten before the list is rebuilt from it, so the rows shown come
                // from the saved file.
                doc.Save(ConfigFileName);
                FillLayouts();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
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
        /// Two-column table: the title and a 140-pixel reset button share a 34-pixel top row, the
        /// list fills the middle, and the library status sits on a 29-pixel bottom row; the list
        /// and status span both columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lstLayouts = new ListView();
            this.colGrid = new ColumnHeader();
            this.colColumns = new ColumnHeader();
            this.btnReset = new GlassButton();
            this.lblNapatech = new System.Windows.Forms.Label();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnReset, 1, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lstLayouts, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblNapatech, 0, 2);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lstLayouts, 2);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblNapatech, 2);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 3;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Table display configuration";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lstLayouts
            // 
            this.lstLayouts.Columns.AddRange(new ColumnHeader[] { this.colGrid, this.colColumns });
            this.lstLayouts.Dock = DockStyle.Fill;
            this.lstLayouts.FullRowSelect = true;
            this.lstLayouts.GridLines = true;
            this.lstLayouts.Name = "lstLayouts";
            this.lstLayouts.UseCompatibleStateImageBehavior = false;
            this.lstLayouts.View = View.Details;
            this.colGrid.Text = "Table";
            this.colGrid.Width = 300;
            this.colColumns.Text = "Saved columns";
            this.colColumns.Width = 120;
            // 
            // btnReset
            // 
            this.btnReset.Dock = DockStyle.Fill;
            this.btnReset.Name = "btnReset";
            this.btnReset.Text = "Reset layout";
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // lblNapatech
            // 
            this.lblNapatech.BackColor = Color.Transparent;
            this.lblNapatech.Dock = DockStyle.Fill;
            this.lblNapatech.Name = "lblNapatech";
            this.lblNapatech.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frmGridConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 420);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmGridConfig";
            this.Text = "Grid Configuration";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
