/*
 * Shows a report as read-only, scrollable, unwrapped text in a three-row layout: a title, a report
 * box that fills the middle, and an OK button in the bottom-right cell that closes the form.
 * Callers create the form and pass the report text to fillStatusReport.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the schema validation report of a loaded SCL file when it is not "success".
    /// </summary>
    public class frmFileValidation : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private TextBox txtReport;
        private GlassButton btnOK;

        public frmFileValidation()
        {
            InitializeComponent();
        }

        public void fillStatusReport(string report)
        {
            // CRLF is collapsed to LF first so it isn't doubled, then every LF becomes
            // Environment.NewLine, because a multiline TextBox does not break lines on a bare LF.
            txtReport.Text = report.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            // Puts the caret at the start so the report opens scrolled to its top.
            txtReport.SelectionStart = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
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

        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtReport = new TextBox();
            this.btnOK = new GlassButton();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 2;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.txtReport, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnOK, 1, 2);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblTitle, 2);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.txtReport, 2);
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
            this.lblTitle.Text = "SCL schema validation";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtReport
            // 
            this.txtReport.Dock = DockStyle.Fill;
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.ReadOnly = true;
            this.txtReport.ScrollBars = ScrollBars.Both;
            this.txtReport.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.Dock = DockStyle.Fill;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // frmFileValidation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmFileValidation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "File Validation";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
