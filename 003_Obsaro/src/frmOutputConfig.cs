/*
 * Lets the user pick GOOSE data attributes from an "available" grid and turn them into
 * GPConfigItem rows in an "assigned" grid, each bound to a saved F6 instrument and a GPn position
 * and given true and false values. The host calls FillAvailableItems and FillConfiguredItems to
 * load IEDColl.GPAvailable and IEDColl.GPConfItems. Add Below, a double-click or the background
 * worker runs ApplyAll, which calls addGPItem once per ticked row; addGPItem creates the item and
 * picks its instrument, SetGPItemDevice gives it the lowest free position and SetTrueFalseVals
 * derives default values from the attribute's DataType. Cell edit, drop-down and key handlers
 * write user changes back to the GPConfigItem kept in the Tag of column 1, and each add, delete or
 * clear sets _IOSavingPending. Instruments come from the shared GStaticVars._SavedDevices, whose
 * keys have the form "SavedDevice,<name>".
 */
#region Namespaces...
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Obsaro.Properties;
using System.Linq;
#endregion

namespace Obsaro
{
    #region Class frmOutputConfig...

    public partial class frmOutputConfig : Form
    {
        #region Variable Declaration...
        /// <summary>
        /// Host form that supplies m_GlobalVars (IEDColl, the application log, the default
        /// instrument name) and GetTypeValues for the value choice lists. It is null when the
        /// parameterless constructor is used, and then FillAvailableItems returns at once.
        /// </summary>
        private frmSubstation m_FrmSubstn;
        private GlobalVariables _GlobalVars;
        /// <summary>
        /// Row of the available grid that addGPItem adds next; -1 means none. Data rows start at 2,
        /// so addGPItem ignores any value of 1 or less.
        /// </summary>
        private int iSelectedRowForAssign = -1;
        /// <summary>
        /// Rebuilt by FillConfiguredItems with one entry per assigned item: its Position followed
        /// directly by its ControlBlockRef, so "GP3" and a reference "CB1" give "GP3CB1".
        /// </summary>
        private List<string> lPositionList = new List<string>();
        /// <summary>
        /// Once true, GridSettings returns without doing anything, so the grid styles, merged
        /// header cells and column combo lists are built only by the first successful call.
        /// </summary>
        private bool IsSettingFinished;
        #endregion

        #region Constructors

        /// <summary>
        /// Maps an available-grid row index to the DA shown on that row. FillAvailableItems gives
        /// the first item key 2, and addGPItem refuses a selected row whose index is not a key.
        /// </summary>
        private Dictionary<Int32, DA> _outputAvailableDaColl = new Dictionary<Int32, DA>();

        /// <summary>
        /// InitializeComponent must run first because GridSettings configures the grid controls it
        /// creates.
        /// </summary>
        public frmOutputConfig(frmSubstation FrmSubstn, GlobalVariables _GlobalVar)
        {
            InitializeComponent();
            m_FrmSubstn = FrmSubstn;
            _GlobalVars = _GlobalVar;
            GridSettings();
        }

        /// <summary>
        /// Leaves m_FrmSubstn and _GlobalVars null.
        /// </summary>
        public frmOutputConfig()
        {
            InitializeComponent();
            GridSettings();
        }
        #endregion 

        #region Variable Declaration...
        /// <summary>
        /// Default English texts; SetCultureInfo replaces most of them from the language resource
        /// when the form loads.
        /// </summary>
        string sSCLDetailsHaed = "Details";
        string IpToOp = "Input GP1 to GP92";
        string OpToIp = "Output GN1 to GN92";
        string sInvalidDataType = "Invalid DataType";
        string sDeleteItemMSg2 = "Will be Deleted";
        string sMsgDatasetRpt = "Dataset repeat with same Application ID,ControlBlock Ref and Dataset REf.";
        string strPlzSelectDataSet = "Please select a DataSet";
        string strFileCreateSuc = "File Created Successfully";
        string areuSure = "Are you sure, You Want to Remove this Dataset";
        string Confirm = "Confirm";
        string sMaxGNMsg = "Maximum GN is 96"; //I.O Config
        string sMaxGPMsg = "Maximum GP is 96";
        string sDwnldComplete = "F6000 GOOSE I/O configuration successfully completed";
        string sDwnldFailed = "F6000 GOOSE I/O configuration failed";
        string failed2readfromregistry = "";
        string LoadErr = "";
        string MsgConfigErr = "Could not configure GP items. Please configure F6Instruments first";
        string MsgLstGPConfigErr = "Please select a Device for last configured GP";
        string MsgLstChannelConfigErr = "Please select a Channel for last configured GP";
        #endregion

