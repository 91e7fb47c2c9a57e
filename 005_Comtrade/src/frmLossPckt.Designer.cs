using Obsaro;

namespace Comtrade
{
    partial class frmLossPckt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dataGridViewLoss = new System.Windows.Forms.DataGridView();
            this.clmnSlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnSample = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCount = new System.Windows.Forms.Label();
            this.glassBtnClose = new GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLoss)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewLoss
            // 
            this.dataGridViewLoss.AllowUserToAddRows = false;
            this.dataGridViewLoss.AllowUserToDeleteRows = false;
            this.dataGridViewLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewLoss.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dataGridViewLoss.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnSlNo,
            this.clmnChannel,
            this.clmnSample,
            this.clmnTime});
            this.dataGridViewLoss.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewLoss.Name = "dataGridViewLoss";
            this.dataGridViewLoss.ReadOnly = true;
            this.dataGridViewLoss.RowHeadersVisible = false;
            this.dataGridViewLoss.Size = new System.Drawing.Size(460, 250);
            this.dataGridViewLoss.TabIndex = 0;
            // 
            // clmnSlNo
            // 
            this.clmnSlNo.HeaderText = "Sl no.";
            this.clmnSlNo.Name = "clmnSlNo";
            this.clmnSlNo.Width = 50;
            // 
            // clmnChannel
            // 
            this.clmnChannel.HeaderText = "Channel Name";
            this.clmnChannel.Name = "clmnChannel";
            this.clmnChannel.Width = 160;
            // 
            // clmnSample
            // 
            this.clmnSample.HeaderText = "Sample No.";
            this.clmnSample.Name = "clmnSample";
            this.clmnSample.Width = 100;
            // 
            // clmnTime
            // 
            this.clmnTime.HeaderText = "Sample Time";
            this.clmnTime.Name = "clmnTime";
            this.clmnTime.Width = 130;
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 277);
            this.lblCount.Name = "lblCount";
            this.lblCount.Text = "Lost samples: 0";
            // 
            // glassBtnClose
            // 
            this.glassBtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.glassBtnClose.Location = new System.Drawing.Point(397, 272);
            this.glassBtnClose.Name = "glassBtnClose";
            this.glassBtnClose.Size = new System.Drawing.Size(75, 24);
            this.glassBtnClose.TabIndex = 1;
            this.glassBtnClose.Text = "Close";
            this.glassBtnClose.Click += new System.EventHandler(this.glassBtnClose_Click);
            // 
            // frmLossPckt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(484, 306);
            this.Controls.Add(this.dataGridViewLoss);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.glassBtnClose);
            this.MinimizeBox = false;
            this.Name = "frmLossPckt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Packet Loss";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLoss)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewLoss;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnSlNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnChannel;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnSample;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnTime;
        private System.Windows.Forms.Label lblCount;
        private GlassButton glassBtnClose;
    }
}
