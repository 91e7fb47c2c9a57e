/*
 * Builds the substation-messages grid and the data-item tree list, and reacts to user edits by
 * updating collections shared through GlobalVariables. The full constructor fills the data-type
 * lists, creates the controls, lays out the grid headers and subscribes to discovery events; the
 * second constructor sets only the fields. Checking the GN, GP or live-data columns, changing an
 * item's type or value, and editing its label each update shared state: live-data items,
 * UIDisplayConfiguration, displayTextList and the GN/GP configuration. An IED-capability
 * background worker disables the parent's file-browse grids at the start. Its completion handler
 * builds a summary of repeated IEDs, repeated stations and the new-message count, and re-enables
 * the grids. Most event handlers catch their exceptions and write them to the application log
 * instead of letting them propagate.
 */
namespace Obsaro
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Net.NetworkInformation;
    using System.Text;
    using System.Windows.Forms;
    using Syncfusion.Drawing;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;

    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Holds IED load error details; the completion handler passes it to the log viewer when
        /// the user presses OK on the failure box.
        /// </summary>
        private StringBuilder strbldrIEDLoadErrLog = new StringBuilder();
        /// <summary>
        /// Column indexes into syncGrdDataset, used for reading cells and for merging headers.
        /// Column 0 is not among them, and the Delete index (20) is also used as the grid's column
        /// count.
        /// </summary>
        private int macroTag = 1;
        private int macroGOOSE_Type = 2;
        private int macroSource_MAC_Address = 3;
        private int macroDestin_MAC_Address = 4;
        private int macroSource_IP_Address = 5;
        private int macroMulticast_Group_Address = 6;
        private int macro_IED_Name = 7;
        private int macroLD_Name = 8;
        private int macroGOOSE_Ctrl_block_ref = 9;
        private int macroDataset_name = 10;
        private int macroGOOSE_Application_ID = 11;
        /// <summary>
        /// macro_VLAN and macroVLAN_ID both hold 12; the header setup uses macroVLAN_ID.
        /// </summary>
        private int macro_VLAN = 12;
        private int macroVLAN_ID = 12;
        private int macroVLAN_Priority = 13;
        private int macroSimulate_Mode = 14;
        private int macroShow_Live_Data = 15;
        /// <summary>
        /// The hex values continue the sequence: 0x10 is 16, 0x11 is 17, 0x12 is 18 and 0x13 is 19,
        /// so Delete at 20 follows directly.
        /// </summary>
        private int macroEnable_PC_Simulation = 0x10;
        private int macroSelect_all_GN = 0x11;
        private int macroSelect_all_GP = 0x12;
        private int macroQuality_Value = 0x13;
        private int macroDelete = 20;
        /// <summary>
        /// Prompt, message and tooltip texts; several of them start as empty strings here.
        /// </summary>
        private string sDeleteItemMSg3 = "Are you sure that you want to delete the DataItem";
        private string sDeleteItemMSg2 = "Will be Deleted";
        private string sRepeatMsg = "Following Substation Messages are Repeating";
        private string sRepeatIEDMsg = "Following IEDs in the selected file are already loaded";
        private string strPlzSelectDataSet = "Please select a DataSet";
        private string sManudispStatus = "";
        private string sIEDMsg = "Please select an IED";
        private string sViewMsg = "Please select a dataset or IED to view the details";
        private string sAddIEDDatasetTlTip = "";
        private string sViewIEDDatasetTlTip = "";
        private string sGetIEDTlTip = "";
        private string sConfigRptTlTip = "";
        private string sIEDCapTlTip = "Get IED capability";
        private string sAddItemTlTip = "";
        private string sREadingNewIED = "";
        /// <summary>
        /// DatItemClear and DatItemDelete hold the same text.
        /// </summary>
        private string DatItemClear = "All messages, dataset Items, report configuration and Configured inputs (GN) and outputs (GP) will be cleared. Do you want to continue?";
        private string DatItemDelete = "All messages, dataset Items, report configuration and Configured inputs (GN) and outputs (GP) will be cleared. Do you want to continue?";
        private string sDeleteItemMSg1 = "Deleting this DataItem will be Deleted all the Associated GP and GN Settings";
        private string sIEDLoadingErrorMessage = "";
        public string sExistingIEDs = "";
        private string sChangeTypeMsg = "The GN/GP configurations of this data item will be removed. Do you want to continue?";
        private string sCompareIEDMsg = "Please select an IED to compare";
        private string sDeleteItemMsg = "";
        private IED DomCS;
        /// <summary>
        /// Entries of DataTypes become the column 1 drop-down of tlstvDataItems. The chosen text is
        /// passed to GetDataType to obtain a DA.DataTypes value.
        /// </summary>
        public string[] DataTypes;
        public string[] GSSEDataTypes;
        private DataStruct dtSetStruct;
        private DO_DAStruct do_daStruct;
        private string qulaityChangeConfirm;
        private string _CurrentQualityValue;

        /// <summary>
        /// Sets the fields first, then creates controls, culture, grid and discovery subscriptions,
        /// so the handlers attach only after the controls they touch exist. m_GlobalVars is
        /// assigned before InitializeComponent, so the catch block can log failures from every
        /// later step.
        /// </summary>
        public frmSubstation(GlobalVariables GlobalVars)
        {
            try
            {
                this.qulaityChangeConfirm = "All Quality values under current Dataset items will change. \nDo you want to proceed ? ";
                this._CurrentQualityValue = "";
                this.DomCS = new IED();
                this.DataTypes = new string[] { "Boolean", "Quality", "Bitstring", "Integer", "UInt", "CodedEnum", "UTCTimeStamp", "UnRecognized", "Float", "OctetString", "VisibleString" };
                this.GSSEDataTypes = new string[] { "CodedEnum" };
                this.dtSetStruct = new DataStruct();
                this.do_daStruct = new DO_DAStruct();
                this.m_GlobalVars = GlobalVars;
                this.InitializeComponent();
                this.SetCultureInfo();
                this.InitializeSubstationGrid();
                // Must follow InitializeComponent, because tlstvDataItems is created there.
                this.tlstvDataItems.Columns[1].DropDownValues = this.DataTypes;
                // All three discovery events of the shared instance are wired to this form.
                this.m_GlobalVars.m_DiscvInstnce.OnNewDatasetDiscovered += new DiscoveryHelper.DiscoverNewDatasetEventHandler(this.oDiscvInstnce_DiscoverNewDataset);
                this.m_GlobalVars.m_DiscvInstnce.OnNewIEDDiscovered += new DiscoveryHelper.DiscoverNewIEDEventHandler(this.oDiscvInstnce_DiscoverNewIED);
                this.m_GlobalVars.m_DiscvInstnce.OnNewLDeviceDiscovered += new DiscoveryHelper.DiscoverNewLDeviceEventHandler(this.oDiscvInstnce_DiscoverNewLDevice);
            }
            catch (Exception exception)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Initialize", exception.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Sets the same fields as the full constructor but creates no controls, configures no grid
        /// and subscribes to no events.
        /// </summary>
        public frmSubstation(GlobalVariables GlobalVars, bool LoadNothing)
        {
            this.qulaityChangeConfirm = "All Quality values under current Dataset items will change. \nDo you want to proceed ? ";
            this._CurrentQualityValue = "";
            this.DomCS = new IED();
            this.DataTypes = new string[] { "Boolean", "Quality", "Bitstring", "Integer", "UInt", "CodedEnum", "UTCTimeStamp", "UnRecognized", "Float", "OctetString", "VisibleString" };
            this.GSSEDataTypes = new string[] { "CodedEnum" };
            this.dtSetStruct = new DataStruct();
            this.do_daStruct = new DO_DAStruct();
            this.m_GlobalVars = GlobalVars;
        }

        /// <summary>
        /// The enabled and checked states are tied together: disabling the checkbox also unchecks
        /// it, and enabling it also checks it.
        /// </summary>
        public void enabledisableAddNewItem(bool selection)
        {
            this.ckbRecvNewItem.Enabled = selection;
            this.ckbRecvNewItem.Checked = selection;
        }

        /// <summary>
        /// Configures columns, header rows, selection and merged header cells inside one
        /// BeginUpdate/EndUpdate pair, so the grid repaints once at the end.
        /// </summary>
        private void InitializeSubstationGrid()
        {
            ScrollControl control = this.syncGrdDataset;
            control.BeginUpdate();
            control.EndUpdate();
            // Gives column 20 (macroDelete) the push-button style named "DeleteDataSet", which is
            // the per-row delete button.
            GridConfig.AddPushButtonStyle(this.syncGrdDataset, this.macroDelete, "DeleteDataSet", true);
            control = this.syncGrdDataset;
            control.BeginUpdate();
            // With ColCount equal to macroDelete (20), the delete-button column is the last one;
            // column 0 stays as the row header.
            this.syncGrdDataset.ColCount = this.macroDelete;
            this.syncGrdDataset.Rows.HeaderCount = 1;
            // Restores the saved layout stored under the key "SubstationMessages" before the
            // widths are adjusted.
            GridConfig.ReadCurrentConfiguration(this.syncGrdDataset, "SubstationMessages");
            GridConfig.AdjustWidth(this.syncGrdDataset, 0);
            this.syncGrdDataset.Rows.SetFrozenCount(1, true);
            this.syncGrdDataset.ResizeRowsBehavior = GridResizeCellsBehavior.ResizeSingle;
            // Allows row, table and cell selection, multi-selection with Shift and the keyboard,
            // drawn with alpha blending.
            this.syncGrdDataset.AllowSelection = ((((((GridSelectionFlags.Row | GridSelectionFlags.Table) | GridSelectionFlags.Cell) | GridSelectionFlags.Multiple) | GridSelectionFlags.Shift) | GridSelectionFlags.Keyboard) | GridSelectionFlags.AlphaBlend);
            // Replaces the column header cell model with a sortable one, so header cells can sort
            // their columns.
            this.syncGrdDataset.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(this.syncGrdDataset.Model));
            // Turns off the grid's undo/redo command stack, so edits are not recorded for undo.
            this.syncGrdDataset.CommandStack.Enabled = false;
            // Each range merges rows 0 and 1 of one column into a single header cell, so that
            // column's caption spans both header rows.
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroTag, 1, this.macroTag));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroGOOSE_Type, 1, this.macroGOOSE_Type));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroSource_MAC_Address, 1, this.macroSource_MAC_Address));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroDestin_MAC_Address, 1, this.macroDestin_MAC_Address));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroSource_IP_Address, 1, this.macroSource_IP_Address));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroMulticast_Group_Address, 1, this.macroMulticast_Group_Address));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macro_IED_Name, 1, this.macro_IED_Name));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroLD_Name, 1, this.macroLD_Name));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroGOOSE_Ctrl_block_ref, 1, this.macroGOOSE_Ctrl_block_ref));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroDataset_name, 1, this.macroDataset_name));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroGOOSE_Application_ID, 1, this.macroGOOSE_Application_ID));
            // The VLAN ID and VLAN Priority ranges stay in row 0. So, unlike columns 1–11 and
            // 14–20, these two columns keep separate cells in header row 1.
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroVLAN_ID, 0, this.macroVLAN_ID));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroVLAN_Priority, 0, this.macroVLAN_ID));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroSimulate_Mode, 1, this.macroSimulate_Mode));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroShow_Live_Data, 1, this.macroShow_Live_Data));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroEnable_PC_Simulation, 1, this.macroEnable_PC_Simulation));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroSelect_all_GN, 1, this.macroSelect_all_GN));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroSelect_all_GP, 1, this.macroSelect_all_GP));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroQuality_Value, 1, this.macroQuality_Value));
            this.syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, this.macroDelete, 1, this.macroDelete));
            // Header texts are written while updates are still suspended; the EndUpdate that
            // follows then repaints everything once.
            this.setSyncGridHeader();
            control.EndUpdate();
        }

        /// <summary>
        /// As a DoWork handler it runs off the UI thread. It marks the run as unfinished and keeps
        /// the parent's file-browse grids disabled until the completion handler turns them back on.
        /// </summary>
        private void BgWrkrIEDCapability_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = false;
                this.bBgWrkrCompleted = false;
            }
            catch (Exception exception)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-IED capability Do work", exception.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Copies the shared static status text to the parent's status bar on each progress report.
        /// </summary>
        private void BgWrkrIEDCapability_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.m_GlobalVars.m_ParentForm.StatusBarText = GStaticVars.sStatusBarDisplayText;
        }

        /// <summary>
        /// Sets the worker as finished, then builds one summary from repeated IEDs, repeated
        /// stations and the new-message count, and picks an information box or a failure box
        /// depending on whether load errors were recorded.
        /// </summary>
        private void BgWrkrIEDCapability_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.bBgWrkrCompleted = true;
                base.Cursor = Cursors.Default;
                string newMessagesText = "";
                string resultMessage = "";
                // The repeated-IED text comes first. Clearing repeatingstations here means the
                // repeated-station block below is skipped whenever repeated IEDs were reported.
                // sRepeatedIEDs itself is not reset in this method.
                if ((frmGOOSEEditorMain.sRepeatedIEDs != "") && (frmGOOSEEditorMain.sRepeatedIEDs.Length > 0))
                {
                    resultMessage = this.sRepeatIEDMsg + ": \n\n" + frmGOOSEEditorMain.sRepeatedIEDs;
                    frmGOOSEEditorMain.repeatingstations = "";
                }
                if ((frmGOOSEEditorMain.repeatingstations != "") && (frmGOOSEEditorMain.repeatingstations.Length > 0))
                {
                    resultMessage = resultMessage + "\n\n" + this.sRepeatMsg + " : \n" + frmGOOSEEditorMain.repeatingstations;
                    frmGOOSEEditorMain.repeatingstations = "";
                }
                if (resultMessage != "")
                {
                    resultMessage = resultMessage + "\n\n";
                }
                string statusText = "";
                // newMessagesText is still empty here, so a language branch always runs. The codes
                // are EN, PG, SP and FR; any other value falls back to English with "Reading
                // finished." as the status text.
                if (newMessagesText == "")
                {
                    if (GStaticVars.sSelectedLanguageVal == "EN")
                    {
                        newMessagesText = "New message(s) have been added";
                        statusText = "Reading completed.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "PG")
                    {
                        newMessagesText = "nova mensagem (s) foram adicionados";
                        statusText = "Leitura concluída.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "SP")
                    {
                        newMessagesText = "nuevo mensaje (s) se han añadido";
                        statusText = "Lectura terminado.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "FR")
                    {
                        newMessagesText = "Nouveau message (s) ont été ajoutées";
                        statusText = "La lecture terminée.";
                    }
                    else
                    {
                        newMessagesText = "New message(s) have been added";
                        statusText = "Reading finished.";
                    }
                }
                // The status text set here stays on screen on the error path, which returns early.
                // On the information path it is cleared at the end.
                this.m_GlobalVars.m_ParentForm.StatusBarText = statusText;
                // The count is always appended, so resultMessage is never empty past this point. For
                // example, with 2 new messages in English this adds "2 New message(s) have been
                // added.".
                resultMessage = resultMessage + frmGOOSEEditorMain.iNewlyMessageCnt.ToString() + " " + newMessagesText + ".";
                // Resets the shared counter so the next run counts only its own new messages.
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                if (resultMessage != "")
                {
                    // When load errors were recorded, a failure box with OK/Cancel replaces the
                    // information box. OK opens a modal, topmost viewer over strbldrIEDLoadErrLog,
                    // and Cancel just closes the box.
                    if (this.sIEDLoadingErrorMessage.Length > 0)
                    {
                        if (MessageBox.Show(resultMessage + ".\n------------------\n" + this.sIEDLoadingErrorMessage, frmParent.FailedMsgTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK)
                        {
                            frmViewDomainConfigLog log = new frmViewDomainConfigLog(this.strbldrIEDLoadErrLog) {
                                TopMost = true
                            };
                            log.ShowDialog();
                        }
                        // The file-browse grids are re-enabled here, and the return skips the
                        // line below that clears the status bar.
                        this.m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;
                        return;
                    }
                    // Without load errors a plain information box is shown. After it closes,
                    // execution continues to clear the status bar and re-enable the grids.
                    MessageBox.Show(resultMessage, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (this.sIEDLoadingErrorMessage.Length > 0)
                {
                    if (MessageBox.Show(resultMessage + ".\n------------------\n" + this.sIEDLoadingErrorMessage, frmParent.FailedMsgTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK)
                    {
                        frmViewDomainConfigLog log2 = new frmViewDomainConfigLog(this.strbldrIEDLoadErrLog) {
                            TopMost = true
                        };
                        log2.ShowDialog();
                    }
                    return;
                }
                // This also removes the "Reading completed." text set above once the user has
                // dismissed the information box.
                this.m_GlobalVars.m_ParentForm.StatusBarText = "";
                this.m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;
            }
            catch (Exception exception)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-IED capability DO work completed", exception.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Switches the tab control two parents up to tab index 3. If that control is not a
        /// CustomTabControl, the cast yields null, and the resulting exception is logged.
        /// </summary>
        private void configureReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                (base.Parent.Parent as CustomTabControl).SelectedIndex = 3;
            }
            catch (Exception exception)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-confi report menu item", exception.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// The handler body is empty, so selecting a dataset node has no effect here.
        /// </summary>
        private void tlstvDataset_AfterSelect(object Sender, TreeListNodeEvent evnts)
        {
        }

        /// <summary>
        /// Dispatches on the checked column: 5 adds or removes a GN, 7 a GP, and 9 toggles live
        /// data. Other columns, and nodes without a Tag, are ignored.
        /// </summary>
        private void tlstvDataItems_CheckedChange(object Sender, CheckChangeEventArg evnts)
        {
            try
            {
                if (evnts.Node == null)
                {
                    return;
                }
                if (evnts.Node.Tag == null)
                {
                    return;
                }
                if (evnts.ColIndex == 5)
                {
                    this.AddRemoveGN(evnts);
                }
                else if (evnts.ColIndex == 7)
                {
                    this.AddRemoveGP(evnts);
                }
                else if (evnts.ColIndex == 9)
                {
                    // Marks the live-data table for reload before the item's flag changes. The
                    // flag is true only when Checked is exactly the string "True".
                    this.m_GlobalVars.reloadLiveDataTabular = true;
                    (evnts.Node.Tag as DA).ShowLiveData = evnts.Checked == "True";
                    // When the item's dataset has no source MAC yet, the MAC is read from the
                    // Source MAC column of the grid's current row.
                    if (string.IsNullOrEmpty((evnts.Node.Tag as DA).Dataset.SourceMACAddress))
                    {
                        string macAddress = this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, this.macroSource_MAC_Address].Text.Trim();
                        // For example, "IED1 (01-0C-CD-01-00-05)" becomes the text after the first
                        // '(' with ')' removed and trimmed, "01-0C-CD-01-00-05". Text without '('
                        // is used as it stands.
                        if (macAddress.Contains("("))
                        {
                            try
                            {
                                macAddress = macAddress.Split(new char[] { '(' })[1].Replace(")", "").Trim();
                            }
                            catch (Exception exception)
                            {
                                LogUtils.Instance.WriteToLog(exception.Message + "\t" + exception.StackTrace);
                            }
                        }
                        // An empty result leaves the dataset's source MAC unchanged.
                        if (!string.IsNullOrEmpty(macAddress))
                        {
                            (evnts.Node.Tag as DA).Dataset.SourceMACAddress = macAddress;
                        }
                    }
                    // Mirrors the new flag into UIDisplayConfiguration before the live-data list
                    // is changed.
                    this.setUIDisplayValue((evnts.Node.Tag as DA).ShowLiveData, evnts.Node.Tag as DA, this.m_GlobalVars);
                    if (evnts.Checked == "True")
                    {
                        // The Contain check keeps a single live entry per item when its box is
                        // checked again.
                        if (!this.m_GlobalVars.m_LiveDataItems.Contain(new LiveDataItem(evnts.Node.Tag as DA)))
                        {
                            this.m_GlobalVars.m_LiveDataItems.Add(new LiveDataItem(evnts.Node.Tag as DA));
                        }
                    }
                    else
                    {
                        // Unchecking removes the entry that belongs to this DA.
                        this.m_GlobalVars.m_LiveDataItems.RemoveByDA(evnts.Node.Tag as DA);
                    }
                    // Pushes the updated live-data state of this item into the IED collection for
                    // its dataset.
                    this.m_GlobalVars.IEDColl.UpdateLiveDataInIEDColl((evnts.Node.Tag as DA).Dataset, evnts.Node.Tag as DA);
                }
            }
            catch (Exception exception2)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_CheckedChange", exception2.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Finds an entry matching on control block ref, dataset ref, application ID and DADOIndex,
        /// and updates only the first match. If none matches, the DA object itself is added, but
        /// only when live data is being turned on; turning it off for an unlisted item adds
        /// nothing.
        /// </summary>
        private void setUIDisplayValue(bool _ShowLiveData, DA _DA, GlobalVariables m_GlobalVars)
        {
            bool found = false;
            foreach (DA da in m_GlobalVars.UIDisplayConfiguration)
            {
                if ((((_DA.ControlBlockRef == da.ControlBlockRef) && (_DA.DatasetRef == da.DatasetRef)) && (_DA.ApplicationID == da.ApplicationID)) && (_DA.DADOIndex == da.DADOIndex))
                {
                    found = true;
                    da.ShowLiveData = _ShowLiveData;
                    break;
                }
            }
            if (!found && _ShowLiveData)
            {
                _DA.ShowLiveData = _ShowLiveData;
                m_GlobalVars.UIDisplayConfiguration.Add(_DA);
            }
        }

        /// <summary>
        /// Column 1 changes an item's data type, and column 2 changes its value through
        /// SetDataItemValueFeild.
        /// </summary>
        private void tlstvDataItems_DropDownSelectedIndexChanged(object sender, DropDownIndexChangeArg e)
        {
            try
            {
                if (e.Node == null)
                {
                    return;
                }
                if (e.Node.Tag == null)
                {
                    return;
                }
                if (e.ColIndex == 1)
                {
                    DA da = e.Node.Tag as DA;
                    if (da == null)
                    {
                        return;
                    }
                    // The drop-down text is mapped to the enum. Choosing the type the item already
                    // has changes nothing.
                    DA.DataTypes newType = this.m_GlobalVars.GetDataType(e.NewValue);
                    if (da.DataType == newType)
                    {
                        return;
                    }
                    // Confirmation is asked only when the item has GN or GP configurations.
                    // Answering No writes the old type name back into the cell.
                    if ((da.GNCount > 0) || (da.GPCount > 0))
                    {
                        if (MessageBox.Show(this.sChangeTypeMsg, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            e.Node.SetColumnValue(1, da.DataType.ToString());
                            return;
                        }
                    }
                    string lDName = da.Dataset.LDName;
                    IED ied = this.m_GlobalVars.IEDColl[da.Dataset.IEDName];
                    if (ied != null)
                    {
                        foreach (LogicalDevice device in ied)
                        {
                            if (device.LDName.Equals(lDName))
                            {
                                break;
                            }
                        }
                    }
                    // After the type is set, column 2 receives the value list for the new type.
                    // DropDownValues is set on the whole column, so it reflects the item changed
                    // last. The default value is written to both the DA and the cell, and the icon
                    // is refreshed.
                    da.DataType = newType;
                    this.tlstvDataItems.Columns[2].DropDownValues = this.GetTypeValues(newType);
                    string defaultValue = this.GetDefaultValue(newType.ToString());
                    da.DefaultValue = defaultValue;
                    e.Node.SetColumnValue(2, defaultValue);
                    e.Node.ImageIndex = this.m_GlobalVars.GetIconIndex(da.DataType);
                    // Assigned GN items are looked up and removed from the input configuration
                    // form before the collection entries are deleted. Deleting them first would
                    // leave FindByDA nothing to return.
                    GNConfigItem[] gnItems = this.m_GlobalVars.IEDColl.GNConfItems.FindByDA(da);
                    if (gnItems != null)
                    {
                        for (int i = 0; i < gnItems.Length; i++)
                        {
                            this._frmInputConf.RemoveGNAssignedItems(gnItems[i]);
                        }
                    }
                    this.m_GlobalVars.IEDColl.GNConfItems.RemoveGNConfigItemByDa(da);
                    // Same order for GP: the output configuration form drops its assigned items
                    // first, then the collection entries are removed.
                    GPConfigItem[] gpItems = this.m_GlobalVars.IEDColl.GPConfItems.FindByDA(da);
                    if (gpItems != null)
                    {
                        for (int j = 0; j < gpItems.Length; j++)
                        {
                            this._frmOutputConf.RemoveGPAssignedItems(gpItems[j]);
                        }
                    }
                    this.m_GlobalVars.IEDColl.GPConfItems.RemoveGPConfigItemByDa(da);
                }
                else if (e.ColIndex == 2)
                {
                    this.SetDataItemValueFeild(e);
                }
            }
            catch (Exception exception)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-data item treelist. dropdown select change", exception.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Column 4 holds the item's display label, stored in displayTextList and reflected in the
        /// live view.
        /// </summary>
        private void tlstvDataItems_TextBoxEndEdit(object sender, EndEditEvent e)
        {
            try
            {
                if (e.Node == null)
                {
                    return;
                }
                if (e.Node.Tag == null)
                {
                    return;
                }
                if (e.ColIndex == 4)
                {
                    DA da = e.Node.Tag as DA;
                    bool found = false;
                    int index = 0;
                    // index counts list positions and is incremented only after the match test. When
                    // the loop breaks on a match, index is the position of that entry, and it is used
                    // only in that case.
                    foreach (displayTextConfig config in this.m_GlobalVars.displayTextList)
                    {
                        // An entry matches on control block ref, dataset ref and application ID,
                        // plus its position stored as a string; for example, IndexInDataset 3
                        // matches dtSetIndex "3".
                        if (((config.ctrlBlkRef == da.ControlBlockRef) && (config.DatsetRef == da.DatasetRef)) && (config.ApplicationID == da.ApplicationID))
                        {
                            if (config.dtSetIndex == da.IndexInDataset.ToString())
                            {
                                found = true;
                                break;
                            }
                        }
                        index++;
                    }
                    // The comparison is trimmed, so a change in surrounding spaces alone is
                    // ignored. The stored label keeps the untrimmed new text.
                    if ((e.Node.Tag as DA).DefaultLabel.Trim() != e.NewValue.Trim())
                    {
                        if (found)
                        {
                            this.m_GlobalVars.displayTextList[index].defaultLabel = e.NewValue;
                            // The live view is updated only for labels already in the list, and
                            // only while at least one live item exists.
                            if (this.m_GlobalVars.m_LiveDataItems.Count > 0)
                            {
                                try
                                {
                                    // The key passed to liveDataLabelChange joins control block
                                    // ref, dataset name, application ID and the 1-based position
                                    // with no separator. For example, IndexInDataset 2 ends the
                                    // key with "3".
                                    this.m_GlobalVars.reloadLiveDataTabular = true;
                                    (this.ParentForm.ParentForm as frmParent).liveDataLabelChange(e.NewValue, string.Concat(new object[] { da.ControlBlockRef, da.Dataset.DataSetName, da.Dataset.ApplicationID, da.IndexInDataset + 1 }));
                                    (this.ParentForm.ParentForm as frmParent).liveDataRefresh();
                                }
                                catch (Exception exception)
                                {
                                    // A failure while updating the live view is only written to
                                    // the log; the label change below still goes through.
                                    LogUtils.Instance.WriteToLog(exception.Message + "\t" + exception.StackTrace);
                                }
                            }
                        }
                        else
                        {
                            // The first rename of an item creates an entry keyed the same way the
                            // search above matches.
                            displayTextConfig item = new displayTextConfig {
                                ctrlBlkRef = da.ControlBlockRef,
                                DatsetRef = da.DatasetRef,
                                ApplicationID = da.ApplicationID,
                                dtSetIndex = da.IndexInDataset.ToString(),
                                defaultLabel = e.NewValue
                            };
                            this.m_GlobalVars.displayTextList.Add(item);
                        }
                        (e.Node.Tag as DA).DefaultLabel = e.NewValue;
                    }
                }
            }
            catch (Exception exception2)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_TextBoxEndEdit", exception2.Message, AppLog.LogTypes.AppError);
            }
        }

        private void btnAddNewDataSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the add-new context menu at the given point in the button's coordinates.
                // The y value, the button's height, places it at the button's bottom edge.
                this.ctnxtmnuAddNew.Show(this.btnAddNewDataSet, this.btnAddNewDataSet.Left, this.btnAddNewDataSet.Height);
            }
            catch (Exception exception)
            {
                this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-btnAddNewDataSet_Click", exception.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// The handler body is empty, so discovered logical devices are not handled in this form
        /// even though the full constructor subscribes it.
        /// </summary>
        private void oDiscvInstnce_DiscoverNewLDevice(LogicalDevice LD, string IEDName)
        {
        }

        /// <summary>
        /// The handler body is empty, so discovered IEDs are not handled in this form even though
        /// the full constructor subscribes it.
        /// </summary>
        private void oDiscvInstnce_DiscoverNewIED(IED _IED)
        {
        }

        /// <summary>
        /// The finalizer has an empty body and releases nothing.
        /// </summary>
        ~frmSubstation()
        {
        }
    }
}
