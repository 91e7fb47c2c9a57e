/*
 * Shows one grid row per stream name with its stored delay and, on OK, writes the edited delays
 * back into the shared per-file delay table. The constructor matches stored delays to streams by
 * position, so the caller must pass groupList in the same group order the delays were saved in.
 * btnOk_Click reads the rows in grid order, so index i of the saved list belongs to groupList[i].
 * The caller reads DialogResult; Cancel leaves the table as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Sets the delay of each SV stream (group) of an SV graph file, used to align the streams of a
    /// recording when their sample counts are not aligned. The delays are kept per file name in
    /// GlobalVariables._SVDelay, one per group in group order.
    /// </summary>
    public class frmDelayConfig : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private DataGridView dgvDelay;
        private DataGridViewTextBoxColumn colStream;
        private DataGridViewTextBoxColumn colDelay;
        private GlassButton btnOk;
        private GlassButton btnCancel;
        private GlobalVariables m_GlobalVars;
        private string m_FileName;

        public frmDelayConfig(GlobalVariables GlobalVars, List<string> groupList, bool fromPCAP, string fileName)
        {
            m_GlobalVars = GlobalVars;
            m_FileName = fileName;
            InitializeComponent();
            GStaticVars.SetTheme(this);
            lblTitle.Text = (fromPCAP ? "Capture file streams of " : "Streams of ") + fileName + ": delay in ms";

            List<int> delays = null;
            if (m_GlobalVars._SVDelay.ContainsKey(fileName) && m_GlobalVars._SVDelay[fileName] != null)
                delays = m_GlobalVars._SVDelay[fileName].delaySet;
            for (int i = 0; i < groupList.Count; i++)
            {
                // A stored list shorter than groupList shows 0 for the extra streams, e.g. 2 saved
                // delays for 3 streams gives a third row of 0.
                int delay = delays != null && i < delays.Count ? delays[i] : 0;
                dgvDelay.Rows.Add(groupList[i], delay.ToString());
            }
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.dgvDelay = new DataGridView();
            this.colStream = new DataGridViewTextBoxColumn();
            this.colDelay = new DataGridViewTextBoxColumn();
            this.btnOk = new GlassButton();
            this.btnCancel = new GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(6, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(400, 18);
            this.lblTitle.TabIndex = 0;
            // 
            // dgvDelay
            // 
            this.dgvDelay.AllowUserToAddRows = false;
            this.dgvDelay.AllowUserToDeleteRows = false;
            this.dgvDelay.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgvDelay.Columns.AddRange(new DataGridViewColumn[] { this.colStream, this.colDelay });
            this.dgvDelay.Location = new System.Drawing.Point(6, 28);
            this.dgvDelay.Name = "dgvDelay";
            this.dgvDelay.RowHeadersVisible = false;
            this.dgvDelay.Size = new System.Drawing.Size(400, 140);
            this.dgvDelay.TabIndex = 1;
            this.colStream.HeaderText = "Stream";
            this.colStream.Name = "colStream";
            this.colStream.ReadOnly = true;
            this.colStream.Width = 280;
            this.colDelay.HeaderText = "Delay";
            this.colDelay.Name = "colDelay";
            this.colDelay.Width = 100;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(250, 174);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(331, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmDelayConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(412, 208);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dgvDelay);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmDelayConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Delay Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDelay)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stores one delay per group; a delay that is not a whole number of 0 or more is refused.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited so the typed text is in Value before the rows are
            // parsed.
            dgvDelay.EndEdit();
            List<int> delays = new List<int>();
            foreach (DataGridViewRow row in dgvDelay.Rows)
            {
                int delay;
                // Convert.ToString turns an emptied cell into a string that fails TryParse, so
                // blanks are refused along with "-5" and "2.5".
                if (!int.TryParse(Convert.ToString(row.Cells[1].Value), out delay) || delay < 0)
                {
                    MessageBox.Show("Please enter a valid value", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dgvDelay.CurrentCell = row.Cells[1];
                    // Nothing is stored on a bad row, so valid rows before it are not saved
                    // either.
                    return;
                }
                delays.Add(delay);
            }
            // Replaces the whole entry for the file rather than merging with the old list.
            m_GlobalVars._SVDelay[m_FileName] = new DelaySettings(m_FileName, delays);
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
