/*
 * Runs the substation view. It sets up the Syncfusion grid of substation messages and reacts to
 * edits in the tree list of dataset items: changing a data type, checking GN, GP or live data, and
 * renaming a label. It also reports the result of a background IED capability run. All of these
 * handlers read and change shared state held in m_GlobalVars, including IEDColl with its GN/GP
 * configuration items, m_LiveDataItems, UIDisplayConfiguration and displayTextList. The full
 * constructor must run first, because it builds the controls, fills the tree list's data type
 * drop-down and subscribes to the discovery helper's events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Text;
using Obsaro.Ares.Services;
using OBSARO.IED_Configurator;
using OBSARO.ComtradeReader;
using System.Linq;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;


namespace Obsaro
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lays out the substation-messages grid. It adds a DeleteDataSet push-button style on
        /// column 16, sets 16 columns with one header row, restores the saved layout and freezes
        /// the header. Columns 1–7 and 10–16 get a header cell covering rows 0 and 1.
        /// </summary>
        private void InitializeSubstationGrid()
        {
            syncGrdDataset.BeginUpdate();
            
            syncGrdDataset.EndUpdate();
            // The push-button style targets column 16, and ColCount is set to 16 right after, so
            // that column is the last data column next to row-header column 0.
            GridConfig.AddPushButtonStyle(syncGrdDataset, 16, "DeleteDataSet", true);
            syncGrdDataset.BeginUpdate();
            syncGrdDataset.ColCount = 16;
            syncGrdDataset.Rows.HeaderCount = 1;
            // Applies the layout stored under the key "SubstationMessages" to the 16 columns just
            // created, then AdjustWidth runs over the grid.
            GridConfig.ReadCurrentConfiguration(syncGrdDataset, "SubstationMessages");
            GridConfig.AdjustWidth(syncGrdDataset, 0);
            // Freezes rows up to 1, which keeps the two-row header built by the covered ranges
            // below in view while scrolling.
            syncGrdDataset.Rows.SetFrozenCount(1, true);
            syncGrdDataset.ResizeRowsBehavior = GridResizeCellsBehavior.OutlineHeaders;
            // Lets the user select cells, whole rows or the whole table. Shift and keyboard extend
            // a selection, multiple ranges are allowed, and selections are drawn alpha-blended.
            syncGrdDataset.AllowSelection = (GridSelectionFlags.Row | GridSelectionFlags.Table | GridSelectionFlags.Cell | GridSelectionFlags.Multiple | GridSelectionFlags.Shift | GridSelectionFlags.Keyboard | GridSelectionFlags.AlphaBlend);
            // Registers the sortable column header cell model under the name "ColumnHeaderCell",
            // so header cells of that type sort on click.
            syncGrdDataset.CellModels.Add("ColumnHeaderCell", new GridSortColumnHeaderCellModel(syncGrdDataset.Model));
            // Turns off the grid's undo/redo stack, so programmatic fills of the grid are not
            // recorded as undoable edits.
            syncGrdDataset.CommandStack.Enabled = false;
            // Each covered range joins rows 0 and 1 of one column into a single header cell,
            // matching the frozen two-row header.
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 1, 1, 1));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 2, 1, 2));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 3, 1, 3));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 4, 1, 4));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 5, 1, 5));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 6, 1, 6));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 7, 1, 7));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 8, 0, 8));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 9, 0, 8));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 10, 1, 10));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 11, 1, 11));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 12, 1, 12));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 13, 1, 13));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 14, 1, 14));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 15, 1, 15));
            syncGrdDataset.CoveredRanges.Add(GridRangeInfo.Cells(0, 16, 1, 16));

            GridRangeStyle style = new GridRangeStyle(0, 1);
            style.StyleInfo.Font.FontStyle = FontStyle.Bold;
            style.StyleInfo.Font.Size = 10;
            style.StyleInfo.BaseStyle = "Column Header";
            style.StyleInfo.CellAppearance = GridCellAppearance.Raised;
            style.StyleInfo.CellType = "PushButton";
            style.StyleInfo.Description = "+";
            style.StyleInfo.Interior = new BrushInfo(GradientStyle.BackwardDiagonal, SystemColors.InactiveCaptionText,
                                                               SystemColors.InactiveCaption);
            // Runs inside the same BeginUpdate/EndUpdate batch, so its header changes are painted
            // together with the settings above.
            setSyncGridHeader();
            syncGrdDataset.EndUpdate();

        }

        #region Private Variables

        private string qulaityChangeConfirm = "All Quality values under current Dataset items will change. \nDo you want to proceed ? ";
        private string _CurrentQualityValue = "";

        int lSubStationGrid_RowIndex = 0;
        bool checkAllTestMode = false;
        bool checkAllEnableGooseSim = false;
        bool checkAllSetGN = false;
        bool checkAllSetGP = false;
        private System.Text.StringBuilder strbldrIEDLoadErrLog = new System.Text.StringBuilder();

        private int _DtSetDACount = 0;

        string sDeleteItemMSg3 = "Are you sure that you want to delete the DataItem";
        string sDeleteItemMSg2 = "Will be Deleted";
        string sRepeatMsg = "Following Substation Messages are Repeating";
        string sRepeatIEDMsg = "Following IEDs in the selected file are already loaded";
        string strPlzSelectDataSet = "Please select a DataSet";
        string sManudispStatus = "";
        string sIEDMsg = "Please select an IED";
        string sViewMsg = "Please select a dataset or IED to view the details";
        string sAddIEDDatasetTlTip = "";
        string sViewIEDDatasetTlTip = "";
        string sGetIEDTlTip = "";
        string sConfigRptTlTip = "";
        string sIEDCapTlTip = "Get IED capability";
        string sAddItemTlTip = "";
        string sREadingNewIED = "";
        string DatItemClear = "All messages, dataset Items, report configuration and Configured inputs (GN) and outputs (GP) will be cleared. Do you want to continue?";
        string DatItemDelete = "All messages, dataset Items, report configuration and Configured inputs (GN) and outputs (GP) will be cleared. Do you want to continue?";
        private string sDeleteItemMSg1 = "Deleting this DataItem will be Deleted all the Associated GP and GN Settings";
        private string sIEDLoadingErrorMessage = "";
        public string sExistingIEDs = "";
        private string sChangeTypeMsg = "The GN/GP configurations of this data item will be removed. Do you want to continue?";
        private string sCompareIEDMsg = "Please select an IED to compare";
        string sDeleteItemMsg = "";
        IED DomCS = new IED();
        System.ComponentModel.IContainer components;
        System.Windows.Forms.SplitContainer spltrSubstation;
        GradientTableLayoutPanel gradientTableLayoutPanel4;
        GradientTableLayoutPanel gradientTableLayoutPanel5;
        GradientTableLayoutPanel gradientTableLayoutPanel12;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.CheckBox ckbRecvNewItem;
        GradientTableLayoutPanel gradientTableLayoutPanel13;
        Label label2;
        public System.Windows.Forms.CheckBox ckbAddAllLDs;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        TreelistVew tlstvDataItems;
        System.Windows.Forms.ImageList imageList1;
        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        System.Windows.Forms.ToolStripMenuItem addIEDToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem configureReportToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem getCapabilityToolStripMenuItem;
        System.Windows.Forms.ImageList imageList2;
        System.Windows.Forms.ContextMenuStrip ctnxtmnuAddNew;
        System.Windows.Forms.ToolStripMenuItem newIEDToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem newDatasetToolStripMenuItem;
        GlassButton btnCapabilityReq;
        GlassButton btnAddNewDataSet;
        GlassButton btnViewDetail;
        GlassButton btnConfigReport;
        GlassButton btnAddNewSubStnDataItem;
        System.Windows.Forms.Panel panel2;
        Panel panel3;
        GlassButton btnCopareIED;
        GlassButton GlassButton1;
        System.Windows.Forms.ContextMenuStrip cntxMneuSimulate;
        System.Windows.Forms.ToolStripMenuItem gOOSEToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem sMVToolStripMenuItem;
        GlassButton btnSimulate;
        GlassButton btnSimulator;
        Syncfusion.Windows.Forms.Grid.GridControl syncGrdDataset;
        System.Windows.Forms.CheckBox SCLChkBox;
        System.Windows.Forms.CheckBox chkEnableMMS;
        bool checkAllLiveData = false;

        int syncGrdRowIndex = 0;

        System.Windows.Forms.Timer gooseTmr;

        private bool m_bGPConfigModified = false;
        private bool m_bGNConfigModified = false;
        #endregion

        #region Public Variables

        private int _iSubstationSelectedRow;

        private int DADOIndex = 0;
        public bool bLoadGoose;
        public string strFilePath;
        public frmInputConfig _frmInputConf;
        public frmOutputConfig _frmOutputConf;
        public GlobalVariables m_GlobalVars;
        /// <summary>
        /// Feeds the drop-down of tree list column 1 (set in the constructor). The chosen text is
        /// turned into a DA.DataTypes value by m_GlobalVars.GetDataType.
        /// </summary>
        public string[] DataTypes = new String[] { "Boolean", "Quality", "Bitstring", "Integer", "UInt", "CodedEnum", "UTCTimeStamp", "UnRecognized", "Float", "OctetString", "VisibleString" }; // G3. Visible srting & Octet string are Support added
        public string[] GSSEDataTypes = new String[] { "CodedEnum" };

        /// <summary>
        /// Cleared in BgWrkrIEDCapability_DoWork and set in BgWrkrIEDCapability_RunWorkerCompleted,
        /// so it is false while a capability run is in progress.
        /// </summary>
        bool bBgWrkrCompleted = false;

        #endregion

        /// <summary>
        /// m_GlobalVars is stored before anything else because the catch block logs through it. If
        /// any later step throws, the remaining steps, such as the event subscriptions, are skipped
        /// and the error is only logged; the form object is still created.
        /// </summary>
        public frmSubstation(GlobalVariables GlobalVars)
        {
            try
            {
                m_GlobalVars = GlobalVars;
                InitializeComponent();
                SetCultureInfo();
                ///Initialize the grid for substationmessages
                InitializeSubstationGrid();
                // Column 1 is the data type column. Its values are handled in
                // tlstvDataItems_DropDownSelectedIndexChanged.
                tlstvDataItems.Columns[1].DropDownValues = DataTypes;
                // Newly discovered datasets, IEDs and logical devices from the shared discovery
                // helper are routed to this form's handlers.
                m_GlobalVars.m_DiscvInstnce.OnNewDatasetDiscovered += new DiscoveryHelper.DiscoverNewDatasetEventHandler(oDiscvInstnce_DiscoverNewDataset);
                m_GlobalVars.m_DiscvInstnce.OnNewIEDDiscovered += new DiscoveryHelper.DiscoverNewIEDEventHandler(oDiscvInstnce_DiscoverNewIED);
                m_GlobalVars.m_DiscvInstnce.OnNewLDeviceDiscovered += new DiscoveryHelper.DiscoverNewLDeviceEventHandler(oDiscvInstnce_DiscoverNewLDevice);

            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Initialize", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Builds no controls, grid or subscriptions; only m_GlobalVars is set, so UI members stay
        /// null with this constructor.
        /// </summary>
        public frmSubstation(GlobalVariables GlobalVars, bool LoadNothing)
        {
            m_GlobalVars = GlobalVars;
        }

        ~frmSubstation()
        {
        }

        #region Private Functions

        /// <summary>
        /// Enables and checks the box together, or disables and unchecks it together, so through
        /// this method it is never left checked while disabled.
        /// </summary>
        public void enabledisableAddNewItem(bool selection)
        {
            ckbRecvNewItem.Enabled = selection;
            ckbRecvNewItem.Checked = selection;
        }
        #endregion

        #region Back Ground worker to implement IED capability for whole Substation
        /// <summary>
        /// Only switches off the parent form's file-browse grids and marks the run as not
        /// completed. Errors are logged, not rethrown, so the worker still completes.
        /// </summary>
        private void BgWrkrIEDCapability_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = false;
                bBgWrkrCompleted = false;
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-IED capability Do work", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Copies the shared status text from GStaticVars.sStatusBarDisplayText to the parent
        /// status bar on each reported progress step.
        /// </summary>
        private void BgWrkrIEDCapability_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            m_GlobalVars.m_ParentForm.StatusBarText = GStaticVars.sStatusBarDisplayText;
        }

        /// <summary>
        /// Builds one summary message after the capability run. It lists repeated IEDs and
        /// repeating substation messages, then appends the count of new messages with a success
        /// text in the selected language. The count is reset to zero and the message is shown as an
        /// error or information dialog. File-browse grids are switched back on in every path that
        /// finishes without an exception.
        /// </summary>
        private void BgWrkrIEDCapability_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bBgWrkrCompleted = true;
                this.Cursor = Cursors.Default;
                string sSuccessMsg = "";
                string sMessage = "";
                // The repeated-IED list, when present, starts the message; sMessage is empty
                // before this point.
                if (frmGOOSEEditorMain.sRepeatedIEDs != "" && frmGOOSEEditorMain.sRepeatedIEDs.Length > 0)
                {
                    sMessage = sRepeatIEDMsg + ": \n\n" + frmGOOSEEditorMain.sRepeatedIEDs;
                    frmGOOSEEditorMain.repeatingstations = "";
                }
                if (frmGOOSEEditorMain.repeatingstations != "" && frmGOOSEEditorMain.repeatingstations.Length > 0)
                {
                    // Appends the repeating substation messages after a blank line. With both
                    // lists present the text reads: repeated-IED heading, ": ", a blank line, the
                    // IED list, a blank line, then the repeating-message heading, " : " and that
                    // list.
                    sMessage = sMessage + "\n\n" + sRepeatMsg + " : \n" + frmGOOSEEditorMain.repeatingstations;
                    frmGOOSEEditorMain.repeatingstations = "";
                }
                if (sMessage != "")
                {
                    // Adds a blank line so the new-message count appended below stands apart from
                    // the lists.
                    sMessage += "\n\n";
                }

                string sStatusBarText = "";
                // sSuccessMsg is still the empty string set above, so this block runs and picks
                // the texts by language code.
                if (sSuccessMsg == "")
                {
                    // Codes EN, PG, SP and FR have their own texts. Any other code falls back to
                    // English, with "Reading finished." instead of "Reading completed." on the
                    // status bar.
                    if (GStaticVars.sSelectedLanguageVal == "EN")
                    {
                        sSuccessMsg = "New message(s) have been added";
                        sStatusBarText = "Reading completed.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "PG")
                    {
                        sSuccessMsg = "nova mensagem (s) foram adicionados";
                        sStatusBarText = "Leitura concluída.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "SP")
                    {
                        sSuccessMsg = "nuevo mensaje (s) se han añadido";
                        sStatusBarText = "Lectura terminado.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "FR")
                    {
                        sSuccessMsg = "Nouveau message (s) ont été ajoutées";
                        sStatusBarText = "La lecture terminée.";
                    }
                    else
                    {
                        sSuccessMsg = "New message(s) have been added";
                        sStatusBarText = "Reading finished.";
                    }
                }
                m_GlobalVars.m_ParentForm.StatusBarText = sStatusBarText;
                // Example: with iNewlyMessageCnt 3 and language EN this appends "3 New message(s)
                // have been added.". The counter is then reset so the next run counts from zero.
                sMessage += frmGOOSEEditorMain.iNewlyMessageCnt.ToString() + " " + sSuccessMsg + ".";
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                if (sMessage != "")
                {

                    // With load errors, OK opens the error log and Cancel just closes. Both return
                    // here, leaving the status bar text as it is and turning file browsing back on.
                    // Only the plain information path clears the status bar text below.
                    if (sIEDLoadingErrorMessage.Length > 0)
                    {
                        // The error dialog joins the summary and sIEDLoadingErrorMessage with a
                        // dashed separator line. The log viewer opens modally over
                        // strbldrIEDLoadErrLog.
                        DialogResult result = MessageBox.Show(sMessage + ".\n" + "------------------" + "\n" + sIEDLoadingErrorMessage, frmParent.FailedMsgTitle,
                                         MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                        if (result == DialogResult.OK)
                        {
                            frmViewDomainConfigLog objErr = new frmViewDomainConfigLog(this.strbldrIEDLoadErrLog);
                            objErr.ShowDialog();
                        }
                        m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;
                        return;
                    }
                    // Without load errors only an information dialog is shown, then execution
                    // falls through to clear the status bar and re-enable file browsing.
                    MessageBox.Show(sMessage, frmParent.informationMsgTitle, MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                }
                else if (sIEDLoadingErrorMessage.Length > 0)
                {
                    DialogResult result = MessageBox.Show(sMessage + ".\n" + "------------------" + "\n" + sIEDLoadingErrorMessage, frmParent.FailedMsgTitle,
                                         MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                    if (result == DialogResult.OK)
                    {
                        frmViewDomainConfigLog objErr = new frmViewDomainConfigLog(this.strbldrIEDLoadErrLog);
                        objErr.ShowDialog();
                    }
                    m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;
                    return;
                }

                // Clearing the status text happens only on the path without load errors; the error
                // paths return before this.
                m_GlobalVars.m_ParentForm.StatusBarText = "";
                m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-IED capability DO work completed", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        #endregion

        #region 'Config Report' Menu

        /// <summary>
        /// Switches the tab control two parents up to tab index 3. If that parent is not a
        /// CustomTabControl, the as-cast yields null and the resulting exception is logged.
        /// </summary>
        private void configureReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                (this.Parent.Parent as CustomTabControl).SelectedIndex = 3;
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-confi report menu item", ex.Message, AppLog.LogTypes.AppError);

            }
        }

        #endregion

        #region Tree list 'CurrentCellIndexChanged' Event
        void tlstvDataset_AfterSelect(object Sender, TreeListNodeEvent evnts)
        {

        }
        #endregion

        #region Complete public void tlstvDataItems_DropDownSelectedIndexChanged

        /// <summary>
        /// Handles drop-down changes in the data-item tree list. Column 1 changes a data item's
        /// type and removes its GN/GP configuration; column 2 sets its value through
        /// SetDataItemValueFeild. Other columns and nodes without a DA tag are ignored.
        /// </summary>
        private void tlstvDataItems_DropDownSelectedIndexChanged(object sender, DropDownIndexChangeArg e)
        {
            try
            {
                if (e.Node == null) return;

                if (e.Node.Tag == null) return;

                if (e.ColIndex == 1)
                {
                    DA oDA = e.Node.Tag as DA;
                    if (oDA == null) return;

                    DA.DataTypes eType = DA.DataTypes.UnRecognized;
                    eType = m_GlobalVars.GetDataType(e.NewValue);
                    // Picking the type the item already has returns at once, so its GN/GP
                    // assignments are kept.
                    if (oDA.DataType == eType) return;

                    // Confirmation is asked only when the item is used in GN or GP configuration.
                    // On No, the cell is set back to the current type name and nothing else
                    // changes.
                    if (oDA.GNCount > 0  || oDA.GPCount > 0)
                    {
                        if (MessageBox.Show(sChangeTypeMsg, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            e.Node.SetColumnValue(1, oDA.DataType.ToString());
                            return;
                        }
                    }

                    string sLDName = oDA.Dataset.LDName;
                    IED Ied = m_GlobalVars.IEDColl[oDA.Dataset.IEDName];
                    if (Ied != null)
                    {
                        foreach (LogicalDevice LD in Ied)
                        {
                            if (LD.LDName.Equals(sLDName))
                            {
                                break;
                            }
                        }
                    }

                    // The new type drives the rest: column 2's drop-down gets the values allowed
                    // for that type, and the type's default value is written to both the DA and
                    // the cell. This way no value of the old type is kept.
                    oDA.DataType = eType;
                    string[] sArr = GetTypeValues(eType);
                    tlstvDataItems.Columns[2].DropDownValues = sArr;
                    string sVal = GetDefaultValue(eType.ToString());
                    oDA.DefaultValue = sVal;
                    e.Node.SetColumnValue(2, sVal);
                    // The node icon is recomputed from the new type.
                    e.Node.ImageIndex = m_GlobalVars.GetIconIndex(oDA.DataType);

                    // Each GN item that refers to this DA is first removed from the input
                    // configuration form, then dropped from the collection. FindByDA must run
                    // before RemoveGNConfigItemByDa or there would be nothing left to find.
                    GNConfigItem[] lstorigGNConfItems = m_GlobalVars.IEDColl.GNConfItems.FindByDA(oDA);

                    if (lstorigGNConfItems != null)
                    {
                    for (int iIndex = 0; iIndex < lstorigGNConfItems.Length; iIndex++)
                        {
                            _frmInputConf.RemoveGNAssignedItems(lstorigGNConfItems[iIndex]);
                        }
                    }
                    m_GlobalVars.IEDColl.GNConfItems.RemoveGNConfigItemByDa(oDA);
                    // Same two-step removal for GP items, through the output configuration form.
                    // Both removals also run when the item had no GN/GP use; a null result from
                    // FindByDA skips the loop.
                    GPConfigItem[] lstorigGPConfItems = m_GlobalVars.IEDColl.GPConfItems.FindByDA(oDA);
                    if (lstorigGPConfItems !=null)
                    {
                        for (int iIndex = 0; iIndex < lstorigGPConfItems.Length; iIndex++)
                        {
                            _frmOutputConf.RemoveGPAssignedItems(lstorigGPConfItems[iIndex]);
                        }
                    }
                    m_GlobalVars.IEDColl.GPConfItems.RemoveGPConfigItemByDa(oDA);
                }

                else if (e.ColIndex == 2)
                {
                    // Column 2 holds the data item's value; the change is handed to
                    // SetDataItemValueFeild.
                    SetDataItemValueFeild(e); 
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-data item treelist. dropdown select change", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        #endregion

        #region Complete void tlstvDataItems_CheckedChange
        /// <summary>
        /// Routes check box changes by column. Column 5 adds or removes GN, column 7 adds or
        /// removes GP, and column 9 turns live data display on or off for the node's DA. Other
        /// columns do nothing.
        /// </summary>
        void tlstvDataItems_CheckedChange(object Sender, CheckChangeEventArg evnts)
        {
            try
            {
                if (evnts.Node == null) return;

                if (evnts.Node.Tag == null) return;

                if (evnts.ColIndex == 5)
                {
                    AddRemoveGN(evnts);
                    return;
                }
                else if (evnts.ColIndex == 7)
                {
                    AddRemoveGP(evnts);
                    return;
                }

                else if (evnts.ColIndex == 9)
                {
                    m_GlobalVars.reloadLiveDataTabular = true;
                    (evnts.Node.Tag as DA).ShowLiveData = (evnts.Checked == "True") ? true : false;
                    // A dataset without a source MAC address takes it from column 2 of the grid's
                    // current row. If that text contains "(", only the part after the first "(" is
                    // used, with ")" removed. Example: "Name (AA-BB)" gives "AA-BB".
                    if (string.IsNullOrEmpty((evnts.Node.Tag as DA).Dataset.SourceMACAddress))
                    {
                        string sMacAddress = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 2].Text.Trim();
                        if (sMacAddress.Contains("("))
                        {
                            try
                            {
                                sMacAddress = sMacAddress.Split('(')[1].Replace(")", "").Trim();
                            }
                            catch
                            { }
                        }
                        // An empty result leaves SourceMACAddress unset.
                        if (!string.IsNullOrEmpty(sMacAddress))
                        {
                            (evnts.Node.Tag as DA).Dataset.SourceMACAddress = sMacAddress;
                        }
                    }
                    // Mirrors the new flag into UIDisplayConfiguration before the live data list
                    // itself is updated.
                    setUIDisplayValue((evnts.Node.Tag as DA).ShowLiveData, (evnts.Node.Tag as DA), m_GlobalVars);
                    if (evnts.Checked == "True")
                    {
                        // A LiveDataItem is added only if Contain reports no equal item, so
                        // checking twice does not add a duplicate. Unchecking removes by DA.
                        if (!(m_GlobalVars.m_LiveDataItems.Contain(new LiveDataItem(evnts.Node.Tag as DA))))
                            m_GlobalVars.m_LiveDataItems.Add(new LiveDataItem(evnts.Node.Tag as DA));
                    }
                    else
                        m_GlobalVars.m_LiveDataItems.RemoveByDA(evnts.Node.Tag as DA);
                }
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_CheckedChange", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Looks in UIDisplayConfiguration for an entry with the same ControlBlockRef, DatasetRef,
        /// ApplicationID and DADOIndex, and sets its ShowLiveData. If none matches, the DA is added
        /// only when live data is being turned on; turning it off for an unlisted DA adds nothing.
        /// </summary>
        private void setUIDisplayValue(bool _ShowLiveData, DA _DA, GlobalVariables m_GlobalVars)
        {
             bool IsFound = false;
            foreach (DA _UIDA in m_GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == _UIDA.ControlBlockRef)
                {
                    if (_DA.DatasetRef == _UIDA.DatasetRef)
                    {
                        if (_DA.ApplicationID == _UIDA.ApplicationID)
                        {
                            if (_DA.DADOIndex == _UIDA.DADOIndex)
                            {
                                IsFound = true;
                                _UIDA.ShowLiveData = _ShowLiveData;
                                break;
                            }
                        }
                    }
                }
            }
            if (!IsFound)
            {
                if (_ShowLiveData == true)
                {
                    // DA is a reference type here, so _TempDa is the same object as _DA. The list
                    // then holds the tree node's DA itself, and later changes to that object show
                    // in the list.
                    DA _TempDa = _DA;
                    _TempDa.ShowLiveData = _ShowLiveData;
                    m_GlobalVars.UIDisplayConfiguration.Add(_TempDa);

                }
            }
        }
        #endregion


        #region Complete void tlstvDataItems_TextBoxEndEdit

        /// <summary>
        /// Handles a finished label edit in column 4. It finds the displayTextList entry whose
        /// control block, dataset reference, application ID and dataset index match the DA. It then
        /// either updates that entry's label or appends a new entry, and finally stores the label
        /// on the DA.
        /// </summary>
        void tlstvDataItems_TextBoxEndEdit(object sender, EndEditEvent e)
        {
            try
            {
                if (e.Node == null) return;

                if (e.Node.Tag == null) return;

                if (e.ColIndex == 4)
                {
                    DA currentDA = e.Node.Tag as DA;
                    bool flag = false;
                    int i = 0;
                    foreach (displayTextConfig dispconfig in m_GlobalVars.displayTextList)
                    {
                        if ((dispconfig.ctrlBlkRef == currentDA.ControlBlockRef) && (dispconfig.DatsetRef == currentDA.DatasetRef) && (dispconfig.ApplicationID == currentDA.ApplicationID))
                        {
                            // The index is compared as text because entries store it through
                            // ToString, as done when a new entry is built below.
                            if (dispconfig.dtSetIndex == currentDA.IndexInDataset.ToString())
                            {
                                flag = true;
                                break;
                            }

                        }
                        // i is increased only after a non-matching entry, and break happens before
                        // that, so on a match i is that entry's position in displayTextList.
                        i++;
                    }
                    // Both sides are trimmed, so changing "Trip" to "Trip " counts as no change
                    // and leaves the list and the DA untouched.
                    if ((e.Node.Tag as DA).DefaultLabel.Trim() == e.NewValue.Trim())
                        return;
                    if (flag)
                    {
                        m_GlobalVars.displayTextList[i].defaultLabel = e.NewValue;
                        // The live data view is refreshed only when live items exist. The key
                        // passed is control block ref + dataset name + application ID + one-based
                        // index; for example, index 0 ends the key with "1". Failures in the
                        // parent-form calls are swallowed, so the label is still saved.
                        if (m_GlobalVars.m_LiveDataItems.Count > 0)
                        {
                            try
                            {
                                m_GlobalVars.reloadLiveDataTabular = true;
                                ((frmParent)this.ParentForm.ParentForm).liveDataLabelChange(e.NewValue, currentDA.ControlBlockRef + currentDA.Dataset.DataSetName + currentDA.Dataset.ApplicationID + (currentDA.IndexInDataset + 1));
                                ((frmParent)this.ParentForm.ParentForm).liveDataRefresh();
                            }
                            catch
                            {
                            }
                        }

                    }
                    else
                    {

                        // A new entry records the four match keys used in the search above,
                        // together with the new label.
                        displayTextConfig disp = new displayTextConfig();
                        disp.ctrlBlkRef = currentDA.ControlBlockRef;
                        disp.DatsetRef = currentDA.DatasetRef;
                        disp.ApplicationID = currentDA.ApplicationID;
                        disp.dtSetIndex = currentDA.IndexInDataset.ToString();
                        disp.defaultLabel = e.NewValue; m_GlobalVars.displayTextList.Add(disp);
                    }
                    (e.Node.Tag as DA).DefaultLabel = e.NewValue;
                }
            }
            catch (Exception Ex)
            {

                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-tlstvDataItems_TextBoxEndEdit", Ex.Message, AppLog.LogTypes.AppError);
            }
        }
        #endregion

        /// <summary>
        /// Opens the add-new context menu at the add-dataset button, offset by the button's Left
        /// and Height.
        /// </summary>
        private void btnAddNewDataSet_Click(object sender, EventArgs e)
        {
            try
            {
                ctnxtmnuAddNew.Show(btnAddNewDataSet, btnAddNewDataSet.Left, btnAddNewDataSet.Height);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-btnAddNewDataSet_Click", ex.Message, AppLog.LogTypes.AppError);

            }

        }

        #region User defined events registered with 'oDiscvInstnce'
        void oDiscvInstnce_DiscoverNewLDevice(LogicalDevice LD, string IEDName)
        {
        }

        void oDiscvInstnce_DiscoverNewIED(IED _IED)
        {
        }
        #endregion
    }
}
