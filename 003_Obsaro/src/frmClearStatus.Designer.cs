using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms;
using System.ComponentModel;
using Panel = Obsaro.Panel;

namespace Obsaro
{
    partial class frmClearStatus
    {
        private IContainer components = null;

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
            this.prgsBarScanning = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.panel1 = new Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.prgsBarScanning)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // prgsBarScanning
            // 
            this.prgsBarScanning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.prgsBarScanning.BackGradientEndColor = System.Drawing.Color.White;
            this.prgsBarScanning.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.prgsBarScanning.BackMultipleColors = new System.Drawing.Color[0];
            this.prgsBarScanning.BackSegments = false;
            this.prgsBarScanning.BackTubeEndColor = System.Drawing.Color.WhiteSmoke;
            this.prgsBarScanning.BackTubeStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.prgsBarScanning.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.prgsBarScanning.BorderColor = System.Drawing.Color.DimGray;
            this.prgsBarScanning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.prgsBarScanning.CustomWaitingRender = false;
            this.prgsBarScanning.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.prgsBarScanning.FontColor = System.Drawing.Color.DimGray;
            this.prgsBarScanning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.prgsBarScanning.ForegroundImage = null;
            this.prgsBarScanning.GradientEndColor = System.Drawing.Color.AliceBlue;
            this.prgsBarScanning.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.prgsBarScanning.Location = new System.Drawing.Point(0, -8);
            this.prgsBarScanning.MultipleColors = new System.Drawing.Color[0];
            this.prgsBarScanning.Name = "prgsBarScanning";
            this.prgsBarScanning.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Waiting;
            this.prgsBarScanning.SegmentWidth = 30;
            this.prgsBarScanning.Size = new System.Drawing.Size(284, 69);
            this.prgsBarScanning.Step = 20;
            this.prgsBarScanning.TabIndex = 41;
            this.prgsBarScanning.Tag = "Scanning...";
            this.prgsBarScanning.Text = "Scanning...";
            this.prgsBarScanning.TextAlignment = Syncfusion.Windows.Forms.Tools.TextAlignment.Center;
            this.prgsBarScanning.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            this.prgsBarScanning.ThemesEnabled = true;
            this.prgsBarScanning.TubeEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.prgsBarScanning.TubeStartColor = System.Drawing.Color.AliceBlue;
            this.prgsBarScanning.Value = 2;
            this.prgsBarScanning.WaitingGradientEnabled = true;
            this.prgsBarScanning.WaitingGradientInterval = 150;
            this.prgsBarScanning.WaitingGradientWidth = 400;
            // 
            // panel1
            // 
            this.panel1.BorderWidth = 2;
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.GradientAngle = 90F;
            this.panel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panel1.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Panel3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.panel1.Size = new System.Drawing.Size(284, 39);
            this.panel1.TabIndex = 42;
            this.panel1.Use3DBorder = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblStatus.Location = new System.Drawing.Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(188, 30);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Please wait..\r\nApplication is in cleaning process\r\n";
            // 
            // frmClearStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 61);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.prgsBarScanning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmClearStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmClearStatus";
            ((System.ComponentModel.ISupportInitialize)(this.prgsBarScanning)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv prgsBarScanning;
        private Panel panel1;
        private System.Windows.Forms.Label lblStatus;
    }
}
