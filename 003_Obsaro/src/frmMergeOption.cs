/*
 * Shows two radio buttons that reflect the current static merge option and writes the chosen one
 * back to it, on OK only.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks how two configuration files are merged where they differ: keep the entries of the
    /// first (left-hand) file, or ask for each one. The choice goes to GSXFileCreator.Options.
    /// </summary>
    public class frmMergeOption : Form
    {
        private IContainer components = null;
        private RadioButton rdbUseLatest;
        private RadioButton rdbAskMe;
        private GlassButton btnOK;
        private GlassButton btnCancel;

        public frmMergeOption()
        {
            InitializeComponent();
            // Any option other than UseLatest shows as the ask option, so exactly one button
            // starts checked.
            rdbUseLatest.Checked = GSXFileCreator.Options == GSXFileCreator.MergeOptions.UseLatest;
            rdbAskMe.Checked = !rdbUseLatest.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Options is static, so the value set here outlives this dialog instance and is what
            // the next instance starts from.
            GSXFileCreator.Options = rdbUseLatest.Checked ? GSXFileCreator.MergeOptions.UseLatest : GSXFileCreator.MergeOptions.AskMe;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching Options, so the previous choice stays in effect.
            this.DialogResult = DialogResult.Cancel;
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
            this.rdbUseLatest = new RadioButton();
            this.rdbAskMe = new RadioButton();
            this.btnOK = new GlassButton();
            this.btnCancel = new GlassButton();
            this.SuspendLayout();
            // 
            // rdbUseLatest
            // 
            this.rdbUseLatest.Location = new Point(16, 14);
            this.rdbUseLatest.Name = "rdbUseLatest";
            this.rdbUseLatest.Size = new Size(330, 24);
            this.rdbUseLatest.Text = "Keep the entries of the first (left-hand side) file";
            // 
            // rdbAskMe
            // 
            this.rdbAskMe.Location = new Point(16, 42);
            this.rdbAskMe.Name = "rdbAskMe";
            this.rdbAskMe.Size = new Size(330, 24);
            this.rdbAskMe.Text = "Ask me for each entry that differs";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(160, 78);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 28);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(256, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmMergeOption
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 118);
            this.Controls.Add(this.rdbUseLatest);
            this.Controls.Add(this.rdbAskMe);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMergeOption";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Merge Options";
            this.ResumeLayout(false);
        }
    }
}
