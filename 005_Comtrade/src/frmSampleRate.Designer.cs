namespace Comtrade
{
    partial class frmSampleRate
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
            this.gBoxSampleRate = new System.Windows.Forms.GroupBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.rBtn50Hz = new System.Windows.Forms.RadioButton();
            this.rBtn60Hz = new System.Windows.Forms.RadioButton();
            this.lblTopLbl = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.gBoxSampleRate.SuspendLayout();
            this.SuspendLayout();
            // 
            // gBoxSampleRate
            // 
            this.gBoxSampleRate.Controls.Add(this.btnApply);
            this.gBoxSampleRate.Controls.Add(this.rBtn50Hz);
            this.gBoxSampleRate.Controls.Add(this.rBtn60Hz);
            this.gBoxSampleRate.Controls.Add(this.lblTopLbl);
            this.gBoxSampleRate.Controls.Add(this.lblTitle);
            this.gBoxSampleRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gBoxSampleRate.Location = new System.Drawing.Point(0, 0);
            this.gBoxSampleRate.Name = "gBoxSampleRate";
            this.gBoxSampleRate.Size = new System.Drawing.Size(271, 95);
            this.gBoxSampleRate.TabIndex = 0;
            this.gBoxSampleRate.TabStop = false;
            this.gBoxSampleRate.Paint += new System.Windows.Forms.PaintEventHandler(this.gBoxSampleRate_Paint);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(188, 65);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 27);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // rBtn50Hz
            // 
            this.rBtn50Hz.AutoSize = true;
            this.rBtn50Hz.BackColor = System.Drawing.Color.Transparent;
            this.rBtn50Hz.Location = new System.Drawing.Point(207, 43);
            this.rBtn50Hz.Name = "rBtn50Hz";
            this.rBtn50Hz.Size = new System.Drawing.Size(53, 17);
            this.rBtn50Hz.TabIndex = 3;
            this.rBtn50Hz.Text = "50 Hz";
            this.rBtn50Hz.UseVisualStyleBackColor = false;
            // 
            // rBtn60Hz
            // 
            this.rBtn60Hz.AutoSize = true;
            this.rBtn60Hz.BackColor = System.Drawing.Color.Transparent;
            this.rBtn60Hz.Checked = true;
            this.rBtn60Hz.Location = new System.Drawing.Point(136, 43);
            this.rBtn60Hz.Name = "rBtn60Hz";
            this.rBtn60Hz.Size = new System.Drawing.Size(53, 17);
            this.rBtn60Hz.TabIndex = 2;
            this.rBtn60Hz.TabStop = true;
            this.rBtn60Hz.Text = "60 Hz";
            this.rBtn60Hz.UseVisualStyleBackColor = false;
            // 
            // lblTopLbl
            // 
            this.lblTopLbl.AutoSize = true;
            this.lblTopLbl.BackColor = System.Drawing.Color.Transparent;
            this.lblTopLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTopLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopLbl.ForeColor = System.Drawing.Color.Maroon;
            this.lblTopLbl.Location = new System.Drawing.Point(3, 16);
            this.lblTopLbl.Name = "lblTopLbl";
            this.lblTopLbl.Size = new System.Drawing.Size(266, 15);
            this.lblTopLbl.TabIndex = 1;
            this.lblTopLbl.Text = "Sample Rate is missing in the configuration file.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 43);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(116, 15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Select Sample Rate";
            // 
            // frmSampleRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(271, 95);
            this.Controls.Add(this.gBoxSampleRate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSampleRate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SampleRate Selection";
            this.gBoxSampleRate.ResumeLayout(false);
            this.gBoxSampleRate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gBoxSampleRate;
        private System.Windows.Forms.Label lblTopLbl;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.RadioButton rBtn50Hz;
        private System.Windows.Forms.RadioButton rBtn60Hz;
    }
}
