/*
 * Shows a maximized, always-on-top window with a fixed title bar and a single tab that hosts an
 * external program's window. Add_Window first calls RemoveAppContainerControl to take out any
 * earlier host container, then creates a new one and launches the program inside it. Because of
 * that order, the tab holds at most one container under the shared control name. When the form
 * closes, it ends every running process with the program's name. Errors in each step are written
 * to the shared log instead of being thrown.
 */
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro
{
    public class frmAnalyserWindow : System.Windows.Forms.Form
    {
        private IContainer components;
        private TabControlAdv tabControlAdv1;
        private TabPageAdv tabAnalyser;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private Label label3;
        /// <summary>
        /// Receives the handle that HostApp returns through its out parameter, and is overwritten
        /// on every Add_Window call.
        /// </summary>
        IntPtr intPtr;
        public frmAnalyserWindow()
        {
            this.InitializeComponent();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAnalyserWindow));
            this.tabControlAdv1 = new TabControlAdv();
            this.tabAnalyser = new TabPageAdv();
            this.label3 = new Label();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            ((ISupportInitialize)this.tabControlAdv1).BeginInit();
            this.tabControlAdv1.SuspendLayout();
            this.tabAnalyser.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv1
            // 
            this.tabControlAdv1.BackColor = Color.AliceBlue;
            this.tabControlAdv1.BorderStyle = BorderStyle.None;
            this.tabControlAdv1.Controls.Add(this.tabAnalyser);
            this.tabControlAdv1.Dock = DockStyle.Fill;
            this.tabControlAdv1.FixedSingleBorderColor = Color.Black;
            this.tabControlAdv1.FocusOnTabClick = false;
            this.tabControlAdv1.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabControlAdv1.InactiveTabColor = Color.FromArgb(142, 178, 213);
            this.tabControlAdv1.ItemSize = new Size(100, 28);
            this.tabControlAdv1.Location = new Point(0, 36);
            this.tabControlAdv1.Margin = new Padding(0);
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabControlAdv1.Padding = new Point(6, 6);
            this.tabControlAdv1.Size = new Size(579, 301);
            this.tabControlAdv1.TabIndex = 3;
            this.tabControlAdv1.TabStyle = typeof(TabRenderer2D);
            // 
            // tabAnalyser
            // 
            this.tabAnalyser.BackColor = Color.AliceBlue;
            this.tabAnalyser.Controls.Add(this.label3);
            this.tabAnalyser.Location = new Point(0, -1);
            this.tabAnalyser.Name = "tabAnalyser";
            this.tabAnalyser.Size = new Size(579, 302);
            this.tabAnalyser.TabFont = new Font("Verdana", 8.25F, FontStyle.Bold);
            this.tabAnalyser.TabIndex = 1;
            this.tabAnalyser.ThemesEnabled = false;
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Top;
            this.label3.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.GradientAngle = 90F;
            this.label3.GradientFirstColor = Color.AliceBlue;
            this.label3.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.label3.Location = new Point(0, 0);
            this.label3.Margin = new Padding(0, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(579, 22);
            this.label3.TabIndex = 6;
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = Color.Transparent;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Top;
            this.gradientTableLayoutPanel1.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(248, 219, 124);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.White;
            this.gradientTableLayoutPanel1.Location = new Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Size = new Size(579, 36);
            this.gradientTableLayoutPanel1.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.ForeColor = Color.RoyalBlue;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(3);
            this.lblTitle.Size = new Size(579, 36);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Packet Traffic Viewer";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frmAnalyserWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(579, 337);
            this.Controls.Add(this.tabControlAdv1);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmAnalyserWindow";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TopMost = true;
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.frmAnalyserWindow_FormClosing);
            ((ISupportInitialize)this.tabControlAdv1).EndInit();
            this.tabControlAdv1.ResumeLayout(false);
            this.tabAnalyser.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public void Add_Window(string args)
        {
            //Runs an app and hosts the window inside the ApplicationContainer control.
            try
            {
                RemoveAppContainerControl();
                ApplicationContainer apc = new ApplicationContainer();
                apc.Name = "appCntrTrafficAnalyser";
                apc.Dock = DockStyle.Fill;
                apc.HostApp(@"C:\Program Files\Wireshark\wireshark.exe", args, out intPtr);
                // The container is added only after HostApp returns. If launching throws, the tab
                // stays empty, because the old container was already removed.
                this.tabAnalyser.Controls.Add(apc);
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
                if ((this.tabAnalyser.Controls.Count > 0) &&
                    (this.tabAnalyser.Controls.ContainsKey("appCntrTrafficAnalyser")))
                {
                    Control ctls = this.tabAnalyser.Controls["appCntrTrafficAnalyser"];
                    this.tabAnalyser.Controls.Remove(ctls);
                    // Removing a control from its parent does not dispose it, so the container is
                    // disposed here explicitly.
                    ctls.Dispose();
                    ctls = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void frmAnalyserWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Process[] proc = Process.GetProcessesByName("wireshark");
                if (proc.Length > 0)
                {
                    for (int i = 0; i < proc.Length; i++)
                    {
                        // An exception from Kill, for example on a process that has already
                        // exited, jumps to the catch. Processes later in the array are then left
                        // running.
                        proc[i].Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
