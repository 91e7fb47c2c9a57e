/*
 * Provides the shared frame for the log views: a details-mode list whose columns come from the
 * subclass, and one refresh path. Loading the form, checking the refresh box and each timer tick
 * all clear the list and call the subclass's FillLog between BeginUpdate and EndUpdate. Failures
 * during a refresh are written to the log file instead of being raised.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// The common part of the log views that frmAllLogs shows on its tabs: a list of the logged
    /// items, a Clear button and "Refresh in every n s", which runs refreshTimer. Each view fills
    /// the list from its own log in GlobalVariables.
    /// </summary>
    public abstract class frmLogBase : Form
    {
        private System.ComponentModel.IContainer components;
        protected GlobalVariables m_GlobalVars;
        protected ListView lstLog;
        private Panel pnlTop;
        protected CheckBox chkRefresh;
        private NumericUpDown nudInterval;
        protected GlassButton btnClear;
        public Timer refreshTimer;

        protected frmLogBase(GlobalVariables GlobalVars, string[] Columns)
        {
            // Each caption in Columns becomes one column 130 pixels wide, in the given order.
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            foreach (string sColumn in Columns)
                lstLog.Columns.Add(sColumn, 130);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstLog = new ListView();
            this.pnlTop = new Panel();
            this.chkRefresh = new CheckBox();
            this.nudInterval = new NumericUpDown();
            this.btnClear = new GlassButton();
            this.refreshTimer = new Timer(this.components);
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // chkRefresh
            // 
            this.chkRefresh.Location = new System.Drawing.Point(6, 8);
            this.chkRefresh.Name = "chkRefresh";
            this.chkRefresh.Size = new System.Drawing.Size(130, 20);
            this.chkRefresh.TabIndex = 0;
            this.chkRefresh.Text = "Refresh in every (s)";
            this.chkRefresh.CheckedChanged += new EventHandler(this.chkRefresh_CheckedChanged);
            // 
            // nudInterval
            // 
            this.nudInterval.Location = new System.Drawing.Point(140, 8);
            this.nudInterval.Maximum = 60;
            this.nudInterval.Minimum = 1;
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Size = new System.Drawing.Size(50, 20);
            this.nudInterval.TabIndex = 1;
            this.nudInterval.Value = 1;
            this.nudInterval.ValueChanged += new EventHandler(this.nudInterval_ValueChanged);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.Location = new System.Drawing.Point(200, 4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 28);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkRefresh);
            this.pnlTop.Controls.Add(this.nudInterval);
            this.pnlTop.Controls.Add(this.btnClear);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(800, 36);
            this.pnlTop.TabIndex = 0;
            // 
            // lstLog
            // 
            this.lstLog.Dock = DockStyle.Fill;
            this.lstLog.FullRowSelect = true;
            this.lstLog.GridLines = true;
            this.lstLog.Name = "lstLog";
            this.lstLog.TabIndex = 1;
            this.lstLog.View = View.Details;
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            // 
            // frmLogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.lstLog);
            this.Controls.Add(this.pnlTop);
            this.Load += new EventHandler(this.frmLogBase_Load);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds the logged items to the list, one row each.
        /// </summary>
        protected abstract void FillLog();

        protected void RefreshLog()
        {
            try
            {
                lstLog.BeginUpdate();
                // The list is emptied before each fill, so FillLog must add every row again, not
                // only new ones.
                lstLog.Items.Clear();
                FillLog();
                lstLog.EndUpdate();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void frmLogBase_Load(object sender, EventArgs e)
        {
            RefreshLog();
        }

        /// <summary>
        /// The timer runs while the box is checked; the list is refilled at once.
        /// </summary>
        private void chkRefresh_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRefresh.Checked)
            {
                RefreshLog();
                refreshTimer.Start();
            }
            else
                refreshTimer.Stop();
        }

        private void nudInterval_ValueChanged(object sender, EventArgs e)
        {
            // The control's range of 1 to 60 gives 1 to 60 seconds; for example, 5 makes the timer
            // fire every 5000 ms. The timer starts at 1000 ms to match the initial value of 1.
            refreshTimer.Interval = (int)nudInterval.Value * 1000;
        }

        /// <summary>
        /// This is virtual so a view can add work on each tick; an override that skips the base
        /// call also skips the refill.
        /// </summary>
        protected virtual void refreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshLog();
        }

        /// <summary>
        /// Sets the captions of the common controls from the frmviewLog resources.
        /// </summary>
        protected System.Resources.ResourceManager SetCommonCulture()
        {
            String languageFile = GStaticVars.GetLanguageResourceFile("frmviewLog");
            // Resources are looked up in the assembly of frmParent. The manager is returned so a
            // view can read its own captions from the same file.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(languageFile, typeof(frmParent).Assembly);
            chkRefresh.Text = rm.GetString("RefeshinEvery");
            btnClear.Text = rm.GetString("Clear");
            return rm;
        }
    }
}
