/*
 * Shows RCB_INFO entries of IEDs in a Syncfusion grid, one row per entry that has a data set
 * reference. From this grid the user can enable entries, edit their timing values and option bit
 * strings, and view their data set items. FillReportBlocksInGrid resolves an IED's address from
 * the access point list and calls FillRCBItems for each logical device, which appends the rows and
 * keeps each RCB_INFO in the row's column-0 tag. Selecting a row (afterSelectionofRCB) swaps in
 * the matching entry from the shared _ReportBlockCollection and fills the item tree.
 * btnApply_Click validates the text boxes and writes them and the checkbox states onto that shared
 * entry. EnableReports and DisableReports walk the same tags for one IED, and every fill keeps the
 * grid in BeginUpdate until EndUpdate runs through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Timers;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmConfigRuntimeRpt : Form
    {
        #region Controls
        private frmReportDetails m_frmReportDetails = new frmReportDetails();
        public string m_sIEDName = "";
        public string m_sLDName = "";
        #endregion
        /// <summary>
        /// Logical devices that have had an entry applied; AddLdToConfiguredList checks
        /// ArrayList.Contains before adding, so a device already listed is not added again.
        /// </summary>
        private System.Collections.ArrayList m_ConfiguredLDs = new System.Collections.ArrayList();
        #region DECLARATION

        /// <summary>
        /// Localised message texts filled by SetCultureInfo; any not reached before a resource
        /// failure stay empty.
        /// </summary>
        private string sEnableRpt = "";
        private string sEnableAllRpt = "";
        private string sRuntimeRunMsg = "";
        private string sRptUpdateSucc = "";
        private string sPlzSelRptMsg = "";
        private string sReserver = "";
        private string sBuffOvrflw = "";
        private string[] stringSeparator = new string[] { "$" };
        private string lValue = "";

        #endregion

        /// <summary>
        /// The global variables object is stored before anything else runs. SetCultureInfo comes
        /// after InitializeSubstationGrid because it writes header texts into the row 0 cells of
        /// the nine columns set up there.
        /// </summary>
        public frmConfigRuntimeRpt(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;

            InitializeComponent();

            // Formatting the Grid
            InitializeSubstationGrid();

            #region LANGUAGE SUPPORT
            SetCultureInfo();
            #endregion
        }


        /// <summary>
        /// Formatting the Grid
        /// </summary>
        private void InitializeSubstationGrid()
        {

            syncGrdDataset.BeginUpdate();

            #region FORMATTING GRID COLUMNS

            syncGrdDataset.EndUpdate();

            syncGrdDataset.BeginUpdate();

            // Column 0 is the row header and columns 1 to 9 hold IED name, LD name, RCB reference,
            // data set name, report ID, integrity period, buffer time, enable flag and live data
            // flag, as FillRCBItems writes them.
            syncGrdDataset.ColCount = 9;

            // One header row (row 0), so data rows are numbered from 1, and every row loop in this
            // form starts at 1.
            syncGrdDataset.Rows.HeaderCount = 1;        // Header row Count
                                                        // Read the Grid Header from the file
            GridConfig.ReadCurrentConfiguration(syncGrdDataset, "ReportConfiguration");
            GridConfig.AdjustWidth(syncGrdDataset, 12);

            syncGrdDataset.Rows.SetFrozenCount(1, true);

            syncGrdDataset.ResizeRowsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds;
            syncGrdDataset.AllowSelection = Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Row
                                            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Table
                                            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Cell
                                            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Multiple
                                            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Shift
                                            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Keyboard
                                            | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.AlphaBlend;        // All selection permitted except column selection

            // Registers the sortable header cell model under the name "ColumnHeaderCell".
            syncGrdDataset.CellModels.Add("ColumnHeaderCell", new Syncfusion.Windows.Forms.Grid.GridSortColumnHeaderCellModel(syncGrdDataset.Model));

            // Undo/redo recording is switched off, so the many programmatic cell writes made while
            // filling are not kept on the command stack.
            syncGrdDataset.CommandStack.Enabled = false;

            // Each header cell of columns 1 to 9 is covered across rows 0 and 1, one range per
            // column.
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 1, 1, 1));
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 2, 1, 2));
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 3, 1, 3));
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 4, 1, 4));
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 5, 1, 5));
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 6, 1, 6));
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 7, 1, 7));
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 8, 1, 8));
            syncGrdDataset.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 9, 1, 9));

            #endregion FORMATTING GRID COLUMNS

            syncGrdDataset.EndUpdate();

        }

        #region FUNCTIONS

        #region LANGUGAE SUPPORT

        /// <summary>
        /// Function to set culture info
        /// informs the Resource Manager to search for the object Xxx<ResourceId> in the current assembly
        /// </summary>
        private void SetCultureInfo()
        {
            // A failure while loading strings is logged; labels after the failing one keep their
            // designer text and the message fields stay empty.
            try
            {
                string resourceFile = GStaticVars.GetLanguageResourceFile("frmConfigRpt");
                // Texts come from the "frmConfigRpt" language resource, looked up in the assembly
                // that holds frmConfigReport.
                ResourceManager rm = new ResourceManager
                (
                   resourceFile,
                   typeof(frmConfigReport).Assembly
                );

                label1.Text = rm.GetString("String25");
                label2.Text = rm.GetString("String26");
                label3.Text = rm.GetString("String1");
                label4.Text = rm.GetString("String2");
                label6.Text = rm.GetString("MsgDetls");
                label8.Text = rm.GetString("Report_Control_Block");
                label5.Text = rm.GetString("String3");

                ckbEnableRpt.Text = rm.GetString("String4");
                groupBox1.Text = rm.GetString("String5");
                ckbOptFldReserved1.Text = rm.GetString("String6");
                ckbOptFldSeqNo.Text = rm.GetString("String7");
                ckbOptFldRptTimeStamp.Text = rm.GetString("String8");
                ckbOptFldReasonForInclude.Text = rm.GetString("String9");
                ckbOptFldDatasetName.Text = rm.GetString("String10");
                ckbOptFldDataRef.Text = rm.GetString("String11");
                // All reserved checkboxes share resource key String6, the same text stored in
                // sReserver below.
                ckbOptFldRsrvd2nEntryID.Text = rm.GetString("String6");
                ckbOptFldRsrvd3BffrOverlw.Text = rm.GetString("String6");
                ckbOptFldConfigRev.Text = rm.GetString("String12");
                ckbOptFldSubSeqNo.Text = rm.GetString("String13");

                groupBox2.Text = rm.GetString("String14");
                ckbTrgrOptReserved.Text = rm.GetString("String6");
                ckbTrgrOptDataChange.Text = rm.GetString("String15");
                ckbTrgrOptDataUpdate.Text = rm.GetString("String16");
                ckbTrgrOptQualChange.Text = rm.GetString("String17");
                ckbTrgrOptIntegrity.Text = rm.GetString("String18");

                btnOK.Text = rm.GetString("String19");
                btnApply.Text = rm.GetString("String20");
                btnCancel.Text = rm.GetString("String21");


                sRuntimeRunMsg = rm.GetString("String22");
                sRptUpdateSucc = rm.GetString("String23");
                sPlzSelRptMsg = rm.GetString("String24");
                sEnableRpt = rm.GetString("String27");
                sEnableAllRpt = rm.GetString("String28");
                sReserver = rm.GetString("String6");
                sBuffOvrflw = rm.GetString("String29");
                ckbDisplayAllLDs.Text = rm.GetString("DisplayAllLDMsg");

                //LANGUGAE SUPPORT
                tlstvDataItems.Columns[0].HeaderText = rm.GetString("String30");
                tlstvDataItems.Columns[1].HeaderText = rm.GetString("String32");
                tlstvDataItems.Columns[2].HeaderText = rm.GetString("String31");

                tlstvDataItems.Columns[3].HeaderText = rm.GetString("Show_Live_Data");

                //Getting Grid Column Headers here
                syncGrdDataset[0, 1].Text = rm.GetString("IED_Name");
                syncGrdDataset[0, 2].Text = rm.GetString("LD_Name");
                syncGrdDataset[0, 3].Text = rm.GetString("Report_Control_Block");
                syncGrdDataset[0, 4].Text = rm.GetString("DataSet_Name");
                syncGrdDataset[0, 5].Text = rm.GetString("Report_ID");
                syncGrdDataset[0, 6].Text = rm.GetString("Integrity_period");
                syncGrdDataset[0, 7].Text = rm.GetString("Buffer_time");
                syncGrdDataset[0, 8].Text = rm.GetString("Enable_Report");
                syncGrdDataset[0, 9].Text = rm.GetString("Show_Live_Data");
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Controls activation based on user's choice to edit the settings
        /// </summary>
        /// <param name="Value"></param>
        private void EnableDisableControls(bool Value)
        {
            // Only direct children of the two group boxes are switched; controls nested inside a
            // child container are not set one by one.
            ckbEnableRpt.Enabled = Value;

            foreach (Control objCtrl in groupBox1.Controls)
            {
                objCtrl.Enabled = Value;
            }
            foreach (Control objCtrl in groupBox2.Controls)
            {
                objCtrl.Enabled = Value;
            }
        }
        /// <summary>
        /// Builds one balloon ToolTip that appears after 1000 ms, stays for 5000 ms and needs 500
        /// ms between tips; ShowAlways lets it show while the form is inactive.
        /// </summary>
        private void setToolTips()
        {
            ToolTip objTtp = new ToolTip();
            objTtp.UseFading = true;
            objTtp.UseAnimation = true;
            objTtp.IsBalloon = true;
            objTtp.ShowAlways = true;
            objTtp.AutoPopDelay = 5000;
            objTtp.InitialDelay = 1000;
            objTtp.ReshowDelay = 500;

            objTtp.SetToolTip(txtIntgrityPrd, "Enter integrity period details.");
            objTtp.SetToolTip(txtBuffTime, "Enter buffer time details.");
            objTtp.SetToolTip(btnOK, "Save current configurations.");
        }
        #endregion METHODS
        /// <summary>
        /// Tooltips are attached on Load, after the designer has created the controls they refer
        /// to.
        /// </summary>
        private void frmConfigReport_Load(object sender, EventArgs e)
        {
            setToolTips();
        }
        public void FillReportBlocksInTreeListView(IED ied)
        {
        }


        /// <summary>
        /// Loads IEDs from an XML file into iedColControl, then registers each row's IED with the
        /// client IED collection under its access point name. Rows 1 to RowCount are read, skipping
        /// header row 0, and the IED is taken from each row's column-0 tag.
        /// </summary>
        public void fillRptXML(string xmlFilePath)
        {
            iedColControl.InitializeFromXml(xmlFilePath);
            iedColControl.Refresh();

            for (int i = 1; i <= iedColControl.RowCount; i++)
            {
                IED ied = iedColControl[i, 0].Tag as IED;
                m_GlobalVars._61850ClientIEDColl.AddIED(ied,ied.AccessPointName);
            }
        }
        /// <summary>
        /// The IED's own IPAddress is the default. The first access point entry with the same IED
        /// name and access point name overrides it. The chosen address then goes to FillRCBItems
        /// for every logical device, which stores it on each entry's data set. Exceptions are
        /// swallowed, so a failure midway keeps the rows already added.
        /// </summary>
        public void FillReportBlocksInGrid(IED ied)
        {
            try
            {
                string ipAddress = ied.IPAddress;
                foreach (accessPointStrct objAPDtls in m_GlobalVars.accessPointLst)
                {
                    if (objAPDtls.iedName == ied.Name && objAPDtls.accessPoint == ied.AccessPointName)
                    {
                        ipAddress = objAPDtls.ipAddress;
                        break;
                    }
                }

                foreach (LogicalDevice ld in ied)
                {
                    FillRCBItems(ld, ipAddress);
                }
                // Opens the second layout column to 320; afterSelectionofRCB calls showRCBblock
                // only while this width is above zero.
                gradientTableLayoutPanel1.ColumnStyles[1].Width = 320f;
            }
            catch { }
        }
        /// <summary>
        /// Clears Enable on every row whose RCB_INFO belongs to the given IED, matched on the data
        /// set's IED name and on ServerIndex, and unticks column 8 for it. Rows with no tag or no
        /// data set are skipped. Only the tag object and the grid change here.
        /// </summary>
        public void DisableReports(IED ied)
        {
            int i;
            RCB_INFO objTag;
            EventHandler lEventHandlerThread = delegate
            {
                syncGrdDataset.EndUpdate();
                syncGrdDataset.Invalidate();
            };
            try
            {
                syncGrdDataset.BeginUpdate();
                for (i = 1; i <= syncGrdDataset.RowCount; i++)
                {
                    if (syncGrdDataset[i, 0].Tag != null)
                    {
                        objTag = syncGrdDataset[i, 0].Tag as RCB_INFO;
                        if (objTag != null && objTag.Datset != null)
                        {
                            if (objTag.Datset.IEDName.Equals(ied.Name))
                            {
                                if (objTag.ServerIndex.Equals(ied.ServerIndex))
                                {
                                    // The assignment both clears the tag's Enable and yields
                                    // false, which becomes the cell value.
                                    syncGrdDataset[i, 8].CellValue = (objTag.Enable = false);
                                    syncGrdDataset[i, 0].Tag = objTag;
                                }
                            }
                        }
                    }
                }
                // Invoke runs the EndUpdate and Invalidate pair on the form's UI thread, closing
                // the BeginUpdate above.
                this.Invoke(lEventHandlerThread);
            }
            catch
            { }
        }

        /// <summary>
        /// Goes through rows whose column 8 reads "TRUE" in any case or "1", and for those of the
        /// given IED (same data set IED name and ServerIndex) sets Enable and calls
        /// EnableReport(ied, tag, true). Rows with column 8 unticked are left untouched. For
        /// example, three ticked rows of this IED lead to three EnableReport calls in grid order.
        /// </summary>
        public void EnableReports(IED ied)
        {
            int i;
            RCB_INFO objTag;
            EventHandler lEventHandlerThread = delegate
                                                   {
                                                       syncGrdDataset.EndUpdate();
                                                       syncGrdDataset.Invalidate();
                                                   };
            try
            {
                syncGrdDataset.BeginUpdate();
                for (i = 1; i <= syncGrdDataset.RowCount; i++)
                {
                    if (Convert.ToString(syncGrdDataset[i, 8].CellValue).ToUpper() == "TRUE" || Convert.ToString(syncGrdDataset[i, 8].CellValue) == "1")
                    {
                        if (syncGrdDataset[i, 0].Tag != null)
                        {
                            objTag = syncGrdDataset[i, 0].Tag as RCB_INFO;
                            if (objTag != null)
                            {
                                if (objTag.Datset.IEDName.Equals(ied.Name) )
                                {
                                    if (objTag.ServerIndex.Equals(ied.ServerIndex))
                                    {
                                        objTag.Enable = true;
                                        EnableReport(ied, objTag, true);
                                        syncGrdDataset[i, 0].Tag = objTag;
                                    }
                                }
                            }
                        }
                    }
                }
                this.Invoke(lEventHandlerThread);
            }
            catch
            { }
        }
        /// <summary>
        /// Appends rows for ld.BRCBs first, then ld.URCBs. New rows always go to the end, so rows
        /// from earlier calls stay in place. The grid is held in BeginUpdate until the Invoke at
        /// the end.
        /// </summary>
        private void FillRCBItems(LogicalDevice ld, string ipAddress)
        {
            int iGridRow;

            #region To populate grid in reports config window
            // A null device adds nothing and leaves the grid's update state untouched.
            if (ld == null)
                return;
            EventHandler lEventHandlerThread = delegate
            {
                syncGrdDataset.EndUpdate();
                syncGrdDataset.Invalidate();
            };
            try
            {
                iGridRow = 0;

                syncGrdDataset.BeginUpdate();
                foreach (RCB_INFO itm in ld.BRCBs)
                {
                    // Entries without a data set reference get no row, so they cannot be selected,
                    // edited or enabled from this grid.
                    if (itm.DataSetRef.Length > 0)
                    {
                        // Growing RowCount and using the new count as the index works because data
                        // rows start at 1: with 3 rows, the new row is 4.
                        syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                        iGridRow = syncGrdDataset.RowCount;

                        // Shows the server name, or the domain name when the server name is empty.
                        syncGrdDataset[iGridRow, 1].Text = (ld.ServerName == "" ? ld.DomainName : ld.ServerName);
                        syncGrdDataset[iGridRow, 2].Text = ld.LDName;
                        syncGrdDataset[iGridRow, 3].Text = itm.RcbRef;
                        if (itm.Datset != null)
                        {
                            syncGrdDataset[iGridRow, 4].Text = itm.Datset.DataSetName;
                        }
                        syncGrdDataset[iGridRow, 5].Text = itm.RptID;
                        syncGrdDataset[iGridRow, 6].Text = itm.IngPd.ToString();
                        syncGrdDataset[iGridRow, 7].Text = itm.BuffTm.ToString();
                        // Without a data set, the enable and live data cells are disabled instead
                        // of filled.
                        if (itm.Datset != null)
                        {
                            syncGrdDataset[iGridRow, 8].CellValue = itm.Enable;
                            syncGrdDataset[iGridRow, 9].CellValue = itm.ShowLiveData;
                        }
                        else
                        {
                            syncGrdDataset[iGridRow, 8].Enabled = false;
                            syncGrdDataset[iGridRow, 9].Enabled = false;
                        }

                        try
                        {
                            // Even rows get a WhiteSmoke background in columns 0 to 9, giving
                            // alternating shading; a failure here only loses the colour.
                            if ((iGridRow % 2) == 0)
                            {
                                for (int iColIdx = 0; iColIdx < 10; iColIdx++)
                                {
                                    syncGrdDataset[iGridRow, iColIdx].BackColor = Color.WhiteSmoke;
                                }
                            }
                        }
                        catch { }

                        // The resolved IP address is stored in the data set's SourceMACAddress.
                        // btnApply_Click matches the shared entry on this field, and
                        // afterSelectionofRCB shows it in txtIPAddress.
                        if (itm.Datset != null)
                            itm.Datset.SourceMACAddress = ipAddress;
                        // Column 0's tag holds the RCB_INFO itself; every other method finds a
                        // row's entry through this tag.
                        syncGrdDataset[iGridRow, 0].Tag = itm;
                    }
                }

                // Same steps for the second list; here the tag is set before the shading, which
                // gives the same result.
                foreach (RCB_INFO itm in ld.URCBs)
                {
                    if (itm.DataSetRef.Length > 0)
                    {
                        syncGrdDataset.RowCount = syncGrdDataset.RowCount + 1;
                        iGridRow = syncGrdDataset.RowCount;

                        syncGrdDataset[iGridRow, 1].Text = (ld.ServerName == "" ? ld.DomainName : ld.ServerName);
                        syncGrdDataset[iGridRow, 2].Text = ld.LDName;
                        syncGrdDataset[iGridRow, 3].Text = itm.RcbRef;
                        if (itm.Datset != null)
                        {
                            syncGrdDataset[iGridRow, 4].Text = itm.Datset.DataSetName;
                        }
                        syncGrdDataset[iGridRow, 5].Text = itm.RptID;
                        syncGrdDataset[iGridRow, 6].Text = itm.IngPd.ToString();
                        syncGrdDataset[iGridRow, 7].Text = itm.BuffTm.ToString();
                        if (itm.Datset != null)
                        {
                            syncGrdDataset[iGridRow, 8].CellValue = itm.Enable;
                            syncGrdDataset[iGridRow, 9].CellValue = itm.ShowLiveData;
                        }
                        else
                        {
                            syncGrdDataset[iGridRow, 8].Enabled = false;
                            syncGrdDataset[iGridRow, 9].Enabled = false;
                        }

                        if (itm.Datset != null)
                            itm.Datset.SourceMACAddress = ipAddress;
                        syncGrdDataset[iGridRow, 0].Tag = itm;
                        try
                        {
                            if ((iGridRow % 2) == 0)
                            {
                                for (int iColIdx = 0; iColIdx < 10; iColIdx++)
                                {
                                    syncGrdDataset[iGridRow, iColIdx].BackColor = Color.WhiteSmoke;
                                }
                            }
                        }
                        catch { }
                    }
                }
                this.Invoke(lEventHandlerThread);
                ckbDatasetExpand.Checked = true;
            }
            catch (Exception)
            {
                // On failure the update block is closed directly, without Invoke, so the grid does
                // not stay in update mode.
                syncGrdDataset.EndUpdate();
            }
            #endregion
        }

        /// <summary>
        /// Finds the IED in the client collection by name and IP address. It then adds the IED's
        /// first logical device with the given name that is not yet in m_ConfiguredLDs, and returns
        /// that device. It returns null when no IED matches, no device has that name, or the device
        /// is already listed; btnApply_Click ignores the result.
        /// </summary>
        private LogicalDevice AddLdToConfiguredList(string IEDName, string ldName, string srcIPAddress)
        {
            IED tempIED = null;
            foreach (IED ied in m_GlobalVars._61850ClientIEDColl)
            {
                if (IEDName.Equals(ied.Name) && ied.IPAddress.Equals(srcIPAddress))
                {
                    tempIED = ied;
                    break;
                }
                
            }
            if (tempIED != null)
            {
                foreach (LogicalDevice tLD in tempIED)
                {
                    if (tLD.LDName.Equals(ldName) && !m_ConfiguredLDs.Contains(tLD))
                    {
                        m_ConfiguredLDs.Add(tLD);
                        return tLD;
                    }                    
                }
            }
            return null;
        }

        /// <summary>
        /// Applies the edit boxes and checkboxes to the current row's entry. Both text boxes are
        /// validated as integers before anything is written. The row's tag is then swapped for the
        /// shared entry, and the write is refused while that entry is enabled.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // A RowIndex below zero means there is no current cell.
            if (syncGrdDataset.CurrentCell.RowIndex < 0)
                return;

            int iGridRow = syncGrdDataset.CurrentCell.RowIndex;
            int iGridCol = syncGrdDataset.CurrentCell.ColIndex;
            if (syncGrdDataset[iGridRow, 0].Tag == null)
                return;
            int iParsed;
            // Only checks that the text parses as an int; SetRtpOptions parses the text again. For
            // example, "1000" passes, while "1 s" or an empty box stops here with a warning and
            // puts focus on the box.
            if (!int.TryParse(txtIntgrityPrd.Text, out iParsed))
            {
                string sMsg = "Please enter a valid integrity period.";
                // If the resource lookup throws, the built-in English text is shown instead.
                try
                {
                    string resourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(resourceFile, typeof(frmParent).Assembly);
                    sMsg = rm.GetString("frmConfigRuntimeRptString1");
                }
                catch { }
                MessageBox.Show(sMsg, "Cancel Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtIntgrityPrd.Focus();
                return;
            }

            if (!int.TryParse(txtBuffTime.Text, out iParsed))
            {
                string sMsg = "Please enter a valid Buffer time.";
                try
                {
                    string resourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(resourceFile, typeof(frmParent).Assembly);
                    sMsg = rm.GetString("frmConfigRuntimeRptString2");
                }
                catch { }
                MessageBox.Show(sMsg, "Cancel Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtBuffTime.Focus();
                return;
            }

            // The row's tag is replaced by the matching entry in the shared report block
            // collection, matched on RCB reference, IED name and source MAC address. Edits
            // therefore land on the shared object, not only on the copy held by the grid.
            RCB_INFO objTag = syncGrdDataset[iGridRow, 0].Tag as RCB_INFO;
            objTag = m_GlobalVars._ReportBlockCollection.Values.Where(x => x.RCBInfo.RcbRef.Equals(objTag.RcbRef) && x.RCBInfo.Datset.IEDName.Equals(objTag.Datset.IEDName) && x.RCBInfo.Datset.SourceMACAddress.Equals(objTag.Datset.SourceMACAddress)).Select(x => x.RCBInfo).FirstOrDefault();

            // If no shared entry has the same reference, IED name and source address, nothing is
            // saved.
            if (objTag == null)
                return;

            // Apply stays disabled from here on; Options_CheckedChanged turns it back on when an
            // option changes while the grid has a selection.
            btnApply.Enabled = false;
            // An entry whose Enable is set is left unchanged and an error is shown.
            if (objTag.Enable)
            {
                string sMsg = "Configuration modification is not possible while report enabled.";
                try
                {
                    string resourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(resourceFile, typeof(frmParent).Assembly);
                    sMsg = rm.GetString("frmConfigRuntimeRptString3");
                }
                catch { }
                MessageBox.Show(sMsg, "Cancel Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // SetAll true writes the two option strings as well as the enable flag and the timing
            // values.
            SetRtpOptions(ref objTag, true);
            // Records the entry's logical device as configured, using the data set's
            // SourceMACAddress as the IP address to match the IED.
            AddLdToConfiguredList(objTag.Datset.IEDName, objTag.Datset.LDName, objTag.Datset.SourceMACAddress);
            syncGrdDataset[iGridRow, 0].Tag = objTag;
            // Columns 6 and 7 are rewritten from the entry, so the grid shows the values just
            // stored.
            syncGrdDataset[iGridRow, 6].Text = objTag.IngPd.ToString();
            syncGrdDataset[iGridRow, 7].Text = objTag.BuffTm.ToString();
            string sMsgbuf = "Configuration saved successfully";

                try
                {
                    string resourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(resourceFile, typeof(frmParent).Assembly);
                    sMsgbuf = rm.GetString("frmConfigRuntimeRptString4");
                }
                catch { }
                MessageBox.Show(sMsgbuf, "Save", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Copies form state into rcbInf. Unless ckbEnableRpt is indeterminate, Enable follows
        /// column 8 of the current row ("True" or "1"), and IngPd and BuffTm are parsed from the
        /// text boxes. int.Parse throws on non-numeric text, so callers validate first, as
        /// btnApply_Click does. RCB_INFO is a reference type, so the shared entry itself changes.
        /// </summary>
        private void SetRtpOptions(ref RCB_INFO rcbInf, bool SetAll)
        {
            int iGridRow = syncGrdDataset.CurrentCell.RowIndex;

            if (ckbEnableRpt.CheckState != CheckState.Indeterminate)
            {
                if ((syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 8].CellValue).ToString() == "True" || (syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 8].CellValue).ToString() == "1")
                {
                    rcbInf.Enable = true;
                }
                else
                {
                    rcbInf.Enable = false;
                }

                rcbInf.IngPd = int.Parse(txtIntgrityPrd.Text);
                rcbInf.BuffTm = int.Parse(txtBuffTime.Text);
            }

            if (SetAll)
            {
                rcbInf.ModifiedOptFlds = GetOptFldValues();
                rcbInf.ModifiedTrigOpts = GetTrigOptFldValues();
            }
        }

        /// <summary>
        /// Builds a string of '1'/'0' characters, one per optional field checkbox, in a fixed
        /// order; the buffer-overflow box is read before the entry-ID box. For example, with only
        /// sequence number and timestamp ticked the result is "0110000000".
        /// </summary>
        private string GetOptFldValues()
        {
            string sVal = "";
            sVal = string.Concat(sVal, ckbOptFldReserved1.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldSeqNo.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldRptTimeStamp.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldReasonForInclude.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldDatasetName.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldDataRef.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldRsrvd3BffrOverlw.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldRsrvd2nEntryID.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldConfigRev.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbOptFldSubSeqNo.Checked ? 1 : 0);
            return sVal;
        }
        /// <summary>
        /// Same for the six trigger checkboxes, in the order reserved, data change, quality change,
        /// data update, integrity, GI. For example, data change and integrity ticked gives
        /// "010010".
        /// </summary>
        private string GetTrigOptFldValues()
        {
            string sVal = "";
            sVal = string.Concat(sVal, ckbTrgrOptReserved.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbTrgrOptDataChange.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbTrgrOptQualChange.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbTrgrOptDataUpdate.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbTrgrOptIntegrity.Checked ? 1 : 0);
            sVal = string.Concat(sVal, ckbTrgrOptGI.Checked ? 1 : 0);
            return sVal;
        }
        /// <summary>
        /// When the integrity trigger is ticked, an integrity period below 5000 is raised to 5000
        /// before applying: "1000" becomes "5000", while "8000" is kept. Non-numeric text makes
        /// int.Parse throw, which is logged and skips the apply.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (ckbTrgrOptIntegrity.Checked)
                {
                    if (int.Parse(txtIntgrityPrd.Text) < 5000)
                    {
                        txtIntgrityPrd.Text = "5000";
                    }
                }

                // Reuses the Apply handler with null arguments, which it does not read.
                btnApply_Click(null, null);
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }
        /// <summary>
        /// Shared option checkbox handler: it re-enables Apply and OK only while the grid has a
        /// selection.
        /// </summary>
        private void Options_CheckedChanged(object sender, EventArgs e)
        {
            if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count == 0)
                return;
            btnApply.Enabled = true;
            btnOK.Enabled = true;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void tlstvDataset_AfterSelect(object Sender, TreeListNodeEvent evnts)
        {
            afterSelectionofRCB();
        }
        /// <summary>
        /// Refreshes the details for the grid's current row. It shows the entry's address, swaps in
        /// the shared entry matched on RcbRef and ServerIndex, and loads its values unless column 7
        /// is current. It then lists the data set items and remembers the entry and row in
        /// lRCB_INFO and lGridRow. A current cell in column 8 returns at once, so clicking the
        /// enable checkbox does not reload the panel.
        /// </summary>
        private void afterSelectionofRCB()
        {
            try
            {
                if (syncGrdDataset.CurrentCell.ColIndex == 8)
                    return;
                this.Cursor = Cursors.WaitCursor;
                tlstvDataItems.Nodes.Clear();
                RCB_INFO objTag = syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 0].Tag as RCB_INFO;

                if (objTag == null)
                    return;

                // The address is read from the grid's copy before the swap and written back onto
                // the shared entry below, so the shared data set carries the address resolved for
                // this row.
                txtIPAddress.Text = objTag.Datset.SourceMACAddress;

                try
                {
                    // An exception during this lookup is logged and ends the method, with the item
                    // tree already cleared.
                    objTag = m_GlobalVars._ReportBlockCollection.Where(x => x.Value.RCBInfo.RcbRef.Equals(objTag.RcbRef) && x.Value.RCBInfo.ServerIndex.Equals(objTag.ServerIndex)).FirstOrDefault().Value.RCBInfo;
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    return;
                }

                objTag.Datset.SourceMACAddress = txtIPAddress.Text;

                if (syncGrdDataset.CurrentCell.ColIndex != 7)
                    LoadItemValues(objTag);
                tlstvDataItems.BeginUpdate();
                // The data set's ShowLiveData is copied from the entry before the tree is drawn
                // from that data set.
                objTag.Datset.ShowLiveData = objTag.ShowLiveData;
                DataSet objDataset = objTag.Datset;
                m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, objDataset, 3, 3, null);
                if (gradientTableLayoutPanel1.ColumnStyles[1].Width > 0f)
                    showRCBblock(objTag);

                // lLiveDataCheck follows column 9 of the row, read as "1" or "true" in any case;
                // the live data column's visibility follows the entry's ShowLiveData instead.
                if ((syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 9].CellValue).Equals("1") || (syncGrdDataset[syncGrdDataset.CurrentCell.RowIndex, 9].CellValue).ToString().ToLower().Equals("true"))
                    lLiveDataCheck = true;
                else
                    lLiveDataCheck = false;

                lRCB_INFO = objTag;
                lGridRow = syncGrdDataset.CurrentCell.RowIndex;

                if (objTag.ShowLiveData)
                {
                    tlstvDataItems.Columns[3].ColVisible = true;
                }
                else
                {
                    tlstvDataItems.Columns[3].ColVisible = false;
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
            finally
            {
                // The finally block closes the tree update and restores the default cursor on
                // every exit, including the early returns.
                tlstvDataItems.EndUpdate();
                tlstvDataItems.RefreshControl();
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Looks the data set up by name, then by reference, in LD. When its ReportLeaves is null,
        /// leaves for every logical device of the IED are read from file, and ReportLeaves is set
        /// to a new empty list; otherwise the existing ReportLeaves are reused as the pool. Errors
        /// go to the application log.
        /// </summary>
        private void GetDatasetItems(string DatasetNode, LogicalDevice LD, IED ied, bool OnlySetLiveDataVal, bool ShowLiveDataVal)
        {
            try
            {
                DataSet objDataset = LD.FindDataSetByName(DatasetNode);
                if (objDataset == null)
                    objDataset = LD.FindDataSetByRef(DatasetNode);
                if (objDataset != null)
                {
                    bool blnNewDSEntry = false;
                    List<LEAF> _leaves = new List<LEAF>();
                    if (objDataset.ReportLeaves == null)
                    {
                        blnNewDSEntry = true;
                        foreach (LogicalDevice ld in ied)
                        {
                            _leaves.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, ld.LDName, ied.IPAddress));
                        }
                        objDataset.ReportLeaves = new List<LEAF>();
                    }
                    else
                    {
                        _leaves = objDataset.ReportLeaves;
                    }
                    // Every leaf of the data set is looked up against the same pool; blnNewDSEntry
                    // tells GetLeafStruct whether that pool was just read from the files.
                    foreach (LEAF objleaf in objDataset.Leaves)
                    {
                        GetLeafStruct(null, objDataset, objleaf.LeafName, _leaves, OnlySetLiveDataVal, ShowLiveDataVal, blnNewDSEntry);
                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-GetDatasetItems", ex);
            }
        }
    }
}
