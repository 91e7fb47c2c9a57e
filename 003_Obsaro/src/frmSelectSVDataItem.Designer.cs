using System.Drawing;
using System.Windows.Forms;

namespace Obsaro
{
    partial class frmSelectSVDataItem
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectSVDataItem));
            svSplitContainer = new SplitContainer();
            GrdDataItem = new CustomGrid();
            tblLayoutPanelSV = new GradientTableLayoutPanel();
            listBoxSVRate = new ListBox();
            listBoxMacAdd = new ListBox();
            lblTitle = new Label();
            panelSV = new System.Windows.Forms.Panel();
            lblSVRate = new Label();
            panel1 = new System.Windows.Forms.Panel();
            lblDtSetLgth = new Label();
            btnSelection = new GlassButton();
            btnCancel = new GlassButton();
            clmChannelID = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            clmDataType = new DataGridViewTextBoxColumn();
            clmDefaultLabel = new DataGridViewTextBoxColumn();
            svSplitContainer.Panel1.SuspendLayout();
            svSplitContainer.Panel2.SuspendLayout();
            svSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.GrdDataItem).BeginInit();
            this.tblLayoutPanelSV.SuspendLayout();
            panel1.SuspendLayout();
            this.SuspendLayout();
    
            // 
            // svSplitContainer
            // 
            this.svSplitContainer.BackColor = System.Drawing.Color.Transparent;
            this.svSplitContainer.Dock = DockStyle.Fill;
            this.svSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.svSplitContainer.Name = "svSplitContainer";
            this.svSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // Panel 1
            // 
            this.svSplitContainer.Panel1.Controls.Add(GrdDataItem);
            // 
            // Panel2
            // 
            this.svSplitContainer.Panel2.Controls.Add(tblLayoutPanelSV);

            this.svSplitContainer.Size = new System.Drawing.Size(797, 480);
            this.svSplitContainer.SplitterDistance = 331;
            this.svSplitContainer.TabIndex = 3;
            // 
            // GrdDataItem
            // 
            this.GrdDataItem.AllowUserToAddRows = false;
            this.GrdDataItem.AllowUserToDeleteRows = false;
            this.GrdDataItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.GrdDataItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GrdDataItem.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.GrdDataItem.ColumnHeaderLineColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdDataItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GrdDataItem.ColumnHeadersHeight = 28;
            this.GrdDataItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GrdDataItem.ColumnHeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.GrdDataItem.Columns.AddRange(new DataGridViewColumn[] {
                clmChannelID,
                clmDefaultLabel,
            dataGridViewTextBoxColumn3,
            dataGridViewTextBoxColumn1,
            dataGridViewTextBoxColumn2,
            dataGridViewTextBoxColumn5,
            dataGridViewTextBoxColumn4,
            dataGridViewTextBoxColumn6,
            clmDataType});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdDataItem.DefaultCellStyle = dataGridViewCellStyle3;
            this.GrdDataItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GrdDataItem.EnableHeadersVisualStyles = false;
            this.GrdDataItem.GridColor = System.Drawing.Color.AliceBlue;
            this.GrdDataItem.GridHeaderColorBottom = Color.FromArgb(142, 178, 213);
            this.GrdDataItem.GridHeaderColorTop = Color.AliceBlue;
            this.GrdDataItem.Location = new System.Drawing.Point(0, 0);
            this.GrdDataItem.Margin = new System.Windows.Forms.Padding(0);
            this.GrdDataItem.Name = "GrdDataItem";
            this.GrdDataItem.ReadOnly = true;
            this.GrdDataItem.RowHeadersVisible = false;
            this.GrdDataItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;

            this.GrdDataItem.Size = new System.Drawing.Size(797, 331);
            this.GrdDataItem.TabIndex = 1;
            this.GrdDataItem.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdDataItem_CellContentClick);
            this.GrdDataItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdDataItem_CellContentClick);
            // 
            // tblLayoutPanelSV
            // 
            this.tblLayoutPanelSV.BackColor = System.Drawing.Color.AliceBlue;
            this.tblLayoutPanelSV.ColumnCount = 2;
            this.tblLayoutPanelSV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 198F));
            this.tblLayoutPanelSV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 599F));

            this.tblLayoutPanelSV.Controls.Add(this.listBoxSVRate, 1, 1);
            this.tblLayoutPanelSV.Controls.Add(this.listBoxMacAdd, 0, 1);
            this.tblLayoutPanelSV.Controls.Add(this.lblTitle, 0, 0);
            this.tblLayoutPanelSV.Controls.Add(this.panelSV, 0, 2);
            this.tblLayoutPanelSV.Controls.Add(this.lblSVRate, 1, 0);
            this.tblLayoutPanelSV.Controls.Add(this.panel1, 1, 2);


            
            this.tblLayoutPanelSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPanelSV.GradientAngle = 90F;
            this.tblLayoutPanelSV.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.tblLayoutPanelSV.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.tblLayoutPanelSV.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPanelSV.Name = "tblLayoutPanelSV";
            this.tblLayoutPanelSV.RowCount = 3;
            this.tblLayoutPanelSV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutPanelSV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tblLayoutPanelSV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tblLayoutPanelSV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));

            this.tblLayoutPanelSV.Size = new System.Drawing.Size(797, 145);
            this.tblLayoutPanelSV.TabIndex = 8;
            // 
            // listBoxSVRate
            // 
            this.listBoxSVRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxSVRate.FormattingEnabled = true;
            this.listBoxSVRate.Location = new System.Drawing.Point(201, 23);
            this.listBoxSVRate.Name = "listBoxSVRate";
            this.listBoxSVRate.Size = new System.Drawing.Size(593, 69);
            this.listBoxSVRate.TabIndex = 59;
            // 
            // listBoxMacAdd
            // 
            this.listBoxMacAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxMacAdd.FormattingEnabled = true;
            this.listBoxMacAdd.Location = new System.Drawing.Point(3, 23);
            this.listBoxMacAdd.Name = "listBoxMacAdd";
            this.listBoxMacAdd.Size = new System.Drawing.Size(192, 69);
            this.listBoxMacAdd.TabIndex = 17;
            this.listBoxMacAdd.SelectedIndexChanged += new System.EventHandler(this.listBoxMacAdd_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(192, 13);
            this.lblTitle.TabIndex = 16;
            this.lblTitle.Text = "Src. MAC Address";
            // 
            // panelSV
            // 
            this.panelSV.BackColor = System.Drawing.Color.Transparent;
            this.panelSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSV.Location = new System.Drawing.Point(3, 110);
            this.panelSV.Name = "panelSV";
            this.panelSV.Size = new System.Drawing.Size(192, 55);
            this.panelSV.TabIndex = 57;

            // 
            // lblSVRate
            // 
            this.lblSVRate.AutoSize = true;
            this.lblSVRate.BackColor = System.Drawing.Color.Transparent;
            this.lblSVRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSVRate.Location = new System.Drawing.Point(201, 0);
            this.lblSVRate.Name = "lblSVRate";
            this.lblSVRate.Size = new System.Drawing.Size(115, 13);
            this.lblSVRate.TabIndex = 58;
            this.lblSVRate.Text = "Sample Value Rate";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lblDtSetLgth);
            this.panel1.Controls.Add(this.btnSelection);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(201, 110);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(593, 55);
            this.panel1.TabIndex = 60;
            // 
            // lblDtSetLgth
            // 
            this.lblDtSetLgth.AutoSize = true;
            this.lblDtSetLgth.Location = new System.Drawing.Point(15, 18);
            this.lblDtSetLgth.Name = "lblDtSetLgth";
            this.lblDtSetLgth.Size = new System.Drawing.Size(0, 13);
            this.lblDtSetLgth.TabIndex = 6;
            this.lblDtSetLgth.Visible = false;
            // 
            // btnSelection
            // 
            this.btnSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelection.BackColor = System.Drawing.Color.Transparent;
            this.btnSelection.DropDownColor = System.Drawing.Color.Black;
            this.btnSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelection.HasDropDown = false;
            this.btnSelection.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnSelection.HotShineColor = System.Drawing.Color.White;
            this.btnSelection.InnerBorderColor = System.Drawing.Color.Black;
            this.btnSelection.Location = new System.Drawing.Point(393, 4);
            this.btnSelection.Name = "btnSelection";
            this.btnSelection.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnSelection.OuterBorderColor = System.Drawing.Color.White;
            this.btnSelection.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnSelection.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnSelection.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnSelection.Size = new System.Drawing.Size(96, 28);
            this.btnSelection.TabIndex = 5;
            this.btnSelection.Text = "Select";
            this.btnSelection.UseVisualStyleBackColor = false;
            this.btnSelection.Click += new System.EventHandler(this.btnSelection_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DropDownColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.HasDropDown = false;
            this.btnCancel.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnCancel.HotShineColor = System.Drawing.Color.White;
            this.btnCancel.InnerBorderColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(492, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnCancel.OuterBorderColor = System.Drawing.Color.White;
            this.btnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnCancel.Size = new System.Drawing.Size(96, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // clmChannelID
            // 
		    this.clmChannelID.HeaderText = "Channel ID";
            this.clmChannelID.Name = "clmChannelID";
            this.clmChannelID.ReadOnly = true;
          



            this.clmDefaultLabel.HeaderText = "Custom Label";
            this.clmDefaultLabel.Name = "clmDefaultLabel";
            this.clmDefaultLabel.ReadOnly = true;


            this.dataGridViewTextBoxColumn3.HeaderText = "Sample Value ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 120;


            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "IED Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 180;

            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "LD Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            this.dataGridViewTextBoxColumn2.Width = 170;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "MAC Address";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            this.dataGridViewTextBoxColumn5.Width = 120;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Dest.MAC Address";
            this.dataGridViewTextBoxColumn4.MaxInputLength = 100;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 150;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Sample Length";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            this.dataGridViewTextBoxColumn6.Width = 160;
            // 
            // clmDataType
            // 
            this.clmDataType.HeaderText = "Data Type";
            this.clmDataType.Name = "clmDataType";
            this.clmDataType.ReadOnly = true;
            this.clmDataType.Width = 130;
            // 
            // frmSelectSVDataItem
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 480);
            this.Controls.Add(this.svSplitContainer);
             this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSelectSVDataItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select SV Data Item";
            this.svSplitContainer.Panel1.ResumeLayout(false);
            this.svSplitContainer.Panel2.ResumeLayout(false);
            this.svSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GrdDataItem)).EndInit();
            this.tblLayoutPanelSV.ResumeLayout(false);
            this.tblLayoutPanelSV.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private SplitContainer svSplitContainer;
        private CustomGrid GrdDataItem;
        private DataGridViewTextBoxColumn clmChannelID;
        private DataGridViewTextBoxColumn clmDefaultLabel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn clmDataType;
        private GradientTableLayoutPanel tblLayoutPanelSV;
        private GlassButton btnSelection;
        private GlassButton btnCancel;
        private Label lblTitle;
        private ListBox listBoxMacAdd;
        private System.Windows.Forms.Panel panelSV;
        private Label lblSVRate;
        private ListBox listBoxSVRate;
        private System.Windows.Forms.Panel panel1;
        private Label lblDtSetLgth;
    }
}
