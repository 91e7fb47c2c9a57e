namespace Obsaro
{
    partial class frmFileBrowser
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
            this.lstFiles = new Obsaro.CustomListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.trvFolderExp = new Obsaro.DirectoryTree();
            this.tblLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tblLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstFiles
            // 
            this.lstFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstFiles.ColumnHeaderLineColor = System.Drawing.Color.DarkGray;
            this.lstFiles.ColumnHeaderTextColor = System.Drawing.Color.AliceBlue;
            this.lstFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9});
            this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFiles.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lstFiles.FullRowSelect = true;
            this.lstFiles.GridLines = true;
            this.lstFiles.HeaderColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.lstFiles.HeaderColorTop = System.Drawing.Color.AliceBlue;
            this.lstFiles.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstFiles.ImageColIndex = 0;
            this.lstFiles.IsDisplayImage = true;
            this.lstFiles.ItemFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstFiles.ItemHeight = 12;
            this.lstFiles.Location = new System.Drawing.Point(240, 0);
            this.lstFiles.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.OwnerDraw = true;
            this.lstFiles.Size = new System.Drawing.Size(548, 395);
            this.lstFiles.TabIndex = 26;
            this.lstFiles.UseCompatibleStateImageBehavior = false;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
            this.lstFiles.DoubleClick += new System.EventHandler(this.lstFiles_DoubleClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "File";
            this.columnHeader5.Width = 200;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Size";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "File extension";
            this.columnHeader7.Width = 90;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Path";
            this.columnHeader8.Width = 300;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Date modified";
            this.columnHeader9.Width = 120;
            // 
            // trvFolderExp
            // 
            this.trvFolderExp.BackColor = System.Drawing.Color.AliceBlue;
            this.trvFolderExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvFolderExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trvFolderExp.ItemHeight = 20;
            this.trvFolderExp.Location = new System.Drawing.Point(0, 1);
            this.trvFolderExp.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            this.trvFolderExp.Name = "trvFolderExp";
            this.trvFolderExp.Size = new System.Drawing.Size(234, 394);
            this.trvFolderExp.TabIndex = 1;
            this.trvFolderExp.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvFolderExp_AfterSelect);
            // 
            // tblLayoutPanel
            // 
            this.tblLayoutPanel.ColumnCount = 2;
            this.tblLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tblLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tblLayoutPanel.Controls.Add(this.trvFolderExp, 0, 0);
            this.tblLayoutPanel.Controls.Add(this.lstFiles, 1, 0);
            this.tblLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPanel.Name = "tblLayoutPanel";
            this.tblLayoutPanel.RowCount = 1;
            this.tblLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPanel.Size = new System.Drawing.Size(791, 398);
            this.tblLayoutPanel.TabIndex = 27;
            // 
            // frmFileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 398);
            this.Controls.Add(this.tblLayoutPanel);
            this.Name = "frmFileBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Browser";
            this.Load += new System.EventHandler(this.frmFileBrowser_Load);
            this.tblLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private CustomListView lstFiles;
        private DirectoryTree trvFolderExp;
        private System.Windows.Forms.TableLayoutPanel tblLayoutPanel;

    }
}
