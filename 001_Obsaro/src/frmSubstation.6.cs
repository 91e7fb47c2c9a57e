/*
 * Loads a substation configuration (SCL XML) file into the simulator and keeps this form's
 * localized texts and configuration flags. LoadFile resets shared counters and passes the work to
 * LoadLocalConfig. LoadLocalConfig collects distinct IED/access-point pairs, either from
 * Communication ConnectedAP elements or, when there are none, from IED AccessPoint elements. For
 * each selected pair that is not already loaded, it requests capability, adds the result to the
 * global collections and the list view, then refreshes the other configuration forms, registers
 * the file and starts simulators. DisplayIEDLoadedStatusMessage reports the static counters that
 * frmGOOSEEditorMain collected during the load and then resets them. GetLeafStruct and
 * GetDefaultValue turn SCL leaves into DO/DA entries of a dataset, each DA with a default value
 * string chosen by its data type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        #region "Properties"

        /// <summary>
        /// Plain flag with no side effects. LoadLocalConfig sets it to true on the instance held by
        /// frmParent.m_frmGOOSEConfig._FrmSubstation when its completion check passes.
        /// </summary>
        public bool GNConfigModified
        {
            get
            {
                return m_bGNConfigModified;
            }
            set
            {
                m_bGNConfigModified = value;
            }
        }

        /// <summary>
        /// Same plain flag as GNConfigModified, set together with it at the end of a completed
        /// load.
        /// </summary>
        public bool GPConfigModified
        {
            get
            {
                return m_bGPConfigModified;
            }
            set
            {
                m_bGPConfigModified = value;
            }
        }

        /// <summary>
        /// True as soon as syncGrdDataset has any row at all; only a grid with zero rows gives
        /// false.
        /// </summary>
        public bool DatasetVailable
        {

            get
            {
                if (syncGrdDataset.RowCount == 0)
                    return false;
                else
                    return true;

            }
        }

        #endregion "Properties"

        #region "Methods"

        /// <summary>
        /// Writes localized header texts into the fixed cells of syncGrdDataset. Texts come from
        /// the "frmGOOSEConf" resource, except "Source MAC Address" and "Delete", which stay in
        /// English. A key missing from the resource gives a null cell text. Any exception goes to
        /// LogUtils and is not rethrown. SetCultureInfo calls this after it reloads its own
        /// strings.
        /// </summary>
        public void setSyncGridHeader()
        {
            try
            {
                System.Resources.ResourceManager resManager;
                // The resource base name depends on the selected language, and resources are
                // looked up in the assembly that holds frmParent.
                string resFileName = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                resManager = new System.Resources.ResourceManager(resFileName, typeof(frmParent).Assembly);
                this.syncGrdDataset[0, 2].Text = "Source MAC Address";
                this.syncGrdDataset[0, 3].Text = resManager.GetString("IED_Name");
                this.syncGrdDataset[0, 4].Text = resManager.GetString("LD_Name");
                this.syncGrdDataset[0, 5].Text = resManager.GetString("GOOSE_Ctrl_block_ref");
                this.syncGrdDataset[0, 6].Text = resManager.GetString("Dataset_name");
                this.syncGrdDataset[0, 7].Text = resManager.GetString("GOOSE_Application_ID");
                // The VLAN header has two sub-cells with the second index 1: ID under column 8 and
                // Priority under column 9.
                this.syncGrdDataset[0, 8].Text = resManager.GetString("_VLAN");
                this.syncGrdDataset[1, 8].Text = resManager.GetString("_ID");
                this.syncGrdDataset[1, 9].Text = resManager.GetString("_Priority");
                this.syncGrdDataset[0, 10].Text = resManager.GetString("Simulate_Mode");
                this.syncGrdDataset[0, 11].Text = resManager.GetString("Show_Live_Data");
                this.syncGrdDataset[0, 12].Text = resManager.GetString("Enable_PC_Simulation");
                this.syncGrdDataset[0, 13].Text = resManager.GetString("Select_all_GN");
                this.syncGrdDataset[0, 14].Text = resManager.GetString("Select_all_GP");
                this.syncGrdDataset[0, 15].Text = resManager.GetString("Quality_Value");
                this.syncGrdDataset[0, 16].Text = "Delete";
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reloads every localized text used by this form: control captions, column headers,
        /// message strings kept in fields, and shared strings stored in GStaticVars for other code.
        /// LoadLocalConfig, for example, builds its error summary from
        /// GStaticVars.sIEDLoadingErrorMessage1 to 3. It then relocalizes the capability helper and
        /// the grid header, and repaints. A failure is written to the application log under
        /// "Substation window-Set culture", so any texts set before the failing line keep their new
        /// values.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                System.Resources.ResourceManager resManager;
                string resFileName = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                resManager = new System.Resources.ResourceManager(resFileName, typeof(frmParent).Assembly);

                label8.Text = resManager.GetString("Label1");
                label2.Text = resManager.GetString("MsgDetls");

                // The merged column label always starts with the literal "I/O", whatever the
                // language.
                tlstvDataItems.MergeColumns[0].Text = "I/O" + resManager.GetString("usageHead");
                tlstvDataItems.Columns[0].HeaderText = resManager.GetString("StructureHead");
                tlstvDataItems.Columns[1].HeaderText = resManager.GetString("String11");
                tlstvDataItems.Columns[2].HeaderText = resManager.GetString("String509") + " " + resManager.GetString("String21");
                tlstvDataItems.Columns[3].HeaderText = resManager.GetString("String9");
                tlstvDataItems.Columns[4].HeaderText = resManager.GetString("String8");
                // GN and GP headers are literals; the columns after them (6 and 8) both use the
                // "String510" text.
                tlstvDataItems.Columns[5].HeaderText = "GN";
                tlstvDataItems.Columns[6].HeaderText = resManager.GetString("String510");
                tlstvDataItems.Columns[7].HeaderText = "GP";
                tlstvDataItems.Columns[8].HeaderText = resManager.GetString("String510");
                tlstvDataItems.Columns[9].HeaderText = resManager.GetString("String5");

                sAddIEDDatasetTlTip = resManager.GetString("AddDatasetTooltip");
                sViewIEDDatasetTlTip = resManager.GetString("String503");
                sGetIEDTlTip = resManager.GetString("String501");
                sConfigRptTlTip = resManager.GetString("String504");
                sAddItemTlTip = resManager.GetString("adddstasetitemtooltip");
                sIEDCapTlTip = resManager.GetString("String49");
                sIEDMsg = resManager.GetString("String500");
                sViewMsg = resManager.GetString("String502");
                sDeleteItemMSg1 = resManager.GetString("DeleteItemMsg1");

                DatItemClear = resManager.GetString("String35");
                DatItemDelete = resManager.GetString("DatItemDelete");
                sRepeatMsg = resManager.GetString("MsgRepeat");
                GStaticVars.F6Instrument = resManager.GetString("String310");
                sDeleteItemMSg3 = resManager.GetString("DeleteItemMsg3");
                sDeleteItemMSg2 = resManager.GetString("DeleteItemMsg2");
                sDeleteItemMSg1 = resManager.GetString("DeleteItemMsg1");
                strPlzSelectDataSet = resManager.GetString("String30");
                sRepeatIEDMsg = resManager.GetString("String511");

                newIEDToolStripMenuItem.Text = resManager.GetString("String47");
                newDatasetToolStripMenuItem.Text = resManager.GetString("String48");
                addIEDToolStripMenuItem.Text = resManager.GetString("AddIED");
                configureReportToolStripMenuItem.Text = resManager.GetString("ConfigRpt");
                getCapabilityToolStripMenuItem.Text = resManager.GetString("GetCapblty");
                sREadingNewIED = resManager.GetString("Status1");
                sManudispStatus = resManager.GetString("Status2");
                sChangeTypeMsg = resManager.GetString("String45") + " \n" + resManager.GetString("String46");
                sCompareIEDMsg = resManager.GetString("ComareMsg");
                ckbAddAllLDs.Text = resManager.GetString("DisplayAllLDMsg");
                btnViewDetail.Text = resManager.GetString("btnViewDetail");
                btnCopareIED.Text = resManager.GetString("btnCopareIED");
                btnCapabilityReq.Text = resManager.GetString("btnCapabilityReq");
                btnSimulate.Text = resManager.GetString("btnSimulate");

                // These static strings are shared with other forms, so switching language here
                // also changes their messages.
                GStaticVars.sIEDLoadingErrorMessage1 = resManager.GetString("IEDErrMsg1");
                GStaticVars.sIEDLoadingErrorMessage2 = resManager.GetString("IEDErrMsg2");
                GStaticVars.sIEDLoadingErrorMessage3 = resManager.GetString("IEDErrMsg3");
                GStaticVars.sExpandAll = resManager.GetString("String50");
                GStaticVars.sCollapseAll = resManager.GetString("String51");

                GStaticVars.sIEDmsg1 = resManager.GetString("IEDmsg1");
                GStaticVars.sIEDMsg2 = resManager.GetString("IEDMsg2");
                GStaticVars.sIEDMsg3 = resManager.GetString("IEDMsg3");
                GStaticVars.sLDMsg1 = resManager.GetString("LDMsg1");
                GStaticVars.sLDMsg2 = resManager.GetString("LDMsg2");
                GStaticVars.sDtstMsg1 = resManager.GetString("DtstMsg1");
                GStaticVars.sDtstMsg2 = resManager.GetString("DtstMsg2");
                GStaticVars.sDtstMismatchMsg1 = resManager.GetString("DtstMismatchMsg1");
                GStaticVars.sDtstMismatchMsg2 = resManager.GetString("DtstMismatchMsg2");
                GStaticVars.sDtstMismatchMsg3 = resManager.GetString("DtstMismatchMsg3");
                GStaticVars.sDtstMismatchMsg4 = resManager.GetString("DtstMismatchMsg4");
                GStaticVars.sDtstMac = resManager.GetString("DtstMac");
                GStaticVars.sDtstMultpler = resManager.GetString("DtstMultpler");
                GStaticVars.sDtstMaxTime = resManager.GetString("DtstMaxTime");
                GStaticVars.sDtstMinTime = resManager.GetString("DtstMinTime");
                GStaticVars.sItmCntMismatchMsg1 = resManager.GetString("ItmCntMismatchMsg1");
                GStaticVars.sItmCntMismatchMsg2 = resManager.GetString("ItmCntMismatchMsg2");
                GStaticVars.sItmCntMismatchMsg3 = resManager.GetString("ItmCntMismatchMsg3");
                GStaticVars.sItmCntMismatchMsg4 = resManager.GetString("ItmCntMismatchMsg4");
                GStaticVars.sTypeMismatchMsg1 = resManager.GetString("TypeMismatchMsg1");
                GStaticVars.sTypeMismatchMsg3 = resManager.GetString("TypeMismatchMsg3");
                GStaticVars.sTypeMismatchMsg2 = resManager.GetString("TypeMismatchMsg2");
                GStaticVars.sTypeMismatchMsg4 = resManager.GetString("TypeMismatchMsg4");
                GStaticVars.sTypeMismatchMsg5 = resManager.GetString("TypeMismatchMsg5");
                GStaticVars.sCountMismatchMsg2 = resManager.GetString("CountMismatchMsg2");
                sDeleteItemMsg = resManager.GetString("deleteItemMsg");

                // The capability helper may not exist yet, for example before the first load, so
                // it is relocalized only when present.
                if (m_GlobalVars.m_IEDCapabilityHlpr != null)
                    m_GlobalVars.m_IEDCapabilityHlpr.SetCultureInfo();
                // Header cells use the same resource file and are refreshed last, so the grid
                // matches the newly loaded strings.
                setSyncGridHeader();
                this.Refresh();
            }
            catch (System.Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Set culture", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Entry point for loading a file. It clears the static repeated-IED list and new-message
        /// counter that DisplayIEDLoadedStatusMessage reports later, and disables the file-browse
        /// grids on the grandparent frmParent. If ParentForm.ParentForm is not a frmParent, the
        /// cast throws, the error is logged, and LoadLocalConfig is not called.
        /// </summary>
        public void LoadFile(string FileName, string IPAddress, System.ComponentModel.BackgroundWorker BgWrkrIEDCapability, frmLoadFileStatus FileStatusWindow, bool hasConfig, List<string> iedLst)
        {
            try
            {
                frmGOOSEEditorMain.sRepeatedIEDs = "";
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                ((frmParent)this.ParentForm.ParentForm).EnableFileBrowseGrids = false;
                // Stays false until DisplayIEDLoadedStatusMessage sets it to true at the end of a
                // load.
                bBgWrkrCompleted = false;
                LoadLocalConfig(FileName, BgWrkrIEDCapability, FileStatusWindow, hasConfig, iedLst);
            }
            catch (System.Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Load file", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Parses the SCL file and loads every selected IED it describes, reporting progress
        /// through BgWrkrIEDCapability. ReportProgress needs the worker's WorkerReportsProgress to
        /// be set. Any exception ends the whole load at the outer catch and is logged under
        /// "Substation window-Load local config". When that happens, DisplayIEDLoadedStatusMessage
        /// is not reached and the helper keeps its worker reference.
        /// </summary>
        public void LoadLocalConfig(string FileName, System.ComponentModel.BackgroundWorker BgWrkrIEDCapability, frmLoadFileStatus FileStatusWindow, bool iedHasConfig, List<string> iedSelectedLst)
        {
            try
            {
                string strIPAddress = "";
                string sFileName = FileName;

                // This changes the current directory of the whole process to the user's Documents
                // folder before loading, so a relative FileName resolves there.
                System.Environment.CurrentDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                System.Xml.XmlDocument myXmlDocument = new System.Xml.XmlDocument();
                // With no resolver, external DTDs or entities named by the document are not
                // fetched.
                myXmlDocument.XmlResolver = null;

                // A missing file or malformed XML throws here and goes straight to the outer
                // catch.
                myXmlDocument.Load(sFileName);

                // local-name() tests let the query match SCL elements whether or not they are in a
                // namespace or use a prefix.
                string strToBeRetrieved = "/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP']";
                System.Xml.XmlNodeList IEDnodes = myXmlDocument.SelectNodes(strToBeRetrieved);
                //Retreiving for each IED 
                IED localRefIED = null;
                // The helper uses this worker for the length of the load; it is set back to null
                // at the end of the normal path.
                m_GlobalVars.m_IEDCapabilityHlpr.m_bgWrkr = BgWrkrIEDCapability;
                bool bIsWaitForResponse = false;
                bool bIsDuplicate = false;
                System.Xml.XmlNode nodeRetrieved = null;

                // Collects every child of each GOOSE element except Address, across all connected
                // access points. It is passed unchanged to each capability request.
                System.Xml.XmlNodeList gooseNodes = myXmlDocument.SelectNodes(strToBeRetrieved + "/*[local-name()='GSE']/*[local-name()!='Address']");
                // iIEDsCount counts every distinct pair, selected or not. The two counters are
                // compared after the loop to decide whether the other forms are refreshed.
                bool bHasError = false;
                int iIEDsSuccessfulCount = 0, iIEDsCount = 0;
                sIEDLoadingErrorMessage = "";
                // The error log restarts for each file with a header naming it; IEDs whose load
                // reports an error append their own sections below.
                if (strbldrIEDLoadErrLog.Length > 0)
                {
                    strbldrIEDLoadErrLog.Remove(0, strbldrIEDLoadErrLog.Length);
                }
                strbldrIEDLoadErrLog.Append("\t\tLoaded file: " + FileName + Environment.NewLine + "----------------------------------------------------" + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                List<string> strLst = new List<string>();
                List<ConnectedAP> lstConnectedAps = new List<ConnectedAP>();
                bool hasConnAP = false;
                // Fallback when the file has no ConnectedAP: each named IED with at least one
                // AccessPoint gives a pair using its first AccessPoint's name. An IED element
                // without a name attribute throws and aborts the load.
                if (IEDnodes.Count == 0)
                {
                    hasConnAP = false;
                    string iedName = string.Empty, ipAddress = string.Empty;
                    strToBeRetrieved = "/*[local-name()='SCL']/*[local-name()='IED']";
                    IEDnodes = myXmlDocument.SelectNodes(strToBeRetrieved);
                    for (int i = 0; i < IEDnodes.Count; i++)
                    {
                        //find IED configuration needs to be loaded i.e from substaion configuration
                        iedName = IEDnodes.Item(i).Attributes["name"].Value;
                        System.Xml.XmlNodeList serverAP = myXmlDocument.SelectNodes(strToBeRetrieved + "[@name='" + iedName + "'] /*[local-name()='AccessPoint']");
                        if (serverAP.Count > 0 && !string.IsNullOrEmpty(iedName))
                        {
                            ipAddress = serverAP.Item(0).Attributes["name"].Value;
                            ConnectedAP conAP = new ConnectedAP();
                            conAP.iedName = iedName;
                            conAP.apName = ipAddress;
                            bool found = false;
                            // Keeps the list distinct by exact (apName, iedName), in first-seen
                            // order. For example, two entries for IED1/AP1 give one pair.
                            foreach (ConnectedAP ap in lstConnectedAps)
                            {
                                if (ap.apName == conAP.apName && ap.iedName == conAP.iedName)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                                lstConnectedAps.Add(conAP);
                        }
                    }
                }
                else
                {
                    // Primary path: pairs come from the iedName and apName attributes of each
                    // ConnectedAP. If either attribute is absent, the load throws; an empty
                    // iedName skips that entry.
                    hasConnAP = true;
                    for (int i = 0; i < IEDnodes.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(IEDnodes.Item(i).Attributes["iedName"].Value))
                        {
                            ConnectedAP conAP = new ConnectedAP();
                            conAP.iedName = IEDnodes.Item(i).Attributes["iedName"].Value;
                            conAP.apName = IEDnodes.Item(i).Attributes["apName"].Value;
                            bool found = false;

                            foreach (ConnectedAP ap in lstConnectedAps)
                            {
                                if (ap.apName == conAP.apName && ap.iedName == conAP.iedName)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                                lstConnectedAps.Add(conAP);
                        }
                    }
                }
                int iCount = 0;
                foreach (ConnectedAP conIED in lstConnectedAps)
                {
                    // Counted before the selection filter. For example, 3 pairs with 2 selected
                    // still give iIEDsCount = 3.
                    iIEDsCount++;
                    // The filter matches on IED name only, so every access point of a selected IED
                    // is processed.
                    if (!iedSelectedLst.Contains(conIED.iedName))
                        continue;
                    // With Communication data, the IP comes from the access point's
                    // Address/P[type='IP']. If that element is absent, strIPAddress is "".
                    if (hasConnAP)
                    {
                        // The query uses only iedName, and SelectSingleNode returns the first
                        // match. An IED with several ConnectedAPs therefore gets the IP of the
                        // first one in the document for each of its access points.
                        nodeRetrieved = myXmlDocument.SelectSingleNode(strToBeRetrieved + "[@iedName='" + conIED.iedName.ToString() + "'] /*[local-name()='Address']/*[local-name()='P'][@type='IP']");
                        if (nodeRetrieved != null)
                            strIPAddress = nodeRetrieved.InnerText;
                        else
                            strIPAddress = "";
                    }
                    else
                    {
                        // Without a Communication section there is no address data, so the
                        // loopback address is used.
                        strIPAddress = "127.0.0.1";
                    }
                    bIsDuplicate = false;

                    // The status text travels through the static
                    // GStaticVars.sStatusBarDisplayText; ReportProgress(1) only signals that it
                    // changed.
                    GStaticVars.sStatusBarDisplayText = sREadingNewIED + ": " + conIED.iedName.ToString();
                    BgWrkrIEDCapability.ReportProgress(1);
                    System.Threading.Thread.Sleep(1);

                    //Check if a duplicate element is there based on ied name and access point name
                    foreach (IED iedObj in m_GlobalVars.IEDColl)
                    {
                        // Name and access point are concatenated and compared ignoring case
                        // against IEDs already in IEDColl. For example, "IED1"+"AP1" matches a
                        // loaded "ied1"+"ap1". Each match is added to the repeated list shown in
                        // the final message.
                        if ((iedObj.Name + iedObj.AccessPointName).Equals(conIED.iedName + conIED.apName, StringComparison.OrdinalIgnoreCase))
                        {
                            frmGOOSEEditorMain.sRepeatedIEDs = frmGOOSEEditorMain.sRepeatedIEDs + iedObj.Name + ". \n";
                            bIsDuplicate = true;
                            break;
                        }
                    }
                    if (!bIsDuplicate)
                    {
                        // Names of 64 or more characters are rejected with a message box instead
                        // of a capability request.
                        if (conIED.iedName.ToString().Length < 64)
                        {                       
                            //Get the IED capability for each IED.                           
                            nodeRetrieved = myXmlDocument.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + conIED.iedName.ToString() + "'] " +
                                "/*[local-name()='AccessPoint'][@name='" + conIED.apName.ToString() + "']/*[local-name()='Server']/*[local-name()='LDevice']");
                            // Skips pairs whose access point has no Server/LDevice, and pairs
                            // already loaded earlier in this call. These skips happen before the
                            // error check, so they add nothing to the error log or the list view.
                            if (nodeRetrieved == null || strLst.Contains(conIED.iedName + conIED.apName))
                                continue;
                            // This is a blocking capability request. localRefIED is cleared when
                            // a device is skipped by the length check.
                            localRefIED = m_GlobalVars.m_IEDCapabilityHlpr.GetIEDCapability(FileName, conIED.iedName.ToString(), conIED.iedName.ToString(), conIED.apName.ToString(), strIPAddress, bIsWaitForResponse, true, bLoadGoose, false, gooseNodes);
                            if (localRefIED != null)
                                strLst.Add(conIED.iedName + conIED.apName);
                        }
                        else
                        {
                            localRefIED = null;
                            string strInvalidIEDMsg = "Invalid IED Name. Maximum length of IED name exceeded.";
                            try
                            {
                                // The localized text comes from "Message_Labels"; if that lookup
                                // throws, the English text set above is kept.
                                string resFileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(resFileName, typeof(frmParent).Assembly);
                                strInvalidIEDMsg = resManager.GetString("frmSubstationMethodsString1");
                            }
                            catch (Exception) { }
                            MessageBox.Show(strInvalidIEDMsg);
                        }

                        // The helper's error flag is read after each non-duplicate pair that
                        // reaches this point. Each time it is set, a section with that IED's last
                        // log details is added, and bHasError stays true for the rest of the load.
                        if (m_GlobalVars.m_IEDCapabilityHlpr.m_HasError)
                        {
                            bHasError = m_GlobalVars.m_IEDCapabilityHlpr.m_HasError;
                            iIEDsSuccessfulCount++;
                            strbldrIEDLoadErrLog.Append(Environment.NewLine + Environment.NewLine + "IED: " + conIED.iedName.ToString() + Environment.NewLine + "----------------------------" + Environment.NewLine + m_GlobalVars.GetLastIEDLogDetails() + Environment.NewLine);
                        }

                        // The connection details from the SCL are applied to the returned IED
                        // before it joins IEDColl; the MAC address always starts as the global
                        // default.
                        if (localRefIED != null)
                        {
                            localRefIED.HasConfiguration = iedHasConfig;
                            localRefIED.IPAddress = strIPAddress;
                            localRefIED.AccessPointName = conIED.apName;
                            localRefIED.MACAddress = m_GlobalVars.DefaultMACAddress;
                            m_GlobalVars.IEDColl.AddIED(localRefIED);
                        }

                        // A list view entry is added for each pair reaching here, even when no IED
                        // object was returned.
                        AddDatasetInListView(BgWrkrIEDCapability, ckbAddAllLDs.Checked, "SCLFile", conIED.apName, conIED.iedName, "");

                        // Only when the caller marked the file as having configuration: a clone,
                        // not localRefIED itself, goes into the 61850 client collection. The
                        // client copy found by getIED is then shown on the parent and Comtrade
                        // forms. getIED returns the first name/access-point match, so an entry
                        // added earlier with the same pair would be the one shown.
                        if (localRefIED != null && localRefIED.HasConfiguration == true)
                        {
                            //Add IED in to 61850 Client collection class
                            IED i = (IED)localRefIED.Clone();
                            m_GlobalVars._61850ClientIEDColl.AddIED(i);
                            m_GlobalVars.AddReportBlockToCollection(i);
                            IED iedObj = getIED(localRefIED.Name, localRefIED.AccessPointName);
                            ((frmParent)this.ParentForm.ParentForm).fillIEDDetails(iedObj, false);
                            ((frmMainComtrade)((Control)((frmParent)this.ParentForm.ParentForm).tbgComtrade).Controls[0] as frmMainComtrade).FillIEDDetails(iedObj);
                        }
                        iCount++;
                    }
                }
                // With no pairs at all, both counters are 0, so a file without IEDs still
                // refreshes the list view and the other configuration forms.
                if (iIEDsSuccessfulCount == iIEDsCount)
                {
                    //Create SCL object and set Configuration
                    SCLParser parser = new SCLParser(m_GlobalVars);
                    // The refresh goes through the static
                    // frmParent.m_frmGOOSEConfig._FrmSubstation instance, with no worker and empty
                    // filters.
                    frmParent.m_frmGOOSEConfig._FrmSubstation.AddDatasetInListView(null, frmParent.m_frmGOOSEConfig._FrmSubstation.ckbAddAllLDs.Checked, "", "", "", "");
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GNConfigModified = true;
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GPConfigModified = true;
                    frmParent.m_frmGOOSEConfig._FrmInputConfig.FillConfiguredItems();
                    frmParent.m_frmGOOSEConfig._FrmOutputConfig.FillConfiguredItems();
                    frmParent.m_frmGOOSEConfig._FrmNote.SetNotes(m_GlobalVars.sNoteContent);
                    frmParent.m_frmGOOSEConfig.SelectedTabIndex = 0;

                }
                // Builds the summary from the counters. For example, 2 and 5 give "<msg1> 2 <msg2>
                // 5 IEDs <msg3>". A non-empty summary sends DisplayIEDLoadedStatusMessage to the
                // dialog that also shows the log.
                if (bHasError)
                {
                    sIEDLoadingErrorMessage = GStaticVars.sIEDLoadingErrorMessage1 + " " + iIEDsSuccessfulCount + " " + GStaticVars.sIEDLoadingErrorMessage2 + " " + iIEDsCount + " IEDs " + GStaticVars.sIEDLoadingErrorMessage3;
                }

                // The loaded-file array grows by one slot per registered file. If it is null and
                // the file counts as a duplicate, a one-slot array is created but its slot stays
                // null.
                if (GStaticVars._sLoadedSCLFiles == null)
                {
                    GStaticVars._sLoadedSCLFiles = new string[1];
                }
                else
                {
                    // bIsDuplicate here holds the result for the last pair that passed the
                    // selection filter, or false if none did.
                    if (!bIsDuplicate)
                        System.Array.Resize(ref GStaticVars._sLoadedSCLFiles, GStaticVars._sLoadedSCLFiles.Length + 1);
                }

                // Status update before the simulators are started.
                GStaticVars.sStatusBarDisplayText = "Loading IED(s) to Simulator(s)";
                BgWrkrIEDCapability.ReportProgress(1);
                System.Threading.Thread.Sleep(1);

                // File registration, simulator start and the final status message all happen only
                // when bIsDuplicate is false.
                if (!bIsDuplicate)
                {
                    GStaticVars._sLoadedSCLFiles[GStaticVars._sLoadedSCLFiles.Length - 1] = FileName;
                    // When a 61850 server simulator is selected, it is loaded either into the
                    // embedded tab or into a separate window, depending on SelectPopOut. The
                    // tab-hide call receives true in the embedded case and false in the pop-out
                    // case.
                    if (((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).m_frmFileBrws.Selected61850Server)
                    {
                        if (!((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).m_frmFileBrws.SelectPopOut)
                        {
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).externalExeSimTabHide(true);
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).LoadNewSimulator();
                        }
                        else
                        {
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).externalExeSimTabHide(false);
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).LoadNewSimulatorWindow();
                        }
                    }

                    // Same choice for the SV simulator; the embedded case loads through the static
                    // frmParent.m_frmSVMain.
                    if (((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).m_frmFileBrws.SelectefSVSim)
                    {
                        if (!((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).m_frmFileBrws.SelectPopOut)
                        {
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).externalExeSVSimTabHide(true);
                            frmParent.m_frmSVMain.LoadNewSVC();
                        }
                        else
                        {
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).externalExeSVSimTabHide(false);
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).LoadNewSVWindow();
                        }
                    }

                    //Hide or SHow External EXE's based on the selection
                    if (((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).m_frmFileBrws.SelectPopOut)
                    {
                        // In pop-out mode the SV tab-hide call gets false only when both
                        // Selected61850SV and SelectefSVSim are set.
                        if (((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).m_frmFileBrws.Selected61850SV && ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).m_frmFileBrws.SelectefSVSim)
                        {
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).externalExeSVTabHide(false);
                        }
                        else
                        {
                            ((frmParent)((frmGOOSEEditorMain)this.ParentForm).ParentForm as frmParent).externalExeSVTabHide(true);
                        }
                    }

                    // Closes the status window and shows the result of the load.
                    DisplayIEDLoadedStatusMessage(FileStatusWindow, BgWrkrIEDCapability, sFileName);
                }

                myXmlDocument = null;
                // Detaches the worker that was given to the helper at the start of this load.
                m_GlobalVars.m_IEDCapabilityHlpr.m_bgWrkr = null;
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Load local config", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Linear search of the 61850 client collection by exact name and access point. It returns
        /// the first match, or null when nothing matches or the enumeration throws.
        /// </summary>
        private IED getIED(string iedName, string accessPoint)
        {
            IED ied = null;
            try
            {
                foreach (IED i in m_GlobalVars._61850ClientIEDColl)
                {
                    if (i.Name == iedName && i.AccessPointName == accessPoint)
                    {
                        ied = i;
                        break;
                    }
                }
            }
            catch { }
            return ied;
        }

        /// <summary>
        /// Ends a load: it sets the status window's DialogResult to OK and marks the worker as
        /// completed. It then builds one message from the repeated-IED list, the repeated-station
        /// list and the new-message count, and chooses between a plain information box and a dialog
        /// that includes the error log. It reads and resets the static fields of
        /// frmGOOSEEditorMain, so it must run after the load has filled them.
        /// </summary>
        public void DisplayIEDLoadedStatusMessage(frmLoadFileStatus loadFileWindow, System.ComponentModel.BackgroundWorker BgWrkrIEDCapability, string FileName)
        {
            try
            {
                if (loadFileWindow != null)
                    loadFileWindow.DialogResult = System.Windows.Forms.DialogResult.OK;
                bBgWrkrCompleted = true;
                string strMessageToShow = "";
                string strMessage = "";
                // When repeated IEDs exist, repeatingstations is cleared first, so repeated
                // stations are shown only when no IED was repeated. sRepeatedIEDs itself is
                // cleared by LoadFile, not here.
                if (frmGOOSEEditorMain.sRepeatedIEDs != "" && frmGOOSEEditorMain.sRepeatedIEDs.Length > 0)
                {
                    strMessage = sRepeatIEDMsg + ": \n\n" + frmGOOSEEditorMain.sRepeatedIEDs;
                    frmGOOSEEditorMain.repeatingstations = "";
                }
                if (frmGOOSEEditorMain.repeatingstations != "" && frmGOOSEEditorMain.repeatingstations.Length > 0)
                {
                    strMessage = strMessage + "\n\n" + sRepeatMsg + " : \n" + frmGOOSEEditorMain.repeatingstations;
                    frmGOOSEEditorMain.repeatingstations = "";
                }
                if (strMessage != "")
                {
                    strMessage = strMessage + "\n\n";
                }
                string strAppendMessage = "";
                // strMessageToShow is empty at this point, so this branch picks texts for the EN,
                // PG, SP and FR language codes; any other code gets the English text.
                if (strMessageToShow == "")
                {
                    if (GStaticVars.sSelectedLanguageVal == "EN")
                    {
                        strMessageToShow = "GOOSE message(s) added";
                        strAppendMessage = "Reading finished.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "PG")
                    {
                        strMessageToShow = "GOOSE message(s) adicionado";
                        strAppendMessage = "Leitura concluída.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "SP")
                    {
                        strMessageToShow = "GOOSE mensaje(s) añadido";
                        strAppendMessage = "Lectura terminado.";
                    }
                    else if (GStaticVars.sSelectedLanguageVal == "FR")
                    {
                        strMessageToShow = "GOOSE message(s) ajouté";
                        strAppendMessage = "La lecture terminée.";
                    }
                    else
                    {
                        strMessageToShow = "GOOSE message(s) added";
                        strAppendMessage = "Reading finished.";
                    }
                }

                m_GlobalVars.m_ParentForm.StatusBarText = strAppendMessage;
                // The count goes last. For example, repeat text plus iNewlyMessageCnt = 3 ends in
                // "3 GOOSE message(s) added." The counter is reset for the next load.
                strMessage = strMessage + frmGOOSEEditorMain.iNewlyMessageCnt.ToString() + " " + strMessageToShow + ".";
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                if (strMessage.Length != 0)
                {
                    // When there are load errors, the dialog also carries the detailed log. The
                    // status bar is cleared and the file-browse grids re-enabled before the
                    // early return.
                    if (sIEDLoadingErrorMessage.Length > 0)
                    {
                        // The dialog receives the message, the error summary and the full log
                        // builder; the status bar is cleared and the grids re-enabled only after
                        // it closes.
                        frmSCLMsgDialog frmdg = new frmSCLMsgDialog(strMessage + "\n---------------------------------------------\n" + sIEDLoadingErrorMessage, strbldrIEDLoadErrLog);
                        frmdg.BringToFront();
                        frmdg.TopMost = true;
                        frmdg.ShowDialog();
                        m_GlobalVars.m_ParentForm.StatusBarText = "";
                        m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;
                        return;
                    }
                    else
                        MessageBox.Show(strMessage, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                else if (sIEDLoadingErrorMessage.Length > 0)
                {
                    // OK opens the log viewer with the accumulated load log; this path returns
                    // without touching the status bar or the grids.
                    if (MessageBox.Show(strMessage + "\n---------------------------------------------\n" + sIEDLoadingErrorMessage, strMessageToShow, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
                    {
                        frmViewDomainConfigLog frmVDCLog = new frmViewDomainConfigLog(strbldrIEDLoadErrLog);
                        frmVDCLog.ShowDialog();
                    }
                    return;
                }
                // The plain information path clears the status bar and re-enables the
                // file-browse grids that LoadFile disabled.
                m_GlobalVars.m_ParentForm.StatusBarText = "";
                m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;
            }
            catch (System.Exception ex)
            {
                // Failures here go to LogUtils instead of the application log.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds one DO or DA to Dataset for the leaf named exactly LeafName. A leaf typed
        /// "RT_STR_START" becomes a DO whose members GetDODA fills from the leaves whose names
        /// contain LeafName followed by '$'. Any other non-empty type becomes a DA. An empty type,
        /// or no exact match, adds nothing. Every DO or DA created here takes the next value of the
        /// DADOIndex counter.
        /// </summary>
        private void GetLeafStruct(System.Collections.Generic.List<LEAF> LeafList, DataSet Dataset, string LeafName, string LDName)
        {
            try
            {
                System.Collections.ArrayList objGA = new System.Collections.ArrayList();
                // Deferred query: every later Count() or ElementAt() runs the filter over LeafList
                // again. Contains matches "LeafName$" anywhere in a leaf name, not only at its
                // start.
                IEnumerable<LEAF> childLeaves = LeafList.Cast<LEAF>().AsEnumerable<LEAF>().Where(Lf => Lf.LeafName.Contains(LeafName + "$") || Lf.LeafName == LeafName);
                DA.DataTypes DAType;
                string strLeafName = "";
                string strDAValue = "";
                DO objDO;
                DA objDA;
                LEAF objLeaf;
                if (childLeaves.Count() > 0)
                {
                    var Leafs = childLeaves.Cast<LEAF>().AsEnumerable<LEAF>().Where(Lf => Lf.LeafName == LeafName);
                    if (Leafs.Count() > 0)
                    {
                        if (Leafs.ElementAt(0).IEC61850_Type.Equals("RT_STR_START"))
                        {
                            // The DO name swaps '$' for '.', so "A$B$C" becomes "A.B.C".
                            strLeafName = LeafName;
                            if (LeafName.Contains("$"))
                                strLeafName = LeafName.Replace('$', '.');

                            objDO = new DO(strLeafName);
                            // Post-increment: the DO gets the current counter value, and the
                            // counter moves on for the next DO or DA.
                            objDO.DADOIndex = DADOIndex++;
                            // objGA is scratch space for GetDODA and is cleared as soon as the
                            // call returns.
                            GetDODA(ref objDO, LeafName, ref childLeaves, LDName, Dataset, objGA);
                            objGA.Clear();
                            objDO.SclLeaf = Leafs.ElementAt(0);
                            Dataset.AddDO(objDO);
                        }
                        else if (!Leafs.ElementAt(0).IEC61850_Type.Equals(""))
                        {
                            objLeaf = Leafs.ElementAt(0);
                            DAType = m_GlobalVars.GetDataType(Leafs.ElementAt(0).IEC61850_Type, "", LeafName, Leafs.ElementAt(0).SCADA_Type);
                            // The value is looked up with the leaf's own LDName, not the LDName
                            // parameter, which is only passed to GetDODA.
                            strDAValue = GStaticVars.GetSCLDetails(objLeaf.LDName, Leafs.ElementAt(0).LeafName);
                            if (LeafName.Contains("$"))
                            {
                                // A DA keeps only the last '$' segment, so "A$B$stVal" becomes
                                // "stVal".
                                LeafName = LeafName.Substring(LeafName.LastIndexOf('$') + 1);
                            }
                            // The enum name of DAType is passed as text and matched
                            // case-insensitively by GetDefaultValue.
                            objDA = new DA(LeafName, DAType, strDAValue, GetDefaultValue(DAType.ToString()), Dataset);
                            objDA.SclLeaf = objLeaf;
                            objDA.DADOIndex = DADOIndex++;
                            // The leaf records each DA built from it, so a leaf processed twice
                            // lists two DAs.
                            objLeaf._parentDAForRptItem.Add(objDA);
                            Dataset.AddDA(objDA);
                        }
                    }
                }
                objGA = null;
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Get leaf structure", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Maps a data type name, upper-cased first so "Boolean" and "BOOLEAN" match, to the
        /// initial value text of a new DA. Unknown names give "0" and "UNIT" gives an empty string.
        /// If anything throws, for example on a null DataType, the error is logged and the input
        /// itself is returned.
        /// </summary>
        private string GetDefaultValue(string DataType)
        {
            string retVal;
            try
            {
                string DefaultValue = string.Empty;
                switch (DataType.ToUpper())
                {
                    case "BOOLEAN":
                        DefaultValue = "0";
                        break;

                    case "QUALITY":
                        // The quality default is whatever FormattingBits.EncodeQualityBits makes
                        // of a 13-character string of zeros.
                        DefaultValue = FormattingBits.EncodeQualityBits("0000000000000");
                        break;

                    case "UTC":
                    case "UTCTIMESTAMP":
                    case "TIMESTAMP":
                        // Timestamps start at the current local time in "yyyy/MM/dd HH:mm:ss.fff"
                        // format, followed by the fixed suffix " 1F".
                        DefaultValue = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " 1F";
                        break;

                    case "BITSTRING":
                        DefaultValue = "00";
                        break;

                    case "INTEGER":
                    case "INT32":
                    case "ENUM":
                    case "CHECK":
                        DefaultValue = "0";
                        break;

                    case "INT8U":
                        DefaultValue = "0";
                        break;

                    case "OCTET64":
                        DefaultValue = "00";
                        break;

                    case "VISSTRING255":
                    case "VISSTRING64":
                        DefaultValue = "00";
                        break;

                    case "ANALOG":
                    case "FLOAT32":
                    case "FLO":
                        DefaultValue = "0.0";
                        break;

                    case "CODEDENUM":
                    case "CODED ENUM":
                        // Coded enums default to the text "1 (01)", the same text used for BITPAIR
                        // and DBPOS below.
                        DefaultValue = "1 (01)";
                        break;

                    case "ORIGINATOR":
                        DefaultValue = "0";
                        break;

                    case "VECTOR":
                        DefaultValue = "0";
                        break;

                    case "BITPAIR":
                    case "DBPOS":
                        DefaultValue = "1 (01)";
                        break;

                    // No assignment, so the empty string set at the start is returned.
                    case "UNIT":
                        break;

                    default:
                        DefaultValue = "0";
                        break;
                }
                retVal = DefaultValue;
            }
            catch (System.Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Get default value", ex.Message, AppLog.LogTypes.AppError);
                retVal = DataType;
            }
            return retVal;
        }

        #endregion "Methods"
    }
}
