/*
 * Shows a text log passed in by the caller in a read-only box and saves it as a text file on
 * request. The text is copied once in the constructor, so later changes to the StringBuilder do
 * not appear.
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
    /// Shows the IED loading log of the last SCL load (per IED, the domains and items the
    /// capability helper could not read) and lets the user save it.
    /// </summary>
    public class frmViewDomainConfigLog : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private TextBox txtLog;
        private GlassButton btnSave;
        private GlassButton btnClose;

        public frmViewDomainConfigLog(StringBuilder logDetails)
        {
            InitializeComponent();
            // A null log shows an empty box.
            txtLog.Text = logDetails == null ? "" : logDetails.ToString();
            // Puts the caret at the start of the text.
            txtLog.SelectionStart = 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strSaveFilePath = DialogBoxHelper.SaveFileDialog("Text Files (*.txt)|*.txt");
                // A null or empty path writes nothing, and write errors are only logged.
                if (strSaveFilePath == null || strSaveFilePath.Length == 0)
                {
                    return;
                }
                File.WriteAllText(strSaveFilePath, txtLog.Text);
            }
            catch (Exception ex)
            {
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
        /// The log fills the middle row across all three columns, and the buttons take the fixed
        /// right-hand columns of the bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtLog = new TextBox();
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
            this.gradientTableLayoutPanel1.Controls.Add(this.txtLog, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnSave, 1, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnClose, 2, 2);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblTitle, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.txtLog, 3);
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
            this.lblTitle.Text = "IED loading log";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtLog
            // 
            this.txtLog.Dock = DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Both;
            this.txtLog.WordWrap = false;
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
            // frmViewDomainConfigLog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 480);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmViewDomainConfigLog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IED Loading Log";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
