/*
 * Builds a plain-text test report from the IEDs in GlobalVariables and lets the user save it.
 * CreateReport runs once, from the constructor, so the text shows the configuration as it was when
 * the form opened. Save writes exactly what the read-only text box holds.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The test report of the loaded configuration: each IED with its address, its logical
    /// devices and the substation messages (datasets) they publish. The report can be saved as
    /// text.
    /// </summary>
    public class frmUserReports : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private TextBox txtReport;
        private GlassButton btnSave;
        private GlassButton btnClose;
        private GlobalVariables m_GlobalVars;

        public frmUserReports(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            txtReport.Text = CreateReport();
        }

        private string CreateReport()
        {
            StringBuilder report = new StringBuilder();
            report.AppendLine("Test report - " + DateTime.Now.ToString());
            // The configuration line is left out when no configuration file name is set.
            if (!string.IsNullOrEmpty(GStaticVars.sLoadedGCSTempFile))
            {
                report.AppendLine("Configuration: " + GStaticVars.sLoadedGCSTempFile);
            }
            report.AppendLine();
            try
            {
                // Nesting goes IED, then each logical device the IED enumerates, then that
                // device's datasets, indented four and eight spaces.
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    report.AppendLine("IED: " + ied.Name + "  Access point: " + ied.AccessPointName + "  IP: " + ied.IPAddress + "  MAC: " + ied.MACAddress);
                    foreach (LogicalDevice ld in ied)
                    {
                        report.AppendLine("    LD: " + ld.LDName);
                        foreach (DataSet ds in ld.Datasets)
                        {
                            report.AppendLine("        Dataset: " + ds.DataSetName + "  Control block: " + ds.ControlBlockRef + "  App ID: " + ds.ApplicationID + "  Items: " + ds.DataItemCount);
                        }
                    }
                    report.AppendLine();
                }
            }
            catch (Exception ex)
            {
                // On an error the partial report built so far is still returned, so the text may
                // end early without any message to the user.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return report.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strSaveFilePath = DialogBoxHelper.SaveFileDialog("Text Files (*.txt)|*.txt");
                // A null or empty path writes nothing.
                if (strSaveFilePath == null || strSaveFilePath.Length == 0)
                {
                    return;
                }
                File.WriteAllText(strSaveFilePath, txtReport.Text);
            }
            catch (Exception ex)
            {
                // Write errors are only logged; the user sees no message.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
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
        /// Column 0 stretches, and the two buttons sit in fixed 100-pixel columns 1 and 2 of the
        /// last row, under the title and text that span all three columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtReport = new TextBox();
            this.btnSave = new GlassButton();
            this.btnClose = new GlassButton();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 3;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.txtReport, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnSave, 1, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnClose, 2, 2);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblTitle, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.txtReport, 3);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 3;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Test report";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtReport
            // 
            this.txtReport.Dock = DockStyle.Fill;
            this.txtReport.Font = new Font("Courier New", 9F);
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.ReadOnly = true;
            this.txtReport.ScrollBars = ScrollBars.Both;
            this.txtReport.WordWrap = false;
            // 
            // btnSave
            // 
            this.btnSave.Dock = DockStyle.Fill;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Dock = DockStyle.Fill;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmUserReports
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(760, 520);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmUserReports";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Test Reports";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
