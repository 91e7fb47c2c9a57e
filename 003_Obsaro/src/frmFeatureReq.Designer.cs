namespace Obsaro
{
    partial class frmFeatureReq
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBoxReg = new System.Windows.Forms.GroupBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpEmailConfig = new System.Windows.Forms.GroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblUserID = new System.Windows.Forms.Label();
            this.txtSMTPPort = new System.Windows.Forms.TextBox();
            this.lblSMTPPort = new System.Windows.Forms.Label();
            this.txtSMTPClient = new System.Windows.Forms.TextBox();
            this.lblSMTPClient = new System.Windows.Forms.Label();
            this.txtMessageBox = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblSubj = new System.Windows.Forms.Label();
            this.txtToeMail = new System.Windows.Forms.TextBox();
            this.lblToeMail = new System.Windows.Forms.Label();
            this.txtFromeMail = new System.Windows.Forms.TextBox();
            this.lblFromeMail = new System.Windows.Forms.Label();
            this.btnAttachment = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.lblAttach = new System.Windows.Forms.Label();
            this.treeFeatureList = new System.Windows.Forms.TreeView();
            this.txtSaveFile = new System.Windows.Forms.TextBox();
            this.lblSaveFile = new System.Windows.Forms.Label();
            this.btnGenXML = new GlassButton();
            this.btnSendMail = new GlassButton();
            this.btnBrowse = new Obsaro.VistaButton();
            this.btnFileGen = new GlassButton();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblFrmMainHelpHead = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxReg.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpEmailConfig.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 36);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxReg);
            this.splitContainer1.Panel2.Controls.Add(this.btnBrowse);
            this.splitContainer1.Panel2.Controls.Add(this.btnFileGen);
            this.splitContainer1.Panel2.Controls.Add(this.txtSaveFile);
            this.splitContainer1.Panel2.Controls.Add(this.lblSaveFile);
            this.splitContainer1.Size = new System.Drawing.Size(685, 469);
            this.splitContainer1.SplitterDistance = 417;
            this.splitContainer1.TabIndex = 7;
            // 
            // groupBoxReg
            // 
            this.groupBoxReg.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxReg.Controls.Add(this.splitContainer2);
            this.groupBoxReg.Controls.Add(this.treeFeatureList);
            this.groupBoxReg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxReg.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxReg.Location = new System.Drawing.Point(0, 0);
            this.groupBoxReg.Name = "groupBoxReg";
            this.groupBoxReg.Size = new System.Drawing.Size(685, 417);
            this.groupBoxReg.TabIndex = 6;
            this.groupBoxReg.TabStop = false;
            this.groupBoxReg.Text = "Licensed Features";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Location = new System.Drawing.Point(3, 410);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.btnAttachment);
            this.splitContainer2.Panel2.Controls.Add(this.txtFilePath);
            this.splitContainer2.Panel2.Controls.Add(this.lblAttach);
            this.splitContainer2.Panel2.Controls.Add(this.btnSendMail);
            this.splitContainer2.Size = new System.Drawing.Size(685, 153);
            this.splitContainer2.SplitterDistance = 106;
            this.splitContainer2.TabIndex = 6;
            this.splitContainer2.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpEmailConfig);
            this.panel1.Controls.Add(this.btnGenXML);
            this.panel1.Controls.Add(this.txtMessageBox);
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.txtSubject);
            this.panel1.Controls.Add(this.lblSubj);
            this.panel1.Controls.Add(this.txtToeMail);
            this.panel1.Controls.Add(this.lblToeMail);
            this.panel1.Controls.Add(this.txtFromeMail);
            this.panel1.Controls.Add(this.lblFromeMail);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(685, 106);
            this.panel1.TabIndex = 0;
            // 
            // grpEmailConfig
            // 
            this.grpEmailConfig.Controls.Add(this.txtPassword);
            this.grpEmailConfig.Controls.Add(this.lblPassword);
            this.grpEmailConfig.Controls.Add(this.txtUserID);
            this.grpEmailConfig.Controls.Add(this.lblUserID);
            this.grpEmailConfig.Controls.Add(this.txtSMTPPort);
            this.grpEmailConfig.Controls.Add(this.lblSMTPPort);
            this.grpEmailConfig.Controls.Add(this.txtSMTPClient);
            this.grpEmailConfig.Controls.Add(this.lblSMTPClient);
            this.grpEmailConfig.Location = new System.Drawing.Point(416, 193);
            this.grpEmailConfig.Name = "grpEmailConfig";
            this.grpEmailConfig.Size = new System.Drawing.Size(266, 133);
            this.grpEmailConfig.TabIndex = 9;
            this.grpEmailConfig.TabStop = false;
            this.grpEmailConfig.Text = "SMTP Settings";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(87, 103);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(173, 24);
            this.txtPassword.TabIndex = 16;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(3, 106);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(61, 13);
            this.lblPassword.TabIndex = 15;
            this.lblPassword.Text = "Password";
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(87, 77);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(173, 24);
            this.txtUserID.TabIndex = 14;
            // 
            // lblUserID
            // 
            this.lblUserID.AutoSize = true;
            this.lblUserID.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserID.Location = new System.Drawing.Point(6, 80);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(51, 13);
            this.lblUserID.TabIndex = 13;
            this.lblUserID.Text = "User ID";
            // 
            // txtSMTPPort
            // 
            this.txtSMTPPort.Location = new System.Drawing.Point(87, 51);
            this.txtSMTPPort.Name = "txtSMTPPort";
            this.txtSMTPPort.Size = new System.Drawing.Size(173, 24);
            this.txtSMTPPort.TabIndex = 12;
            this.txtSMTPPort.Text = "25";
            // 
            // lblSMTPPort
            // 
            this.lblSMTPPort.AutoSize = true;
            this.lblSMTPPort.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSMTPPort.Location = new System.Drawing.Point(6, 54);
            this.lblSMTPPort.Name = "lblSMTPPort";
            this.lblSMTPPort.Size = new System.Drawing.Size(65, 13);
            this.lblSMTPPort.TabIndex = 11;
            this.lblSMTPPort.Text = "SMTP Port";
            // 
            // txtSMTPClient
            // 
            this.txtSMTPClient.Location = new System.Drawing.Point(87, 25);
            this.txtSMTPClient.Name = "txtSMTPClient";
            this.txtSMTPClient.Size = new System.Drawing.Size(173, 24);
            this.txtSMTPClient.TabIndex = 10;
            this.txtSMTPClient.Text = "smtp.gmail.com";
            // 
            // lblSMTPClient
            // 
            this.lblSMTPClient.AutoSize = true;
            this.lblSMTPClient.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSMTPClient.Location = new System.Drawing.Point(6, 28);
            this.lblSMTPClient.Name = "lblSMTPClient";
            this.lblSMTPClient.Size = new System.Drawing.Size(75, 13);
            this.lblSMTPClient.TabIndex = 10;
            this.lblSMTPClient.Text = "SMTP Client";
            // 
            // txtMessageBox
            // 
            this.txtMessageBox.Location = new System.Drawing.Point(77, 90);
            this.txtMessageBox.Multiline = true;
            this.txtMessageBox.Name = "txtMessageBox";
            this.txtMessageBox.ReadOnly = true;
            this.txtMessageBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMessageBox.Size = new System.Drawing.Size(332, 236);
            this.txtMessageBox.TabIndex = 7;
            this.txtMessageBox.Text = "Use 'Generate Message' button to generate email message.";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(15, 93);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(56, 13);
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "Message";
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(77, 64);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.ReadOnly = true;
            this.txtSubject.Size = new System.Drawing.Size(332, 24);
            this.txtSubject.TabIndex = 5;
            this.txtSubject.Text = "Feature Edit Request";
            // 
            // lblSubj
            // 
            this.lblSubj.AutoSize = true;
            this.lblSubj.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubj.Location = new System.Drawing.Point(21, 67);
            this.lblSubj.Name = "lblSubj";
            this.lblSubj.Size = new System.Drawing.Size(50, 13);
            this.lblSubj.TabIndex = 4;
            this.lblSubj.Text = "Subject";
            // 
            // txtToeMail
            // 
            this.txtToeMail.Location = new System.Drawing.Point(77, 10);
            this.txtToeMail.Name = "txtToeMail";
            this.txtToeMail.Size = new System.Drawing.Size(332, 24);
            this.txtToeMail.TabIndex = 3;
            // 
            // lblToeMail
            // 
            this.lblToeMail.AutoSize = true;
            this.lblToeMail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToeMail.Location = new System.Drawing.Point(17, 13);
            this.lblToeMail.Name = "lblToeMail";
            this.lblToeMail.Size = new System.Drawing.Size(54, 13);
            this.lblToeMail.TabIndex = 2;
            this.lblToeMail.Text = "To eMail";
            // 
            // txtFromeMail
            // 
            this.txtFromeMail.Location = new System.Drawing.Point(77, 40);
            this.txtFromeMail.Name = "txtFromeMail";
            this.txtFromeMail.Size = new System.Drawing.Size(332, 24);
            this.txtFromeMail.TabIndex = 1;
            this.txtFromeMail.Visible = false;
            // 
            // lblFromeMail
            // 
            this.lblFromeMail.AutoSize = true;
            this.lblFromeMail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromeMail.Location = new System.Drawing.Point(2, 43);
            this.lblFromeMail.Name = "lblFromeMail";
            this.lblFromeMail.Size = new System.Drawing.Size(69, 13);
            this.lblFromeMail.TabIndex = 0;
            this.lblFromeMail.Text = "From eMail";
            this.lblFromeMail.Visible = false;
            // 
            // btnAttachment
            // 
            this.btnAttachment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAttachment.Location = new System.Drawing.Point(415, 8);
            this.btnAttachment.Name = "btnAttachment";
            this.btnAttachment.Size = new System.Drawing.Size(27, 23);
            this.btnAttachment.TabIndex = 10;
            this.btnAttachment.Text = "...";
            this.btnAttachment.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAttachment.UseVisualStyleBackColor = true;
            this.btnAttachment.Click += new System.EventHandler(this.btnAttachment_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(77, 10);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(332, 24);
            this.txtFilePath.TabIndex = 9;
            this.txtFilePath.Text = "Attach current license (bin) file with mail";
            // 
            // lblAttach
            // 
            this.lblAttach.AutoSize = true;
            this.lblAttach.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttach.Location = new System.Drawing.Point(1, 13);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(72, 13);
            this.lblAttach.TabIndex = 8;
            this.lblAttach.Text = "Attachment";
            // 
            // treeFeatureList
            // 
            this.treeFeatureList.BackColor = System.Drawing.Color.White;
            this.treeFeatureList.CheckBoxes = true;
            this.treeFeatureList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFeatureList.Location = new System.Drawing.Point(3, 20);
            this.treeFeatureList.Name = "treeFeatureList";
            this.treeFeatureList.Size = new System.Drawing.Size(679, 394);
            this.treeFeatureList.TabIndex = 5;
            // 
            // txtSaveFile
            // 
            this.txtSaveFile.Location = new System.Drawing.Point(95, 16);
            this.txtSaveFile.Name = "txtSaveFile";
            this.txtSaveFile.ReadOnly = true;
            this.txtSaveFile.Size = new System.Drawing.Size(332, 20);
            this.txtSaveFile.TabIndex = 12;
            // 
            // lblSaveFile
            // 
            this.lblSaveFile.AutoSize = true;
            this.lblSaveFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveFile.Location = new System.Drawing.Point(6, 19);
            this.lblSaveFile.Name = "lblSaveFile";
            this.lblSaveFile.Size = new System.Drawing.Size(88, 13);
            this.lblSaveFile.TabIndex = 11;
            this.lblSaveFile.Text = "Save File Path";
            // 
            // btnGenXML
            // 
            this.btnGenXML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenXML.BackColor = System.Drawing.Color.Transparent;
            this.btnGenXML.DropDownColor = System.Drawing.Color.Black;
            this.btnGenXML.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenXML.HasDropDown = false;
            this.btnGenXML.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnGenXML.HotShineColor = System.Drawing.Color.White;
            this.btnGenXML.InnerBorderColor = System.Drawing.Color.Black;
            this.btnGenXML.Location = new System.Drawing.Point(416, 94);
            this.btnGenXML.Name = "btnGenXML";
            this.btnGenXML.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnGenXML.OuterBorderColor = System.Drawing.Color.White;
            this.btnGenXML.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnGenXML.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnGenXML.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnGenXML.Size = new System.Drawing.Size(157, 25);
            this.btnGenXML.TabIndex = 8;
            this.btnGenXML.Text = "Generate Message";
            this.btnGenXML.UseVisualStyleBackColor = true;
            this.btnGenXML.Click += new System.EventHandler(this.btnGenXML_Click);
            // 
            // btnSendMail
            // 
            this.btnSendMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendMail.BackColor = System.Drawing.Color.Transparent;
            this.btnSendMail.DropDownColor = System.Drawing.Color.Black;
            this.btnSendMail.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSendMail.HasDropDown = false;
            this.btnSendMail.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnSendMail.HotShineColor = System.Drawing.Color.White;
            this.btnSendMail.InnerBorderColor = System.Drawing.Color.Black;
            this.btnSendMail.Location = new System.Drawing.Point(553, 1);
            this.btnSendMail.Name = "btnSendMail";
            this.btnSendMail.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnSendMail.OuterBorderColor = System.Drawing.Color.White;
            this.btnSendMail.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnSendMail.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnSendMail.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnSendMail.Size = new System.Drawing.Size(131, 36);
            this.btnSendMail.TabIndex = 5;
            this.btnSendMail.Text = "Send eMail";
            this.btnSendMail.UseVisualStyleBackColor = true;
            this.btnSendMail.Click += new System.EventHandler(this.btnSendMail_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.ButtonFirstColor = System.Drawing.Color.Azure;
            this.btnBrowse.ButtonSecondColor = System.Drawing.Color.AliceBlue;
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(433, 13);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(21, 23);
            this.btnBrowse.TabIndex = 13;
            this.btnBrowse.Text = ": :";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnFileGen
            // 
            this.btnFileGen.BackColor = System.Drawing.Color.Transparent;
            this.btnFileGen.DropDownColor = System.Drawing.Color.Black;
            this.btnFileGen.HasDropDown = false;
            this.btnFileGen.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnFileGen.HotShineColor = System.Drawing.Color.White;
            this.btnFileGen.InnerBorderColor = System.Drawing.Color.Black;
            this.btnFileGen.Location = new System.Drawing.Point(528, 9);
            this.btnFileGen.Name = "btnFileGen";
            this.btnFileGen.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnFileGen.OuterBorderColor = System.Drawing.Color.White;
            this.btnFileGen.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnFileGen.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnFileGen.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnFileGen.Size = new System.Drawing.Size(145, 32);
            this.btnFileGen.TabIndex = 10;
            this.btnFileGen.Text = "File Generation";
            this.btnFileGen.UseVisualStyleBackColor = true;
            this.btnFileGen.Click += new System.EventHandler(this.btnFileGen_Click);
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblFrmMainHelpHead, 0, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(248, 219, 124);
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(685, 36);
            this.gradientTableLayoutPanel1.TabIndex = 2;
            // 
            // lblFrmMainHelpHead
            // 
            this.lblFrmMainHelpHead.AutoSize = true;
            this.lblFrmMainHelpHead.BackColor = System.Drawing.Color.Transparent;
            this.lblFrmMainHelpHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrmMainHelpHead.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrmMainHelpHead.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblFrmMainHelpHead.Location = new System.Drawing.Point(0, 0);
            this.lblFrmMainHelpHead.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrmMainHelpHead.Name = "lblFrmMainHelpHead";
            this.lblFrmMainHelpHead.Padding = new System.Windows.Forms.Padding(3);
            this.lblFrmMainHelpHead.Size = new System.Drawing.Size(685, 36);
            this.lblFrmMainHelpHead.TabIndex = 0;
            this.lblFrmMainHelpHead.Text = "eMail request for required features";
            this.lblFrmMainHelpHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmFeatureReq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 505);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmFeatureReq";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Feature Request Form";
            this.Load += new System.EventHandler(this.frmFeatureReq_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxReg.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpEmailConfig.ResumeLayout(false);
            this.grpEmailConfig.PerformLayout();
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBoxReg;
        private System.Windows.Forms.TreeView treeFeatureList;
        private GlassButton btnSendMail;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblFrmMainHelpHead;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblSubj;
        private System.Windows.Forms.TextBox txtToeMail;
        private System.Windows.Forms.Label lblToeMail;
        private System.Windows.Forms.TextBox txtFromeMail;
        private System.Windows.Forms.Label lblFromeMail;
        private System.Windows.Forms.TextBox txtMessageBox;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnAttachment;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label lblAttach;
        private GlassButton btnGenXML;
        private System.Windows.Forms.GroupBox grpEmailConfig;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.TextBox txtSMTPPort;
        private System.Windows.Forms.Label lblSMTPPort;
        private System.Windows.Forms.TextBox txtSMTPClient;
        private System.Windows.Forms.Label lblSMTPClient;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private GlassButton btnFileGen;
        private System.Windows.Forms.TextBox txtSaveFile;
        private System.Windows.Forms.Label lblSaveFile;
        private Obsaro.VistaButton btnBrowse;
    }
}
