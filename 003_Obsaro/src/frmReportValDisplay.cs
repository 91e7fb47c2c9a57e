/*
 * Shows live report data for the report control blocks held in GlobalVariables: a grid lists each
 * block whose dataset has an item flagged for live display, and a tree list below shows the
 * dataset items of a block. StartStopRptProcessThread runs ProcessStart on its own thread. That
 * loop takes ReportStruct entries from the shared queue, writes a new header and parsed values
 * into the matching blocks, then uses Invoke to move onto the UI thread and update the matching
 * grid row and tree. Tree nodes are kept in _dicLeafTreeNodeMapping by leaf path, so
 * ReportValueUpdated can rewrite one value without rebuilding the tree. FillReports has to run
 * before ReportHeaderUpdated, because it records the row index that ReportHeaderUpdated writes to;
 * ClearRuntimeDisplayGrid resets those indexes to -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Resources;
using System.Linq;

namespace Obsaro
{
	/// <summary>
	/// Window for live report values; the UI-thread handlers and the scan thread share the grid,
	/// the tree and the leaf map, so any control access from the scan thread goes through Invoke.
	/// </summary>
	public class frmReportValDisplay : System.Windows.Forms.Form
	{
        public string sIEDName = "";

        #region form_Designer_Generated
        /// <summary>
        /// Disposes the designer container, which owns both image lists and both timers, before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private ImageList imageList2;

		/// <summary>
		/// Builds a horizontal split: the top panel stacks the processing banner, the report grid
		/// and the owner-drawn list, and the bottom panel holds the dataset label and the tree
		/// list. The grid columns are added in a fixed order, and that order gives cell indexes 0
		/// to 8 used by FillReports, ReportHeaderUpdated and ProcessStart.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportValDisplay));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            Obsaro.TreeListColumn treeListColumn1 = new Obsaro.TreeListColumn();
            Obsaro.TreeListColumn treeListColumn2 = new Obsaro.TreeListColumn();
            Obsaro.TreeListColumn treeListColumn3 = new Obsaro.TreeListColumn();
            Obsaro.TreeListColumn treeListColumn4 = new Obsaro.TreeListColumn();
            Obsaro.MergeColumn mergeColumn1 = new Obsaro.MergeColumn();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblProcessing = new System.Windows.Forms.Label();
            this.grdRptWindow = new Obsaro.CustomGrid();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lstRptLiveData = new Obsaro.CustomListView();
            this.rptID = new System.Windows.Forms.ColumnHeader();
            this.rptBlkRef = new System.Windows.Forms.ColumnHeader();
            this.rcbBuffred = new System.Windows.Forms.ColumnHeader();
            this.datasetRef = new System.Windows.Forms.ColumnHeader();
            this.bfrTime = new System.Windows.Forms.ColumnHeader();
            this.IngPd = new System.Windows.Forms.ColumnHeader();
            this.OptFlds = new System.Windows.Forms.ColumnHeader();
            this.SqNum = new System.Windows.Forms.ColumnHeader();
            this.BufOvfl = new System.Windows.Forms.ColumnHeader();
            this.EntryID = new System.Windows.Forms.ColumnHeader();
            this.ConfRev = new System.Windows.Forms.ColumnHeader();
            this.Reason = new System.Windows.Forms.ColumnHeader();
            this.tlstvDataItems = new Obsaro.TreelistVew();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label6 = new Label();
            this.procTimer = new System.Windows.Forms.Timer(this.components);
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRptWindow)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "LD BASIC 2.png");
            this.imageList2.Images.SetKeyName(1, "IED1.png");
            this.imageList2.Images.SetKeyName(2, "LD BASIC 24.png");
            this.imageList2.Images.SetKeyName(3, "IED2.png");
            this.imageList2.Images.SetKeyName(4, "IED3.png");
            this.imageList2.Images.SetKeyName(5, "DS.png");
            this.imageList2.Images.SetKeyName(6, "DS4.png");
            this.imageList2.Images.SetKeyName(7, "LD BASIC 244.png");
            this.imageList2.Images.SetKeyName(8, "1273741634_node-select-all.png");
            this.imageList2.Images.SetKeyName(9, "1273741601_node-select-previous.png");
            this.imageList2.Images.SetKeyName(10, "1273741707_node-insert.png");
            this.imageList2.Images.SetKeyName(11, "DS_blue1.png");
            this.imageList2.Images.SetKeyName(12, "BRCB_blue1.png");
            this.imageList2.Images.SetKeyName(13, "URCB_blue1.png");
            this.imageList2.Images.SetKeyName(14, "DO_blue.png");
            this.imageList2.Images.SetKeyName(15, "FC_char.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblProcessing);
            this.splitContainer1.Panel1.Controls.Add(this.grdRptWindow);
            this.splitContainer1.Panel1.Controls.Add(this.lstRptLiveData);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.tlstvDataItems);
            this.splitContainer1.Panel2.Controls.Add(this.label6);
            this.splitContainer1.Size = new System.Drawing.Size(1286, 533);
            this.splitContainer1.SplitterDistance = 270;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 44;
            // 
            // lblProcessing
            // 
            this.lblProcessing.AutoSize = true;
            this.lblProcessing.BackColor = System.Drawing.Color.AliceBlue;
            this.lblProcessing.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessing.ForeColor = System.Drawing.Color.Maroon;
            this.lblProcessing.Location = new System.Drawing.Point(487, 178);
            this.lblProcessing.Name = "lblProcessing";
            this.lblProcessing.Size = new System.Drawing.Size(211, 37);
            this.lblProcessing.TabIndex = 45;
            this.lblProcessing.Text = "Processing ...";
            this.lblProcessing.Visible = false;
            // 
            // grdRptWindow
            // 
            this.grdRptWindow.AllowUserToAddRows = false;
            this.grdRptWindow.AllowUserToDeleteRows = false;
            this.grdRptWindow.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdRptWindow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdRptWindow.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdRptWindow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdRptWindow.ColumnHeaderLineColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdRptWindow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdRptWindow.ColumnHeadersHeight = 32;
            this.grdRptWindow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdRptWindow.ColumnHeaderTextColor = System.Drawing.Color.White;
            this.grdRptWindow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column8,
            this.Column1,
            this.Column2,
            this.Column6,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdRptWindow.DefaultCellStyle = dataGridViewCellStyle3;
            this.grdRptWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRptWindow.EnableHeadersVisualStyles = false;
            this.grdRptWindow.GridColor = System.Drawing.Color.Gray;
            this.grdRptWindow.GridHeaderColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224)))));
            this.grdRptWindow.GridHeaderColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(209)))), ((int)(((byte)(178)))));
            this.grdRptWindow.Location = new System.Drawing.Point(0, 0);
            this.grdRptWindow.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.grdRptWindow.MultiSelect = false;
            this.grdRptWindow.Name = "grdRptWindow";
            this.grdRptWindow.ReadOnly = true;
            this.grdRptWindow.RowHeadersVisible = false;
            this.grdRptWindow.RowTemplate.Height = 18;
            this.grdRptWindow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdRptWindow.Size = new System.Drawing.Size(1286, 270);
            this.grdRptWindow.TabIndex = 44;
            this.grdRptWindow.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdRptWindow_CellClick);
            this.grdRptWindow.SelectionChanged += new System.EventHandler(this.grdRptWindow_SelectionChanged);
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Report ID";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 260;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Report Control Block Reference";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 200;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Buffered";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Dataset Reference";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 160;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Sequence Number";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 150;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Buffer Over Flow";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 120;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "Entry ID";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 110;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Configuration Revision";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 150;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "Reason";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 120;
            // 
            // lstRptLiveData
            // 
            this.lstRptLiveData.BackColor = System.Drawing.Color.White;
            this.lstRptLiveData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstRptLiveData.ColumnHeaderLineColor = System.Drawing.Color.DarkGray;
            this.lstRptLiveData.ColumnHeaderTextColor = System.Drawing.Color.AliceBlue;
            this.lstRptLiveData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.rptID,
            this.rptBlkRef,
            this.rcbBuffred,
            this.datasetRef,
            this.bfrTime,
            this.IngPd,
            this.OptFlds,
            this.SqNum,
            this.BufOvfl,
            this.EntryID,
            this.ConfRev,
            this.Reason});
            this.lstRptLiveData.Font = new System.Drawing.Font("Verdana", 12F);
            this.lstRptLiveData.FullRowSelect = true;
            this.lstRptLiveData.GridLines = true;
            listViewGroup1.Header = "ListViewGroup";
            listViewGroup1.Name = "listViewGroup1";
            listViewGroup2.Header = "ListViewGroup";
            listViewGroup2.Name = "listViewGroup2";
            this.lstRptLiveData.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lstRptLiveData.HeaderColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224)))));
            this.lstRptLiveData.HeaderColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(209)))), ((int)(((byte)(178)))));
            this.lstRptLiveData.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstRptLiveData.ImageColIndex = 0;
            this.lstRptLiveData.IsDisplayImage = true;
            this.lstRptLiveData.ItemFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstRptLiveData.ItemHeight = 12;
            this.lstRptLiveData.Location = new System.Drawing.Point(0, 0);
            this.lstRptLiveData.Margin = new System.Windows.Forms.Padding(0);
            this.lstRptLiveData.MultiSelect = false;
            this.lstRptLiveData.Name = "lstRptLiveData";
            this.lstRptLiveData.OwnerDraw = true;
            this.lstRptLiveData.ShowGroups = false;
            this.lstRptLiveData.Size = new System.Drawing.Size(1286, 264);
            this.lstRptLiveData.TabIndex = 43;
            this.lstRptLiveData.UseCompatibleStateImageBehavior = false;
            this.lstRptLiveData.View = System.Windows.Forms.View.Details;
            this.lstRptLiveData.SelectedIndexChanged += new System.EventHandler(this.lstRptLiveData_SelectedIndexChanged);
            // 
            // rptID
            // 
            this.rptID.Text = "Rpt ID";
            this.rptID.Width = 80;
            // 
            // rptBlkRef
            // 
            this.rptBlkRef.Text = "Report block Ref";
            this.rptBlkRef.Width = 120;
            // 
            // rcbBuffred
            // 
            this.rcbBuffred.Text = "Buffered";
            this.rcbBuffred.Width = 87;
            // 
            // datasetRef
            // 
            this.datasetRef.Text = "Dataset Ref";
            this.datasetRef.Width = 120;
            // 
            // bfrTime
            // 
            this.bfrTime.Text = "Buffer time";
            this.bfrTime.Width = 118;
            // 
            // IngPd
            // 
            this.IngPd.Text = "IngPd";
            this.IngPd.Width = 80;
            // 
            // OptFlds
            // 
            this.OptFlds.Text = "OptFlds";
            this.OptFlds.Width = 80;
            // 
            // SqNum
            // 
            this.SqNum.Text = "SqNum";
            this.SqNum.Width = 78;
            // 
            // BufOvfl
            // 
            this.BufOvfl.Text = "BufOvfl";
            this.BufOvfl.Width = 75;
            // 
            // EntryID
            // 
            this.EntryID.Text = "Entry ID";
            this.EntryID.Width = 88;
            // 
            // ConfRev
            // 
            this.ConfRev.Text = "ConfigRev";
            this.ConfRev.Width = 100;
            // 
            // Reason
            // 
            this.Reason.Text = "Reason";
            this.Reason.Width = 100;
            // 
            // tlstvDataItems
            // 
            this.tlstvDataItems.BackColor = System.Drawing.Color.AliceBlue;
            treeListColumn1.BackColor = System.Drawing.Color.White;
            treeListColumn1.ColumnType = Obsaro.TreeListColumn.TreeListColumnType.Static;
            treeListColumn1.ColVisible = true;
            treeListColumn1.DefaultText = "";
            treeListColumn1.DropDownValues = null;
            treeListColumn1.EnableSorting = false;
            treeListColumn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            treeListColumn1.ForeColor = System.Drawing.Color.Black;
            treeListColumn1.HeaderHAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeListColumn1.HeaderText = "";
            treeListColumn1.Name = "NodeColumn";
            treeListColumn1.SortingOrder = Obsaro.TreeListColumn.SortOrder.None;
            treeListColumn1.TextHAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeListColumn1.Width = 300;
            treeListColumn2.BackColor = System.Drawing.Color.White;
            treeListColumn2.ColumnType = Obsaro.TreeListColumn.TreeListColumnType.Static;
            treeListColumn2.ColVisible = false;
            treeListColumn2.DefaultText = "";
            treeListColumn2.DropDownValues = null;
            treeListColumn2.EnableSorting = false;
            treeListColumn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            treeListColumn2.ForeColor = System.Drawing.Color.Black;
            treeListColumn2.HeaderHAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeListColumn2.HeaderText = "Data type";
            treeListColumn2.Name = "DatatypeCol";
            treeListColumn2.SortingOrder = Obsaro.TreeListColumn.SortOrder.None;
            treeListColumn2.TextHAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeListColumn2.Width = 220;
            treeListColumn3.BackColor = System.Drawing.Color.White;
            treeListColumn3.ColumnType = Obsaro.TreeListColumn.TreeListColumnType.Static;
            treeListColumn3.ColVisible = false;
            treeListColumn3.DefaultText = "";
            treeListColumn3.DropDownValues = null;
            treeListColumn3.EnableSorting = false;
            treeListColumn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            treeListColumn3.ForeColor = System.Drawing.Color.Black;
            treeListColumn3.HeaderHAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeListColumn3.HeaderText = "Custom Label";
            treeListColumn3.Name = "DefaultLabelCol";
            treeListColumn3.SortingOrder = Obsaro.TreeListColumn.SortOrder.None;
            treeListColumn3.TextHAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeListColumn3.Width = 220;
            treeListColumn4.BackColor = System.Drawing.Color.White;
            treeListColumn4.ColumnType = Obsaro.TreeListColumn.TreeListColumnType.Static;
            treeListColumn4.ColVisible = false;
            treeListColumn4.DefaultText = "";
            treeListColumn4.DropDownValues = null;
            treeListColumn4.EnableSorting = false;
            treeListColumn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            treeListColumn4.ForeColor = System.Drawing.Color.Black;
            treeListColumn4.HeaderHAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeListColumn4.HeaderText = "Value";
            treeListColumn4.Name = "DefaultValueCol";
            treeListColumn4.SortingOrder = Obsaro.TreeListColumn.SortOrder.None;
            treeListColumn4.TextHAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeListColumn4.Width = 600;
            this.tlstvDataItems.Columns.Add(treeListColumn1);
            this.tlstvDataItems.Columns.Add(treeListColumn2);
            this.tlstvDataItems.Columns.Add(treeListColumn3);
            this.tlstvDataItems.Columns.Add(treeListColumn4);
            this.tlstvDataItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlstvDataItems.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tlstvDataItems.HeaderFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(209)))), ((int)(((byte)(178)))));
            this.tlstvDataItems.HeaderHeight = 32;
            this.tlstvDataItems.HeaderSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224)))));
            this.tlstvDataItems.IconList = this.imageList1;
            this.tlstvDataItems.ImageIndex = 2;
            this.tlstvDataItems.Location = new System.Drawing.Point(0, 20);
            this.tlstvDataItems.Margin = new System.Windows.Forms.Padding(2);
            mergeColumn1.EndIndex = 8;
            mergeColumn1.StartIndex = 5;
            mergeColumn1.Text = "I/O Usage";
            this.tlstvDataItems.MergeColumns.Add(mergeColumn1);
            this.tlstvDataItems.Name = "tlstvDataItems";
            this.tlstvDataItems.SelectedColIndex = 0;
            this.tlstvDataItems.SelectedNode = null;
            this.tlstvDataItems.SelectedNodeFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(209)))), ((int)(((byte)(178)))));
            this.tlstvDataItems.SelectedNodeSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224)))));
            this.tlstvDataItems.Size = new System.Drawing.Size(1286, 238);
            this.tlstvDataItems.TabIndex = 5;
            this.tlstvDataItems.Text = "treelistVew1";
            this.tlstvDataItems.TextBoxEndEdit += new Obsaro.TreelistVew.delTextBoxEndEdit(this.tlstvDataItems_TextBoxEndEdit);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "DOon.png");
            this.imageList1.Images.SetKeyName(1, "Qon.png");
            this.imageList1.Images.SetKeyName(2, "tOn.png");
            this.imageList1.Images.SetKeyName(3, "Son.png");
            this.imageList1.Images.SetKeyName(4, "bon.png");
            this.imageList1.Images.SetKeyName(5, "EOn.png");
            this.imageList1.Images.SetKeyName(6, "fOn.png");
            this.imageList1.Images.SetKeyName(7, "iOn.png");
            this.imageList1.Images.SetKeyName(8, "OctOn.png");
            this.imageList1.Images.SetKeyName(9, "CheckOn.png");
            this.imageList1.Images.SetKeyName(10, "StructOn.png");
            this.imageList1.Images.SetKeyName(11, "fOn.png");
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.GradientAngle = 90F;
            this.label6.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label6.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1286, 20);
            this.label6.TabIndex = 4;
            this.label6.Text = "Dataset items";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // procTimer
            // 
            this.procTimer.Interval = 500;
            this.procTimer.Tick += new System.EventHandler(this.procTimer_Tick);
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 3000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // frmReportValDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1286, 533);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmReportValDisplay";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IED Details";
            this.Load += new System.EventHandler(this.frmIEDDetails_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRptWindow)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
        /// <summary>
        /// Owner-drawn detail list; its selection handler reads an RCB_INFO from the selected
        /// item's Tag and loads that dataset into the tree.
        /// </summary>
        private CustomListView lstRptLiveData;
        private ColumnHeader rptID;
        private ColumnHeader rptBlkRef;
        private ColumnHeader rcbBuffred;
        private ColumnHeader datasetRef;
        private ColumnHeader bfrTime;
        private ColumnHeader IngPd;
        private ColumnHeader OptFlds;
        private ColumnHeader SqNum;
        private ColumnHeader BufOvfl;
        private ColumnHeader EntryID;
        private ColumnHeader ConfRev;
        private ColumnHeader Reason;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Tree of dataset items; column 3 holds the value text that ReportValueUpdated writes, and
        /// the designer creates columns 1 to 3 with ColVisible false.
        /// </summary>
        private TreelistVew tlstvDataItems;
        /// <summary>
        /// Maps a leaf's full path to the tree node that shows it. It is cleared just before every
        /// tree rebuild and then passed to DisplayDatasetItemInTreeListView with the tree, so its
        /// entries only refer to the dataset shown now.
        /// </summary>
        private Dictionary<string, TreeListNode> _dicLeafTreeNodeMapping = new Dictionary<string, TreeListNode>(10);
        private Label label6;
        private ImageList imageList1;
        /// <summary>
        /// Report block grid; each row's Tag holds that block's RCB_INFO, and cells 0 to 8 are
        /// report ID, block reference, buffered, dataset reference, sequence number, buffer
        /// overflow, entry ID, configuration revision and reason.
        /// </summary>
        private CustomGrid grdRptWindow;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        /// <summary>
        /// Hidden banner shown by connectionStatus(true); procTimer animates its text.
        /// </summary>
        private System.Windows.Forms.Label lblProcessing;

        /// <summary>
        /// Shared application state from the constructor: block collection, report queue, logs and
        /// runtime helpers.
        /// </summary>
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Dot count for the banner animation, cycling from 1 to 5.
        /// </summary>
        private int timerCount = 1;
        private System.Windows.Forms.Timer procTimer;
        private string sLFile = "";
        private System.Windows.Forms.Timer updateTimer;
        /// <summary>
        /// Thread running ProcessStart; a new one is created on each
        /// StartStopRptProcessThread(true).
        /// </summary>
        private Thread rptProcessThread;
        /// <summary>
        /// Loop flag read by ProcessStart. It is set by StartStopRptProcessThread and by the
        /// new-report event, and it is cleared by the loop itself once scanning stops.
        /// </summary>
        private bool startReportScanning = false;
        private static readonly object fillReportsLock = new object();

        /// <summary>
        /// InitializeComponent has to run first, because the next calls set the grid layout and the
        /// column headers. SetCultureInfo runs after the theme, so the header font it sets is the
        /// one applied last. The window then listens for new-report announcements from the shared
        /// runtime helper.
        /// </summary>
        public frmReportValDisplay(GlobalVariables GlobalVars)
		{


            m_GlobalVars = GlobalVars;
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            InitializeSubstationGrid();
            GStaticVars.SetTheme(this);
            SetCultureInfo();
            m_GlobalVars.m_RunTimeHelperInstnce.OnNewReportFound += new RunTimeHelper.NewReportEventHandler(m_RunTimeHelperInstnce_OnNewReportFound);


        }
        /// <summary>
        /// Loads the saved layout for the grid under the key "ReportLiveData"; a failure is only
        /// logged, so the window still opens.
        /// </summary>
        private void InitializeSubstationGrid()
        {
            try
            {
                GridConfig.ReadCurrentConfiguration(grdRptWindow, "ReportLiveData");
            }
            catch(Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }
        /// <summary>
        /// Rebuilds the grid from the shared block collection. It adds one row for each block whose
        /// RCBInfo.ShowLiveData is set and whose dataset holds at least one leaf flagged
        /// _ShowLiveData. Each row's Tag holds the block's RCB_INFO, and the block records its row
        /// number in IndexInShowLiveData. It touches controls directly, so it has to be called on
        /// the UI thread.
        /// </summary>
        public void FillReports()
        {
            // fillReportsLock is static, so every instance of this window shares the same lock.
            lock (fillReportsLock)
            {
                lstRptLiveData.Items.Clear();
                lstRptLiveData.Items.Clear();
                grdRptWindow.Rows.Clear();
                if (m_GlobalVars._ReportBlockCollection != null)
                {


                    // A flagged leaf counts when it is a direct DA, a DA of a DO, a DA of an inner
                    // DO up to three inner levels down, or an entry in the dataset's Leaves list.
                    // A DA nested deeper only qualifies the block through Leaves.
                    var rcbs = from x in m_GlobalVars._ReportBlockCollection.Values
                               where x.RCBInfo.ShowLiveData
                               && 
								(x.RCBInfo.Datset.DAs.Any(y => y.SclLeaf._ShowLiveData)
								||x.RCBInfo.Datset.DOs.Any(y=>y.DAs.Any(z=>z.SclLeaf._ShowLiveData))
                                || x.RCBInfo.Datset.DOs.Any(k => k.InnerDO.Any(y => y.DAs.Any(z => z.SclLeaf._ShowLiveData)))
                                || x.RCBInfo.Datset.DOs.Any(k => k.InnerDO.Any(m => m.InnerDO.Any(y => y.DAs.Any(z => z.SclLeaf._ShowLiveData))))
                                || x.RCBInfo.Datset.DOs.Any(k => k.InnerDO.Any(l => l.InnerDO.Any(m => m.InnerDO.Any(y => y.DAs.Any(z => z.SclLeaf._ShowLiveData)))))
                                || x.RCBInfo.Datset.Leaves.Any(y => y._ShowLiveData))
                               select x;

                    int run = rcbs.Count();
                    int i = 0;
                    foreach (var rcb in rcbs)
                    {
                        // A block with no report yet has a null Header, and its header cells show
                        // empty text. Buffered 0 shows "false" and any other value "true". The
                        // values are listed in the column order.
                        grdRptWindow.Rows.Add(new object[] { rcb.RCBInfo.Header == null ? "" : rcb.RCBInfo.Header.RptID, rcb.RCBInfo.RcbRef, rcb.RCBInfo.Buffered == 0 ? "false" : "true", rcb.RCBInfo.Header == null ? "" : rcb.RCBInfo.Header.DatSetNa, rcb.RCBInfo.Header == null ? "" : rcb.RCBInfo.Header.SqNum.ToString(), rcb.RCBInfo.Header == null ? "" : rcb.RCBInfo.Header.BufOvfl.ToString(), rcb.RCBInfo.Header == null ? "" : rcb.RCBInfo.Header.EntryID, rcb.RCBInfo.Header == null ? "" : rcb.RCBInfo.Header.ConfRev.ToString(), rcb.RCBInfo.Header == null ? "" : rcb.RCBInfo.Header.Reason });
                        grdRptWindow.Rows[grdRptWindow.RowCount - 1].Tag = rcb.RCBInfo;
                        // Rows are only appended in this loop after the clear, so i equals the row
                        // number; for example, the third qualifying block gets index 2 and sits in
                        // row 2.
                        rcb.RCBInfo.IndexInShowLiveData = i;
                        i++;
                    }

                }
                // Selecting the first row and calling the handler directly fills the tree with
                // that row's dataset as soon as the grid is built.
                if (grdRptWindow.Rows.Count > 0)
                {
                    grdRptWindow.Rows[0].Selected = true;
                    grdRptWindow_SelectionChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Runs every 500 ms while procTimer is on. The text gets timerCount+1 dots, so timerCount
        /// 3 gives "Processing . . . .". timerCount wraps from 6 back to 1, which makes the banner
        /// cycle through two to six dots. Errors are ignored.
        /// </summary>
        private void procTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                String strProcess = ".";
                if (timerCount > 5)
                {
                    timerCount = 1;
                }
                for (int i = 0; i < timerCount; i++)
                {
                    strProcess = strProcess + " .";
                }
                timerCount++;
                strProcess = "Processing " + strProcess;
                lblProcessing.Invoke(new MethodInvoker(() => { lblProcessing.Text = strProcess; }));

            }
            catch { }

        }
        /// <summary>
        /// True shows the banner and starts the dot animation; false hides it and stops the
        /// animation. The label change goes through Invoke, and any error is swallowed.
        /// </summary>
        private void connectionStatus(bool status)
        {

            try
            {
                if (status)
                {
                    lblProcessing.Invoke(new MethodInvoker(() => { lblProcessing.Visible = true; }));
                    procTimer.Enabled = true;
                    procTimer.Start();

                }
                else
                {
                    lblProcessing.Invoke(new MethodInvoker(() => { lblProcessing.Visible = false; }));

                    procTimer.Enabled = false;
                    procTimer.Stop();
                }


            }
            catch
            { }
        }

        /// <summary>
        /// Takes the language resource file for "frmIEDDetails" and looks up strings in the
        /// assembly that holds frmParent. It sets the nine grid headers by column index, the tree
        /// headers, the window title and the dataset label. A key the resource set lacks gives a
        /// null text. A failure is logged, and headers set before the failure keep their new text.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                sLFile = GStaticVars.GetLanguageResourceFile("frmIEDDetails");
                ResourceManager rm = new ResourceManager(sLFile, typeof(frmParent).Assembly);


                grdRptWindow.Columns[0].HeaderText = rm.GetString("Report_ID");
                grdRptWindow.Columns[1].HeaderText = rm.GetString("Rpt_ctl_block_ref");
                grdRptWindow.Columns[2].HeaderText = rm.GetString("_Buffered");
                grdRptWindow.Columns[3].HeaderText = rm.GetString("Dataset_Reference");
                grdRptWindow.Columns[4].HeaderText = rm.GetString("Sequence_Number");
                grdRptWindow.Columns[5].HeaderText = rm.GetString("Buffer_Over_Flow");
                grdRptWindow.Columns[6].HeaderText = rm.GetString("Entry_ID");
                grdRptWindow.Columns[7].HeaderText = rm.GetString("Configuration_Rev");
                grdRptWindow.Columns[8].HeaderText = rm.GetString("_Reason");
                grdRptWindow.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));


                // The first tree header is fixed English text and is not looked up.
                tlstvDataItems.Columns[0].HeaderText = "Dataset Items";
                tlstvDataItems.Columns[1].HeaderText = rm.GetString("Data_type");
                tlstvDataItems.Columns[2].HeaderText = rm.GetString("Default_label");
                tlstvDataItems.Columns[3].HeaderText = rm.GetString("_Value");


                this.Text = rm.GetString("String13");
                label6.Text = rm.GetString("String19");



            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }
        public void ReportValueUpdated(int ValItemRunTimeWindowIndex, int ValItemRuntimeWatchDispIndex, int QualItemRunTimeWindowIndex, int QualItemRuntimeWatchDispIndex, int TimeItemRunTimeWindowIndex, int TimeItemRuntimeWatchDispIndex)
        {
            try
            {
                int index = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (i==0)
                    { index = ValItemRunTimeWindowIndex; }
                    else if (i == 1)
                    { index = QualItemRunTimeWindowIndex; }
                    else
                    { index = TimeItemRunTimeWindowIndex; }
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-ReportValueUpdated", Ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Writes the current value, quality and timestamp of one dataset item into column 3 of the
        /// node mapped to each leaf's path, then redraws the tree. Each text comes from
        /// DefaultValue of the first DA in the leaf's _parentDAForRptItem list. A null leaf, or a
        /// leaf whose path is not in the map, is skipped, so an update for a dataset that is not
        /// shown changes nothing. Any exception drops the rest of the update.
        /// </summary>
        public void ReportValueUpdated(LEAF valueLf, LEAF qualityLf, LEAF timestampLf)
        {
            try
            {
                // The tree and its node map belong to the UI thread, so a report arriving on
                // another thread is handled there.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => ReportValueUpdated(valueLf, qualityLf, timestampLf)));
                    return;
                }

                string strVal = "";
                if (valueLf != null)
                {
                    strVal = valueLf._parentDAForRptItem[0].DefaultValue;
                    // A coded enum shows as decimal with its two-bit pattern in brackets, and
                    // either form is accepted; for example, "2" or "10" both give "2 (10)". Any
                    // other text shows "0 (00)".
                    if (valueLf._parentDAForRptItem[0].DataType.ToString() == "CodedEnum")
                    {
                        switch (valueLf._parentDAForRptItem[0].DefaultValue)
                        {
                            case "0":
                            case "00":
                                strVal = "0 (00)";
                                break;
                            case "1":
                            case "01":
                                strVal = "1 (01)";
                                break;
                            case "2":
                            case "10":
                                strVal = "2 (10)";
                                break;
                            case "3":
                            case "11":
                                strVal = "3 (11)";
                                break;
                            default:
                                strVal = "0 (00)";
                                break;
                        }
                    }
                    // Text equal to "true" in any case becomes "1", and all other text becomes
                    // "0".
                    if (valueLf._parentDAForRptItem[0].DataType.ToString() == "Boolean")
                    {
                        if (valueLf._parentDAForRptItem[0].DefaultValue.ToLower() == "true")
                        {
                            strVal = "1";
                        }
                        else
                        {
                            strVal = "0";
                        }
                    }
                    if(_dicLeafTreeNodeMapping.ContainsKey (valueLf._fullLeafPath ))
                    {
                        _dicLeafTreeNodeMapping[valueLf._fullLeafPath].UpdateColumnValue(3, strVal);
                    }
                }
                if (qualityLf != null)
                {
                    if (_dicLeafTreeNodeMapping.ContainsKey(qualityLf._fullLeafPath))
                    {
                        // Quality text is written as received, with no formatting.
                        _dicLeafTreeNodeMapping[qualityLf._fullLeafPath].UpdateColumnValue(3, qualityLf._parentDAForRptItem[0].DefaultValue);
                    }

                }
                if (timestampLf != null)
                {
                    if (_dicLeafTreeNodeMapping.ContainsKey(timestampLf._fullLeafPath))
                    {
                        try
                        {
                            // Formats with milliseconds on a 24-hour clock; in a .NET custom
                            // format, '/' is replaced by the current culture's date separator.
                            DateTime dt = Convert.ToDateTime(timestampLf._parentDAForRptItem[0].DefaultValue);
                            var strText1 = dt.ToString("yyyy/MM/dd HH:mm:ss.fff");
                            _dicLeafTreeNodeMapping[timestampLf._fullLeafPath].UpdateColumnValue(3, strText1);
                        }
                        catch
                        {
                            var strText1 = Convert.ToDateTime(timestampLf._parentDAForRptItem[0].DefaultValue).ToString();
                            _dicLeafTreeNodeMapping[timestampLf._fullLeafPath].UpdateColumnValue(3, strText1);
                        }
                    }

                }
                // One redraw after all three items are written, rather than one per item.
                tlstvDataItems.RefreshControl();

            }
            catch
            {

            }
        }
        /// <summary>
        /// Copies a block's header into the grid row recorded in IndexInShowLiveData. The block
        /// reference and buffered cells keep what FillReports wrote. An index of -1 marks a block
        /// with no row and returns at once. An index past the last row, or a null header, also
        /// changes nothing.
        /// </summary>
        public void ReportHeaderUpdated(RCB_INFO rcbInf)
        {
            try
            {
                if (rcbInf.IndexInShowLiveData == -1)
                {
                    return;
                }
                if (grdRptWindow.Rows.Count > rcbInf.IndexInShowLiveData && rcbInf.Header != null)
                {
                    // Invoke runs the writes on the UI thread and waits for them, whether the
                    // caller is on that thread or not.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            grdRptWindow.Rows[rcbInf.IndexInShowLiveData].Cells[0].Value = rcbInf.Header.RptID;
                            grdRptWindow.Rows[rcbInf.IndexInShowLiveData].Cells[3].Value = rcbInf.Header.DatSetNa;
                            grdRptWindow.Rows[rcbInf.IndexInShowLiveData].Cells[4].Value = rcbInf.Header.SqNum.ToString();
                            grdRptWindow.Rows[rcbInf.IndexInShowLiveData].Cells[5].Value = rcbInf.Header.BufOvfl.ToString();
                            grdRptWindow.Rows[rcbInf.IndexInShowLiveData].Cells[6].Value = rcbInf.Header.EntryID;
                            grdRptWindow.Rows[rcbInf.IndexInShowLiveData].Cells[7].Value = rcbInf.Header.ConfRev.ToString();
                            grdRptWindow.Rows[rcbInf.IndexInShowLiveData].Cells[8].Value = rcbInf.Header.Reason;
                        }
                        catch (Exception Ex)
                        {
                            LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                        }
                    }));
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-ReportValueUpdated", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Sends each tagged row's block through ReportHeaderUpdated, so the cells pick up any
        /// headers written into the blocks since the rows were filled.
        /// </summary>
        public void UpdateGridValues()
        {
            try
            {
                foreach (DataGridViewRow row in grdRptWindow.Rows)
                {
                    if (row.Tag != null)
                    {
                        ReportHeaderUpdated(row.Tag as RCB_INFO);
                    }
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-UpdateGridValues", Ex);
            }
        }
        /// <summary>
        /// Empties the grid but leaves each block's IndexInShowLiveData as it was until the next
        /// FillReports; ClearRuntimeDisplayGrid resets the indexes as well.
        /// </summary>
        public void ClearAll()
        {
            try
            {


                grdRptWindow.Rows.Clear();
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-ClearAll", Ex);
            }

        }
        /// <summary>
        /// Replaces the list's bold designer header font with a regular 9-point font in the list's
        /// own font family.
        /// </summary>
        private void frmIEDDetails_Load(object sender, EventArgs e)
        {
            try
            {
                lstRptLiveData.HeaderFont = new Font(lstRptLiveData.Font.FontFamily, 9, FontStyle.Regular);
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-frmIEDDetails_Load", Ex);
            }
        }
        /// <summary>
        /// Sets every tagged block's IndexInShowLiveData to -1 before the rows go, so a later
        /// ReportHeaderUpdated for those blocks returns early instead of writing into a row that
        /// now holds another block.
        /// </summary>
        private void ClearRuntimeDisplayGrid()
        {
            try
            {
                for (int i = 0; i < grdRptWindow.Rows.Count; i++)
                {
                    if (grdRptWindow.Rows[i].Tag != null)
                    {
                        (grdRptWindow.Rows[i].Tag as RCB_INFO).IndexInShowLiveData = -1;
                    }
                }
                grdRptWindow.Rows.Clear();
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-ClearRuntimeDisplayGrid", Ex);
            }

        }
        private void tlstvDataItems_TextBoxEndEdit(object sender, EndEditEvent e)
        { }
        /// <summary>
        /// Works like the grid's selection handler, but for the list. With no selection it empties
        /// the tree and the map. Otherwise it loads the dataset of the selected item's RCB_INFO. It
        /// first asks the client IED collection for the dataset by control block reference, dataset
        /// reference and application ID, and uses the block's own dataset if none is found.
        /// </summary>
        private void lstRptLiveData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lstRptLiveData.Items == null)
                {
                    return;
                }
                if (lstRptLiveData.Items.Count == 0)
                {
                    return;
                }
                // A return inside the try still runs the finally, which ends the batched update,
                // redraws and restores the cursor, so the wait cursor set here only lasts until
                // then.
                if (lstRptLiveData.SelectedItems == null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    tlstvDataItems.BeginUpdate();
                    tlstvDataItems.Nodes.Clear();
                    _dicLeafTreeNodeMapping.Clear();
                    return;

                }
                if (lstRptLiveData.SelectedItems.Count == 0)
                {

                    this.Cursor = Cursors.WaitCursor;
                    tlstvDataItems.BeginUpdate();
                    tlstvDataItems.Nodes.Clear();
                    _dicLeafTreeNodeMapping.Clear();
                    return;

                }
                if (lstRptLiveData.SelectedItems[0].Tag == null)
                {
                    return;
                }
                if (tlstvDataItems.Nodes.Count > 0)
                {
                    ClearFromLiveDataItemList();
                }
                this.Cursor = Cursors.WaitCursor;
                RCB_INFO rcb = lstRptLiveData.SelectedItems[0].Tag as RCB_INFO;
                tlstvDataItems.BeginUpdate();
                tlstvDataItems.Nodes.Clear();
                _dicLeafTreeNodeMapping.Clear();
                if (rcb.Datset != null)
                {
                    DataSet dsSnap = m_GlobalVars._61850ClientIEDColl.FindDataSet(rcb.Datset.ControlBlockRef, rcb.Datset.DataSetRef, rcb.Datset.ApplicationID);
                    if(dsSnap!=null)
                    {
                        m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, dsSnap, 4, 4, _dicLeafTreeNodeMapping);
                    }
                    else
                    {
                        m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, rcb.Datset, 4, 4, _dicLeafTreeNodeMapping);
                    }

                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);

            }
            finally
            {
                tlstvDataItems.EndUpdate();
                tlstvDataItems.RefreshControl();
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Clears only the leaf-to-node map; the tree nodes stay until the caller clears them.
        /// </summary>
        private void ClearFromLiveDataItemList()
        {
            _dicLeafTreeNodeMapping.Clear();
        }
        private void ClearFromLiveDataItemList(TreeListNode prntNde)
        {
        }

        /// <summary>
        /// Loads the selected row's dataset into the tree. It clears the nodes and the leaf map,
        /// then hands the row's RCB_INFO dataset and the map to DisplayDatasetItemInTreeListView,
        /// which gives ReportValueUpdated the nodes to look up. FillReports and CellClick call it
        /// with null arguments, which it never reads. The finally block ends the batched update,
        /// redraws, and returns focus to the grid on every path.
        /// </summary>
        private void grdRptWindow_SelectionChanged(object sender, EventArgs e)
        {

            try
            {
                if (grdRptWindow.Rows == null)
                {
                    return;
                }
                if (grdRptWindow.Rows.Count == 0)
                {
                    return;
                }
                if (grdRptWindow.SelectedRows == null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    tlstvDataItems.BeginUpdate();
                    tlstvDataItems.Nodes.Clear();
                    _dicLeafTreeNodeMapping.Clear();
                    return;

                }
                if (grdRptWindow.SelectedRows.Count == 0)
                {

                    this.Cursor = Cursors.WaitCursor;
                    tlstvDataItems.BeginUpdate();
                    tlstvDataItems.Nodes.Clear();
                    _dicLeafTreeNodeMapping.Clear();
                    return;

                }
                if (grdRptWindow.SelectedRows[0].Tag == null)
                {
                    return;
                }
                if (tlstvDataItems.Nodes.Count > 0)
                {
                    ClearFromLiveDataItemList();
                }
                this.Cursor = Cursors.WaitCursor;
                RCB_INFO rcb = grdRptWindow.SelectedRows[0].Tag as RCB_INFO;
                tlstvDataItems.BeginUpdate();
                tlstvDataItems.Nodes.Clear();
                _dicLeafTreeNodeMapping.Clear();

                if (rcb.Datset != null)
                {
                    m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, rcb.Datset, 5, 5, _dicLeafTreeNodeMapping);
                }
                if (grdRptWindow.SelectedRows[1].Tag != null)
                {
                    string reportType = grdRptWindow.SelectedRows[1].Tag.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);

            }
            finally
            {
                tlstvDataItems.EndUpdate();
                tlstvDataItems.RefreshControl();
                grdRptWindow.Focus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the tree on any cell click, including a click on the row already selected, where
        /// SelectionChanged does not fire.
        /// </summary>
        private void grdRptWindow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            grdRptWindow_SelectionChanged(null, null);
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// True sets the loop flag and starts a new thread running ProcessStart. False clears the
        /// flag, waits up to 100 ms for the loop to notice, then aborts the thread. Errors while
        /// stopping are swallowed, including the one from a stop before any start, when the thread
        /// field is null.
        /// </summary>
        public void StartStopRptProcessThread(bool status)
        {
            if (status)
            {
                startReportScanning = true;
                rptProcessThread = new Thread(new ThreadStart(() => { ProcessStart(); }));
                rptProcessThread.Start();
            }
            else
            {
                startReportScanning = false;
                try
                {
                    rptProcessThread.Join(100);
                    rptProcessThread.Abort();

                }
                catch { }
            }
        }

        /// <summary>
        /// Only sets the loop flag and starts no thread: a ProcessStart loop that is running keeps
        /// going, and if none is running the flag waits for the next
        /// StartStopRptProcessThread(true).
        /// </summary>
        void m_RunTimeHelperInstnce_OnNewReportFound()
        {
            if (!startReportScanning)
            {
                startReportScanning = true;
            }

        }
        /// <summary>
        /// Runs on the scan thread when runtime logging is on. It takes the first block whose
        /// ServerIndex equals the report's IED index, clones its RCB_INFO, gives the clone a header
        /// built from the report, and adds the clone to the logged items. If a numeric field does
        /// not parse, the entry is dropped without notice.
        /// </summary>
        private void fillLogData(ReportStruct rptStruct)
        {
            try
            {
                foreach (var item in m_GlobalVars._ReportBlockCollection)
                {
                    RCB_INFO rprtinfo = item.Value.RCBInfo;
                    if (rprtinfo.ServerIndex == rptStruct.iedIndx)
                    {
                        RCB_INFO rpt = rprtinfo.Clone() as RCB_INFO;
                        // Empty sequence number, overflow or revision text becomes 0;
                        // TriggerOptions turns the reason bits into text.
                        rpt.Header = new ReportHeader(rptStruct.RptID,rpt.ModifiedOptFlds,string.IsNullOrEmpty(rptStruct.SqNum)?0:int.Parse(rptStruct.SqNum), rptStruct.DatSetName, string.IsNullOrEmpty(rptStruct.BufOvfl) ? 0 : int.Parse(rptStruct.BufOvfl), 0, 0, rptStruct.EntryID, string.IsNullOrEmpty (rptStruct.ConfRev)?0:int.Parse (rptStruct.ConfRev), TriggerOptions (rptStruct.reason),0,0);
                        m_GlobalVars._ReportLoggedItems.AddItem(rpt);
                        break;
                    }
                }
            }
            catch 
            { }
            
        }
        /// <summary>
        /// While the flag is set, takes one report from the shared queue, logs it if enabled, and
        /// updates every matching block in the collection. It then uses Invoke to update the first
        /// matching grid row and rebuild the tree. A block matches when its RcbRef equals domName +
        /// "/" + rptName and its ServerIndex equals the report's IED index. Invoke waits for the UI
        /// work, so reports are applied in queue order. With an empty queue the loop sleeps 10 ms.
        /// </summary>
        private void ProcessStart()
        {
            while (startReportScanning)
            {
                if (m_GlobalVars.ReportStructQueue.Count > 0)
                {
                    ReportStruct rptStruct = m_GlobalVars.ReportStructQueue.Dequeue();
                    if (m_GlobalVars.m_RuntimeConfigHelper.EnableRunTimeLog)
                    {
                        fillLogData(rptStruct);
                    }
                    try
                    {
                        // The window has rows only once the Live Data tab has been opened, so the
                        // block itself keeps the header and the values of each report, for
                        // FillReports and a row click to show.
                        foreach (var rcb in m_GlobalVars._ReportBlockCollection.Values.Where(x => x.RCBInfo.RcbRef == rptStruct.domName + "/" + rptStruct.rptName && x.RCBInfo.ServerIndex == rptStruct.iedIndx))
                        {
                            // A parse failure here skips the remaining blocks for this report
                            // through the empty catch, but the grid update below still runs.
                            rcb.RCBInfo.Header = new ReportHeader(rptStruct.RptID, rcb.RCBInfo.ModifiedOptFlds, string.IsNullOrEmpty(rptStruct.SqNum) ? 0 : int.Parse(rptStruct.SqNum), rptStruct.DatSetName, string.IsNullOrEmpty(rptStruct.BufOvfl) ? 0 : int.Parse(rptStruct.BufOvfl), 0, 0, rptStruct.EntryID, string.IsNullOrEmpty(rptStruct.ConfRev) ? 0 : int.Parse(rptStruct.ConfRev), TriggerOptions(rptStruct.reason), 0, 0);
                            // Values are parsed only when the dataset has DAs or DOs; a dataset
                            // holding only leaves keeps its previous values.
                            if (rcb.RCBInfo.Datset.DAs.Count + rcb.RCBInfo.Datset.DOs.Count > 0)
                                rcb.RCBInfo.Datset = fillReportDataSets(rcb.RCBInfo.Datset, rptStruct.gReportStringDataBuff);
                        }
                    }
                    catch
                    { }
                    this.Invoke(new MethodInvoker(() =>
                    {
                    for (int j = 0; j < grdRptWindow.Rows.Count; j++)
                    {
                        // Only the first matching row is updated, because of the break after it.
                        if (grdRptWindow.Rows[j].Tag != null && (grdRptWindow.Rows[j].Tag as RCB_INFO).RcbRef == rptStruct.domName + "/" + rptStruct.rptName && (grdRptWindow.Rows[j].Tag as RCB_INFO).ServerIndex == rptStruct.iedIndx)
                        {
                            try
                            {
                                RCB_INFO rcbInfo = grdRptWindow.Rows[j].Tag as RCB_INFO;
                                grdRptWindow.Rows[j].Cells[0].Value = rptStruct.RptID;
                                grdRptWindow.Rows[j].Cells[1].Value = rcbInfo.RcbRef;
                                // Cells 2 and 3 are written from the block here: the raw Buffered
                                // value and DataSetRef, where FillReports wrote "true"/"false" and
                                // the header's DatSetNa.
                                grdRptWindow.Rows[j].Cells[2].Value = rcbInfo.Buffered; 
                                grdRptWindow.Rows[j].Cells[3].Value = rcbInfo.DataSetRef;
                                grdRptWindow.Rows[j].Cells[4].Value = rptStruct.SqNum;
                                grdRptWindow.Rows[j].Cells[5].Value = rptStruct.BufOvfl;
                                grdRptWindow.Rows[j].Cells[6].Value = rptStruct.EntryID;
                                grdRptWindow.Rows[j].Cells[7].Value = rptStruct.ConfRev;
                                grdRptWindow.Rows[j].Cells[8].Value = TriggerOptions(rptStruct.reason);
                                rcbInfo.Header = new ReportHeader(rptStruct.RptID, rcbInfo.ModifiedOptFlds, string.IsNullOrEmpty(rptStruct.SqNum) ? 0 : int.Parse(rptStruct.SqNum), rptStruct.DatSetName, string.IsNullOrEmpty(rptStruct.BufOvfl) ? 0 : int.Parse(rptStruct.BufOvfl), 0, 0, rptStruct.EntryID, string.IsNullOrEmpty(rptStruct.ConfRev) ? 0 : int.Parse(rptStruct.ConfRev), TriggerOptions (rptStruct.reason),0,0);
                                (grdRptWindow.Rows[j].Tag as RCB_INFO).Header = rcbInfo.Header;
                                // The tree is rebuilt from this row's dataset even if another row
                                // is selected, so after a report the tree follows that report
                                // rather than the selection.
                                tlstvDataItems.BeginUpdate();
                                tlstvDataItems.Nodes.Clear();
                                _dicLeafTreeNodeMapping.Clear();
                                if (rcbInfo.Datset != null)
                                {
                                    if (rcbInfo.Datset.DAs.Count + rcbInfo.Datset.DOs.Count > 0)
                                        rcbInfo.Datset = fillReportDataSets(rcbInfo.Datset, rptStruct.gReportStringDataBuff);

                                    m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, rcbInfo.Datset, 5, 5, _dicLeafTreeNodeMapping);
                                }
                            }
                            catch
                            { }
                            finally
                            {
                                tlstvDataItems.EndUpdate();
                                tlstvDataItems.RefreshControl();
                                this.Cursor = Cursors.Default;
                            }
                            break;
                        }
                    }
                    }));
                    // When the application stops scanning, the loop ends after the current report.
                    if (!m_GlobalVars.IsReportScanning)
                    {
                        startReportScanning = false;
                    }
                }
                else
                {
                    Thread.Sleep(10);
                }

            }
        }

        /// <summary>
        /// Writes consecutive strings from dataItem into the DAs of a DO and its inner DOs, depth
        /// first, advancing itemIndex once per DA. If the DO has both DAs and inner DOs, the group
        /// whose first member has the lower DADOIndex is filled first; otherwise DAs come before
        /// inner DOs. For example, own DAs at 3 and 4 with one inner DO at 1 holding two DAs gives
        /// val[0] and val[1] to the inner DO, then val[2] and val[3] to its own DAs. Running out of
        /// values throws to the caller.
        /// </summary>
        bool findNextDaEx(ref DO _do, string[] dataItem, ref int itemIndex)
        {

            if (_do.DAs.Count > 0 && _do.InnerDO.Count > 0)
            {
                // Only the first DA and the first inner DO are compared, so each group is filled
                // as a whole even if their indexes interleave.
                if (_do.DAs[0].DADOIndex < _do.InnerDO[0].DADOIndex)
                {
                    foreach (DA da in _do.DAs)
                    {
                        da.DefaultValue = dataItem[itemIndex];
                        itemIndex++;
                    }
                    for (int i = 0; i < _do.InnerDO.Count; i++)
                    {
                        {
                            DO dint = _do.InnerDO[i];
                            if (findNextDaEx(ref dint, dataItem, ref itemIndex))
                            {
                                _do.InnerDO[i] = dint;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < _do.InnerDO.Count; i++)
                    {
                        {
                            DO dint = _do.InnerDO[i];
                            if (findNextDaEx(ref dint, dataItem, ref itemIndex))
                            {
                                _do.InnerDO[i] = dint;
                            }
                        }
                    }
                    foreach (DA da in _do.DAs)
                    {
                        da.DefaultValue = dataItem[itemIndex];
                        itemIndex++;
                    }
                }
            }
            else
            {
                foreach (DA da in _do.DAs)
                {
                    da.DefaultValue = dataItem[itemIndex];
                    itemIndex++;
                }
                for (int i = 0; i < _do.InnerDO.Count; i++)
                {
                    {
                        DO dint = _do.InnerDO[i];
                        if (findNextDaEx(ref dint, dataItem, ref itemIndex))
                        {
                            _do.InnerDO[i] = dint;
                        }
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Walks a DO's DAs and then its inner DOs with a running counter. The counter goes up once
        /// on entering each DO and once after each DA. A DA takes the next value only when its
        /// DADOIndex equals the counter at its turn. For example, entering with 0, a first DA at 1
        /// takes dataItem[0], and a second DA at 3 meets counter 2 and is skipped.
        /// </summary>
        bool findNextDa(ref DO _do, ref int currIndx, string[] dataItem, ref int itemIndex, int indexVal)
        {

            currIndx++;

            foreach (DA da in _do.DAs)
            {
                if (da.DADOIndex == currIndx)
                {
                    da.DefaultValue = dataItem[itemIndex];
                    itemIndex++;
                }
                currIndx++;
            }

            for (int i = 0; i < _do.InnerDO.Count; i++)
            {
                {
                    DO dint = _do.InnerDO[i];
                    if (findNextDa(ref dint, ref currIndx, dataItem, ref itemIndex, indexVal))
                    {
                        _do.InnerDO[i] = dint;
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Parses a report buffer made of lines separated by '\n', each in the form
        /// "index,name[,values]" with '|' between values; with only two fields, the second field is
        /// split as the values. The index selects dataSet.Leaves[index]. That leaf's name is
        /// matched first against the DAs, then against the DOs, whose DAs take the values in order
        /// through findNextDaEx. An error such as a non-numeric index, or a line with no comma,
        /// stops parsing at that line; values already written stay, and the same dataSet object is
        /// returned.
        /// </summary>
        DataSet fillReportDataSets(DataSet dataSet, string dataBuff)
        {
            try
            {
                string[] dataItemsMain = dataBuff.Split(new string[] { "\n" }, StringSplitOptions.None);
                foreach (string dataItem in dataItemsMain)
                {
                    int indexVal = int.Parse(dataItem.Split(new char[] { ',' })[0]);
                    string lNmae = dataItem.Split(new char[] { ',' })[1];
                    string[] val;
                    if (dataItem.Split(new char[] { ',' }).Length > 2)
                        val = dataItem.Split(new char[] { ',' })[2].Split(new char[] { '|' });
                    else
                        val = dataItem.Split(new char[] { ',' })[1].Split(new char[] { '|' });
                    // A line whose index is beyond the end of Leaves is skipped.
                    if (dataSet.Leaves.Count > indexVal)
                    {
                        LEAF lf = dataSet.Leaves[indexVal];
                        if (dataSet.DAs.Count + dataSet.DOs.Count > 0)
                        {
                            bool ok = false;
                            for (int x = 0; x < dataSet.DAs.Count; x++)
                            {
                                // The DA is found by leaf name, as the DO below. The DA that
                                // matches takes val[0], and the DO search is then skipped.
                                if (dataSet.DAs[x].SclLeaf.LeafName == lf.LeafName)
                                {
                                    dataSet.DAs[x].DefaultValue = val[0].Trim();
                                    ok = true;
                                    break;
                                }
                            }
                            if (!ok)
                            {
                                for (int x = 0; x < dataSet.DOs.Count; x++)
                                {

                                    DO domain = dataSet.DOs[x];
                                    if (domain.SclLeaf.LeafName == lf.LeafName)
                                    {
                                        // Each DO starts at value 0 of its own line, so its values
                                        // come only from that line.
                                        int indx = 0;
                                        int start = domain.DADOIndex;
                                        findNextDaEx(ref domain, val, ref indx);
                                        dataSet.DOs[x] = domain;
                                        break;
                                    }
                                }
                            }
                        }
                    }


                }
                return dataSet;
            }
            catch { }
            return dataSet;
        }

        /// <summary>
        /// Recursively assigns consecutive values to each DO in the list. It fills a DO's inner DOs
        /// before its own DAs, whatever their DADOIndex. A DA past the end of dataItem is left
        /// unchanged because the exception is caught, and itemIndex stays where it is. The same
        /// list object is returned.
        /// </summary>
        private List<DO> fillDataValue(List<DO> _InnerDO, string[] dataItem, ref int itemIndex)
        {
            {
                foreach (DO DAsInner in _InnerDO)
                {
                    if (DAsInner.InnerDO.Count > 0)
                    {
                        {
                            DAsInner.InnerDO = fillDataValue(DAsInner.InnerDO, dataItem, ref itemIndex);
                        }
                    }

                    if (DAsInner.DAs.Count > 0)
                    {
                        for (int i = 0; i < DAsInner.DAs.Count; i++)
                        {
                            try
                            {
                                DAsInner.DAs[i].DefaultValue = dataItem[itemIndex];
                                itemIndex++;
                            }
                            catch { }
                        }
                    }


                }


            }
            return _InnerDO;
        }

        /// <summary>
        /// Turns a reason bit string into text. Each '1' at positions 0 to 5 adds its name, and
        /// later positions are ignored. For example, "010010" gives "Data change, Integrity". With
        /// no '1' in the first six positions the result is "Unknown". A null reason throws.
        /// </summary>
        private string TriggerOptions(string reason)
        {
            string triggerOption = string.Empty;
            int i = 0;
            foreach (char n in reason.ToCharArray())
            {
                if (n == '1')
                {
                    switch (i)
                    {
                        case 0:
                            triggerOption += "Reserved, ";
                            break;
                        case 1:
                            triggerOption += "Data change, ";
                            break;
                        case 2:
                            triggerOption += "Quality change, ";
                            break;
                        case 3:
                            triggerOption += "Data update, ";
                            break;
                        case 4:
                            triggerOption += "Integrity" + ", ";
                            break;
                        case 5:
                            triggerOption += "GI" + ", ";
                            break;
                    }
                }
                i++;
            }
            // Removes the final ", " left by the last appended name.
            if (!string.IsNullOrEmpty(triggerOption.Trim()))
                triggerOption = triggerOption.Substring(0, triggerOption.Length - 2);
            else
                triggerOption = "Unknown";

            return triggerOption;
        }
	}
}
