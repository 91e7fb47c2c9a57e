namespace Obsaro
{
    partial class frmMessageType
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
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new GlassButton();
            this.btnGSSE = new GlassButton();
            this.btnRGOOSE = new GlassButton();
            this.btnGOOSE = new GlassButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(227, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select the message type to add";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DropDownColor = System.Drawing.Color.Black;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.HasDropDown = false;
            this.btnClose.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnClose.HotShineColor = System.Drawing.Color.White;
            this.btnClose.InnerBorderColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(270, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnClose.OuterBorderColor = System.Drawing.Color.White;
            this.btnClose.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnClose.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnClose.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnClose.Size = new System.Drawing.Size(87, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnGSSE
            // 
            this.btnGSSE.BackColor = System.Drawing.Color.Transparent;
            this.btnGSSE.DropDownColor = System.Drawing.Color.Black;
            this.btnGSSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGSSE.HasDropDown = false;
            this.btnGSSE.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnGSSE.HotShineColor = System.Drawing.Color.White;
            this.btnGSSE.InnerBorderColor = System.Drawing.Color.Black;
            this.btnGSSE.Location = new System.Drawing.Point(180, 40);
            this.btnGSSE.Name = "btnGSSE";
            this.btnGSSE.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnGSSE.OuterBorderColor = System.Drawing.Color.White;
            this.btnGSSE.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnGSSE.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnGSSE.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnGSSE.Size = new System.Drawing.Size(87, 28);
            this.btnGSSE.TabIndex = 0;
            this.btnGSSE.Text = "GSSE";
            this.btnGSSE.UseVisualStyleBackColor = false;
            this.btnGSSE.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnRGOOSE
            // 
            this.btnRGOOSE.BackColor = System.Drawing.Color.Transparent;
            this.btnRGOOSE.DropDownColor = System.Drawing.Color.Black;
            this.btnRGOOSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRGOOSE.HasDropDown = false;
            this.btnRGOOSE.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnRGOOSE.HotShineColor = System.Drawing.Color.White;
            this.btnRGOOSE.InnerBorderColor = System.Drawing.Color.Black;
            this.btnRGOOSE.Location = new System.Drawing.Point(91, 40);
            this.btnRGOOSE.Name = "btnRGOOSE";
            this.btnRGOOSE.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnRGOOSE.OuterBorderColor = System.Drawing.Color.White;
            this.btnRGOOSE.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnRGOOSE.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnRGOOSE.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnRGOOSE.Size = new System.Drawing.Size(87, 28);
            this.btnRGOOSE.TabIndex = 0;
            this.btnRGOOSE.Text = "R-GOOSE";
            this.btnRGOOSE.UseVisualStyleBackColor = false;
            this.btnRGOOSE.Click += new System.EventHandler(this.btnRGOOSE_Click);
            // 
            // btnGOOSE
            // 
            this.btnGOOSE.BackColor = System.Drawing.Color.Transparent;
            this.btnGOOSE.DropDownColor = System.Drawing.Color.Black;
            this.btnGOOSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGOOSE.HasDropDown = false;
            this.btnGOOSE.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            this.btnGOOSE.HotShineColor = System.Drawing.Color.White;
            this.btnGOOSE.InnerBorderColor = System.Drawing.Color.Black;
            this.btnGOOSE.Location = new System.Drawing.Point(1, 40);
            this.btnGOOSE.Name = "btnGOOSE";
            this.btnGOOSE.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            this.btnGOOSE.OuterBorderColor = System.Drawing.Color.White;
            this.btnGOOSE.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            this.btnGOOSE.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            this.btnGOOSE.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            this.btnGOOSE.Size = new System.Drawing.Size(87, 28);
            this.btnGOOSE.TabIndex = 0;
            this.btnGOOSE.Text = "GOOSE";
            this.btnGOOSE.UseVisualStyleBackColor = false;
            this.btnGOOSE.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmMessageType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(364, 72);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnGSSE);
            this.Controls.Add(this.btnRGOOSE);
            this.Controls.Add(this.btnGOOSE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmMessageType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select messagetype";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMessageType_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GlassButton btnGOOSE;
        private GlassButton btnClose;
        private System.Windows.Forms.Label label1;
        private GlassButton btnRGOOSE;
        private GlassButton btnGSSE;
    }
}
