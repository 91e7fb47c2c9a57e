namespace Obsaro
{
	partial class frmSelectColor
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectColor));
			this.pctBxSkyBlue = new System.Windows.Forms.PictureBox();
			this.pctBxBlack = new System.Windows.Forms.PictureBox();
			this.pctBxGreen = new System.Windows.Forms.PictureBox();
			this.pctBxBrown = new System.Windows.Forms.PictureBox();
			this.pctBxSilver = new System.Windows.Forms.PictureBox();
			this.pctBxBlue = new System.Windows.Forms.PictureBox();
			this.pctBxMetal = new System.Windows.Forms.PictureBox();
			this.pctBxRose = new System.Windows.Forms.PictureBox();
			this.pctBxGold = new System.Windows.Forms.PictureBox();
			this.pctBxViolet = new System.Windows.Forms.PictureBox();
			this.panel1 = new Panel();
			this.lblNote = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnClose = new Obsaro.GlassButton();
			this.rdbFrench = new System.Windows.Forms.RadioButton();
			this.rdbProtuguese = new System.Windows.Forms.RadioButton();
			this.rdbSpanish = new System.Windows.Forms.RadioButton();
			this.rdbEnglish = new System.Windows.Forms.RadioButton();
			this.label3 = new Label();
			this.label2 = new Label();
			this.label1 = new Label();
			this.ckbAsociateGcx = new System.Windows.Forms.CheckBox();
			this.ckbAsociateGsx = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pctBxSkyBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxBlack)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxBrown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxSilver)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxMetal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxRose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxGold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxViolet)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pctBxSkyBlue
			// 
			this.pctBxSkyBlue.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxSkyBlue.Image = global::Obsaro.Properties.Resources.Preivew_SkyBlue_64;
			this.pctBxSkyBlue.Location = new System.Drawing.Point(653, 37);
			this.pctBxSkyBlue.Name = "pctBxSkyBlue";
			this.pctBxSkyBlue.Size = new System.Drawing.Size(64, 64);
			this.pctBxSkyBlue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxSkyBlue.TabIndex = 0;
			this.pctBxSkyBlue.TabStop = false;
			this.pctBxSkyBlue.Tag = "Sky blue";
			this.pctBxSkyBlue.Visible = false;
			this.pctBxSkyBlue.Click += new System.EventHandler(this.pctBxSkyBlue_Click);
			this.pctBxSkyBlue.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxBlack
			// 
			this.pctBxBlack.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxBlack.Image = global::Obsaro.Properties.Resources.Preivew_Black_641;
			this.pctBxBlack.Location = new System.Drawing.Point(932, 115);
			this.pctBxBlack.Name = "pctBxBlack";
			this.pctBxBlack.Size = new System.Drawing.Size(64, 64);
			this.pctBxBlack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxBlack.TabIndex = 0;
			this.pctBxBlack.TabStop = false;
			this.pctBxBlack.Tag = "Black";
			this.pctBxBlack.Visible = false;
			this.pctBxBlack.Click += new System.EventHandler(this.pctBxBlack_Click);
			this.pctBxBlack.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxGreen
			// 
			this.pctBxGreen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxGreen.Image = global::Obsaro.Properties.Resources.Preivew_Green_64;
			this.pctBxGreen.Location = new System.Drawing.Point(746, 37);
			this.pctBxGreen.Name = "pctBxGreen";
			this.pctBxGreen.Size = new System.Drawing.Size(64, 64);
			this.pctBxGreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxGreen.TabIndex = 0;
			this.pctBxGreen.TabStop = false;
			this.pctBxGreen.Tag = "Green";
			this.pctBxGreen.Visible = false;
			this.pctBxGreen.Click += new System.EventHandler(this.pctBxGreen_Click);
			this.pctBxGreen.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxBrown
			// 
			this.pctBxBrown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxBrown.Image = global::Obsaro.Properties.Resources.Preivew_Gold_64;
			this.pctBxBrown.Location = new System.Drawing.Point(560, 115);
			this.pctBxBrown.Name = "pctBxBrown";
			this.pctBxBrown.Size = new System.Drawing.Size(64, 64);
			this.pctBxBrown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxBrown.TabIndex = 0;
			this.pctBxBrown.TabStop = false;
			this.pctBxBrown.Tag = "Gold";
			this.pctBxBrown.Visible = false;
			this.pctBxBrown.Click += new System.EventHandler(this.pctBxBrown_Click);
			this.pctBxBrown.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxSilver
			// 
			this.pctBxSilver.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxSilver.Image = global::Obsaro.Properties.Resources.Preivew_Metalic_64;
			this.pctBxSilver.Location = new System.Drawing.Point(932, 37);
			this.pctBxSilver.Name = "pctBxSilver";
			this.pctBxSilver.Size = new System.Drawing.Size(64, 64);
			this.pctBxSilver.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxSilver.TabIndex = 0;
			this.pctBxSilver.TabStop = false;
			this.pctBxSilver.Tag = "Silver";
			this.pctBxSilver.Visible = false;
			this.pctBxSilver.Click += new System.EventHandler(this.pctBxSilver_Click);
			this.pctBxSilver.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxBlue
			// 
			this.pctBxBlue.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxBlue.Image = global::Obsaro.Properties.Resources.Preivew_Blue_64;
			this.pctBxBlue.Location = new System.Drawing.Point(561, 37);
			this.pctBxBlue.Name = "pctBxBlue";
			this.pctBxBlue.Size = new System.Drawing.Size(64, 64);
			this.pctBxBlue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxBlue.TabIndex = 0;
			this.pctBxBlue.TabStop = false;
			this.pctBxBlue.Tag = "Blue";
			this.pctBxBlue.Visible = false;
			this.pctBxBlue.Click += new System.EventHandler(this.pctBxBlue_Click);
			this.pctBxBlue.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxMetal
			// 
			this.pctBxMetal.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxMetal.Image = global::Obsaro.Properties.Resources.Preivew_Silver_64;
			this.pctBxMetal.Location = new System.Drawing.Point(839, 37);
			this.pctBxMetal.Name = "pctBxMetal";
			this.pctBxMetal.Size = new System.Drawing.Size(64, 64);
			this.pctBxMetal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxMetal.TabIndex = 0;
			this.pctBxMetal.TabStop = false;
			this.pctBxMetal.Tag = "Metalic";
			this.pctBxMetal.Visible = false;
			this.pctBxMetal.Click += new System.EventHandler(this.pctBxMetal_Click);
			this.pctBxMetal.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxRose
			// 
			this.pctBxRose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxRose.Image = global::Obsaro.Properties.Resources.Preivew_Rose_64;
			this.pctBxRose.Location = new System.Drawing.Point(653, 115);
			this.pctBxRose.Name = "pctBxRose";
			this.pctBxRose.Size = new System.Drawing.Size(64, 64);
			this.pctBxRose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxRose.TabIndex = 0;
			this.pctBxRose.TabStop = false;
			this.pctBxRose.Tag = "Rose";
			this.pctBxRose.Visible = false;
			this.pctBxRose.Click += new System.EventHandler(this.pctBxRose_Click);
			this.pctBxRose.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxGold
			// 
			this.pctBxGold.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxGold.Image = global::Obsaro.Properties.Resources.Preivew_Yellow_64;
			this.pctBxGold.Location = new System.Drawing.Point(746, 115);
			this.pctBxGold.Name = "pctBxGold";
			this.pctBxGold.Size = new System.Drawing.Size(64, 64);
			this.pctBxGold.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxGold.TabIndex = 0;
			this.pctBxGold.TabStop = false;
			this.pctBxGold.Tag = "Yellow";
			this.pctBxGold.Visible = false;
			this.pctBxGold.Click += new System.EventHandler(this.pctBxGold_Click);
			this.pctBxGold.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// pctBxViolet
			// 
			this.pctBxViolet.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pctBxViolet.Image = global::Obsaro.Properties.Resources.Preivew_Violet_64;
			this.pctBxViolet.Location = new System.Drawing.Point(839, 115);
			this.pctBxViolet.Name = "pctBxViolet";
			this.pctBxViolet.Size = new System.Drawing.Size(64, 64);
			this.pctBxViolet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pctBxViolet.TabIndex = 0;
			this.pctBxViolet.TabStop = false;
			this.pctBxViolet.Tag = "Violet";
			this.pctBxViolet.Visible = false;
			this.pctBxViolet.Click += new System.EventHandler(this.pctBxViolet_Click);
			this.pctBxViolet.MouseEnter += new System.EventHandler(this.pctBxBlue_MouseEnter);
			// 
			// panel1
			// 
			this.panel1.BorderWidth = 50;
			this.panel1.Controls.Add(this.lblNote);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.rdbFrench);
			this.panel1.Controls.Add(this.rdbProtuguese);
			this.panel1.Controls.Add(this.rdbSpanish);
			this.panel1.Controls.Add(this.rdbEnglish);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.ckbAsociateGcx);
			this.panel1.Controls.Add(this.ckbAsociateGsx);
			this.panel1.Controls.Add(this.pctBxRose);
			this.panel1.Controls.Add(this.pctBxViolet);
			this.panel1.Controls.Add(this.pctBxSkyBlue);
			this.panel1.Controls.Add(this.pctBxGold);
			this.panel1.Controls.Add(this.pctBxBlack);
			this.panel1.Controls.Add(this.pctBxBrown);
			this.panel1.Controls.Add(this.pctBxBlue);
			this.panel1.Controls.Add(this.pctBxGreen);
			this.panel1.Controls.Add(this.pctBxSilver);
			this.panel1.Controls.Add(this.pctBxMetal);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.GradientAngle = 180F;
			this.panel1.GradientFirstColor = System.Drawing.Color.SteelBlue;
			this.panel1.GradientSecondColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Panel3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.panel1.Size = new System.Drawing.Size(460, 468);
			this.panel1.TabIndex = 1;
			this.panel1.Use3DBorder = false;
			// 
			// lblNote
			// 
			this.lblNote.BackColor = System.Drawing.Color.Transparent;
			this.lblNote.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNote.ForeColor = System.Drawing.Color.Black;
			this.lblNote.Location = new System.Drawing.Point(12, 130);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(333, 43);
			this.lblNote.TabIndex = 8;
			this.lblNote.Text = "Change of language will take effect after restart of 61850 TesT tool.";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(838, 247);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(169, 43);
			this.label5.TabIndex = 7;
			this.label5.Text = "(Requires system restart.)";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label5.Visible = false;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.DropDownColor = System.Drawing.Color.Black;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.HasDropDown = false;
			this.btnClose.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
			this.btnClose.HotShineColor = System.Drawing.Color.White;
			this.btnClose.InnerBorderColor = System.Drawing.Color.Black;
			this.btnClose.Location = new System.Drawing.Point(351, 145);
			this.btnClose.Name = "btnClose";
			this.btnClose.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
			this.btnClose.OuterBorderColor = System.Drawing.Color.White;
			this.btnClose.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
			this.btnClose.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
			this.btnClose.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
			this.btnClose.Size = new System.Drawing.Size(95, 28);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Save";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Visible = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// rdbFrench
			// 
			this.rdbFrench.BackColor = System.Drawing.Color.Transparent;
			this.rdbFrench.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdbFrench.Image = global::Obsaro.Properties.Resources.France;
			this.rdbFrench.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdbFrench.Location = new System.Drawing.Point(258, 78);
			this.rdbFrench.Name = "rdbFrench";
			this.rdbFrench.Size = new System.Drawing.Size(157, 40);
			this.rdbFrench.TabIndex = 2;
			this.rdbFrench.Text = "French";
			this.rdbFrench.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.rdbFrench.UseVisualStyleBackColor = false;
			this.rdbFrench.CheckedChanged += new System.EventHandler(this.rdbFrench_CheckedChanged);
			// 
			// rdbProtuguese
			// 
			this.rdbProtuguese.BackColor = System.Drawing.Color.Transparent;
			this.rdbProtuguese.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdbProtuguese.Image = global::Obsaro.Properties.Resources.Portuguese;
			this.rdbProtuguese.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdbProtuguese.Location = new System.Drawing.Point(45, 73);
			this.rdbProtuguese.Name = "rdbProtuguese";
			this.rdbProtuguese.Size = new System.Drawing.Size(167, 43);
			this.rdbProtuguese.TabIndex = 2;
			this.rdbProtuguese.Text = "Portuguese";
			this.rdbProtuguese.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.rdbProtuguese.UseVisualStyleBackColor = false;
			this.rdbProtuguese.CheckedChanged += new System.EventHandler(this.rdbProtuguese_CheckedChanged);
			// 
			// rdbSpanish
			// 
			this.rdbSpanish.BackColor = System.Drawing.Color.Transparent;
			this.rdbSpanish.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdbSpanish.Image = global::Obsaro.Properties.Resources.Spanish;
			this.rdbSpanish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdbSpanish.Location = new System.Drawing.Point(258, 31);
			this.rdbSpanish.Name = "rdbSpanish";
			this.rdbSpanish.Size = new System.Drawing.Size(157, 41);
			this.rdbSpanish.TabIndex = 2;
			this.rdbSpanish.Text = "Spanish";
			this.rdbSpanish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.rdbSpanish.UseVisualStyleBackColor = false;
			this.rdbSpanish.CheckedChanged += new System.EventHandler(this.rdbSpanish_CheckedChanged);
			// 
			// rdbEnglish
			// 
			this.rdbEnglish.BackColor = System.Drawing.Color.Transparent;
			this.rdbEnglish.Checked = true;
			this.rdbEnglish.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdbEnglish.Image = global::Obsaro.Properties.Resources.English;
			this.rdbEnglish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdbEnglish.Location = new System.Drawing.Point(45, 31);
			this.rdbEnglish.Name = "rdbEnglish";
			this.rdbEnglish.Size = new System.Drawing.Size(167, 36);
			this.rdbEnglish.TabIndex = 2;
			this.rdbEnglish.TabStop = true;
			this.rdbEnglish.Text = "English";
			this.rdbEnglish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.rdbEnglish.UseVisualStyleBackColor = false;
			this.rdbEnglish.CheckedChanged += new System.EventHandler(this.rdbEnglish_CheckedChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.GradientAngle = 90F;
			this.label3.GradientFirstColor = System.Drawing.Color.WhiteSmoke;
			this.label3.GradientSecondColor = System.Drawing.Color.Silver;
			this.label3.Location = new System.Drawing.Point(0, 2);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(460, 19);
			this.label3.TabIndex = 0;
			this.label3.Text = "Select language for 61850 Test";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.GradientAngle = 90F;
			this.label2.GradientFirstColor = System.Drawing.Color.WhiteSmoke;
			this.label2.GradientSecondColor = System.Drawing.Color.Silver;
			this.label2.Location = new System.Drawing.Point(550, 198);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(460, 19);
			this.label2.TabIndex = 0;
			this.label2.Text = "Open files with 61850 Test";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Visible = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.GradientAngle = 90F;
			this.label1.GradientFirstColor = System.Drawing.Color.WhiteSmoke;
			this.label1.GradientSecondColor = System.Drawing.Color.Silver;
			this.label1.Location = new System.Drawing.Point(550, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(460, 19);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select a theme for 61850 Test";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Visible = false;
			// 
			// ckbAsociateGcx
			// 
			this.ckbAsociateGcx.AutoSize = true;
			this.ckbAsociateGcx.BackColor = System.Drawing.Color.Transparent;
			this.ckbAsociateGcx.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckbAsociateGcx.Location = new System.Drawing.Point(560, 255);
			this.ckbAsociateGcx.Name = "ckbAsociateGcx";
			this.ckbAsociateGcx.Size = new System.Drawing.Size(160, 17);
			this.ckbAsociateGcx.TabIndex = 1;
			this.ckbAsociateGcx.Text = "Associate gcx2 files.";
			this.ckbAsociateGcx.UseVisualStyleBackColor = false;
			this.ckbAsociateGcx.Visible = false;
			this.ckbAsociateGcx.CheckedChanged += new System.EventHandler(this.ckbAsociateGcx_CheckedChanged);
			// 
			// ckbAsociateGsx
			// 
			this.ckbAsociateGsx.AutoSize = true;
			this.ckbAsociateGsx.BackColor = System.Drawing.Color.Transparent;
			this.ckbAsociateGsx.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckbAsociateGsx.Location = new System.Drawing.Point(560, 229);
			this.ckbAsociateGsx.Name = "ckbAsociateGsx";
			this.ckbAsociateGsx.Size = new System.Drawing.Size(160, 17);
			this.ckbAsociateGsx.TabIndex = 1;
			this.ckbAsociateGsx.Text = "Associate gsx2 files.";
			this.ckbAsociateGsx.UseVisualStyleBackColor = false;
			this.ckbAsociateGsx.Visible = false;
			this.ckbAsociateGsx.CheckedChanged += new System.EventHandler(this.ckbAsociateGsx_CheckedChanged);
			// 
			// frmSelectColor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(460, 468);
			this.Controls.Add(this.panel1);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectColor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Preference";
			((System.ComponentModel.ISupportInitialize)(this.pctBxSkyBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxBlack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxBrown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxSilver)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxMetal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxRose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxGold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctBxViolet)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.PictureBox pctBxSkyBlue;
		private System.Windows.Forms.PictureBox pctBxBlack;
		private System.Windows.Forms.PictureBox pctBxGreen;
		private System.Windows.Forms.PictureBox pctBxBrown;
		private System.Windows.Forms.PictureBox pctBxSilver;
		private System.Windows.Forms.PictureBox pctBxBlue;
		private System.Windows.Forms.PictureBox pctBxMetal;
		private System.Windows.Forms.PictureBox pctBxRose;
		private System.Windows.Forms.PictureBox pctBxGold;
		private System.Windows.Forms.PictureBox pctBxViolet;
		private Panel panel1;
		private Label label1;
		private System.Windows.Forms.CheckBox ckbAsociateGsx;
		private System.Windows.Forms.CheckBox ckbAsociateGcx;
		private Label label3;
		private Label label2;
		private System.Windows.Forms.RadioButton rdbFrench;
		private System.Windows.Forms.RadioButton rdbProtuguese;
		private System.Windows.Forms.RadioButton rdbSpanish;
		private System.Windows.Forms.RadioButton rdbEnglish;
		private GlassButton btnClose;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblNote;
	}
}
