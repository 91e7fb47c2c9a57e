namespace Obsaro
{
    partial class frmPCAP
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSVID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmASDU;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDataset;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSampleRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSourceMAC;
        private System.Windows.Forms.DataGridViewButtonColumn clmChnl;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDestMAC;
        private System.Windows.Forms.DataGridView dgView;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTime;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.OpenFileDialog opnFileDlg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox rtBox;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.TableLayoutPanel tblLayoutPnl;
        private System.Windows.Forms.GroupBox gpFileBox;
        private System.Windows.Forms.Panel pnlGrid;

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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPCAP));
            this.clmSVID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmASDU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDataset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmSampleRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSourceMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmChnl = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clmDestMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgView = new System.Windows.Forms.DataGridView();
            this.clmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnStop = new System.Windows.Forms.Button();
            this.opnFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rtBox = new System.Windows.Forms.RichTextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.tblLayoutPnl = new System.Windows.Forms.TableLayoutPanel();
            this.gpFileBox = new System.Windows.Forms.GroupBox();
            this.pnlGrid = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tblLayoutPnl.SuspendLayout();
            this.gpFileBox.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // clmSVID
            // 
            this.clmSVID.HeaderText = "SVID";
            this.clmSVID.Name = "clmSVID";
            this.clmSVID.ReadOnly = true;
            // 
            // clmASDU
            // 
            this.clmASDU.HeaderText = "ASDU";
            this.clmASDU.Name = "clmASDU";
            this.clmASDU.ReadOnly = true;
            // 
            // clmDataset
            // 
            this.clmDataset.HeaderText = "Dataset";
            this.clmDataset.Name = "clmDataset";
            this.clmDataset.ReadOnly = true;
            // 
            // clmCheck
            // 
            this.clmCheck.HeaderText = "Select";
            this.clmCheck.Name = "clmCheck";
            this.clmCheck.ReadOnly = true;
            this.clmCheck.Width = 50;
            // 
            // clmSampleRate
            // 
            this.clmSampleRate.HeaderText = "Sample Rate";
            this.clmSampleRate.Name = "clmSampleRate";
            this.clmSampleRate.ReadOnly = true;
            // 
            // clmSourceMAC
            // 
            this.clmSourceMAC.HeaderText = "Source MAC Address";
            this.clmSourceMAC.Name = "clmSourceMAC";
            this.clmSourceMAC.ReadOnly = true;
            // 
            // clmChnl
            // 
            this.clmChnl.HeaderText = "Channel Details";
            this.clmChnl.Name = "clmChnl";
            this.clmChnl.ReadOnly = true;
            this.clmChnl.Text = "...";
            this.clmChnl.Width = 55;
            // 
            // clmDestMAC
            // 
            this.clmDestMAC.HeaderText = "Destimation MAC Address";
            this.clmDestMAC.Name = "clmDestMAC";
            this.clmDestMAC.ReadOnly = true;
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgView.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmChnl,
            this.clmCheck,
            this.clmSVID,
            this.clmDataset,
            this.clmSourceMAC,
            this.clmDestMAC,
            this.clmSampleRate,
            this.clmASDU,
            this.clmTime});
            this.dgView.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgView.Location = new System.Drawing.Point(0, 0);
            this.dgView.Name = "dgView";
            this.dgView.ReadOnly = true;
            this.dgView.RowHeadersVisible = false;
            this.dgView.Size = new System.Drawing.Size(814, 175);
            this.dgView.TabIndex = 13;
            this.dgView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellDoubleClick);
            this.dgView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellClick);
            this.dgView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgView_DataError);
            // 
            // clmTime
            // 
            this.clmTime.HeaderText = "Time";
            this.clmTime.Name = "clmTime";
            this.clmTime.ReadOnly = true;
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnStop.Enabled = false;
            this.btnStop.Image = global::Obsaro.Properties.Resources._1285220339_stock_exit;
            this.btnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStop.Location = new System.Drawing.Point(817, 34);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(82, 28);
            this.btnStop.TabIndex = 10;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rtBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 229);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(903, 176);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Status Log";
            // 
            // rtBox
            // 
            this.rtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtBox.Location = new System.Drawing.Point(3, 16);
            this.rtBox.Name = "rtBox";
            this.rtBox.Size = new System.Drawing.Size(897, 157);
            this.rtBox.TabIndex = 3;
            this.rtBox.Text = "";
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnStart.Enabled = false;
            this.btnStart.Image = global::Obsaro.Properties.Resources.RightArr;
            this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStart.Location = new System.Drawing.Point(817, 3);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(82, 28);
            this.btnStart.TabIndex = 9;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.BtnStartClick);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(869, 13);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(28, 23);
            this.btnBrowse.TabIndex = 8;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.BtnBrowseClick);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(5, 15);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(861, 20);
            this.txtFile.TabIndex = 7;
            // 
            // tblLayoutPnl
            // 
            this.tblLayoutPnl.BackColor = System.Drawing.Color.Transparent;
            this.tblLayoutPnl.ColumnCount = 1;
            this.tblLayoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnl.Controls.Add(this.gpFileBox, 0, 0);
            this.tblLayoutPnl.Controls.Add(this.groupBox1, 0, 2);
            this.tblLayoutPnl.Controls.Add(this.pnlGrid, 0, 1);
            this.tblLayoutPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPnl.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPnl.Name = "tblLayoutPnl";
            this.tblLayoutPnl.RowCount = 3;
            this.tblLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tblLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPnl.Size = new System.Drawing.Size(909, 408);
            this.tblLayoutPnl.TabIndex = 14;
            // 
            // gpFileBox
            // 
            this.gpFileBox.BackColor = System.Drawing.Color.Transparent;
            this.gpFileBox.Controls.Add(this.txtFile);
            this.gpFileBox.Controls.Add(this.btnBrowse);
            this.gpFileBox.Location = new System.Drawing.Point(3, 3);
            this.gpFileBox.Name = "gpFileBox";
            this.gpFileBox.Size = new System.Drawing.Size(900, 39);
            this.gpFileBox.TabIndex = 0;
            this.gpFileBox.TabStop = false;
            this.gpFileBox.Text = "Choose PCAP File";
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.dgView);
            this.pnlGrid.Controls.Add(this.btnStop);
            this.pnlGrid.Controls.Add(this.btnStart);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(3, 48);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(903, 175);
            this.pnlGrid.TabIndex = 1;
            // 
            // frmPCAP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(909, 408);
            this.Controls.Add(this.tblLayoutPnl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPCAP";
            this.Text = "Publish PCAP File";
            this.Load += new System.EventHandler(this.FrmLoadCapbleFileLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPCAP_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tblLayoutPnl.ResumeLayout(false);
            this.gpFileBox.ResumeLayout(false);
            this.gpFileBox.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
