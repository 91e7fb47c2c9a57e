/*
 * Edits the SV trigger settings of one graph file. The constructor fills the combo columns with
 * the streams, 24 channels, the three trigger types and the three condition texts. It then reloads
 * any stored TriggerStruct for the file, turning stored condition codes back into text with
 * ConditionText. btnOk_Click validates each row, gets the channel's label, scale and offset from
 * FindChannel, converts the condition with ConditionCode and replaces the file's entry in tgrLst.
 * Both conversions rely on sConditions keeping the same order as the codes that follow bitPositive
 * and peakPositive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Sets the SV triggers of an SV graph file: rows of stream, channel, trigger type (bitmap,
    /// analog or peak), condition and value, and the pre- and post-trigger times. OK stores them as
    /// the file's TriggerStruct in GlobalVariables.tgrLst, with the condition as the code the
    /// sniffer takes (TriggerFlags).
    /// </summary>
    public class frmTriggerOptions : Form
    {
        private System.ComponentModel.IContainer components;
        private DataGridView dgvTrigger;
        private DataGridViewComboBoxColumn colStream;
        private DataGridViewComboBoxColumn colChannel;
        private DataGridViewComboBoxColumn colType;
        private DataGridViewComboBoxColumn colCondition;
        private DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Label lblPre;
        private System.Windows.Forms.Label lblPost;
        private NumericUpDown numPre;
        private NumericUpDown numPost;
        private GlassButton btnOk;
        private GlassButton btnCancel;
        private GlobalVariables m_GlobalVars;
        private string m_FileName;

        /// <summary>
        /// A condition's index in this array is added to the first code of its type, so the order
        /// of the entries must not change.
        /// </summary>
        private static readonly string[] sConditions = { ">=", "=<", "==" };
        private static readonly TriggerFlags[] sTypes = { TriggerFlags.bitmap, TriggerFlags.analog, TriggerFlags.peak };

        public frmTriggerOptions(GlobalVariables GlobalVars, string fileName, List<string> groupList)
        {
            m_GlobalVars = GlobalVars;
            m_FileName = fileName;
            InitializeComponent();
            GStaticVars.SetTheme(this);

            colStream.Items.AddRange(groupList.ToArray());
            for (int i = 1; i <= 24; i++)
                colChannel.Items.Add("Channel" + i);
            foreach (TriggerFlags type in sTypes)
                colType.Items.Add(type.ToString());
            colCondition.Items.AddRange(sConditions);

            // A missing key and a null entry both leave the grid empty and the times at zero.
            if (m_GlobalVars.tgrLst.ContainsKey(fileName) && m_GlobalVars.tgrLst[fileName] != null)
            {
                TriggerStruct settings = m_GlobalVars.tgrLst[fileName];
                // Stored times are clamped to the controls' range of 0 to 100000 ms, because
                // setting Value outside that range throws; for example, 250000 becomes 100000.
                numPre.Value = Math.Max(numPre.Minimum, Math.Min(numPre.Maximum, settings.trgrPre));
                numPost.Value = Math.Max(numPost.Minimum, Math.Min(numPost.Maximum, settings.trgrPost));
                if (settings.itemLst != null)
                {
                    foreach (TriggerItem item in settings.itemLst)
                    {
                        // A stored value that is not among a combo column's items raises
                        // DataError, which dgvTrigger_DataError swallows instead of showing an
                        // error.
                        dgvTrigger.Rows.Add(item.trgrNode, item.trgrChnl, ((TriggerFlags)item.trgrType).ToString(), ConditionText(item.trgrType, item.trgrCndtn), item.trgrVal);
                    }
                }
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
            this.dgvTrigger = new DataGridView();
            this.colStream = new DataGridViewComboBoxColumn();
            this.colChannel = new DataGridViewComboBoxColumn();
            this.colType = new DataGridViewComboBoxColumn();
            this.colCondition = new DataGridViewComboBoxColumn();
            this.colValue = new DataGridViewTextBoxColumn();
            this.lblPre = new System.Windows.Forms.Label();
            this.lblPost = new System.Windows.Forms.Label();
            this.numPre = new NumericUpDown();
            this.numPost = new NumericUpDown();
            this.btnOk = new GlassButton();
            this.btnCancel = new GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPost)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTrigger
            // 
            this.dgvTrigger.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgvTrigger.Columns.AddRange(new DataGridViewColumn[] { this.colStream, this.colChannel, this.colType, this.colCondition, this.colValue });
            this.dgvTrigger.Location = new System.Drawing.Point(6, 6);
            this.dgvTrigger.Name = "dgvTrigger";
            this.dgvTrigger.Size = new System.Drawing.Size(640, 200);
            this.dgvTrigger.TabIndex = 0;
            this.dgvTrigger.DataError += new DataGridViewDataErrorEventHandler(this.dgvTrigger_DataError);
            this.colStream.HeaderText = "Stream";
            this.colStream.Name = "colStream";
            this.colStream.Width = 220;
            this.colChannel.HeaderText = "Channel";
            this.colChannel.Name = "colChannel";
            this.colChannel.Width = 90;
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            this.colType.Width = 90;
            this.colCondition.HeaderText = "Condition";
            this.colCondition.Name = "colCondition";
            this.colCondition.Width = 80;
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Width = 100;
            // 
            // lblPre
            // 
            this.lblPre.Location = new System.Drawing.Point(6, 216);
            this.lblPre.Name = "lblPre";
            this.lblPre.Size = new System.Drawing.Size(120, 18);
            this.lblPre.TabIndex = 1;
            this.lblPre.Text = "Pre trigger (ms)";
            // 
            // numPre
            // 
            this.numPre.Location = new System.Drawing.Point(130, 214);
            this.numPre.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numPre.Name = "numPre";
            this.numPre.Size = new System.Drawing.Size(80, 20);
            this.numPre.TabIndex = 2;
            // 
            // lblPost
            // 
            this.lblPost.Location = new System.Drawing.Point(230, 216);
            this.lblPost.Name = "lblPost";
            this.lblPost.Size = new System.Drawing.Size(120, 18);
            this.lblPost.TabIndex = 3;
            this.lblPost.Text = "Post trigger (ms)";
            // 
            // numPost
            // 
            this.numPost.Location = new System.Drawing.Point(354, 214);
            this.numPost.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numPost.Name = "numPost";
            this.numPost.Size = new System.Drawing.Size(80, 20);
            this.numPost.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(490, 210);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(571, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmTriggerOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(652, 244);
            this.Controls.Add(this.dgvTrigger);
            this.Controls.Add(this.lblPre);
            this.Controls.Add(this.numPre);
            this.Controls.Add(this.lblPost);
            this.Controls.Add(this.numPost);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmTriggerOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SV Trigger Options";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPost)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The sniffer's condition code of a type and condition: bitmap and peak take their
        /// positive, negative or equal code; analog always its dead-band code.
        /// </summary>
        private static int ConditionCode(TriggerFlags type, string condition)
        {
            // For bitmap with "=<" the index is 1, so the result is bitPositive + 1. An unknown
            // condition gives -1, while analog ignores the condition altogether.
            int i = Array.IndexOf(sConditions, condition);
            if (type == TriggerFlags.analog)
                return (int)TriggerFlags.analogDeadBand;
            if (i < 0)
                return -1;
            return (int)(type == TriggerFlags.bitmap ? TriggerFlags.bitPositive : TriggerFlags.peakPositive) + i;
        }

        private static string ConditionText(int type, string code)
        {
            int c;
            if (!int.TryParse(code, out c))
                return code;
            // Any type other than bitmap is read against the peak codes. A number outside the
            // three codes above that base shows as ">=", and a non-number is shown unchanged.
            int first = type == (int)TriggerFlags.bitmap ? (int)TriggerFlags.bitPositive : (int)TriggerFlags.peakPositive;
            return c - first >= 0 && c - first < sConditions.Length ? sConditions[c - first] : sConditions[0];
        }

        /// <summary>
        /// The scale factor and offset of a channel of a known stream, as its SVChannels holds them.
        /// </summary>
        private SVChannels FindChannel(string node, string channel)
        {
            foreach (SVDataSet ds in m_GlobalVars._SVDatasetCollection)
            {
                // The node text must equal the svID, an underscore and the source MAC exactly. The
                // first channel with a matching ID is returned.
                if (ds.svID + "_" + ds.SourceMACAdd != node || ds.channelList == null)
                    continue;
                foreach (SVChannels ch in ds.channelList)
                    if (ch.channelID == channel)
                        return ch;
            }
            return null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so that its text is read below.
            dgvTrigger.EndEdit();
            TriggerStruct settings = new TriggerStruct();
            settings.itemLst = new List<TriggerItem>();
            settings.trgrPre = (int)numPre.Value;
            settings.trgrPost = (int)numPost.Value;
            // Stays -1 when the grid has no rows; otherwise it ends up as the type of the last
            // row.
            settings.trgrType = -1;
            foreach (DataGridViewRow row in dgvTrigger.Rows)
            {
                if (row.IsNewRow)
                    continue;
                string node = Convert.ToString(row.Cells[0].Value);
                string channel = Convert.ToString(row.Cells[1].Value);
                string typeText = Convert.ToString(row.Cells[2].Value);
                string condition = Convert.ToString(row.Cells[3].Value);
                string value = Convert.ToString(row.Cells[4].Value).Trim();
                double number;
                // The value must parse as a number but is stored as the trimmed text. Only analog
                // rows may leave the condition empty.
                if (node == "" || channel == "" || typeText == "" || !double.TryParse(value, out number)
                    || (typeText != TriggerFlags.analog.ToString() && condition == ""))
                {
                    MessageBox.Show("Please complete the trigger row with a valid value", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dgvTrigger.CurrentCell = row.Cells[0];
                    // Returning here stores nothing, because tgrLst is written only after every
                    // row has passed.
                    return;
                }
                TriggerFlags type = (TriggerFlags)Enum.Parse(typeof(TriggerFlags), typeText);
                SVChannels ch = FindChannel(node, channel);
                // When the stream or channel is not found, the channel name, a scale of 1 and an
                // offset of 0 are used.
                string label = ch != null ? ch.selectedDefaultLabel : channel;
                string scale = ch != null ? ch.selectedSmplScaleFactor.ToString() : "1";
                string offset = ch != null ? ch.selectedSmplOffSet.ToString() : "0";
                settings.itemLst.Add(new TriggerItem(node, channel, label, ConditionCode(type, condition).ToString(), value, (int)type, typeText, scale, offset));
                settings.trgrType = (int)type;
            }
            // Replaces any earlier settings for this file.
            m_GlobalVars.tgrLst[m_FileName] = settings;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void dgvTrigger_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }
    }
}
