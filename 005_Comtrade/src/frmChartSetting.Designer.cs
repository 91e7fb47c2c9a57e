using Obsaro;

namespace Comtrade
{
    partial class frmChartSetting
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

        private void InitializeComponent()
        {
            this.lblCharts = new System.Windows.Forms.Label();
            this.dataGridViewHeights = new System.Windows.Forms.DataGridView();
            this.clmnChart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblXAxisFont = new System.Windows.Forms.Label();
            this.numXAxisFont = new System.Windows.Forms.NumericUpDown();
            this.lblYAxisFont = new System.Windows.Forms.Label();
            this.numYAxisFont = new System.Windows.Forms.NumericUpDown();
            this.lblSignalFont = new System.Windows.Forms.Label();
            this.numSignalFont = new System.Windows.Forms.NumericUpDown();
            this.glassBtnApply = new GlassButton();
            this.glassBtnCancel = new GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHeights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXAxisFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYAxisFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSignalFont)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCharts
            // 
            this.lblCharts.AutoSize = true;
            this.lblCharts.Location = new System.Drawing.Point(12, 9);
            this.lblCharts.Name = "lblCharts";
            this.lblCharts.Text = "Charts";
            // 
            // dataGridViewHeights
            // 
            this.dataGridViewHeights.AllowUserToAddRows = false;
            this.dataGridViewHeights.AllowUserToDeleteRows = false;
            this.dataGridViewHeights.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dataGridViewHeights.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnChart,
            this.clmnHeight});
            this.dataGridViewHeights.Location = new System.Drawing.Point(12, 28);
            this.dataGridViewHeights.Name = "dataGridViewHeights";
            this.dataGridViewHeights.RowHeadersVisible = false;
            this.dataGridViewHeights.Size = new System.Drawing.Size(260, 150);
            this.dataGridViewHeights.TabIndex = 0;
            // 
            // clmnChart
            // 
            this.clmnChart.HeaderText = "Chart";
            this.clmnChart.Name = "clmnChart";
            this.clmnChart.ReadOnly = true;
            this.clmnChart.Width = 130;
            // 
            // clmnHeight
            // 
            this.clmnHeight.HeaderText = "Height";
            this.clmnHeight.Name = "clmnHeight";
            this.clmnHeight.Width = 110;
            // 
            // lblXAxisFont
            // 
            this.lblXAxisFont.AutoSize = true;
            this.lblXAxisFont.Location = new System.Drawing.Point(12, 191);
            this.lblXAxisFont.Name = "lblXAxisFont";
            this.lblXAxisFont.Text = "X-Axis font size";
            // 
            // numXAxisFont
            // 
            this.numXAxisFont.Location = new System.Drawing.Point(152, 189);
            this.numXAxisFont.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numXAxisFont.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numXAxisFont.Name = "numXAxisFont";
            this.numXAxisFont.Size = new System.Drawing.Size(60, 20);
            this.numXAxisFont.TabIndex = 1;
            this.numXAxisFont.Value = new decimal(new int[] { 7, 0, 0, 0 });
            // 
            // lblYAxisFont
            // 
            this.lblYAxisFont.AutoSize = true;
            this.lblYAxisFont.Location = new System.Drawing.Point(12, 217);
            this.lblYAxisFont.Name = "lblYAxisFont";
            this.lblYAxisFont.Text = "Y-Axis font size";
            // 
            // numYAxisFont
            // 
            this.numYAxisFont.Location = new System.Drawing.Point(152, 215);
            this.numYAxisFont.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numYAxisFont.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numYAxisFont.Name = "numYAxisFont";
            this.numYAxisFont.Size = new System.Drawing.Size(60, 20);
            this.numYAxisFont.TabIndex = 2;
            this.numYAxisFont.Value = new decimal(new int[] { 7, 0, 0, 0 });
            // 
            // lblSignalFont
            // 
            this.lblSignalFont.AutoSize = true;
            this.lblSignalFont.Location = new System.Drawing.Point(12, 243);
            this.lblSignalFont.Name = "lblSignalFont";
            this.lblSignalFont.Text = "Signal font size";
            // 
            // numSignalFont
            // 
            this.numSignalFont.Location = new System.Drawing.Point(152, 241);
            this.numSignalFont.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numSignalFont.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numSignalFont.Name = "numSignalFont";
            this.numSignalFont.Size = new System.Drawing.Size(60, 20);
            this.numSignalFont.TabIndex = 3;
            this.numSignalFont.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // glassBtnApply
            // 
            this.glassBtnApply.Location = new System.Drawing.Point(116, 275);
            this.glassBtnApply.Name = "glassBtnApply";
            this.glassBtnApply.Size = new System.Drawing.Size(75, 24);
            this.glassBtnApply.TabIndex = 4;
            this.glassBtnApply.Text = "Apply";
            this.glassBtnApply.Click += new System.EventHandler(this.glassBtnApply_Click);
            // 
            // glassBtnCancel
            // 
            this.glassBtnCancel.Location = new System.Drawing.Point(197, 275);
            this.glassBtnCancel.Name = "glassBtnCancel";
            this.glassBtnCancel.Size = new System.Drawing.Size(75, 24);
            this.glassBtnCancel.TabIndex = 5;
            this.glassBtnCancel.Text = "Cancel";
            this.glassBtnCancel.Click += new System.EventHandler(this.glassBtnCancel_Click);
            // 
            // frmChartSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(284, 311);
            this.Controls.Add(this.lblCharts);
            this.Controls.Add(this.dataGridViewHeights);
            this.Controls.Add(this.lblXAxisFont);
            this.Controls.Add(this.numXAxisFont);
            this.Controls.Add(this.lblYAxisFont);
            this.Controls.Add(this.numYAxisFont);
            this.Controls.Add(this.lblSignalFont);
            this.Controls.Add(this.numSignalFont);
            this.Controls.Add(this.glassBtnApply);
            this.Controls.Add(this.glassBtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChartSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Settings";
            this.Load += new System.EventHandler(this.frmChartSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHeights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXAxisFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYAxisFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSignalFont)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCharts;
        private System.Windows.Forms.DataGridView dataGridViewHeights;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnChart;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnHeight;
        private System.Windows.Forms.Label lblXAxisFont;
        private System.Windows.Forms.NumericUpDown numXAxisFont;
        private System.Windows.Forms.Label lblYAxisFont;
        private System.Windows.Forms.NumericUpDown numYAxisFont;
        private System.Windows.Forms.Label lblSignalFont;
        private System.Windows.Forms.NumericUpDown numSignalFont;
        private GlassButton glassBtnApply;
        private GlassButton glassBtnCancel;
    }
}
