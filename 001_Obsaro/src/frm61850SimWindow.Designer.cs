using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Obsaro
{
    [Serializable]
    public class frm61850SimWindow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer_Window;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlWindow;

        #region Private variables declaration

        private GlobalVariables _GlobalVars;
        private IntPtr intPtr = new IntPtr();

        #endregion Private variables declaration

        #region Ovverridden methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Ovverridden methods

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm61850SimWindow));
            this.splitContainer_Window = new System.Windows.Forms.SplitContainer();
            this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlWindow = new System.Windows.Forms.Panel();
            this.splitContainer_Window.Panel1.SuspendLayout();
            this.splitContainer_Window.Panel2.SuspendLayout();
            this.splitContainer_Window.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer_Window
            // 
            this.splitContainer_Window.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Window.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer_Window.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Window.Name = "splitContainer_Window";
            this.splitContainer_Window.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_Window.Panel1
            // 
            this.splitContainer_Window.Panel1.Controls.Add(this.gradientTableLayoutPanel1);
            // 
            // splitContainer_Window.Panel2
            // 
            this.splitContainer_Window.Panel2.Controls.Add(this.pnlWindow);
            this.splitContainer_Window.Size = new System.Drawing.Size(869, 486);
            this.splitContainer_Window.SplitterDistance = 36;
            this.splitContainer_Window.TabIndex = 0;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel1.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(869, 36);
            this.gradientTableLayoutPanel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(3);
            this.lblTitle.Size = new System.Drawing.Size(869, 36);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Simulation Window";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlWindow
            // 
            this.pnlWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWindow.Location = new System.Drawing.Point(0, 0);
            this.pnlWindow.Name = "pnlWindow";
            this.pnlWindow.Size = new System.Drawing.Size(869, 446);
            this.pnlWindow.TabIndex = 0;
            // 
            // frm61850SimWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 486);
            this.Controls.Add(this.splitContainer_Window);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm61850SimWindow";
            this.Text = "Obsaro 61850 TesT - 61850 Simulation";
            this.Load += new System.EventHandler(this.frm61850SimWindow_Load);
            this.splitContainer_Window.Panel1.ResumeLayout(false);
            this.splitContainer_Window.Panel2.ResumeLayout(false);
            this.splitContainer_Window.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code


        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the form class.
        /// </summary>
        public frm61850SimWindow(GlobalVariables globalVars)
        {
            InitializeComponent();
            _GlobalVars = globalVars;
        }

        #endregion Constructor(s)

        #region Event handlers

        private void frm61850SimWindow_Load(object sender, EventArgs e)
        {
        }

        #endregion Event handlers

        #region Open Sim or Sniffer Function

        public void AddSimulator_Window(string filepath, bool doClearAndLoad, bool isOnLoad)
        {
            RemoveAppContainerControl();
            ApplicationContainer appCntrGooseSim = new ApplicationContainer();
            appCntrGooseSim.Name = "appCntrGooseSim";
            appCntrGooseSim.Dock = DockStyle.Fill;
            string GooseArg = "";
            if (isOnLoad)
            {
                GooseArg = "sl Simulation";
            }
            else
            {
                if (doClearAndLoad)
                {
                    GooseArg = "sc \"" + filepath + "\"";
                }
                else
                {
                    GooseArg = "s \"" + filepath + "\"";
                }
            }
            appCntrGooseSim.HostApp(Application.StartupPath + "\\Klksmrt.exe", GooseArg, out intPtr);
            pnlWindow.Controls.Add(appCntrGooseSim);
        }

        public void ClearSimulator()
        {
            try
            {
                AddSimulator_Window("", true, true);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void ClearSnifferWindow()
        {
            try
            {
                AddSnifferSimulator_Window("", false, true);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void ClearSVWindow()
        {
            try
            {
                AddSVSimulator_Window("", true, true);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #endregion Open Sim or Sniffer Function

        #region Open GOOSE Sniffer Function

        public void AddSnifferSimulator_Window(string filepath, bool doClearAndLoad, bool isOnLoad)
        {
            RemoveSnifferAppContainerControl();
            ApplicationContainer appCntrGooseSniffer = new ApplicationContainer();
            appCntrGooseSniffer.Name = "appCntrGooseSniffer";
            appCntrGooseSniffer.Dock = DockStyle.Fill;
            string SVArg = "";
            if (isOnLoad)
            {
                SVArg = "sl Simulation";
                GStaticVars._IsSSVSnifferFirstLoad = true;
            }
            else
            {
                if (doClearAndLoad)
                {
                    SVArg = "smvc \"  tr \"";
                    GStaticVars._IsSSVSnifferFirstLoad = false;
                }
                else
                {
                    SVArg = "smv \"  tr \"";
                }
            }
            appCntrGooseSniffer.HostApp(Application.StartupPath + "\\Klksmrt.exe", SVArg, out intPtr);
            pnlWindow.Controls.Add(appCntrGooseSniffer);
        }

        public void AddSVSimulator_Window(string filepath, bool doClearAndLoad, bool isOnLoad)
        {
            RemoveSVAppContainerControl();
            ApplicationContainer appCntrGooseSV = new ApplicationContainer();
            appCntrGooseSV.Name = "appCntrGooseSV";
            appCntrGooseSV.Dock = DockStyle.Fill;
            string SVArg = "";

            if (isOnLoad)
            {
                SVArg = "sl Simulation";
                GStaticVars._IsSSVSimulatorFirstLoad = true;
            }
            else
            {
                if (doClearAndLoad)
                {
                    SVArg = "smvsimc \"" + filepath + "\" " + _GlobalVars.svLineFrequency;
                    GStaticVars._IsSSVSimulatorFirstLoad = false;
                }
                else
                {
                    SVArg = "smvsim \"" + filepath + "\" " + _GlobalVars.svLineFrequency;
                }
            }
            appCntrGooseSV.HostApp(Application.StartupPath + "\\Klksmrt.exe", SVArg, out intPtr);
            pnlWindow.Controls.Add(appCntrGooseSV);
        }

        #endregion Open GOOSE Sniffer Function

        #region Remove Control
        public void RemoveAppContainerControl()
        {
            try
            {
                if (pnlWindow.Controls.Count > 0)
                {
                    if (pnlWindow.Controls.ContainsKey("appCntrGooseSim"))
                    {
                        Control ctrlToRemove = pnlWindow.Controls["appCntrGooseSim"];
                        pnlWindow.Controls.Remove(ctrlToRemove);
                        ctrlToRemove.Dispose();
                        ctrlToRemove = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void RemoveSnifferAppContainerControl()
        {
            try
            {
                if (pnlWindow.Controls.Count > 0)
                {
                    if (pnlWindow.Controls.ContainsKey("appCntrGooseSniffer"))
                    {
                        Control ctrlToRemove = pnlWindow.Controls["appCntrGooseSniffer"];
                        pnlWindow.Controls.Remove(ctrlToRemove);
                        ctrlToRemove.Dispose();
                        ctrlToRemove = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void RemoveSVAppContainerControl()
        {
            try
            {
                if (pnlWindow.Controls.Count > 0)
                {
                    if (pnlWindow.Controls.ContainsKey("appCntrGooseSV"))
                    {
                        Control ctrlToRemove = pnlWindow.Controls["appCntrGooseSV"];
                        pnlWindow.Controls.Remove(ctrlToRemove);
                        ctrlToRemove.Dispose();
                        ctrlToRemove = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion Remove Control
    }
}
