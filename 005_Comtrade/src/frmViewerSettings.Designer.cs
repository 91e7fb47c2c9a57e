using Obsaro;

namespace Comtrade
{
    partial class frmViewerSettings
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.datGridViewMarkerSettng = new System.Windows.Forms.DataGridView();
            this.clmnMarker = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnMarkerVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnMarkerColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnCloseBtn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.glassBtnCancel = new Obsaro.GlassButton();
            this.glassBtnOk = new Obsaro.GlassButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMarker = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.datGridViewMarkerSettng)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // datGridViewMarkerSettng
            // 
            this.datGridViewMarkerSettng.AllowUserToAddRows = false;
            this.datGridViewMarkerSettng.AllowUserToDeleteRows = false;
            this.datGridViewMarkerSettng.AllowUserToResizeColumns = false;
            this.datGridViewMarkerSettng.AllowUserToResizeRows = false;
            this.datGridViewMarkerSettng.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGridViewMarkerSettng.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.datGridViewMarkerSettng.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datGridViewMarkerSettng.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnMarker,
            this.clmnMarkerVal,
            this.clmnMarkerColor,
            this.clmnCloseBtn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.datGridViewMarkerSettng.DefaultCellStyle = dataGridViewCellStyle2;
            this.datGridViewMarkerSettng.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datGridViewMarkerSettng.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.datGridViewMarkerSettng.EnableHeadersVisualStyles = false;
            this.datGridViewMarkerSettng.GridColor = System.Drawing.Color.Silver;
            this.datGridViewMarkerSettng.Location = new System.Drawing.Point(0, 25);
            this.datGridViewMarkerSettng.MultiSelect = false;
            this.datGridViewMarkerSettng.Name = "datGridViewMarkerSettng";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.datGridViewMarkerSettng.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.datGridViewMarkerSettng.RowHeadersVisible = false;
            this.datGridViewMarkerSettng.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.datGridViewMarkerSettng.Size = new System.Drawing.Size(305, 316);
            this.datGridViewMarkerSettng.TabIndex = 0;
            this.datGridViewMarkerSettng.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datGridViewMarkerSettng_CellClick);
            // 
            // clmnMarker
            // 
            this.clmnMarker.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmnMarker.HeaderText = "Marker";
            this.clmnMarker.Name = "clmnMarker";
            this.clmnMarker.ReadOnly = true;
            this.clmnMarker.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmnMarkerVal
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmnMarkerVal.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmnMarkerVal.HeaderText = "Time Value";
            this.clmnMarkerVal.Name = "clmnMarkerVal";
            this.clmnMarkerVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmnMarkerVal.Width = 70;
            // 
            // clmnMarkerColor
            // 
            this.clmnMarkerColor.HeaderText = "Color";
            this.clmnMarkerColor.Name = "clmnMarkerColor";
            this.clmnMarkerColor.ReadOnly = true;
            this.clmnMarkerColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmnMarkerColor.Width = 60;
            // 
            // clmnCloseBtn
            // 
            this.clmnCloseBtn.HeaderText = "Delete";
            this.clmnCloseBtn.Name = "clmnCloseBtn";
            this.clmnCloseBtn.ReadOnly = true;
            this.clmnCloseBtn.Width = 50;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.glassBtnCancel);
            this.panel1.Controls.Add(this.glassBtnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 312);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(305, 29);
            this.panel1.TabIndex = 1;
            // 
            // glassBtnCancel
            // 
            this.glassBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnCancel.DropDownColor = System.Drawing.Color.Black;
            this.glassBtnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glassBtnCancel.HasDropDown = false;
            this.glassBtnCancel.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.glassBtnCancel.HotShineColor = System.Drawing.Color.White;
            this.glassBtnCancel.InnerBorderColor = System.Drawing.Color.Black;
            this.glassBtnCancel.Location = new System.Drawing.Point(223, 2);
            this.glassBtnCancel.Name = "glassBtnCancel";
            this.glassBtnCancel.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.glassBtnCancel.OuterBorderColor = System.Drawing.Color.White;
            this.glassBtnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.glassBtnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.glassBtnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.glassBtnCancel.Size = new System.Drawing.Size(75, 26);
            this.glassBtnCancel.TabIndex = 4;
            this.glassBtnCancel.Text = "Cancel";
            this.glassBtnCancel.UseVisualStyleBackColor = true;
            this.glassBtnCancel.Click += new System.EventHandler(this.glassBtnCancel_Click);
            // 
            // glassBtnOk
            // 
            this.glassBtnOk.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnOk.DropDownColor = System.Drawing.Color.Black;
            this.glassBtnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glassBtnOk.HasDropDown = false;
            this.glassBtnOk.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.glassBtnOk.HotShineColor = System.Drawing.Color.White;
            this.glassBtnOk.InnerBorderColor = System.Drawing.Color.Black;
            this.glassBtnOk.Location = new System.Drawing.Point(147, 2);
            this.glassBtnOk.Name = "glassBtnOk";
            this.glassBtnOk.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.glassBtnOk.OuterBorderColor = System.Drawing.Color.White;
            this.glassBtnOk.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.glassBtnOk.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.glassBtnOk.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.glassBtnOk.Size = new System.Drawing.Size(75, 26);
            this.glassBtnOk.TabIndex = 0;
            this.glassBtnOk.Text = "Apply";
            this.glassBtnOk.UseVisualStyleBackColor = true;
            this.glassBtnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblMarker);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(305, 25);
            this.panel2.TabIndex = 2;
            // 
            // lblMarker
            // 
            this.lblMarker.AutoSize = true;
            this.lblMarker.BackColor = System.Drawing.Color.Transparent;
            this.lblMarker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMarker.Location = new System.Drawing.Point(3, 7);
            this.lblMarker.Name = "lblMarker";
            this.lblMarker.Size = new System.Drawing.Size(72, 13);
            this.lblMarker.TabIndex = 0;
            this.lblMarker.Text = "Edit Marker";
            // 
            // frmViewerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(305, 341);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.datGridViewMarkerSettng);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmViewerSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmViewerSettings_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.datGridViewMarkerSettng)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView datGridViewMarkerSettng;
        private System.Windows.Forms.Panel panel1;
        private GlassButton glassBtnOk;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMarker;
        private GlassButton glassBtnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnMarker;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnMarkerVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnMarkerColor;
        private System.Windows.Forms.DataGridViewButtonColumn clmnCloseBtn;
    }
}
