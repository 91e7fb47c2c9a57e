/*
 * Shows sampled-value (SV) streams in a Syncfusion grid, one row per stream, and lets the user
 * pick a stream and edit each channel's label, scale factor and offset in a second grid below it.
 * Rows arrive through m_SVScanInstnce_OnNewDatasetDiscovered, which both the scanner's event and
 * loadConfigFromFile call. It moves onto the UI thread, updates the row indexFinder finds or
 * appends a new one, and keeps the SVDataSet in that row's column-0 Tag. A row click, checkbox
 * click or closed drop-down calls fillGrdCtrlSVData, which sets currentSVDataSet and
 * currentRowIndex. GrdCtrlSVData_CellEndEdit then writes edits into that object and into
 * m_GlobalVars._SVDatasetCollection, and reports them through OnDatasetChangeDiscovered; deleting
 * a row removes the stream from the same global collections.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Specialized;
using Syncfusion.Windows.Forms.Grid;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Obsaro
{
    public partial class frmSVConfiguration : Form
    {
        /// <summary>
        /// Signature of the change notification: the whole dataset plus the single channel whose
        /// lower-grid row was just edited.
        /// </summary>
        public delegate void DiscoverDatasetChangeEventHandler(SVDataSet svDataSet, SVChannels svChannel);
        /// <summary>
        /// Raised only from GrdCtrlSVData_CellEndEdit, after the edited dataset has replaced its
        /// entry in _SVDatasetCollection; no event fires when no entry matches.
        /// </summary>
        public event DiscoverDatasetChangeEventHandler OnDatasetChangeDiscovered;       
        /// <summary>
        /// Shared application state: the SV scanner, the global dataset collection, the sample-rate
        /// maps and the flags mirrored from the two checkboxes.
        /// </summary>
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Row index of the last checkbox click in the upper grid; it is only written in this file.
        /// </summary>
        private int _iSubstationSelectedRow;
        /// <summary>
        /// Dataset whose channels the lower grid shows; set by fillGrdCtrlSVData and the drop-down
        /// handler, and changed in place by CellEndEdit. While it is null, CellEndEdit ignores
        /// every edit.
        /// </summary>
        private SVDataSet currentSVDataSet;
        /// <summary>
        /// Upper-grid row of currentSVDataSet, so CellEndEdit can store the edited object back in
        /// that row's Tag.
        /// </summary>
        private int currentRowIndex;
        private List<SVRateObj> svRateObjLst;
        /// <summary>
        /// Text a lower-grid cell held when editing began, captured by CellBeginEdit; CellEndEdit
        /// puts it back when a scale factor or offset falls outside 0 to 1000.
        /// </summary>
        private string oldValue = "";
        /// <summary>
        /// The globals are stored before the grid is built, and m_SVScanInstnce must already exist,
        /// because the subscription at the end dereferences it.
        /// </summary>
        public frmSVConfiguration(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();

            // Initialize SV DataGrid
            InitializeSVGrid();

            // Discovery events may arrive on a thread other than the UI thread; the handler goes
            // back to the UI thread through Invoke before it touches the grid.
            m_GlobalVars.m_SVScanInstnce.OnNewDatasetDiscovered += new SVHelper.DiscoverNewDatasetEventHandler(m_SVScanInstnce_OnNewDatasetDiscovered);
            
        }

        /// <summary>
        /// Adds to the designer setup: one frozen header row, multi-cell selection, a sortable
        /// header cell model and merged header cells, then writes the captions. BeginUpdate and
        /// EndUpdate hold back repainting until every step is done.
        /// </summary>
        private void InitializeSVGrid()
        {
            syncGrdDataset.BeginUpdate();

            // Data columns run 1 to 17: column 1 holds the details button, 2 to 13 the stream
            // fields, 14 and 15 the data type and data order drop-downs, and 17 the delete button,
            // as the designer's range styles set them.
            this.syncGrdDataset.ColCount = 17;

            // Row 0 is the header row; SetFrozenCount below keeps it in view while data rows
            // scroll.
            this.syncGrdDataset.Rows.HeaderCount = 1; ;

            //Sets the Row as Frozen Rows
            syncGrdDataset.Rows.SetFrozenCount(1, true);

            this.syncGrdDataset.ResizeRowsBehavior = GridResizeCellsBehavior.OutlineHeaders;

            this.syncGrdDataset.AllowSelection = GridSelectionFlags.Row | GridSelectionFlags.Table | GridSelectionFlags.Cell | GridSelectionFlags.Multiple | GridSelectionFlags.Shift | GridSelectionFlags.Keyboard | GridSelectionFlags.AlphaBlend;

            // Registers a sortable column-header cell model under the name "ColumnHeaderCell", so
            // styles can use that name as a cell type.
            this.syncGrdDataset.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(syncGrdDataset.Model));

            // Turns off the undo/redo command stack, so the many cell writes the code makes are
            // not recorded as user actions.
            this.syncGrdDataset.CommandStack.Enabled = false;

            // Each covered range merges rows 0 and 1 of one column into a single header cell. The
            // ranges for columns 9 and 10 do not reach row 1, which leaves room for the
            // sub-captions setSyncGridHeader writes there.
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 2, 1, 2));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 3, 1, 3));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 4, 1, 4));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 5, 1, 5));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 6, 1, 6));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 7, 1, 7));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 8, 1, 8));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 9, 0, 9));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 10, 0, 9));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 11, 1, 11));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 12, 1, 12));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 13, 1, 13));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 14, 1, 14));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 15, 1, 15));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 16, 1, 16));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 17, 1, 17));

            GridRangeStyle headerStyle1 = new GridRangeStyle(0, 1);
            headerStyle1.StyleInfo.Font.FontStyle = System.Drawing.FontStyle.Bold;
            headerStyle1.StyleInfo.Font.Size = 10;
            headerStyle1.StyleInfo.BaseStyle = "Column Header";
            headerStyle1.StyleInfo.CellAppearance = GridCellAppearance.Raised;
            headerStyle1.StyleInfo.CellType = GridCellTypeName.PushButton;
            headerStyle1.StyleInfo.Description = "+";
            headerStyle1.StyleInfo.Interior = new
            Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.SystemColors.InactiveCaptionText, System.Drawing.SystemColors.InactiveCaption);

            // Captions are written last, after the column count and the merges are in place, so
            // every cell they address already exists.
            setSyncGridHeader();

            this.syncGrdDataset.EndUpdate();
        }


        /// <summary>
        /// Starts or stops the designer's 5-second updateTimer; any exception from the Enabled
        /// setter is swallowed.
        /// </summary>
        public void setTimer(bool updateReq)
        {
            try
            {
                updateTimer.Enabled = updateReq;
            }
            catch { }
        }

        /// <summary>
        /// Empties both grids: clears the selection, cuts the upper grid back to its first row and
        /// removes every channel row. Errors are written to the application log, not thrown. It
        /// leaves _SVDatasetCollection alone, so callers such as btnSVPktFilter_Click clear that
        /// collection themselves.
        /// </summary>
        public void ClearAll()
        {
            try
            {
                syncGrdDataset.Selections.Clear();
                syncGrdDataset.Rows.RemoveRange(2, 2);
                // Setting RowCount to 1 drops every row after row 1, whatever RemoveRange above
                // removed.
                syncGrdDataset.RowCount = 1;
                syncGrdDataset.Refresh();
                GrdCtrlSVData.Rows.Clear();
            }
            catch
            (Exception ex)
            {
                // This method logs through the application log with type AppError; the other
                // handlers in this form write to LogUtils instead.
                m_GlobalVars._ApplicationLog.AddNewLog("SV Configuration window-Clear all messages", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Writes the upper grid's captions into row 0, plus the VLAN sub-captions into row 1. Some
        /// captions come from the "frmGOOSEConf" language resources and the rest are fixed English.
        /// It then titles the lower grid's columns and the label above that grid.
        /// </summary>
        private void setSyncGridHeader()
        {


            string ResResourceFile = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
            // ResourceManager looks strings up by name for the current UI culture; GetString
            // returns null for a name the resource set does not contain.
            ResourceManager rm = new ResourceManager(ResResourceFile, typeof(frmParent).Assembly);

            this.syncGrdDataset[0, 2].Text = "Source MAC Address";
            this.syncGrdDataset[0, 3].Text = "Dest MAC Address";
            this.syncGrdDataset[0, 4].Text = "SV ID";
            this.syncGrdDataset[0, 5].Text = rm.GetString("IED_Name");
            this.syncGrdDataset[0, 6].Text = rm.GetString("LD_Name");
            this.syncGrdDataset[0, 7].Text = "AppID";
            this.syncGrdDataset[0, 8].Text = rm.GetString("Dataset_name");
            this.syncGrdDataset[0, 9].Text = rm.GetString("_VLAN");
            // Row 1 under columns 9 and 10 carries the two sub-captions that sit beneath the VLAN
            // heading in row 0.
            this.syncGrdDataset[1, 9].Text = rm.GetString("_ID");
            this.syncGrdDataset[1, 10].Text = rm.GetString("_Priority");
            // "/ s" is appended to whatever text the resource supplies for the sample-rate
            // caption.
            this.syncGrdDataset[0, 11].Text = rm.GetString("Sample_Rate") + "/ s";
            this.syncGrdDataset[0, 12].Text = "ASDU";
            this.syncGrdDataset[0, 13].Text = "Sync";
            this.syncGrdDataset[0, 14].Text = rm.GetString("Show_Live_Data");
            this.syncGrdDataset[0, 15].Text = "Data Type";
            this.syncGrdDataset[0, 16].Text = "Select Data Order";

            // Lower-grid captions are set by position, so they follow the designer's column order:
            // 0 channel ID, 1 custom label, 2 the hidden default value, 3 data type, 4 scale
            // factor and 5 offset.
            this.GrdCtrlSVData.Columns[0].HeaderText = rm.GetString("Channel_ID");
            this.GrdCtrlSVData.Columns[1].HeaderText = rm.GetString("custom_label");
            this.GrdCtrlSVData.Columns[2].HeaderText = "Data Type";
            this.GrdCtrlSVData.Columns[3].HeaderText = "Data Type";
            this.GrdCtrlSVData.Columns[4].HeaderText = "Scale Factor";
            // label3 is the title bar docked above the lower grid; its text comes from the
            // resource name "MsgDetls".
            this.label3.Text = rm.GetString("MsgDetls");
        }

        /// <summary>
        /// Turns a source MAC such as "00-11-22-33-44-55" into "Name (00-11-22-33-44-55)" using
        /// manuf.txt in the application folder. The input comes back unchanged when no line matches,
        /// the matching line has no tab, or the file cannot be read.
        /// strSourceMAC needs at least 8 characters because the prefix test sits outside the try.
        /// The file is read again on every call, which is once per row written or matched.
        /// </summary>
        private string getOUIName(string strSourceMAC)
        {
            // An address with this prefix skips the vendor lookup and is shown exactly as
            // received.
            if (strSourceMAC.Substring(0, 8) == "AB-CD-EF")
            {
                return strSourceMAC;
            }

            string macString = strSourceMAC;
            // The lookup matches with colons and in upper case, so the dashed input is rewritten
            // first. Its first 8 characters, e.g. "00:11:22", form the three-byte prefix that is
            // searched for.
            string DisplayName = strSourceMAC.Replace('-', ':');
            try
            {
                // The whole file is read on every call; a missing or unreadable file ends up in
                // the outer catch, which returns the input unchanged.
                string[] lines = File.ReadAllLines(Application.StartupPath + "\\manuf.txt");
                foreach (string ouiItem in lines)
                {                      
                    // A candidate line is at least 10 characters long, has ':' as its third
                    // character and contains the 8-character prefix anywhere in it.
                    if (ouiItem.Length >= 10 && (ouiItem.ToCharArray())[2] == ':' && ouiItem.Contains(DisplayName.ToUpper().Substring(0, 8)))
                    {
                        // A line containing "IeeeRegi" hands the search to getIeeeVal with a
                        // longer prefix: first the first 15 characters, e.g. "00:11:22:33:44:",
                        // and if that finds nothing, the first 11, "00:11:22:33". An input shorter
                        // than 15 characters throws in Substring and the outer catch returns the
                        // input.
                        if (ouiItem.Contains("IeeeRegi"))
                        {
                            macString = getIeeeVal(DisplayName.ToUpper().Substring(0, 15), strSourceMAC);
                            if (macString != string.Empty)
                            {
                                break;
                            }
                            else
                                macString = getIeeeVal(DisplayName.ToUpper().Substring(0, 11), strSourceMAC);
                            // The loop ends after the second search either way, and its result,
                            // empty or not, becomes the return value.
                            break;
                        }
                        else
                        {
                            try
                            {
                                // The text after the first tab is taken and its first
                                // space-separated word becomes the name. For example
                                // "00:11:22<TAB>Abc Def" with input "00-11-22-33-44-55" gives "Abc
                                // (00-11-22-33-44-55)"; the parentheses keep the original dashed
                                // form.
                                string getOUIFromFile = ouiItem.Split(new char[] { '\t' })[1];
                                macString = getOUIFromFile.Split(new char[] { ' ' })[0].Trim();
                                macString = macString + " " + "(" + strSourceMAC + ")";
                                break;

                            }
                            catch
                            {
                                // A matching line without a tab throws in Split(...)[1]; this
                                // catch stops the search and keeps the input as the result.
                                break;
                            }
                        }
                    }
                }

            }
            catch
            { 
                macString = strSourceMAC;
            }
            return macString;
        }

        /// <summary>
        /// Returns "Name (actualMACAddress)" from the first manuf.txt line that contains macAddress
        /// anywhere, using the same first-word rule as getOUIName. Returns an empty string when no
        /// line matches or the file cannot be read.
        /// </summary>
        private string getIeeeVal(string macAddress, string actualMACAddress)
        {
            string macString = string.Empty;
            try
            {
                string[] lines = File.ReadAllLines(Application.StartupPath + "\\manuf.txt");
                foreach (string ouiItem in lines)
                {
                    if (ouiItem.Contains(macAddress))
                    {
                        // A matching line without a tab throws here. macString is only assigned
                        // after a successful split, so the catch returns string.Empty.
                        string getOUIFromFile = ouiItem.Split(new char[] { '\t' })[1];
                        macString = getOUIFromFile.Split(new char[] { ' ' })[0].Trim();
                        macString = macString + " " + "(" + actualMACAddress + ")";
                        break;
                    }
                }
            }
            catch
            { 
            }
            return macString;
        }

        /// <summary>
        /// Adds or refreshes one upper-grid row for a dataset. On an existing row, indexVal 0
        /// paints the row light grey and any other value paints it white; loadConfigFromFile passes
        /// 1. While "Allow addition" is unchecked nothing is written, even for a stream that
        /// already has a row. A dataset with an empty svID never gets a new row.
        /// </summary>
        void m_SVScanInstnce_OnNewDatasetDiscovered(SVDataSet _svData, int indexVal)
        {
            MethodInvoker handleWhileInvokeCall = null;
            try
            {
                if (handleWhileInvokeCall == null)
                {
                    // The delegate captures _svData and indexVal and runs on the UI thread through
                    // the Invoke call below, so every grid access happens on that thread.
                    handleWhileInvokeCall = new MethodInvoker(delegate()
                    {
                        if (ckbRecvNewItem.Checked == false)
                            return;

                        // indexFinder matches on SV ID and the displayed source MAC; -1 means the
                        // stream has no row yet.
                        int selRow = indexFinder(_svData);
                        if (selRow != -1)
                        {
                            syncGrdDataset.BeginUpdate();
                            // Writing starts at column 2 because column 1 keeps the designer's
                            // details button. i advances once per write, so each field's column
                            // depends on every write before it.
                            int i = 2;
                            String[] strRtr = { "/" };
                            // DatSet may contain '/': only the part after the first '/' is shown,
                            // so "A/B" shows "B" and "A/B/C" also shows "B".
                            string[] datasetMode = _svData.DatSet.Split(strRtr, StringSplitOptions.None);
                            syncGrdDataset[selRow, i++].Text = getOUIName(_svData.SourceMACAdd);
                            syncGrdDataset[selRow, i++].Text = _svData.multiCast;
                            syncGrdDataset[selRow, i++].Text = _svData.svID;
                            // Columns 5 and 6 (the IED and LD name captions) get a dash
                            // placeholder; this method has no value for them.
                            syncGrdDataset[selRow, i++].Text = "     -    ";
                            syncGrdDataset[selRow, i++].Text = "     -    ";
                            syncGrdDataset[selRow, i++].Text = _svData.AppID;
                            if (datasetMode.Length > 1)
                                syncGrdDataset[selRow, i++].Text = datasetMode[1].ToString();
                            else
                            {
                                // An empty dataset name is replaced with " - " on the SVDataSet
                                // object itself, not only in the cell.
                                if (_svData.DatSet == "")
                                {
                                    _svData.DatSet = " - ";
                                }
                                syncGrdDataset[selRow, i++].Text = _svData.DatSet;
                            }
                            syncGrdDataset[selRow, i++].Text = _svData.vlanID.ToString();
                            syncGrdDataset[selRow, i++].Text = _svData.priority.ToString();
                            // The grid shows SmpRate + 1, e.g. a stored 3 appears as 4.
                            // fillGrdCtrlSVData reads column 11 as the row's sample rate and uses
                            // it to test whether the row holds data.
                            syncGrdDataset[selRow, i++].Text = (_svData.SmpRate + 1).ToString();
                            syncGrdDataset[selRow, i++].Text = _svData.ASDU.ToString();
                            int test = 48;
                            // Adding 48 turns the sync codes 0, 1 and 2 into the characters '0',
                            // '1' and '2' that the switch matches; _svData keeps its code. Any
                            // other value matches no case and leaves the Sync cell unwritten.
                            char smpSynch = (char)(_svData.SmpSynch + test);
                            switch (smpSynch)
                            {
                                case '0':
                                    syncGrdDataset[selRow, i++].Text = "Not Available";
                                    break;
                                case '1':
                                    syncGrdDataset[selRow, i++].Text = "Local";
                                    break;
                                case '2':
                                    syncGrdDataset[selRow, i++].Text = "Global";
                                    break;
                            }

                            // Column 14 becomes a fixed Integer/Float drop-down set to "Integer".
                            // The choice is copied into SmpDataType only when
                            // syncGrdDataset_CurrentCellCloseDropDown runs.
                            StringCollection switchList = new StringCollection();
                            switchList.Add("Integer");
                            switchList.Add("Float");
                            syncGrdDataset[selRow, 14].CellType = "ComboBox";
                            syncGrdDataset[selRow, 14].ChoiceList = switchList;
                            syncGrdDataset[selRow, 14].Text = switchList[0].ToString();
                            syncGrdDataset[selRow, 14].ExclusiveChoiceList = true;

                            // Column 15 chooses the order of value and quality within each pair.
                            // An existing row is set to "Value-Quality" here, while a new row
                            // below starts at "Quality-Value". Neither text reaches SmpDataOrder
                            // until the user closes the drop-down.
                            StringCollection dataOrderList = new StringCollection();
                            dataOrderList.Add("Quality-Value");
                            dataOrderList.Add("Value-Quality");
                            syncGrdDataset[selRow, 15].CellType = "ComboBox";
                            syncGrdDataset[selRow, 15].ChoiceList = dataOrderList;
                            syncGrdDataset[selRow, 15].ExclusiveChoiceList = true;
                            syncGrdDataset[selRow, 15].Text = dataOrderList[1].ToString();

                            //save data preferences to cell tag
                            syncGrdDataset[selRow, 0].Tag = _svData;

                            // indexVal 0 greys cells 0 to 15 of the row, and any other value
                            // resets them to white; columns 16 and 17 keep their designer style.
                            if (indexVal == 0)
                            {
                                syncGrdDataset[selRow, 0].BackColor = syncGrdDataset[selRow, 1].BackColor = syncGrdDataset[selRow, 2].BackColor = syncGrdDataset[selRow, 3].BackColor = Color.LightGray;
                                syncGrdDataset[selRow, 4].BackColor = syncGrdDataset[selRow, 5].BackColor = syncGrdDataset[selRow, 6].BackColor = syncGrdDataset[selRow, 7].BackColor = Color.LightGray;
                                syncGrdDataset[selRow, 8].BackColor = syncGrdDataset[selRow, 9].BackColor = syncGrdDataset[selRow, 10].BackColor = syncGrdDataset[selRow, 11].BackColor = Color.LightGray;
                                syncGrdDataset[selRow, 12].BackColor = syncGrdDataset[selRow, 13].BackColor = syncGrdDataset[selRow, 14].BackColor = syncGrdDataset[selRow, 15].BackColor = Color.LightGray;
                            }
                            else
                            {
                                syncGrdDataset[selRow, 0].BackColor = syncGrdDataset[selRow, 1].BackColor = syncGrdDataset[selRow, 2].BackColor = syncGrdDataset[selRow, 3].BackColor = Color.White;
                                syncGrdDataset[selRow, 4].BackColor = syncGrdDataset[selRow, 5].BackColor = syncGrdDataset[selRow, 6].BackColor = syncGrdDataset[selRow, 7].BackColor = Color.White;
                                syncGrdDataset[selRow, 8].BackColor = syncGrdDataset[selRow, 9].BackColor = syncGrdDataset[selRow, 10].BackColor = syncGrdDataset[selRow, 11].BackColor = Color.White;
                                syncGrdDataset[selRow, 12].BackColor = syncGrdDataset[selRow, 13].BackColor = syncGrdDataset[selRow, 14].BackColor = syncGrdDataset[selRow, 15].BackColor = Color.White;
                            }
                            // EndUpdate comes before Refresh so that all the batched writes are
                            // painted at once.
                            syncGrdDataset.EndUpdate();
                            syncGrdDataset.Refresh();
                            // Returning here keeps an existing stream from also being appended by
                            // the code below.
                            return;
                        }

                        syncGrdDataset.BeginUpdate();
                        if (_svData.svID != "")
                        {
                            // The new row is appended last, and RowCount after the increment is
                            // its index: RowCount 3 becomes 4 and the fields go into row 4.
                            syncGrdDataset.RowCount += 1;
                            selRow = syncGrdDataset.RowCount;

                            int j = 2;
                            String[] strRtr = { "/" };
                            string[] datasetMode = _svData.DatSet.Split(strRtr, StringSplitOptions.None);

                            syncGrdDataset[selRow, j++].Text = getOUIName(_svData.SourceMACAdd);
                            syncGrdDataset[selRow, j++].Text = _svData.multiCast;
                            syncGrdDataset[selRow, j++].Text = _svData.svID;
                            syncGrdDataset[selRow, j++].Text = "     -    ";
                            syncGrdDataset[selRow, j++].Text = "     -    ";
                            syncGrdDataset[selRow, j++].Text = _svData.AppID;
                            // Unlike the update path, a new row shows DatSet whole, without
                            // splitting at '/' and without replacing an empty name.
                            syncGrdDataset[selRow, j++].Text = _svData.DatSet;
                            syncGrdDataset[selRow, j++].Text = _svData.vlanID.ToString();
                            syncGrdDataset[selRow, j++].Text = _svData.priority.ToString();
                            syncGrdDataset[selRow, j++].Text = (_svData.SmpRate + 1).ToString();
                            syncGrdDataset[selRow, j++].Text = _svData.ASDU.ToString();
                            int test = 48;
                            char smpSynch = (char)(_svData.SmpSynch + test);
                            switch (smpSynch)
                            {
                                case '0':
                                    syncGrdDataset[selRow, j++].Text = "Not Available";
                                    break;
                                case '1':
                                    syncGrdDataset[selRow, j++].Text = "Local";
                                    break;
                                case '2':
                                    syncGrdDataset[selRow, j++].Text = "Global";
                                    break;
                            }

                            StringCollection switchList = new StringCollection();
                            switchList.Add("Integer");
                            switchList.Add("Float");
                            syncGrdDataset[selRow, 14].CellType = "ComboBox";
                            syncGrdDataset[selRow, 14].ChoiceList = switchList;
                            syncGrdDataset[selRow, 14].Text = switchList[0].ToString();
                            syncGrdDataset[selRow, 14].ExclusiveChoiceList = true;

                            StringCollection dataOrderList = new StringCollection();
                            dataOrderList.Add("Quality-Value");
                            dataOrderList.Add("Value-Quality");
                            syncGrdDataset[selRow, 15].CellType = "ComboBox";
                            syncGrdDataset[selRow, 15].ChoiceList = dataOrderList;
                            syncGrdDataset[selRow, 15].ExclusiveChoiceList = true;
                            syncGrdDataset[selRow, 15].Text = dataOrderList[0].ToString();

                            //save data preferences to cell tag
                            syncGrdDataset[selRow, 0].Tag = _svData;
                        }

                        syncGrdDataset.EndUpdate();
                        syncGrdDataset.Refresh();
                    });
                }

                // Invoke blocks the calling thread until the delegate has finished on the UI
                // thread. It throws if the form's window handle does not exist yet, and that error
                // lands in the log below.
                this.Invoke(handleWhileInvokeCall);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }        

        /// <summary>
        /// Rebuilds SV datasets from the SVConfig section of an SCL-style XML document and lists
        /// each new one through the discovery handler. The document is loaded from
        /// GStaticVars.sLoadedGCSFile when that path is non-empty; otherwise the XmlDocForSVTrend
        /// already held is used. Errors are swallowed, either for one entry or for the whole load.
        /// </summary>
        public void loadConfigFromFile()
        {
            System.Xml.XmlDocument xmlIED = new System.Xml.XmlDocument();
            try
            {
                string loadFile = GStaticVars.sLoadedGCSFile;
                // A null sLoadedGCSFile throws on Length, and the outer catch then ends the load
                // silently.
                if (GStaticVars.sLoadedGCSFile.Length > 0)
                {
                    xmlIED.Load(GStaticVars.sLoadedGCSFile);
                    // The parsed document is kept in the globals, so a later call with an empty
                    // path reuses it.
                    m_GlobalVars.XmlDocForSVTrend = xmlIED;
                }
                else
                {
                    xmlIED = m_GlobalVars.XmlDocForSVTrend;
                }

                if (xmlIED == null)
                    return;

                // local-name() makes the query ignore namespaces. It selects ConfigType elements
                // of type SVConfig inside a Private element of type SVConfig, within the first SV
                // child of the SCL root.
                string XpathString = "/*[local-name()='SCL']/*[local-name()='SV'][1]   /*[local-name()='Private'][@type='SVConfig']/*[local-name() = 'ConfigType'][@type='SVConfig'] ";

                XmlNodeList nodelstAccAddress = xmlIED.SelectNodes(XpathString);
                
                SVDataSet data = null;
                if (nodelstAccAddress != null && nodelstAccAddress.Count > 0)
                {
                    for (int i = 0; i < nodelstAccAddress.Count; i++)
                    {
                        try
                        {
                            // Defaults for missing attributes are "-" for the dataset name and
                            // empty strings for the rest. An empty SampleRate or SampleLength
                            // fails in Convert.ToUInt16, and the inner catch then skips that
                            // entry.
                            string strDatSet = "-";
                            string svID = "";
                            string macAddr = "";
                            string smpRate = "";
                            string smpLength = "";
                            if (nodelstAccAddress[i].Attributes["IEDName"] != null)
                            { }
                            if (nodelstAccAddress[i].Attributes["LD"] != null)
                            { }
                            if (nodelstAccAddress[i].Attributes["SVID"] != null)
                            { svID = nodelstAccAddress[i].Attributes["SVID"].Value; }
                            if (nodelstAccAddress[i].Attributes["DatasetName"] != null)
                            { strDatSet = nodelstAccAddress[i].Attributes["DatasetName"].Value; }
                            if (nodelstAccAddress[i].Attributes["MACAddress"] != null)
                            { macAddr = nodelstAccAddress[i].Attributes["MACAddress"].Value; }
                            if (nodelstAccAddress[i].Attributes["VLANID"] != null)
                            { }
                            if (nodelstAccAddress[i].Attributes["VLANPriority"] != null)
                            { }
                            if (nodelstAccAddress[i].Attributes["SampleRate"] != null)
                            { smpRate = nodelstAccAddress[i].Attributes["SampleRate"].Value; }
                            if (nodelstAccAddress[i].Attributes["SampleLength"] != null)
                            { smpLength = nodelstAccAddress[i].Attributes["SampleLength"].Value; }
                            if (nodelstAccAddress[i].Attributes["SampleSync"] != null)
                            { }

                            // The dataset is built from svID, the entry's position i, the dataset
                            // name, sample rate, sample length and MAC; every other constructor
                            // argument is a fixed zero, empty string or '\0'.
                            data = new SVDataSet(svID, i, strDatSet, 0, Convert.ToUInt16(smpRate), Convert.ToUInt16(smpLength), "", macAddr, 0, 0, '\0', 1, "", 0, 0);
                           
                            int countVal = 1;
                            SVChannels channelData = null;
                            // channelList is cleared so that only this entry's child elements
                            // become channels.
                            data.channelList.Clear();

                            foreach (XmlNode channelNode in nodelstAccAddress[i].ChildNodes)
                            {
                                // The post-increment names the channels "Channel1", "Channel2" and
                                // so on, in document order.
                                channelData = new SVChannels("Channel" + countVal++.ToString(), macAddr, svID, 0, Convert.ToInt32(smpRate));

                                // A child without DefaultLabel, OffSet or ScaleFactor throws here,
                                // and the inner catch drops the whole entry, not just that
                                // channel.
                                channelData.selectedDefaultLabel = channelNode.Attributes["DefaultLabel"].Value;
                                channelData.selectedSmplOffSet = Convert.ToDouble(channelNode.Attributes["OffSet"].Value);
                                channelData.selectedSmplScaleFactor = Convert.ToDouble(channelNode.Attributes["ScaleFactor"].Value);

                                data.channelList.Add(channelData);
                            }

                            // Contains uses the collection's equality for SVDataSet. Only entries
                            // it reports as new are added and shown. While ckbRecvNewItem is
                            // unchecked, such an entry still joins the collection but gets no row.
                            if (m_GlobalVars._SVDatasetCollection.Contains(data) == false)
                            {
                                m_GlobalVars._SVDatasetCollection.Add(data);
                                // Called directly on this thread with indexVal 1, so a matched row
                                // turns white; Invoke runs the delegate at once when the caller is
                                // already on the UI thread.
                                m_SVScanInstnce_OnNewDatasetDiscovered(data, 1);
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Finds the row whose trimmed column 4 (SV ID) and column 2 (source MAC) texts equal the
        /// dataset's svID and SourceMACAdd as getOUIName shows it, case-sensitively. Returns -1
        /// when no row matches or a cell read throws.
        /// </summary>
        private int indexFinder(SVDataSet _svData)
        {
            int retVar = -1;
            try
            {
                // Rows 1 to RowCount are scanned inclusively. The SV ID test comes first, so the
                // file read inside getOUIName only happens for rows whose SV ID already matches.
                for (int i = 1; i <= syncGrdDataset.RowCount; i++)
                {
                    if (syncGrdDataset[i, 4].Text.Trim().Equals(_svData.svID.Trim()) && syncGrdDataset[i, 2].Text.Trim().Equals(getOUIName(_svData.SourceMACAdd).Trim()))
                    {
                        retVar = i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return retVar;
        }

        /// <summary>
        /// Writes a second set of captions into row 0, columns 2 to 8, with the IED and LD names
        /// first and the source MAC in column 6, replacing what setSyncGridHeader wrote there.
        /// </summary>
        private void setHeaderNames()
        {


            string ResResourceFile = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
            ResourceManager rm = new ResourceManager(ResResourceFile, typeof(frmParent).Assembly);


            syncGrdDataset[0, 2].Text = rm.GetString("IED_Name");
            syncGrdDataset[0, 3].Text = rm.GetString("LD_Name");
            syncGrdDataset[0, 4].Text = "SV ID";
            syncGrdDataset[0, 5].Text = rm.GetString("Dataset_name");
            syncGrdDataset[0, 6].Text = "Source MAC";
            syncGrdDataset[0, 7].Text = "Sample Rate";
            syncGrdDataset[0, 8].Text = "Sample Length";
        }

        /// <summary>
        /// A click on any upper-grid cell shows that row's channels; fillGrdCtrlSVData ignores rows
        /// with no sample rate in column 11.
        /// </summary>
        private void syncGrdDataset_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                fillGrdCtrlSVData(e.RowIndex, false);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fills the lower grid with one row per channel of the dataset in the Tag of row
        /// lRowIndex, and makes that dataset the target of later edits. SampleLength / 4 gives the
        /// channel count, e.g. 64 gives 16 rows. channelList must hold at least that many entries;
        /// otherwise indexing throws, the fill stops and the error is logged. Missing labels and
        /// scale factors are filled in on the dataset itself, so they persist.
        /// </summary>
        private void fillGrdCtrlSVData(int lRowIndex, bool showLiveData)
        {
            try
            {
                // A value in column 11 (sample rate) is the test for "row has data": header and
                // empty rows have none there and leave the lower grid as it is.
                if (syncGrdDataset[lRowIndex, 11].CellValue != null && syncGrdDataset[lRowIndex, 11].CellValue.ToString() != "")
                {
                    GrdCtrlSVData.Rows.Clear();
                        // This is the Tag the discovery handler stored. A row without one makes
                        // svData null, the loop's first use of it throws, and the lower grid stays
                        // cleared.
                        SVDataSet svData = syncGrdDataset[lRowIndex, 0].Tag as SVDataSet;
                        // These are set before the loop, so later edits refer to this dataset even
                        // if filling stops part-way.
                        currentSVDataSet = svData;
                        currentRowIndex = lRowIndex;
                        int sampleRate = Convert.ToInt32(((syncGrdDataset[lRowIndex, 11].CellValue).ToString()));

                        for (int i = 1; i <= svData.SampleLength / 4; i++)
                        {
                            GrdCtrlSVData.Rows.Add();
                            // Column 0 shows the 1-based channel number.
                            GrdCtrlSVData[0, i - 1].Value = i;
                            // A channel without a label gets one here: fixed names for a 64-byte
                            // set, "Chnl_1", "Chnl_2", … otherwise. A label read from the file or
                            // typed into column 1 is kept.
                            if (string.IsNullOrEmpty(svData.channelList[i - 1].selectedDefaultLabel) && svData.SampleLength == 64)
                            {
                                if (i == 1)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "IA.Amp";
                                }
                                else if (i == 2)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "IA.q";
                                }
                                else if (i == 3)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "IB.Amp";
                                }
                                else if (i == 4)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "IB.q";
                                }
                                else if (i == 5)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "IC.Amp";
                                }
                                else if (i == 6)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "IC.q";
                                }
                                else if (i == 7)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "IN.Amp";
                                }
                                else if (i == 8)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "IN.q";
                                }
                                else if (i == 9)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "VA.Vol";
                                }
                                else if (i == 10)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "VA.q";
                                }
                                else if (i == 11)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "VB.Vol";
                                }
                                else if (i == 12)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "VB.q";
                                }
                                else if (i == 13)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "VC.Vol";
                                }
                                else if (i == 14)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "VC.q";
                                }
                                else if (i == 15)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "VN.Vol";
                                }
                                else if (i == 16)
                                {
                                    svData.channelList[i - 1].selectedDefaultLabel = "VN.q";
                                }
                            }
                            else if (string.IsNullOrEmpty(svData.channelList[i - 1].selectedDefaultLabel))
                            {
                                svData.channelList[i - 1].selectedDefaultLabel = "Chnl_" + i;
                            }
                            // The label shown in column 1 is the stored one, so a label typed
                            // earlier reappears when the row is shown again.
                            GrdCtrlSVData[1, i - 1].Value = svData.channelList[i - 1].selectedDefaultLabel;


                            // Column 2, hidden in the designer, holds 1 or 0 depending on whether
                            // live data was requested.
                            if (showLiveData)
                                GrdCtrlSVData[2, i - 1].Value = 1;
                            else
                                GrdCtrlSVData[2, i - 1].Value = 0;

                            // Channels come in value/quality pairs. With SmpDataOrder 0
                            // (Quality-Value) the even channels 2, 4, … are values; with 1
                            // (Value-Quality) the odd channels 1, 3, … are. For example, with
                            // order 1, channel 3 is a value and channel 4 shows "Quality". Any
                            // other SmpDataOrder makes every channel a quality row.
                            if ((svData.SmpDataOrder == 0 && (i % 2) == 0) || (svData.SmpDataOrder == 1 && (i % 2) == 1))
                            {
                                // SmpDataType 0 shows "Integer" and any other value shows "Float",
                                // matching the two items of the column-14 drop-down.
                                if (svData.SmpDataType == 0)
                                {
                                    GrdCtrlSVData[3, i - 1].Value = "Integer";
                                }
                                else
                                {
                                    GrdCtrlSVData[3, i - 1].Value = "Float";
                                }

                                // A channel without a scale factor (-1) gets one from its label:
                                // ".Amp" gives 0.001, ".Vol" gives 0.01 and anything else gives 1.
                                // A scale read from the file or typed into column 4 is kept.
                                if (svData.channelList[i - 1].selectedSmplScaleFactor == -1 && svData.channelList[i - 1].selectedDefaultLabel.Contains(".Amp"))
                                {
                                    svData.channelList[i - 1].selectedSmplScaleFactor = 0.001;
                                }
                                else if (svData.channelList[i - 1].selectedSmplScaleFactor == -1 && svData.channelList[i - 1].selectedDefaultLabel.Contains(".Vol"))
                                {
                                    svData.channelList[i - 1].selectedSmplScaleFactor = 0.01;
                                }
                                else if (svData.channelList[i - 1].selectedSmplScaleFactor == -1)
                                {
                                    svData.channelList[i - 1].selectedSmplScaleFactor = 1;
                                }

                                GrdCtrlSVData[4, i - 1].Value = svData.channelList[i - 1].selectedSmplScaleFactor;

                                if (svData.SampleLength == 64 && svData.channelList[i - 1].selectedSmplScaleFactor == -1)
                                {
                                    svData.channelList[i - 1].selectedSmplScaleFactor = 1;
                                }

                                // The offset is shown as stored; unlike the scale factor, it gets
                                // no default here.
                                GrdCtrlSVData[5, i - 1].Value = svData.channelList[i - 1].selectedSmplOffSet;

                                // Only value channels allow scale factor and offset to be edited.
                                // Quality rows are locked, and their cells 4 and 5 stay empty
                                // because the rows were just added.
                                GrdCtrlSVData[4, i - 1].ReadOnly = false;
                                GrdCtrlSVData[5, i - 1].ReadOnly = false;
                            }
                            else
                            {
                                GrdCtrlSVData[3, i - 1].Value = "Quality";
                                GrdCtrlSVData[4, i - 1].ReadOnly = true;
                                GrdCtrlSVData[5, i - 1].ReadOnly = true;
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles a checkbox click in the upper grid. It remembers the row, writes the row's Tag
        /// object over the matching collection entry, and then shows the row's channels without
        /// live data. Rows below 1 and rows without a Tag are ignored.
        /// </summary>
        private void syncGrdDataset_CheckBoxClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                bool showLiveData = false;

                if (e.RowIndex < 1)
                    return;
                _iSubstationSelectedRow = e.RowIndex;

                SVDataSet svData = syncGrdDataset[e.RowIndex, 0].Tag as SVDataSet;

                if (svData == null)
                {
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                
                int lnCnt = 0;
                // Entries match on svID and SourceMACAdd, and the match is replaced at the same
                // position, so the collection keeps its order. lnCnt tracks that position because
                // foreach gives no index, and the break leaves the loop before the enumerator
                // moves on over the changed collection.
                foreach (SVDataSet data in m_GlobalVars._SVDatasetCollection)
                {
                    if (data.svID == svData.svID && data.SourceMACAdd == svData.SourceMACAdd)
                    {
                        m_GlobalVars._SVDatasetCollection[lnCnt] = svData;
                        break;
                    }
                    lnCnt++;
                }

                fillGrdCtrlSVData(e.RowIndex, showLiveData);

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds "row:1:value;" for every upper-grid row whose column 9 holds "1". For example,
        /// rows 2 and 5 give "2:1:x;5:1:y;", where x and y are the column-6 values. It returns when
        /// no row qualifies, and otherwise creates the scanner if there is none.
        /// </summary>
        private void btnSniffer_Click(object sender, EventArgs e)
        {
            string svList = string.Empty;


            short stat = 1;
            int cnt = 0;
            // i runs from 0, so i + 1 addresses data rows 1 to RowCount.
            for (int i = 0; i < syncGrdDataset.RowCount; i++)
            {
                if (((syncGrdDataset[i + 1, 9].CellValue).ToString()) == "1")
                {
                    cnt++;
                    if (svList == string.Empty)
                    { svList = (i + 1) + ":" + stat + ":" + ((syncGrdDataset[i + 1, 6].CellValue).ToString()) + ";"; }
                    else
                    { svList = svList + (i + 1) + ":" + stat + ":" + ((syncGrdDataset[i + 1, 6].CellValue).ToString()) + ";"; }
                }
            }
            if (svList == string.Empty)
            {
                return;
            }

            if (m_GlobalVars.m_SVScanInstnce == null)
            {
                m_GlobalVars.m_SVScanInstnce = new SVHelper(m_GlobalVars);
            }
        }

        /// <summary>
        /// Only rows above 1 respond. The current cell is first moved to column 1 of the clicked
        /// row, because DeleteDataSet takes its row from CurrentCell. Only the column-17 button
        /// selects columns 1 to 13 of the row and asks for deletion.
        /// </summary>
        private void syncGrdDataset_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
        {
            try
            {
                if (e.RowIndex > 1)
                {
                    this.syncGrdDataset.Selections.Clear();

                    // Deactivate(true) drops any pending edit in the previous current cell before
                    // the new cell is activated.
                    syncGrdDataset.CurrentCell.Deactivate(true);
                    syncGrdDataset.CurrentCell.Activate(e.RowIndex, 1);
                    if (e.ColIndex == 17)
                    {
                        this.syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 13), true);
                        DeleteDataSet();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Deletes the current row's dataset after a Yes/No confirmation. It removes the dataset
        /// from _SVDatasetCollection and its svID from SmplRateCollection and
        /// SmplCollectionDisplay, then removes the grid row and clears the channel grid. With no
        /// selection it shows a warning, and a row without a Tag returns silently. Messages come
        /// from the "Message_Labels" resources, and the English text stays when the lookup throws.
        /// </summary>
        private void DeleteDataSet()
        {
            try
            {
                if (this.syncGrdDataset.Selections == null || this.syncGrdDataset.Selections.Count == 0)
                {
                    string message = "Please select a dataset to delete.";
                    try
                    {
                        string strParentResFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager rm = new ResourceManager(strParentResFile, typeof(frmParent).Assembly);

                        message = rm.GetString("frmSubstationMethodsString2");
                    }
                    catch
                    { }

                    MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //Get Selected Row Index
                int rowIndex = this.syncGrdDataset.CurrentCell.RowIndex;
                int colIndex = this.syncGrdDataset.CurrentCell.ColIndex;

                if (syncGrdDataset[rowIndex, 0].Tag == null)
                {
                    return;
                }

                string message2 = "Do you want to delete the SV Item?";
                try
                {
                    string strParentResFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(strParentResFile, typeof(frmParent).Assembly);

                    message2 = rm.GetString("frmSVConfigString2");
                }
                catch
                { }

                if (MessageBox.Show(message2, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The Tag is read again after the dialog, so the removal acts on the same row
                    // the user confirmed.
                    SVDataSet svData = syncGrdDataset[rowIndex, 0].Tag as SVDataSet;
                    if (svData == null)
                    {
                        return;
                    }
                    this.Cursor = Cursors.WaitCursor;

                    // The loop only checks that some entry has the same svID and SourceMACAdd.
                    // What is removed is the Tag object svData itself, and the break leaves the
                    // loop before the enumerator sees the change.
                    foreach (SVDataSet data in m_GlobalVars._SVDatasetCollection)
                    {
                        if (data.svID == svData.svID && data.SourceMACAdd == svData.SourceMACAdd)
                        {
                            m_GlobalVars._SVDatasetCollection.Remove(svData);
                            m_GlobalVars.SmplRateCollection.Remove(svData.svID);
                            m_GlobalVars.SmplCollectionDisplay.Remove(svData.svID);
                            break;
                        }
                    }

                    // RemoveRange takes the first and last row, so (rowIndex, rowIndex) removes
                    // exactly that row and the rows below move up by one.
                    syncGrdDataset.Rows.RemoveRange(rowIndex, rowIndex);
                    GrdCtrlSVData.Rows.Clear();

                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// When a drop-down in column 14 or 15 closes, its value is copied into the row's dataset:
        /// "Integer" gives SmpDataType 0 and anything else 1; "Quality-Value" gives SmpDataOrder 0
        /// and anything else 1. The dataset then replaces the collection entry with the same svID,
        /// source MAC and sample length, and the channel grid is rebuilt.
        /// </summary>
        private void syncGrdDataset_CurrentCellCloseDropDown(object sender, Syncfusion.Windows.Forms.PopupClosedEventArgs e)
        {
            try
            {
                syncGrdDataset.BeginUpdate();
                SVDataSet svData = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as SVDataSet;
                currentSVDataSet = svData;
                // These are set before the column test, so a drop-down anywhere in the row also
                // makes that row the target of channel edits.
                currentRowIndex = syncGrdDataset.CurrentCell.RowIndex;
                if (svData == null)
                {
                    return;
                }

                if (syncGrdDataset.CurrentCell.ColIndex == 14)
                {
                    if (syncGrdDataset.CurrentCell.Renderer.GetCellValue().Equals("Integer"))
                    {
                        svData.SmpDataType = 0;
                    }
                    else
                    {
                        svData.SmpDataType = 1;
                    }
                    syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag = svData;
                }
                else if (syncGrdDataset.CurrentCell.ColIndex == 15)
                {
                    if (syncGrdDataset.CurrentCell.Renderer.GetCellValue().Equals("Quality-Value"))
                    {
                        svData.SmpDataOrder = 0;
                    }
                    else
                    {
                        svData.SmpDataOrder = 1;
                    }
                    syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag = svData;
                }

                // Remove followed by Add moves svData to the end of the collection; the break
                // stops the foreach right after the change.
                foreach (SVDataSet data in m_GlobalVars._SVDatasetCollection)
                {
                    if (data.svID == svData.svID && data.SourceMACAdd == svData.SourceMACAdd && data.SampleLength == svData.SampleLength)
                    {
                        m_GlobalVars._SVDatasetCollection.Remove(data);
                        m_GlobalVars._SVDatasetCollection.Add(svData);
                        break;
                    }
                }

                syncGrdDataset.EndUpdate();
                syncGrdDataset.Refresh();
                // Rebuilding the channel rows makes the value/quality pattern and the type text
                // follow the new settings at once.
                fillGrdCtrlSVData(syncGrdDataset.CurrentCell.RowIndex, false);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void GrdCtrlSVData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (currentSVDataSet != null)
                {
                    if (e.ColumnIndex == 4)
                    {
                        // Both ends are allowed: 0 and 1000 pass, while -0.1 and 1000.5 are
                        // rejected.
                        if (0 > Convert.ToDouble(GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value) || Convert.ToDouble(GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value) > 1000)
                        {
                            string message3 = "Scale Factor should be between 0 and 1000";
                            try
                            {
                                string strParentResFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager rm = new ResourceManager(strParentResFile, typeof(frmParent).Assembly);

                                message3 = rm.GetString("frmSVConfigString3");
                            }
                            catch
                            { }

                            MessageBox.Show(message3, "Scale Factor", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value = oldValue;
                            return;
                        }
                        currentSVDataSet.channelList[e.RowIndex].selectedSmplScaleFactor = Convert.ToDouble(GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value);
                    }
                    else if (e.ColumnIndex == 5)
                    {
                        if (0 > Convert.ToDouble(GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value) || Convert.ToDouble(GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value) > 1000)
                        {
                            string message4 = "Offset value should be between 0 and 1000";
                            try
                            {
                                string strParentResFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager rm = new ResourceManager(strParentResFile, typeof(frmParent).Assembly);

                                message4 = rm.GetString("frmSVConfigString4");
                            }
                            catch
                            { }

                            MessageBox.Show(message4, "Offset Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value = oldValue;
                            return;
                        }
                        currentSVDataSet.channelList[e.RowIndex].selectedSmplOffSet = Convert.ToDouble(GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value);
                    }
                    else if (e.ColumnIndex == 1)
                    {
                        currentSVDataSet.channelList[e.RowIndex].selectedDefaultLabel = Convert.ToString(GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value);
                    }

                    // A match needs svID, SourceMACAdd and SampleLength; the replacement keeps the
                    // entry's position, counted by lnCnt.
                    int lnCnt = 0;
                    foreach (SVDataSet data in m_GlobalVars._SVDatasetCollection)
                    {
                        if (data.svID == currentSVDataSet.svID && data.SourceMACAdd == currentSVDataSet.SourceMACAdd && data.SampleLength == currentSVDataSet.SampleLength)
                        {
                            m_GlobalVars._SVDatasetCollection[lnCnt] = currentSVDataSet;
                            if (OnDatasetChangeDiscovered != null)
                            {
                                // Handlers receive the live dataset object and the channel at the
                                // edited row index, because grid row i shows channelList[i].
                                OnDatasetChangeDiscovered(currentSVDataSet, currentSVDataSet.channelList[e.RowIndex]);
                            }
                            break;
                        }
                        lnCnt++;
                    }

                    // The Tag is updated as well, so later clicks on this row see the edit.
                    syncGrdDataset[currentRowIndex, 0].Tag = currentSVDataSet;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Cancels every lower-grid edit while _SVPlottingStarted is set; otherwise stores the
        /// cell's current text so CellEndEdit can restore it.
        /// </summary>
        private void GrdCtrlSVData_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (m_GlobalVars._SVPlottingStarted)
            {
                e.Cancel = true;
                return;
            }
            oldValue = GrdCtrlSVData[e.ColumnIndex, e.RowIndex].Value.ToString();
        }

        /// <summary>
        /// Takes in a dataset changed elsewhere. It finds the dataset's row by SV ID and displayed
        /// source MAC, as indexFinder does, swaps the old Tag object for the new one in
        /// _SVDatasetCollection (the new one goes to the end) and stores it in the Tag. When no row
        /// matches nothing changes, and the grid text is never rewritten.
        /// </summary>
        public void onConfigChange(SVDataSet _svData)
        {
            for (int i = 1; i <= syncGrdDataset.RowCount; i++)
            {
                if (syncGrdDataset[i, 4].Text.Trim().Equals(_svData.svID.Trim()) && syncGrdDataset[i, 2].Text.Trim().Equals(getOUIName(_svData.SourceMACAdd).Trim()))
                {
                    SVDataSet svData = syncGrdDataset[i, 0].Tag as SVDataSet;
                    m_GlobalVars._SVDatasetCollection.Remove(svData);
                    m_GlobalVars._SVDatasetCollection.Add(_svData);

                    //save data preferences to cell tag
                    syncGrdDataset[i, 0].Tag = _svData;

                    break;
                }
            }
        }
        /// <summary>
        /// Applies the translated caption and the tooltip, then shows the channels of row 2 when
        /// the grid has more than one row.
        /// </summary>
        private void frmSVConfiguration_Load(object sender, EventArgs e)
        {
            SetCultureInfo();
            setToolTip();

            syncGrdDataset.Refresh();
            if(syncGrdDataset.RowCount > 1)
               fillGrdCtrlSVData(2, false);
        }

        /// <summary>
        /// Replaces the "Allow addition" checkbox caption with the resource string "AddNewData";
        /// any failure is logged.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                string ResResourceFile = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                ResourceManager rm = new ResourceManager(ResResourceFile, typeof(frmParent).Assembly);

                this.ckbRecvNewItem.Text = rm.GetString("AddNewData");
                this.Refresh();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds a balloon tooltip to the "Allow addition" checkbox. It appears after 1 second,
        /// hides after 5, waits 0.5 seconds between tips, and shows even when the form is not
        /// active.
        /// </summary>
        private void setToolTip()
        {
            ToolTip toolTip1 = new ToolTip();
            toolTip1.UseFading = true;

            toolTip1.UseAnimation = true;
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;

            string ResResourceFile = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
            ResourceManager rm = new ResourceManager(ResResourceFile, typeof(frmParent).Assembly);

            toolTip1.SetToolTip(this.ckbRecvNewItem, rm.GetString("addNewMsgs"));
        }

        /// <summary>
        /// Mirrors the checkbox into _IsAdditionalSVDisplayEnabled; the discovery handler in this
        /// form reads the checkbox directly.
        /// </summary>
        private void ckbRecvNewItem_CheckedChanged(object sender, EventArgs e)
        {
            m_GlobalVars._IsAdditionalSVDisplayEnabled = ckbRecvNewItem.Checked;
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The MAC-range checkbox starts checked, but this handler runs only on a change, so until
        /// then the global keeps whatever value it started with.
        /// </summary>
        private void chkMACRange_CheckedChanged(object sender, EventArgs e)
        {
            m_GlobalVars._MACRangeEnabled = chkMACRange.Checked;
        }

        /// <summary>
        /// Opens the packet filter dialog modally and then starts over: empties
        /// _SVDatasetCollection and both grids, then calls setSVFilter and setSVFree on the scanner
        /// in that order. Any exception, such as one from a null scanner, is swallowed.
        /// </summary>
        private void btnSVPktFilter_Click(object sender, EventArgs e)
        {
            try
            {
                frmPcktFilter frmSvPktFilter = new frmPcktFilter(m_GlobalVars);
                frmSvPktFilter.ShowDialog();
                m_GlobalVars._SVDatasetCollection.Clear();
                ClearAll();
                m_GlobalVars.m_SVScanInstnce.setSVFilter();
                m_GlobalVars.m_SVScanInstnce.setSVFree();
            }
            catch
            { }
        }
    }
}
