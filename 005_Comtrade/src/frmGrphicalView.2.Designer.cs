using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
namespace Comtrade
{
    partial class frmGrphicalView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            this.pnlChrtDirctHolder = new Panel();
            this.splitCntrTop = new System.Windows.Forms.SplitContainer();
            this.btnDeltaConfig = new System.Windows.Forms.Button();
            this.comboBoxRefSignal = new System.Windows.Forms.ComboBox();
            this.lblRefernceSignal = new System.Windows.Forms.Label();
            this.chckBoxAlwaysOnTop = new System.Windows.Forms.CheckBox();
            this.chckBoxPopOutPhsr = new System.Windows.Forms.CheckBox();
            this.chckBoxShowPhasors = new System.Windows.Forms.CheckBox();
            this.grdCntrlDeltaVal = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.grdCntrlListView = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.chckBoxMultipleAxis = new CheckBox();
            this.chckBoxSigDetails = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitCntrTop)).BeginInit();
            this.splitCntrTop.Panel1.SuspendLayout();
            this.splitCntrTop.Panel2.SuspendLayout();
            this.splitCntrTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCntrlDeltaVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCntrlListView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlChrtDirctHolder
            // 
            this.pnlChrtDirctHolder.BorderStyle = BorderStyle.FixedSingle;
            this.pnlChrtDirctHolder.Dock = DockStyle.Bottom;
            this.pnlChrtDirctHolder.Location = new System.Drawing.Point(0, 160);
            this.pnlChrtDirctHolder.Name = "pnlChrtDirctHolder";
            this.pnlChrtDirctHolder.Size = new System.Drawing.Size(1264, 500);
            this.pnlChrtDirctHolder.TabIndex = 1;
            // 
            // splitCntrTop
            // 
            this.splitCntrTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitCntrTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitCntrTop.Location = new System.Drawing.Point(0, 0);
            this.splitCntrTop.Name = "splitCntrTop";
            // 
            // splitCntrTop.Panel1
            // 
            this.splitCntrTop.Panel1.Controls.Add(this.chckBoxMultipleAxis);
            this.splitCntrTop.Panel1.Controls.Add(this.btnDeltaConfig);
            this.splitCntrTop.Panel1.Controls.Add(this.comboBoxRefSignal);
            this.splitCntrTop.Panel1.Controls.Add(this.lblRefernceSignal);
            this.splitCntrTop.Panel1.Controls.Add(this.chckBoxAlwaysOnTop);
            this.splitCntrTop.Panel1.Controls.Add(this.chckBoxSigDetails);
            this.splitCntrTop.Panel1.Controls.Add(this.chckBoxPopOutPhsr);
            this.splitCntrTop.Panel1.Controls.Add(this.chckBoxShowPhasors);
            // 
            // splitCntrTop.Panel2
            // 
            this.splitCntrTop.Panel2.AutoScroll = true;
            this.splitCntrTop.Panel2.Controls.Add(this.grdCntrlDeltaVal);
            this.splitCntrTop.Panel2.Controls.Add(this.grdCntrlListView);
            this.splitCntrTop.Size = new System.Drawing.Size(1264, 160);
            this.splitCntrTop.TabIndex = 6;
            // 
            // chckBoxMultipleAxis
            // 
            this.chckBoxMultipleAxis.Checked = true;
            this.chckBoxMultipleAxis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBoxMultipleAxis.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chckBoxMultipleAxis.Location = new System.Drawing.Point(6, 20);
            this.chckBoxMultipleAxis.Name = "chckBoxMultipleAxis";
            this.chckBoxMultipleAxis.Size = new System.Drawing.Size(116, 24);
            this.chckBoxMultipleAxis.TabIndex = 4;
            this.chckBoxMultipleAxis.Text = "Multiple Axis";
            this.chckBoxMultipleAxis.CheckedChanged += new System.EventHandler(this.chckBoxAxisCount_CheckedChanged);
            // 
            // chckBoxSigDetails
            // 
            this.chckBoxSigDetails.Checked = true;
            this.chckBoxSigDetails.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chckBoxSigDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chckBoxSigDetails.Location = new System.Drawing.Point(6, 116);
            this.chckBoxSigDetails.Name = "chckBoxSigDetails";
            this.chckBoxSigDetails.Size = new System.Drawing.Size(116, 24);
            this.chckBoxSigDetails.TabIndex = 5;
            this.chckBoxSigDetails.Text = "Signal Details";
            this.chckBoxSigDetails.CheckedChanged += new System.EventHandler(this.chckBoxSigDetails_CheckedChanged);
            // 
            // chckBoxPopOutPhsr
            // 
            this.chckBoxPopOutPhsr.Checked = false;
            this.chckBoxPopOutPhsr.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chckBoxPopOutPhsr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chckBoxPopOutPhsr.Location = new System.Drawing.Point(6, 68);
            this.chckBoxPopOutPhsr.Name = "chckBoxPopOutPhsr";
            this.chckBoxPopOutPhsr.Size = new System.Drawing.Size(116, 24);
            this.chckBoxPopOutPhsr.TabIndex = 4;
            this.chckBoxPopOutPhsr.Text = "Floating Phasor";
            this.chckBoxPopOutPhsr.CheckedChanged += new System.EventHandler(this.chckBox_CheckedChanged);
            // 
            // chckBoxAlwaysOnTop
            // 
            this.chckBoxAlwaysOnTop.Checked = true;
            this.chckBoxAlwaysOnTop.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chckBoxAlwaysOnTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chckBoxAlwaysOnTop.Location = new System.Drawing.Point(6, 92);
            this.chckBoxAlwaysOnTop.Name = "chckBoxAlwaysOnTop";
            this.chckBoxAlwaysOnTop.Size = new System.Drawing.Size(122, 24);
            this.chckBoxAlwaysOnTop.TabIndex = 3;
            this.chckBoxAlwaysOnTop.Text = "Always On Top";
            this.chckBoxAlwaysOnTop.CheckedChanged += new System.EventHandler(this.chckBoxAlwaysOnTop_CheckedChanged);
            // 
            // chckBoxShowPhasors
            // 
            this.chckBoxShowPhasors.Checked = true;
            this.chckBoxShowPhasors.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chckBoxShowPhasors.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chckBoxShowPhasors.Location = new System.Drawing.Point(6, 44);
            this.chckBoxShowPhasors.Name = "chckBoxShowPhasors";
            this.chckBoxShowPhasors.Size = new System.Drawing.Size(116, 24);
            this.chckBoxShowPhasors.TabIndex = 2;
            this.chckBoxShowPhasors.Text = "Show Phasors";
            this.chckBoxShowPhasors.CheckedChanged += new System.EventHandler(this.chckBox_CheckedChanged);
            // 
            // btnDeltaConfig
            // 
            this.btnDeltaConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeltaConfig.ForeColor = System.Drawing.Color.Blue;
            this.btnDeltaConfig.Location = new System.Drawing.Point(6, 136);
            this.btnDeltaConfig.Name = "btnDeltaConfig";
            this.btnDeltaConfig.Size = new System.Drawing.Size(116, 17);
            this.btnDeltaConfig.TabIndex = 1;
            this.btnDeltaConfig.Text = "Delta Configuration";
            this.btnDeltaConfig.UseVisualStyleBackColor = true;
            this.btnDeltaConfig.Click += new System.EventHandler(this.btnDeltaConfig_Click);
            // 
            // comboBoxRefSignal
            // 
            this.comboBoxRefSignal.FormatString = "N0";
            this.comboBoxRefSignal.Location = new System.Drawing.Point(12, 4);
            this.comboBoxRefSignal.Name = "comboBoxRefSignal";
            this.comboBoxRefSignal.Size = new System.Drawing.Size(106, 21);
            this.comboBoxRefSignal.TabIndex = 27;
            // 
            // lblRefernceSignal
            // 
            this.lblRefernceSignal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRefernceSignal.Location = new System.Drawing.Point(3, -20);
            this.lblRefernceSignal.Name = "lblRefernceSignal";
            this.lblRefernceSignal.Size = new System.Drawing.Size(106, 21);
            this.lblRefernceSignal.TabIndex = 28;
            this.lblRefernceSignal.Text = "Reference Channel";
            this.lblRefernceSignal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // grdCntrlDeltaVal
            // 
            this.grdCntrlDeltaVal.Enabled = false;
            this.grdCntrlDeltaVal.Location = new System.Drawing.Point(102, 21);
            this.grdCntrlDeltaVal.Name = "grdCntrlDeltaVal";
            this.grdCntrlDeltaVal.Size = new System.Drawing.Size(620, 108);
            this.grdCntrlDeltaVal.TabIndex = 1;
            // 
            // grdCntrlListView
            // 
            this.grdCntrlListView.Enabled = false;
            this.grdCntrlListView.Location = new System.Drawing.Point(1, 21);
            this.grdCntrlListView.Name = "grdCntrlListView";
            this.grdCntrlListView.Size = new System.Drawing.Size(486, 108);
            this.grdCntrlListView.TabIndex = 0;
            this.grdCntrlListView.ColWidths.ResizeToFit(GridRangeInfo.Col(0));
            this.grdCntrlListView.ColWidths.ResizeToFit(GridRangeInfo.Col(1));
            this.grdCntrlListView.ColWidths.ResizeToFit(GridRangeInfo.Col(2));
            this.grdCntrlListView.ColWidths.ResizeToFit(GridRangeInfo.Col(3));
            this.grdCntrlListView.ColWidths.ResizeToFit(GridRangeInfo.Col(4));
            this.grdCntrlListView.ColWidths.ResizeToFit(GridRangeInfo.Col(5));
            this.grdCntrlListView.ColWidths.ResizeToFit(GridRangeInfo.Col(6));
            // 
            // frmGrphicalView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 660);
            this.Controls.Add(this.pnlChrtDirctHolder);
            this.Controls.Add(this.splitCntrTop);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(1100, 500);
            this.Name = "frmGrphicalView";
            this.Text = " Waveform Graphical View";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGrphicalView_FormClosed);
            this.Resize += new System.EventHandler(this.frmGrphicalView_Resize);
            this.splitCntrTop.Panel1.ResumeLayout(false);
            this.splitCntrTop.Panel2.ResumeLayout(false);
            this.splitCntrTop.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCntrTop)).EndInit();
            this.splitCntrTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCntrlDeltaVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCntrlListView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
