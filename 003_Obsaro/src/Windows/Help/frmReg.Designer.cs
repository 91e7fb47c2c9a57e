namespace Obsaro.Windows.Help
{
    partial class frmReg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReg));
            this.pnlLicBrowse = new System.Windows.Forms.Panel();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnQuit = new Obsaro.VistaButton();
            this.btnRegister = new Obsaro.VistaButton();
            this.lbl_serialKey = new System.Windows.Forms.Label();
            this.btnCopy = new Obsaro.VistaButton();
            this.txtXorResult = new System.Windows.Forms.TextBox();
            this.btnBrowse = new Obsaro.VistaButton();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.pnlLicBrowse.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLicBrowse
            // 
            this.pnlLicBrowse.BackColor = System.Drawing.Color.Transparent;
            this.pnlLicBrowse.Controls.Add(this.txtFilePath);
            this.pnlLicBrowse.Controls.Add(this.label5);
            this.pnlLicBrowse.Controls.Add(this.btnQuit);
            this.pnlLicBrowse.Controls.Add(this.btnRegister);
            this.pnlLicBrowse.Location = new System.Drawing.Point(12, 50);
            this.pnlLicBrowse.Name = "pnlLicBrowse";
            this.pnlLicBrowse.Size = new System.Drawing.Size(459, 106);
            this.pnlLicBrowse.TabIndex = 8;
            // 
            // txtFilePath
            // 
            this.txtFilePath.BackColor = System.Drawing.Color.White;
            this.txtFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilePath.Location = new System.Drawing.Point(90, 31);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(308, 21);
            this.txtFilePath.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(2, 34);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Enter license key";
            // 
            // btnQuit
            // 
            this.btnQuit.ButtonFirstColor = System.Drawing.Color.Azure;
            this.btnQuit.ButtonSecondColor = System.Drawing.Color.SteelBlue;
            this.btnQuit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuit.Location = new System.Drawing.Point(319, 60);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(79, 23);
            this.btnQuit.TabIndex = 2;
            this.btnQuit.Text = "Quit";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.ButtonFirstColor = System.Drawing.Color.Azure;
            this.btnRegister.ButtonSecondColor = System.Drawing.Color.SteelBlue;
            this.btnRegister.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRegister.Location = new System.Drawing.Point(236, 60);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(79, 23);
            this.btnRegister.TabIndex = 1;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // lbl_serialKey
            // 
            this.lbl_serialKey.AutoSize = true;
            this.lbl_serialKey.BackColor = System.Drawing.Color.Transparent;
            this.lbl_serialKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_serialKey.Location = new System.Drawing.Point(54, 313);
            this.lbl_serialKey.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lbl_serialKey.Name = "lbl_serialKey";
            this.lbl_serialKey.Size = new System.Drawing.Size(54, 13);
            this.lbl_serialKey.TabIndex = 15;
            this.lbl_serialKey.Text = "Serial Key";
            // 
            // btnCopy
            // 
            this.btnCopy.ButtonFirstColor = System.Drawing.Color.Azure;
            this.btnCopy.ButtonSecondColor = System.Drawing.Color.SteelBlue;
            this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopy.Location = new System.Drawing.Point(389, 309);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(39, 23);
            this.btnCopy.TabIndex = 14;
            this.btnCopy.Text = "Copy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // txtXorResult
            // 
            this.txtXorResult.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtXorResult.Location = new System.Drawing.Point(118, 309);
            this.txtXorResult.Name = "txtXorResult";
            this.txtXorResult.ReadOnly = true;
            this.txtXorResult.Size = new System.Drawing.Size(265, 22);
            this.txtXorResult.TabIndex = 10;
            this.txtXorResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnBrowse
            // 
            this.btnBrowse.ButtonFirstColor = System.Drawing.Color.SkyBlue;
            this.btnBrowse.ButtonSecondColor = System.Drawing.Color.SteelBlue;
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(445, 283);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(21, 23);
            this.btnBrowse.TabIndex = 9;
            this.btnBrowse.Text = ": :";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 324);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "License File";
            this.label1.Visible = false;
            // 
            // frmReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(500, 254);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_serialKey);
            this.Controls.Add(this.pnlLicBrowse);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtXorResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmReg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New License Registering";
            this.Load += new System.EventHandler(this.frmReg_Load);
            this.pnlLicBrowse.ResumeLayout(false);
            this.pnlLicBrowse.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlLicBrowse;
        private Obsaro.VistaButton btnCopy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label label5;
        private Obsaro.VistaButton btnQuit;
        private Obsaro.VistaButton btnRegister;
        private System.Windows.Forms.TextBox txtXorResult;
        private Obsaro.VistaButton btnBrowse;
        private System.Windows.Forms.Label lbl_serialKey;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
    }
}
