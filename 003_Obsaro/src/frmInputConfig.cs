/*
 * Lets the user turn DA items from IEDColl.GNAvailable into GN input items. The available grid
 * lists one DA per row starting at row 2, and _inputAvailableDaColl maps row numbers to DAs.
 * Ticked rows (Add Below) or a double-clicked row go through addGNItem into IEDColl.GNConfItems
 * and into a new assigned-grid row whose column-1 Tag holds the GNConfigItem. Each new item gets
 * an instrument from the saved devices (keyed "SavedDevice,<name>" in GStaticVars._SavedDevices),
 * the lowest free GN number for that instrument, and a default operator and value for its data
 * type. Drop-downs, editor dialogs and typing in the assigned grid write back into the tagged
 * item, and delete, clear all and apply-instrument update the grid and the model together. The
 * constructor runs the one-time grid setup, Load localizes the texts, and FillAvailableItems and
 * FillConfiguredItems rebuild the grids from the global collections.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using System.Reflection;
using System.Linq;
using Obsaro.Properties;
using System.Drawing.Design;

namespace Obsaro
{
    public partial class frmInputConfig : Form
    {

        /// <summary>
        /// Parent form. It gives access to the global state (m_GlobalVars), the IED collection that
        /// the add, delete and clear paths edit, and the application log that most catch blocks
        /// write to. It stays null when the parameterless constructor is used, and
        /// FillAvailableItems then returns at once.
        /// </summary>
        private frmSubstation m_FrmSubstn = null;
        /// <summary>
        /// Global variables passed to the two-argument constructor. FillConfiguredItems and
        /// FillAvailableItems read IEDColl through this field, while adding, deleting and clearing
        /// go through m_FrmSubstn.m_GlobalVars.
        /// </summary>
        private GlobalVariables _GlobalVars = null;
        /// <summary>
        /// Rebuilt by FillConfiguredItems with one entry per configured item: the GN position text
        /// followed directly by the control block reference, e.g. "GN3" and "CB1" give "GN3CB1".
        /// </summary>
        private List<string> lPositionList = new List<string>();
        /// <summary>
        /// Available-grid row that addGNItem turns into a GN item; -1 means no row yet. Clicks,
        /// double-clicks, FillAvailableItems (which points it at row 2) and the ApplyGNItems loop
        /// set it. addGNItem ignores values below 2 because rows 0 and 1 form the header.
        /// </summary>
        private int iSelectedRowForAssign = -1;
        /// <summary>
        /// Maps an available-grid row number to the DA shown on that row. Keys start at 2, matching
        /// the rows FillAvailableItems adds after the two header rows. RemoveGNAvailableItems
        /// shifts keys down when a row is removed so the map keeps matching the grid.
        /// </summary>
        private Dictionary<int, DA> _inputAvailableDaColl = new Dictionary<int, DA>();
        /// <summary>
        /// Set once GridSettings has finished its one-time setup. GridSettings returns at once
        /// while it is true, so the call in btnClearAssigned_Click does no setup work after the
        /// first successful run.
        /// </summary>
        private bool IsSettingFinished = false;

        /// <summary>
        /// Default caption, replaced from the "String9" resource in SetCultureInfo.
        /// </summary>
        private string sSCLDetailsHaed = "Details"; 

        #region Language support

        /// <summary>
        /// The strings in this region start with English defaults and are overwritten in
        /// SetCultureInfo from the "frmGOOSEConf" resource set. ResourceManager.GetString returns
        /// null for a missing key, so a missing entry replaces the default with null.
        /// </summary>
        private string IpToOp = "Input GP1 to GP92";
        private string OpToIp = "Output GN1 to GN92";
        private string sInvalidDataType = "Invalid DataType";
        private string sDeleteItemMSg2 = "Will be Deleted";

        private string sMsgDatasetRpt = "Dataset repeat with same Application ID,ControlBlock Ref and Dataset REf.";
        private string strPlzSelectDataSet = "Please select a DataSet";
        private string strFileCreateSuc = "File Created Successfully";
        private string areuSure = "Are you sure, You Want to Remove this Dataset";
        private string Confirm = "Confirm";

        private string sMaxGNMsg = "Maximum GN is 96";
        private string sMaxGPMsg = "Maximum GP is 96";
        private string sDwnldComplete = "F6000 GOOSE I/O configuration successfully completed";
        private string sDwnldFailed = "F6000 GOOSE I/O configuration failed";

        private string failed2readfromregistry = "";
        private string LoadErr = "";

        /// <summary>
        /// Shown by addGNItem when no instrument is saved; SetCultureInfo rebuilds it from two
        /// resource strings joined by " GN".
        /// </summary>
        private string MsgConfigErr = "Could not configure GN items. Please configure F6Instruments first";
        /// <summary>
        /// Shown by addGNItem when the last assigned row has no instrument name in column 1.
        /// </summary>
        private string MsgLstGPConfigErr = "Please select a Device for last configured GN";
        /// <summary>
        /// Shown by addGNItem when the last assigned row has no GN position in column 2.
        /// </summary>
        private string MsgLstChannelConfigErr = "Please select a Channel for last configured GN";
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent runs first because GridSettings reads and restyles the two grids it
        /// creates. The parent form is stored before GridSettings, which lets the catch block in
        /// GridSettings reach the application log.
        /// </summary>
        public frmInputConfig(frmSubstation FrmSubstn,GlobalVariables _GlobalVar)
        {
            InitializeComponent();
            m_FrmSubstn = FrmSubstn;
            _GlobalVars = _GlobalVar;
            GridSettings();
        }

        /// <summary>
        /// Leaves m_FrmSubstn and _GlobalVars null. FillAvailableItems then returns early, and any
        /// path that reads m_FrmSubstn.m_GlobalVars throws a NullReferenceException at that read.
        /// </summary>
        public frmInputConfig()
        {
            InitializeComponent();
            GridSettings();
        }
        #endregion

        /// <summary>
        /// Creates a new balloon ToolTip on each call: 1 s before showing, 5 s visible and 0.5 s
        /// between reshows. Only the Add Below button gets text, read from the "addDataItems" key
        /// of the "frmGOOSEConf" resource set in frmParent's assembly.
        /// </summary>
        void setToolTips()
        {
            ToolTip tooltip = new ToolTip();
            tooltip.UseFading = true;
            tooltip.UseAnimation = true;
            tooltip.IsBalloon = true;
            tooltip.ShowAlways = true;
            tooltip.AutoPopDelay = 5000;
            tooltip.InitialDelay = 1000;
            tooltip.ReshowDelay = 500;
            string resourceName = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
            System.Resources.ResourceManager _resMgr = new System.Resources.ResourceManager(resourceName, typeof(frmParent).Assembly);
             
            tooltip.SetToolTip(btnAddInputAssign, _resMgr.GetString("addDataItems"));
            
            
        }
        /// <summary>
        /// Localizes the texts first, then sets the tooltips, then fills the network card caption.
        /// </summary>
        private void frmInputConfig_Load(object sender, EventArgs e)
        {
            try
            {
                SetCultureInfo();
                setToolTips();
                if(!string.IsNullOrEmpty(GStaticVars.sCurrentNetworkCardID.Trim()) )
                {
                    // Keeps the text before the first ": " of the card ID, e.g. "eth0: Ethernet
                    // adapter" gives "eth0". If the ID has no ": ", IndexOf gives -1 and Substring
                    // throws; the catch logs it and the label keeps its designer text. The
                    // designer starts this label hidden.
                    lblNtWrkCard.Text = "Network card selected: " + GStaticVars.sCurrentNetworkCardID.Substring(0, GStaticVars.sCurrentNetworkCardID.Trim().IndexOf(": "));
                }
                else
                {
                    // An empty or blank ID gives the caption with no card name.
                    lblNtWrkCard.Text = "Network card selected: ";
                }
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 Input window load", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        #region Synchronize input device name instuments from F6 editor
        /// <summary>
        /// Renames rows whose instrument was renamed elsewhere. Does nothing unless the new name is
        /// a saved device. Matching is exact and case-sensitive. Each match updates the item on
        /// that row and keeps its GN position.
        /// </summary>
        public void syncChangesinF6Inst(String oldName, String newName)
        {
            if (GStaticVars._SavedDevices.ContainsKey("SavedDevice," + newName) == false)
                return;
            // Assigned-grid data rows run from 1 to RowCount, and column 1 holds the instrument
            // name shown for each row.
            for (int i = 1; i <= syncGrdCtrlInputDatasetItemAssigned.RowCount; i++)
            {
                if (syncGrdCtrlInputDatasetItemAssigned[i, 1].Text.Equals(oldName))
                {
                    syncGrdCtrlInputDatasetItemAssigned[i, 1].Text = newName;
                    // Passing false keeps the row's GN position. Only the bound item's name
                    // changes, along with its address, since the new name is known to be saved.
                    SetGNItemDevice(i, newName, false);
                }
            }
        }
        /// <summary>
        /// Reports whether any assigned row shows this instrument in column 1, using an exact,
        /// case-sensitive match; an empty grid gives false.
        /// </summary>
        public bool InstrumentinUse(String name)
        {
            for (int i = 1; i <= syncGrdCtrlInputDatasetItemAssigned.RowCount; i++)
            {
                if (syncGrdCtrlInputDatasetItemAssigned[i, 1].Text.Equals(name))
                    return true;
            }
            return false;
        }
        #endregion

        #region Grids initializing code

        /// <summary>
        /// Empties both grids. The available grid keeps only its header rows (RowCount 1 means rows
        /// 0 and 1), and the assigned grid keeps none. The row map is cleared too, so no key points
        /// at a removed row. The model collections in IEDColl are not touched.
        /// </summary>
        public void ClearAllGrids()
        {
            try
            {
                _inputAvailableDaColl.Clear();
                syncGrdCtrlInputDatasetItemAvailable.RowCount = 1;

                syncGrdCtrlInputDatasetItemAssigned.RowCount = 0;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the assigned grid from _GlobalVars.IEDColl.GNConfItems, one row per item in
        /// list order starting at row 1. Each item is bound to its row through the Tag of column 1,
        /// which later edits, deletes and renames read back. Painting is suspended during the loop,
        /// and errors are logged through m_FrmSubstn.
        /// </summary>
        public void FillConfiguredItems()
        {
            try
            {
                string f6inst = "";
                int iRow = 0;
                //clear position list
                lPositionList.Clear();
                // Drops every old row before the batch update so stale rows never mix with the
                // rebuilt ones.
                syncGrdCtrlInputDatasetItemAssigned.RowCount = 0;
                syncGrdCtrlInputDatasetItemAssigned.BeginUpdate();
                foreach (GNConfigItem GnItem in _GlobalVars.IEDColl.GNConfItems)
                {
                    // Grows the grid one row at a time, so the new row's index is the new
                    // RowCount.
                    syncGrdCtrlInputDatasetItemAssigned.RowCount += 1;
                    iRow = syncGrdCtrlInputDatasetItemAssigned.RowCount;
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 1].Tag = GnItem;
                    f6inst = GnItem.DeviceName;
                    // An item with no instrument gets the first saved device, and that choice is
                    // written back into the item, so loading the grid changes the model. Keys have
                    // the form "SavedDevice,<name>", so Split(',')[1] keeps the text between the
                    // first and second comma.
                    if ((GnItem.DeviceName.Length == 0) && (GStaticVars._SavedDevices != null) && GStaticVars._SavedDevices.Count > 0)
                    {
                        f6inst = GStaticVars._SavedDevices.ElementAt(0).Key.Split(',')[1];
                        GnItem.DeviceName = f6inst;
                        GnItem.DeviceAddress = GStaticVars._SavedDevices.ElementAt(0).Value;
                    }
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 1].Text = f6inst;
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 2].Text = GnItem.Position;
                    // An empty label shows the DA's default label; the item's own Label stays
                    // empty.
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 3].Text = GnItem.Label.Length > 0 ? GnItem.Label : GnItem.Da.DefaultLabel;
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 4].Text = GnItem.SCLName;
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 5].Text = GnItem.ControlBlockRef;
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 6].Text = GnItem.Da.Dataset.DataSetName;
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 7].Text = GnItem.ApplicationID;
                    // The zero-based dataset index is shown one-based: index 0 shows "1".
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 8].Text = (GnItem.ItemIndexInDataSet + 1).ToString();
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text = GnItem.Da.DataType.ToString();
                    lPositionList.Add(GnItem.Position + GnItem.ControlBlockRef);

                    // Boolean items get only "=" and "≠"; every other type also gets ">", "≥", "<"
                    // and "≤". addGNItem builds the same list for new rows.
                    StringCollection sOps = new StringCollection();
                    sOps.Add("=");
                    sOps.Add("≠");
                    if (GnItem.Da.DataType.ToString() != "Boolean")           
                    {
                        sOps.Add(">");
                        sOps.Add("≥");
                        sOps.Add("<");
                        sOps.Add("≤");
                    }
                    
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 10].ChoiceList = sOps;
                    // Shows the stored operator first. SetDefaultValnOperation below replaces an
                    // empty one with the type's default operator, in the cell only, because
                    // passing false keeps the item's Exp and Value unchanged.
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 10].Text = GnItem.Exp;

                    SetDefaultValnOperation(iRow, GnItem, false);
                    // Shows the stored value again after SetDefaultValnOperation has set the value
                    // choice list.
                    syncGrdCtrlInputDatasetItemAssigned[iRow, 11].Text = GnItem.Value;
                }
                // Ends the batch update before Refresh and Invalidate so the rebuilt rows are
                // painted.
                syncGrdCtrlInputDatasetItemAssigned.EndUpdate();
                syncGrdCtrlInputDatasetItemAssigned.Refresh();
                syncGrdCtrlInputDatasetItemAssigned.Invalidate();
                // Apply and the instrument combo are enabled only when at least one row is
                // assigned; the same pair of lines recurs after each add and delete.
                btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                if (syncGrdCtrlInputDatasetItemAssigned.RowCount >= 1)
                    btnF6Apply.Enabled = cmbF6Device.Enabled = true;
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 Input window-FillConfiguredItems", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Lists every DA from _GlobalVars.IEDColl.GNAvailable in the available grid, one per row
        /// starting at row 2, and records each row in _inputAvailableDaColl. It then refills the
        /// instrument combo. The grid part is skipped entirely when no parent form was given.
        /// </summary>
        public void FillAvailableItems()
        {
            try
            {
                if (m_FrmSubstn == null)
                    return;
                // RowCount 1 leaves only the two header rows, 0 and 1, so the first DA lands on
                // row 2.
                syncGrdCtrlInputDatasetItemAvailable.RowCount = 1;
                syncGrdCtrlInputDatasetItemAvailable.BeginUpdate();
                _inputAvailableDaColl.Clear(); 

                foreach (DA iDA in _GlobalVars.IEDColl.GNAvailable)
                {
                    syncGrdCtrlInputDatasetItemAvailable.RowCount += 1;
                    // The key is the row just added, the same number that getInputAvailableDaColl
                    // and RemoveGNAvailableItems later look up.
                    _inputAvailableDaColl.Add(syncGrdCtrlInputDatasetItemAvailable.RowCount, iDA);
                    syncGrdCtrlInputDatasetItemAvailable[syncGrdCtrlInputDatasetItemAvailable.RowCount, 2].Text = iDA.ControlBlockRef;
                    syncGrdCtrlInputDatasetItemAvailable[syncGrdCtrlInputDatasetItemAvailable.RowCount, 3].Text = iDA.Dataset.DataSetName;
                    syncGrdCtrlInputDatasetItemAvailable[syncGrdCtrlInputDatasetItemAvailable.RowCount, 4].Text = iDA.ApplicationID;
                    syncGrdCtrlInputDatasetItemAvailable[syncGrdCtrlInputDatasetItemAvailable.RowCount, 5].Text = iDA.DefaultLabel;
                    syncGrdCtrlInputDatasetItemAvailable[syncGrdCtrlInputDatasetItemAvailable.RowCount, 6].Text = iDA.SCLDetails;
                    // The dataset index is shown one-based, as in the assigned grid.
                    syncGrdCtrlInputDatasetItemAvailable[syncGrdCtrlInputDatasetItemAvailable.RowCount, 7].Text = (iDA.IndexInDataset + 1).ToString();
                    // A DNA data type is rewritten to CodedEnum on the shared DA object before it
                    // is shown, so column 8 and later lookups by type text see "CodedEnum".
                    if (iDA.DataType.ToString() == "DNA")
                        iDA.DataType = DA.DataTypes.CodedEnum;
                    syncGrdCtrlInputDatasetItemAvailable[syncGrdCtrlInputDatasetItemAvailable.RowCount, 8].Text = iDA.DataType.ToString();
                    
                }
                // With at least one DA listed, row 2 is highlighted and recorded as the row
                // addGNItem uses.
                if (syncGrdCtrlInputDatasetItemAvailable.RowCount > 1)
                {
                    this.syncGrdCtrlInputDatasetItemAvailable.Selections.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(2));
                    iSelectedRowForAssign = 2;
                }
                syncGrdCtrlInputDatasetItemAvailable.EndUpdate();
                syncGrdCtrlInputDatasetItemAvailable.Refresh();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

            //Add Devices to F6 Instruments
            chkSelectAll.Checked = false;
            // Select-all is unchecked just before this block; if it was checked, its handler
            // writes "0" into column 1 of every available row. The combo then gets "-Select-"
            // first and one entry per saved device, with the "SavedDevice," prefix removed. Errors
            // here are swallowed.
            try
            {
                cmbF6Device.Items.Clear();
                cmbF6Device.Items.Add("-Select-");
                foreach (KeyValuePair<string, string> pair in GStaticVars._SavedDevices)
                {
                    if (string.IsNullOrEmpty(pair.Key) == false)
                    {
                        cmbF6Device.Items.Add(pair.Key.Replace("SavedDevice,", ""));
                    }
                }
                // Shows "-Select-", which btnF6Apply_Click refuses as a choice.
                cmbF6Device.Text = cmbF6Device.Items[0].ToString();
            }
            catch { }
            
        }
        /// <summary>
        /// Performs the same combo refill as the end of FillAvailableItems without touching either
        /// grid, for use when the saved device list changes on its own.
        /// </summary>
        internal void refillF6Device()
        {
            try
            {
                cmbF6Device.Items.Clear();
                cmbF6Device.Items.Add("-Select-");
                foreach (KeyValuePair<string, string> pair in GStaticVars._SavedDevices)
                {
                    if (string.IsNullOrEmpty(pair.Key) == false)
                    {
                        cmbF6Device.Items.Add(pair.Key.Replace("SavedDevice,", ""));
                    }
                }
                cmbF6Device.Text = cmbF6Device.Items[0].ToString();
            }
            catch { }
        }

        /// <summary>
        /// Writes the localized captions into header row 0 of both grids. Rows 0 and 1 of each
        /// column are covered as one cell, so each caption fills the whole header. The column
        /// numbers here must match the data columns filled by FillConfiguredItems and addGNItem.
        /// Column 1 of the available grid, the tick column, gets no caption.
        /// </summary>
        private void SetGridHeaderText()
        {
            label1.Text = GStaticVars.DatasetItemsAvailable;
            syncGrdCtrlInputDatasetItemAvailable[0, 2].Text = GStaticVars.GSEControlBlock;
            syncGrdCtrlInputDatasetItemAvailable[0, 3].Text = GStaticVars.DataSetname;
            syncGrdCtrlInputDatasetItemAvailable[0, 4].Text = GStaticVars.GOOSEApplicationID;
            syncGrdCtrlInputDatasetItemAvailable[0, 5].Text = GStaticVars.Label;
            syncGrdCtrlInputDatasetItemAvailable[0, 6].Text = GStaticVars.SCLDetails;
            syncGrdCtrlInputDatasetItemAvailable[0, 7].Text = GStaticVars.ItemNo;
            syncGrdCtrlInputDatasetItemAvailable[0, 8].Text = GStaticVars.DataType;

            
            lblInDataItemAssign.Text = GStaticVars.DatasetItemAssigned;
            // The column 1 caption comes from GStaticVars.F6Instrument, which SetCultureInfo sets
            // just before calling this method again.
            syncGrdCtrlInputDatasetItemAssigned[0, 1].Text = GStaticVars.F6Instrument;
            syncGrdCtrlInputDatasetItemAssigned[0, 2].Text =GStaticVars._ID;// "GN";
            syncGrdCtrlInputDatasetItemAssigned[0, 3].Text = GStaticVars.Label;
            syncGrdCtrlInputDatasetItemAssigned[0, 4].Text = GStaticVars.SCLDetails;
            syncGrdCtrlInputDatasetItemAssigned[0, 5].Text = GStaticVars.GSEControlBlock;
            syncGrdCtrlInputDatasetItemAssigned[0, 6].Text = GStaticVars.DataSetname;
            syncGrdCtrlInputDatasetItemAssigned[0, 7].Text = GStaticVars.GOOSEApplicationID;
            syncGrdCtrlInputDatasetItemAssigned[0, 8].Text = GStaticVars.ItemNo;
            syncGrdCtrlInputDatasetItemAssigned[0, 9].Text = GStaticVars.DataType;
            syncGrdCtrlInputDatasetItemAssigned[0, 10].Text = GStaticVars.Compare;
            syncGrdCtrlInputDatasetItemAssigned[0, 11].Text = GStaticVars.Value;
            syncGrdCtrlInputDatasetItemAssigned[0, 12].Text = GStaticVars.delete;

        }
        /// <summary>
        /// One-time setup of both grids after InitializeComponent. It restores each grid's saved
        /// layout, fixes the header rows, disables undo, merges the header cells and adds the combo
        /// cell styles the assigned grid needs. It returns at once when IsSettingFinished is true.
        /// A failure is logged through m_FrmSubstn and leaves the flag false, so a later call tries
        /// again.
        /// </summary>
        private void GridSettings()
        {
            try
            {
                if (IsSettingFinished) return;

                #region Grid Available

                syncGrdCtrlInputDatasetItemAvailable.BeginUpdate(Syncfusion.Windows.Forms.BeginUpdateOptions.Invalidate);

                // Loads the layout stored under "IPDatasetItemsAvailable"; the assigned grid uses
                // "IPDatasetItemsAssigned".
                GridConfig.ReadCurrentConfiguration(syncGrdCtrlInputDatasetItemAvailable, "IPDatasetItemsAvailable");
                GridConfig.AdjustWidth(syncGrdCtrlInputDatasetItemAvailable, 1);        //Need to adjust width after Read config,Since width are stored as percentage
                // Rows 0 and 1 become the header of the available grid and are frozen so the
                // header stays in view while scrolling.
                syncGrdCtrlInputDatasetItemAvailable.RowCount = 1;
                syncGrdCtrlInputDatasetItemAvailable.Rows.HeaderCount = 1;
                syncGrdCtrlInputDatasetItemAvailable.Rows.SetFrozenCount(1, true);

                syncGrdCtrlInputDatasetItemAvailable.ResizeRowsBehavior = GridResizeCellsBehavior.OnDoubleClick;        //For resizing grid rows
                syncGrdCtrlInputDatasetItemAvailable.AllowSelection = (Syncfusion.Windows.Forms.Grid.GridSelectionFlags)(GridSelectionFlags.Alt | GridSelectionFlags.Any);

                // Registers a sortable header cell model under "ColumnHeaderCell". The CellClick
                // handlers pass clicks on row 0 to GridConfig.SortCol.
                this.syncGrdCtrlInputDatasetItemAvailable.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(this.syncGrdCtrlInputDatasetItemAvailable.Model));
                // Turns off the grid's undo stack.
                this.syncGrdCtrlInputDatasetItemAvailable.CommandStack.Enabled = false;

                this.syncGrdCtrlInputDatasetItemAvailable.ResizeRowsBehavior = GridResizeCellsBehavior.OnDoubleClick;

                this.syncGrdCtrlInputDatasetItemAvailable.BaseStylesMap["Header"].StyleInfo.Enabled = false;

                //For allowing multi column select in Available grid
                this.syncGrdCtrlInputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 1, 1, 1));           //must include one extra column for cover range
                // Each column's rows 0 and 1 are merged into one header cell.
                this.syncGrdCtrlInputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 2, 1, 2));
                this.syncGrdCtrlInputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 3, 1, 3));
                this.syncGrdCtrlInputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 4, 1, 4));
                this.syncGrdCtrlInputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 5, 1, 5));
                this.syncGrdCtrlInputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 6, 1, 6));
                this.syncGrdCtrlInputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 7, 1, 7));
                this.syncGrdCtrlInputDatasetItemAvailable.CoveredRanges.Add(GridRangeInfo.Cells(0, 8, 1, 8));

                syncGrdCtrlInputDatasetItemAvailable.EndUpdate();
                #endregion

                #region Grid Assigned

                syncGrdCtrlInputDatasetItemAssigned.BeginUpdate(Syncfusion.Windows.Forms.BeginUpdateOptions.Invalidate);

                // Restores the assigned grid's stored layout, then rescales its widths, which are
                // stored as percentages.
                GridConfig.ReadCurrentConfiguration(syncGrdCtrlInputDatasetItemAssigned, "IPDatasetItemsAssigned");
                GridConfig.AdjustWidth(syncGrdCtrlInputDatasetItemAssigned, 2);
                syncGrdCtrlInputDatasetItemAssigned.RowCount = 1;
                // No header rows are counted here, and RowCount 1 is only a starting value:
                // FillConfiguredItems and btnClearAssigned_Click set it back to 0.
                syncGrdCtrlInputDatasetItemAssigned.Rows.HeaderCount = 0;
                syncGrdCtrlInputDatasetItemAssigned.Rows.SetFrozenCount(1, true);

                syncGrdCtrlInputDatasetItemAssigned.ResizeRowsBehavior = GridResizeCellsBehavior.OnDoubleClick;        //For resizing grid rows
                syncGrdCtrlInputDatasetItemAssigned.AllowSelection = (Syncfusion.Windows.Forms.Grid.GridSelectionFlags)(GridSelectionFlags.Alt | GridSelectionFlags.Any);

                this.syncGrdCtrlInputDatasetItemAssigned.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(this.syncGrdCtrlInputDatasetItemAssigned.Model));
                this.syncGrdCtrlInputDatasetItemAssigned.CommandStack.Enabled = false;

                // Row resizing is switched off for the assigned grid, while the available grid
                // resizes rows on double-click.
                this.syncGrdCtrlInputDatasetItemAssigned.ResizeRowsBehavior = GridResizeCellsBehavior.None;

                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 1, 1, 1));           //must include one extra column for cover range
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 2, 1, 2));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 3, 1, 3));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 4, 1, 4));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 5, 1, 5));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 6, 1, 6));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 7, 1, 7));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 8, 1, 8));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 9, 1, 9));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 10, 1, 10));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 11, 1, 11));
                this.syncGrdCtrlInputDatasetItemAssigned.CoveredRanges.Add(GridRangeInfo.Cells(0, 12, 1, 12));

                
                // Captions are written after the covered ranges so they land in the merged header
                // cells.
                SetGridHeaderText();
                
                GridRangeStyle RangeStyle1 = new GridRangeStyle();      //behaves like cellrange using TYPE
                RangeStyle1.Range = GridRangeInfo.Col(1);
                RangeStyle1.StyleInfo.CellType = GridCellTypeName.ComboBox;
                RangeStyle1.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
                // The saved-device list is taken once here. CurrentCellShowingDropDown replaces a
                // cell's list with the latest one each time its drop-down opens.
                RangeStyle1.StyleInfo.ChoiceList = GlobalVariables.GetSavedDevicesForDropDown();
                RangeStyle1.StyleInfo.ExclusiveChoiceList = true; //restricts the user from editing the combobox cell
                RangeStyle1.StyleInfo.DropDownStyle = GridDropDownStyle.AutoSuggest;
                this.syncGrdCtrlInputDatasetItemAssigned.RangeStyles.Add(RangeStyle1);

                GridRangeStyle RangeStyle2 = new GridRangeStyle();      //behaves like cellrange using TYPE
                RangeStyle2.Range = GridRangeInfo.Col(2);
                RangeStyle2.StyleInfo.CellType = GridCellTypeName.ComboBox;
                RangeStyle2.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
                StringCollection sGN = new StringCollection();
                // Offers "GN1" to "GN1024". SetGNItemDevice also caps a found gap at 1024, and the
                // CloseDropDown handler parses the number after "GN".
                for (int i = 1; i <= 1024; i++)
                {
                    sGN.Add("GN" + i);
                }
                RangeStyle2.StyleInfo.ChoiceList = sGN;
                RangeStyle2.StyleInfo.ExclusiveChoiceList = true; //restricts the user from editing the combobox cell
                RangeStyle2.StyleInfo.DropDownStyle = GridDropDownStyle.AutoSuggest;
                this.syncGrdCtrlInputDatasetItemAssigned.RangeStyles.Add(RangeStyle2);

                GridRangeStyle RangeStyle3 = new GridRangeStyle();      //behaves like cellrange using TYPE
                // Operator column. FillConfiguredItems and addGNItem set its choices per row,
                // since Boolean rows get fewer operators.
                RangeStyle3.Range = GridRangeInfo.Col(10);
                RangeStyle3.StyleInfo.Font.Bold = false;
                RangeStyle3.StyleInfo.Font.Facename = "Arial";
                RangeStyle3.StyleInfo.Font.Italic = false;
                RangeStyle3.StyleInfo.Font.Size = 9;
                RangeStyle3.StyleInfo.Font.Strikeout = false;
                RangeStyle3.StyleInfo.Font.Underline = false;
                RangeStyle3.StyleInfo.Font.Unit = GraphicsUnit.Point;
                RangeStyle3.StyleInfo.CellType = GridCellTypeName.ComboBox;
                RangeStyle3.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
                RangeStyle3.StyleInfo.ExclusiveChoiceList = true; //restricts the user from editing the combobox cell
                RangeStyle3.StyleInfo.DropDownStyle = GridDropDownStyle.AutoSuggest;
                this.syncGrdCtrlInputDatasetItemAssigned.RangeStyles.Add(RangeStyle3);

                GridRangeStyle RangeStyle4 = new GridRangeStyle();      //behaves like cellrange using TYPE
                // Value column; SetDefaultValnOperation gives each row a choice list for its data
                // type.
                RangeStyle4.Range = GridRangeInfo.Col(11);
                RangeStyle4.StyleInfo.CellType = GridCellTypeName.ComboBox;
                RangeStyle4.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
                RangeStyle4.StyleInfo.ExclusiveChoiceList = true; //restricts the user from editing the combobox cell
                RangeStyle4.StyleInfo.DropDownStyle = GridDropDownStyle.AutoSuggest;
                this.syncGrdCtrlInputDatasetItemAssigned.RangeStyles.Add(RangeStyle4);
                syncGrdCtrlInputDatasetItemAssigned.EndUpdate();
                #endregion

                // Reached only when every step above succeeded.
                IsSettingFinished = true;
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 input window grid configuration", ex.Message, AppLog.LogTypes.AppError);
            }
        }
        #endregion

        #region SetCultureInfo
        /// <summary>
        /// Reloads every user-visible string of this form from the "frmGOOSEConf" resource set for
        /// the current language, then rebuilds the delete-button column and the header captions.
        /// Load calls it after the constructor has run GridSettings. Errors go to the log file, and
        /// the strings read before the error stay in place.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {  
                //Set Culture Info
                string resourceName = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                System.Resources.ResourceManager _resMgr = new System.Resources.ResourceManager(resourceName, typeof(frmParent).Assembly);
                
                btnAddInputAssign.Text = _resMgr.GetString("AddBelow");
                IpToOp = _resMgr.GetString("IPOP");
                OpToIp = _resMgr.GetString("OPIP");
                strPlzSelectDataSet = _resMgr.GetString("String30");
                strFileCreateSuc = _resMgr.GetString("String31");                
                areuSure = _resMgr.GetString("String34");
                Confirm = _resMgr.GetString("String36");
                sInvalidDataType = _resMgr.GetString("InvalidDataType");
                sDeleteItemMSg2 = _resMgr.GetString("DeleteItemMsg2");

                sMaxGNMsg= _resMgr.GetString("MaxGNMsg");
                sMaxGPMsg= _resMgr.GetString("MaxGPMsg");
                sDwnldComplete= _resMgr.GetString("DwnldComplete");
                sDwnldFailed= _resMgr.GetString("DwnldFailed");
                sMsgDatasetRpt = _resMgr.GetString("MsgDatasetRpt");
                failed2readfromregistry = _resMgr.GetString("failedtoreadfromregistry");
                LoadErr = _resMgr.GetString("LoadErr");
                sSCLDetailsHaed = _resMgr.GetString("String9");

                // Built from two resource strings with " GN" between them.
                MsgConfigErr = _resMgr.GetString("String410")+" GN" + _resMgr.GetString("String411");
                MsgLstGPConfigErr = _resMgr.GetString("String110") + " GN";
                MsgLstChannelConfigErr = _resMgr.GetString("String210") + " GN";
                // Set before the captions are rewritten below, so column 1 of the assigned grid
                // shows the localized name.
                GStaticVars.F6Instrument = _resMgr.GetString("String310");


                // Makes column 12 the push-button column, with the localized "DeleteGN" text;
                // CellButtonClicked handles its clicks as deletes.
                GridConfig.AddPushButtonStyle(syncGrdCtrlInputDatasetItemAssigned,12,_resMgr.GetString("DeleteGN"),true);
                // SetGridHeaderText does not read this flag. The net effect is that it ends true,
                // so later GridSettings calls return at once.
                IsSettingFinished = false;
                SetGridHeaderText();
                IsSettingFinished = true;

                this.Refresh();



            }
            catch (Exception e)
            {                
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
        }
        #endregion

        #region syncGrdCtrlInputDatasetItemAvailable Events
        /// <summary>
        /// Double-clicking an available data row ticks it and adds that one row at once through
        /// addGNItem, leaving other ticked rows alone. A double-click on a header row only updates
        /// iSelectedRowForAssign, and addGNItem ignores rows below 2.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAvailable_CellDoubleClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                iSelectedRowForAssign = e.RowIndex;
                if (e.RowIndex > 1)
                {
                    syncGrdCtrlInputDatasetItemAvailable.Selections.Clear();
                    // Highlights columns 1 to 6 of the clicked row.
                    syncGrdCtrlInputDatasetItemAvailable.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 6), true);
                    syncGrdCtrlInputDatasetItemAvailable[e.RowIndex, 1].Text = "1";
                }
                if (syncGrdCtrlInputDatasetItemAvailable[e.RowIndex, 1].Text == "1")
                {
                    iSelectedRowForAssign = e.RowIndex;
                    addGNItem();
                }
                // Re-enables Apply and the combo only if the assigned grid now has rows.
                btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                if (syncGrdCtrlInputDatasetItemAssigned.RowCount >= 1)
                    btnF6Apply.Enabled = cmbF6Device.Enabled = true;
            }
            catch { }
        }

        /// <summary>
        /// Removes every available row bound to this DA, compared with ==, and keeps
        /// _inputAvailableDaColl aligned with the shifted rows. Rows are walked from the bottom up,
        /// so a removal only moves rows that have already been checked.
        /// </summary>
        public void RemoveGNAvailableItems(DA _da)
        {
            try
            {
                syncGrdCtrlInputDatasetItemAvailable.BeginUpdate();
                for (int iRowIndex = syncGrdCtrlInputDatasetItemAvailable.RowCount; iRowIndex >= 2; iRowIndex--)
                {
                    DA rowDa;
                    if (_inputAvailableDaColl.TryGetValue(iRowIndex, out rowDa) && rowDa == _da)
                    {
                        int iLast = syncGrdCtrlInputDatasetItemAvailable.RowCount;
                        // RemoveRange(i, i) removes the single row i.
                        syncGrdCtrlInputDatasetItemAvailable.Rows.RemoveRange(iRowIndex, iRowIndex);
                        // Rows below the removed one move up, so their keys move with them.
                        for (int k = iRowIndex; k < iLast; k++)
                            _inputAvailableDaColl[k] = _inputAvailableDaColl[k + 1];
                        // Worked example: rows 2, 3 and 4 hold DAs a, b and c, and b is removed.
                        // iLast is 4, key 3 takes c from key 4, and key 4 is dropped, leaving {2:
                        // a, 3: c}.
                        _inputAvailableDaColl.Remove(iLast);
                    }
                }
                syncGrdCtrlInputDatasetItemAvailable.EndUpdate();
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 Input window-RemoveGNAvailableItems", ex.Message, AppLog.LogTypes.AppError);
                // Ends the batch update on failure too, so the grid is not left suspended.
                syncGrdCtrlInputDatasetItemAvailable.EndUpdate();
            }
        }

        /// <summary>
        /// Removes the assigned rows whose column-1 Tag is this item. Only the grid changes;
        /// GNConfItems and the DA's GNCount are left as they are.
        /// </summary>
        public void RemoveGNAssignedItems(GNConfigItem GNItm)
        {
            try
            {
                syncGrdCtrlInputDatasetItemAssigned.BeginUpdate();
                for (int iRowCount = syncGrdCtrlInputDatasetItemAssigned.RowCount, iRowIndex = 1; iRowIndex < iRowCount + 1; iRowIndex++)
                {
                    if ((syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 1].Tag as GNConfigItem) == GNItm)
                    {
                        syncGrdCtrlInputDatasetItemAssigned.Rows.RemoveRange(iRowIndex, iRowIndex);
                        // The grid has one row fewer, so the loop bound shrinks with it.
                        iRowCount--;
                    }
                }
                syncGrdCtrlInputDatasetItemAssigned.EndUpdate();
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 Input window-RemoveGNAssignedItems", ex.Message, AppLog.LogTypes.AppError);
                syncGrdCtrlInputDatasetItemAssigned.EndUpdate();
            }
        }

        #endregion

        /// <summary>
        /// Add Below adds every ticked available row.
        /// </summary>
        private void btnAddInputAssign_Click(object sender, EventArgs e)
        {
            ApplyGNItems();
        }

        /// <summary>
        /// Adds every available row ticked "1" in column 1, with one addGNItem call each, while the
        /// three action buttons are disabled and a wait cursor shows. bgWorker_DoWork also calls
        /// this method, so the button changes go through Invoke; on the UI thread Invoke runs the
        /// delegate at once. Exceptions are swallowed, and the cursor is reset in finally.
        /// </summary>
        private void ApplyGNItems()
        {
            btnAddInputAssign.Invoke(new MethodInvoker(() =>
            {
                btnAddInputAssign.Enabled = false;
            }));
            btnClearAssigned.Invoke(new MethodInvoker(() =>
            {
                btnClearAssigned.Enabled = false;
            }));
            btnF6Apply.Invoke(new MethodInvoker(() =>
            {
                btnF6Apply.Enabled = false;
            }));
            this.Cursor = Cursors.WaitCursor;
            try
            {
                {
                    int itemCount = 0;
                    // Runs from row 0 to RowCount inclusive, so the header rows are checked too. A
                    // ticked row 1 (chkSelectAll ticks it) counts toward itemCount, but addGNItem
                    // skips it.
                    for (int k = 0; k < syncGrdCtrlInputDatasetItemAvailable.RowCount + 1; k++)
                    {
                        if (syncGrdCtrlInputDatasetItemAvailable[k, 1].Text == "1")
                        {
                            iSelectedRowForAssign = k;
                            // addGNItem reads iSelectedRowForAssign, so it is set first. addGNItem
                            // may refuse a row, and itemCount still counts ticked rows, not added
                            // ones.
                            addGNItem();
                            itemCount++;
                        }
                    }
                    // Warns only when no row at all was ticked.
                    if (itemCount == 0)
                        MessageBox.Show("Please select an available item to add below", "Add assigned", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    
                    btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                    if(syncGrdCtrlInputDatasetItemAssigned.RowCount>=1)
                        btnF6Apply.Enabled = cmbF6Device.Enabled = true;
                }
            }
            catch { }
            finally { this.Cursor = Cursors.Default; }
            // These run after the row-count check above, so Apply ends up enabled whatever that
            // check set.
            btnAddInputAssign.Invoke(new MethodInvoker(() =>
            {
                btnAddInputAssign.Enabled = true;
            }));
            btnClearAssigned.Invoke(new MethodInvoker(() =>
            {
                btnClearAssigned.Enabled = true;
            }));
            btnF6Apply.Invoke(new MethodInvoker(() =>
            {
                btnF6Apply.Enabled = true;
            }));
        }

        /// <summary>
        /// Adds the available row at iSelectedRowForAssign to GNConfItems and to the assigned grid.
        /// Requires at least one saved instrument. Once the assigned grid holds a row below its
        /// header, refuses while the last assigned row has no instrument or no GN position. Rows
        /// below 2, and rows with no key in
        /// _inputAvailableDaColl, are ignored.
        /// </summary>
        private void addGNItem()
        {
            try
            {

                // With no saved instrument there is nothing to assign, so nothing is added and the
                // saving flag is not set.
                if (GStaticVars._SavedDevices.Count == 0)
                {
                    MessageBox.Show(MsgConfigErr, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //Should skip the last GP selected, if not selected during input assign whether it is not available in the grid
                if (syncGrdCtrlInputDatasetItemAvailable.RowCount > 1)
                {
                    // Checks the last assigned row before adding another below it. An empty
                    // instrument cell shows MsgLstGPConfigErr, an empty GN cell shows
                    // MsgLstChannelConfigErr, and either one ends the call.
                    if (syncGrdCtrlInputDatasetItemAssigned.RowCount > 1)
                    {
                        if (syncGrdCtrlInputDatasetItemAssigned[syncGrdCtrlInputDatasetItemAssigned.RowCount, 1].Text.Length == 0)
                        {
                            MessageBox.Show(MsgLstGPConfigErr + ".", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (syncGrdCtrlInputDatasetItemAssigned[syncGrdCtrlInputDatasetItemAssigned.RowCount, 2].Text.Length == 0)
                        {
                            MessageBox.Show(MsgLstChannelConfigErr + ".", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    if (iSelectedRowForAssign > 1)
                    {
                        int iRowIndex = iSelectedRowForAssign;
                        // A row with no map entry ends the call, with the cursor reset to the
                        // default.
                        if (!_inputAvailableDaColl.ContainsKey(iRowIndex))
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        // The DA is found again by the text in the row's cells, not taken from the
                        // map entry for the row number.
                        DA iDA = getInputAvailableDaColl(iRowIndex);
                        if (iDA == null)
                            return;

                        // The item joins GNConfItems before its row exists, so the GN position
                        // search in SetGNItemDevice below already counts it among the items of its
                        // instrument.
                        GNConfigItem GnItem = new GNConfigItem(iDA);
                        m_FrmSubstn.m_GlobalVars.IEDColl.GNConfItems.Add(GnItem);

                        syncGrdCtrlInputDatasetItemAssigned.BeginUpdate();
                        syncGrdCtrlInputDatasetItemAssigned.RowCount += 1;
                        iRowIndex = syncGrdCtrlInputDatasetItemAssigned.RowCount;

                        // Binds the row to its item; later handlers find the item through this
                        // Tag.
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 1].Tag = GnItem;

                        string f6Inst = "";
                        // Chooses the instrument for a new item. The first assigned row takes
                        // DefaultInstrumentName if that name is saved, otherwise the first saved
                        // device. Later rows copy the previous row's instrument and address if
                        // that name is still saved, otherwise the first saved device. If the
                        // constructor already set DeviceName, f6Inst stays empty, and the next two
                        // statements write an empty name to the cell and the item.
                        if (GnItem.DeviceName.Length == 0)
                        {
                            if (syncGrdCtrlInputDatasetItemAssigned.RowCount == 1)
                            {
                                if ((GStaticVars._SavedDevices != null) && GStaticVars._SavedDevices.Count > 0)
                                {
                                    if (GStaticVars._SavedDevices.ContainsKey("SavedDevice," + m_FrmSubstn.m_GlobalVars.DefaultInstrumentName))
                                    {
                                        f6Inst = m_FrmSubstn.m_GlobalVars.DefaultInstrumentName;
                                        GnItem.DeviceName = f6Inst;
                                        GnItem.DeviceAddress = GStaticVars._SavedDevices["SavedDevice," + m_FrmSubstn.m_GlobalVars.DefaultInstrumentName];
                                    }
                                    else
                                    {
                                        f6Inst = GStaticVars._SavedDevices.ElementAt(0).Key.Split(',')[1];
                                        GnItem.DeviceName = f6Inst;
                                        GnItem.DeviceAddress = GStaticVars._SavedDevices.ElementAt(0).Value;
                                    }
                                }
                            }
                            else
                            {
                                if ((GStaticVars._SavedDevices != null) && GStaticVars._SavedDevices.Count > 0)
                                {
                                    if (GStaticVars._SavedDevices.ContainsKey("SavedDevice," + syncGrdCtrlInputDatasetItemAssigned[iRowIndex - 1, 1].Text.Trim()))
                                    {
                                        f6Inst = syncGrdCtrlInputDatasetItemAssigned[iRowIndex - 1, 1].Text.Trim();
                                        GnItem.DeviceName = f6Inst;

                                        // The address is copied from the previous row's bound item
                                        // rather than looked up again.
                                        GnItem.DeviceAddress = (syncGrdCtrlInputDatasetItemAssigned[iRowIndex - 1, 1].Tag as GNConfigItem).DeviceAddress;
                                    }
                                    else
                                    {
                                        f6Inst = GStaticVars._SavedDevices.ElementAt(0).Key.Split(',')[1].Trim();
                                        GnItem.DeviceName = f6Inst;
                                        GnItem.DeviceAddress = GStaticVars._SavedDevices.ElementAt(0).Value;
                                    }
                                }
                            }

                        }
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 1].Text = f6Inst;
                        // Passing true lets SetGNItemDevice pick the first free GN number for this
                        // instrument and store it in column 2 and on the item.
                        SetGNItemDevice(iRowIndex, f6Inst, true);
                        // Unlike FillConfiguredItems, an empty Label is shown as is, with no
                        // fallback to the DA's default label.
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 3].Text = GnItem.Label;
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 4].Text = GnItem.SCLName;
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 5].Text = GnItem.ControlBlockRef;
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 6].Text = GnItem.DataSetName;
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 7].Text = GnItem.ApplicationID;
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 8].Text = (GnItem.ItemIndexInDataSet + 1).ToString();
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 9].Text = GnItem.Da.DataType.ToString();

                        StringCollection sOps = new StringCollection();
                        sOps.Add("=");
                        sOps.Add("≠");
                        if (GnItem.Da.DataType.ToString() != "Boolean")
                        {
                            sOps.Add(">");
                            sOps.Add("≥");
                            sOps.Add("<");
                            sOps.Add("≤");
                        }

                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].ChoiceList = sOps;
                        // Passing true writes the type's default operator and value into both the
                        // cells and the item.
                        SetDefaultValnOperation(iRowIndex, GnItem, true);
                        // Counts how many GN items use this DA; delete and clear all decrement it.
                        GnItem.Da.GNCount++;
                    }
                }
                // Marks unsaved IO changes. This is also reached when the selected row was a
                // header row or the available grid was empty, but the early returns above skip it.
                m_FrmSubstn.m_GlobalVars._IOSavingPending = true;
            }
            catch (Exception ex)
            { m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 Input window-btnAddInputAssign_Click", ex.Message, AppLog.LogTypes.AppError); }
            finally
            {
                // Runs on every exit, including the early returns taken before BeginUpdate.
                syncGrdCtrlInputDatasetItemAssigned.EndUpdate();
            }
        }

        /// <summary>
        /// Finds the DA that matches an available row. It compares the row's control block, dataset
        /// name, application ID, data type, trimmed SCL details and one-based item number with each
        /// DA in _inputAvailableDaColl, and returns the first match or null. Example: a DA with
        /// IndexInDataset 4 matches a row whose column 7 reads "5". The data type is compared as
        /// text, which matches column 8 after the DNA-to-CodedEnum rewrite in FillAvailableItems.
        /// </summary>
        private DA getInputAvailableDaColl(int rowIndex)
        {
            DA iDA = null;
            string CB = syncGrdCtrlInputDatasetItemAvailable[rowIndex, 2].Text;
            string DSname = syncGrdCtrlInputDatasetItemAvailable[rowIndex, 3].Text;
            string appid = syncGrdCtrlInputDatasetItemAvailable[rowIndex, 4].Text;
            string sclDetails = syncGrdCtrlInputDatasetItemAvailable[rowIndex, 6].Text.Trim();
            string itemNo = syncGrdCtrlInputDatasetItemAvailable[rowIndex, 7].Text;
            string dataType = syncGrdCtrlInputDatasetItemAvailable[rowIndex, 8].Text;
            foreach (DA _da in _inputAvailableDaColl.Values)
            {
                if (CB == _da.ControlBlockRef
                    && DSname == _da.Dataset.DataSetName
                    && appid == _da.ApplicationID
                    && dataType == _da.DataType.ToString()
                        && sclDetails == _da.SCLDetails.Trim())
                {
                    if (itemNo == (_da.IndexInDataset + 1).ToString())
                    {
                        iDA = _da;
                        break;
                    }
                }
            }

            return iDA;
        }
        /// <summary>
        /// Sets a row's value choices (column 11) and default operator (column 10) from the DA's
        /// data type, and picks a default comparison value. With SetDefaultVal true, as called from
        /// addGNItem, the default value and the shown operator are written to the cells and the
        /// item. With false, as called from FillConfiguredItems, the cell shows the item's stored
        /// Value and the item is not changed.
        /// </summary>
        private void SetDefaultValnOperation(int iRowIndex, GNConfigItem GnItem, bool SetDefaultVal)
        {
            try
            {
                // With no DA, the row is left without value choices.
                if (GnItem.Da == null)
                    return;

                StringCollection sValue = new StringCollection();
                // Types not listed below keep the item's current Value, leave the operator cell
                // untouched and get an empty value list.
                String sVal = GnItem.Value;

                switch (GnItem.Da.DataType)
                {
                    case DA.DataTypes.Boolean:
                        sValue.Add("1");
                        sValue.Add("0");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? "=" : GnItem.Exp;
                        // The default is the opposite of the DA's default: "0" gives "1", and any
                        // other text gives "0". The operator is "=" unless one is stored.
                        sVal = GnItem.Da.DefaultValue == "0" ? "1" : "0"; 
                        break;
                    // Bit strings default to "≠". A 13-character default goes through
                    // EncodeQualityBits; any other default is used as is.
                    case DA.DataTypes.Bitstring:
                        sValue.Add("Set All Bits 1 (T)");
                        sValue.Add("Set All Bits 0 (F)");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? "≠" : GnItem.Exp;
                        sValue.Add("Edit");
                        //update default value based on it's Bit string or quality follow condition for Bitstring //must set to init operation of == or !=
                        if(GnItem.Da.DefaultValue.Length==13)
                            sVal = FormattingBits.EncodeQualityBits(GnItem.Da.DefaultValue);
                        else
                            sVal = GnItem.Da.DefaultValue ;
                        break;
                    // Two-bit coded values offer "0 (00)" to "3 (11)". Defaults of 0, 1 or 3, in
                    // any of their written forms, become "2 (10)", and 2 becomes "1 (01)". Any
                    // other default text leaves the item's current Value.
                    case DA.DataTypes.CodedEnum:                                               
                    case DA.DataTypes.BitPair:
                    case DA.DataTypes.DNA:
                    case DA.DataTypes.Ust:
                        sValue.Add("0 (00)");
                        sValue.Add("1 (01)");
                        sValue.Add("2 (10)");
                        sValue.Add("3 (11)");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? "=" : GnItem.Exp;
                        switch (GnItem.Da.DefaultValue)
                        {
                            case "0": case "0 (00)": case "00": sVal = "2 (10)"; break;
                            case "1": case "1 (01)": case "01": sVal = "2 (10)";break;
                            case "2": case "2 (10)": case "10": sVal = "1 (01)";break;
                            case "3": case "3 (11)": case "11": sVal = "2 (10)";break;
                        }
                        break;
                    // Uses the same value list and operator as Bitstring.
                    case DA.DataTypes.Quality:
                        sValue.Add("Set All Bits 1 (T)");
                        sValue.Add("Set All Bits 0 (F)");
                        sValue.Add("Edit");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? "≠" : GnItem.Exp;
                        //update default value based on it's Bit string or quality follow condition for Bitstring
                        if (GnItem.Da.DefaultValue.Length == 13)
                            sVal = FormattingBits.EncodeQualityBits(GnItem.Da.DefaultValue);
                        else
                            sVal = GnItem.Da.DefaultValue;
                        break;
                    // Integer types offer "Edit" plus the default itself, and a default of "0"
                    // becomes "1". For example, a DA default of "5" offers "Edit" and "5" and
                    // defaults to "5".
                    case DA.DataTypes.Integer:
                    case DA.DataTypes.UInt:
                        sValue.Add("Edit");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? "=" : GnItem.Exp;
                        switch (GnItem.Da.DefaultValue)
                        {
                            case "0": sVal = "1";break;
                            default: sVal = GnItem.Da.DefaultValue; break;
                        }
                        sValue.Add(sVal);
                        break;
                    // Floats default to ">" with the DA's default value.
                    case DA.DataTypes.Float:
                        sValue.Add("Edit (Real)");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? ">" : GnItem.Exp;
                        sVal = GnItem.Da.DefaultValue;
                        break;
                    // Time stamps default to "<".
                    case DA.DataTypes.UTCTimeStamp:
                    case DA.DataTypes.TimeStamp:
                        sValue.Add("Edit");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? "<" : GnItem.Exp;
                        sVal = GnItem.Da.DefaultValue;
                        break;
                    case DA.DataTypes.OctetString:
                        sValue.Add("Edit");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? "≠":GnItem.Exp;
                        sVal = GnItem.Da.DefaultValue;
                        break;
                    case DA.DataTypes.VisibleString:
                        sValue.Add("Edit");
                        syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text = GnItem.Exp.Length == 0 ? "≠" : GnItem.Exp;
                        sVal = GnItem.Da.DefaultValue;
                        break;
                }
                // Set for every type; an unlisted type gets an empty list.
                syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 11].ChoiceList = sValue;
                if (SetDefaultVal)
                {
                    syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 11].Text = sVal;
                    GnItem.Value = sVal;
                    // Copies the operator shown in column 10, which for an empty Exp is the type
                    // default chosen above.
                    GnItem.Exp = syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 10].Text; //sync value with grid when first added
                }
                else
                    syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 11].Text = GnItem.Value;
            }
            catch (Exception ex)
            {
                m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 input window-SetDefaultValnOperation", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// A single click on an available data row toggles its column-1 tick between "1" and "0"
        /// and highlights columns 1 to 6. A click on row 0 sorts by that column. A click on row 1
        /// only records it as the selected row.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAvailable_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                iSelectedRowForAssign = e.RowIndex;
                if (e.RowIndex > 1)
                {
                    syncGrdCtrlInputDatasetItemAvailable.Selections.Clear();
                    syncGrdCtrlInputDatasetItemAvailable.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 6), true);
                    if (syncGrdCtrlInputDatasetItemAvailable[e.RowIndex, 1].Text == "1")
                        syncGrdCtrlInputDatasetItemAvailable[e.RowIndex, 1].Text = "0";
                    else
                    {
                        syncGrdCtrlInputDatasetItemAvailable[e.RowIndex, 1].Text = "1";
                    }
                }
                else if (e.RowIndex == 0)
                    GridConfig.SortCol(e.ColIndex, e.RowIndex, syncGrdCtrlInputDatasetItemAvailable);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Commits a drop-down choice in the assigned grid to the row's GNConfigItem. Row and
        /// column always come from the grid's current cell.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAssigned_CurrentCellCloseDropDown(object sender, Syncfusion.Windows.Forms.PopupClosedEventArgs e)
        {
            try
            {
                // Row and column of the cell whose drop-down closed.
                int iRow = this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex;
                int iCol = this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex;

                if (e != null)
                {
                    // A cancelled drop-down commits nothing.
                    if (e.PopupCloseType == Syncfusion.Windows.Forms.PopupCloseType.Canceled)
                    {
                        return;
                    }
                }

                GNConfigItem _gnItm = syncGrdCtrlInputDatasetItemAssigned[iRow, 1].Tag as GNConfigItem;
                if (_gnItm == null)
                    return;
                // The active text is the editor's pending choice, which may differ from the
                // committed cell text.
                string selectedValue = this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Model.GetActiveText(iRow, iCol);
                if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex == 1)
                {
                    iRow = this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex;
                    // An instrument change keeps the GN position; only the name and address follow
                    // the choice.
                    SetGNItemDevice(iRow, selectedValue, false);
                }
                else if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex == 2)         //get drop down-selected value as same as Item's position value
                {
                    // A value such as "GN17" parses to PositionNo 17 and Position "GN17"; shorter
                    // text has no number to parse and is skipped.
                    if (syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text.Length > 2)       //to avoid exception for blank cells
                    {
                        // Refresh commits the choice so the renderer's display text is the picked
                        // entry.
                        this.syncGrdCtrlInputDatasetItemAssigned.Refresh();                                 //get updated cell value which is same as displayed text in grid
                        selectedValue = this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Renderer.GetDisplayText();
                        GNConfigItem gitm = syncGrdCtrlInputDatasetItemAssigned[iRow, 1].Tag as GNConfigItem;
                        if (gitm != null)
                        {
                            gitm.PositionNo = int.Parse(selectedValue.Substring(2));
                            gitm.Position = selectedValue;
                        }
                    }
                }
                else
                {
                    // Other columns: column 10 holds the operator or Logic expression, and column
                    // 11 holds the value, handled by data type.
                    this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Activate(iRow, iCol);
                    if (iCol == 10)
                    {
                        // "Edit.." opens frmExp for a compound expression. If the cell already
                        // reads "Logic", the current expression in column 11 is passed in;
                        // otherwise the operator in column 10 is.
                        if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Renderer.Model.GetActiveText(iRow, iCol) == "Edit..")
                        {
                            //change Logic operation accordingly when selected from dropdown
                            string strTempLogicOpn= syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text == "Logic" ? syncGrdCtrlInputDatasetItemAssigned[iRow, 11].Text : syncGrdCtrlInputDatasetItemAssigned[iRow, 10].Text;
                            
                            string cellTxtWithOutEdit = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            frmExp _frmExp = new frmExp(syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text, syncGrdCtrlInputDatasetItemAssigned[iRow, 3].Text,strTempLogicOpn);
                            // OK stores the expression as the item's value, with Exp "Logic" and
                            // ComplexExpStatus "1". Cancel puts back the previous operator, or "="
                            // if there was none.
                            if (_frmExp.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = "Logic";
                                syncGrdCtrlInputDatasetItemAssigned[iRow, 11].Text = _frmExp.sResult;
                                _gnItm.Value = _frmExp.sResult;
                                _gnItm.Exp = "Logic";
                                _gnItm.ComplexExpStatus = "1";
                                this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                            }
                            else
                            {
                                this.syncGrdCtrlInputDatasetItemAssigned.Refresh();
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = cellTxtWithOutEdit=="" ?"=":cellTxtWithOutEdit;
                                this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                            }
                        }
                        else
                        {
                            this.syncGrdCtrlInputDatasetItemAssigned.Refresh();
                            // A plain operator is stored on the item with ComplexExpStatus "0".
                            _gnItm.Exp = this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Model.GetActiveText(iRow, iCol);
                            _gnItm.ComplexExpStatus = "0";  //set complex expression false
                        }
                    }
                    else if (iCol == 11)
                    {
                        // For column 11, the data type in column 9 selects either a fixed encoding
                        // or an editor dialog. This handler only writes the cell; the item's Value
                        // is updated from it in CurrentCellEditingComplete or on Escape in
                        // CurrentCellKeyDown. Types with no branch, such as Boolean and the
                        // two-bit types, keep the chosen entry as is.
                        selectedValue = this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Model.GetActiveText(iRow, iCol);
                        if (syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text == DA.DataTypes.Quality.ToString())
                        {
                            String strTempVal = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            if (selectedValue == "Set All Bits 1 (T)")
                            {
                                // Quality: 13 set bits are encoded by EncodeQualityBits, as
                                // SetDefaultValnOperation does for 13-character defaults.
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = FormattingBits.EncodeQualityBits("1111111111111");
                                this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                            }
                            else if (selectedValue == "Set All Bits 0 (F)")
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = FormattingBits.EncodeQualityBits("0000000000000");
                                this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                            }
                            else if (selectedValue == "Edit")
                            {
                                // The dialog starts from the current text and returns its result
                                // in GStaticVars.strBitFormat. On cancel the cell shows "Edit",
                                // which CurrentCellEditingComplete and the Escape handler treat as
                                // no value and replace with the item's stored one.
                                frmFormat _frmFormat = new frmFormat(strTempVal);
                                if (_frmFormat.ShowDialog() == DialogResult.OK)
                                {
                                    syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = GStaticVars.strBitFormat;
                                    this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                                }
                                else
                                {
                                    syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = selectedValue;
                                }
                            }
                        }
                        else if (syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text.ToUpper() == DA.DataTypes.Bitstring.ToString().ToUpper())
                        {
                            // The bit string match ignores case. The set-all choices re-encode the
                            // current text with every bit set to "1" or "0" through
                            // EncodeBitString.
                            String strTempVal = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            if (selectedValue == "Set All Bits 1 (T)")
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = FormattingBits.EncodeBitString(strTempVal, "1");
                                this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                            }
                            else if (selectedValue == "Set All Bits 0 (F)")
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = FormattingBits.EncodeBitString(strTempVal, "0");
                                this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                            }
                            else if (selectedValue == "Edit")
                            {
                                // frmBitstring returns its result in sResult.
                                frmBitstring _frmBitstring = new frmBitstring(strTempVal);
                                if (_frmBitstring.ShowDialog() == DialogResult.OK)
                                {
                                    syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = _frmBitstring.sResult;
                                    this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                                }
                                else
                                {
                                    syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = selectedValue;
                                }
                            }
                        }
                        else if (syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text == DA.DataTypes.Integer.ToString())
                        {
                            // frmInteger is preset with the current value unless the cell still
                            // reads "Edit". OK takes GStaticVars.ValueForPopup, and cancel
                            // restores the item's stored value.
                            frmInteger _frmInteger = new frmInteger(DA.DataTypes.Integer.ToString(), syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text);
                            if (syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text != "Edit")
                                _frmInteger.Value = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            if (_frmInteger.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = GStaticVars.ValueForPopup;
                            }
                            else
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = _gnItm.Value;
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].ApplyText(_gnItm.Value);
                            }
                            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                            //INT TYPE "U"
                        else if (syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text ==  DA.DataTypes.UInt.ToString())
                        {
                            // Uses the same editor, labelled "Unsigned Integer".
                            frmInteger _frmInteger = new frmInteger("Unsigned Integer", syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text);
                            if (syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text != "Edit")
                                _frmInteger.Value = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            if (_frmInteger.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = GStaticVars.ValueForPopup;
                            }
                            else
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = _gnItm.Value;
                            }
                            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        else if (syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text == DA.DataTypes.TimeStamp.ToString() || syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text == DA.DataTypes.UTCTimeStamp.ToString())
                        {
                            // Both time stamp types share frmUTCEdit, which also returns its
                            // result through GStaticVars.ValueForPopup.
                            frmUTCEdit _frmInteger = new frmUTCEdit();
                            if (syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text != "Edit")
                                _frmInteger.Value = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            if (_frmInteger.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = GStaticVars.ValueForPopup;
                            }
                            else
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = _gnItm.Value;
                            }
                            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        else if (syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text == DA.DataTypes.Float.ToString())
                        {
                            // Floats use frmInteger with the "Edit (Real)" placeholder instead of
                            // "Edit".
                            frmInteger _frmInteger = new frmInteger(DA.DataTypes.Float.ToString(), syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text);
                            if (syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text != "Edit (Real)")
                                _frmInteger.Value = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            if (_frmInteger.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = GStaticVars.ValueForPopup;
                            }
                            else
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = _gnItm.Value;
                            }
                            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        else if (syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text == DA.DataTypes.OctetString.ToString())
                        {
                            // The result comes back in GStaticVars.OctectString.
                            frmOctectString _frmOctectString = new frmOctectString();
                            if (syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text != "Edit")
                                _frmOctectString.strVal = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            if (_frmOctectString.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = GStaticVars.OctectString;
                            }
                            else
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = _gnItm.Value;
                            }
                            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        else if (syncGrdCtrlInputDatasetItemAssigned[iRow, 9].Text == DA.DataTypes.VisibleString.ToString())
                        {
                            // The result comes back in GStaticVars.VisibleString.
                            frmVisibleString _frmVisibleString = new frmVisibleString();
                            if (syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text != "Edit")
                                _frmVisibleString.sVal = syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text;
                            if (_frmVisibleString.ShowDialog() == DialogResult.OK)
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = GStaticVars.VisibleString;
                            }
                            else
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRow, iCol].Text = _gnItm.Value;
                            }
                            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(true);
                        }
                        this.syncGrdCtrlInputDatasetItemAssigned.Refresh();
                    }
                }
            }
            catch (Exception ex)
            { m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("syncGrdCtrlInputDatasetItemAssigned_CurrentCellCloseDropDown", ex.Message, AppLog.LogTypes.AppError); }
        }

        /// <summary>
        /// Moves the row's bound item to DeviceName. With IsNewItem true, it also gives the item
        /// the lowest GN number not yet used by any item of that instrument. Errors, including a
        /// row with no bound item, are written to the log file.
        /// </summary>
        private void SetGNItemDevice(int RowIndex, string DeviceName, bool IsNewItem)
        {
            try
            {
                (syncGrdCtrlInputDatasetItemAssigned[RowIndex, 1].Tag as GNConfigItem).DeviceName = DeviceName;
                // An unsaved name leaves the item's previous address in place.
                if (GStaticVars._SavedDevices.ContainsKey("SavedDevice," + DeviceName))
                    (syncGrdCtrlInputDatasetItemAssigned[RowIndex, 1].Tag as GNConfigItem).DeviceAddress = GStaticVars._SavedDevices["SavedDevice," + DeviceName];

                //Get the least sitePosition 
                IEnumerable<GNConfigItem> sortedPosition = from gnitm in m_FrmSubstn.m_GlobalVars.IEDColl.GNConfItems.Cast<GNConfigItem>()
                                                           where gnitm.DeviceName.Equals(DeviceName, StringComparison.CurrentCultureIgnoreCase)
                                                           orderby gnitm.PositionNo
                                                           select gnitm;

                // The query selects items of this instrument, comparing names without regard to
                // case, ordered by PositionNo. If there are none, column 2 shows "GN1" whatever
                // IsNewItem is, and the item's position fields stay as they are.
                if (sortedPosition.Count() == 0)
                    syncGrdCtrlInputDatasetItemAssigned[RowIndex, 2].Text = "GN1";
                else
                {
                    bool _recordFound = false;
                    int FirstAvailiblePos = 0;
                    // Looks for the first number from 1 to the item count that no item holds; for
                    // example, positions 1, 2 and 4 give 3. If every number from 1 to the count is
                    // held, FirstAvailiblePos stays 0.
                    for (int i = 1; i <= sortedPosition.Count(); i++)
                    {
                        _recordFound = false;
                        for (int j = 0; j < sortedPosition.Count(); j++)
                        {
                            if (sortedPosition.ElementAt(j).PositionNo == i)
                            {
                                _recordFound = true;
                                break;
                            }
                        }
                        if (!_recordFound)
                        {
                            FirstAvailiblePos = i;
                            break;
                        }
                    }

                    if (IsNewItem)
                    {
                        if (FirstAvailiblePos > 1024)
                            FirstAvailiblePos = 1024;
                        // A value of 0 means no gap, so the highest PositionNo plus one is used:
                        // positions 1, 2 and 3 give "GN4". Only a gap result is capped at 1024.
                        syncGrdCtrlInputDatasetItemAssigned[RowIndex, 2].Text = "GN" + (FirstAvailiblePos == 0 ?
                            (sortedPosition.ElementAt(sortedPosition.Count() - 1).PositionNo + 1)
                            : FirstAvailiblePos);

                        // Writes the chosen number back to the item, e.g. "GN4" gives PositionNo
                        // 4.
                        if (syncGrdCtrlInputDatasetItemAssigned[RowIndex, 2].Text.Length > 2)       //to avoid exception for empty cells as a result of Devices not set
                        {
                            (syncGrdCtrlInputDatasetItemAssigned[RowIndex, 1].Tag as GNConfigItem).PositionNo = int.Parse(syncGrdCtrlInputDatasetItemAssigned[RowIndex, 2].Text.Substring(2));
                            (syncGrdCtrlInputDatasetItemAssigned[RowIndex, 1].Tag as GNConfigItem).Position = syncGrdCtrlInputDatasetItemAssigned[RowIndex, 2].Text;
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
        /// Before an instrument drop-down opens, this replaces that cell's choices with the current
        /// saved devices, so devices saved after GridSettings ran also appear.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAssigned_CurrentCellShowingDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e)
        {
            if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex == 1)
            {
                syncGrdCtrlInputDatasetItemAssigned.BeginUpdate();
                syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 1].ChoiceList = GlobalVariables.GetSavedDevicesForDropDown();     //Set latest saved device list
                syncGrdCtrlInputDatasetItemAssigned.EndUpdate();
            }
        }

        /// <summary>
        /// The delete button in column 12 removes the row's item from GNConfItems, lowers its DA's
        /// GNCount and deletes the row, without asking for confirmation. A row with no bound item
        /// is simply deleted. Errors are written to the log file before the buttons are updated.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAssigned_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
        {
            if (e.ColIndex == 12)
            {
                try
                {
                    if (syncGrdCtrlInputDatasetItemAssigned[e.RowIndex, 1].Tag != null)
                    {
                        GNConfigItem item = syncGrdCtrlInputDatasetItemAssigned[e.RowIndex, 1].Tag as GNConfigItem;
                        item.Da.GNCount--;
                        m_FrmSubstn.m_GlobalVars.IEDColl.GNConfItems.Remove(item);
                    }
                    syncGrdCtrlInputDatasetItemAssigned.Rows.RemoveRange(e.RowIndex, e.RowIndex);
                    m_FrmSubstn.m_GlobalVars._IOSavingPending = true;
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                if (syncGrdCtrlInputDatasetItemAssigned.RowCount >= 1)
                    btnF6Apply.Enabled = cmbF6Device.Enabled = true;
            }
        }

        /// <summary>
        /// Copies finished typing back to the row's item: column 3 into Label and column 11 into
        /// Value.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAssigned_CurrentCellEditingComplete(object sender, EventArgs e)
        {
            try
            {
                GNConfigItem item = syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 1].Tag as GNConfigItem;

                if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex == 3)///label
                {
                    if (item != null)
                            item.Label = syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 3].Text.ToString();
                }
                else if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex == 11)///value
                {
                    // A value left at an "Edit" placeholder, or left empty, is discarded: the cell
                    // goes back to the item's stored value before the copy, so the item keeps that
                    // value.
                    if (syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text.Contains("Edit") ||
                        syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text.Equals(""))
                    {
                        this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(false);
                        syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text = item.Value;
                    }
                    item.Value = syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Swallows Delete so available cells cannot be cleared from the keyboard.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAvailable_CurrentCellKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                e.Handled = true;
        }

        /// <summary>
        /// Swallows Delete, and blocks Ctrl+V except in the label column on rows 2 and below. On
        /// Escape in the value column, it restores the value the same way
        /// CurrentCellEditingComplete does.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAssigned_CurrentCellKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                    e.Handled = true;
                if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex < 2 || this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex != 3)
                {
                    if (e.Control && e.KeyCode == System.Windows.Forms.Keys.V)
                    {
                        e.Handled = true;
                    }
                }
                if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex == 11)
                {
                    if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                    {
                        GNConfigItem item = syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 1].Tag as GNConfigItem;
                        if (item == null)
                            return;
                        if (this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.ColIndex == 11)
                        {
                            // Deactivate(false) drops the pending edit before the cell is read.
                            this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.Deactivate(false);
                            if (syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text.Contains("Edit") ||
                                    syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text.Equals(""))
                            {
                                syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text = item.Value;
                            }
                            item.Value = syncGrdCtrlInputDatasetItemAssigned[this.syncGrdCtrlInputDatasetItemAssigned.CurrentCell.RowIndex, 11].Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            { m_FrmSubstn.m_GlobalVars._ApplicationLog.AddNewLog("F6 Input window. Assigned grid current cell key down", ex.Message, AppLog.LogTypes.AppError); }
        }

        /// <summary>
        /// Pastes clipboard text into the assigned grid. A selection spanning more than one column
        /// is refused, and only the text before the first newline, carriage return or tab is pasted
        /// into the active range. A range of several rows first receives the whole clipboard text,
        /// which is then overwritten with the shortened text. If the target cell is disabled, e is
        /// left unchanged.
        /// </summary>
        private void ClipBordPaste(GridControl grid, GridCutPasteEventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();
            // Determines whether the data is in a format you can use.
            if (iData.GetDataPresent(typeof(System.String)))
            {
                string s = (string)iData.GetData(typeof(System.String));
                GridRangeInfoList grid_r;
                if (grid.Selections.GetSelectedRanges(out grid_r, true))
                {
                    if (grid_r.ActiveRange.Left != grid_r.ActiveRange.Right)
                    {
                        // Setting Result false with Handled true stops the grid's own paste.
                        e.Result = false;
                        e.Handled = true;
                        return;
                    }
                    if (grid_r.ActiveRange.Top != grid_r.ActiveRange.Bottom)
                    {
                        grid.Selections.GetSelectedRanges(out grid_r, true);
                        if (grid[grid_r.ActiveRange.Top, grid_r.ActiveRange.Right].Enabled)
                        {
                            grid.Model.ChangeCells(grid_r.ActiveRange, s);
                            grid.Model.EndEdit();
                        }
                    }
                    if (s.Length > 0)
                    {
                        // Example: "12\t34\r\n56" becomes "12\t34\r" after the newline cut,
                        // "12\t34" after the carriage-return cut and "12" after the tab cut.
                        s = SplitString(s, "\n");
                        s = SplitString(s, "\r");
                        s = SplitString(s, "\t");
                    }
                    grid.Selections.GetSelectedRanges(out grid_r, true);
                    if (grid[grid_r.ActiveRange.Top, grid_r.ActiveRange.Right].Enabled)
                    {
                        grid.Model.ChangeCells(grid_r.ActiveRange, s);
                        grid.Model.EndEdit();
                        e.Result = true;
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the part of str before the first occurrence of Pattern, or str unchanged if
        /// Pattern is absent; "a\nb" with "\n" gives "a".
        /// </summary>
        private string SplitString(string str, string Pattern)
        {
            try
            {
                if (str.Contains(Pattern))
                    return str.Substring(0, str.IndexOf(Pattern));
                return str;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return str;
            }
        }

        private void syncGrdCtrlInputDatasetItemAssigned_ClipboardPaste(object sender, GridCutPasteEventArgs e)
        {
            ClipBordPaste(syncGrdCtrlInputDatasetItemAssigned, e);
        }

        /// <summary>
        /// A header click sorts that column, except on the delete-button column 12.
        /// </summary>
        private void syncGrdCtrlInputDatasetItemAssigned_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                if (e.RowIndex == 0 && e.ColIndex != 12)
                    GridConfig.SortCol(e.ColIndex, e.RowIndex, syncGrdCtrlInputDatasetItemAssigned);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Stores the any-source-IP choice in the global variables; errors, such as a missing
        /// parent form, are swallowed.
        /// </summary>
        private void ckbAllowAnySourceIP_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_FrmSubstn.m_GlobalVars._AllowAnySourceIP = ckbAllowAnySourceIP.Checked;
            }
            catch { }
        }

        /// <summary>
        /// After confirmation, sets every assigned row that shows an instrument to the instrument
        /// chosen in the combo. GN positions are kept because SetGNItemDevice is called with false.
        /// Any error is swallowed.
        /// </summary>
        private void btnF6Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // "-Select-" is the placeholder that FillAvailableItems and refillF6Device put
                // first.
                if (cmbF6Device.SelectedItem.ToString().Trim().Equals("-Select-"))
                {
                    MessageBox.Show("Please choose an F6 Device name", "F6 Device", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    return;
                }
                if (MessageBox.Show("You are going to change the F6 instrument name for all the below assigned datasets.\nAdding new dataset again to assigned list will continue with default F6 instrument name.\nDo you want to proceed?", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                if (syncGrdCtrlInputDatasetItemAssigned.RowCount >= 1)
                {
                    string choice = cmbF6Device.SelectedItem.ToString().Trim();
                    if (!string.IsNullOrEmpty(choice))
                    {
                        for (int iRowIndex = 1; iRowIndex < syncGrdCtrlInputDatasetItemAssigned.RowCount + 1; iRowIndex++)
                        {
                            // Rows with an empty instrument cell are left unchanged.
                            if (!string.IsNullOrEmpty(syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 1].Text))
                            {
                                syncGrdCtrlInputDatasetItemAssigned[iRowIndex, 1].Text = choice;
                                SetGNItemDevice(iRowIndex, choice, false);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes "1" or "0" into column 1 of rows 1 to RowCount, so header row 1 is set as well;
        /// ApplyGNItems then reads these ticks.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    for (int k = 1; k < syncGrdCtrlInputDatasetItemAvailable.RowCount + 1; k++)
                    {
                        syncGrdCtrlInputDatasetItemAvailable[k, 1].Text = "1";
                    }
                }else{
                    for (int k = 1; k < syncGrdCtrlInputDatasetItemAvailable.RowCount + 1; k++)
                    {
                        syncGrdCtrlInputDatasetItemAvailable[k, 1].Text = "0";
                    }
                } 
            }
            catch { }
        }

        /// <summary>
        /// After confirmation, removes every assigned row from the bottom up, taking each bound
        /// item out of GNConfItems and lowering its DA's GNCount. Each row has its own try, so one
        /// failure does not stop the rest.
        /// </summary>
        private void btnClearAssigned_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("All the assigned dataitems will be cleared.\nDo you want to proceed?", "Clear all assigned", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;
            try
            {
                {
                    for (int iRowCount = syncGrdCtrlInputDatasetItemAssigned.RowCount; iRowCount > 0; iRowCount--)
                    {
                        try
                        {
                            if (syncGrdCtrlInputDatasetItemAssigned[iRowCount, 1].Tag != null)
                            {
                                GNConfigItem item = syncGrdCtrlInputDatasetItemAssigned[iRowCount, 1].Tag as GNConfigItem;
                                item.Da.GNCount--;
                                m_FrmSubstn.m_GlobalVars.IEDColl.GNConfItems.Remove(item);
                            }
                            syncGrdCtrlInputDatasetItemAssigned.Rows.RemoveRange(iRowCount, iRowCount);
                            m_FrmSubstn.m_GlobalVars._IOSavingPending = true;
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        }
                        btnF6Apply.Enabled = cmbF6Device.Enabled = false;
                        if (syncGrdCtrlInputDatasetItemAssigned.RowCount >= 1)
                            btnF6Apply.Enabled = cmbF6Device.Enabled = true;
                    }
                }
            }
            catch { }
            finally {
                // GridSettings returns at once after the first successful setup. The assigned grid
                // is then forced to zero rows and zero header rows, whatever the loop left.
                GridSettings();
                syncGrdCtrlInputDatasetItemAssigned.RowCount = 0;
                syncGrdCtrlInputDatasetItemAssigned.Rows.HeaderCount = 0;
            }
        }

        /// <summary>
        /// Runs ApplyGNItems on the worker thread and swallows any exception.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ApplyGNItems();
            }
            catch { }
        }
    }
}
