namespace Obsaro
{
    partial class frmSVGroup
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.splitContainer_Panel = new System.Windows.Forms.SplitContainer();
            this.dtSVGrid = new System.Windows.Forms.DataGridView();
            this.clmSVID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmIED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDataSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMACAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSampleRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer_Panel.Panel1.SuspendLayout();
            this.splitContainer_Panel.Panel2.SuspendLayout();
            this.splitContainer_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtSVGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(478, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(395, 2);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(83, 28);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // splitContainer_Panel
            // 
            this.splitContainer_Panel.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Panel.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Panel.Name = "splitContainer_Panel";
            this.splitContainer_Panel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_Panel.Panel1
            // 
            this.splitContainer_Panel.Panel1.Controls.Add(this.dtSVGrid);
            // 
            // splitContainer_Panel.Panel2
            // 
            this.splitContainer_Panel.Panel2.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer_Panel.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer_Panel.Panel2.Controls.Add(this.btnSelect);
            this.splitContainer_Panel.Size = new System.Drawing.Size(563, 292);
            this.splitContainer_Panel.SplitterDistance = 256;
            this.splitContainer_Panel.TabIndex = 2;
            // 
            // dtSVGrid
            // 
            this.dtSVGrid.AllowUserToAddRows = false;
            this.dtSVGrid.AllowUserToDeleteRows = false;
            this.dtSVGrid.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dtSVGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtSVGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSVID,
            this.clmIED,
            this.clmDataSet,
            this.clmMACAddress,
            this.clmSampleRate});
            this.dtSVGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtSVGrid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dtSVGrid.Location = new System.Drawing.Point(0, 0);
            this.dtSVGrid.MultiSelect = false;
            this.dtSVGrid.Name = "dtSVGrid";
            this.dtSVGrid.RowHeadersVisible = false;
            this.dtSVGrid.Size = new System.Drawing.Size(563, 256);
            this.dtSVGrid.TabIndex = 0;
            this.dtSVGrid.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtSVGrid_CellContentDoubleClick);
            this.dtSVGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtSVGrid_CellContentClick);
            this.dtSVGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtSVGrid_CellContentClick);
            // 
            // clmSVID
            // 
            this.clmSVID.HeaderText = "Sample Value ID";
            this.clmSVID.Name = "clmSVID";
            this.clmSVID.ReadOnly = true;
            this.clmSVID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSVID.Width = 130;
            // 
            // clmIED
            // 
            this.clmIED.HeaderText = "IED Name";
            this.clmIED.Name = "clmIED";
            this.clmIED.ReadOnly = true;
            // 
            // clmDataSet
            // 
            this.clmDataSet.HeaderText = "DataSet Name";
            this.clmDataSet.Name = "clmDataSet";
            this.clmDataSet.ReadOnly = true;
            // 
            // clmMACAddress
            // 
            this.clmMACAddress.HeaderText = "Multi Cast Address";
            this.clmMACAddress.Name = "clmMACAddress";
            this.clmMACAddress.ReadOnly = true;
            this.clmMACAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmMACAddress.Width = 130;
            // 
            // clmSampleRate
            // 
            this.clmSampleRate.HeaderText = "Sample Rate /s";
            this.clmSampleRate.Name = "clmSampleRate";
            this.clmSampleRate.ReadOnly = true;
            this.clmSampleRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // frmSVGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 292);
            this.Controls.Add(this.splitContainer_Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmSVGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select SV streams";
            this.splitContainer_Panel.Panel1.ResumeLayout(false);
            this.splitContainer_Panel.Panel2.ResumeLayout(false);
            this.splitContainer_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtSVGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.SplitContainer splitContainer_Panel;
        private System.Windows.Forms.DataGridView dtSVGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSVID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmIED;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDataSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmMACAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSampleRate;
    }
}
