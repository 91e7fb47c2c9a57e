using Obsaro;

namespace Comtrade
{
    partial class frmDeltaConfig
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle eqStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMarker = new System.Windows.Forms.Label();
            this.datGrdViewDeltaConfig = new System.Windows.Forms.DataGridView();
            this.clmnDeltaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnMarker1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmEq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnMarker2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.glassBtnCancel = new GlassButton();
            this.glassBtnOk = new GlassButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewDeltaConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.glassBtnCancel);
            this.panel1.Controls.Add(this.glassBtnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 237);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(231, 29);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblMarker);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(231, 25);
            this.panel2.TabIndex = 3;
            // 
            // lblMarker
            // 
            this.lblMarker.AutoSize = true;
            this.lblMarker.BackColor = System.Drawing.Color.Transparent;
            this.lblMarker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMarker.Location = new System.Drawing.Point(3, 7);
            this.lblMarker.Name = "lblMarker";
            this.lblMarker.Size = new System.Drawing.Size(95, 13);
            this.lblMarker.TabIndex = 0;
            this.lblMarker.Text = "Configure Delta";
            // 
            // datGrdViewDeltaConfig
            // 
            this.datGrdViewDeltaConfig.AllowUserToAddRows = false;
            this.datGrdViewDeltaConfig.AllowUserToDeleteRows = false;
            this.datGrdViewDeltaConfig.AllowUserToResizeColumns = false;
            this.datGrdViewDeltaConfig.AllowUserToResizeRows = false;
            this.datGrdViewDeltaConfig.BackgroundColor = System.Drawing.Color.White;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.Color.AliceBlue;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.Color.Black;
            headerStyle.SelectionBackColor = System.Drawing.Color.AliceBlue;
            headerStyle.SelectionForeColor = System.Drawing.Color.Black;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGrdViewDeltaConfig.ColumnHeadersDefaultCellStyle = headerStyle;
            this.datGrdViewDeltaConfig.ColumnHeadersHeight = 20;
            this.datGrdViewDeltaConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnDeltaName,
            this.clmnMarker1,
            this.clmEq,
            this.clmnMarker2});
            this.datGrdViewDeltaConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGrdViewDeltaConfig.EnableHeadersVisualStyles = false;
            this.datGrdViewDeltaConfig.Location = new System.Drawing.Point(0, 25);
            this.datGrdViewDeltaConfig.Name = "datGrdViewDeltaConfig";
            this.datGrdViewDeltaConfig.RowHeadersVisible = false;
            this.datGrdViewDeltaConfig.Size = new System.Drawing.Size(231, 212);
            this.datGrdViewDeltaConfig.TabIndex = 4;
            this.datGrdViewDeltaConfig.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGrdViewDeltaConfig_CellClick);
            this.datGrdViewDeltaConfig.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datGrdViewDeltaConfig_EditingControlShowing);
            // 
            // clmnDeltaName
            // 
            this.clmnDeltaName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmnDeltaName.HeaderText = "Delta";
            this.clmnDeltaName.Name = "clmnDeltaName";
            this.clmnDeltaName.ReadOnly = true;
            // 
            // clmnMarker1
            // 
            this.clmnMarker1.HeaderText = "Marker 1";
            this.clmnMarker1.Name = "clmnMarker1";
            this.clmnMarker1.Width = 70;
            // 
            // clmEq
            // 
            eqStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clmEq.DefaultCellStyle = eqStyle;
            this.clmEq.HeaderText = "";
            this.clmEq.Name = "clmEq";
            this.clmEq.ReadOnly = true;
            this.clmEq.Width = 15;
            // 
            // clmnMarker2
            // 
            this.clmnMarker2.HeaderText = "Marker 2";
            this.clmnMarker2.Name = "clmnMarker2";
            this.clmnMarker2.Width = 70;
            // 
            // glassBtnCancel
            // 
            this.glassBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnCancel.DropDownColor = System.Drawing.Color.Black;
            this.glassBtnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glassBtnCancel.HasDropDown = false;
            this.glassBtnCancel.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.glassBtnCancel.HotShineColor = System.Drawing.Color.White;
            this.glassBtnCancel.InnerBorderColor = System.Drawing.Color.Black;
            this.glassBtnCancel.Location = new System.Drawing.Point(155, 2);
            this.glassBtnCancel.Name = "glassBtnCancel";
            this.glassBtnCancel.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.glassBtnCancel.OuterBorderColor = System.Drawing.Color.White;
            this.glassBtnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.glassBtnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.glassBtnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.glassBtnCancel.Size = new System.Drawing.Size(75, 26);
            this.glassBtnCancel.TabIndex = 4;
            this.glassBtnCancel.Text = "Cancel";
            this.glassBtnCancel.UseVisualStyleBackColor = true;
            this.glassBtnCancel.Click += new System.EventHandler(this.glassBtnCancel_Click);
            // 
            // glassBtnOk
            // 
            this.glassBtnOk.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnOk.DropDownColor = System.Drawing.Color.Black;
            this.glassBtnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glassBtnOk.HasDropDown = false;
            this.glassBtnOk.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.glassBtnOk.HotShineColor = System.Drawing.Color.White;
            this.glassBtnOk.InnerBorderColor = System.Drawing.Color.Black;
            this.glassBtnOk.Location = new System.Drawing.Point(78, 2);
            this.glassBtnOk.Name = "glassBtnOk";
            this.glassBtnOk.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.glassBtnOk.OuterBorderColor = System.Drawing.Color.White;
            this.glassBtnOk.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.glassBtnOk.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.glassBtnOk.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.glassBtnOk.Size = new System.Drawing.Size(75, 26);
            this.glassBtnOk.TabIndex = 0;
            this.glassBtnOk.Text = "Apply";
            this.glassBtnOk.UseVisualStyleBackColor = true;
            this.glassBtnOk.Click += new System.EventHandler(this.glassBtnOk_Click);
            // 
            // frmDeltaConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(231, 266);
            this.Controls.Add(this.datGrdViewDeltaConfig);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDeltaConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Delta Configuration";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDeltaConfig_Paint);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datGrdViewDeltaConfig)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private GlassButton glassBtnCancel;
        private GlassButton glassBtnOk;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMarker;
        private System.Windows.Forms.DataGridView datGrdViewDeltaConfig;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnDeltaName;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmnMarker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEq;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmnMarker2;
    }
}
