namespace Obsaro
{
    partial class frmMACEdit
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMACEdit));
            this.btnSave = new System.Windows.Forms.Button();
            this.dgView = new System.Windows.Forms.DataGridView();
            this.txtSourceMAC = new Syncfusion.Windows.Forms.Tools.MaskedEditBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblRow = new System.Windows.Forms.Label();
            this.lblClm = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnDefault = new System.Windows.Forms.Button();
            this.clm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEdit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDefault = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourceMAC)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Image = global::Obsaro.Properties.Resources.save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(339, 197);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(82, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            this.dgView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clm,
            this.clmShortName,
            this.clmEdit,
            this.clmDefault});
            this.dgView.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgView.Location = new System.Drawing.Point(0, 0);
            this.dgView.Name = "dgView";
            this.dgView.ReadOnly = true;
            this.dgView.RowHeadersVisible = false;
            this.dgView.Size = new System.Drawing.Size(506, 195);
            this.dgView.TabIndex = 12;
            this.dgView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellClick);
            // 
            // txtSourceMAC
            // 
            this.txtSourceMAC.AccessibleDescription = "MaskedEdit TextBox";
            this.txtSourceMAC.AccessibleName = "MaskedEditBox";
            this.txtSourceMAC.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.txtSourceMAC.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtSourceMAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSourceMAC.Location = new System.Drawing.Point(2, 199);
            this.txtSourceMAC.Mask = ">AA-AA-AA-AA-AA-AA";
            this.txtSourceMAC.MaxLength = 17;
            this.txtSourceMAC.Name = "txtSourceMAC";
            this.txtSourceMAC.OverflowIndicatorToolTipText = null;
            this.txtSourceMAC.Size = new System.Drawing.Size(116, 20);
            this.txtSourceMAC.TabIndex = 13;
            this.txtSourceMAC.UseLocaleDefault = false;
            this.txtSourceMAC.WordWrap = false;
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::Obsaro.Properties.Resources.select_IED;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.Location = new System.Drawing.Point(120, 197);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(60, 23);
            this.btnEdit.TabIndex = 10;
            this.btnEdit.Text = "Apply";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::Obsaro.Properties.Resources.stop;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(422, 197);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblRow
            // 
            this.lblRow.AutoSize = true;
            this.lblRow.Location = new System.Drawing.Point(298, 201);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new System.Drawing.Size(0, 13);
            this.lblRow.TabIndex = 14;
            this.lblRow.Visible = false;
            // 
            // lblClm
            // 
            this.lblClm.AutoSize = true;
            this.lblClm.Location = new System.Drawing.Point(313, 202);
            this.lblClm.Name = "lblClm";
            this.lblClm.Size = new System.Drawing.Size(0, 13);
            this.lblClm.TabIndex = 14;
            this.lblClm.Visible = false;
            // 
            // lblNote
            // 
            this.lblNote.ForeColor = System.Drawing.Color.Maroon;
            this.lblNote.Location = new System.Drawing.Point(2, 227);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(502, 28);
            this.lblNote.TabIndex = 15;
            this.lblNote.Text = "Note: Select the required MAC Address to edit from list. After edit click Apply button, click Save button and finally click Save button in GOOSE edit window.";
            // 
            // btnDefault
            // 
            this.btnDefault.Enabled = false;
            this.btnDefault.Image = global::Obsaro.Properties.Resources.check;
            this.btnDefault.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnDefault.Location = new System.Drawing.Point(256, 197);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(82, 23);
            this.btnDefault.TabIndex = 16;
            this.btnDefault.Text = "Set Default";
            this.btnDefault.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Visible = false;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // clm
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Blue;
            this.clm.DefaultCellStyle = dataGridViewCellStyle2;
            this.clm.HeaderText = "MAC Address";
            this.clm.Name = "clm";
            this.clm.ReadOnly = true;
            this.clm.Width = 200;
            // 
            // clmShortName
            // 
            this.clmShortName.HeaderText = "Short Name";
            this.clmShortName.Name = "clmShortName";
            this.clmShortName.ReadOnly = true;
            this.clmShortName.Width = 300;
            // 
            // clmEdit
            // 
            this.clmEdit.HeaderText = "edit";
            this.clmEdit.Name = "clmEdit";
            this.clmEdit.ReadOnly = true;
            this.clmEdit.Visible = false;
            // 
            // clmDefault
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = null;
            this.clmDefault.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmDefault.HeaderText = "";
            this.clmDefault.MinimumWidth = 15;
            this.clmDefault.Name = "clmDefault";
            this.clmDefault.ReadOnly = true;
            this.clmDefault.Visible = false;
            this.clmDefault.Width = 20;
            // 
            // frmMACEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(506, 255);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblClm);
            this.Controls.Add(this.lblRow);
            this.Controls.Add(this.txtSourceMAC);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.dgView);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMACEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MAC Address Editor";
            this.Load += new System.EventHandler(this.frmMACEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourceMAC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgView;
        public Syncfusion.Windows.Forms.Tools.MaskedEditBox txtSourceMAC;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblRow;
        private System.Windows.Forms.Label lblClm;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn clm;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEdit;
        private System.Windows.Forms.DataGridViewImageColumn clmDefault;
    }
}
