namespace Obsaro
{
    partial class frmSVTrend
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                startProcess = false;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.winChartViewer1 = new ChartDirector.WinChartViewer();
            this.chartUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvPhasor = new System.Windows.Forms.ListView();
            this.colChart = new System.Windows.Forms.ColumnHeader();
            this.colSignal = new System.Windows.Forms.ColumnHeader();
            this.colMagnitude = new System.Windows.Forms.ColumnHeader();
            this.colAngle = new System.Windows.Forms.ColumnHeader();
            this.colRMS = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.winChartViewer1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // winChartViewer1
            // 
            this.winChartViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winChartViewer1.Location = new System.Drawing.Point(0, 0);
            this.winChartViewer1.Name = "winChartViewer1";
            this.winChartViewer1.Size = new System.Drawing.Size(866, 603);
            this.winChartViewer1.TabIndex = 25;
            this.winChartViewer1.TabStop = false;
            this.winChartViewer1.ViewPortChanged += new ChartDirector.WinViewPortEventHandler(this.winChartViewer1_ViewPortChanged);
            // 
            // chartUpdateTimer
            // 
            this.chartUpdateTimer.Interval = 500;
            this.chartUpdateTimer.Tick += new System.EventHandler(this.chartUpdateTimer_Tick);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.winChartViewer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(866, 603);
            this.panel1.TabIndex = 26;
            // 
            // lvPhasor
            // 
            this.lvPhasor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colChart,
            this.colSignal,
            this.colMagnitude,
            this.colAngle,
            this.colRMS});
            this.lvPhasor.Dock = System.Windows.Forms.DockStyle.Right;
            this.lvPhasor.FullRowSelect = true;
            this.lvPhasor.GridLines = true;
            this.lvPhasor.Location = new System.Drawing.Point(866, 0);
            this.lvPhasor.Name = "lvPhasor";
            this.lvPhasor.Size = new System.Drawing.Size(300, 603);
            this.lvPhasor.TabIndex = 27;
            this.lvPhasor.View = System.Windows.Forms.View.Details;
            this.lvPhasor.Visible = false;
            // 
            // colChart
            // 
            this.colChart.Text = "Chart";
            this.colChart.Width = 70;
            // 
            // colSignal
            // 
            this.colSignal.Text = "Signal";
            this.colSignal.Width = 70;
            // 
            // colMagnitude
            // 
            this.colMagnitude.Text = "Magnitude";
            this.colMagnitude.Width = 60;
            // 
            // colAngle
            // 
            this.colAngle.Text = "Angle";
            this.colAngle.Width = 45;
            // 
            // colRMS
            // 
            this.colRMS.Text = "RMS";
            this.colRMS.Width = 50;
            // 
            // frmSVTrend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1166, 603);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lvPhasor);
            this.Name = "frmSVTrend";
            this.ResizeEnd += new System.EventHandler(this.frmSVTrend_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.winChartViewer1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ChartDirector.WinChartViewer winChartViewer1;
        private System.Windows.Forms.Timer chartUpdateTimer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lvPhasor;
        private System.Windows.Forms.ColumnHeader colChart;
        private System.Windows.Forms.ColumnHeader colSignal;
        private System.Windows.Forms.ColumnHeader colMagnitude;
        private System.Windows.Forms.ColumnHeader colAngle;
        private System.Windows.Forms.ColumnHeader colRMS;
    }
}
