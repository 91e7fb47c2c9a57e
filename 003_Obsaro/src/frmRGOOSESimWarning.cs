/*
 * A one-button warning dialog kept as a single shared instance. Instance builds a new form only
 * when there is none or the previous one has been disposed. Pressing OK stores the check box state
 * in bRGOOSESimWarningMsg and closes the form.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Warns, before the PC simulation starts, that R-GOOSE messages are simulated; "Do not show
    /// again" sets GlobalVariables.bRGOOSESimWarningMsg, which the substation window checks
    /// before offering the warning. One instance is shared (Instance).
    /// </summary>
    public class frmRGOOSESimWarning : Form
    {
        private IContainer components = null;
        private System.Windows.Forms.Label lblWarning;
        private CheckBox chkDoNotShow;
        private GlassButton btnOK;
        private GlobalVariables m_GlobalVars;
        private static frmRGOOSESimWarning m_Instance;

        /// <summary>
        /// Private, so callers must go through Instance.
        /// </summary>
        private frmRGOOSESimWarning(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
        }

        public static frmRGOOSESimWarning Instance(GlobalVariables GlobalVars)
        {
            // The GlobalVars argument is used only when a new form is built. An existing instance
            // keeps the object it was created with.
            if (m_Instance == null || m_Instance.IsDisposed)
            {
                m_Instance = new frmRGOOSESimWarning(GlobalVars);
            }
            return m_Instance;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An unchecked box writes false, so OK also clears an earlier "do not show" choice.
            m_GlobalVars.bRGOOSESimWarningMsg = chkDoNotShow.Checked;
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
            this.lblWarning = new System.Windows.Forms.Label();
            this.chkDoNotShow = new CheckBox();
            this.btnOK = new GlassButton();
            this.SuspendLayout();
            // 
            // lblWarning
            // 
            this.lblWarning.Location = new Point(12, 12);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(376, 60);
            this.lblWarning.Text = "R-GOOSE messages are simulated from this PC. The destination IP addresses of the messages must be reachable from the station bus network card.";
            // 
            // chkDoNotShow
            // 
            this.chkDoNotShow.Location = new Point(12, 80);
            this.chkDoNotShow.Name = "chkDoNotShow";
            this.chkDoNotShow.Size = new Size(250, 24);
            this.chkDoNotShow.Text = "Do not show this message again";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(298, 78);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 28);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // frmRGOOSESimWarning
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 116);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.chkDoNotShow);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRGOOSESimWarning";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "R-GOOSE Simulation";
            this.ResumeLayout(false);
        }
    }
}
