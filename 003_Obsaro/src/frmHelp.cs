namespace Obsaro
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The user manual window: its callers add an ApplicationContainer that hosts the help
    /// viewer on the chosen topic, then show it.
    /// </summary>
    public class frmHelp : Form
    {
        private IContainer components = null;

        public frmHelp()
        {
            InitializeComponent();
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
            this.SuspendLayout();
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 700);
            this.Name = "frmHelp";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "61850 TesT - User Manual";
            this.ResumeLayout(false);
        }
    }
}
