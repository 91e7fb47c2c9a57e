/*
 * Loads IEDs from an SCL (XML) file into the shared global collections and fills this form with
 * them. It also sets the form's captions and the shared message strings from a language resource
 * file. LoadFile resets the per-load state and hands off to LoadLocalConfig. LoadLocalConfig
 * groups each IED's access points, skips IEDs not in the caller's list or already loaded, and asks
 * m_GlobalVars.m_IEDCapabilityHlpr to build an IED object for each access point. It then registers
 * the results and starts the selected simulators. Loading reports progress through the
 * BackgroundWorker it is given, and all form updates go through Invoke. m_GlobalVars must be set
 * before any method here runs, because every one of them uses it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro 
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        #region Members

        /// <summary>
        /// Backing field of GPConfigModified. LoadLocalConfig sets it to true when every IED it
        /// counts fails or the file has none, through the form reached at
        /// frmParent.m_frmGOOSEConfig._FrmSubstation.
        /// </summary>
        private bool m_bGPConfigModified;

        /// <summary>
        /// Backing field of GNConfigModified. It is set in the same place and under the same
        /// condition as the GP flag above.
        /// </summary>
        private bool m_bGNConfigModified;

        int _iSubstationSelectedRow;

        /// <summary>
        /// Passed unchanged to GetIEDCapability for every access point that LoadLocalConfig loads.
        /// </summary>
        public bool bLoadGoose = false;

        public string strFilePath;

        public frmInputConfig _frmInputConf;
        public frmOutputConfig _frmOutputConf;

        #endregion

        #region Properties
        /// <summary>
        /// Shared application state: IED collections, access point list, capability helper and
        /// logs. SetCultureInfo and LoadLocalConfig dereference it without a null check, so it must
        /// be assigned first.
        /// </summary>
        public GlobalVariables m_GlobalVars;
        /// <summary>
        /// LoadFile clears this before each load.
        /// </summary>
        private bool bBgWrkrCompleted = false;
        private XMLDO refXMLDO;
        private bool xmlItemFound = false;

        private int DADOIndex;
        private static readonly object disCoverobj = new object();
        public bool GNConfigModified
        {
            get { return m_bGNConfigModified; }
            set { m_bGNConfigModified = value; }
        }

        public bool GPConfigModified
        {
            get { return m_bGPConfigModified; }
            set { m_bGPConfigModified = value; }
        }

        /// <summary>
        /// True as soon as the grid reports at least one row. The cell contents are not checked.
        /// </summary>
        public bool DatasetVailable
        {
            get
            {
                if (syncGrdDataset.RowCount == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// Loads localized texts for the grid header rows. The VLAN ID and Priority captions go in
        /// row 1, under the VLAN caption in row 0. The address columns, GOOSE Type and Delete keep
        /// their fixed English text.
        /// </summary>
        public void setSyncGridHeader()
        {
            try
            {
                // The resource base name comes from GStaticVars for the "frmGOOSEConf" set. The
                // manifest resources are looked up in the assembly that contains frmParent.
                string fileLocn = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(fileLocn, typeof(frmParent).Assembly);

                this.syncGrdDataset[0, this.macroGOOSE_Type].Text = "GOOSE Type";
                this.syncGrdDataset[0, this.macroSource_MAC_Address].Text = "Source MAC Address";
                this.syncGrdDataset[0, this.macroDestin_MAC_Address].Text = "Destination MAC Address";
                this.syncGrdDataset[0, this.macroSource_IP_Address].Text = "Source IP Address";
                this.syncGrdDataset[0, this.macroMulticast_Group_Address].Text = "Destination IP Address";
                // GetString returns null for a missing key, which leaves that header cell with no
                // text instead of throwing.
                this.syncGrdDataset[0, this.macro_IED_Name].Text = rm.GetString("IED_Name");
                this.syncGrdDataset[0, this.macroLD_Name].Text = rm.GetString("LD_Name");
                this.syncGrdDataset[0, this.macroGOOSE_Ctrl_block_ref].Text = rm.GetString("GOOSE_Ctrl_block_ref");
                this.syncGrdDataset[0, this.macroDataset_name].Text = rm.GetString("Dataset_name");
                this.syncGrdDataset[0, this.macroGOOSE_Application_ID].Text = rm.GetString("GOOSE_Application_ID");
                this.syncGrdDataset[0, this.macro_VLAN].Text = rm.GetString("_VLAN");
                this.syncGrdDataset[1, this.macroVLAN_ID].Text = rm.GetString("_ID");
                this.syncGrdDataset[1, this.macroVLAN_Priority].Text = rm.GetString("_Priority");
                this.syncGrdDataset[0, this.macroSimulate_Mode].Text = rm.GetString("Simulate_Mode");
                this.syncGrdDataset[0, this.macroShow_Live_Data].Text = rm.GetString("Show_Live_Data");
                this.syncGrdDataset[0, this.macroEnable_PC_Simulation].Text = rm.GetString("Enable_PC_Simulation");
                this.syncGrdDataset[0, this.macroSelect_all_GN].Text = rm.GetString("Select_all_GN");
                this.syncGrdDataset[0, this.macroSelect_all_GP].Text = rm.GetString("Select_all_GP");
                this.syncGrdDataset[0, this.macroQuality_Value].Text = rm.GetString("Quality_Value");
                this.syncGrdDataset[0, this.macroDelete].Text = "Delete";
            }
            catch (Exception Ex)
            {
                // A failure here, such as a missing resource set, is only logged. Captions already
                // written before the failure stay in place.
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets the form's captions, tooltips, menu texts and many GStaticVars message strings from
        /// the "frmGOOSEConf" resources. LoadLocalConfig builds its error summary from
        /// GStaticVars.sIEDLoadingErrorMessage1-3, which are set here. If this has not run, those
        /// parts are null and concatenate as empty text.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                string fileLocn = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(fileLocn, typeof(frmParent).Assembly);

                label8.Text = rm.GetString("Label1");
                label2.Text = rm.GetString("MsgDetls");

                // Traget Substation Tree List Header
                this.tlstvDataItems.MergeColumns[0].Text = "I/O" + rm.GetString("usageHead");
                // The tree list has at least ten columns, addressed by fixed index 0-9. GN and GP
                // keep fixed headers, and columns 6 and 8 share the String510 caption.
                this.tlstvDataItems.Columns[0].HeaderText = rm.GetString("StructureHead");
                this.tlstvDataItems.Columns[1].HeaderText = rm.GetString("String11");
                this.tlstvDataItems.Columns[2].HeaderText = rm.GetString("String509") + " " + rm.GetString("String21");
                this.tlstvDataItems.Columns[3].HeaderText = rm.GetString("String9");
                this.tlstvDataItems.Columns[4].HeaderText = rm.GetString("String8");
                this.tlstvDataItems.Columns[5].HeaderText = "GN";
                this.tlstvDataItems.Columns[6].HeaderText = rm.GetString("String510");
                this.tlstvDataItems.Columns[7].HeaderText = "GP";
                this.tlstvDataItems.Columns[8].HeaderText = rm.GetString("String510");
                this.tlstvDataItems.Columns[9].HeaderText = rm.GetString("String5");

                // These fields keep the localized tooltip and message texts so they can be shown
                // later without reading the resource file again.
                sAddIEDDatasetTlTip = rm.GetString("AddDatasetTooltip");
                sViewIEDDatasetTlTip = rm.GetString("String503");
                sGetIEDTlTip = rm.GetString("String501");
                sConfigRptTlTip = rm.GetString("String504");
                sAddItemTlTip = rm.GetString("adddstasetitemtooltip");
                sIEDCapTlTip = rm.GetString("String49");
                sIEDMsg = rm.GetString("String500");
                sViewMsg = rm.GetString("String502");
                sDeleteItemMSg1 = rm.GetString("DeleteItemMsg1");
                DatItemClear = rm.GetString("String35");
                DatItemDelete = rm.GetString("DatItemDelete");
                sRepeatMsg = rm.GetString("MsgRepeat");
                GStaticVars.F6Instrument = rm.GetString("String310");
                sDeleteItemMSg3 = rm.GetString("DeleteItemMsg3");
                sDeleteItemMSg2 = rm.GetString("DeleteItemMsg2");
                sDeleteItemMSg1 = rm.GetString("DeleteItemMsg1");
                strPlzSelectDataSet = rm.GetString("String30");
                sRepeatIEDMsg = rm.GetString("String511");
                newIEDToolStripMenuItem.Text = rm.GetString("String47");
                newDatasetToolStripMenuItem.Text = rm.GetString("String48");
                addIEDToolStripMenuItem.Text = rm.GetString("AddIED");
                configureReportToolStripMenuItem.Text = rm.GetString("ConfigRpt");
                getCapabilityToolStripMenuItem.Text = rm.GetString("GetCapblty");
                sREadingNewIED = rm.GetString("Status1");
                sManudispStatus = rm.GetString("Status2");
                // Two resource strings are joined with a line break to form one two-line message.
                sChangeTypeMsg = rm.GetString("String45") + " \n" + rm.GetString("String46");
                sCompareIEDMsg = rm.GetString("ComareMsg");

                ckbAddAllLDs.Text = rm.GetString("DisplayAllLDMsg");
                btnViewDetail.Text = rm.GetString("btnViewDetail");
                btnCopareIED.Text = rm.GetString("btnCopareIED");
                btnCapabilityReq.Text = rm.GetString("btnCapabilityReq");
                btnSimulate.Text = rm.GetString("btnSimulate");
                GStaticVars.sIEDLoadingErrorMessage1 = rm.GetString("IEDErrMsg1");
                GStaticVars.sIEDLoadingErrorMessage2 = rm.GetString("IEDErrMsg2");
                GStaticVars.sIEDLoadingErrorMessage3 = rm.GetString("IEDErrMsg3");
                GStaticVars.sExpandAll = rm.GetString("String50");
                GStaticVars.sCollapseAll = rm.GetString("String51");
                GStaticVars.sIEDmsg1 = rm.GetString("IEDmsg1");
                GStaticVars.sIEDMsg2 = rm.GetString("IEDMsg2");
                GStaticVars.sIEDMsg3 = rm.GetString("IEDMsg3");
                GStaticVars.sLDMsg1 = rm.GetString("LDMsg1");
                GStaticVars.sLDMsg2 = rm.GetString("LDMsg2");
                GStaticVars.sDtstMsg1 = rm.GetString("DtstMsg1");
                GStaticVars.sDtstMsg2 = rm.GetString("DtstMsg2");
                GStaticVars.sDtstMismatchMsg1 = rm.GetString("DtstMismatchMsg1");
                GStaticVars.sDtstMismatchMsg2 = rm.GetString("DtstMismatchMsg2");
                GStaticVars.sDtstMismatchMsg3 = rm.GetString("DtstMismatchMsg3");
                GStaticVars.sDtstMismatchMsg4 = rm.GetString("DtstMismatchMsg4");
                GStaticVars.sDtstMac = rm.GetString("DtstMac");
                GStaticVars.sDtstMultpler = rm.GetString("DtstMultpler");
                GStaticVars.sDtstMaxTime = rm.GetString("DtstMaxTime");
                GStaticVars.sDtstMinTime = rm.GetString("DtstMinTime");
                GStaticVars.sItmCntMismatchMsg1 = rm.GetString("ItmCntMismatchMsg1");
                GStaticVars.sItmCntMismatchMsg2 = rm.GetString("ItmCntMismatchMsg2");
                GStaticVars.sItmCntMismatchMsg3 = rm.GetString("ItmCntMismatchMsg3");
                GStaticVars.sItmCntMismatchMsg4 = rm.GetString("ItmCntMismatchMsg4");
                GStaticVars.sTypeMismatchMsg1 = rm.GetString("TypeMismatchMsg1");
                GStaticVars.sTypeMismatchMsg3 = rm.GetString("TypeMismatchMsg3");
                GStaticVars.sTypeMismatchMsg2 = rm.GetString("TypeMismatchMsg2");
                GStaticVars.sTypeMismatchMsg4 = rm.GetString("TypeMismatchMsg4");
                GStaticVars.sTypeMismatchMsg5 = rm.GetString("TypeMismatchMsg5");
                GStaticVars.sCountMismatchMsg2 = rm.GetString("CountMismatchMsg2");
                sDeleteItemMsg=rm.GetString("deleteItemMsg");
                // The capability helper refreshes its own texts only if it has been created.
                // Otherwise it is skipped without error.
                if (m_GlobalVars.m_IEDCapabilityHlpr != null)
                {
                    m_GlobalVars.m_IEDCapabilityHlpr.SetCultureInfo();
                }
                // The grid headers are set last, from the same culture's resources, before the
                // form is repainted.
                setSyncGridHeader();
                
                this.Refresh();
            }
            catch (Exception exception)
            {
                // An exception stops the remaining assignments. Texts set before it keep the new
                // culture, and the rest keep their earlier values.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Set culture", exception.Message, AppLog.LogTypes.AppError);
            }
        }

        #endregion

        #region public methods
        /// <summary>
        /// Resets the static repeat summary and counter that LoadLocalConfig adds to, and disables
        /// file browsing on the grandparent frmParent. It then delegates the whole load. The
        /// hasConfig value reaches LoadLocalConfig as iedHasConfig, and iedLst as iedSelectedLst.
        /// </summary>
        public void LoadFile(string FileName, string IPAddress, BackgroundWorker BgWrkrIEDCapability,
            frmLoadFileStatus FileStatusWindow, bool hasConfig, List<string> iedLst)
        {
            try
            {
                // LoadLocalConfig appends names of already-loaded IEDs to this string, so it must
                // start empty for each file.
                frmGOOSEEditorMain.sRepeatedIEDs = "";
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;

                (this.ParentForm.ParentForm as frmParent).EnableFileBrowseGrids = false;
                // Cleared before loading starts.
                bBgWrkrCompleted = false;

                LoadLocalConfig(FileName, BgWrkrIEDCapability, FileStatusWindow, hasConfig, iedLst);
            }
            catch (Exception Ex)
            {
                // If the form is not hosted two levels deep, ParentForm.ParentForm yields null.
                // The resulting NullReferenceException is logged here before any loading begins.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Load file", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Reads the SCL file and builds one access-point group per IED name, either from
        /// Communication/SubNetwork/ConnectedAP elements or, when there are none, from
        /// IED/AccessPoint elements. It loads each selected, non-repeated IED's access points
        /// through the capability helper, then registers every built IED and fills the grid. Last,
        /// it records the file and starts the chosen simulators. It calls
        /// BgWrkrIEDCapability.ReportProgress and marshals form work with Invoke, so it expects to
        /// run on that worker's thread.
        /// </summary>
        public void LoadLocalConfig(string FileName, BackgroundWorker BgWrkrIEDCapability,
             frmLoadFileStatus FileStatusWindow, bool iedHasConfig, List<string> iedSelectedLst)
        {
            try
            {
                // With Communication data, an access point without an IP address element is
                // passed the empty string: stIP is reset for each access point.
                string stIP = "";

                // Sets the process-wide current directory to the user's Documents folder. A
                // relative FileName is therefore resolved against that folder.
                Environment.CurrentDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;
                // A missing file or malformed XML throws here. The outer catch then logs it and
                // nothing is loaded.
                doc.Load(FileName);


                // local-name() matches elements by name whatever their namespace prefix, so SCL
                // files with or without a default namespace both match.
                string strPath = "/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP']";
                XmlNodeList RootNodeCol = doc.SelectNodes(strPath);

                IED _Ied = null;
                // Gives the helper the worker for this load. It is cleared again after the
                // simulators are started.
                m_GlobalVars.m_IEDCapabilityHlpr.m_bgWrkr = BgWrkrIEDCapability; //  Make background worker instance available in the class

                bool bShowLive = false;
                bool bIEDRepeated = false;

                XmlNode IPAddNode = null;
                // Collects every child of each GOOSE element except Address. The list goes to the
                // capability helper for every IED in the file.
                XmlNodeList gooseIgnoreIdNodeCol = doc.SelectNodes((strPath + "/*[local-name()='GSE']/*[local-name()!='Address']"));
                // iErrorCount counts IEDs whose capability load reported an error. iIEDCount
                // counts every IED group in the file, including those not selected.
                bool hasError = false;
                int iErrorCount = 0;
                int iIEDCount = 0;
                sIEDLoadingErrorMessage = "";
                // The error log builder is emptied and given a header for this file, so it only
                // describes the current load.
                if (this.strbldrIEDLoadErrLog.Length > 0)
                    this.strbldrIEDLoadErrLog.Remove(0, strbldrIEDLoadErrLog.Length);
                this.strbldrIEDLoadErrLog.Append("\t\tLoaded file: " + FileName + Environment.NewLine + "----------------------------------------------------" + Environment.NewLine + Environment.NewLine + Environment.NewLine);

                // Keys are IED name and access point name joined with no separator, for example
                // "IED1" + "AP1" gives "IED1AP1". Each pair is loaded at most once per call.
                List<string> lstloadedIED = new List<string>();
                List<ConnectedAP> connectAPList = new List<ConnectedAP>();
                // True when the file has a Communication section. It controls where the IP
                // addresses come from further down.
                bool isIEDNode=false;
                // No ConnectedAP elements were found, so the IEDs and their AccessPoint children
                // are read directly under SCL.
                if (RootNodeCol.Count==0)
                {
                    isIEDNode = false;
                    string iedName = string.Empty;
                    strPath = "/*[local-name()='SCL']/*[local-name()='IED']";
                    RootNodeCol = doc.SelectNodes(strPath);
                    bool ifIedFound = false;
                    for (int i = 0; i < RootNodeCol.Count; i++)
                    {
                        iedName = RootNodeCol.Item(i).Attributes["name"].Value;
                        if (!string.IsNullOrEmpty(iedName))
                        {
                            ConnectedAP connectap= new ConnectedAP();
                            foreach (ConnectedAP cap in connectAPList)
                            {
                                if (cap.iedName == iedName)
                                {
                                    ifIedFound=true;
                                    connectap=cap;
                                    break;
                                }
                            }
                            if (ifIedFound)
                            {
                                XmlNodeList accessPointNodes = doc.SelectNodes((strPath + "[@name='" + iedName + "'] /*[local-name()='AccessPoint']"));
                                for (int j = 0; j < accessPointNodes.Count; j++)
                                {
                                    if (connectap.apName == null)
                                        connectap.apName = new List<string>();
                                    // Empty and already-listed access point names are skipped, so
                                    // each name appears once in the group.
                                    if (!string.IsNullOrEmpty(accessPointNodes.Item(j).Attributes["name"].Value) && !connectap.apName.Contains(accessPointNodes.Item(j).Attributes["name"].Value))
                                    {
                                        connectap.apName.Add(accessPointNodes.Item(j).Attributes["name"].Value);
                                    }

                                }
                            }
                            else
                            {
                                connectap.iedName = iedName;
                                XmlNodeList accessPointNodes = doc.SelectNodes((strPath + "[@name='" + iedName + "'] /*[local-name()='AccessPoint']"));
                                for (int x = 0; x < accessPointNodes.Count; x++)
                                {
                                    if (connectap.apName == null)
                                        connectap.apName = new List<string>();
                                    if (!string.IsNullOrEmpty(accessPointNodes.Item(x).Attributes["name"].Value) && !connectap.apName.Contains(accessPointNodes.Item(x).Attributes["name"].Value))
                                        connectap.apName.Add(accessPointNodes.Item(x).Attributes["name"].Value);
                                }
                                connectAPList.Add(connectap);
                            }
                        }
                    }
                }
                else
                {
                    // Each ConnectedAP element gives one (iedName, apName) pair, and pairs are
                    // grouped by iedName. For example, IED1/AP1, IED2/AP1 and IED1/AP2 give
                    // IED1:[AP1, AP2] and IED2:[AP1]. On this path apName is not deduplicated.
                    isIEDNode = true;
                    for (int i = 0; i < RootNodeCol.Count; i++)
                    {
                        // ConnectedAP elements with an empty iedName are ignored.
                        if (!string.IsNullOrEmpty(RootNodeCol.Item(i).Attributes["iedName"].Value))
                        {

                            ConnectedAP connectap = new ConnectedAP();
                            connectap.iedName = RootNodeCol.Item(i).Attributes["iedName"].Value;
                            bool ifIedFound = false;
                            foreach (ConnectedAP cap in connectAPList)
                            {
                                if (cap.iedName == connectap.iedName)
                                {
                                    ifIedFound = true;
                                    connectap = cap;
                                    break;
                                }
                            }
                            if (!ifIedFound)
                            {
                                if (connectap.apName == null)
                                    connectap.apName = new List<string>();
                                connectap.apName.Add(RootNodeCol.Item(i).Attributes["apName"].Value);
                                connectAPList.Add(connectap);
                            }
                            else
                            {
                                connectap.apName.Add(RootNodeCol.Item(i).Attributes["apName"].Value);
                                
                            }
                        }
                    }
                }

                // Built IEDs are collected first. The global collections and the grid are updated
                // only after every group has been processed.
                List<IED> lstIEDs = new List<IED>();
                foreach (ConnectedAP cap in connectAPList)
                {
                    // The count includes groups that are not selected. For example, a file with 5
                    // IEDs of which 1 is selected gives iIEDCount 5.
                    iIEDCount++;
                    // List.Contains is an exact, case-sensitive match against the caller's IED
                    // names.
                    if (iedSelectedLst.Contains(cap.iedName))
                    {
                        if (isIEDNode)
                        {
                            // cap.apName is a List<string>, so ToString() gives the type name and
                            // not an access point name. The per-access-point lookup below
                            // replaces the value this lookup gives stIP.
                            IPAddNode = doc.SelectSingleNode(strPath + "[@iedName='" + cap.iedName.ToString() +
                            "'] [@apName='" + cap.apName.ToString() + "']/*[local-name()='Address']/*[local-name()='P'][@type='IP']");

                            if (IPAddNode != null)
                                stIP = IPAddNode.InnerText;
                        }
                        else
                        {
                            // Without a Communication section there are no addresses to read, so
                            // every access point of the IED gets the loopback address. The
                            // per-access-point reset below applies only on the Communication path,
                            // so this value stays.
                            stIP = "127.0.0.1";
                        }
                        // This is reset for each selected IED, so after the loop it holds the
                        // result for the last selected IED only. The file-recording and simulator
                        // steps below test that value. For example, if the first IED is repeated
                        // and the second is not, the file is still recorded and the simulators are
                        // started.
                        bIEDRepeated = false;
                        // The status text is a shared static. ReportProgress(1) lets the worker's
                        // progress handler show it, and the one-millisecond sleep gives that
                        // handler a chance to run.
                        GStaticVars.sStatusBarDisplayText = sREadingNewIED + ": " + cap.iedName.ToString();
                        BgWrkrIEDCapability.ReportProgress(1);
                        System.Threading.Thread.Sleep(1);
                        foreach (IED _IED in m_GlobalVars.IEDColl)
                        {
                            // An IED counts as already loaded if any collection entry's Name +
                            // AccessPointName equals this IED's name plus one of its access
                            // points, ignoring case. One match skips every access point of this
                            // IED.
                            if (cap.apName.Exists(ap => (_IED.Name+_IED.AccessPointName).Equals(cap.iedName+ap,StringComparison.OrdinalIgnoreCase)))
                            {

                                frmGOOSEEditorMain.sRepeatedIEDs = frmGOOSEEditorMain.sRepeatedIEDs + _IED.Name + ". \n";
                                bIEDRepeated = true;
                                break;
                            }
                        }//END foreach (IED _IED in m_GlobalVars.IEDColl)
                        if (!bIEDRepeated)
                        {
                            // Names of 64 characters or more are rejected with a message, and none
                            // of their access points are loaded.
                            if (cap.iedName.ToString().Length < 64)
                            {
                                foreach (string ap in cap.apName)
                                {
                                    // On the Communication path each access point starts with no
                                    // IP. If its ConnectedAP has no IP element, it is loaded with
                                    // an empty address.
                                    if (isIEDNode)
                                        stIP = "";

                                    //AccessPoint with 'ServerAt' element is Gateway Access Point, without LDevice nodes. So Get Capability should not be invoked for a GW-AP.
                                    try
                                    {
                                        // An LDevice under Server marks a server access point. Any
                                        // exception while handling one access point is caught and
                                        // ignored below, so the remaining access points of the IED
                                        // are still tried.
                                        XmlNode ldevNode = doc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + cap.iedName.ToString() + "'] /*[local-name()='AccessPoint'][@name='" + ap.ToString() + "']/*[local-name()='Server']/*[local-name()='LDevice']");
                                        if (ldevNode != null)
                                        {
                                            if (!lstloadedIED.Contains(cap.iedName + ap))
                                            {
                                                // The IP is looked up for this exact IED and access
                                                // point pair, so each access point gets its own
                                                // address.
                                                XmlNode IPAddNode1 = doc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + cap.iedName.ToString() +
                                           "'] [@apName='" + ap.ToString() + "']/*[local-name()='Address']/*[local-name()='P'][@type='IP']");

                                                if (IPAddNode1 != null)
                                                {
                                                    stIP = IPAddNode1.InnerText;
                                                    accessPointStrct aps = new accessPointStrct();
                                                    aps.iedName = cap.iedName;
                                                    aps.accessPoint = ap;
                                                    aps.ipAddress = stIP;
                                                    // Records the access point with its IP only when an
                                                    // IP element exists. APs without an IP address are
                                                    // still loaded, with an empty stIP.
                                                    m_GlobalVars.accessPointLst.Add(aps);
                                                }
                                                // Server access points pass 0 and an empty string as
                                                // the last two arguments. The gateway branch passes
                                                // 1 and the ServerAt apName instead.
                                                _Ied = m_GlobalVars.m_IEDCapabilityHlpr.GetIEDCapability(FileName, cap.iedName.ToString(), cap.iedName.ToString(), ap.ToString(), stIP, bShowLive, true, bLoadGoose, false, gooseIgnoreIdNodeCol, 0, "");
                                                // A null result records nothing: the pair is not
                                                // marked loaded and the IED is not collected. Each
                                                // loaded IED gets the default MAC address from the
                                                // global state.
                                                if (_Ied != null)
                                                {
                                                    lstloadedIED.Add(cap.iedName + ap);
                                                    _Ied.AccessPointName = ap;
                                                    _Ied.IPAddress = stIP;
                                                    _Ied.MACAddress = m_GlobalVars.DefaultMACAddress;
                                                    lstIEDs.Add(_Ied);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // An access point with neither an LDevice nor a
                                            // ServerAt element is skipped without any message.
                                            XmlNode gateWayNode = doc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + cap.iedName.ToString() + "'] /*[local-name()='AccessPoint'][@name='" + ap.ToString() + "']/*[local-name()='ServerAt']");
                                            if (gateWayNode != null)
                                            {
                                                if (!lstloadedIED.Contains(cap.iedName + ap))
                                                {
                                                    XmlNode IPAddNode1 = doc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + cap.iedName.ToString() +
                                           "'] [@apName='" + ap.ToString() + "']/*[local-name()='Address']/*[local-name()='P'][@type='IP']");

                                                    if (IPAddNode1 != null)
                                                    {
                                                        stIP = IPAddNode1.InnerText;
                                                        accessPointStrct aps = new accessPointStrct();
                                                        aps.iedName = cap.iedName;
                                                        aps.accessPoint = ap;
                                                        aps.ipAddress = stIP;
                                                        m_GlobalVars.accessPointLst.Add(aps);
                                                    }
                                                    // A gateway access point is loaded only when
                                                    // ServerAt carries an apName. Without it, the access
                                                    // point may already have been added to
                                                    // accessPointLst above but is not loaded.
                                                    if (gateWayNode.Attributes["apName"] != null)
                                                    {
                                                        string activeAP = gateWayNode.Attributes["apName"].Value;
                                                        _Ied = m_GlobalVars.m_IEDCapabilityHlpr.GetIEDCapability(FileName, cap.iedName.ToString(), cap.iedName.ToString(), ap.ToString(), stIP, bShowLive, true, bLoadGoose, false, gooseIgnoreIdNodeCol, 1, activeAP);
                                                        if (_Ied != null)
                                                        {
                                                            lstloadedIED.Add(cap.iedName + ap);
                                                            _Ied.AccessPointName = ap;
                                                            _Ied.IPAddress = stIP;
                                                            _Ied.MACAddress = m_GlobalVars.DefaultMACAddress;
                                                            lstIEDs.Add(_Ied);
                                                        }

                                                    }
                                                }
                                            } 
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }//END for each Access point
                            }//END if (iedName.ToString().Length < 64)
                            else
                            {
                                // The English text is used if the localized lookup throws. A
                                // missing key gives null from GetString instead.
                                string stInvalidIEDMsg = "Invalid IED Name. Maximum length of IED name exceeded.";
                                try
                                {
                                    string fileLocn = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(fileLocn, typeof(frmParent).Assembly);

                                    stInvalidIEDMsg = rm.GetString("frmSubstationMethodsString1");
                                }
                                catch (Exception Ex)
                                {
                                    LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                                }
                                // Invoke is synchronous, so the worker waits here until the
                                // message box on the form's thread is closed.
                                Invoke((MethodInvoker)(() => MessageBox.Show(stInvalidIEDMsg)));
                            }

                            // The helper's error flag is read once per selected, non-repeated IED,
                            // including one rejected for its name length. Each true read adds one
                            // error and copies the helper's last IED log details into the error
                            // log.
                            if (m_GlobalVars.m_IEDCapabilityHlpr.m_HasError)
                            {
                                hasError = m_GlobalVars.m_IEDCapabilityHlpr.m_HasError;
                                iErrorCount++;
                                strbldrIEDLoadErrLog.Append(Environment.NewLine + Environment.NewLine + "IED: " + cap.iedName.ToString() + Environment.NewLine + "----------------------------" + Environment.NewLine + m_GlobalVars.GetLastIEDLogDetails() + Environment.NewLine);
                            }
                        }
                    }

                }

                // Each built IED is added to IEDColl under its access point name, and then its
                // datasets are added to the grid on the form's thread.
                foreach (IED ied in lstIEDs)
                {
                    if (ied != null)
                    {
                        // Every IED from the file gets the same configuration flag, as passed in
                        // by the caller.
                        ied.HasConfiguration = iedHasConfig;

                        m_GlobalVars.IEDColl.AddIED(ied, ied.AccessPointName);

                    }

                    // Runs even when ied is null, and then ied.AccessPointName throws. lstIEDs
                    // only ever receives non-null values, though. The grid is filled on the UI thread.
                    Invoke((MethodInvoker)(() => AddDatasetInListView(BgWrkrIEDCapability, ckbAddAllLDs.Checked, "SCLFile", ied.AccessPointName, ied.Name, "", FileName)));



                    // For configured IEDs a clone, not the same instance, goes into the 61850
                    // client collection together with its report blocks. The entry is then looked
                    // up again and shown in the parent's IED details.
                    if (ied != null && ied.HasConfiguration)
                    {

                        IED iedNew = (IED)ied.Clone();
                        m_GlobalVars._61850ClientIEDColl.AddIED(iedNew, iedNew.AccessPointName);
                        m_GlobalVars.AddReportBlockToCollection(iedNew);
                        IED iedNew2 = getIED(ied.Name, iedNew.AccessPointName);
                        if (iedNew2 != null)
                        {
                            // An IED without an IP address gets the loopback address in the client
                            // collection.
                            if (!string.IsNullOrEmpty(iedNew.IPAddress))
                            {
                                iedNew2.IPAddress = iedNew.IPAddress;
                            }
                            else
                            {
                                iedNew2.IPAddress = "127.0.0.1";
                            }
                            Invoke((MethodInvoker)(() => (this.ParentForm.ParentForm as frmParent).fillIEDDetails(iedNew2, false)));
                            ((this.ParentForm.ParentForm as frmParent).tbgComtrade.Controls[0] as frmMainComtrade).FillIEDDetails(iedNew2);
                        }

                    }

                    // Adds one second per loaded IED. For example, 5 IEDs add at least 5 seconds
                    // to the load.
                    System.Threading.Thread.Sleep(1000);
                }

                // Also true when the file has no IEDs (0 == 0). In that case the dataset list,
                // configured items and notes are refreshed from empty values, on the UI thread.
                if (iIEDCount == iErrorCount) Invoke((MethodInvoker)delegate
                {
                    SCLParser scParser = new SCLParser(m_GlobalVars);

                    // Called with a null worker and empty identifiers, then both modified flags
                    // are set and the input, output and note views are refilled. Finally the first
                    // tab is selected.
                    frmParent.m_frmGOOSEConfig._FrmSubstation.AddDatasetInListView(null, frmParent.m_frmGOOSEConfig._FrmSubstation.ckbAddAllLDs.Checked, "", "", "", "", "");
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GNConfigModified = true;
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GPConfigModified = true;

                    frmParent.m_frmGOOSEConfig._FrmInputConfig.FillConfiguredItems();
                    frmParent.m_frmGOOSEConfig._FrmOutputConfig.FillConfiguredItems();

                    frmParent.m_frmGOOSEConfig._FrmNote.SetNotes(m_GlobalVars.sNoteContent);
                    frmParent.m_frmGOOSEConfig.SelectedTabIndex = 0;

                });

                // For example, with 2 errors out of 5 IEDs the text is message1 " 2 " message2 " 5
                // IEDs " message3. The total includes IEDs that were not selected.
                if (hasError)
                {
                    sIEDLoadingErrorMessage = GStaticVars.sIEDLoadingErrorMessage1 + " " + iErrorCount + " " + GStaticVars.sIEDLoadingErrorMessage2 + " " + iIEDCount + " IEDs " + GStaticVars.sIEDLoadingErrorMessage3;

                }

                // The first load creates a single slot whatever bIEDRepeated holds. Later loads
                // grow the array by one only when the last selected IED was not repeated, and the
                // slot is filled in the block below under the same condition.
                if (GStaticVars._sLoadedSCLFiles == null)
                {
                    GStaticVars._sLoadedSCLFiles = new string[1];
                }

                else if (!bIEDRepeated)
                {
                    Array.Resize(ref GStaticVars._sLoadedSCLFiles, GStaticVars._sLoadedSCLFiles.Length + 1);
                }

                // Status shown while the simulators are started.
                GStaticVars.sStatusBarDisplayText = "Loading IED(s) to Simulator(s)";
                BgWrkrIEDCapability.ReportProgress(1);
                Thread.Sleep(1);

                // The simulators' tabs and windows and the closing message are the UI thread's.
                if (!bIEDRepeated) Invoke((MethodInvoker)delegate
                {
                    // The file name goes into the last slot, which is the one just created or
                    // added above.
                    GStaticVars._sLoadedSCLFiles[(GStaticVars._sLoadedSCLFiles.Length - 1)] = FileName;

                    // When the 61850 server is selected, it is loaded into an embedded tab, or
                    // into its own window when pop-out is selected.
                    if (((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).m_frmFileBrws.Selected61850Server == true)          // Load SCL file and start 61850 server simulation
                    {
                        if (((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).m_frmFileBrws.SelectPopOut == false)
                        {
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).externalExeSimTabHide(true);
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).LoadNewSimulator();
                        }
                        else
                        {
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).externalExeSimTabHide(false);
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).LoadNewSimulatorWindow();
                        }
                    }

                    // When the SV simulator is selected, the same choice between tab and window
                    // applies.
                    if (((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).m_frmFileBrws.SelectefSVSim == true)
                    {
                        // Load SCL file and start Sampled Values simulation with an independent exe
                        if (((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).m_frmFileBrws.SelectPopOut == false)
                        {
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).externalExeSVSimTabHide(true);
                            frmParent.m_frmSVMain.LoadNewSVC();
                        }
                        else
                        {
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).externalExeSVSimTabHide(false);
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).LoadNewSVWindow();
                        }
                    }

                    // In pop-out mode the SV tab is shown only when both 61850SV and the SV
                    // simulator are selected. Otherwise it is hidden.
                    if (((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).m_frmFileBrws.SelectPopOut == true)
                    {
                        if (((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).m_frmFileBrws.Selected61850SV == true && ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).m_frmFileBrws.SelectefSVSim == true)
                        {
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).externalExeSVTabHide(false);
                        }
                        else
                        {
                            ((this.ParentForm as frmGOOSEEditorMain).ParentForm as frmParent).externalExeSVTabHide(true);
                        }
                    }

                    // The closing status message is shown last, after the simulators have been
                    // started.
                    DisplayIEDLoadedStatusMessage(FileStatusWindow, BgWrkrIEDCapability, FileName);
                });
                doc = null;
                // Detaches the worker from the helper once this load is finished.
                m_GlobalVars.m_IEDCapabilityHlpr.m_bgWrkr = null;
            }
            catch (Exception Ex)
            {
                // Any exception ends the load here. The later steps, such as file recording,
                // simulator start and the status message, are skipped, and the message is logged.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Load local config", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Returns the first entry in the 61850 client collection whose name matches exactly,
        /// case-sensitive, and whose AccessPointName contains accessPoint as a substring. For
        /// example, "AP1" also matches "AP10" if that entry comes first. Returns null when nothing
        /// matches, or when the search throws, which is logged.
        /// </summary>
        private IED getIED(string iedName, string accessPoint)
        {
            IED ied = null;
            try
            {
                foreach (IED ied1 in m_GlobalVars._61850ClientIEDColl)
                {
                    if (ied1.Name == iedName && ied1.AccessPointName.Contains(accessPoint))
                    {
                        ied = ied1;
                        break;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
            return ied;
        }
        #endregion

        #region Member Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer spltrSubstation;
        private GradientTableLayoutPanel gradientTableLayoutPanel4;
        private GradientTableLayoutPanel gradientTableLayoutPanel5;
        private GradientTableLayoutPanel gradientTableLayoutPanel12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox ckbRecvNewItem;
        private GradientTableLayoutPanel gradientTableLayoutPanel13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// The tree list that SetCultureInfo captions, by fixed indexes 0 to 9.
        /// </summary>
        private TreelistVew tlstvDataItems;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addIEDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getCapabilityToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ContextMenuStrip ctnxtmnuAddNew;
        private System.Windows.Forms.ToolStripMenuItem newIEDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newDatasetToolStripMenuItem;
        private GlassButton btnCapabilityReq;
        private GlassButton btnAddNewDataSet;
        private GlassButton btnViewDetail;
        private GlassButton btnConfigReport;
        private GlassButton btnAddNewSubStnDataItem;
        private System.Windows.Forms.Panel panel2;
        private Panel panel3;
        private GlassButton btnCopareIED;
        /// <summary>
        /// Public so that LoadLocalConfig can read its Checked state through
        /// frmParent.m_frmGOOSEConfig._FrmSubstation.
        /// </summary>
        public System.Windows.Forms.CheckBox ckbAddAllLDs;
        private GlassButton GlassButton1;
        private System.Windows.Forms.ContextMenuStrip cntxMneuSimulate;
        private System.Windows.Forms.ToolStripMenuItem gOOSEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sMVToolStripMenuItem;
        private GlassButton btnSimulate;
        private GlassButton btnSimulator;
        /// <summary>
        /// Dataset grid: setSyncGridHeader writes its header rows 0 and 1, and DatasetVailable
        /// checks its row count.
        /// </summary>
        private GridControl syncGrdDataset;      
        private System.Windows.Forms.CheckBox SCLChkBox;
        private System.Windows.Forms.CheckBox chkEnableMMS;
        private System.Windows.Forms.Timer gooseTmr;
        private GlassButton btnJoin;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkCollapse;
        private System.ComponentModel.BackgroundWorker bgWkrLiveData;

        int lSubStationGrid_RowIndex = 0;
        int itemCount = 0;
        FileSystemWatcher logWatcher = new FileSystemWatcher();

        bool checkAllTestMode = false;
        bool checkAllEnableGooseSim = false;
        bool checkAllSetGN = false;
        bool checkAllSetGP = false;
        int _DtSetDACount;
        int syncGrdRowIndex;
        bool checkAllLiveData = false;
        #endregion
    }
}
