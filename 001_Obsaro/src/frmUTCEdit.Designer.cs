namespace Obsaro
{
    partial class frmUTCEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GlassButton btnCancel;
        private GlassButton btnOk;
        private System.Windows.Forms.DateTimePicker dtpValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkLeapSecKnwn;
        private System.Windows.Forms.CheckBox chkClockFailure;
        private System.Windows.Forms.CheckBox chkClockNotSync;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox NumUpDwnAccOfSencd;
        private System.Windows.Forms.GroupBox groupBox3;
        public string Value = "";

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
            this.btnCancel = new Obsaro.GlassButton();
            this.btnOk = new Obsaro.GlassButton();
            this.dtpValue = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.chkLeapSecKnwn = new System.Windows.Forms.CheckBox();
            this.chkClockFailure = new System.Windows.Forms.CheckBox();
            this.chkClockNotSync = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.NumUpDwnAccOfSencd = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Image = null;
            this.btnCancel.Location = new System.Drawing.Point(259, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Image = null;
            this.btnOk.Location = new System.Drawing.Point(178, 199);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dtpValue
            // 
            this.dtpValue.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtpValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpValue.Location = new System.Drawing.Point(69, 15);
            this.dtpValue.Name = "dtpValue";
            this.dtpValue.Size = new System.Drawing.Size(161, 20);
            this.dtpValue.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Time";
            // 
            // chkLeapSecKnwn
            // 
            this.chkLeapSecKnwn.AutoSize = true;
            this.chkLeapSecKnwn.BackColor = System.Drawing.Color.Transparent;
            this.chkLeapSecKnwn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLeapSecKnwn.Location = new System.Drawing.Point(21, 16);
            this.chkLeapSecKnwn.Name = "chkLeapSecKnwn";
            this.chkLeapSecKnwn.Size = new System.Drawing.Size(143, 17);
            this.chkLeapSecKnwn.TabIndex = 0;
            this.chkLeapSecKnwn.Text = "Leap Second Known";
            this.chkLeapSecKnwn.UseVisualStyleBackColor = false;
            // 
            // chkClockFailure
            // 
            this.chkClockFailure.AutoSize = true;
            this.chkClockFailure.BackColor = System.Drawing.Color.Transparent;
            this.chkClockFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkClockFailure.Location = new System.Drawing.Point(21, 42);
            this.chkClockFailure.Name = "chkClockFailure";
            this.chkClockFailure.Size = new System.Drawing.Size(100, 17);
            this.chkClockFailure.TabIndex = 1;
            this.chkClockFailure.Text = "Clock Failure";
            this.chkClockFailure.UseVisualStyleBackColor = false;
            // 
            // chkClockNotSync
            // 
            this.chkClockNotSync.AutoSize = true;
            this.chkClockNotSync.BackColor = System.Drawing.Color.Transparent;
            this.chkClockNotSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkClockNotSync.Location = new System.Drawing.Point(21, 67);
            this.chkClockNotSync.Name = "chkClockNotSync";
            this.chkClockNotSync.Size = new System.Drawing.Size(160, 17);
            this.chkClockNotSync.TabIndex = 2;
            this.chkClockNotSync.Text = "Clock not Synchronized";
            this.chkClockNotSync.UseVisualStyleBackColor = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.chkClockNotSync);
            this.groupBox1.Controls.Add(this.chkLeapSecKnwn);
            this.groupBox1.Controls.Add(this.chkClockFailure);
            this.groupBox1.Location = new System.Drawing.Point(6, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 143);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.NumUpDwnAccOfSencd);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.Black;
            this.groupBox3.Location = new System.Drawing.Point(8, 89);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(316, 48);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Time Accuracy of fractions of Second";
            // 
            // NumUpDwnAccOfSencd
            // 
            this.NumUpDwnAccOfSencd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NumUpDwnAccOfSencd.FormattingEnabled = true;
            this.NumUpDwnAccOfSencd.Items.AddRange(new object[] {
            "– (unspecified)",
            "10 ms (performance class T0)",
            "1 ms (performance class T1)",
            "100 µs (performance class T2)",
            "25 µs (performance class T3)",
            "4 µs (performance class T4)",
            "1 µs (performance class T5)"});
            this.NumUpDwnAccOfSencd.Location = new System.Drawing.Point(10, 19);
            this.NumUpDwnAccOfSencd.Name = "NumUpDwnAccOfSencd";
            this.NumUpDwnAccOfSencd.Size = new System.Drawing.Size(217, 21);
            this.NumUpDwnAccOfSencd.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dtpValue);
            this.groupBox2.Location = new System.Drawing.Point(5, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(331, 46);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // frmUTCEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.ClientSize = new System.Drawing.Size(341, 231);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmUTCEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UTC Edit";
            this.Load += new System.EventHandler(this.frmUTCEdit_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public int selindex;
    }
}
