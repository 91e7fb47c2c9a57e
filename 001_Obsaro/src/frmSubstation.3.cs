/*
 * Event handlers for a substation dataset grid whose rows each carry a DataSet object in the Tag
 * of column 0, alongside text columns for IED, LD, control block, dataset, app ID, VLAN, test mode
 * and simulation selection. Selecting a row redraws the dataset's items in a tree view and
 * back-fills a missing source MAC from the grid text. The detail button opens a GOOSE or GSSE
 * editor and copies the edited dataset into the grid, the shared IED collection and the matching
 * GOOSE control block. The simulate button marks IEDs for PC simulation from the checked rows,
 * writes gsemap.cfg and hands off to the parent editor form. All of these read and write the
 * shared m_GlobalVars state, above all its IED collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.Class.Simulation;

using NSCommRoutines;

using Obsaro.Misc;

using System.Resources;


namespace Obsaro {
	public partial class frmSubstation : Form {
        
		/// <summary>
		/// Opens the editor for the current row's dataset and, if the editor returns OK, writes the
		/// edited dataset back to the grid cells, the row Tag, the IED collection and the matching
		/// GOCBINFO; any exception is logged rather than shown.
		/// </summary>
		private void btnViewDetail_Click(object sender, EventArgs e) {
			try {
                // A selection must exist, but the row used below is the grid's current cell, not
                // the selected range.
                if (syncGrdDataset.Selections == null || syncGrdDataset.Selections.Count == 0) {
                    System.Windows.Forms.MessageBox.Show(sViewMsg + ".", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				    return;
			    }				
			    int row = this.syncGrdDataset.CurrentCell.RowIndex;
			    int column = this.syncGrdDataset.CurrentCell.ColIndex;
			    if (this.syncGrdDataset[row, 0].Tag == null) {
				    return;
			    }
			    DataSet dset = this.syncGrdDataset[row, 0].Tag as DataSet;				
				if (dset == null) {
					return;
				}
				// nEWDS stays null unless an editor returns OK, which skips every write-back
				// below.
				DataSet nEWDS = null;
				// These stay "0" on the GSSE path and when the GOOSE dialog is cancelled; they are
				// only applied to the control block when the original dataset is GOOSE.
				string sVlanID = "0";
                string appID = "0";
                
                if (dset.ISGoose) {
                    string sMacAddress = string.Empty;
                    // The source MAC is taken from the first dataset attribute, or else from the
                    // first attribute of the first data object; if neither exists it stays empty.
                    if (dset.DAs.Count > 0) {
                        sMacAddress = dset.DAs[0].Dataset.SourceMACAddress;
                    }
                    else if (dset.DOs.Count > 0 && dset.DOs[0].DAs.Count > 0) {
                        sMacAddress = dset.DOs[0].DAs[0].Dataset.SourceMACAddress;
                    }

                    // Looks up the stored copy of this dataset by control block, dataset, app ID,
                    // IED, LD and MAC, so that the editor works on the collection's object rather
                    // than the grid's.
                    DataSet DataSetObj = m_GlobalVars.IEDColl.FindDataSet(dset.ControlBlockRef,
                                dset.DataSetRef, dset.ApplicationID, dset.IEDName, dset.LDName, sMacAddress);
                    if(DataSetObj == null)
                    {
                        try
                        {
                            // When the row's dataset has no source MAC, it is parsed from the text
                            // after "(" in column 2. For example "X(AB-CD)" splits to "AB-CD)", is
                            // lower-cased to "ab-cd)", has ")" turned into a space and trims to
                            // "ab-cd". A cell with no "(" throws and is ignored.
                            if (string.IsNullOrEmpty(dset.SourceMACAddress.Trim()) && !string.IsNullOrEmpty(syncGrdDataset[row, 2].Text.Trim()))
                            {
                                dset.SourceMACAddress = syncGrdDataset[row, 2].Text.Trim().Split('(')[1].ToLower().Replace(")", " ").Trim();
                            }
                        }
                        catch{}
                        DataSetObj = dset;
                    }
                    // May be null when no control block in the matching IED and LD has this
                    // dataset and GOID.
                    GOCBINFO goceInfo = getGOCBINFO(DataSetObj);
                    // These keys join control block, dataset name and (for the LD key) app ID;
                    // sLDGoose is also the key into MACList below.
                    string sLDGoose = DataSetObj.ControlBlockRef + DataSetObj.DataSetName + DataSetObj.ApplicationID;
                    string sIEDGoose = DataSetObj.ControlBlockRef + DataSetObj.DataSetName;
                    // Column 10 holds the test-mode flag as "0" or "1"; any value other than "0"
                    // opens the editor in test mode.
                    frmGooseMsgEdit msgEdit = new frmGooseMsgEdit(m_GlobalVars, true, goceInfo, this.syncGrdDataset[row, 10].CellValue.ToString() == "0" ? false : true,
                        this.ParentForm.ParentForm as frmParent, sLDGoose, sIEDGoose);
					msgEdit.sHeartBeat = (this.m_GlobalVars.InstrumntHeartBeat).ToString();
                    msgEdit.dataset = DataSetObj;
					msgEdit.bIsNew = false;
                    msgEdit._IEds = m_GlobalVars.IEDColl;

					if (msgEdit.ShowDialog() == DialogResult.OK) {
						nEWDS = msgEdit.dataset;
                        // The Tag is updated at once, so the row points at the edited dataset even
                        // if a later step throws.
                        this.syncGrdDataset[row, 0].Tag = nEWDS;
                        // When sLDGoose has no MAC list entry, the MAC cell is left as it is and
                        // the rest of the update goes on.
                        List<string> listMacAddress = null;
                        try
                        {
                            listMacAddress = m_GlobalVars.MACList[sLDGoose];
                        }
                        catch (KeyNotFoundException) { }
                        StringCollection macChoiceList = new StringCollection();
                        // With more than one MAC for this GOOSE, column 2 becomes a fixed combo
                        // box of OUI-formatted names with the first one preselected, and columns 0
                        // to 14 of the row turn maroon.
                        if (listMacAddress != null && listMacAddress.Count > 1)
                        {
                            foreach (string Mac in listMacAddress)
                            {
                                macChoiceList.Add(getOUIName(Mac));
                            }
                            this.syncGrdDataset[row, 2].CellType = "ComboBox";
                            this.syncGrdDataset[row, 2].ChoiceList = macChoiceList;
                            if (macChoiceList.Count > 0)
                            {
                                syncGrdDataset[row, 2].Text = macChoiceList[0];
                            }
                            syncGrdDataset[row, 2].ExclusiveChoiceList = true;

                            for (int i = 0; i < 15; i++)
                            {
                                syncGrdDataset[row, i].TextColor = Color.Maroon;
                            }
                            
                        }
                        else if (listMacAddress != null)
                        {
                            syncGrdDataset[row, 2].Text = getOUIName(listMacAddress[0]);
                        }

                        // Every IED whose name matches takes the edited dataset's source MAC, so
                        // that later lookups by MAC find the same device.
                        foreach (IED tempIed in m_GlobalVars.IEDColl)
                        {
                            if (tempIed.Name == nEWDS.IEDName)
                            {
                                tempIed.MACAddress = nEWDS.SourceMACAddress;
                            }
                        }
                        m_GlobalVars.IEDColl.SetDataSet(nEWDS, nEWDS.TestMode);
                        sVlanID = msgEdit.VlanId;
                        // The editor returns the app ID in decimal; it is stored as upper-case
                        // hex. For example "4096" parses to 4096, formats as "1000"; "255" becomes
                        // "ff" and then "FF". A non-numeric value throws here and is logged.
                        appID = Convert.ToString(Convert.ToInt32(msgEdit.AppId, 10), 16).ToUpper();
					}
                }
                else {
					// Non-GOOSE (GSSE) datasets are looked up by app ID alone and edited in a
					// separate dialog; the VLAN and app ID variables are not changed on this path.
					frmGSEMsgConf msgConf = new frmGSEMsgConf();
					msgConf.sHeartBeat = (this.m_GlobalVars.InstrumntHeartBeat).ToString();
                    msgConf.dataset = m_GlobalVars.IEDColl.FindGSSEDataSet(dset.ApplicationID);
					msgConf.bIsNew = false;
                    msgConf._IEds = m_GlobalVars.IEDColl;
                    if (msgConf.ShowDialog() == DialogResult.OK) {
						nEWDS = msgConf.dataset;
					}
				}
				// Refreshes grid columns 3 to 10 from the edited dataset; LD name (4) and app ID
				// (7) are written only for GOOSE datasets.
				if (nEWDS != null) {
					this.syncGrdDataset[row, 3].Text = nEWDS.IEDName;
                    if (nEWDS.ISGoose) {
                        this.syncGrdDataset[row, 4].Text = nEWDS.LDName;
                    }
					this.syncGrdDataset[row, 5].Text = nEWDS.ControlBlockRef;
                    this.syncGrdDataset[row, 6].Text = nEWDS.DataSetName;
                    if (nEWDS.ISGoose) {
                        this.syncGrdDataset[row, 7].Text = nEWDS.ApplicationID;
                    }
					this.syncGrdDataset[row, 8].Text = nEWDS.VLANID;
                    this.syncGrdDataset[row, 9].Text = nEWDS.VLANPriority;

                    if (nEWDS.TestMode) {
						this.syncGrdDataset[row, 10].CellValue = "1";
                    }
                    else {
						this.syncGrdDataset[row, 10].CellValue = "0";
					}

					this.syncGrdDataset[row, 0].Tag = nEWDS;
                    bool lFound = false;
                    DataSet dataSet = null;
                    // Finds the IED and LD of the edited dataset, then updates its control block
                    // and replaces the stored dataset. Both matches use the values from before the
                    // edit (dset), because the edit may have changed the dataset reference or app
                    // ID.
                    foreach (IED ied in m_GlobalVars.IEDColl) {
                        if (ied.Name.Equals(nEWDS.IEDName)) {
                            foreach (LogicalDevice ld in ied) {
                                if (ld.LDName.Equals(nEWDS.LDName)) {
                                    foreach (GOCBINFO goce in ld.GOCBs) {
                                        if (goce.DataSet.Equals(dset.DataSetRef, StringComparison.CurrentCultureIgnoreCase) &&
                                            goce.GOID.Equals(dset.ApplicationID, StringComparison.CurrentCultureIgnoreCase)) {
                                            // change the things in the GOCE...
                                            if (dset.ISGoose) {
                                                goce.AppID = appID;
                                            }
                                            // Int32.TryParse writes 0 to its out argument when
                                            // parsing fails, so an empty or non-numeric MinTime,
                                            // MaxTime or Multipler sets the control block field to
                                            // 0, not -1.
                                            int minTime = -1;
                                            Int32.TryParse(nEWDS.MinTime, out minTime);
                                            goce.MinTime = minTime;
                                            Int32.TryParse(nEWDS.MaxTime, out minTime);
                                            goce.MaxTime = minTime;
                                            Int32.TryParse(nEWDS.Multipler, out minTime);
                                            goce.Multipler = minTime;
                                            goce.ConfigRev = nEWDS.ConfigRev;
                                            goce.NeedCommissioning = nEWDS.NeedCommissioning;
                                            goce.MACAddress = nEWDS.DestMACAddress;
                                            goce.DataSet = nEWDS.DataSetRef;
                                            if (nEWDS.ISGoose)
                                            {
                                                goce.GOID = nEWDS.ApplicationID;
                                            }
                                            if (dset.ISGoose) {
                                                goce.VLANID = sVlanID;
                                            }
                                            goce.VLANPriority = nEWDS.VLANPriority;

                                            break;
                                        }
                                    }
                                    // Replaces the first dataset in this LD whose app ID, control
                                    // block and dataset reference all match the old values; only
                                    // this match sets lFound, which then ends the LD and IED
                                    // loops.
                                    for (int iCounter = 0; iCounter < ld.Datasets.Count; iCounter++) {
                                        dataSet = ld.Datasets[iCounter];
                                        if (dataSet.ApplicationID.Equals(dset.ApplicationID, StringComparison.CurrentCultureIgnoreCase) && 
                                            dataSet.ControlBlockRef.Equals(dset.ControlBlockRef, StringComparison.CurrentCultureIgnoreCase) &&
                                            dataSet.DataSetRef.Equals(dset.DataSetRef, StringComparison.CurrentCultureIgnoreCase)) {
                                            ld.Datasets[iCounter] = nEWDS;
                                            lFound = true;
                                            break;
                                        }
                                    }
                                    // Without a dataset match the search goes on to the IED's next
                                    // LD, and then to later IEDs with the same name.
                                    if (lFound) {
                                        break;
                                    }
                                }
                            }
                            if (lFound) {
                                break;
                            }
                        }
                    }
				}
			} catch (Exception error) {
				this.m_GlobalVars._ApplicationLog.AddNewLog("Substation window-btnViewDetail_Click", error.Message, AppLog.LogTypes.AppError);
                LogUtils.Instance.WriteToLog(error.Message + "\t" + error.StackTrace);
            } finally {
                // Restores the cursor on every exit path, including the early returns.
                this.Cursor = Cursors.Default;
            }
		}
        
        
		private void tlstvDataset_DoubleClick(object sender, EventArgs e) {			
		}

		/// <summary>
		/// Returns the first GOOSE control block in an IED and LD whose names match the dataset's
		/// exactly, and whose DataSet and GOID equal the dataset's DataSetRef and ApplicationID
		/// ignoring case. Returns null when nothing matches or when the search throws.
		/// </summary>
		private GOCBINFO getGOCBINFO(DataSet dataSet) {
			GOCBINFO goceToReturn = null;
            try {
                foreach (IED ied in m_GlobalVars.IEDColl) {
                    if (ied.Name.Equals(dataSet.IEDName)) {
                        foreach (LogicalDevice ld in ied) {
                            if (ld.LDName.Equals(dataSet.LDName)) {
                                foreach (GOCBINFO goce in ld.GOCBs) {
                                    if (goce.DataSet.Equals(dataSet.DataSetRef, StringComparison.CurrentCultureIgnoreCase) &&
                                        goce.GOID.Equals(dataSet.ApplicationID, StringComparison.CurrentCultureIgnoreCase)) {
                                        goceToReturn = goce;
                                        break;
                                    }
                                }
                            }
                            // Stops scanning further LDs once a block is found in an earlier one.
                            if (goceToReturn != null) {
                                break;
                            }
                        }
                    }
                    if (goceToReturn != null) {
                        break;
                    }
                }
            }
            catch { }
			return goceToReturn;
		}

        private void ckbDatasetExpand_CheckedChanged(object sender, EventArgs e) {
        }

		/// <summary>
		/// Opens the IED comparison window for the IED that owns the current row's dataset, with
		/// localized warnings when no row is selected or the row has no dataset.
		/// </summary>
		private void btnCopareIED_Click(object sender, EventArgs e) {
			if (this.syncGrdDataset.Selections == null || this.syncGrdDataset.Selections.Count == 0) {
                string sMsg = "Please select a dataset from the list to compare IEDs.";
                // The English text is the fallback for when the resource file or manager cannot be
                // loaded.
                try
                {
                    string sFilename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(sFilename, typeof(frmParent).Assembly);
                    sMsg = rm.GetString("frmSubstationString2"); //"Please select a dataset from the list to compare IEDs."
                }
                catch { }
                MessageBox.Show(sMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DataSet dset = this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
            if (dset == null) {
                string sMsg = "Internal error. Dataset memory corrupted. Need to reload the IED";
                try
                {
                    string sFilename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(sFilename, typeof(frmParent).Assembly);
                    sMsg = rm.GetString("frmSubstationString3"); //"Internal error. Dataset memory corrupted. Need to reload the IED"
                }
                catch { }
                MessageBox.Show(sMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The IED is found by name first; if that gives null, it is found through any LD whose
			// DomainName equals the dataset's IED name. The inner break leaves only the LD loop,
			// so a later matching IED overwrites an earlier one.
			IED ied = m_GlobalVars.IEDColl[dset.IEDName];
            if (ied == null) {
                foreach (IED ied2 in m_GlobalVars.IEDColl) {
                    foreach (LogicalDevice ld in ied2) {
                        if (ld.DomainName.Equals(dset.IEDName)){
                            ied = ied2;
                            break;
                        }
                    }
                }
            }
            // If no IED is found, nothing is shown and no message is given.
            if (ied != null) {
                frmIEDCompareContainer cont = new frmIEDCompareContainer(this.m_GlobalVars, ied);
                cont.ShowDialog();
            }
        }

        private void ckbAddAllLDs_CheckedChanged(object sender, EventArgs e) {
            try {
                this.tlstvDataItems.Nodes.Clear();
                this.tlstvDataItems.RefreshControl();
                // Rebuilds the data item tree from scratch; the checkbox state decides whether
                // items from all LDs are added.
                AddDatasetInListView(null, ckbAddAllLDs.Checked, "", "", "", "");
            } catch (Exception error) {
                LogUtils.Instance.WriteToLog(error.Message + "\t" + error.StackTrace);
            }
        }

        /// <summary>
        /// Prepares and starts PC GOOSE simulation. It clears EnablePCSimulation on all IEDs, sets
        /// it again only for the IEDs of rows checked in column 12, warns about checked rows not in
        /// test mode, checks the SCL, writes gsemap.cfg and adds the simulator to the parent form.
        /// </summary>
        private void btnSimulator_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            bool lSelectedDataset = false;
            StringBuilder strGsesNotSelected = new StringBuilder();

            m_GlobalVars.fromSCLGeneration = false;
            foreach (IED IED in m_GlobalVars.IEDColl)
            {
                IED.EnablePCSimulation = false;
            }


            // Grid rows are indexed from 1 to RowCount; rows without a DataSet Tag are skipped.
            for (int iCounter = 1; iCounter <= this.syncGrdDataset.RowCount; iCounter++) {
                DataSet dset = this.syncGrdDataset[iCounter, 0].Tag as DataSet;
                if (dset != null && this.syncGrdDataset[iCounter, 12].CellValue.ToString() == "1") {
                    lSelectedDataset = true;
                    foreach (IED IED in m_GlobalVars.IEDColl)
                    {
                        if(IED.Name == dset.IEDName)
                        {
                            IED.EnablePCSimulation = true;
                        }
                    }
                    // Column 10 "0" means the dataset is not in test mode; its name from column 6
                    // is listed for the confirmation prompt.
                    if (this.syncGrdDataset[iCounter, 10].CellValue.ToString() == "0") {
                        strGsesNotSelected.Append(this.syncGrdDataset[iCounter, 6].CellValue.ToString() + "\n");
                    }
                }
            }
            if (!lSelectedDataset) {
                string sSceletedData = "Nothing is selected for simulation";
                try
                {
                    string sFilename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(sFilename, typeof(frmParent).Assembly);
                    sSceletedData = rm.GetString("frmSubstationString4");
                }
                catch { }
                MessageBox.Show(sSceletedData, "Goose Simulation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor = Cursors.Default;
                return;
            }
            
            // Simulation goes ahead only if the user answers Yes when any checked dataset is not
            // in test mode.
            if (strGsesNotSelected.Length != 0)
            {
                string sDatasetNotSelected = "Following Dataset(s) are not selected with Simulation Mode: \n";
                string sConfirmation = "Do you want to proceed with PC GOOSE Simulation ?";
                try
                {
                    string sFilename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(sFilename, typeof(frmParent).Assembly);
                    sDatasetNotSelected = rm.GetString("frmSubstationString5");
                    sConfirmation =  rm.GetString("frmFileBrowseString6");
                }
                catch { }
                if (MessageBox.Show(sDatasetNotSelected + "\n\n" + strGsesNotSelected.ToString() + "\n\n\n\n"
                    + sConfirmation, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    Cursor = Cursors.Default;
                    return;
                }
            }

            m_GlobalVars.lInvalidSCLElemnets = false;
            // Any earlier SCL error log is removed, so the size check below sees only errors
            // written during this run.
            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt");
            m_GlobalVars.includeGooseVariables = this.SCLChkBox.Checked;
            SimulationUtil simulate = new SimulationUtil(m_GlobalVars);
            // A false result stops the run with no further message.
            if (!simulate.GetGooseEnabledIEDs(m_GlobalVars)) {
                Cursor = Cursors.Default;
                return;
            }

            // A non-empty error log is shown to the user, who can stop the run by choosing No.
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt")
                && new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt").Length != 0)
            {
                frmSCLErrorDisplay oDisp = new frmSCLErrorDisplay();
                oDisp.ShowDialog();
                if (oDisp._DialogResult == DialogResult.No)
                {
                    Cursor = Cursors.Default;
                    return;
                }
            }
            fillSimulateXMLFile();

            // lInvalidSCLElemnets was reset above; if the simulation steps set it again, the
            // simulator is not added.
            if (!m_GlobalVars.lInvalidSCLElemnets)
            {
                m_GlobalVars.enableMMS = this.chkEnableMMS.Checked;
                (ParentForm as frmGOOSEEditorMain).AddSimulator(false, false, false);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes gsemap.cfg under the user's Documents folder as indented ASCII XML: an SCL root
        /// with IED elements, LDevice children and one Private GoosePub element per grid row that
        /// has a dataset. Errors are only logged.
        /// </summary>
        private void fillSimulateXMLFile()
        {


            try
            {
                // Creates the folder chain when missing, because XmlTextWriter does not create
                // directories.
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                                    "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation");
                }

                System.Xml.XmlTextWriter myXmlTextWriter =
                       new System.Xml.XmlTextWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                                                   "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\gsemap.cfg"
                                                   , Encoding.ASCII);
                myXmlTextWriter.Formatting = System.Xml.Formatting.Indented;
                myXmlTextWriter.WriteStartDocument();
                myXmlTextWriter.WriteStartElement("SCL");

                string sIed = "";
                string sLDevice = "";
                string sMode = "FALSE";
                string sConf = "FALSE";

                for (int iCounter = 1; iCounter <= this.syncGrdDataset.RowCount; iCounter++)
                {
                    DataSet dset = this.syncGrdDataset[iCounter, 0].Tag as DataSet;

                    if (dset != null)
                    {
                        // Grid rows are expected to be grouped by IED and then by LDevice. A
                        // change of IED closes both the open LDevice and IED elements, while a
                        // change of LDevice closes only the LDevice. Nothing is closed before
                        // the first IED has been opened.
                        if (sIed != dset.IEDName && sIed != "")
                        {
                            myXmlTextWriter.WriteEndElement();
                            myXmlTextWriter.WriteEndElement();
                            // Clearing the LD name makes the new IED open its own LDevice element
                            // even when its LD name matches the previous IED's.
                            sLDevice = "";
                        }
                        else if (sLDevice != dset.LDName && sIed != "")
                        {
                            myXmlTextWriter.WriteEndElement();
                        }

                        if (sIed != dset.IEDName)
                        {
                            myXmlTextWriter.WriteStartElement("IED");
                            myXmlTextWriter.WriteAttributeString("name", dset.IEDName);
                            sIed = dset.IEDName;
                        }

                        if (sLDevice != dset.LDName)
                        {
                            myXmlTextWriter.WriteStartElement("LDevice");
                            myXmlTextWriter.WriteAttributeString("name", dset.LDName);
                            sLDevice = dset.LDName;
                        }


                        myXmlTextWriter.WriteStartElement("Private");
                        myXmlTextWriter.WriteAttributeString("type", "GoosePub");


                        // sMode carries NeedCommissioning and sConf carries TestMode as upper-case
                        // TRUE or FALSE strings.
                        if (dset.NeedCommissioning)
                        {
                            sMode = "TRUE";
                        }
                        else
                        {
                            sMode = "FALSE";
                        }
                        if (dset.TestMode)
                        {
                            sConf = "TRUE";
                        }
                        else
                        {
                            sConf = "FALSE";
                        }
                        // For example ControlBlockRef "CB1", NeedCommissioning true, TestMode
                        // false and Multipler "2" give the text
                        // "CB1|ndsComTRUE|TestModeFALSE|Multiplier=2".
                        myXmlTextWriter.WriteString(dset.ControlBlockRef + "|ndsCom" + sMode + "|TestMode" + sConf + "|Multiplier=" + dset.Multipler);
                        myXmlTextWriter.WriteEndElement();
                    }
                }

                // Closes the last open LDevice and then IED; WriteEndDocument closes the SCL root.
                // With no dataset rows only SCL is open, so the second call throws and the catch
                // logs it.
                myXmlTextWriter.WriteEndElement();
                myXmlTextWriter.WriteEndElement();
                myXmlTextWriter.WriteEndDocument();
                myXmlTextWriter.Flush();
                myXmlTextWriter.Close();

            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }

        }



        /// <summary>
        /// Attaches balloon tooltips that appear after 1 second, hide after 5 seconds and reappear
        /// after 0.5 seconds. Texts come from the frmGOOSEConf language resource, except the MMS
        /// option text, which is fixed English.
        /// </summary>
        private void setToolTips()
        {
            ToolTip toolTip2 = new ToolTip();
            toolTip2.UseFading = true;
            toolTip2.UseAnimation = true;
            toolTip2.IsBalloon = true;
            toolTip2.ShowAlways = true;
            toolTip2.AutoPopDelay = 5000;
            toolTip2.InitialDelay = 1000;
            toolTip2.ReshowDelay = 500;
            string sFilename = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
            ResourceManager frmGOOSEConfRm = new ResourceManager(sFilename, typeof(frmParent).Assembly);

            toolTip2.SetToolTip(this.btnViewDetail, frmGOOSEConfRm.GetString("GOOSEConfigDetails"));
            toolTip2.SetToolTip(this.btnCopareIED, frmGOOSEConfRm.GetString("IEDCompare"));
            toolTip2.SetToolTip(this.btnCapabilityReq, frmGOOSEConfRm.GetString("GOOSEDiscover"));
            toolTip2.SetToolTip(this.btnSimulate, frmGOOSEConfRm.GetString("GOOSELoad"));
            toolTip2.SetToolTip(this.chkEnableMMS, "Enable 61850 Server option for PC GOOSE Simulation");
            toolTip2.SetToolTip(this.ckbRecvNewItem, frmGOOSEConfRm.GetString("addNewMsgs"));
            toolTip2.SetToolTip(this.btnAddNewDataSet, frmGOOSEConfRm.GetString("addNewGOOSE"));
            toolTip2.SetToolTip(this.btnAddNewSubStnDataItem, frmGOOSEConfRm.GetString("addNewDataSet"));
        }
        
		/// <summary>
		/// Sets up tooltips and, for Base or BaseConcurrent licenses, disables IED compare,
		/// capability request and simulation. Errors are ignored.
		/// </summary>
		private void frmSubstation_Load(object sender, EventArgs e) {
			try
            {
                setToolTips();
                if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Base || LicenseMan.LicenseKey.LicType == LicenseMan.License.BaseConcurrent)
                {
                    btnCopareIED.Enabled = false;
                    btnCapabilityReq.Enabled = false;
                    btnSimulate.Enabled = false;
                }
			} catch {
			} finally {
                this.Cursor = Cursors.Default;
            }
		}

        /// <summary>
        /// Marks the key event handled when the key code is Control or V.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_KeyDown(object sender, KeyEventArgs e) {
            if ((e.KeyCode == Keys.Control) || (e.KeyCode == Keys.V)) {
                e.Handled = true;
            }
        }

        private void syncGrdCtrlSubstationMsgs_ResizingColumns(object sender, GridResizingColumnsEventArgs e) {
            GridConfig.GridCoulmnResizeToFit(this.syncGrdDataset, e);
        }

        /// <summary>
        /// Always cancels, so grid columns cannot be hidden.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_ColsHiding(object sender, GridRowColHidingEventArgs e) {
            e.Cancel = true;
        }
        
        /// <summary>
        /// A double-click on a data row past row 1, in columns 2 to 6, opens the same detail editor
        /// as the button, with a wait cursor while it runs.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_CellDoubleClick(object sender, GridCellClickEventArgs e) {
            try {
                if (e.RowIndex > 1 && e.ColIndex > 1 && e.ColIndex < 7) {
                    this.Cursor = Cursors.WaitCursor;
                    this.btnViewDetail_Click(null, null);
                    this.Cursor = Cursors.Default;
                } else if (e.RowIndex == 0) {
                    return;
                }
            }
            catch { }
        }

        /// <summary>
        /// Clicks in columns below 8 either select the whole row across columns 1 to 14 and
        /// remember its index (rows past 1) or sort by that column (header row 0). A click in
        /// column 15 keeps its text as the current quality value.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_CellClick(object sender, GridCellClickEventArgs e) {
            try {
                this.lSubStationGrid_RowIndex = e.RowIndex;
                if (e.ColIndex < 8) {
                    if (e.RowIndex > 1) {
                        this._iSubstationSelectedRow = e.RowIndex;
                        this.syncGrdDataset.Selections.Clear();
                        this.syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 14), true);
                    } else if (e.RowIndex == 0) {
                        GridConfig.SortCol(e.ColIndex, e.RowIndex, this.syncGrdDataset);
                    }
                } else if (e.ColIndex == 15)
                {
                    this._CurrentQualityValue = syncGrdDataset[e.RowIndex, e.ColIndex].Text;
                }
            } catch (Exception error) {
                LogUtils.Instance.WriteToLog(error.Message + "\t" + error.StackTrace);
            }
        }

        /// <summary>
        /// Shows the items of the current row's dataset in the tree view and records its attribute
        /// count and row index. When the Tag is empty, the dataset is looked up from columns 5, 7
        /// (Tag and text) and 2.
        /// </summary>
        private void syncGrdDataset_SelectionChanged(object sender, GridSelectionChangedEventArgs e) {
            try {
                DataSet dset = this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 0].Tag as DataSet;
                if (dset != null) {
                    this._DtSetDACount = dset.DAs.Count;
                }
                this.syncGrdRowIndex = this.syncGrdDataset.CurrentCell.RowIndex;
                if (dset == null) {
                    dset = m_GlobalVars.IEDColl.FindDataSet(syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 5].Text,
                                (this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 7].Tag != null) ? this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 7].Tag.ToString() : "",
                                this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 7].Text, this.syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 2].Text);
                }
                if (dset != null) {

                    string sMacAddress = dset.SourceMACAddress;
                    // A missing source MAC is taken from column 2, from the text inside the
                    // parentheses when present. It is then copied into the dataset and into the
                    // Dataset of every DA reached directly, through each DO, and through each DO's
                    // inner DOs.
                    if (string.IsNullOrEmpty(sMacAddress))
                    {
                        sMacAddress = syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 2].Text.Trim();

                        if (sMacAddress.Contains("("))
                        {
                            try
                            {
                                sMacAddress = sMacAddress.Split('(')[1].Replace(")", "").Trim();
                            }
                            catch { }
                        }

                        if (!string.IsNullOrEmpty(sMacAddress))
                        {
                            dset.SourceMACAddress = sMacAddress;
                            foreach (DO Dobj in dset.DOs)
                            {
                                foreach (DA dAobj in Dobj.DAs)
                                {
                                    dAobj.Dataset.SourceMACAddress = sMacAddress;
                                }
                                foreach (DO iNdobj in Dobj.InnerDO)
                                {
                                    foreach (DA inDAobj in iNdobj.DAs)
                                    {
                                        inDAobj.Dataset.SourceMACAddress = sMacAddress;
                                    }
                                }
                            }
                            foreach (DA dAobj in dset.DAs)
                            {
                                dAobj.Dataset.SourceMACAddress = sMacAddress;
                            }
                            // Stores the found or updated dataset in the Tag, so later handlers on
                            // this row skip the lookup.
                            syncGrdDataset[this.syncGrdDataset.CurrentCell.RowIndex, 0].Tag = dset;
                        }
                    }

                    this.tlstvDataItems.Nodes.Clear();
                    m_GlobalVars.DisplayDatasetItemInTreeListView(this.tlstvDataItems, dset, 1, 1, null);
                }
            } catch (Exception error) {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-dataset treelist view after select", error.Message, AppLog.LogTypes.AppError);
            }
        }
    }
}
