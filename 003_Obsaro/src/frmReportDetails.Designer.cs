namespace Obsaro
{
    partial class frmReportDetails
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportDetails));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnOK = new Obsaro.GlassButton();
            this.btnCancel = new Obsaro.GlassButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtBuffTime = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtIntgrityPrd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDFRef = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCBRef = new System.Windows.Forms.TextBox();
            this.ckbEnableRpt = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckbTrgrOptGI = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptDataUpdate = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptDataChange = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptIntegrity = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptQualChange = new System.Windows.Forms.CheckBox();
            this.ckbTrgrOptReserved = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckbOptFldSubSeqNo = new System.Windows.Forms.CheckBox();
            this.ckbOptFldDataRef = new System.Windows.Forms.CheckBox();
            this.ckbOptFldReasonForInclude = new System.Windows.Forms.CheckBox();
            this.ckbOptFldSeqNo = new System.Windows.Forms.CheckBox();
            this.ckbOptFldConfigRev = new System.Windows.Forms.CheckBox();
            this.ckbOptFldRsrvd3BffrOverlw = new System.Windows.Forms.CheckBox();
            this.ckbOptFldRsrvd2nEntryID = new System.Windows.Forms.CheckBox();
            this.ckbOptFldDatasetName = new System.Windows.Forms.CheckBox();
            this.ckbOptFldRptTimeStamp = new System.Windows.Forms.CheckBox();
            this.ckbOptFldReserved1 = new System.Windows.Forms.CheckBox();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.btnOK);
            this.groupBox4.Controls.Add(this.btnCancel);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.ForeColor = System.Drawing.Color.Black;
            this.groupBox4.Location = new System.Drawing.Point(10, 426);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(360, 55);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.DropDownColor = System.Drawing.Color.Black;
            this.btnOK.HasDropDown = false;
            this.btnOK.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnOK.HotShineColor = System.Drawing.Color.White;
            this.btnOK.InnerBorderColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(168, 17);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnOK.OuterBorderColor = System.Drawing.Color.White;
            this.btnOK.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnOK.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnOK.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnOK.Size = new System.Drawing.Size(88, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DropDownColor = System.Drawing.Color.Black;
            this.btnCancel.HasDropDown = false;
            this.btnCancel.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnCancel.HotShineColor = System.Drawing.Color.White;
            this.btnCancel.InnerBorderColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(262, 17);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnCancel.OuterBorderColor = System.Drawing.Color.White;
            this.btnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnCancel.Size = new System.Drawing.Size(89, 28);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.txtBuffTime);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtIntgrityPrd);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtRptID);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.txtDFRef);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.txtCBRef);
            this.groupBox3.Controls.Add(this.ckbEnableRpt);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.Black;
            this.groupBox3.Location = new System.Drawing.Point(10, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(360, 179);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            // 
            // txtBuffTime
            // 
            this.txtBuffTime.BackColor = System.Drawing.Color.White;
            this.txtBuffTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBuffTime.Location = new System.Drawing.Point(156, 121);
            this.txtBuffTime.Name = "txtBuffTime";
            this.txtBuffTime.ReadOnly = true;
            this.txtBuffTime.Size = new System.Drawing.Size(198, 20);
            this.txtBuffTime.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(15, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Buffer time (ms)";
            // 
            // txtIntgrityPrd
            // 
            this.txtIntgrityPrd.BackColor = System.Drawing.Color.White;
            this.txtIntgrityPrd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIntgrityPrd.Location = new System.Drawing.Point(156, 95);
            this.txtIntgrityPrd.Name = "txtIntgrityPrd";
            this.txtIntgrityPrd.ReadOnly = true;
            this.txtIntgrityPrd.Size = new System.Drawing.Size(198, 20);
            this.txtIntgrityPrd.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(15, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Integrity period (s)";
            // 
            // txtRptID
            // 
            this.txtRptID.BackColor = System.Drawing.Color.White;
            this.txtRptID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRptID.Location = new System.Drawing.Point(121, 69);
            this.txtRptID.Name = "txtRptID";
            this.txtRptID.ReadOnly = true;
            this.txtRptID.Size = new System.Drawing.Size(233, 20);
            this.txtRptID.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(15, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Report ID.";
            // 
            // txtDFRef
            // 
            this.txtDFRef.BackColor = System.Drawing.Color.White;
            this.txtDFRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDFRef.Location = new System.Drawing.Point(121, 43);
            this.txtDFRef.Name = "txtDFRef";
            this.txtDFRef.ReadOnly = true;
            this.txtDFRef.Size = new System.Drawing.Size(233, 20);
            this.txtDFRef.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "DS Ref.";
            // 
            // txtCBRef
            // 
            this.txtCBRef.BackColor = System.Drawing.Color.White;
            this.txtCBRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCBRef.Location = new System.Drawing.Point(121, 17);
            this.txtCBRef.Name = "txtCBRef";
            this.txtCBRef.ReadOnly = true;
            this.txtCBRef.Size = new System.Drawing.Size(233, 20);
            this.txtCBRef.TabIndex = 1;
            // 
            // ckbEnableRpt
            // 
            this.ckbEnableRpt.AutoSize = true;
            this.ckbEnableRpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbEnableRpt.Location = new System.Drawing.Point(18, 152);
            this.ckbEnableRpt.Name = "ckbEnableRpt";
            this.ckbEnableRpt.Size = new System.Drawing.Size(89, 17);
            this.ckbEnableRpt.TabIndex = 0;
            this.ckbEnableRpt.Text = "Enable report";
            this.ckbEnableRpt.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "CB Ref.";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.ckbTrgrOptGI);
            this.groupBox2.Controls.Add(this.ckbTrgrOptDataUpdate);
            this.groupBox2.Controls.Add(this.ckbTrgrOptDataChange);
            this.groupBox2.Controls.Add(this.ckbTrgrOptIntegrity);
            this.groupBox2.Controls.Add(this.ckbTrgrOptQualChange);
            this.groupBox2.Controls.Add(this.ckbTrgrOptReserved);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(10, 334);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(360, 90);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "RCB Trigger options";
            // 
            // ckbTrgrOptGI
            // 
            this.ckbTrgrOptGI.AutoSize = true;
            this.ckbTrgrOptGI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbTrgrOptGI.Location = new System.Drawing.Point(188, 65);
            this.ckbTrgrOptGI.Name = "ckbTrgrOptGI";
            this.ckbTrgrOptGI.Size = new System.Drawing.Size(37, 17);
            this.ckbTrgrOptGI.TabIndex = 0;
            this.ckbTrgrOptGI.Text = "GI";
            this.ckbTrgrOptGI.UseVisualStyleBackColor = true;
            // 
            // ckbTrgrOptDataUpdate
            // 
            this.ckbTrgrOptDataUpdate.AutoSize = true;
            this.ckbTrgrOptDataUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbTrgrOptDataUpdate.Location = new System.Drawing.Point(188, 42);
            this.ckbTrgrOptDataUpdate.Name = "ckbTrgrOptDataUpdate";
            this.ckbTrgrOptDataUpdate.Size = new System.Drawing.Size(118, 17);
            this.ckbTrgrOptDataUpdate.TabIndex = 0;
            this.ckbTrgrOptDataUpdate.Text = "Data update (dupd)";
            this.ckbTrgrOptDataUpdate.UseVisualStyleBackColor = true;
            // 
            // ckbTrgrOptDataChange
            // 
            this.ckbTrgrOptDataChange.AutoSize = true;
            this.ckbTrgrOptDataChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbTrgrOptDataChange.Location = new System.Drawing.Point(188, 19);
            this.ckbTrgrOptDataChange.Name = "ckbTrgrOptDataChange";
            this.ckbTrgrOptDataChange.Size = new System.Drawing.Size(121, 17);
            this.ckbTrgrOptDataChange.TabIndex = 0;
            this.ckbTrgrOptDataChange.Text = "Data change (dchg)";
            this.ckbTrgrOptDataChange.UseVisualStyleBackColor = true;
            // 
            // ckbTrgrOptIntegrity
            // 
            this.ckbTrgrOptIntegrity.AutoSize = true;
            this.ckbTrgrOptIntegrity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbTrgrOptIntegrity.Location = new System.Drawing.Point(18, 65);
            this.ckbTrgrOptIntegrity.Name = "ckbTrgrOptIntegrity";
            this.ckbTrgrOptIntegrity.Size = new System.Drawing.Size(63, 17);
            this.ckbTrgrOptIntegrity.TabIndex = 0;
            this.ckbTrgrOptIntegrity.Text = "Integrity";
            this.ckbTrgrOptIntegrity.UseVisualStyleBackColor = true;
            // 
            // ckbTrgrOptQualChange
            // 
            this.ckbTrgrOptQualChange.AutoSize = true;
            this.ckbTrgrOptQualChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbTrgrOptQualChange.Location = new System.Drawing.Point(18, 42);
            this.ckbTrgrOptQualChange.Name = "ckbTrgrOptQualChange";
            this.ckbTrgrOptQualChange.Size = new System.Drawing.Size(130, 17);
            this.ckbTrgrOptQualChange.TabIndex = 0;
            this.ckbTrgrOptQualChange.Text = "Quality change (qchg)";
            this.ckbTrgrOptQualChange.UseVisualStyleBackColor = true;
            // 
            // ckbTrgrOptReserved
            // 
            this.ckbTrgrOptReserved.AutoSize = true;
            this.ckbTrgrOptReserved.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbTrgrOptReserved.Location = new System.Drawing.Point(18, 19);
            this.ckbTrgrOptReserved.Name = "ckbTrgrOptReserved";
            this.ckbTrgrOptReserved.Size = new System.Drawing.Size(72, 17);
            this.ckbTrgrOptReserved.TabIndex = 0;
            this.ckbTrgrOptReserved.Text = "Reserved";
            this.ckbTrgrOptReserved.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.ckbOptFldSubSeqNo);
            this.groupBox1.Controls.Add(this.ckbOptFldDataRef);
            this.groupBox1.Controls.Add(this.ckbOptFldReasonForInclude);
            this.groupBox1.Controls.Add(this.ckbOptFldSeqNo);
            this.groupBox1.Controls.Add(this.ckbOptFldConfigRev);
            this.groupBox1.Controls.Add(this.ckbOptFldRsrvd3BffrOverlw);
            this.groupBox1.Controls.Add(this.ckbOptFldRsrvd2nEntryID);
            this.groupBox1.Controls.Add(this.ckbOptFldDatasetName);
            this.groupBox1.Controls.Add(this.ckbOptFldRptTimeStamp);
            this.groupBox1.Controls.Add(this.ckbOptFldReserved1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(10, 187);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 140);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "RCB option fields";
            // 
            // ckbOptFldSubSeqNo
            // 
            this.ckbOptFldSubSeqNo.AutoSize = true;
            this.ckbOptFldSubSeqNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldSubSeqNo.Location = new System.Drawing.Point(188, 111);
            this.ckbOptFldSubSeqNo.Name = "ckbOptFldSubSeqNo";
            this.ckbOptFldSubSeqNo.Size = new System.Drawing.Size(133, 17);
            this.ckbOptFldSubSeqNo.TabIndex = 0;
            this.ckbOptFldSubSeqNo.Text = "Sub sequence number";
            this.ckbOptFldSubSeqNo.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldDataRef
            // 
            this.ckbOptFldDataRef.AutoSize = true;
            this.ckbOptFldDataRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldDataRef.Location = new System.Drawing.Point(188, 65);
            this.ckbOptFldDataRef.Name = "ckbOptFldDataRef";
            this.ckbOptFldDataRef.Size = new System.Drawing.Size(97, 17);
            this.ckbOptFldDataRef.TabIndex = 0;
            this.ckbOptFldDataRef.Text = "Data reference";
            this.ckbOptFldDataRef.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldReasonForInclude
            // 
            this.ckbOptFldReasonForInclude.AutoSize = true;
            this.ckbOptFldReasonForInclude.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldReasonForInclude.Location = new System.Drawing.Point(188, 42);
            this.ckbOptFldReasonForInclude.Name = "ckbOptFldReasonForInclude";
            this.ckbOptFldReasonForInclude.Size = new System.Drawing.Size(122, 17);
            this.ckbOptFldReasonForInclude.TabIndex = 0;
            this.ckbOptFldReasonForInclude.Text = "Reason for inclusion";
            this.ckbOptFldReasonForInclude.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldSeqNo
            // 
            this.ckbOptFldSeqNo.AutoSize = true;
            this.ckbOptFldSeqNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldSeqNo.Location = new System.Drawing.Point(188, 19);
            this.ckbOptFldSeqNo.Name = "ckbOptFldSeqNo";
            this.ckbOptFldSeqNo.Size = new System.Drawing.Size(88, 17);
            this.ckbOptFldSeqNo.TabIndex = 0;
            this.ckbOptFldSeqNo.Text = "Seq. Number";
            this.ckbOptFldSeqNo.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldConfigRev
            // 
            this.ckbOptFldConfigRev.AutoSize = true;
            this.ckbOptFldConfigRev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldConfigRev.Location = new System.Drawing.Point(18, 111);
            this.ckbOptFldConfigRev.Name = "ckbOptFldConfigRev";
            this.ckbOptFldConfigRev.Size = new System.Drawing.Size(95, 17);
            this.ckbOptFldConfigRev.TabIndex = 0;
            this.ckbOptFldConfigRev.Text = "Config revision";
            this.ckbOptFldConfigRev.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldRsrvd3BffrOverlw
            // 
            this.ckbOptFldRsrvd3BffrOverlw.AutoSize = true;
            this.ckbOptFldRsrvd3BffrOverlw.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldRsrvd3BffrOverlw.Location = new System.Drawing.Point(188, 88);
            this.ckbOptFldRsrvd3BffrOverlw.Name = "ckbOptFldRsrvd3BffrOverlw";
            this.ckbOptFldRsrvd3BffrOverlw.Size = new System.Drawing.Size(72, 17);
            this.ckbOptFldRsrvd3BffrOverlw.TabIndex = 0;
            this.ckbOptFldRsrvd3BffrOverlw.Text = "Reserved";
            this.ckbOptFldRsrvd3BffrOverlw.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldRsrvd2nEntryID
            // 
            this.ckbOptFldRsrvd2nEntryID.AutoSize = true;
            this.ckbOptFldRsrvd2nEntryID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldRsrvd2nEntryID.Location = new System.Drawing.Point(18, 88);
            this.ckbOptFldRsrvd2nEntryID.Name = "ckbOptFldRsrvd2nEntryID";
            this.ckbOptFldRsrvd2nEntryID.Size = new System.Drawing.Size(72, 17);
            this.ckbOptFldRsrvd2nEntryID.TabIndex = 0;
            this.ckbOptFldRsrvd2nEntryID.Text = "Reserved";
            this.ckbOptFldRsrvd2nEntryID.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldDatasetName
            // 
            this.ckbOptFldDatasetName.AutoSize = true;
            this.ckbOptFldDatasetName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldDatasetName.Location = new System.Drawing.Point(18, 65);
            this.ckbOptFldDatasetName.Name = "ckbOptFldDatasetName";
            this.ckbOptFldDatasetName.Size = new System.Drawing.Size(92, 17);
            this.ckbOptFldDatasetName.TabIndex = 0;
            this.ckbOptFldDatasetName.Text = "Dataset name";
            this.ckbOptFldDatasetName.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldRptTimeStamp
            // 
            this.ckbOptFldRptTimeStamp.AutoSize = true;
            this.ckbOptFldRptTimeStamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldRptTimeStamp.Location = new System.Drawing.Point(18, 42);
            this.ckbOptFldRptTimeStamp.Name = "ckbOptFldRptTimeStamp";
            this.ckbOptFldRptTimeStamp.Size = new System.Drawing.Size(108, 17);
            this.ckbOptFldRptTimeStamp.TabIndex = 0;
            this.ckbOptFldRptTimeStamp.Text = "Report timestamp";
            this.ckbOptFldRptTimeStamp.UseVisualStyleBackColor = true;
            // 
            // ckbOptFldReserved1
            // 
            this.ckbOptFldReserved1.AutoSize = true;
            this.ckbOptFldReserved1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbOptFldReserved1.Location = new System.Drawing.Point(18, 19);
            this.ckbOptFldReserved1.Name = "ckbOptFldReserved1";
            this.ckbOptFldReserved1.Size = new System.Drawing.Size(72, 17);
            this.ckbOptFldReserved1.TabIndex = 0;
            this.ckbOptFldReserved1.Text = "Reserved";
            this.ckbOptFldReserved1.UseVisualStyleBackColor = true;
            // 
            // frmReportDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.ClientSize = new System.Drawing.Size(381, 485);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmReportDetails";
            this.Text = "frmReportDetails";
            this.Load += new System.EventHandler(this.frmReportDetails_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox4;
        private GlassButton btnOK;
        private GlassButton btnCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtBuffTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtIntgrityPrd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDFRef;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCBRef;
        private System.Windows.Forms.CheckBox ckbEnableRpt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckbTrgrOptGI;
        private System.Windows.Forms.CheckBox ckbTrgrOptDataUpdate;
        private System.Windows.Forms.CheckBox ckbTrgrOptDataChange;
        private System.Windows.Forms.CheckBox ckbTrgrOptIntegrity;
        private System.Windows.Forms.CheckBox ckbTrgrOptQualChange;
        private System.Windows.Forms.CheckBox ckbTrgrOptReserved;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckbOptFldSubSeqNo;
        private System.Windows.Forms.CheckBox ckbOptFldDataRef;
        private System.Windows.Forms.CheckBox ckbOptFldReasonForInclude;
        private System.Windows.Forms.CheckBox ckbOptFldSeqNo;
        private System.Windows.Forms.CheckBox ckbOptFldConfigRev;
        private System.Windows.Forms.CheckBox ckbOptFldRsrvd3BffrOverlw;
        private System.Windows.Forms.CheckBox ckbOptFldRsrvd2nEntryID;
        private System.Windows.Forms.CheckBox ckbOptFldDatasetName;
        private System.Windows.Forms.CheckBox ckbOptFldRptTimeStamp;
        private System.Windows.Forms.CheckBox ckbOptFldReserved1;
    }
}
