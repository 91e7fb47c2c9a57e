namespace Obsaro
{
    partial class frmScanFilter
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tblLayoutPnl = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnApply = new GlassButton();
            this.btnClose = new GlassButton();
            this.grpBox = new System.Windows.Forms.GroupBox();
            this.btnAdd = new GlassButton();
            this.txtToIP4 = new System.Windows.Forms.TextBox();
            this.txtFromIP4 = new System.Windows.Forms.TextBox();
            this.txtFromIP3 = new System.Windows.Forms.TextBox();
            this.txtFromIP2 = new System.Windows.Forms.TextBox();
            this.txtFromIP1 = new System.Windows.Forms.TextBox();
            this.txtToIP3 = new System.Windows.Forms.TextBox();
            this.txtToIP2 = new System.Windows.Forms.TextBox();
            this.txtToIP1 = new System.Windows.Forms.TextBox();
            this.lblToIP = new System.Windows.Forms.Label();
            this.lblFromIP = new System.Windows.Forms.Label();
            this.dgView = new System.Windows.Forms.DataGridView();
            this.clmFromIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmToIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tblLayoutPnl.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.grpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
            this.SuspendLayout();
            // 
            // tblLayoutPnl
            // 
            this.tblLayoutPnl.BackColor = System.Drawing.Color.AliceBlue;
            this.tblLayoutPnl.ColumnCount = 1;
            this.tblLayoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPnl.Controls.Add(this.pnlBottom, 0, 2);
            this.tblLayoutPnl.Controls.Add(this.grpBox, 0, 0);
            this.tblLayoutPnl.Controls.Add(this.dgView, 0, 1);
            this.tblLayoutPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPnl.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPnl.Name = "tblLayoutPnl";
            this.tblLayoutPnl.RowCount = 3;
            this.tblLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.68512F));
            this.tblLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 81.31488F));
            this.tblLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tblLayoutPnl.Size = new System.Drawing.Size(681, 324);
            this.tblLayoutPnl.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlBottom.Controls.Add(this.btnApply);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(3, 292);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(675, 29);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.Transparent;
            this.btnApply.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnApply.DropDownColor = System.Drawing.Color.Black;
            this.btnApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.HasDropDown = false;
            this.btnApply.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnApply.HotShineColor = System.Drawing.Color.White;
            this.btnApply.InnerBorderColor = System.Drawing.Color.Black;
            this.btnApply.Location = new System.Drawing.Point(469, 0);
            this.btnApply.Name = "btnApply";
            this.btnApply.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnApply.OuterBorderColor = System.Drawing.Color.White;
            this.btnApply.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnApply.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnApply.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnApply.Size = new System.Drawing.Size(103, 29);
            this.btnApply.TabIndex = 7;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.DropDownColor = System.Drawing.Color.Black;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.HasDropDown = false;
            this.btnClose.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnClose.HotShineColor = System.Drawing.Color.White;
            this.btnClose.InnerBorderColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(572, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnClose.OuterBorderColor = System.Drawing.Color.White;
            this.btnClose.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnClose.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnClose.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnClose.Size = new System.Drawing.Size(103, 29);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpBox
            // 
            this.grpBox.BackColor = System.Drawing.Color.AliceBlue;
            this.grpBox.Controls.Add(this.btnAdd);
            this.grpBox.Controls.Add(this.txtToIP4);
            this.grpBox.Controls.Add(this.txtFromIP4);
            this.grpBox.Controls.Add(this.txtFromIP3);
            this.grpBox.Controls.Add(this.txtFromIP2);
            this.grpBox.Controls.Add(this.txtFromIP1);
            this.grpBox.Controls.Add(this.txtToIP3);
            this.grpBox.Controls.Add(this.txtToIP2);
            this.grpBox.Controls.Add(this.txtToIP1);
            this.grpBox.Controls.Add(this.lblToIP);
            this.grpBox.Controls.Add(this.lblFromIP);
            this.grpBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBox.Location = new System.Drawing.Point(3, 3);
            this.grpBox.Name = "grpBox";
            this.grpBox.Size = new System.Drawing.Size(675, 48);
            this.grpBox.TabIndex = 2;
            this.grpBox.TabStop = false;
            this.grpBox.Text = "IP range";
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.DropDownColor = System.Drawing.Color.Black;
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.HasDropDown = false;
            this.btnAdd.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnAdd.HotShineColor = System.Drawing.Color.White;
            this.btnAdd.InnerBorderColor = System.Drawing.Color.Black;
            this.btnAdd.Location = new System.Drawing.Point(562, 16);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnAdd.OuterBorderColor = System.Drawing.Color.White;
            this.btnAdd.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnAdd.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnAdd.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnAdd.Size = new System.Drawing.Size(110, 29);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtToIP4
            // 
            this.txtToIP4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtToIP4.Location = new System.Drawing.Point(478, 21);
            this.txtToIP4.MaxLength = 3;
            this.txtToIP4.Name = "txtToIP4";
            this.txtToIP4.Size = new System.Drawing.Size(40, 20);
            this.txtToIP4.TabIndex = 4;
            this.txtToIP4.TextChanged += new System.EventHandler(this.txtToIP4_TextChanged);
            this.txtToIP4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtToIP4_PreviewKeyDown);
            // 
            // txtFromIP4
            // 
            this.txtFromIP4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFromIP4.Location = new System.Drawing.Point(213, 21);
            this.txtFromIP4.MaxLength = 3;
            this.txtFromIP4.Name = "txtFromIP4";
            this.txtFromIP4.Size = new System.Drawing.Size(40, 20);
            this.txtFromIP4.TabIndex = 3;
            this.txtFromIP4.TextChanged += new System.EventHandler(this.txtFromIP4_TextChanged);
            this.txtFromIP4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtFromIP4_PreviewKeyDown);
            // 
            // txtFromIP3
            // 
            this.txtFromIP3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFromIP3.Location = new System.Drawing.Point(172, 21);
            this.txtFromIP3.MaxLength = 3;
            this.txtFromIP3.Name = "txtFromIP3";
            this.txtFromIP3.Size = new System.Drawing.Size(40, 20);
            this.txtFromIP3.TabIndex = 2;
            this.txtFromIP3.TextChanged += new System.EventHandler(this.txtFromIP3_TextChanged);
            this.txtFromIP3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtFromIP3_PreviewKeyDown);
            // 
            // txtFromIP2
            // 
            this.txtFromIP2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFromIP2.Location = new System.Drawing.Point(131, 21);
            this.txtFromIP2.MaxLength = 3;
            this.txtFromIP2.Name = "txtFromIP2";
            this.txtFromIP2.Size = new System.Drawing.Size(40, 20);
            this.txtFromIP2.TabIndex = 1;
            this.txtFromIP2.TextChanged += new System.EventHandler(this.txtFromIP2_TextChanged);
            this.txtFromIP2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtFromIP2_PreviewKeyDown);
            // 
            // txtFromIP1
            // 
            this.txtFromIP1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFromIP1.Location = new System.Drawing.Point(90, 21);
            this.txtFromIP1.MaxLength = 3;
            this.txtFromIP1.Name = "txtFromIP1";
            this.txtFromIP1.Size = new System.Drawing.Size(40, 20);
            this.txtFromIP1.TabIndex = 0;
            this.txtFromIP1.TextChanged += new System.EventHandler(this.txtFromIP1_TextChanged);
            this.txtFromIP1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtFromIP1_PreviewKeyDown);
            // 
            // txtToIP3
            // 
            this.txtToIP3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtToIP3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtToIP3.Location = new System.Drawing.Point(437, 21);
            this.txtToIP3.Name = "txtToIP3";
            this.txtToIP3.ReadOnly = true;
            this.txtToIP3.Size = new System.Drawing.Size(40, 20);
            this.txtToIP3.TabIndex = 8;
            // 
            // txtToIP2
            // 
            this.txtToIP2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtToIP2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtToIP2.Location = new System.Drawing.Point(396, 21);
            this.txtToIP2.Name = "txtToIP2";
            this.txtToIP2.ReadOnly = true;
            this.txtToIP2.Size = new System.Drawing.Size(40, 20);
            this.txtToIP2.TabIndex = 8;
            // 
            // txtToIP1
            // 
            this.txtToIP1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtToIP1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtToIP1.Location = new System.Drawing.Point(355, 21);
            this.txtToIP1.Name = "txtToIP1";
            this.txtToIP1.ReadOnly = true;
            this.txtToIP1.Size = new System.Drawing.Size(40, 20);
            this.txtToIP1.TabIndex = 8;
            // 
            // lblToIP
            // 
            this.lblToIP.AutoSize = true;
            this.lblToIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToIP.Location = new System.Drawing.Point(279, 25);
            this.lblToIP.Name = "lblToIP";
            this.lblToIP.Size = new System.Drawing.Size(73, 13);
            this.lblToIP.TabIndex = 6;
            this.lblToIP.Text = "To IP address";
            // 
            // lblFromIP
            // 
            this.lblFromIP.AutoSize = true;
            this.lblFromIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromIP.Location = new System.Drawing.Point(4, 25);
            this.lblFromIP.Name = "lblFromIP";
            this.lblFromIP.Size = new System.Drawing.Size(83, 13);
            this.lblFromIP.TabIndex = 6;
            this.lblFromIP.Text = "From IP address";
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmFromIP,
            this.clmToIP,
            this.clmDelete});
            this.dgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgView.Location = new System.Drawing.Point(3, 57);
            this.dgView.MultiSelect = false;
            this.dgView.Name = "dgView";
            this.dgView.ReadOnly = true;
            this.dgView.RowHeadersVisible = false;
            this.dgView.Size = new System.Drawing.Size(675, 229);
            this.dgView.TabIndex = 6;
            this.dgView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellClick);
            this.dgView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgView_DataError);
            // 
            // clmFromIP
            // 
            this.clmFromIP.HeaderText = "From IP";
            this.clmFromIP.MaxInputLength = 700;
            this.clmFromIP.Name = "clmFromIP";
            this.clmFromIP.ReadOnly = true;
            this.clmFromIP.Width = 300;
            // 
            // clmToIP
            // 
            this.clmToIP.HeaderText = "To IP";
            this.clmToIP.MaxInputLength = 700;
            this.clmToIP.Name = "clmToIP";
            this.clmToIP.ReadOnly = true;
            this.clmToIP.Width = 310;
            // 
            // clmDelete
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Red;
            this.clmDelete.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmDelete.HeaderText = "Delete";
            this.clmDelete.Name = "clmDelete";
            this.clmDelete.ReadOnly = true;
            this.clmDelete.Text = "r";
            this.clmDelete.ToolTipText = "Delete";
            this.clmDelete.Width = 60;
            // 
            // frmScanFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 324);
            this.Controls.Add(this.tblLayoutPnl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmScanFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Range of IP addresses to scan";
            this.Load += new System.EventHandler(this.frmScanFilter_Load);
            this.tblLayoutPnl.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.grpBox.ResumeLayout(false);
            this.grpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLayoutPnl;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.GroupBox grpBox;
        private System.Windows.Forms.Label lblToIP;
        private System.Windows.Forms.Label lblFromIP;
        private System.Windows.Forms.DataGridView dgView;
        private System.Windows.Forms.TextBox txtToIP3;
        private System.Windows.Forms.TextBox txtToIP2;
        private System.Windows.Forms.TextBox txtToIP1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFromIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmToIP;
        private System.Windows.Forms.DataGridViewButtonColumn clmDelete;
        private System.Windows.Forms.TextBox txtFromIP4;
        private System.Windows.Forms.TextBox txtFromIP3;
        private System.Windows.Forms.TextBox txtFromIP2;
        private System.Windows.Forms.TextBox txtFromIP1;
        private System.Windows.Forms.TextBox txtToIP4;
        private GlassButton btnApply;
        private GlassButton btnClose;
        private GlassButton btnAdd;
    }
}
