using System;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms;
namespace Obsaro.Windows.GOOSE_Editor.Main_UIs
{
        partial class frmInstrument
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
                this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
                this.gridAvailableDevList = new System.Windows.Forms.DataGridView();
                this.clmInstrument = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.clmAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.pnlBtm = new System.Windows.Forms.Panel();
                this.lblDsply = new System.Windows.Forms.Label();
                this.lblInstrmnt = new System.Windows.Forms.Label();
                this.btnSelect = new Obsaro.GlassButton();
                this.gradientTableLayoutPanel1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.gridAvailableDevList)).BeginInit();
                this.pnlBtm.SuspendLayout();
                this.SuspendLayout();
                // 
                // gradientTableLayoutPanel1
                // 
                this.gradientTableLayoutPanel1.ColumnCount = 1;
                this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
                this.gradientTableLayoutPanel1.Controls.Add(this.gridAvailableDevList, 0, 0);
                this.gradientTableLayoutPanel1.Controls.Add(this.pnlBtm, 0, 1);
                this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.gradientTableLayoutPanel1.GradientAngle = 90F;
                this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.White;
                this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.SteelBlue;
                this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
                this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
                this.gradientTableLayoutPanel1.RowCount = 2;
                this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
                this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
                this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(360, 293);
                this.gradientTableLayoutPanel1.TabIndex = 0;
                // 
                // gridAvailableDevList
                // 
                this.gridAvailableDevList.AllowUserToAddRows = false;
                this.gridAvailableDevList.AllowUserToDeleteRows = false;
                this.gridAvailableDevList.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
                this.gridAvailableDevList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.gridAvailableDevList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmInstrument,
            this.clmAddress});
                this.gridAvailableDevList.Dock = System.Windows.Forms.DockStyle.Fill;
                this.gridAvailableDevList.Location = new System.Drawing.Point(3, 3);
                this.gridAvailableDevList.MultiSelect = false;
                this.gridAvailableDevList.Name = "gridAvailableDevList";
                this.gridAvailableDevList.ReadOnly = true;
                this.gridAvailableDevList.RowHeadersVisible = false;
                this.gridAvailableDevList.Size = new System.Drawing.Size(354, 254);
                this.gridAvailableDevList.TabIndex = 1;
                this.gridAvailableDevList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAvailableDevList_CellClick);
                // 
                // clmInstrument
                // 
                this.clmInstrument.HeaderText = "Instrument";
                this.clmInstrument.Name = "clmInstrument";
                this.clmInstrument.ReadOnly = true;
                this.clmInstrument.Width = 150;
                // 
                // clmAddress
                // 
                this.clmAddress.HeaderText = "Address";
                this.clmAddress.Name = "clmAddress";
                this.clmAddress.ReadOnly = true;
                this.clmAddress.Width = 200;
                // 
                // pnlBtm
                // 
                this.pnlBtm.BackColor = System.Drawing.Color.Transparent;
                this.pnlBtm.Controls.Add(this.btnSelect);
                this.pnlBtm.Controls.Add(this.lblInstrmnt);
                this.pnlBtm.Controls.Add(this.lblDsply);
                this.pnlBtm.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlBtm.Location = new System.Drawing.Point(3, 263);
                this.pnlBtm.Name = "pnlBtm";
                this.pnlBtm.Size = new System.Drawing.Size(354, 27);
                this.pnlBtm.TabIndex = 2;
                // 
                // lblDsply
                // 
                this.lblDsply.AutoSize = true;
                this.lblDsply.ForeColor = System.Drawing.SystemColors.Control;
                this.lblDsply.Location = new System.Drawing.Point(1, 8);
                this.lblDsply.Name = "lblDsply";
                this.lblDsply.Size = new System.Drawing.Size(107, 13);
                this.lblDsply.TabIndex = 0;
                this.lblDsply.Text = "Selected Instrument: ";
                // 
                // lblInstrmnt
                // 
                this.lblInstrmnt.AutoSize = true;
                this.lblInstrmnt.ForeColor = System.Drawing.SystemColors.Control;
                this.lblInstrmnt.Location = new System.Drawing.Point(110, 8);
                this.lblInstrmnt.Name = "lblInstrmnt";
                this.lblInstrmnt.Size = new System.Drawing.Size(0, 13);
                this.lblInstrmnt.TabIndex = 1;
                // 
                // btnSelect
                // 
                this.btnSelect.BackColor = System.Drawing.Color.Transparent;
                this.btnSelect.Dock = System.Windows.Forms.DockStyle.Right;
                this.btnSelect.DropDownColor = System.Drawing.Color.Black;
                this.btnSelect.HasDropDown = false;
                this.btnSelect.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
                this.btnSelect.HotShineColor = System.Drawing.Color.White;
                this.btnSelect.InnerBorderColor = System.Drawing.Color.Black;
                this.btnSelect.Location = new System.Drawing.Point(277, 0);
                this.btnSelect.Name = "btnSelect";
                this.btnSelect.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
                this.btnSelect.OuterBorderColor = System.Drawing.Color.White;
                this.btnSelect.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
                this.btnSelect.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
                this.btnSelect.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
                this.btnSelect.Size = new System.Drawing.Size(77, 27);
                this.btnSelect.TabIndex = 2;
                this.btnSelect.Text = "Select";
                this.btnSelect.UseVisualStyleBackColor = true;
                this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
                // 
                // frmInstrument
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(360, 293);
                this.Controls.Add(this.gradientTableLayoutPanel1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                this.Name = "frmInstrument";
                this.Text = "Instrument details";
                this.gradientTableLayoutPanel1.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.gridAvailableDevList)).EndInit();
                this.pnlBtm.ResumeLayout(false);
                this.pnlBtm.PerformLayout();
                this.ResumeLayout(false);

            }

            #endregion

            private GradientTableLayoutPanel gradientTableLayoutPanel1;
            private System.Windows.Forms.DataGridView gridAvailableDevList;
            private System.Windows.Forms.DataGridViewTextBoxColumn clmInstrument;
            private System.Windows.Forms.DataGridViewTextBoxColumn clmAddress;
            private System.Windows.Forms.Panel pnlBtm;
            private System.Windows.Forms.Label lblDsply;
            private GlassButton btnSelect;
            private System.Windows.Forms.Label lblInstrmnt;
            
        }
    }