        #region Member function for setting culture info...
        /// <summary>
        /// Member function for setting culture info
        /// </summary>
        public void SetCultureInfo()
        {
            // Loads the UI texts from the "frmGOOSEConf" language resource. GStaticVars.F6Instrument
            // is shared static text and is overwritten here as well. An exception stops the
            // remaining assignments, is logged, and leaves those texts as they were.
            try
            {
                System.Resources.ResourceManager res;
                String fileName = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                res = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                btnOutputAssign.Text = res.GetString("AddBelow");
                IpToOp = res.GetString("IPOP");
                OpToIp = res.GetString("OPIP");
                strPlzSelectDataSet = res.GetString("String30");
                strFileCreateSuc = res.GetString("String31");
                areuSure = res.GetString("String34");
                Confirm = res.GetString("String36");
                sInvalidDataType = res.GetString("InvalidDataType");
                sDeleteItemMSg2 = res.GetString("DeleteItemMsg2");
                sMaxGNMsg = res.GetString("MaxGNMsg");
                sMaxGPMsg = res.GetString("MaxGPMsg");
                sDwnldComplete = res.GetString("DwnldComplete");
                sDwnldFailed = res.GetString("DwnldFailed");
                sMsgDatasetRpt = res.GetString("MsgDatasetRpt");
                failed2readfromregistry = res.GetString("failedtoreadfromregistry");
                LoadErr = res.GetString("LoadErr");
                sSCLDetailsHaed = res.GetString("String9");
                // Built from two resource strings with " GP" placed between them.
                MsgConfigErr = res.GetString("String410") + " GP" + res.GetString("String411");
                MsgLstGPConfigErr = res.GetString("String110") + " GP";
                MsgLstChannelConfigErr = res.GetString("String210") + " GP";
                GStaticVars.F6Instrument = res.GetString("String310");
                // Restyles column 12, the per-row delete button, with the localized "DeleteGN"
                // text.
                GridConfig.AddPushButtonStyle(syncGrdCtrlOutputDatasetItemAssigned, 12, res.GetString("DeleteGN"), true);

                // The flag is lowered around the caption rewrite and raised again afterwards, so
                // it ends true and later GridSettings calls still return at once.
                IsSettingFinished = false;
                #region Setting Grid Header Text
                SetGridHeaderText();
                #endregion

                IsSettingFinished = true;
                this.Refresh();
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
        }
        #endregion

        #region Public Methods and virtual functions...

        /// <summary>
        /// Renames an instrument in every assigned row that shows the old name, but only when the
        /// new name is a saved device, so rows never point at an unknown instrument.
        /// </summary>
        public void syncChangesinF6Inst(string oldName, string newName)
        {
            if (!GStaticVars._SavedDevices.ContainsKey("SavedDevice," + newName))
                return;
            // Assigned data rows run from 1 to RowCount inclusive; column 1 holds the instrument
            // name and its Tag the GPConfigItem.
            for (int i = 1; i <= syncGrdCtrlOutputDatasetItemAssigned.RowCount; i++)
            {
                if (syncGrdCtrlOutputDatasetItemAssigned[i, 1].Text.Equals(oldName))
                {
                    syncGrdCtrlOutputDatasetItemAssigned[i, 1].Text = newName;
                    // Updates the item on row i and keeps its GP position.
                    SetGPItemDevice(i, newName, false);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one assigned row's column 1 equals the name exactly (ordinal,
        /// case-sensitive); an empty grid gives false.
        /// </summary>
        public bool InstrumentinUse(string name)
        {
            for (int i = 1; i <= syncGrdCtrlOutputDatasetItemAssigned.RowCount; i++)
            {
                if (syncGrdCtrlOutputDatasetItemAssigned[i, 1].Text.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Shrinks both grids to their minimum size; the data behind them, _outputAvailableDaColl
        /// and IEDColl.GPConfItems, are left as they are.
        /// </summary>
        public void ClearAllGrids()
        {
            try
            {
                // RowCount 1 keeps only the two header rows 0 and 1 of the available grid; the
                // assigned grid keeps one row.
                syncGrdCtrlOutputDatasetItemAvailable.RowCount = 1;
                syncGrdCtrlOutputDatasetItemAssigned.RowCount = 1;
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
        }

        /// <summary>
        /// Removes every assigned row whose column-1 Tag equals the given item; IEDColl.GPConfItems
        /// and the DA's GPCount are not changed here.
        /// </summary>
        public void RemoveGPAssignedItems(GPConfigItem GPItm)
        {
            try
            {
                // With the row-to-DA map emptied, addGPItem rejects every available row until
                // FillAvailableItems rebuilds the map.
                _outputAvailableDaColl.Clear();
                syncGrdCtrlOutputDatasetItemAssigned.BeginUpdate();
                // Walks from the last row upward, so deleting a row never shifts a row that is
                // still to be checked.
                for (Int32 i = syncGrdCtrlOutputDatasetItemAssigned.RowCount, iRow = i; iRow >= 1; iRow--)
                {
                    if ((syncGrdCtrlOutputDatasetItemAssigned[iRow, 1].Tag as GPConfigItem) == GPItm)
                    {
                        // RemoveRange with the same start and end index removes exactly one row.
                        syncGrdCtrlOutputDatasetItemAssigned.Rows.RemoveRange(iRow, iRow);
                        i--;
                    }
                }
                syncGrdCtrlOutputDatasetItemAssigned.EndUpdate();
            }
            catch
            {
                // EndUpdate also runs on failure so the grid does not stay in update mode.
                syncGrdCtrlOutputDatasetItemAssigned.EndUpdate();
            }
        }

        /// <summary>
        /// Removes every available row whose column-1 Tag is the given DA, drops the matching keys,
        /// and renumbers the map so its keys again equal the row indices.
        /// </summary>
        public void RemoveGPAvailableItems(DA _da)
        {
            try
            {
                syncGrdCtrlOutputDatasetItemAvailable.BeginUpdate();
                // Stops at 2 because rows 0 and 1 are headers; walking downward keeps the indices
                // of rows not yet visited valid.
                for (Int32 iRow = syncGrdCtrlOutputDatasetItemAvailable.RowCount; iRow >= 2; iRow--)
                {
                    if ((syncGrdCtrlOutputDatasetItemAvailable[iRow, 1].Tag as DA) == _da)
                    {
                        _outputAvailableDaColl.Remove(iRow);
                        syncGrdCtrlOutputDatasetItemAvailable.Rows.RemoveRange(iRow, iRow);
                    }
                }
                // Re-keys the kept DAs in their old order starting at 2. Example: keys 2, 3, 4
                // with row 3 removed leave 2 and 4, which become 2 and 3, matching the rows after
                // the grid shifted up.
                List<DA> keptDas = _outputAvailableDaColl.OrderBy(kv => kv.Key).Select(kv => kv.Value).ToList();
                _outputAvailableDaColl.Clear();
                for (Int32 k = 0; k < keptDas.Count; k++)
                    _outputAvailableDaColl.Add(k + 2, keptDas[k]);
                syncGrdCtrlOutputDatasetItemAvailable.EndUpdate();
            }
            catch (Exception ex)
            {
                // The error is logged and EndUpdate still runs; the map may then be left partly
                // re-keyed.
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 ouptput window-RemoveGPAvailableItems", ex.Message, AppLog.LogTypes.AppError);
                syncGrdCtrlOutputDatasetItemAvailable.EndUpdate();
            }
        }

        #endregion 

        #region Methods and virtual functions...

        /// <summary>
        /// Writes the captions from GStaticVars into row 0 of both grids; column 1 of the available
        /// grid, the check column, gets no caption.
        /// </summary>
        private void SetGridHeaderText()
        {
            #region DataItem available
            // Available grid layout used throughout this form: 1 check, 2 control block, 3
            // dataset, 4 application ID, 5 label, 6 SCL details, 7 one-based item number, 8 data
            // type.
            lblOutItemAvailable.Text = GStaticVars.DatasetItemsAvailable;
            syncGrdCtrlOutputDatasetItemAvailable[0, 2].Text = GStaticVars.GSEControlBlock;
            syncGrdCtrlOutputDatasetItemAvailable[0, 3].Text = GStaticVars.DataSetname;
            syncGrdCtrlOutputDatasetItemAvailable[0, 4].Text = GStaticVars.GOOSEApplicationID;
            syncGrdCtrlOutputDatasetItemAvailable[0, 5].Text = GStaticVars.Label;
            syncGrdCtrlOutputDatasetItemAvailable[0, 6].Text = GStaticVars.SCLDetails;
            syncGrdCtrlOutputDatasetItemAvailable[0, 7].Text = GStaticVars.ItemNo;
            syncGrdCtrlOutputDatasetItemAvailable[0, 8].Text = GStaticVars.DataType;
            #endregion

            #region DataItem assigned
            lblOutAssigned.Text = GStaticVars.DatasetItemAssigned;
            // Assigned grid layout used throughout this form: 1 instrument, 2 GP position, 3
            // label, 4 SCL name, 5 control block, 6 dataset, 7 application ID, 8 item number, 9
            // data type, 10 true value, 11 false value, 12 delete.
            syncGrdCtrlOutputDatasetItemAssigned[0, 1].Text = GStaticVars.F6Instrument;
            syncGrdCtrlOutputDatasetItemAssigned[0, 2].Text = GStaticVars._ID;
            syncGrdCtrlOutputDatasetItemAssigned[0, 3].Text = GStaticVars.Label;
            syncGrdCtrlOutputDatasetItemAssigned[0, 4].Text = GStaticVars.SCLDetails;
            syncGrdCtrlOutputDatasetItemAssigned[0, 5].Text = GStaticVars.GSEControlBlock;
            syncGrdCtrlOutputDatasetItemAssigned[0, 6].Text = GStaticVars.DataSetname;
            syncGrdCtrlOutputDatasetItemAssigned[0, 7].Text = GStaticVars.GOOSEApplicationID;
            syncGrdCtrlOutputDatasetItemAssigned[0, 8].Text = GStaticVars.ItemNo;
            syncGrdCtrlOutputDatasetItemAssigned[0, 9].Text = GStaticVars.DataType;
            syncGrdCtrlOutputDatasetItemAssigned[0, 10].Text = GStaticVars.TrueValue;
            syncGrdCtrlOutputDatasetItemAssigned[0, 11].Text = GStaticVars.FalseValue;
            syncGrdCtrlOutputDatasetItemAssigned[0, 12].Text = GStaticVars.delete;
            #endregion

        }
        #endregion 

        #region Member function for grid settings...
        /// <summary>
        /// Member fuction for grid settings
        /// </summary>
        public void GridSettings()
        {
            // Configures both grids: stored layout, header rows, selection modes and merged header
            // cells, then combo styles for the instrument, GP position and false value columns of
            // the assigned grid.
            try
            {
                // Only the first successful call does the work; later calls, such as the one in
                // btnClearAssigned_Click, end here.
                if (IsSettingFinished)
                    return;

                #region AvailableGridSettings
                syncGrdCtrlOutputDatasetItemAvailable.BeginUpdate(BeginUpdateOptions.Invalidate);
                // Restores the layout saved under "OPDatasetItemsAvailable" before the width, row
                // count and header settings below override parts of it.
                GridConfig.ReadCurrentConfiguration(syncGrdCtrlOutputDatasetItemAvailable, "OPDatasetItemsAvailable");
                GridConfig.AdjustWidth(syncGrdCtrlOutputDatasetItemAvailable, 3);
                // RowCount 1 with one header row leaves rows 0 and 1 as headers, so the first data
                // row is 2; the row map, the click handlers and addGPItem all depend on this.
                syncGrdCtrlOutputDatasetItemAvailable.RowCount = 1;
                syncGrdCtrlOutputDatasetItemAvailable.Rows.HeaderCount = 1;
                syncGrdCtrlOutputDatasetItemAvailable.AllowSelection = GridSelectionFlags.Row | GridSelectionFlags.Table | GridSelectionFlags.Cell | GridSelectionFlags.Multiple | GridSelectionFlags.Shift | GridSelectionFlags.Keyboard | GridSelectionFlags.AlphaBlend;
                // Registers a sortable header cell model under the name "ColumnHeaderCell".
                syncGrdCtrlOutputDatasetItemAvailable.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(this.syncGrdCtrlOutputDatasetItemAvailable.Model));
                // Undo recording is turned off for the grid.
                syncGrdCtrlOutputDatasetItemAvailable.CommandStack.Enabled = false;
                syncGrdCtrlOutputDatasetItemAvailable.Rows.SetFrozenCount(1, true);
                syncGrdCtrlOutputDatasetItemAvailable.ResizeRowsBehavior = GridResizeCellsBehavior.OutlineHeaders;
                // Only this second assignment takes effect, so rows cannot be resized by the user.
                syncGrdCtrlOutputDatasetItemAvailable.ResizeRowsBehavior = GridResizeCellsBehavior.None;
                // Merges each column's cells in rows 0 and 1, so one caption spans both header
                // rows.
                syncGrdCtrlOutputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 1, 1, 1));
                syncGrdCtrlOutputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 2, 1, 2));
                syncGrdCtrlOutputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 3, 1, 3));
                syncGrdCtrlOutputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 4, 1, 4));
                syncGrdCtrlOutputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 5, 1, 5));
                syncGrdCtrlOutputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 6, 1, 6));
                syncGrdCtrlOutputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 7, 1, 7));
                syncGrdCtrlOutputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 8, 1, 8));
                syncGrdCtrlOutputDatasetItemAvailable.EndUpdate();
                #endregion

                #region AssignedGridSettings
                syncGrdCtrlOutputDatasetItemAssigned.BeginUpdate(BeginUpdateOptions.Invalidate);
                // Same sequence for the assigned grid, with its layout stored under
                // "OPDatasetItemsAssigned".
                GridConfig.ReadCurrentConfiguration(syncGrdCtrlOutputDatasetItemAssigned, "OPDatasetItemsAssigned");
                GridConfig.AdjustWidth(syncGrdCtrlOutputDatasetItemAssigned, 4);
                // No extra header row is declared here, so row 1 is the first data row;
                // FillConfiguredItems restarts the grid from RowCount 0.
                syncGrdCtrlOutputDatasetItemAssigned.RowCount = 1;
                syncGrdCtrlOutputDatasetItemAssigned.Rows.HeaderCount = 0;
                syncGrdCtrlOutputDatasetItemAssigned.AllowSelection = GridSelectionFlags.Row | GridSelectionFlags.Table | GridSelectionFlags.Cell | GridSelectionFlags.Multiple | GridSelectionFlags.Shift | GridSelectionFlags.Keyboard | GridSelectionFlags.AlphaBlend;
                syncGrdCtrlOutputDatasetItemAssigned.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(this.syncGrdCtrlOutputDatasetItemAssigned.Model));
                syncGrdCtrlOutputDatasetItemAssigned.CommandStack.Enabled = false;
                syncGrdCtrlOutputDatasetItemAssigned.Rows.SetFrozenCount(1, true);
                syncGrdCtrlOutputDatasetItemAssigned.ResizeRowsBehavior = GridResizeCellsBehavior.OutlineHeaders;
                syncGrdCtrlOutputDatasetItemAssigned.ResizeRowsBehavior = GridResizeCellsBehavior.None;
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 1, 1, 1));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 2, 1, 2));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 3, 1, 3));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 4, 1, 4));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 5, 1, 5));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 6, 1, 6));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 7, 1, 7));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 8, 1, 8));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 9, 1, 9));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 10, 1, 10));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 11, 1, 11));
                syncGrdCtrlOutputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 12, 1, 12));
                #endregion

                #region Set Grid Header text for Grid1
                SetGridHeaderText();
                #endregion 

                #region ComboBox style for grid2 Col2
                // Column 1 becomes a drop-down of saved instruments. This list is read once here;
                // CurrentCellShowingDropDown reloads it into the cell before each opening.
                GridRangeStyle style = new GridRangeStyle();
                style.Range = GridRangeInfo.Col(1);

                style.StyleInfo.CellType = GridCellTypeName.ComboBox;
                style.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
                style.StyleInfo.ChoiceList = GlobalVariables.GetSavedDevicesForDropDown();
                // An exclusive choice list accepts only values from the list, not typed text.
                style.StyleInfo.ExclusiveChoiceList = true;
                style.StyleInfo.DropDownStyle = GridDropDownStyle.Exclusive;

                syncGrdCtrlOutputDatasetItemAssigned.RangeStyles.Add(style);
                #endregion

                #region Combobox Style for grid2 Col3
                // Column 2 offers positions "GP1" to "GP1024"; CurrentCellCloseDropDown parses the
                // number after the two-letter "GP" prefix.
                GridRangeStyle styleGPNumbering = new GridRangeStyle();
                styleGPNumbering.Range = GridRangeInfo.Col(2);

                styleGPNumbering.StyleInfo.CellType = GridCellTypeName.ComboBox;
                styleGPNumbering.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
                StringCollection sCol = new StringCollection();
                for (Int32 i = 1; i <= 1024; i++)
                {
                    sCol.Add("GP" + i);
                }
                styleGPNumbering.StyleInfo.ChoiceList = sCol;
                styleGPNumbering.StyleInfo.ExclusiveChoiceList = true;
                styleGPNumbering.StyleInfo.DropDownStyle = GridDropDownStyle.Exclusive;
                syncGrdCtrlOutputDatasetItemAssigned.RangeStyles.Add(styleGPNumbering);
                #endregion
                
                #region ComboBox Style for grid2 col11 - True/false booleantype
                // Column 11 gets an empty list here; FillConfiguredItems and addGPItem give each
                // row's columns 10 and 11 their own list from GetTypeValues.
                GridRangeStyle style11 = new GridRangeStyle();
                style11.Range = GridRangeInfo.Col(11);

                style11.StyleInfo.CellType = GridCellTypeName.ComboBox;
                style11.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
                StringCollection sCol11 = new StringCollection();
                style11.StyleInfo.ChoiceList = sCol11;
                style11.StyleInfo.ExclusiveChoiceList = true;
                style11.StyleInfo.DropDownStyle = GridDropDownStyle.Exclusive;

                syncGrdCtrlOutputDatasetItemAssigned.RangeStyles.Add(style11);
                #endregion

                syncGrdCtrlOutputDatasetItemAssigned.EndUpdate();

                // Set only after both grids are configured; an exception earlier leaves it false,
                // so a later call runs the setup again.
                IsSettingFinished = true;
            }
            catch (Exception e)
            {
                // Uses m_FrmSubstn for logging, so this catch needs the host form to be set.
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 ouptput window-GridSettings", e.Message, AppLog.LogTypes.AppError);
            }
        }
        #endregion 

        #region  Event Handlers
        /// <summary>
        /// Localized texts and the tooltip are applied on Load, after the constructor has already
        /// built the grids.
        /// </summary>
        private void frmOutputConfig_Load(object sender, EventArgs e)
        {
            SetCultureInfo();
            setToolTips();
        }

        /// <summary>
        /// Creates a balloon tooltip for the Add Below button with text from the same
        /// "frmGOOSEConf" resource that SetCultureInfo reads.
        /// </summary>
        private void setToolTips()
        {
            ToolTip tt = new ToolTip();
            tt.UseFading = true;
            tt.UseAnimation = true;
            tt.IsBalloon = true;
            tt.ShowAlways = true;
            // Delays are in milliseconds: shown for 5 s, after a 1 s hover, with 0.5 s before
            // reshowing on another control.
            tt.AutoPopDelay = 5000;
            tt.InitialDelay = 1000;
            tt.ReshowDelay = 500;

            String fileName = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
            System.Resources.ResourceManager localRM = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);

            tt.SetToolTip(btnOutputAssign, localRM.GetString("addDataItems"));

        }

        /// <summary>
        /// Function to fill the Assigned Grid
        /// </summary>
        public void FillConfiguredItems()
        {
            // Rebuilds the assigned grid from IEDColl.GPConfItems in collection order, one row per
            // item from row 1 on, with each item stored in its row's column-1 Tag.
            try
            {
                string DeviceName = "";
                Int32 RowIndex = 0;
                // Set to 0 so that the first increment below yields row 1.
                syncGrdCtrlOutputDatasetItemAssigned.RowCount = 0;
                syncGrdCtrlOutputDatasetItemAssigned.BeginUpdate();
                lPositionList.Clear();
                foreach (GPConfigItem GPItm in m_FrmSubstn.m_GlobalVars.IEDColl.GPConfItems)
                {
                    {
                        syncGrdCtrlOutputDatasetItemAssigned.RowCount = syncGrdCtrlOutputDatasetItemAssigned.RowCount + 1;
                        RowIndex = syncGrdCtrlOutputDatasetItemAssigned.RowCount;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag = GPItm;
                        DeviceName = GPItm.DeviceName;
                        // Items without an instrument get the first saved device, and the choice
                        // is written into the item itself, not only shown in the cell.
                        if (GPItm.DeviceName.Length == 0 && GStaticVars._SavedDevices != null && GStaticVars._SavedDevices.Count > 0)
                        {
                            // Keys look like "SavedDevice,<name>", so element 1 of the split is
                            // the name; "SavedDevice,Bay1" gives "Bay1".
                            DeviceName = GStaticVars._SavedDevices.ElementAt(0).Key.Split(',')[1];
                            GPItm.DeviceName = DeviceName;
                            GPItm.DeviceAddress = GStaticVars._SavedDevices.ElementAt(0).Value;
                        }
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Text = DeviceName;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 2].Text = GPItm.Position;
                        // An empty label shows the DA's default label, while the item's own Label
                        // stays empty.
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 3].Text = GPItm.Label.Length > 0 ? GPItm.Label : GPItm.Da.DefaultLabel;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 4].Text = GPItm.SCLName;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 5].Text = GPItm.ControlBlockRef;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 6].Text = GPItm.Da.Dataset.DataSetName;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 7].Text = GPItm.ApplicationID;
                        // ItemIndexInDataSet is zero-based and shown one-based, so 0 appears as
                        // "1".
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 8].Text = (GPItm.ItemIndexInDataSet + 1).ToString();
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 9].Text = GPItm.Da.DataType.ToString();
                        // The same collection serves both value columns of the row; its entries
                        // come from GetTypeValues for the DA's data type.
                        StringCollection sColl = new StringCollection();
                        sColl.AddRange(m_FrmSubstn.GetTypeValues(GPItm.Da.DataType));
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 10].ChoiceList = sColl;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 11].ChoiceList = sColl;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 10].Text = GPItm.TrueValue;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 11].Text = GPItm.FalseValue;

                        lPositionList.Add(GPItm.Position + GPItm.ControlBlockRef);
                    }
                }
                syncGrdCtrlOutputDatasetItemAssigned.EndUpdate();
                this.syncGrdCtrlOutputDatasetItemAssigned.Refresh();
                syncGrdCtrlOutputDatasetItemAssigned.Invalidate();
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 output window-FillConfiguredItems", ex.Message, AppLog.LogTypes.AppError);
            }
            // Apply and the instrument combo are enabled only when at least one row exists; this
            // also runs after an exception.
            btnF6Apply.Enabled = cmbF6Device.Enabled = false;
            if (syncGrdCtrlOutputDatasetItemAssigned.RowCount >= 1)
                btnF6Apply.Enabled = cmbF6Device.Enabled = true;
        }

        /// <summary>
        /// Member function to fill available grid
        /// </summary>
        public void FillAvailableItems()
        {
            // Rebuilds the available grid from IEDColl.GPAvailable, records each row's DA in
            // _outputAvailableDaColl, preselects row 2, unticks select-all and reloads the
            // instrument combo.
            try
            {
                // Without a host form there is no data source, and the method returns before
                // touching the grid, the select-all box or the combo.
                if (m_FrmSubstn == null)
                    return;

                _outputAvailableDaColl.Clear();
                // Resetting to the two header rows first makes the first item land on row 2, which
                // is also its key in the map.
                syncGrdCtrlOutputDatasetItemAvailable.RowCount = 1;
                syncGrdCtrlOutputDatasetItemAvailable.BeginUpdate();
                foreach (DA _da in m_FrmSubstn.m_GlobalVars.IEDColl.GPAvailable)
                {
                    syncGrdCtrlOutputDatasetItemAvailable.RowCount = syncGrdCtrlOutputDatasetItemAvailable.RowCount + 1;
                    // The key is the row just added, so keys match row indices until rows are
                    // sorted or removed.
                    _outputAvailableDaColl.Add(syncGrdCtrlOutputDatasetItemAvailable.RowCount, _da);
                    syncGrdCtrlOutputDatasetItemAvailable[syncGrdCtrlOutputDatasetItemAvailable.RowCount, 1].Tag = _da;

                    syncGrdCtrlOutputDatasetItemAvailable[syncGrdCtrlOutputDatasetItemAvailable.RowCount, 2].Text = _da.ControlBlockRef;
                    syncGrdCtrlOutputDatasetItemAvailable[syncGrdCtrlOutputDatasetItemAvailable.RowCount, 3].Text = _da.Dataset.DataSetName;
                    syncGrdCtrlOutputDatasetItemAvailable[syncGrdCtrlOutputDatasetItemAvailable.RowCount, 4].Text = _da.ApplicationID;
                    syncGrdCtrlOutputDatasetItemAvailable[syncGrdCtrlOutputDatasetItemAvailable.RowCount, 5].Text = _da.DefaultLabel;
                    syncGrdCtrlOutputDatasetItemAvailable[syncGrdCtrlOutputDatasetItemAvailable.RowCount, 6].Text = _da.SCLDetails;
                    syncGrdCtrlOutputDatasetItemAvailable[syncGrdCtrlOutputDatasetItemAvailable.RowCount, 7].Text = (_da.IndexInDataset + 1).ToString();
                    // Changes the DA object itself: a type reported as "DNA" is stored and shown
                    // as CodedEnum from here on.
                    if (_da.DataType.ToString() == "DNA")
                        _da.DataType = DA.DataTypes.CodedEnum;
                    syncGrdCtrlOutputDatasetItemAvailable[syncGrdCtrlOutputDatasetItemAvailable.RowCount, 8].Text = _da.DataType.ToString();

                }
                // When any item exists, row 2 becomes both the visible selection and the row
                // addGPItem would use.
                if (syncGrdCtrlOutputDatasetItemAvailable.RowCount > 1)
                {
                    this.syncGrdCtrlOutputDatasetItemAvailable.Selections.Add(GridRangeInfo.Row(2));
                    iSelectedRowForAssign = 2;
                }
                syncGrdCtrlOutputDatasetItemAvailable.EndUpdate();
            }
            catch (Exception ex)
            {
                // EndUpdate runs here too so a failed fill does not leave the grid in update mode.
                syncGrdCtrlOutputDatasetItemAvailable.EndUpdate();
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 output window-FillConfiguredItems", ex.Message, AppLog.LogTypes.AppError);
            }
            // Clearing the box raises CheckedChanged only if it was ticked, and that handler then
            // sets every check cell to "0".
            chkSelectAll.Checked = false;
            try
            {
                // Rebuilds the list with "-Select-" first and then each saved device name without
                // its "SavedDevice," prefix; any failure, such as a missing saved-device table, is
                // ignored.
                cmbF6Device.Items.Clear();
                cmbF6Device.Items.Add("-Select-");
                foreach (KeyValuePair<string, string> device in GStaticVars._SavedDevices)
                {
                    if (!string.IsNullOrEmpty(device.Key))
                        cmbF6Device.Items.Add(device.Key.Replace("SavedDevice,", ""));
                }
                // Shows the placeholder, which btnF6Apply_Click rejects until a real device is
                // chosen.
                cmbF6Device.Text = cmbF6Device.Items[0].ToString();
            }
            catch
            {
            }
        }

        #region Member function for assign button click

        /// <summary>
        /// Runs ApplyAll directly on the UI thread.
        /// </summary>
        private void btnOutputAssign_Click(object sender, EventArgs e)
        {
            ApplyAll();
        }

        /// <summary>
        /// Adds every ticked available row to the assigned grid, with the three action buttons
        /// disabled and the wait cursor shown meanwhile.
        /// </summary>
        private void ApplyAll()
        {
            // Invoke runs each change on the control's UI thread, which matters when
            // bgWorker_DoWork calls this method.
            btnOutputAssign.Invoke(new MethodInvoker(() => btnOutputAssign.Enabled = false));
            btnClearAssigned.Invoke(new MethodInvoker(() => btnClearAssigned.Enabled = false));
            btnF6Apply.Invoke(new MethodInvoker(() => btnF6Apply.Enabled = false));
            this.Cursor = Cursors.WaitCursor;
            try
            {
                //Select the row under the datasets availabel grid to add the selected gsemessage to the assigned grid
                try
                {
                    Int32 iCnt = 0;
                    // Scans rows 0 through RowCount inclusive; header rows can be ticked by
                    // select-all, but addGPItem ignores any row below 2.
                    for (Int32 icnt = 0; icnt < this.syncGrdCtrlOutputDatasetItemAvailable.RowCount + 1; icnt++)
                    {
                        if (syncGrdCtrlOutputDatasetItemAvailable[icnt, 1].Text == "1")
                        {
                            iSelectedRowForAssign = icnt;
                            // addGPItem reads its row from iSelectedRowForAssign, so the field
                            // must be set just before each call.
                            this.addGPItem();
                            iCnt++;
                        }
                    }
                    // iCnt counts ticked rows, not successful adds; the warning appears only when
                    // nothing is ticked.
                    if (iCnt == 0)
                    {
                        //show a message 
                        MessageBox.Show("Please select an available item to add below", "Add assigned", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                    // The enable state set here is overridden for Apply by the Invoke lines at the
                    // end, which enable it in every case.
                    btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                    if (syncGrdCtrlOutputDatasetItemAssigned.RowCount >= 1)
                        btnF6Apply.Enabled = cmbF6Device.Enabled = true;
                }
                catch
                {

                }
            }
            finally
            {
                // addGPItem already resets the cursor after each item; this also restores it when
                // nothing was added.
                this.Cursor = Cursors.Default;
            }
            btnOutputAssign.Invoke(new MethodInvoker(() => btnOutputAssign.Enabled = true));
            btnClearAssigned.Invoke(new MethodInvoker(() => btnClearAssigned.Enabled = true));
            btnF6Apply.Invoke(new MethodInvoker(() => btnF6Apply.Enabled = true));
        }
        #region Member function for btnOutputAssigned button click

        /// <summary>
        /// Adds the DA on row iSelectedRowForAssign as a new GPConfigItem: checks preconditions,
        /// appends it to IEDColl.GPConfItems and the assigned grid, chooses its instrument,
        /// position and true/false values, and increments the DA's GPCount.
        /// </summary>
        private void addGPItem()
        {
            try
            {
                // Without any saved instrument no item can be bound, so the user is told to
                // configure instruments first.
                if (GStaticVars._SavedDevices.Count == 0)
                {
                    MessageBox.Show(MsgConfigErr, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (syncGrdCtrlOutputDatasetItemAvailable.RowCount > 1)
                {
                    // Before another add, the last assigned row must have an instrument and a
                    // position; each add fills both, so a run of ticked rows keeps passing this
                    // check.
                    if (syncGrdCtrlOutputDatasetItemAssigned.RowCount > 1)
                    {
                        if (syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.RowCount, 1].Text.Length == 0)
                        {
                            MessageBox.Show(MsgLstGPConfigErr + ".", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.RowCount, 2].Text.Length == 0)
                        {
                            MessageBox.Show(MsgLstChannelConfigErr + ".", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    // Rows 0 and 1 are headers and are never added.
                    if (iSelectedRowForAssign > 1)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        Int32 iRow = iSelectedRowForAssign;
                        // A row missing from the map, for example after RemoveGPAssignedItems
                        // emptied it, is skipped without a message.
                        if (_outputAvailableDaColl.ContainsKey(iRow) == false)
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        // The DA is found by matching cell contents rather than by key, so it
                        // still matches after header sorting has reordered the rows.
                        DA _da = this.getOutputAvailableDaColl(iRow);
                        if (_da == null) return;
                        // The item enters the shared collection before its row exists;
                        // SetGPItemDevice counts the instrument's positions from that collection
                        // and so includes the new item.
                        GPConfigItem GPItem = new GPConfigItem(_da);
                        m_FrmSubstn.m_GlobalVars.IEDColl.GPConfItems.Add(GPItem);
                        syncGrdCtrlOutputDatasetItemAssigned.BeginUpdate();
                        syncGrdCtrlOutputDatasetItemAssigned.RowCount = syncGrdCtrlOutputDatasetItemAssigned.RowCount + 1;
                        iRow = syncGrdCtrlOutputDatasetItemAssigned.RowCount;
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 1].Tag = GPItem;
                        string DeviceName = "";
                        // Instrument choice for a new item: the first row uses the default
                        // instrument if it is saved, else the first saved device; later rows copy
                        // the previous row's instrument if it is still saved, else the first saved
                        // device.
                        if (GPItem.DeviceName.Length == 0)
                        {
                            // RowCount was already incremented, so 1 means this is the first
                            // assigned row.
                            if (syncGrdCtrlOutputDatasetItemAssigned.RowCount == 1)
                            {
                                if (GStaticVars._SavedDevices != null && GStaticVars._SavedDevices.Count > 0)
                                {
                                    if (GStaticVars._SavedDevices.ContainsKey("SavedDevice," + m_FrmSubstn.m_GlobalVars.DefaultInstrumentName))
                                    {
                                        DeviceName = m_FrmSubstn.m_GlobalVars.DefaultInstrumentName;
                                        GPItem.DeviceName = DeviceName;
                                        GPItem.DeviceAddress = GStaticVars._SavedDevices["SavedDevice," + m_FrmSubstn.m_GlobalVars.DefaultInstrumentName];
                                    }
                                    else
                                    {
                                        DeviceName = GStaticVars._SavedDevices.ElementAt(0).Key.Split(',')[1];
                                        GPItem.DeviceName = DeviceName;
                                        GPItem.DeviceAddress = GStaticVars._SavedDevices.ElementAt(0).Value;
                                    }
                                }
                            }
                            else
                            {
                                if (GStaticVars._SavedDevices != null && GStaticVars._SavedDevices.Count > 0)
                                {
                                    if (GStaticVars._SavedDevices.ContainsKey("SavedDevice," + syncGrdCtrlOutputDatasetItemAssigned[iRow - 1, 1].Text.Trim()))
                                    {
                                        DeviceName = syncGrdCtrlOutputDatasetItemAssigned[iRow - 1, 1].Text.Trim();
                                        GPItem.DeviceName = DeviceName;
                                        // The address is copied from the previous row's item;
                                        // SetGPItemDevice below sets it again from the
                                        // saved-device table when the name is found there.
                                        GPItem.DeviceAddress = (syncGrdCtrlOutputDatasetItemAssigned[iRow - 1, 1].Tag as GPConfigItem).DeviceAddress;
                                    }
                                    else
                                    {
                                        DeviceName = GStaticVars._SavedDevices.ElementAt(0).Key.Split(',')[1].Trim();
                                        GPItem.DeviceName = DeviceName;
                                        GPItem.DeviceAddress = GStaticVars._SavedDevices.ElementAt(0).Value;
                                    }
                                }
                            }
                        }
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 1].Text = DeviceName;
                        // Passing true makes SetGPItemDevice pick the lowest free GP position for
                        // this instrument and store it on the item.
                        SetGPItemDevice(iRow, DeviceName, true);
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 3].Text = GPItem.Label;
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 4].Text = GPItem.SCLName;
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 5].Text = GPItem.ControlBlockRef;
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 6].Text = GPItem.DataSetName;
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 7].Text = GPItem.ApplicationID;
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 8].Text = (GPItem.ItemIndexInDataSet + 1).ToString();
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 9].Text = GPItem.Da.DataType.ToString();
                        StringCollection sColl = new StringCollection();
                        sColl.AddRange(m_FrmSubstn.GetTypeValues(GPItem.Da.DataType));
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 10].ChoiceList = sColl;
                        syncGrdCtrlOutputDatasetItemAssigned[iRow, 11].ChoiceList = sColl;
                        // Fills columns 10 and 11 and the item's TrueValue and FalseValue from the
                        // DA's default value.
                        SetTrueFalseVals(iRow, GPItem);
                        // GPCount counts assigned items that use this DA; the delete and clear
                        // handlers decrement it.
                        GPItem.Da.GPCount = GPItem.Da.GPCount + 1;
                    }
                }
                // Marks the I/O configuration as unsaved; reached even when no row was added, as
                // long as no early return or exception happened.
                m_FrmSubstn.m_GlobalVars._IOSavingPending = true;
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 output window-btnOutputAssign_Click", ex.Message, AppLog.LogTypes.AppError);
            }
            finally
            {
                // The finally runs on every exit, including the early returns, so the grid update
                // ends and the cursor is reset.
                syncGrdCtrlOutputDatasetItemAssigned.EndUpdate();
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region Member function to get item from IedColl DaCollByRef
        /// <summary>
        /// Finds the DA whose fields equal the cells of the given available row; returns null when
        /// none match and the first match when several do.
        /// </summary>
        private DA getOutputAvailableDaColl(Int32 rowIndex)
        {
            DA _da = null;

            string sControlBlockRef = syncGrdCtrlOutputDatasetItemAvailable[rowIndex, 2].Text;
            string sDataSetref = syncGrdCtrlOutputDatasetItemAvailable[rowIndex, 3].Text;
            string sApplicationId = syncGrdCtrlOutputDatasetItemAvailable[rowIndex, 4].Text;
            // Despite its variable name this reads column 6, the SCL details cell, and it is
            // compared with the DA's SCLDetails, both trimmed.
            string sDefaultLabel = syncGrdCtrlOutputDatasetItemAvailable[rowIndex, 6].Text.Trim();
            string sIndexInDataset = syncGrdCtrlOutputDatasetItemAvailable[rowIndex, 7].Text;
            string sDataType = syncGrdCtrlOutputDatasetItemAvailable[rowIndex, 8].Text;
            foreach (DA _daItem in _outputAvailableDaColl.Values)
            {
                DA _daColl = _daItem as DA;
                // Control block, dataset name, application ID, data type name and SCL details must
                // all match before the one-based item number is compared.
                if (sControlBlockRef == _daColl.ControlBlockRef && sDataSetref == _daColl.Dataset.DataSetName && sApplicationId == _daColl.ApplicationID && sDataType == _daColl.DataType.ToString() && sDefaultLabel == _daColl.SCLDetails.Trim())
                    if (sIndexInDataset == (_daColl.IndexInDataset + 1).ToString())
                    {
                        _da = _daColl;
                        break;
                    }
            }
            return _da;
        }
        #endregion 

        #region Member function to set the true and false states
        /// <summary>
        /// Derives default true and false values from the DA's DataType and DefaultValue, stores
        /// them on the item and shows them in columns 10 and 11; an error is logged and leaves both
        /// unchanged.
        /// </summary>
        private void SetTrueFalseVals(Int32 RowIndex, GPConfigItem GPItem)
        {
            try
            {
                string sTrueVal;
                string sFalseVal;
                sTrueVal = ""; sFalseVal = "";
                // Boolean: false is the default and true its opposite; a default of "0" gives true
                // "1", and any other default gives true "0".
                if (GPItem.Da.DataType == DA.DataTypes.Boolean)
                {
                    sTrueVal = GPItem.Da.DefaultValue == "0" ? "1" : "0";
                    sFalseVal = GPItem.Da.DefaultValue;
                }
                else if (GPItem.Da.DataType == DA.DataTypes.Quality || GPItem.Da.DataType == DA.DataTypes.Bitstring)
                {
                    // A 13-character default is treated as raw bits and encoded first; otherwise
                    // it is used as given. In both cases true differs from false only when the
                    // encoded default is exactly "G-00000000-P-00", which becomes
                    // "G-00000000-P-10" for true.
                    if (GPItem.Da.DefaultValue.Length == 13)
                    {
                        sTrueVal = FormattingBits.EncodeQualityBits(GPItem.Da.DefaultValue);
                        sFalseVal = FormattingBits.EncodeQualityBits(GPItem.Da.DefaultValue);
                        if (sTrueVal == "G-00000000-P-00")
                            sTrueVal = "G-00000000-P-10";
                    }
                    else
                    {
                        if (GPItem.Da.DefaultValue == "G-00000000-P-00")
                            sTrueVal = "G-00000000-P-10";
                        else
                            sTrueVal = GPItem.Da.DefaultValue;
                        sFalseVal = GPItem.Da.DefaultValue;
                    }
                }
                else if (GPItem.Da.DataType == DA.DataTypes.Bitstring || GPItem.Da.DataType == DA.DataTypes.BitPair ||
                            GPItem.Da.DataType == DA.DataTypes.DNA || GPItem.Da.DataType == DA.DataTypes.Ust ||
                                GPItem.Da.DataType == DA.DataTypes.CodedEnum)
                {
                    // Bitstring is already taken by the branch above, so this switch serves
                    // BitPair, DNA, Ust and CodedEnum. Each of the four accepted spellings of 0 to
                    // 3 maps to a normalized "n (bb)" false value with "2 (10)" as true, except 2,
                    // whose true is "1 (01)"; any other default leaves both values empty.
                    switch (GPItem.Da.DefaultValue)
                    {
                        case "0":
                        case "0 (00)":
                        case "0(00)":
                        case "00":
                            sFalseVal = "0 (00)";
                            sTrueVal = "2 (10)";
                            break;
                        case "1":
                        case "1 (01)":
                        case "1(01)":
                        case "01":
                            sFalseVal = "1 (01)";
                            sTrueVal = "2 (10)";
                            break;
                        case "2":
                        case "2 (10)":
                        case "2(10)":
                        case "10":
                            sFalseVal = "2 (10)";
                            sTrueVal = "1 (01)";
                            break;
                        case "3":
                        case "3 (11)":
                        case "3(11)":
                        case "11":
                            sFalseVal = "3 (11)";
                            sTrueVal = "2 (10)";
                            break;
                    }
                }
                else if (GPItem.Da.DataType == DA.DataTypes.Integer || GPItem.Da.DataType == DA.DataTypes.UInt ||
                            GPItem.Da.DataType == DA.DataTypes.Float)
                {
                    // Numeric types: default "0" gives true "1" and false "0", and "0.0" gives
                    // "1.0" and "0.0".
                    switch ((GPItem.Da.DefaultValue))
                    {
                        case "0":
                            sTrueVal = "1";
                            sFalseVal = "0";
                            break;
                        case "0.0":
                            sTrueVal = "1.0";
                            sFalseVal = "0.0";
                            break;
                        // Any other numeric default is used for both values, so true equals false.
                        default:
                            sFalseVal = GPItem.Da.DefaultValue;
                            sTrueVal = GPItem.Da.DefaultValue;
                            break;
                    }
                }
                else
                {
                    // All remaining types use the default for both values.
                    sTrueVal = GPItem.Da.DefaultValue;
                    sFalseVal = GPItem.Da.DefaultValue;
                }
                // The item is updated before the cells, so it holds the values even if writing a
                // cell fails.
                GPItem.TrueValue = sTrueVal;
                GPItem.FalseValue = sFalseVal;
                syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 10].Text = sTrueVal;
                syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 11].Text = sFalseVal;
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 output window-SetTrueFalseVals", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        #endregion 

        #region Mouse handler to select the row from available grid
        /// <summary>
        /// Clicking a data row toggles its tick and selects its columns 1 to 7; clicking row 0
        /// sorts by that column; row 1 does nothing.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAvailable_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                // Recorded for any clicked row, header rows included; addGPItem ignores rows below
                // 2.
                iSelectedRowForAssign = e.RowIndex;
                if (e.RowIndex > 1)
                {
                    this.syncGrdCtrlOutputDatasetItemAvailable.Selections.Clear();
                    this.syncGrdCtrlOutputDatasetItemAvailable.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 7), true);
                    // Check cells hold "1" or "0" as text, and ApplyAll adds every row whose text
                    // is "1".
                    if (syncGrdCtrlOutputDatasetItemAvailable[e.RowIndex, 1].Text == "1")
                        syncGrdCtrlOutputDatasetItemAvailable[e.RowIndex, 1].Text = "0";
                    else
                        syncGrdCtrlOutputDatasetItemAvailable[e.RowIndex, 1].Text = "1";
                }
                else if (e.RowIndex == 0)
                {
                    // SortCol reorders the rows while _outputAvailableDaColl keeps its old keys,
                    // which is why addGPItem finds the DA by cell contents.
                    GridConfig.SortCol(e.ColIndex, e.RowIndex, syncGrdCtrlOutputDatasetItemAvailable);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion

        #region Member function for dropdownclosed event
        /// <summary>
        /// Applies a value chosen from a drop-down in the assigned grid: column 1 changes the
        /// instrument, column 2 the GP position, and the value columns open a type-specific editor;
        /// the result is then written back to the row's GPConfigItem.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAssigned_CurrentCellCloseDropDown(object sender, PopupClosedEventArgs e)
        {
            try
            {
                Int32 RowIndex = syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex;
                Int32 ColIndex = syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex;
                string curText = "";
                // A cancelled drop-down leaves the cell and the item untouched.
                if (e != null && e.PopupCloseType == PopupCloseType.Canceled) return;
                // The grid is refreshed before the display text is read; passing false to
                // SetGPItemDevice keeps the item's position.
                if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 1)
                {
                    this.syncGrdCtrlOutputDatasetItemAssigned.Refresh();
                    curText = syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Renderer.GetDisplayText();
                    SetGPItemDevice(RowIndex, curText, false);
                }
                else if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 2)
                {
                    // Only texts longer than the "GP" prefix are parsed; "GP12" gives PositionNo
                    // 12 and Position "GP12".
                    if (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text.Length > 2)
                    {
                        this.syncGrdCtrlOutputDatasetItemAssigned.Refresh();
                        curText = syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Renderer.GetDisplayText();
                        GPConfigItem gpItm = syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem;
                        if (gpItm != null)
                        {
                            gpItm.PositionNo = int.Parse(curText.Substring(2));
                            gpItm.Position = curText;
                        }
                    }
                }
                else
                {
                    // The remaining columns dispatch on the type name shown in column 9.
                    string sDataType = syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 9].Text;
                    GPConfigItem cellItem = syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem;
                    // For columns 10 and 11 the stored value is kept in curText; most editors
                    // below write it back into the cell when their dialog is cancelled.
                    if (cellItem != null && (ColIndex == 10 || ColIndex == 11))
                        curText = ColIndex == 10 ? cellItem.TrueValue : cellItem.FalseValue;
                    if (sDataType == "BitString" || sDataType == "Bitstring")
                    {
                        this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Activate(this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex);
                        string value = syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text;
                        // The active text is the option just chosen from the list, compared
                        // against "Set All Bits 1 (T)", "Set All Bits 0 (F)" and "Edit".
                        curText = this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Model.GetActiveText(RowIndex, ColIndex);
                        string sData = syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text;
                        if (curText == "Set All Bits 1 (T)")
                        {
                            // EncodeBitString receives the cell's previous value together with "1"
                            // or "0", and its result replaces the cell.
                            syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = FormattingBits.EncodeBitString(value, "1");
                            this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        else if (curText == "Set All Bits 0 (F)")
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = FormattingBits.EncodeBitString(value, "0");
                            this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        else if (curText == "Edit")
                        {
                            // frmBitstring starts from the previous value, and its sResult is used
                            // only when the dialog returns OK.
                            frmBitstring fBitstring = new frmBitstring(value);
                            if (fBitstring.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = fBitstring.sResult;
                                this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                            }
                        }
                    }
                    else if (sDataType == "Quality")
                    {
                        syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Activate(syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex);
                        curText = this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Model.GetActiveText(RowIndex, ColIndex);
                        string sData = this.syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text;
                        if (curText == "Set All Bits 1 (T)")
                        {
                            // All-ones and all-zeros use 13 bits passed through EncodeQualityBits,
                            // the same width SetTrueFalseVals treats as raw bits.
                            syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = FormattingBits.EncodeQualityBits("1111111111111");
                            this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        else if (curText == "Set All Bits 0 (F)")
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text =
                                                                FormattingBits.EncodeQualityBits("0000000000000");
                            this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        else if (curText == "Edit")
                        {
                            // frmFormat starts from the cell's current text; on OK the new value
                            // is read from the shared GStaticVars.strBitFormat rather than from
                            // the dialog object.
                            frmFormat fqualityFormat = new frmFormat(sData);
                            if (fqualityFormat.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = GStaticVars.strBitFormat;
                                this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                            }
                            else
                            {
                                syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = curText;
                            }
                        }
                    }
                    else if (sDataType == "Integer")
                    {
                        // Integer, UInt and Float share frmInteger with a type label; the current
                        // cell text goes to the constructor and, unless it is the "Edit"
                        // placeholder, is also set as Value.
                        frmInteger frmInt = new frmInteger("Integer", syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text);
                        if (syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString() != "Edit")
                        {
                            frmInt.Value = syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString();
                        }
                        // OK takes the result from the shared GStaticVars.ValueForPopup; cancel
                        // writes back curText, the stored value for columns 10 and 11.
                        if (frmInt.ShowDialog() == DialogResult.OK)
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = GStaticVars.ValueForPopup;
                        }
                        else
                            this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = curText;
                        this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                    }
                    else if (sDataType == "UInt")
                    {
                        frmInteger frmInt = new frmInteger("Unsigned Integer", syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text);
                        if (syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString() != "Edit")
                        {
                            frmInt.Value = syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString();
                        }
                        if (frmInt.ShowDialog() == DialogResult.OK)
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = GStaticVars.ValueForPopup;
                        }
                        else
                            this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = curText;
                        this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                    }
                    else if (sDataType == "TimeStamp" || sDataType == "UTCTimeStamp")
                    {
                        // TimeStamp and UTCTimeStamp use frmUTCEdit with the same ValueForPopup
                        // hand-off and the same cancel rule.
                        frmUTCEdit frmUTC = new frmUTCEdit();
                        if (this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString() != "Edit")
                        {
                            frmUTC.Value = syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString();
                        }
                        if (frmUTC.ShowDialog() == DialogResult.OK)
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = GStaticVars.ValueForPopup;
                        }
                        else
                            this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = curText;
                        this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                    }
                    else if (sDataType == "Float")
                    {
                        frmInteger frmInt = new frmInteger("Float", syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text);
                        // For Float the placeholder option is "Edit (Real)" rather than "Edit".
                        if (syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString() != "Edit (Real)")
                        {
                            frmInt.Value = syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString();
                        }
                        if (frmInt.ShowDialog() == DialogResult.OK)
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = GStaticVars.ValueForPopup;
                        }
                        else
                            this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = curText;
                        this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                    }
                    else if (sDataType == "OctetString")
                    {
                        // The OctetString result comes from GStaticVars.OctectString, and the
                        // VisibleString result below from GStaticVars.VisibleString.
                        frmOctectString frmOct = new frmOctectString();
                        if (syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString() != "Edit")
                        {
                            frmOct.strVal = syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString();
                        }
                        if (frmOct.ShowDialog() == DialogResult.OK)
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = GStaticVars.OctectString;
                        }
                        else
                            this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = curText;
                        this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                    }
                    else if (sDataType.Equals("VisibleString"))
                    {
                        frmVisibleString frmOct = new frmVisibleString();
                        if (this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString() != "Edit")
                        {
                            frmOct.sVal = this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text.ToString();
                        }
                        if (frmOct.ShowDialog() == DialogResult.OK)
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text = GStaticVars.VisibleString;
                        }
                        else
                            this.syncGrdCtrlOutputDatasetItemAssigned[this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex].Text = curText;
                        this.syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                    }
                    // Types with no branch above leave the cell as the drop-down set it.
                    this.syncGrdCtrlOutputDatasetItemAssigned.Refresh();

                    // Whatever the branch left in the cell is what gets stored on the item.
                    curText = syncGrdCtrlOutputDatasetItemAssigned[RowIndex, ColIndex].Text;

                    // A row without an item in its Tag changes only the cell.
                    if (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem == null)
                        return;
                    if (ColIndex == 10)
                        (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem).TrueValue = curText;
                    else
                        if (ColIndex == 11)
                        {
                            (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem).FalseValue = curText;
                            // For Booleans true is kept as the opposite of false, in the item and
                            // in column 10; a false value of "1" sets true to "0".
                            if (sDataType.Equals("Boolean"))
                            {
                                (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem).TrueValue = curText == "0" ? "1" : "0";
                                syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 10].Text = curText == "0" ? "1" : "0";
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion

        #region Member function to set GP Item device
        /// <summary>
        /// Sets the instrument of the item on a row and copies its address when the name is a saved
        /// device; for new items it also assigns the lowest GP position not yet used on that
        /// instrument.
        /// </summary>
        private void SetGPItemDevice(Int32 RowIndex, string DeviceName, bool IsNewItem)
        {
            try
            {
                (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem).DeviceName = DeviceName;
                // Without a saved-device table the name is kept but neither address nor position
                // is set.
                if (GStaticVars._SavedDevices == null)
                    return;
                if (GStaticVars._SavedDevices.ContainsKey("SavedDevice," + DeviceName))
                    (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem).DeviceAddress = GStaticVars._SavedDevices["SavedDevice," + DeviceName];
                // Lazy query over all assigned items with this instrument name, compared
                // case-insensitively and ordered by PositionNo. It already contains the row's own
                // item, and it is evaluated again at every Count and ElementAt call below.
                var posList = m_FrmSubstn.m_GlobalVars.IEDColl.GPConfItems.Cast<GPConfigItem>()
                    .Where(gPitm => gPitm.DeviceName.Equals(DeviceName, StringComparison.CurrentCultureIgnoreCase))
                    .OrderBy(gPitm => gPitm.PositionNo);
                // With no matching items only the cell shows "GP1"; the item's Position and
                // PositionNo are not set on this path.
                if (posList.Count() == 0)
                    syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 2].Text = "GP1";
                else
                    if (IsNewItem)
                    {
                        // isLessThan96Available is true when position i is already used by some
                        // item.
                        bool isLessThan96Available = false;
                        Int32 NewPos = 0;
                        // Looks for the first number in 1..count that no item uses. Example: items
                        // at GP1, GP2 and GP4 plus the new item give count 4; 1 and 2 are taken
                        // and 3 is free, so the new item gets GP3. If every number up to count is
                        // taken, NewPos stays 0 and the highest PositionNo plus 1 is used.
                        for (Int32 i = 1; i <= posList.Count(); i++)
                        {
                            isLessThan96Available = false;
                            for (Int32 j = 0; j < posList.Count(); j++)
                            {
                                if (posList.ElementAt(j).PositionNo == i)
                                {
                                    isLessThan96Available = true;
                                    break;
                                }
                            }
                            if (isLessThan96Available == false)
                            {
                                NewPos = i;
                                break;
                            }
                        }
                        // The 1024 cap applies only to a gap found in the loop, not to the
                        // highest-plus-one fallback.
                        if (NewPos > 1024)
                            NewPos = 1024;
                        syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 2].Text = "GP" + (NewPos == 0 ? (posList.ElementAt(posList.Count() - 1).PositionNo + 1) : NewPos);
                        // Stores the chosen number on the item so that later position searches see
                        // it as taken.
                        if (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 2].Text.Length > 2)
                        {
                            (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem).PositionNo = int.Parse(syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 2].Text.Substring(2));
                            (syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 1].Tag as GPConfigItem).Position = syncGrdCtrlOutputDatasetItemAssigned[RowIndex, 2].Text;
                        }
                    }
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 output window-SetGPItemDevice", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        #endregion

        /// <summary>
        /// Reloads the saved-device list into the current cell just before the instrument drop-down
        /// opens, so instruments saved after GridSettings also appear.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAssigned_CurrentCellShowingDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e)
        {
            if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 1)
            {
                syncGrdCtrlOutputDatasetItemAssigned.BeginUpdate();
                syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 1].ChoiceList = GlobalVariables.GetSavedDevicesForDropDown();
                syncGrdCtrlOutputDatasetItemAssigned.EndUpdate();
            }
        }
        #region Member function for the delete button click
        /// <summary>
        /// The column 12 button deletes its row: the row's item leaves IEDColl.GPConfItems, its
        /// DA's GPCount drops by one, and unsaved changes are flagged.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAssigned_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
        {
            if (e.ColIndex == 12)
            {
                try
                {
                    if (syncGrdCtrlOutputDatasetItemAssigned[e.RowIndex, 1].Tag != null)
                    {
                        GPConfigItem GPItem = syncGrdCtrlOutputDatasetItemAssigned[e.RowIndex, 1].Tag as GPConfigItem;
                        GPItem.Da.GPCount = GPItem.Da.GPCount - 1;
                        m_FrmSubstn.m_GlobalVars.IEDColl.GPConfItems.Remove(GPItem);
                    }
                    // The row is removed even when it has no item in its Tag.
                    syncGrdCtrlOutputDatasetItemAssigned.Rows.RemoveRange(e.RowIndex, e.RowIndex);
                    m_FrmSubstn.m_GlobalVars._IOSavingPending = true;

                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                // Here Apply and the combo stay enabled only while more than one row remains.
                btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                if (syncGrdCtrlOutputDatasetItemAssigned.RowCount > 1)
                    btnF6Apply.Enabled = cmbF6Device.Enabled = true;
            }
        }
        #endregion 

        #region Member function for editing complete
        /// <summary>
        /// Writes a finished edit back to the row's item: column 3 sets Label; columns 10 and 11
        /// set TrueValue or FalseValue, first replacing an "Edit" placeholder or empty text with
        /// the item's Value.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAssigned_CurrentCellEditingComplete(object sender, EventArgs e)
        {
            try
            {
                GPConfigItem GPItem = syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 1].Tag as GPConfigItem;
                if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 3)
                {
                    if (GPItem != null)
                        GPItem.Label = syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 3].Text.ToString();
                }
                else
                    if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 10)
                    {
                        // An "Edit" placeholder or empty cell is not a real value, so the edit is
                        // ended and the item's Value is put in its place before storing.
                        if (syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 10].Text.Contains("Edit") ||
                            syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 10].Text.Equals(String.Empty))
                        {
                            syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(false);
                            syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 10].Text = GPItem.Value;
                        }
                        GPItem.TrueValue = syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 10].Text;
                    }
                    else
                        if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 11)
                        {
                            if (syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text.Contains("Edit") ||
                                syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text.Equals(String.Empty))
                            {
                                syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(false);
                                syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text = GPItem.Value;
                            }
                            GPItem.FalseValue = syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text;
                        }
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 output window-syncGrdCtrlOutputDatasetItemAssigned_CurrentCellEditingComplete", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        #endregion

        /// <summary>
        /// Delete is swallowed so available-grid cells cannot be cleared from the keyboard.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAvailable_CurrentCellKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        #region Member function for the Keydown event
        /// <summary>
        /// Delete is always swallowed, paste is allowed only in the label column from row 2 on, and
        /// Escape in a value column restores the stored value when the cell was left with a
        /// placeholder or empty.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAssigned_CurrentCellKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
            // Ctrl+V is blocked in every column except 3, and in rows 0 and 1 even in column 3.
            if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex < 2 || syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex != 3)
            {
                if (e.Control && e.KeyCode == Keys.V)
                {
                    e.Handled = true;
                }
            }
            if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 10 ||
                    syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 11)
                if (e.KeyCode == Keys.Escape)
                {
                    GPConfigItem GPItm = syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 1].Tag as GPConfigItem;
                    if (GPItm == null)
                        return;
                    if (syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.ColIndex == 10)
                    {
                        // After ending the edit, an "Edit" placeholder or empty text is replaced
                        // by the item's stored TrueValue.
                        syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        if ((syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 10].Text.Contains("Edit") ||
                            syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 10].Text.Equals(String.Empty)))
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 10].Text = GPItm.TrueValue;
                            return;
                        }
                    }
                    else
                    {
                        // Same rule for column 11, restoring the stored FalseValue.
                        syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        if ((syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text.Contains("Edit") ||
                                syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text.Equals(String.Empty)))
                        {
                            syncGrdCtrlOutputDatasetItemAssigned[syncGrdCtrlOutputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text = GPItm.FalseValue;
                        }
                    }
                }
        }

        /// <summary>
        /// A double-click ticks a data row and adds it at once through addGPItem, then updates the
        /// Apply button and combo.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAvailable_CellDoubleClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                iSelectedRowForAssign = e.RowIndex;
                if (e.RowIndex > 1)
                {
                    this.syncGrdCtrlOutputDatasetItemAvailable.Selections.Clear();
                    this.syncGrdCtrlOutputDatasetItemAvailable.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 6), true);
                    syncGrdCtrlOutputDatasetItemAvailable[e.RowIndex, 1].Text = "1";
                }
                // A header row is passed on only if its check text is "1", and addGPItem then
                // still ignores it.
                if (syncGrdCtrlOutputDatasetItemAvailable[e.RowIndex, 1].Text == "1")
                {
                    iSelectedRowForAssign = e.RowIndex;
                    addGPItem();
                }

                btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                if (syncGrdCtrlOutputDatasetItemAssigned.RowCount > 1)
                    btnF6Apply.Enabled = cmbF6Device.Enabled = true;
            }
            catch { }
        }

        #endregion 

        #region Member function for GP item select

        /// <summary>
        /// Clicking header row 0 sorts the assigned grid by that column; column 12, the delete
        /// column, is excluded.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAssigned_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                if (e.RowIndex == 0)
                {
                    if (e.ColIndex != 12)
                    {
                        GridConfig.SortCol(e.ColIndex, e.RowIndex, syncGrdCtrlOutputDatasetItemAssigned);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion

        #region Check box handler

        /// <summary>
        /// Sets every check cell from row 1 to RowCount to "1" or "0" to match the box; row 1 is a
        /// header row but is set too.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked)
            {
                for (int Indx = 1; Indx < syncGrdCtrlOutputDatasetItemAvailable.RowCount + 1; Indx++)
                {
                    syncGrdCtrlOutputDatasetItemAvailable[Indx, 1].Text = "1";
                }
            }
            else
            {
                for (int Indx = 1; Indx < syncGrdCtrlOutputDatasetItemAvailable.RowCount + 1; Indx++)
                {
                    syncGrdCtrlOutputDatasetItemAvailable[Indx, 1].Text = "0";
                }
            }
        }
        #endregion

        /// <summary>
        /// After a confirmation, rebinds every assigned row that has an instrument to the one
        /// chosen in the combo while keeping positions; any error, including no selected item, ends
        /// the method silently.
        /// </summary>
        private void btnF6Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // The "-Select-" placeholder from FillAvailableItems or refillF6Device is
                // rejected.
                if (cmbF6Device.SelectedItem.ToString().Trim() == "-Select-")
                {
                    MessageBox.Show("Please choose an F6 Device name", "F6 Device", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    return;
                }
                if (MessageBox.Show("You are going to change the F6 instrument name for all the below assigned datasets.\nAdding new dataset again to assigned list will continue with default F6 instrument name.\nDo you want to proceed?", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                if (syncGrdCtrlOutputDatasetItemAssigned.RowCount >= 1)
                {
                    string curText = cmbF6Device.SelectedItem.ToString().Trim();
                    if (!string.IsNullOrEmpty(curText))
                    {
                        // Rows with an empty instrument cell are skipped.
                        for (int i = 1; i < syncGrdCtrlOutputDatasetItemAssigned.RowCount + 1; i++)
                        {
                            if (!string.IsNullOrEmpty(syncGrdCtrlOutputDatasetItemAssigned[i, 1].Text))
                            {
                                syncGrdCtrlOutputDatasetItemAssigned[i, 1].Text = curText;
                                // Passing false keeps each item's GP position; only its name and
                                // address change.
                                SetGPItemDevice(i, curText, false);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles the tick of any clicked row without the header checks done in the CellClick
        /// handler.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAvailable_Click(object sender, GridCellClickEventArgs e)
        {
            if (syncGrdCtrlOutputDatasetItemAvailable[e.RowIndex, 1].Text == "1")
                syncGrdCtrlOutputDatasetItemAvailable[e.RowIndex, 1].Text = "0";
            else
                syncGrdCtrlOutputDatasetItemAvailable[e.RowIndex, 1].Text = "1";
        }

        /// <summary>
        /// Empty handler with the plain EventArgs signature.
        /// </summary>
        private void syncGrdCtrlOutputDatasetItemAvailable_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After confirmation removes every assigned row from the bottom up, drops its item from
        /// IEDColl.GPConfItems and decrements its DA's GPCount, then rewrites the header captions
        /// and leaves the grid with no data rows.
        /// </summary>
        private void btnClearAssigned_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("All the assigned dataitems will be cleared.\nDo you want to proceed?", "Clear all assigned", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;
            try
            {
                // Runs from RowCount down to row 0; each row has its own try, so a failure is
                // logged and the loop continues.
                for (Int32 i = syncGrdCtrlOutputDatasetItemAssigned.RowCount; i >= 0; i--)
                {
                    try
                    {
                        if (syncGrdCtrlOutputDatasetItemAssigned[i, 1].Tag != null)
                        {
                            GPConfigItem GPItem = syncGrdCtrlOutputDatasetItemAssigned[i, 1].Tag as GPConfigItem;
                            GPItem.Da.GPCount = GPItem.Da.GPCount - 1;
                            m_FrmSubstn.m_GlobalVars.IEDColl.GPConfItems.Remove(GPItem);
                        }
                        syncGrdCtrlOutputDatasetItemAssigned.Rows.RemoveRange(i, i);
                        m_FrmSubstn.m_GlobalVars._IOSavingPending = true;

                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                    // Re-evaluated after each row; once the rows are gone, Apply and the combo
                    // stay disabled.
                    btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                    if (syncGrdCtrlOutputDatasetItemAssigned.RowCount > 1)
                        btnF6Apply.Enabled = cmbF6Device.Enabled = true;
                }
            }
            catch
            {
            }
            finally
            {
                // GridSettings returns at once when IsSettingFinished is already true, so the
                // captions are written again by the lines that follow.
                GridSettings();
                // One row is added before the captions are written, and RowCount is set back to 0
                // afterwards.
                syncGrdCtrlOutputDatasetItemAssigned.RowCount = syncGrdCtrlOutputDatasetItemAssigned.RowCount + 1;
                lblOutAssigned.Text = GStaticVars.DatasetItemAssigned;
                syncGrdCtrlOutputDatasetItemAssigned[0, 1].Text = GStaticVars.F6Instrument;
                syncGrdCtrlOutputDatasetItemAssigned[0, 2].Text = GStaticVars._ID;
                syncGrdCtrlOutputDatasetItemAssigned[0, 3].Text = GStaticVars.Label;
                syncGrdCtrlOutputDatasetItemAssigned[0, 4].Text = GStaticVars.SCLDetails;
                syncGrdCtrlOutputDatasetItemAssigned[0, 5].Text = GStaticVars.GSEControlBlock;
                syncGrdCtrlOutputDatasetItemAssigned[0, 6].Text = GStaticVars.DataSetname;
                syncGrdCtrlOutputDatasetItemAssigned[0, 7].Text = GStaticVars.GOOSEApplicationID;
                syncGrdCtrlOutputDatasetItemAssigned[0, 8].Text = GStaticVars.ItemNo;
                syncGrdCtrlOutputDatasetItemAssigned[0, 9].Text = GStaticVars.DataType;
                syncGrdCtrlOutputDatasetItemAssigned[0, 10].Text = GStaticVars.TrueValue;
                syncGrdCtrlOutputDatasetItemAssigned[0, 11].Text = GStaticVars.FalseValue;
                syncGrdCtrlOutputDatasetItemAssigned[0, 12].Text = GStaticVars.delete;
                syncGrdCtrlOutputDatasetItemAssigned.RowCount = 0;
                syncGrdCtrlOutputDatasetItemAssigned.Rows.HeaderCount = 0;
            }

        }
        #endregion
        /// <summary>
        /// Reloads the instrument combo the same way as the end of FillAvailableItems, placeholder
        /// first; any error is ignored.
        /// </summary>
        internal void refillF6Device()
        {
            try
            {
                cmbF6Device.Items.Clear();
                cmbF6Device.Items.Add("-Select-");
                foreach (KeyValuePair<string, string> device in GStaticVars._SavedDevices)
                {
                    if (!string.IsNullOrEmpty(device.Key))
                        cmbF6Device.Items.Add(device.Key.Replace("SavedDevice,", ""));
                }
                cmbF6Device.Text = cmbF6Device.Items[0].ToString();
            }
            catch
            {
            }
        }

        #region Background worker events
        /// <summary>
        /// Runs ApplyAll on the worker thread; ApplyAll sets its button states through Invoke,
        /// which marshals those calls to the UI thread.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ApplyAll();
        }

        #endregion
        #endregion
    }
    #endregion
}
