/*
 * Runs the external program Klksmrt.exe from the startup folder inside pnlWindow through an
 * ApplicationContainer, with at most one hosted at a time. AddSimulator and AddSimulatorFromDpjt
 * build the command-line argument, and HostSimulator first removes and disposes the previous
 * container named "appCntrGooseSim", then hosts the new one filling the panel. ClearSimulator
 * restarts the host with the same argument AddSimulator uses on load. setCultureInfo only changes
 * the title label.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// The server simulator page of the MMS tab: hosts the 61850 server simulator inside the
    /// main window, as frm61850SimWindow does in a window of its own.
    /// </summary>
    public class frm61850SimContainer : Form
    {
        private IContainer components = null;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlWindow;

        private GlobalVariables _GlobalVars;
        /// <summary>
        /// HostSimulator passes this as HostApp's out argument, so each hosting overwrites it;
        /// nothing else in the class reads it.
        /// </summary>
        private IntPtr intPtr = new IntPtr();

        public frm61850SimContainer(GlobalVariables globalVars)
        {
            InitializeComponent();
            _GlobalVars = globalVars;
        }

        public void setCultureInfo()
        {
            try
            {
                // If the resource lookup throws, the exception is logged and the title keeps its
                // current text, "Server Simulation" from the designer until a lookup succeeds.
                string resFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                ResourceManager resm = new ResourceManager(resFile, typeof(frmParent).Assembly);
                lblTitle.Text = resm.GetString("frm61850SimContainer");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// isOnLoad takes precedence: with it set, filepath and doClearAndLoad are ignored and the
        /// argument is "sl Simulation". Otherwise the quoted path gets the prefix "sc" or "s"; for
        /// example, filepath C:\a.scd with doClearAndLoad false gives s "C:\a.scd". Exceptions from
        /// hosting are not caught here.
        /// </summary>
        public void AddSimulator(string filepath, bool doClearAndLoad, bool isOnLoad)
        {
            string GooseArg = "";
            if (isOnLoad)
            {
                GooseArg = "sl Simulation";
            }
            else if (doClearAndLoad)
            {
                GooseArg = "sc \"" + filepath + "\"";
            }
            else
            {
                GooseArg = "s \"" + filepath + "\"";
            }
            HostSimulator(GooseArg);
        }

        /// <summary>
        /// Restores the server simulator of a loaded project from its Simulation.spjt.
        /// </summary>
        public void AddSimulatorFromDpjt(string filepath)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // This is the same argument AddSimulator builds with both flags false; finally
                // restores the cursor even if hosting throws, and the exception still reaches the
                // caller.
                HostSimulator("s \"" + filepath + "\"");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void HostSimulator(string arguments)
        {
            // Removing first keeps a single control under this name, which
            // RemoveAppContainerControl finds by name on the next call.
            RemoveAppContainerControl();
            ApplicationContainer appCntrGooseSim = new ApplicationContainer();
            appCntrGooseSim.Name = "appCntrGooseSim";
            appCntrGooseSim.Dock = DockStyle.Fill;
            appCntrGooseSim.HostApp(Application.StartupPath + "\\Klksmrt.exe", arguments, out intPtr);
            pnlWindow.Controls.Add(appCntrGooseSim);
        }

        public void ClearSimulator()
        {
            try
            {
                // isOnLoad is true, so the empty path is never used.
                AddSimulator("", true, true);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void RemoveAppContainerControl()
        {
            try
            {
                if (pnlWindow.Controls.ContainsKey("appCntrGooseSim"))
                {
                    Control ctrlToRemove = pnlWindow.Controls["appCntrGooseSim"];
                    pnlWindow.Controls.Remove(ctrlToRemove);
                    // Disposing after Remove frees the hosted control; when no such control
                    // exists, nothing happens.
                    ctrlToRemove.Dispose();
                }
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

        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlWindow = new System.Windows.Forms.Panel();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = Color.Transparent;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Top;
            this.gradientTableLayoutPanel1.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(248, 219, 124);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.White;
            this.gradientTableLayoutPanel1.Location = new Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Size = new Size(869, 36);
            this.gradientTableLayoutPanel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.ForeColor = Color.RoyalBlue;
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(3);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Server Simulation";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlWindow
            // 
            this.pnlWindow.Dock = DockStyle.Fill;
            this.pnlWindow.Name = "pnlWindow";
            this.pnlWindow.TabIndex = 0;
            // 
            // frm61850SimContainer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(869, 486);
            this.Controls.Add(this.pnlWindow);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frm61850SimContainer";
            this.Text = "61850 Server Simulation";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
