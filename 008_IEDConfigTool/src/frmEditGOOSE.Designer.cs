namespace IED_Config_Tool
{
    partial class frmEditGOOSE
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
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbVLANPriority = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtGOOSECBName = new System.Windows.Forms.TextBox();
            this.cmbDataSet = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.lblAppID = new System.Windows.Forms.Label();
            this.txtGOOSEID = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtVLAN = new HexTextBox();
            this.txtAppIDComm = new HexTextBox();
            this.txtMuliMacAddress = new MACTextBox();
            this.txtMaxTime = new NumericText();
            this.txtConfigRevision = new NumericText();
            this.btnOk = new Obsaro.GlassButton();
            this.btnCancel = new Obsaro.GlassButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.btnOk);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.groupBox2.Size = new System.Drawing.Size(476, 304);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(19, 19);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(99, 13);
            this.label21.TabIndex = 1;
            this.label21.Text = "Control Block Name";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.cmbVLANPriority);
            this.groupBox1.Controls.Add(this.txtVLAN);
            this.groupBox1.Controls.Add(this.txtAppIDComm);
            this.groupBox1.Controls.Add(this.txtMuliMacAddress);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Location = new System.Drawing.Point(262, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(206, 211);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Address";
            // 
            // cmbVLANPriority
            // 
            this.cmbVLANPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVLANPriority.FormattingEnabled = true;
            this.cmbVLANPriority.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.cmbVLANPriority.Location = new System.Drawing.Point(23, 174);
            this.cmbVLANPriority.Name = "cmbVLANPriority";
            this.cmbVLANPriority.Size = new System.Drawing.Size(163, 21);
            this.cmbVLANPriority.TabIndex = 3;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(19, 156);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(69, 13);
            this.label30.TabIndex = 14;
            this.label30.Text = "VLAN Priority";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(19, 110);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(69, 13);
            this.label29.TabIndex = 13;
            this.label29.Text = "VLAN ID (0x)";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(19, 65);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(63, 13);
            this.label28.TabIndex = 12;
            this.label28.Text = "App ID (0x)";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(19, 20);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(116, 13);
            this.label27.TabIndex = 11;
            this.label27.Text = "Multicast MAC Address";
            // 
            // txtGOOSECBName
            // 
            this.txtGOOSECBName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtGOOSECBName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGOOSECBName.ContextMenuStrip = this.contextMenuStrip1;
            this.txtGOOSECBName.Enabled = false;
            this.txtGOOSECBName.Location = new System.Drawing.Point(22, 35);
            this.txtGOOSECBName.MaxLength = 32;
            this.txtGOOSECBName.Name = "txtGOOSECBName";
            this.txtGOOSECBName.Size = new System.Drawing.Size(203, 21);
            this.txtGOOSECBName.TabIndex = 0;
            this.txtGOOSECBName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGOOSECBName_KeyPress);
            // 
            // cmbDataSet
            // 
            this.cmbDataSet.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbDataSet.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDataSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataSet.Enabled = false;
            this.cmbDataSet.FormattingEnabled = true;
            this.cmbDataSet.Location = new System.Drawing.Point(22, 82);
            this.cmbDataSet.Name = "cmbDataSet";
            this.cmbDataSet.Size = new System.Drawing.Size(203, 21);
            this.cmbDataSet.TabIndex = 1;
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(19, 158);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(60, 13);
            this.label22.TabIndex = 3;
            this.label22.Text = "Description";
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(151, 226);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(76, 13);
            this.label26.TabIndex = 10;
            this.label26.Text = "Max Time (ms)";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.ContextMenuStrip = this.contextMenuStrip1;
            this.txtDescription.Location = new System.Drawing.Point(22, 174);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(203, 42);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDescription_KeyPress);
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(19, 66);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(45, 13);
            this.label25.TabIndex = 9;
            this.label25.Text = "Dataset";
            // 
            // lblAppID
            // 
            this.lblAppID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAppID.AutoSize = true;
            this.lblAppID.Location = new System.Drawing.Point(19, 116);
            this.lblAppID.Name = "lblAppID";
            this.lblAppID.Size = new System.Drawing.Size(56, 13);
            this.lblAppID.TabIndex = 5;
            this.lblAppID.Text = "GOOSE ID";
            // 
            // txtGOOSEID
            // 
            this.txtGOOSEID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtGOOSEID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGOOSEID.ContextMenuStrip = this.contextMenuStrip1;
            this.txtGOOSEID.Location = new System.Drawing.Point(22, 133);
            this.txtGOOSEID.Name = "txtGOOSEID";
            this.txtGOOSEID.Size = new System.Drawing.Size(203, 21);
            this.txtGOOSEID.TabIndex = 2;
            this.txtGOOSEID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGOOSEID_KeyPress);
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(19, 226);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(115, 13);
            this.label24.TabIndex = 7;
            this.label24.Text = "Configuration Revision";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // txtVLAN
            // 
            this.txtVLAN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVLAN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVLAN.ContextMenuStrip = this.contextMenuStrip1;
            this.txtVLAN.Location = new System.Drawing.Point(22, 127);
            this.txtVLAN.MaxLength = 3;
            this.txtVLAN.Name = "txtVLAN";
            this.txtVLAN.Size = new System.Drawing.Size(164, 21);
            this.txtVLAN.TabIndex = 2;
            this.txtVLAN.Text = "000";
            this.txtVLAN.Leave += new System.EventHandler(this.txtVLAN_Leave);
            // 
            // txtAppIDComm
            // 
            this.txtAppIDComm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAppIDComm.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAppIDComm.ContextMenuStrip = this.contextMenuStrip1;
            this.txtAppIDComm.Location = new System.Drawing.Point(22, 81);
            this.txtAppIDComm.MaxLength = 4;
            this.txtAppIDComm.Name = "txtAppIDComm";
            this.txtAppIDComm.Size = new System.Drawing.Size(164, 21);
            this.txtAppIDComm.TabIndex = 1;
            this.txtAppIDComm.Text = "0000";
            this.txtAppIDComm.Leave += new System.EventHandler(this.txtAppIDComm_Leave);
            // 
            // txtMuliMacAddress
            // 
            this.txtMuliMacAddress.BackColor = System.Drawing.Color.White;
            this.txtMuliMacAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMuliMacAddress.ContextMenuStrip = this.contextMenuStrip1;
            this.txtMuliMacAddress.Location = new System.Drawing.Point(21, 36);
            this.txtMuliMacAddress.Name = "txtMuliMacAddress";
            this.txtMuliMacAddress.Size = new System.Drawing.Size(166, 21);
            this.txtMuliMacAddress.TabIndex = 0;
            this.txtMuliMacAddress.Value = "01-0C-CD-01-00-00";
            this.txtMuliMacAddress.Leave += new System.EventHandler(this.txtMuliMacAddress_Leave);
            // 
            // txtMaxTime
            // 
            this.txtMaxTime.AllowNegetive = false;
            this.txtMaxTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMaxTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxTime.ContextMenuStrip = this.contextMenuStrip1;
            this.txtMaxTime.DataType = NumericText.eDataType.Int;
            this.txtMaxTime.Location = new System.Drawing.Point(154, 243);
            this.txtMaxTime.MaxLength = 5;
            this.txtMaxTime.MaxRange = 60000F;
            this.txtMaxTime.MinRange = 4F;
            this.txtMaxTime.Name = "txtMaxTime";
            this.txtMaxTime.Size = new System.Drawing.Size(71, 21);
            this.txtMaxTime.TabIndex = 5;
            this.txtMaxTime.ValidateOnKeypress = false;
            this.txtMaxTime.ValidateOnLeave = false;
            this.txtMaxTime.Leave += new System.EventHandler(this.txtMaxTime_Leave);
            // 
            // txtConfigRevision
            // 
            this.txtConfigRevision.AllowNegetive = false;
            this.txtConfigRevision.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtConfigRevision.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConfigRevision.ContextMenuStrip = this.contextMenuStrip1;
            this.txtConfigRevision.DataType = NumericText.eDataType.Int;
            this.txtConfigRevision.Location = new System.Drawing.Point(22, 243);
            this.txtConfigRevision.MaxLength = 10;
            this.txtConfigRevision.MaxRange = 1E+08F;
            this.txtConfigRevision.MinRange = -1E+08F;
            this.txtConfigRevision.Name = "txtConfigRevision";
            this.txtConfigRevision.Size = new System.Drawing.Size(112, 21);
            this.txtConfigRevision.TabIndex = 4;
            this.txtConfigRevision.ValidateOnKeypress = true;
            this.txtConfigRevision.ValidateOnLeave = true;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DropDownColor = System.Drawing.Color.Black;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.HasDropDown = false;
            this.btnOk.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnOk.HotShineColor = System.Drawing.Color.White;
            this.btnOk.InnerBorderColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(261, 259);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnOk.OuterBorderColor = System.Drawing.Color.White;
            this.btnOk.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnOk.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnOk.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnOk.Size = new System.Drawing.Size(112, 34);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DropDownColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.HasDropDown = false;
            this.btnCancel.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnCancel.HotShineColor = System.Drawing.Color.White;
            this.btnCancel.InnerBorderColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(376, 259);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnCancel.OuterBorderColor = System.Drawing.Color.White;
            this.btnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnCancel.Size = new System.Drawing.Size(92, 34);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.txtGOOSEID);
            this.groupBox3.Controls.Add(this.txtConfigRevision);
            this.groupBox3.Controls.Add(this.lblAppID);
            this.groupBox3.Controls.Add(this.txtMaxTime);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.txtGOOSECBName);
            this.groupBox3.Controls.Add(this.txtDescription);
            this.groupBox3.Controls.Add(this.cmbDataSet);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Location = new System.Drawing.Point(8, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(246, 284);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            // 
            // frmEditGOOSE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.ClientSize = new System.Drawing.Size(482, 310);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmEditGOOSE";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit GOOSE";
            this.Load += new System.EventHandler(this.frmEditDataSet_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbVLANPriority;
        private HexTextBox txtVLAN;
        private HexTextBox txtAppIDComm;
        private MACTextBox txtMuliMacAddress;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private NumericText txtMaxTime;
        private System.Windows.Forms.ComboBox cmbDataSet;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblAppID;
        private NumericText txtConfigRevision;
        private System.Windows.Forms.TextBox txtGOOSEID;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.TextBox txtGOOSECBName;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Obsaro.GlassButton btnCancel;
        private Obsaro.GlassButton btnOk;
        private System.Windows.Forms.GroupBox groupBox3;
    }
}
