/*
 * Shows a grid of watched data items, one row per item, with each row's Tag holding its LEAF and
 * column 5 showing that leaf's DefaultValue. Outside callers push refreshes through
 * ReportValueUpdated and UpdateGridValues, which copy DefaultValue into the Value cell, and
 * ClearAll empties the grid. Editing a row writes back into its LEAF: a Label edit changes only
 * the label, and any other edit sets DefaultValue and sends it to the server through
 * m_GlobalVars.m_RuntimeConfigHelper. Header clicks sort the grid and then renumber each leaf's
 * _RuntimeLiveDataDispIndex to its new row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Obsaro
{
    public class frmRuntimeValDisplay : System.Windows.Forms.Form
    {
        #region Private Vars
        private System.ComponentModel.IContainer components = null;
        #endregion Private Vars

        #region Constructor\Destructor

        public string sIEDName = "";
        /// <summary>
        /// Resource base name chosen by SetCultureInfo.
        /// </summary>
        private string sLFile = "";

        public frmRuntimeValDisplay(GlobalVariables GlobalVars)
        {
            // Stored first, since the handlers' error paths log through it.
            this.m_GlobalVars = GlobalVars;
            InitializeComponent();
            GStaticVars.SetTheme(this);
             
            // Runs after InitializeComponent because it indexes grid columns that the designer
            // code creates.
            SetCultureInfo();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructor\Destructor
        /// <summary>
        /// Sets the language options to form controls
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                // Loads the resource set registered for "frmIEDDetails" from the frmParent
                // assembly; any failure is logged, and texts not yet replaced keep their designer
                // values.
                sLFile = GStaticVars.GetLanguageResourceFile("frmIEDDetails");
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(sLFile, typeof(frmParent).Assembly);
                // Only the Path, Type and Value headers and the caption are localized; index 5 is
                // the Value column.
                grdRuntimeWindow.Columns[2].HeaderText = resources.GetString("String3");
                grdRuntimeWindow.Columns[3].HeaderText = resources.GetString("String4");
                grdRuntimeWindow.Columns[5].HeaderText = resources.GetString("String5");

                this.Text = resources.GetString("String13");

            }
            catch (Exception oExc)
            {
                LogUtils.Instance.WriteToLog(oExc.Message + "\t" + oExc.StackTrace);
            }
        }
        #region Public functions
        #region Value Reporting\Updates from service host
        /// <summary>
        /// Refreshes up to three rows, taken in turn from the value, quality and time row indices.
        /// An index of -1 or one past the last row is skipped, as is a row whose Tag is not a LEAF.
        /// For example, value 3, quality -1 and time 7 on a 5-row grid updates row 3 only.
        /// </summary>
        public void ReportValueUpdated(
                                        int ValItemRunTimeWindowIndex,
                                        int ValItemRuntimeWatchDispIndex,
                                        int QualItemRunTimeWindowIndex,
                                        int QualItemRuntimeWatchDispIndex,
                                        int TimeItemRunTimeWindowIndex,
                                        int TimeItemRuntimeWatchDispIndex
                                        )
        {
            try
            {
                int RuntimeWindowRowIndex = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (i == 0)
                        RuntimeWindowRowIndex = ValItemRunTimeWindowIndex;
                    else if (i == 1)
                        RuntimeWindowRowIndex = QualItemRunTimeWindowIndex;
                    else
                        RuntimeWindowRowIndex = TimeItemRunTimeWindowIndex;

                    if (RuntimeWindowRowIndex > -1 && this.grdRuntimeWindow.Rows.Count > RuntimeWindowRowIndex)
                    {
                        LEAF oLeaf = this.grdRuntimeWindow.Rows[RuntimeWindowRowIndex].Tag as LEAF;
                        if (oLeaf != null)
                        {
                            this.grdRuntimeWindow.Rows[RuntimeWindowRowIndex].Cells[5].Value = oLeaf.DefaultValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as application errors, not rethrown.
                this.m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-ReportValueUpdated", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Update the grid if value is changed from user window(outside of this window)
        /// </summary>
        public void UpdateGridValues()
        {
            try
            {
                // Refreshes every tagged row from its leaf; rows without a Tag keep their current
                // Value text.
                for (int i = 0; i < grdRuntimeWindow.Rows.Count; i++)
                {
                    if (grdRuntimeWindow.Rows[i].Tag != null)
                        grdRuntimeWindow.Rows[i].Cells[5].Value = (grdRuntimeWindow.Rows[i].Tag as LEAF).DefaultValue;
                }
            }
            catch (Exception ex)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-UpdateGridValues", ex);
            }
        }
        /// <summary>
        /// call when IED deleted
        /// </summary>
        public void ClearAll()
        {
            try
            {
                // Removes the rows without resetting the leaves' _RuntimeLiveDataDispIndex, unlike
                // ClearRuntimeDisplayGrid.
                grdRuntimeWindow.Rows.Clear();
            }
            catch (Exception ex)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-ClearAll", ex);
            }
        }
        private void frmIEDDetails_Load(object sender, EventArgs e)
        {
            try
            {
                // Keeps the font family and size but forces the Regular style on cells, while
                // headers keep the bold font set in the designer code.
                grdRuntimeWindow.DefaultCellStyle.Font = new System.Drawing.Font(grdRuntimeWindow.DefaultCellStyle.Font.FontFamily,
                                       grdRuntimeWindow.DefaultCellStyle.Font.Size,
                                       FontStyle.Regular);
            }
            catch (Exception ex)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-frmIEDDetails_Load", ex);
            }
        }
        private void ClearRuntimeDisplayGrid()
        {
            try
            {
                // Marks each leaf as no longer shown (-1) before its row is removed, so no leaf
                // keeps pointing at a row that no longer holds it.
                for (int i = 0; i < grdRuntimeWindow.RowCount; i++)
                {
                    if (grdRuntimeWindow.Rows[i].Tag != null)
                        (grdRuntimeWindow.Rows[i].Tag as LEAF)._RuntimeLiveDataDispIndex = -1;
                }
                grdRuntimeWindow.Rows.Clear();
            }
            catch (Exception ex)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-ClearRuntimeDisplayGrid", ex);
            }

        }
        #endregion Value Reporting\Updates from service host


        #endregion Public functions

        #region All mouse click events

        #region Realtime watch window events

        private void grdRuntimeWindow_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Only the Label column (index 4) is left editable by the designer setup, and its edit
        /// goes into LEAF.Label alone. An edit in any other column is stored as DefaultValue and
        /// written to the server with false as the second argument. Exceptions, including one from
        /// a null cell value, are logged.
        /// </summary>
        private void grdRuntimeWindow_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                LEAF _leaf = grdRuntimeWindow.Rows[e.RowIndex].Tag as LEAF;
                if (e.ColumnIndex == 4)
                {
                    _leaf.Label = grdRuntimeWindow.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
                else
                {
                    _leaf.DefaultValue = grdRuntimeWindow.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    m_GlobalVars.m_RuntimeConfigHelper.WriteValueToServer(_leaf, false);
                }
            }
            catch (Exception oExc)
            {
                LogUtils.Instance.WriteToLog(oExc.Message + "\t" + oExc.StackTrace);
            }
        }
        /// <summary>
        /// Direction of the last header-click sort, shared by all columns; it starts at Ascending,
        /// the enum default, so the first click sorts descending.
        /// </summary>
        System.ComponentModel.ListSortDirection m_SrtOrd;
        private void grdRuntimeWindow_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                // Compares the cells' text with string.Compare, so numbers sort as text: "10"
                // comes before "9".
                e.SortResult = string.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
                (grdRuntimeWindow.Rows[e.RowIndex1].Tag as LEAF)._RuntimeLiveDataDispIndex = e.RowIndex1;
                (grdRuntimeWindow.Rows[e.RowIndex2].Tag as LEAF)._RuntimeLiveDataDispIndex = e.RowIndex2;
                // Handled makes the grid use SortResult instead of its own comparison. The leaf
                // indices written above are positions during sorting, and CellClick overwrites
                // them after the sort.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Runtime Live data display window-grdRuntimeWindow_SortCompare", ex);
            }
        }
        
        private void grdRuntimeWindow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row -1 is the header row; clicks on ordinary cells do nothing here.
                if (e.RowIndex == -1)
                {
                    CustomGrid gCtrl = sender as CustomGrid;
                    if (gCtrl == null)
                        return;
                    // The Value column is NotSortable, so clicks on its header are ignored.
                    if (gCtrl.Columns[e.ColumnIndex].SortMode ==
                                    DataGridViewColumnSortMode.NotSortable)
                        return;

                    if (m_SrtOrd == System.ComponentModel.ListSortDirection.Descending)
                        m_SrtOrd = System.ComponentModel.ListSortDirection.Ascending;
                    else
                        m_SrtOrd = System.ComponentModel.ListSortDirection.Descending;

                    gCtrl.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = m_SrtOrd ==
                        System.ComponentModel.ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    gCtrl.Sort(gCtrl.Columns[e.ColumnIndex], m_SrtOrd);
                    // After the sort, each tagged leaf gets its row's new position, so
                    // _RuntimeLiveDataDispIndex matches the grid again.
                    for (int i = 0; i < gCtrl.Rows.Count; i++)
                    {
                        if (gCtrl.Rows[i].Tag != null)
                            (gCtrl.Rows[i].Tag as LEAF)._RuntimeLiveDataDispIndex = i;
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Live data display window-GrdCtrlLiveData_CellClick", ex);
            }
        }
        #endregion Realtime watch window events
        #endregion All mouse click events


        #region Designer generated code
        private System.Windows.Forms.ImageList imageList2;
        /// <summary>
        /// Six columns in order: IED name, LD name, Path, Type, Label (index 4) and Value (index
        /// 5); the handlers address them by index.
        /// </summary>
        private Obsaro.CustomGrid grdRuntimeWindow;
        /// <summary>
        /// Gives access to the application log and to the runtime config helper that writes edited
        /// values.
        /// </summary>
        private GlobalVariables m_GlobalVars;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRuntimeValDisplay));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.grdRuntimeWindow = new CustomGrid();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdRuntimeWindow)).BeginInit();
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
            // grdRuntimeWindow
            // 
            this.grdRuntimeWindow.AllowUserToAddRows = false;
            this.grdRuntimeWindow.AllowUserToDeleteRows = false;
            this.grdRuntimeWindow.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdRuntimeWindow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdRuntimeWindow.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdRuntimeWindow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdRuntimeWindow.ColumnHeaderLineColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdRuntimeWindow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdRuntimeWindow.ColumnHeadersHeight = 32;
            this.grdRuntimeWindow.ColumnHeaderTextColor = System.Drawing.Color.White;
            this.grdRuntimeWindow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column8,
            this.Column1,
            this.Column2,
            this.Column4,
            this.Column3});
            this.grdRuntimeWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRuntimeWindow.EnableHeadersVisualStyles = false;
            this.grdRuntimeWindow.GridColor = System.Drawing.Color.Gray;
            this.grdRuntimeWindow.GridHeaderColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(224)))));
            this.grdRuntimeWindow.GridHeaderColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(209)))), ((int)(((byte)(178)))));
            this.grdRuntimeWindow.Location = new System.Drawing.Point(0, 0);
            this.grdRuntimeWindow.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.grdRuntimeWindow.MultiSelect = false;
            this.grdRuntimeWindow.Name = "grdRuntimeWindow";
            this.grdRuntimeWindow.RowHeadersVisible = false;
            this.grdRuntimeWindow.RowTemplate.Height = 18;
            this.grdRuntimeWindow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdRuntimeWindow.Size = new System.Drawing.Size(879, 533);
            this.grdRuntimeWindow.TabIndex = 1;
            this.grdRuntimeWindow.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdRuntimeWindow_CellMouseClick);
            this.grdRuntimeWindow.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.grdRuntimeWindow_SortCompare);
            this.grdRuntimeWindow.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdRuntimeWindow_CellEndEdit);
            this.grdRuntimeWindow.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdRuntimeWindow_CellClick);
            // 
            // Column7
            // 
            this.Column7.HeaderText = "IED name";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "LD name";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Path";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 200;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Type";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 120;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Label";
            this.Column4.Name = "Column4";
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "Value";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // frmRuntimeValDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(879, 533);
            this.Controls.Add(this.grdRuntimeWindow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmRuntimeValDisplay";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IED Details";
            this.Load += new System.EventHandler(this.frmIEDDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdRuntimeWindow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;

    }
}
