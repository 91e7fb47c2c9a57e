/*
 * A Yes/No dialog that shows SCLErrorLog.txt from the user's local application data folder. It
 * records the choice in the public field _DialogResult, not in the form's own DialogResult. The
 * constructor reads the file once. If the file is missing, the box stays empty; a read error is
 * logged and also leaves it empty.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Shows SCLErrorLog.txt (the SCL elements the simulation file could not take) before the
    /// simulator starts; Yes goes on with the simulation, No stops it (_DialogResult).
    /// </summary>
    public class frmSCLErrorDisplay : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private TextBox txtErrors;
        private GlassButton btnYes;
        private GlassButton btnNo;

        /// <summary>
        /// Starts at No, so closing the window any way other than the Yes button counts as
        /// declining.
        /// </summary>
        public DialogResult _DialogResult = DialogResult.No;

        public frmSCLErrorDisplay()
        {
            InitializeComponent();
            try
            {
                // The path is joined with a literal backslash, which assumes Windows path
                // separators.
                string errorLog = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt";
                if (File.Exists(errorLog))
                {
                    txtErrors.Text = File.ReadAllText(errorLog);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            // Set before Close, so the value is already in place when the caller regains control
            // and reads the field.
            _DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            _DialogResult = DialogResult.No;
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
            this.txtErrors = new TextBox();
            this.btnYes = new GlassButton();
            this.btnNo = new GlassButton();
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
            this.gradientTableLayoutPanel1.Controls.Add(this.txtErrors, 0, 1);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnYes, 1, 2);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnNo, 2, 2);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.lblTitle, 3);
            this.gradientTableLayoutPanel1.SetColumnSpan(this.txtErrors, 3);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 3;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "The SCL file has elements the simulator cannot use. Do you want to continue the simulation?";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtErrors
            // 
            this.txtErrors.Dock = DockStyle.Fill;
            this.txtErrors.Multiline = true;
            this.txtErrors.Name = "txtErrors";
            this.txtErrors.ReadOnly = true;
            this.txtErrors.ScrollBars = ScrollBars.Both;
            this.txtErrors.WordWrap = false;
            // 
            // btnYes
            // 
            this.btnYes.Dock = DockStyle.Fill;
            this.btnYes.Name = "btnYes";
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Dock = DockStyle.Fill;
            this.btnNo.Name = "btnNo";
            this.btnNo.Text = "No";
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            // 
            // frmSCLErrorDisplay
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmSCLErrorDisplay";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SCL Errors";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
