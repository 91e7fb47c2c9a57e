using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro
{
	partial class frmConfigReport
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigReport));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnApply = new Obsaro.GlassButton();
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
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.trvReport = new System.Windows.Forms.TreeView();
			this.gradientTableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "1273741894_node-insert.png");
			this.imageList1.Images.SetKeyName(1, "1273741581_node-delete-child.png");
			this.imageList1.Images.SetKeyName(2, "1273741601_node-select-previous.png");
			this.imageList1.Images.SetKeyName(3, "1273741606_node-select-previous.ico");
			this.imageList1.Images.SetKeyName(4, "1273741634_node-select-all.png");
			this.imageList1.Images.SetKeyName(5, "1273741707_node-insert.png");
			this.imageList1.Images.SetKeyName(6, "1273741882_node-insert-previous.png");
			this.imageList1.Images.SetKeyName(7, "1273741891_node-insert-child.png");
			// 
			// gradientTableLayoutPanel1
			// 
			this.gradientTableLayoutPanel1.ColumnCount = 2;
			this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 380F));
			this.gradientTableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
			this.gradientTableLayoutPanel1.Controls.Add(this.groupBox5, 0, 0);
			this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientTableLayoutPanel1.GradientAngle = 90F;
			this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(212)))), ((int)(((byte)(228)))));
			this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(212)))), ((int)(((byte)(228)))));
			this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
			this.gradientTableLayoutPanel1.RowCount = 1;
			this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(649, 485);
			this.gradientTableLayoutPanel1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.groupBox4);
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(272, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(374, 479);
			this.panel1.TabIndex = 1;
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.Color.Transparent;
			this.groupBox4.Controls.Add(this.btnApply);
			this.groupBox4.Controls.Add(this.btnOK);
			this.groupBox4.Controls.Add(this.btnCancel);
			this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox4.ForeColor = System.Drawing.Color.Black;
			this.groupBox4.Location = new System.Drawing.Point(5, 429);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(360, 44);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			// 
			// btnApply
			// 
			this.btnApply.BackColor = System.Drawing.Color.Transparent;
            this.btnApply.Image = null;
			this.btnApply.Location = new System.Drawing.Point(198, 12);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 26);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
            this.btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.Image = null;
			this.btnOK.Location = new System.Drawing.Point(117, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 26);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.Image = null;
			this.btnCancel.Location = new System.Drawing.Point(279, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 26);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.ForeColor = System.Drawing.Color.Black;
			this.groupBox3.Location = new System.Drawing.Point(5, -1);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(360, 179);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			// 
			// txtBuffTime
			// 
			this.txtBuffTime.BackColor = System.Drawing.Color.White;
			this.txtBuffTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtBuffTime.Location = new System.Drawing.Point(156, 121);
			this.txtBuffTime.Name = "txtBuffTime";
			this.txtBuffTime.ReadOnly = true;
			this.txtBuffTime.Size = new System.Drawing.Size(198, 20);
			this.txtBuffTime.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(15, 124);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(79, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "Buffer time (ms)";
			// 
			// txtIntgrityPrd
			// 
			this.txtIntgrityPrd.BackColor = System.Drawing.Color.White;
			this.txtIntgrityPrd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtIntgrityPrd.Location = new System.Drawing.Point(156, 95);
			this.txtIntgrityPrd.Name = "txtIntgrityPrd";
			this.txtIntgrityPrd.ReadOnly = true;
			this.txtIntgrityPrd.Size = new System.Drawing.Size(198, 20);
			this.txtIntgrityPrd.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(15, 98);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Integrity period (s)";
			// 
			// txtRptID
			// 
			this.txtRptID.BackColor = System.Drawing.Color.White;
			this.txtRptID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtRptID.Location = new System.Drawing.Point(121, 69);
			this.txtRptID.Name = "txtRptID";
			this.txtRptID.ReadOnly = true;
			this.txtRptID.Size = new System.Drawing.Size(233, 20);
			this.txtRptID.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(15, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Report ID.";
			// 
			// txtDFRef
			// 
			this.txtDFRef.BackColor = System.Drawing.Color.White;
			this.txtDFRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtDFRef.Location = new System.Drawing.Point(121, 43);
			this.txtDFRef.Name = "txtDFRef";
			this.txtDFRef.ReadOnly = true;
			this.txtDFRef.Size = new System.Drawing.Size(233, 20);
			this.txtDFRef.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(15, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "DS Ref.";
			// 
			// txtCBRef
			// 
			this.txtCBRef.BackColor = System.Drawing.Color.White;
			this.txtCBRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtCBRef.Location = new System.Drawing.Point(121, 17);
			this.txtCBRef.Name = "txtCBRef";
			this.txtCBRef.ReadOnly = true;
			this.txtCBRef.Size = new System.Drawing.Size(233, 20);
			this.txtCBRef.TabIndex = 1;
			// 
			// ckbEnableRpt
			// 
			this.ckbEnableRpt.AutoSize = true;
			this.ckbEnableRpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbEnableRpt.Location = new System.Drawing.Point(18, 152);
			this.ckbEnableRpt.Name = "ckbEnableRpt";
			this.ckbEnableRpt.Size = new System.Drawing.Size(89, 17);
			this.ckbEnableRpt.TabIndex = 0;
			this.ckbEnableRpt.Text = "Enable report";
			this.ckbEnableRpt.UseVisualStyleBackColor = true;
			this.ckbEnableRpt.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(15, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(44, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Control Block Ref.";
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
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.ForeColor = System.Drawing.Color.Black;
			this.groupBox2.Location = new System.Drawing.Point(5, 333);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(360, 90);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "RCB Trigger options";
			// 
			// ckbTrgrOptGI
			// 
			this.ckbTrgrOptGI.AutoSize = true;
			this.ckbTrgrOptGI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbTrgrOptGI.Location = new System.Drawing.Point(188, 65);
			this.ckbTrgrOptGI.Name = "ckbTrgrOptGI";
			this.ckbTrgrOptGI.Size = new System.Drawing.Size(37, 17);
			this.ckbTrgrOptGI.TabIndex = 0;
			this.ckbTrgrOptGI.Text = "GI";
			this.ckbTrgrOptGI.UseVisualStyleBackColor = true;
			this.ckbTrgrOptGI.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbTrgrOptDataUpdate
			// 
			this.ckbTrgrOptDataUpdate.AutoSize = true;
			this.ckbTrgrOptDataUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbTrgrOptDataUpdate.Location = new System.Drawing.Point(188, 42);
			this.ckbTrgrOptDataUpdate.Name = "ckbTrgrOptDataUpdate";
			this.ckbTrgrOptDataUpdate.Size = new System.Drawing.Size(118, 17);
			this.ckbTrgrOptDataUpdate.TabIndex = 0;
			this.ckbTrgrOptDataUpdate.Text = "Data update (dupd)";
			this.ckbTrgrOptDataUpdate.UseVisualStyleBackColor = true;
			this.ckbTrgrOptDataUpdate.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbTrgrOptDataChange
			// 
			this.ckbTrgrOptDataChange.AutoSize = true;
			this.ckbTrgrOptDataChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbTrgrOptDataChange.Location = new System.Drawing.Point(188, 19);
			this.ckbTrgrOptDataChange.Name = "ckbTrgrOptDataChange";
			this.ckbTrgrOptDataChange.Size = new System.Drawing.Size(121, 17);
			this.ckbTrgrOptDataChange.TabIndex = 0;
			this.ckbTrgrOptDataChange.Text = "Data change (dchg)";
			this.ckbTrgrOptDataChange.UseVisualStyleBackColor = true;
			this.ckbTrgrOptDataChange.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbTrgrOptIntegrity
			// 
			this.ckbTrgrOptIntegrity.AutoSize = true;
			this.ckbTrgrOptIntegrity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbTrgrOptIntegrity.Location = new System.Drawing.Point(18, 65);
			this.ckbTrgrOptIntegrity.Name = "ckbTrgrOptIntegrity";
			this.ckbTrgrOptIntegrity.Size = new System.Drawing.Size(63, 17);
			this.ckbTrgrOptIntegrity.TabIndex = 0;
			this.ckbTrgrOptIntegrity.Text = "Integrity";
			this.ckbTrgrOptIntegrity.UseVisualStyleBackColor = true;
			this.ckbTrgrOptIntegrity.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbTrgrOptQualChange
			// 
			this.ckbTrgrOptQualChange.AutoSize = true;
			this.ckbTrgrOptQualChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbTrgrOptQualChange.Location = new System.Drawing.Point(18, 42);
			this.ckbTrgrOptQualChange.Name = "ckbTrgrOptQualChange";
			this.ckbTrgrOptQualChange.Size = new System.Drawing.Size(130, 17);
			this.ckbTrgrOptQualChange.TabIndex = 0;
			this.ckbTrgrOptQualChange.Text = "Quality change (qchg)";
			this.ckbTrgrOptQualChange.UseVisualStyleBackColor = true;
			this.ckbTrgrOptQualChange.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbTrgrOptReserved
			// 
			this.ckbTrgrOptReserved.AutoSize = true;
			this.ckbTrgrOptReserved.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbTrgrOptReserved.Location = new System.Drawing.Point(18, 19);
			this.ckbTrgrOptReserved.Name = "ckbTrgrOptReserved";
			this.ckbTrgrOptReserved.Size = new System.Drawing.Size(72, 17);
			this.ckbTrgrOptReserved.TabIndex = 0;
			this.ckbTrgrOptReserved.Text = "Reserved";
			this.ckbTrgrOptReserved.UseVisualStyleBackColor = true;
			this.ckbTrgrOptReserved.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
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
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(5, 184);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 140);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "RCB option fields";
			// 
			// ckbOptFldSubSeqNo
			// 
			this.ckbOptFldSubSeqNo.AutoSize = true;
			this.ckbOptFldSubSeqNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldSubSeqNo.Location = new System.Drawing.Point(188, 111);
			this.ckbOptFldSubSeqNo.Name = "ckbOptFldSubSeqNo";
			this.ckbOptFldSubSeqNo.Size = new System.Drawing.Size(133, 17);
			this.ckbOptFldSubSeqNo.TabIndex = 0;
			this.ckbOptFldSubSeqNo.Text = "Sub sequence number";
			this.ckbOptFldSubSeqNo.UseVisualStyleBackColor = true;
			this.ckbOptFldSubSeqNo.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldDataRef
			// 
			this.ckbOptFldDataRef.AutoSize = true;
			this.ckbOptFldDataRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldDataRef.Location = new System.Drawing.Point(188, 65);
			this.ckbOptFldDataRef.Name = "ckbOptFldDataRef";
			this.ckbOptFldDataRef.Size = new System.Drawing.Size(97, 17);
			this.ckbOptFldDataRef.TabIndex = 0;
			this.ckbOptFldDataRef.Text = "Data reference";
			this.ckbOptFldDataRef.UseVisualStyleBackColor = true;
			this.ckbOptFldDataRef.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldReasonForInclude
			// 
			this.ckbOptFldReasonForInclude.AutoSize = true;
			this.ckbOptFldReasonForInclude.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldReasonForInclude.Location = new System.Drawing.Point(188, 42);
			this.ckbOptFldReasonForInclude.Name = "ckbOptFldReasonForInclude";
			this.ckbOptFldReasonForInclude.Size = new System.Drawing.Size(122, 17);
			this.ckbOptFldReasonForInclude.TabIndex = 0;
			this.ckbOptFldReasonForInclude.Text = "Reason for inclusion";
			this.ckbOptFldReasonForInclude.UseVisualStyleBackColor = true;
			this.ckbOptFldReasonForInclude.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldSeqNo
			// 
			this.ckbOptFldSeqNo.AutoSize = true;
			this.ckbOptFldSeqNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldSeqNo.Location = new System.Drawing.Point(188, 19);
			this.ckbOptFldSeqNo.Name = "ckbOptFldSeqNo";
			this.ckbOptFldSeqNo.Size = new System.Drawing.Size(88, 17);
			this.ckbOptFldSeqNo.TabIndex = 0;
			this.ckbOptFldSeqNo.Text = "Seq. Number";
			this.ckbOptFldSeqNo.UseVisualStyleBackColor = true;
			this.ckbOptFldSeqNo.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldConfigRev
			// 
			this.ckbOptFldConfigRev.AutoSize = true;
			this.ckbOptFldConfigRev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldConfigRev.Location = new System.Drawing.Point(18, 111);
			this.ckbOptFldConfigRev.Name = "ckbOptFldConfigRev";
			this.ckbOptFldConfigRev.Size = new System.Drawing.Size(95, 17);
			this.ckbOptFldConfigRev.TabIndex = 0;
			this.ckbOptFldConfigRev.Text = "Config revision";
			this.ckbOptFldConfigRev.UseVisualStyleBackColor = true;
			this.ckbOptFldConfigRev.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldRsrvd3BffrOverlw
			// 
			this.ckbOptFldRsrvd3BffrOverlw.AutoSize = true;
			this.ckbOptFldRsrvd3BffrOverlw.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldRsrvd3BffrOverlw.Location = new System.Drawing.Point(188, 88);
			this.ckbOptFldRsrvd3BffrOverlw.Name = "ckbOptFldRsrvd3BffrOverlw";
			this.ckbOptFldRsrvd3BffrOverlw.Size = new System.Drawing.Size(72, 17);
			this.ckbOptFldRsrvd3BffrOverlw.TabIndex = 0;
			this.ckbOptFldRsrvd3BffrOverlw.Text = "Reserved";
			this.ckbOptFldRsrvd3BffrOverlw.UseVisualStyleBackColor = true;
			this.ckbOptFldRsrvd3BffrOverlw.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldRsrvd2nEntryID
			// 
			this.ckbOptFldRsrvd2nEntryID.AutoSize = true;
			this.ckbOptFldRsrvd2nEntryID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldRsrvd2nEntryID.Location = new System.Drawing.Point(18, 88);
			this.ckbOptFldRsrvd2nEntryID.Name = "ckbOptFldRsrvd2nEntryID";
			this.ckbOptFldRsrvd2nEntryID.Size = new System.Drawing.Size(72, 17);
			this.ckbOptFldRsrvd2nEntryID.TabIndex = 0;
			this.ckbOptFldRsrvd2nEntryID.Text = "Reserved";
			this.ckbOptFldRsrvd2nEntryID.UseVisualStyleBackColor = true;
			this.ckbOptFldRsrvd2nEntryID.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldDatasetName
			// 
			this.ckbOptFldDatasetName.AutoSize = true;
			this.ckbOptFldDatasetName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldDatasetName.Location = new System.Drawing.Point(18, 65);
			this.ckbOptFldDatasetName.Name = "ckbOptFldDatasetName";
			this.ckbOptFldDatasetName.Size = new System.Drawing.Size(92, 17);
			this.ckbOptFldDatasetName.TabIndex = 0;
			this.ckbOptFldDatasetName.Text = "Dataset name";
			this.ckbOptFldDatasetName.UseVisualStyleBackColor = true;
			this.ckbOptFldDatasetName.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldRptTimeStamp
			// 
			this.ckbOptFldRptTimeStamp.AutoSize = true;
			this.ckbOptFldRptTimeStamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldRptTimeStamp.Location = new System.Drawing.Point(18, 42);
			this.ckbOptFldRptTimeStamp.Name = "ckbOptFldRptTimeStamp";
			this.ckbOptFldRptTimeStamp.Size = new System.Drawing.Size(108, 17);
			this.ckbOptFldRptTimeStamp.TabIndex = 0;
			this.ckbOptFldRptTimeStamp.Text = "Report timestamp";
			this.ckbOptFldRptTimeStamp.UseVisualStyleBackColor = true;
			this.ckbOptFldRptTimeStamp.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// ckbOptFldReserved1
			// 
			this.ckbOptFldReserved1.AutoSize = true;
			this.ckbOptFldReserved1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ckbOptFldReserved1.Location = new System.Drawing.Point(18, 19);
			this.ckbOptFldReserved1.Name = "ckbOptFldReserved1";
			this.ckbOptFldReserved1.Size = new System.Drawing.Size(72, 17);
			this.ckbOptFldReserved1.TabIndex = 0;
			this.ckbOptFldReserved1.Text = "Reserved";
			this.ckbOptFldReserved1.UseVisualStyleBackColor = true;
			this.ckbOptFldReserved1.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.Color.Transparent;
			this.groupBox5.Controls.Add(this.trvReport);
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox5.Location = new System.Drawing.Point(6, 3);
			this.groupBox5.Margin = new System.Windows.Forms.Padding(6, 3, 2, 6);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(261, 476);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			// 
			// trvReport
			// 
			this.trvReport.BackColor = System.Drawing.Color.WhiteSmoke;
			this.trvReport.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.trvReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvReport.ImageIndex = 4;
			this.trvReport.ImageList = this.imageList1;
			this.trvReport.Location = new System.Drawing.Point(3, 16);
			this.trvReport.Name = "trvReport";
			this.trvReport.SelectedImageIndex = 4;
			this.trvReport.Size = new System.Drawing.Size(255, 457);
			this.trvReport.TabIndex = 0;
			this.trvReport.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvReport_BeforeExpand);
			this.trvReport.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvReport_AfterSelect);
			// 
			// frmConfigReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(649, 485);
			this.Controls.Add(this.gradientTableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmConfigReport";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Config report";
			this.Load += new System.EventHandler(this.frmConfigReport_Load);
			this.gradientTableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public string m_sIEDName = "";
		public string m_sLDName = "";
		private GlobalVariables m_GlobalVars;
		
		private System.Collections.ArrayList m_ConfiguredLDs = new System.Collections.ArrayList(); 
		private bool bNeedtoApply;
		private System.Windows.Forms.Panel panel1;
        private GroupBox groupBox4;
		private GlassButton btnOK;
		private GlassButton btnCancel;
		private GroupBox groupBox3;
		private TextBox txtBuffTime;
		private System.Windows.Forms.Label label5;
		private TextBox txtIntgrityPrd;
		private System.Windows.Forms.Label label4;
		private TextBox txtRptID;
		private System.Windows.Forms.Label label3;
		private TextBox txtDFRef;
		private System.Windows.Forms.Label label2;
		private TextBox txtCBRef;
		private CheckBox ckbEnableRpt;
		private System.Windows.Forms.Label label1;
		private GroupBox groupBox2;
		private CheckBox ckbTrgrOptGI;
		private CheckBox ckbTrgrOptDataUpdate;
		private CheckBox ckbTrgrOptDataChange;
		private CheckBox ckbTrgrOptIntegrity;
		private CheckBox ckbTrgrOptQualChange;
		private CheckBox ckbTrgrOptReserved;
		private GroupBox groupBox1;
		private CheckBox ckbOptFldSubSeqNo;
		private CheckBox ckbOptFldDataRef;
		private CheckBox ckbOptFldReasonForInclude;
		private CheckBox ckbOptFldSeqNo;
		private CheckBox ckbOptFldConfigRev;
		private CheckBox ckbOptFldDatasetName;
		private CheckBox ckbOptFldRptTimeStamp;
		private CheckBox ckbOptFldReserved1;
		private GroupBox groupBox5;
		private TreeView trvReport;
		private GradientTableLayoutPanel gradientTableLayoutPanel1;
		private CheckBox ckbOptFldRsrvd3BffrOverlw;
		private CheckBox ckbOptFldRsrvd2nEntryID;
		private string sEnableRpt = "";
		private string sEnableAllRpt = "";
		private string sRuntimeRunMsg = "";
		private string sRptUpdateSucc = "";
		private string sPlzSelRptMsg = "";
		private string sReserver = "";
		private string sBuffOvrflw = "";

        private GlassButton btnApply;
	}
}
