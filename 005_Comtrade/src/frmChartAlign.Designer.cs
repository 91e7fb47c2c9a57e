using Obsaro;
using System.Windows.Forms;

namespace Comtrade
{
    partial class frmChartAlign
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
        void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.lblBaseChrt = new Label();
            this.lblBaseChrtMarker = new Label();
            this.comboBxBaseChrt = new ComboBox();
            this.comboBxBaseMrkr = new ComboBox();
            this.dataGridViewChrtSel = new DataGridView();
            this.clmnChrtName = new DataGridViewTextBoxColumn();
            this.clmnSelect = new DataGridViewCheckBoxColumn();
            this.clmnMarkerSelct = new DataGridViewComboBoxColumn();
            this.lblChrts = new Label();
            this.glassBtnApply = new GlassButton();
            this.glassBtnCancel = new GlassButton();
            this.chckBoxSelect = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChrtSel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBaseChrt
            // 
            this.lblBaseChrt.AutoSize = true;
            this.lblBaseChrt.BackColor = System.Drawing.Color.Transparent;
            this.lblBaseChrt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblBaseChrt.Location = new System.Drawing.Point(12, 9);
            this.lblBaseChrt.Name = "lblBaseChrt";
            this.lblBaseChrt.Size = new System.Drawing.Size(100, 13);
            this.lblBaseChrt.TabIndex = 0;
            this.lblBaseChrt.Text = "Reference Chart";
            // 
            // lblBaseChrtMarker
            // 
            this.lblBaseChrtMarker.AutoSize = true;
            this.lblBaseChrtMarker.BackColor = System.Drawing.Color.Transparent;
            this.lblBaseChrtMarker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblBaseChrtMarker.Location = new System.Drawing.Point(181, 9);
            this.lblBaseChrtMarker.Name = "lblBaseChrtMarker";
            this.lblBaseChrtMarker.Size = new System.Drawing.Size(109, 13);
            this.lblBaseChrtMarker.TabIndex = 1;
            this.lblBaseChrtMarker.Text = "Reference Marker";
            // 
            // comboBxBaseChrt
            // 
            this.comboBxBaseChrt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBxBaseChrt.FormattingEnabled = true;
            this.comboBxBaseChrt.Location = new System.Drawing.Point(15, 25);
            this.comboBxBaseChrt.Name = "comboBxBaseChrt";
            this.comboBxBaseChrt.Size = new System.Drawing.Size(121, 21);
            this.comboBxBaseChrt.TabIndex = 2;
            this.comboBxBaseChrt.SelectedIndexChanged += new System.EventHandler(this.comboBxBaseChrt_SelectedIndexChanged);
            // 
            // comboBxBaseMrkr
            // 
            this.comboBxBaseMrkr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBxBaseMrkr.FormattingEnabled = true;
            this.comboBxBaseMrkr.Location = new System.Drawing.Point(184, 25);
            this.comboBxBaseMrkr.Name = "comboBxBaseMrkr";
            this.comboBxBaseMrkr.Size = new System.Drawing.Size(124, 21);
            this.comboBxBaseMrkr.TabIndex = 3;
            this.comboBxBaseMrkr.SelectedIndexChanged += new System.EventHandler(this.comboBxBaseMrkr_SelectedIndexChanged);
            // 
            // dataGridViewChrtSel
            // 
            this.dataGridViewChrtSel.AllowUserToAddRows = false;
            this.dataGridViewChrtSel.AllowUserToDeleteRows = false;
            this.dataGridViewChrtSel.AllowUserToResizeColumns = false;
            this.dataGridViewChrtSel.AllowUserToResizeRows = false;
            this.dataGridViewChrtSel.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridViewChrtSel.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewChrtSel.ColumnHeadersHeight = 20;
            this.dataGridViewChrtSel.Columns.AddRange(new DataGridViewColumn[] {
            this.clmnChrtName,
            this.clmnSelect,
            this.clmnMarkerSelct});
            this.dataGridViewChrtSel.EnableHeadersVisualStyles = false;
            this.dataGridViewChrtSel.Location = new System.Drawing.Point(15, 70);
            this.dataGridViewChrtSel.Name = "dataGridViewChrtSel";
            this.dataGridViewChrtSel.RowHeadersVisible = false;
            this.dataGridViewChrtSel.Size = new System.Drawing.Size(293, 233);
            this.dataGridViewChrtSel.TabIndex = 4;
            this.dataGridViewChrtSel.CellClick += new DataGridViewCellEventHandler(this.dataGridViewChrtSel_CellClick);
            // 
            // clmnChrtName
            // 
            this.clmnChrtName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.clmnChrtName.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmnChrtName.HeaderText = "Chart";
            this.clmnChrtName.Name = "clmnChrtName";
            this.clmnChrtName.ReadOnly = true;
            this.clmnChrtName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmnSelect
            // 
            this.clmnSelect.HeaderText = "Select";
            this.clmnSelect.Name = "clmnSelect";
            this.clmnSelect.Width = 60;
            // 
            // clmnMarkerSelct
            // 
            this.clmnMarkerSelct.HeaderText = "Marker";
            this.clmnMarkerSelct.Name = "clmnMarkerSelct";
            this.clmnMarkerSelct.Width = 120;
            // 
            // lblChrts
            // 
            this.lblChrts.AutoSize = true;
            this.lblChrts.BackColor = System.Drawing.Color.Transparent;
            this.lblChrts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblChrts.Location = new System.Drawing.Point(12, 54);
            this.lblChrts.Name = "lblChrts";
            this.lblChrts.Size = new System.Drawing.Size(90, 13);
            this.lblChrts.TabIndex = 5;
            this.lblChrts.Text = "Charts to Align";
            // 
            // glassBtnApply
            // 
            this.glassBtnApply.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnApply.DropDownColor = System.Drawing.Color.Black;
            this.glassBtnApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.glassBtnApply.HasDropDown = false;
            this.glassBtnApply.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.glassBtnApply.HotShineColor = System.Drawing.Color.White;
            this.glassBtnApply.InnerBorderColor = System.Drawing.Color.Black;
            this.glassBtnApply.Location = new System.Drawing.Point(162, 309);
            this.glassBtnApply.Name = "glassBtnApply";
            this.glassBtnApply.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.glassBtnApply.OuterBorderColor = System.Drawing.Color.White;
            this.glassBtnApply.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.glassBtnApply.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.glassBtnApply.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.glassBtnApply.Size = new System.Drawing.Size(75, 26);
            this.glassBtnApply.TabIndex = 6;
            this.glassBtnApply.Text = "Apply";
            this.glassBtnApply.UseVisualStyleBackColor = true;
            this.glassBtnApply.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // glassBtnCancel
            // 
            this.glassBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnCancel.DropDownColor = System.Drawing.Color.Black;
            this.glassBtnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.glassBtnCancel.HasDropDown = false;
            this.glassBtnCancel.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.glassBtnCancel.HotShineColor = System.Drawing.Color.White;
            this.glassBtnCancel.InnerBorderColor = System.Drawing.Color.Black;
            this.glassBtnCancel.Location = new System.Drawing.Point(238, 309);
            this.glassBtnCancel.Name = "glassBtnCancel";
            this.glassBtnCancel.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.glassBtnCancel.OuterBorderColor = System.Drawing.Color.White;
            this.glassBtnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.glassBtnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.glassBtnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.glassBtnCancel.Size = new System.Drawing.Size(75, 26);
            this.glassBtnCancel.TabIndex = 7;
            this.glassBtnCancel.Text = "Cancel";
            this.glassBtnCancel.UseVisualStyleBackColor = true;
            this.glassBtnCancel.Click += new System.EventHandler(this.glassBtnCancel_Click);
            // 
            // chckBoxSelect
            // 
            this.chckBoxSelect.AutoSize = true;
            this.chckBoxSelect.BackColor = System.Drawing.Color.Transparent;
            this.chckBoxSelect.Location = new System.Drawing.Point(238, 50);
            this.chckBoxSelect.Name = "chckBoxSelect";
            this.chckBoxSelect.Size = new System.Drawing.Size(70, 17);
            this.chckBoxSelect.TabIndex = 8;
            this.chckBoxSelect.Text = "Select All";
            this.chckBoxSelect.UseVisualStyleBackColor = false;
            this.chckBoxSelect.CheckedChanged += new System.EventHandler(this.chckBoxSelect_CheckedChanged);
            // 
            // frmChartAlign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(320, 339);
            this.Controls.Add(this.chckBoxSelect);
            this.Controls.Add(this.glassBtnCancel);
            this.Controls.Add(this.glassBtnApply);
            this.Controls.Add(this.lblChrts);
            this.Controls.Add(this.dataGridViewChrtSel);
            this.Controls.Add(this.comboBxBaseMrkr);
            this.Controls.Add(this.comboBxBaseChrt);
            this.Controls.Add(this.lblBaseChrtMarker);
            this.Controls.Add(this.lblBaseChrt);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChartAlign";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Paint += new PaintEventHandler(this.frmChartAlign_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChrtSel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblBaseChrt;
        private Label lblBaseChrtMarker;
        private ComboBox comboBxBaseChrt;
        private ComboBox comboBxBaseMrkr;
        private DataGridView dataGridViewChrtSel;
        private Label lblChrts;
        private GlassButton glassBtnApply;
        private GlassButton glassBtnCancel;
        private DataGridViewTextBoxColumn clmnChrtName;
        private DataGridViewCheckBoxColumn clmnSelect;
        private DataGridViewComboBoxColumn clmnMarkerSelct;
        private CheckBox chckBoxSelect;
    }
}
