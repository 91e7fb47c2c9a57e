/*
 * A read-only list window for SV packet-loss rows. On Load it creates an SVLogDetails and calls
 * GetSVLogDetails to gather the rows. It then adds one four-column row per entry of DictSVLog. The
 * adds sit between BeginUpdate and EndUpdate, so the list repaints once rather than per row. Any
 * exception is logged and leaves whatever rows were added before it.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Shows the SV packet-loss log of the last recording: per stream the sample count where a
    /// loss was seen and the previous and new sample time (SVLogDetails reads the three logs).
    /// </summary>
    public class frmSVLog : Form
    {
        private System.ComponentModel.IContainer components;
        private ListView lvSVLog;
        private ColumnHeader colIndex;
        private ColumnHeader colSmplCount;
        private ColumnHeader colPrevTime;
        private ColumnHeader colNewTime;
        private GlassButton btnClose;
        private GlobalVariables m_GlobalVars;

        public frmSVLog(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            GStaticVars.SetTheme(this);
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
            this.lvSVLog = new ListView();
            this.colIndex = new ColumnHeader();
            this.colSmplCount = new ColumnHeader();
            this.colPrevTime = new ColumnHeader();
            this.colNewTime = new ColumnHeader();
            this.btnClose = new GlassButton();
            this.SuspendLayout();
            // 
            // lvSVLog
            // 
            this.lvSVLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvSVLog.Columns.AddRange(new ColumnHeader[] { this.colIndex, this.colSmplCount, this.colPrevTime, this.colNewTime });
            this.lvSVLog.FullRowSelect = true;
            this.lvSVLog.GridLines = true;
            this.lvSVLog.Location = new System.Drawing.Point(6, 6);
            this.lvSVLog.Name = "lvSVLog";
            this.lvSVLog.Size = new System.Drawing.Size(560, 300);
            this.lvSVLog.TabIndex = 0;
            this.lvSVLog.View = View.Details;
            this.colIndex.Text = "Stream";
            this.colIndex.Width = 60;
            this.colSmplCount.Text = "Sample Count";
            this.colSmplCount.Width = 110;
            this.colPrevTime.Text = "Previous Time";
            this.colPrevTime.Width = 180;
            this.colNewTime.Text = "New Time";
            this.colNewTime.Width = 180;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(491, 312);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmSVLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(572, 346);
            this.Controls.Add(this.lvSVLog);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "frmSVLog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SV Packet Loss Log";
            this.Load += new EventHandler(this.frmSVLog_Load);
            this.ResumeLayout(false);
        }

        private void frmSVLog_Load(object sender, EventArgs e)
        {
            try
            {
                // A new SVLogDetails is made on each load, so each opening of the form gathers the
                // data afresh.
                SVLogDetails details = new SVLogDetails();
                details.GetSVLogDetails();
                lvSVLog.BeginUpdate();
                foreach (SVLogData row in details.DictSVLog)
                {
                    // Values are shown exactly as stored in SVLogData with no parsing or
                    // formatting. Their order must match the Stream, Sample Count, Previous Time
                    // and New Time headers.
                    lvSVLog.Items.Add(new ListViewItem(new string[] { row.svIndex, row.svSmplCount, row.svPrevTime, row.svNewTime }));
                }
                lvSVLog.EndUpdate();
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
    }
}
