/*
 * Builds the shared substation model in GlobalVariables from saved configuration XML: IEDs,
 * logical devices, GOOSE and GSSE datasets with their DO/DA trees, GN and GP configuration items
 * and live-data items. GetGOOSE2SubstationMessages first offers the file to
 * GetIEDFromSerializedData, which swaps in a deserialized IED collection when the file has no GSE
 * addresses. Otherwise it walks each ConnectedAP, its LDevices and its GSEControl blocks, and
 * merges Private DataSetInfo and settings data into new DataSet objects.
 * FillGOOSE1SubstationMessages reads the older anyType-based layout. Both add to collections on
 * m_GlobalVars and to static form fields, and they detect repeats with FindDataSet rather than by
 * clearing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;

namespace Obsaro
{
    /// <summary>
    /// Keeps the GlobalVariables it was built with and the localized message strings. The parse
    /// methods write into that object's collections instead of returning a model, so callers read
    /// the results from m_GlobalVars after a load.
    /// </summary>
    class SCLParser
    {
        /// <summary>
        /// Shared model passed in by the caller. This class fills IEDColl, MACList,
        /// _DatasetCollection, the live-data items and the GN/GP lists on it, or, on the serialized
        /// path, replaces IEDColl outright.
        /// </summary>
        GlobalVariables m_GlobalVars;
        /// <summary>
        /// Text of the message box that FillGOOSE1SubstationMessages shows when a DSRef ends in
        /// '$'; the current control block name and a period are appended to it. The constructor
        /// replaces it for the SP, PG and FR language codes.
        /// </summary>
        string fail2readdatasetref = "Could not read DataSet Ref";
        string Failedcap = "";
        /// <summary>
        /// Body of the error box that FillGOOSE1SubstationMessages shows when any exception reaches
        /// its catch; a period is appended to it.
        /// </summary>
        string ErrrLoading = "Error While loading File";
        /// <summary>
        /// clickYes, clickNo and reset start empty and are filled by setCultureInfo from resources.
        /// The first two form the two-line body of the Yes/No warning shown when a GCX2 file holds
        /// runtime GN or GP settings, and reset is its caption.
        /// </summary>
        string clickYes = "";
        string clickNo = "";
        string reset = "";
        /// <summary>
        /// Comma-separated names of IEDs that lack a server configuration, e.g. "A" and then "A,B".
        /// GetIEDFromSerializedData clears it and then takes the value returned by
        /// ResetServerIndex, while SetServerIndexAndCapabilty and CreateConfigFile append to it.
        /// </summary>
        string m_IEDNamesWithoutConfig = "";
        /// <summary>
        /// Picks the dataset-ref and load-error texts by GStaticVars.sSelectedLanguageVal, and an
        /// unknown code keeps the English defaults. A null code throws from Equals, so the language
        /// must be set before a parser is created. The dialog strings are loaded afterwards by
        /// setCultureInfo.
        /// </summary>
        public SCLParser(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;

            if (GStaticVars.sSelectedLanguageVal.Equals("EN"))
            {
                fail2readdatasetref = "Could not read DataSet Ref";
                ErrrLoading = "Error While loading File";
            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("SP"))
            {
                fail2readdatasetref = "No se pudo leer DataSet Ref.";
                ErrrLoading = "Error al cargar el archivo";

            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("PG"))
            {
                fail2readdatasetref = "Não foi possível ler DataSet Ref";
                ErrrLoading = "Erro ao carregar o arquivo";

            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("FR"))
            {
                fail2readdatasetref = "Impossible de lire le DataSet Ref";
                ErrrLoading = "Erreur lors du chargement de fichier";
            }
            // Runs for every language code, including unknown ones, because the Yes/No dialog
            // strings come from the resource file and not from the branches above.
            setCultureInfo();
        }

        /// <summary>
        /// Reads three strings from the Message_Labels resource file chosen by
        /// GStaticVars.GetLanguageResourceFile, using a ResourceManager over the assembly that
        /// holds frmParent. Any failure is only logged and leaves the fields at their previous
        /// values, which are empty on the first call. Because it is public, it can be called again
        /// to reload the texts after the language changes.
        /// </summary>
        public void setCultureInfo()
        {
            try
            {
                string assemblyFileName = GStaticVars.GetLanguageResourceFile("Message_Labels");

                System.Resources.ResourceManager res_man = new System.Resources.ResourceManager(assemblyFileName, typeof(frmParent).Assembly);
                // GetString returns null for a missing key. Concatenating a null into the warning
                // dialog yields empty text, not an exception.
                clickYes = res_man.GetString("SCLParserString1");
                clickNo = res_man.GetString("SCLParserString2");
                reset = res_man.GetString("SCLParserString3");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Finds an IED in IEDColl by name, ignoring case, so "bay1" and "BAY1" return the same
        /// object. When none matches, it creates one with HasConfiguration false and only the name
        /// set, appends it to IEDColl and returns it. The result is therefore never null, and
        /// callers index into it directly.
        /// </summary>
        private IED GetIEDByName(string IEDName)
        {
            bool ExistionIED = false;
            IED ied = null;

            foreach (IED i in m_GlobalVars.IEDColl)
            {
                if (i.Name.Equals(IEDName, StringComparison.OrdinalIgnoreCase))
                {
                    ied = i;
                    ExistionIED = true;
                    break;
                }
            }

            // Only this flag decides whether an IED is created. If several IEDs share a name that
            // differs only in case, the first one in collection order is returned.
            if (ExistionIED == false)
            {
                ied = new IED();
                ied.HasConfiguration = false;
                ied.Name = IEDName;
                m_GlobalVars.IEDColl.AddIED(ied);
            }

            return ied;
        }

        #region "Serailized Data Functions"
        // Read complete SCL Configration 
        public bool GetGOOSE2SubstationMessages(string strFilePath, frmSubstation substationWindow)
        {
            // Stays true for files that are not GCX2 or GSX2. At the end it decides whether widget
            // file names and note content are read and whether the path is remembered in
            // GStaticVars.sLoadedGCSFile.
            bool bLoadedNewFile = true;

            // Every failure inside, such as a missing required attribute or malformed XML, is
            // logged and turns into false. Datasets and IEDs added to the shared collections
            // before the failure remain there.
            try
            {
                // An empty path returns false at once. A null path throws on Equals and also ends
                // as false through the catch below.
                if (strFilePath.Equals("") == true)
                {
                    return false;
                }
                // Paths shorter than four characters return false before the Substring(Length - 4)
                // calls below, which would otherwise throw.
                if (strFilePath.Length < 4)
                {
                    return false;
                }
                // The last four characters are compared in upper case, so "site.gcx2" and
                // "SITE.GSX2" both mark a saved project file. A name such as "site.cid" leaves
                // bLoadedNewFile true.
                if (strFilePath.Substring(strFilePath.Length - 4, 4).ToUpper().Equals("GCX2") == true ||
                    strFilePath.Substring(strFilePath.Length - 4, 4).ToUpper().Equals("GSX2") == true)
                {
                    bLoadedNewFile = false;
                }

                // iNewlyMessageCnt counts the control blocks accepted during this load.
                // sLoadedGCSFile is cleared so that it is set again only once the load finishes.
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                GStaticVars.sLoadedGCSFile = "";
                // These values are declared once for the whole file, not per control block. A
                // value read for one block therefore carries over to the next block unless that
                // block's own address, timing or DataSetInfo data overwrites it.
                string strGSEControlBlockName = "";
                string strDataSetName = "";
                string sGOOSEAppID = "";
                string sGOOSETestModeVal = "0";
                string strControlBlockrev = "0";
                string sGOOSENeedsCommissioningVal = "0";
                string destMacAdd = "";
                string sAddressAppIDVal = "";
                string sGOOSECommonType = "GOS";
                string sGOOSELiveDataVal = "0";
                string sGOOSESimVIDVal = "0";
                string sGOOSESimVPRIVal = "0";
                string sGnGlobalEnable = "0";
                string sGpGlobalEnable = "0";
                string GnSelected = "0";
                string GpSelected = "0";
                // Stays empty until some DataSetInfo node supplies attribute 18. From then on it
                // also selects the four-argument FindDataSet duplicate check for later control
                // blocks.
                string sControlBlockRef = "";
                // Parsed with int.Parse and passed to every DataSet built in this method.
                string sDefaultSTNumValue = "2000";
                string sGoCBName = "";
                string sDatasetRef = "";
                string sLDDatasetRef = "";
                string sLDInst = "";
                string strIEDName = "";
                // Defaults for blocks whose GSE element has no MaxTime, MinTime or Multipler child
                // and whose DataSetInfo gives no value.
                string sDefaultMaxTimeValue = "12000";
                string sDefaultMinTimeValue = "1";
                string sMultiplerVal = "2";
                string sInfoCBName = "";
                string sInfoDataSetName = "";
                // Structure format of DataSetInfo items: 2 builds DO paths from StructLevelN
                // attributes, and 3 reads DOStructNames.
                int nStructVersion = 2;

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched while loading.
                xmlDoc.XmlResolver = null;

                // Load throws for a missing file or malformed XML, which ends the method with
                // false through the outer catch.
                xmlDoc.Load(strFilePath);

                // Without a substation window, the serialized IED data is never used. When
                // GetIEDFromSerializedData succeeds it has already replaced IEDColl, so the SCL
                // walk below is skipped entirely.
                if (substationWindow != null)
                {
                    if (GetIEDFromSerializedData(xmlDoc, strFilePath, substationWindow) == true)
                    {
                        return true;
                    }
                }
                XmlNodeList collDevAddresses = null;
                IED ied = null;
                LogicalDevice ld = null;
                DataSet dsGOOSE = null;

                // The local-name() tests make the query match regardless of namespace prefixes.
                // Each ConnectedAP yields one pass of the IED loop, so an IED attached to two
                // subnetworks is processed twice, and the duplicate check then skips its repeated
                // control blocks.
                string strSearchString = "/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP']";

                XmlNodeList collGOOSEConnectedAPDevices = xmlDoc.SelectNodes(strSearchString);
                XmlNodeList ldeviceList = null;
                XmlNodeList gseControlsList = null;
                XmlNodeList timingNodes = null;
                XmlNode dataSetInfoNode = null;
                XmlNode gnsetting = null;
                XmlNode DataItemAddInfo = null;

                string strNewDOHirarachyList = "";
                string[] strAstructLevelArray;
                DO _parentDO = null;
                DA PrivateAddInfo = null;
                DO _ttDO = null;
                int iDAIndxCnt = 0;
                XmlNode ipAddressNode = null;

                // Reset on every load. Only a Yes answer to the warning below sets it, and it then
                // makes WriteGSEGNGPSettings run for each IED that has logical devices.
                m_GlobalVars.F6DeviceSettingsChange = false;

                //if save file is GCX2 remove the Runtime GNGP Settings
                if (strFilePath.Substring(strFilePath.Length - 4, 4).ToUpper().Equals("GCX2"))
                {
                    // Counts the Private GNSettings and GPSettings elements on the first IED, but
                    // each kind only when its first element has children. Example: one GNSettings
                    // element with items plus an empty GPSettings gives 1, so the warning appears;
                    // both empty give 0 and no dialog.
                    int iTotalRuntimeCnt = 0;
                    XmlNodeList RuntimeGOOSESettings = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']");
                    if (RuntimeGOOSESettings != null && RuntimeGOOSESettings.Count > 0 && RuntimeGOOSESettings[0].ChildNodes.Count > 0)
                    {
                        iTotalRuntimeCnt += RuntimeGOOSESettings.Count;
                    }
                    RuntimeGOOSESettings = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']");
                    if (RuntimeGOOSESettings != null && RuntimeGOOSESettings.Count > 0 && RuntimeGOOSESettings[0].ChildNodes.Count > 0)
                    {
                        iTotalRuntimeCnt += RuntimeGOOSESettings.Count;
                    }
                    if (iTotalRuntimeCnt > 0)
                    {
                        // A Yes answer keeps the file's GN/GP device settings in effect. No, or
                        // closing the dialog, leaves F6DeviceSettingsChange false.
                        if (MessageBox.Show( clickYes + "\n " + clickNo, 
                            reset, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            m_GlobalVars.F6DeviceSettingsChange = true;
                        }
                    }
                }

                // The index runs from 1 because it is also used as the 1-based position of an IED
                // element: it is passed to WriteGSEGNGPSettings and WriteGSSEMessages and used in
                // the fallback address query. Those lookups line up with this ConnectedAP only
                // when the IED elements appear in the same order as the ConnectedAPs.
                for (int iIEDIndex = 1; iIEDIndex <= collGOOSEConnectedAPDevices.Count; iIEDIndex++)
                {
                    // iedName is required. A ConnectedAP without it throws, and the whole load
                    // returns false.
                    strIEDName = collGOOSEConnectedAPDevices.Item(iIEDIndex - 1).Attributes["iedName"].Value;
                    ied = GetIEDByName(strIEDName);
                    // The IP address is taken from the first Address/P of type IP under the
                    // ConnectedAP with this iedName. When there is none, the IED keeps any address
                    // it already had.
                    ipAddressNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + strIEDName + "']/*[local-name()='Address']/*[local-name()='P'][@type='IP']");
                    if (ipAddressNode != null)
                    {
                        ied.IPAddress = ipAddressNode.InnerText;
                    }

                    // LDevices are read from the IED element whose name matches exactly. This
                    // XPath comparison is case-sensitive, unlike GetIEDByName.
                    ldeviceList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + strIEDName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']");
                    if (ldeviceList != null && ldeviceList.Count != 0)
                    {
                        for (int iLDIndex = 1; iLDIndex <= ldeviceList.Count; iLDIndex++)
                        {
                            sLDInst = ldeviceList.Item(iLDIndex - 1).Attributes["inst"].Value;
                            // Reuses the logical device already registered under this inst, as
                            // happens when a second file describes the same IED. Datasets from
                            // both files then end up in one LogicalDevice.
                            ld = ied[sLDInst];
                            if (ld == null)
                            {
                                // ied.Count is read before Add, so the value passed is 0 for the
                                // first logical device of an IED, 1 for the second, and so on.
                                // LDName is set to the inst text.
                                ld = new LogicalDevice(strIEDName, sLDInst, 0, 0, 0, 0, 0, strIEDName, m_GlobalVars.IEDColl.Count - 1, ied.Count, false);
                                ld.LDName = sLDInst;
                                ied.Add(ld);
                            }

                            gseControlsList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + strIEDName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + sLDInst + "']/*[local-name()='LN0']/*[local-name()='GSEControl']");

                            // collect the source MAC addresses of each control block
                            for (int iCBIndex = 0; iCBIndex < gseControlsList.Count; iCBIndex++)
                            {
                                // Builds MACList keys by plain concatenation of name, datSet and
                                // appID, e.g. "gcb1" + "DS1" + "0001" gives "gcb1DS10001". For
                                // each key it keeps the distinct non-empty SourceMAC values seen.
                                // A GSEControl missing any of these four attributes throws and
                                // fails the load.
                                string sMACKey = gseControlsList.Item(iCBIndex).Attributes.GetNamedItem("name").Value + gseControlsList.Item(iCBIndex).Attributes.GetNamedItem("datSet").Value + gseControlsList.Item(iCBIndex).Attributes.GetNamedItem("appID").Value;
                                string sSourceMAC = gseControlsList.Item(iCBIndex).Attributes.GetNamedItem("SourceMAC").Value;
                                if (m_GlobalVars.MACList.Count > 0 && m_GlobalVars.MACList.ContainsKey(sMACKey))
                                {
                                    // Only new MACs are appended, so loading the same file twice
                                    // leaves each list unchanged. macValueLst is updated only in
                                    // the branch that creates a key.
                                    if (!string.IsNullOrEmpty(sSourceMAC) && !m_GlobalVars.MACList[sMACKey].Contains(sSourceMAC))
                                    {
                                        m_GlobalVars.MACList[sMACKey].Add(sSourceMAC);
                                    }
                                }
                                else if (!string.IsNullOrEmpty(sSourceMAC))
                                {
                                    List<string> macList = new List<string>();
                                    macList.Add(sSourceMAC);
                                    m_GlobalVars.MACList.Add(sMACKey, macList);
                                    if (!m_GlobalVars.macValueLst.Contains(sSourceMAC))
                                    {
                                        m_GlobalVars.macValueLst.Add(sSourceMAC);
                                    }
                                }
                            }

                            string sCBNameSuffix = "";
                            // All control blocks of this LDevice are processed in document order.
                            // A block that is a duplicate, or that has no DataSetInfo source MAC
                            // to pair with, adds no DataSet.
                            if (gseControlsList.Count > 0)
                            {
                                for (int iGOOSEIndex = 0; iGOOSEIndex < gseControlsList.Count; iGOOSEIndex++)
                                {
                                    sGoCBName = gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("name").Value;

                                    // Builds the reference used for duplicate checks and
                                    // DataSetInfo lookup. With IED "IED1" and datSet "DS1": inst
                                    // "LD0" gives "IED1LD0/LLN0$DS1", and inst "IED1LD0" (contains
                                    // the IED name) also gives "IED1LD0/LLN0$DS1". IED "BAY1" with
                                    // inst "BAY" (contained in the IED name) gives "BAY/LLN0$DS1",
                                    // and an empty inst gives "IED1/LLN0$DS1". The Contains tests
                                    // are case-sensitive.
                                    if (sLDInst != "")
                                    {
                                        if (sLDInst.Contains(strIEDName))
                                        {
                                            sDatasetRef = sLDInst + "/LLN0$" + gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("datSet").Value;
                                        }
                                        else if (strIEDName.Contains(sLDInst))
                                        {
                                            sDatasetRef = sLDInst + "/LLN0$" + gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("datSet").Value;
                                        }
                                        else
                                        {
                                            sDatasetRef = strIEDName + sLDInst + "/LLN0$" + gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("datSet").Value;
                                        }
                                    }
                                    else
                                    {
                                        sDatasetRef = strIEDName + "/LLN0$" + gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("datSet").Value;
                                    }
                                    // Always the inst plus the datSet suffix, without the IED
                                    // name. It is one of the fallback names tried for DataSetInfo.
                                    sLDDatasetRef = sLDInst + "/LLN0$" + gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("datSet").Value;
                                    strGSEControlBlockName = gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("name").Value;
                                    strDataSetName = gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("datSet").Value;

                                    //if datasetname contains "$", check that there is a value after the last "$"
                                    if (strDataSetName.Contains("$"))
                                    {
                                        // A datSet ending in '$', e.g. "LLN0$", has its last '$'
                                        // at Length - 1. That makes the whole method return false
                                        // and abandon the remaining control blocks and IEDs;
                                        // anything already added stays.
                                        if (strDataSetName.Length - 1 > strDataSetName.LastIndexOf("$"))
                                        {
                                            strDataSetName.Substring(strDataSetName.LastIndexOf("$") + 1);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }

                                    sGOOSEAppID = gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("appID").Value;
                                    // An empty appID falls back to the control block name, so the
                                    // duplicate check still compares a non-empty value.
                                    if (sGOOSEAppID.Length == 0)
                                    {
                                        sGOOSEAppID = sGoCBName;
                                    }

                                    // A control block that matches an existing dataset is listed
                                    // in frmGOOSEEditorMain.repeatingstations, one name per line,
                                    // and then skipped, so reloading a file adds nothing twice.
                                    // The four-argument check is used once any DataSetInfo has
                                    // supplied a control block reference.
                                    if (!string.IsNullOrEmpty(sControlBlockRef))
                                    {
                                        if (m_GlobalVars.IEDColl.FindDataSet(sGoCBName, sDatasetRef, sGOOSEAppID, sControlBlockRef) != null)
                                        {
                                            frmGOOSEEditorMain.repeatingstations = frmGOOSEEditorMain.repeatingstations + sGoCBName + "\n";
                                            continue;
                                        }
                                    }
                                    else if (m_GlobalVars.IEDColl.FindDataSet(sGoCBName, sDatasetRef, sGOOSEAppID) != null)
                                    {
                                        frmGOOSEEditorMain.repeatingstations = frmGOOSEEditorMain.repeatingstations + sGoCBName + "\n";
                                        continue;
                                    }

                                    try
                                    {
                                        // The counter goes up before confRev is read, so a block
                                        // counts as new even if its confRev is missing. A missing
                                        // confRev makes GetNamedItem return null; the exception
                                        // from .Value is caught here and the revision becomes "0".
                                        frmGOOSEEditorMain.iNewlyMessageCnt++;
                                        strControlBlockrev = gseControlsList.Item(iGOOSEIndex).Attributes.GetNamedItem("confRev").Value;
                                    }
                                    catch (Exception ex)
                                    {
                                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                        strControlBlockrev = "0";
                                    }

                                    //get DestMac address for current control block
                                    collDevAddresses = xmlDoc.SelectNodes("/*[local-name()='SCL'] /*[local-name()='Communication']/*[local-name()='SubNetwork'] /*[local-name()='ConnectedAP'][@iedName='" + strIEDName + "']  /*[local-name()='GSE'][@cbName='" + strGSEControlBlockName + "']/*[local-name()='Address']/*[local-name()='P']");
                                    // The address lookup falls back in steps. It first tries a GSE
                                    // whose cbName equals the full control block name under this
                                    // ConnectedAP. For names containing '$' it then tries the part
                                    // after the last '$' ("LLN0$GO$gcb1" gives "gcb1"). Last, it
                                    // tries the Private Address of the GSEControl with the same
                                    // datSet in the IED at position iIEDIndex.
                                    if (collDevAddresses.Count == 0)
                                    {
                                        if (strGSEControlBlockName.Contains("$"))
                                        {
                                            sCBNameSuffix = strGSEControlBlockName.Substring(strGSEControlBlockName.LastIndexOf('$') + 1);
                                            collDevAddresses = xmlDoc.SelectNodes("/*[local-name()='SCL'] /*[local-name()='Communication']/*[local-name()='SubNetwork'] /*[local-name()='ConnectedAP'][@iedName='" + strIEDName + "']  /*[local-name()='GSE'][@cbName='" + sCBNameSuffix + "']/*[local-name()='Address']/*[local-name()='P']");
                                        }
                                        if (collDevAddresses.Count == 0)
                                        {
                                            collDevAddresses = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][" + iIEDIndex + "]/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='GSEControl'][@datSet = '" + strDataSetName + "']/*[local-name()='Private'] /*[local-name() = 'Address']/*[local-name()='P']");
                                        }
                                    }

                                    // Each P element must have a type attribute, and unknown types
                                    // are ignored. MAC colons become dashes, so
                                    // "01:0C:CD:01:00:01" gives "01-0C-CD-01-00-01". When no P is
                                    // found, the previous block's VLAN, MAC and APPID values
                                    // remain.
                                    for (int iMACAdd = 0; iMACAdd < collDevAddresses.Count; iMACAdd++)
                                    {
                                        switch (collDevAddresses.Item(iMACAdd).Attributes["type"].Value)
                                        {
                                            case "VLAN-ID":
                                                sGOOSESimVIDVal = collDevAddresses.Item(iMACAdd).InnerText;
                                                break;
                                            case "VLAN-PRIORITY":
                                                sGOOSESimVPRIVal = collDevAddresses.Item(iMACAdd).InnerText;
                                                break;
                                            case "MAC-Address":
                                                destMacAdd = collDevAddresses.Item(iMACAdd).InnerText.Replace(":", "-");
                                                break;
                                            case "APPID":
                                                sAddressAppIDVal = collDevAddresses.Item(iMACAdd).InnerText;
                                                break;
                                        }
                                    }

                                    //set max time
                                    timingNodes = xmlDoc.SelectNodes("/*[local-name()='SCL'] /*[local-name()='Communication']/*[local-name()='SubNetwork'] /*[local-name()='ConnectedAP']  /*[local-name()='GSE'][@cbName='" + strGSEControlBlockName + "']/*[local-name()='MaxTime']");
                                    // The timing lookups match cbName in any ConnectedAP, not only
                                    // this IED's, and take the first match in document order.
                                    // DataSetInfo attributes further down can still override the
                                    // values found here.
                                    if (timingNodes != null && timingNodes.Count > 0)
                                    {
                                        sDefaultMaxTimeValue = timingNodes.Item(0).InnerText;
                                    }
                                    //set min time
                                    timingNodes = xmlDoc.SelectNodes("/*[local-name()='SCL'] /*[local-name()='Communication']/*[local-name()='SubNetwork'] /*[local-name()='ConnectedAP']  /*[local-name()='GSE'][@cbName='" + strGSEControlBlockName + "']/*[local-name()='MinTime']");
                                    if (timingNodes != null && timingNodes.Count > 0)
                                    {
                                        sDefaultMinTimeValue = timingNodes.Item(0).InnerText;
                                    }
                                    //set multipler time
                                    timingNodes = xmlDoc.SelectNodes("/*[local-name()='SCL'] /*[local-name()='Communication']/*[local-name()='SubNetwork'] /*[local-name()='ConnectedAP']  /*[local-name()='GSE'][@cbName='" + strGSEControlBlockName + "']/*[local-name()='Multipler']");
                                    if (timingNodes != null && timingNodes.Count > 0)
                                    {
                                        sMultiplerVal = timingNodes.Item(0).InnerText;
                                    }

                                    // The query does not depend on the control block, so it gives
                                    // the same version for every block in the file. Any parse
                                    // error is logged, and the version keeps its earlier value.
                                    try
                                    {
                                        // Only a Private element with GOOSEConfigVer='3' is ever
                                        // matched, so nStructVersion becomes 3 or stays at 2.
                                        // Version 2 builds DO paths from StructLevelN attributes,
                                        // and version 3 reads DOStructNames.
                                        gnsetting = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@GOOSEConfigVer= '3']");
                                        if (gnsetting != null)
                                        {
                                            if (gnsetting.Attributes["GOOSEConfigVer"] != null)
                                            {
                                                if (gnsetting.Attributes["GOOSEConfigVer"].Value != null)
                                                {
                                                    if (gnsetting.Attributes["GOOSEConfigVer"].Value != "")
                                                    {
                                                        nStructVersion = int.Parse(gnsetting.Attributes["GOOSEConfigVer"].Value);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                    }

                                    // variable to store all the  DataSetInfo source mac addresses used in the file
                                    List<string> lst_SourceMACAdd = new List<string>();
                                    // Collects the distinct SourceMACAdd values, in first-seen
                                    // order, from the children of the first DataSetInfo Private
                                    // element in any IED. A child without SourceMACAdd throws
                                    // outside the inner try and fails the whole load. If there is
                                    // no such element, the list is empty and this control block
                                    // gets no DataSet at all.
                                    XmlNodeList dsInfoNode = xmlDoc.SelectNodes("/*[local-name()='SCL'] /*[local-name()='IED']/*[local-name()='Private'][@type='DataSetInfo']");
                                    if (dsInfoNode != null && dsInfoNode.Count > 0)
                                    {
                                        XmlNodeList dsInfoNodeChild = dsInfoNode.Item(0).ChildNodes;
                                        for (int i = 0; i < dsInfoNodeChild.Count; i++)
                                        {
                                            string sMacAddVal = dsInfoNodeChild.Item(i).Attributes["SourceMACAdd"].Value;
                                            if (!lst_SourceMACAdd.Contains(sMacAddVal))
                                            {
                                                lst_SourceMACAdd.Add(sMacAddVal);
                                            }
                                        }
                                    }

                                    // One DataSet is created per distinct source MAC, even when no
                                    // DataSetInfo entry for this control block uses that MAC. Such
                                    // a dataset has no DOs or DAs.
                                    foreach (string sMac in lst_SourceMACAdd)
                                    {
                                        try
                                        {
                                            // Tries candidate names in a fixed order, each
                                            // restricted to the current MAC and to Private
                                            // elements of the first IED. For IED "ied1", inst
                                            // "LD0", datSet "DS1" and ied.Name "ied1", the
                                            // candidates are "ied1LD0/LLN0$DS1",
                                            // "ied1ied1LD0/LLN0$DS1", "IED1ied1LD0/LLN0$DS1",
                                            // "DS1", "LD0/LLN0$DS1" and "ied1LD0/LLN0$DS1"; the
                                            // first hit wins.
                                            dataSetInfoNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo'][@Name= '" + sDatasetRef + "'][@SourceMACAdd='" + sMac + "']");

                                            // the ref name differs for ieds with/without "." in its name, so look for the other spellings too
                                            if (dataSetInfoNode == null)
                                                dataSetInfoNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo'][@Name= '" + strIEDName + sDatasetRef + "'][@SourceMACAdd='" + sMac + "']");
                                            if (dataSetInfoNode == null)
                                                dataSetInfoNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo'][@Name= '" + strIEDName.ToUpper() + sDatasetRef + "'][@SourceMACAdd='" + sMac + "']");
                                            if (dataSetInfoNode == null)
                                                dataSetInfoNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo'][@Name= '" + strDataSetName + "'][@SourceMACAdd='" + sMac + "']");
                                            if (dataSetInfoNode == null)
                                                dataSetInfoNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo'][@Name= '" + sLDDatasetRef + "'][@SourceMACAdd='" + sMac + "']");
                                            if (dataSetInfoNode == null)
                                                dataSetInfoNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo'][@Name= '" + ied.Name + sLDDatasetRef + "'][@SourceMACAdd='" + sMac + "']");

                                            // Attributes are read by position, not by name, so the
                                            // writer's attribute order is part of the format. The
                                            // positions are: 1 control block name, 2 dataset name,
                                            // 3 test mode, 4 confRev, 5 commissioning, 6 live
                                            // data, 8 message type, 9 min time, 10 max time, 11
                                            // multiplier, 14 and 15 global enables, 16 and 17
                                            // selections, and 18 control block reference. Values
                                            // read here override those taken from the GSE element.
                                            if (dataSetInfoNode != null)
                                            {
                                                if (dataSetInfoNode.Attributes.Count >= 1)
                                                {
                                                    sInfoCBName = dataSetInfoNode.Attributes[1].Value;
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 2)
                                                {
                                                    sInfoDataSetName = dataSetInfoNode.Attributes[2].Value;
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 3)
                                                {
                                                    sGOOSETestModeVal = dataSetInfoNode.Attributes[3].Value;
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 4)
                                                {
                                                    strControlBlockrev = dataSetInfoNode.Attributes[4].Value;
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 5)
                                                {
                                                    sGOOSENeedsCommissioningVal = dataSetInfoNode.Attributes[5].Value;//commissioning
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 6)
                                                {
                                                    sGOOSELiveDataVal = dataSetInfoNode.Attributes[6].Value;// livedata
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 8)
                                                {
                                                    // "Goose" is stored as "GOS"; any other text is kept
                                                    // as written.
                                                    sGOOSECommonType = dataSetInfoNode.Attributes[8].Value.Equals("Goose") ? "GOS" : dataSetInfoNode.Attributes[8].Value;
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 9)
                                                {
                                                    if (dataSetInfoNode.Attributes[9].Value != "")
                                                        sDefaultMinTimeValue = dataSetInfoNode.Attributes[9].Value;
                                                }
                                                // An empty max time resets to 12000 rather than
                                                // keeping a value from the GSE element. An empty min
                                                // time or multiplier keeps whatever was already set.
                                                if (dataSetInfoNode.Attributes.Count >= 10)
                                                {
                                                    if (dataSetInfoNode.Attributes[10].Value != "")
                                                        sDefaultMaxTimeValue = dataSetInfoNode.Attributes[10].Value;
                                                    else
                                                        sDefaultMaxTimeValue = "12000";
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 11)
                                                {
                                                    if (dataSetInfoNode.Attributes[11].Value != "")
                                                        sMultiplerVal = dataSetInfoNode.Attributes[11].Value;
                                                }
                                                if (dataSetInfoNode.Attributes.Count >= 14)
                                                {
                                                    if (dataSetInfoNode.Attributes[14].Value != "")
                                                        sGnGlobalEnable = dataSetInfoNode.Attributes[14].Value;
                                                }
                                                if (dataSetInfoNode.Attributes.Count >= 15)
                                                {
                                                    if (dataSetInfoNode.Attributes[15].Value != "")
                                                        sGpGlobalEnable = dataSetInfoNode.Attributes[15].Value;
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 17)
                                                {
                                                    if (dataSetInfoNode.Attributes[16].Value != "")
                                                        GnSelected = dataSetInfoNode.Attributes[16].Value;
                                                }

                                                if (dataSetInfoNode.Attributes.Count >= 18)
                                                {
                                                    if (dataSetInfoNode.Attributes[17].Value != "")
                                                        GpSelected = dataSetInfoNode.Attributes[17].Value;
                                                }

                                                // Once set, this reference persists for later
                                                // control blocks and is also passed to their DataSet
                                                // constructors.
                                                if (dataSetInfoNode.Attributes.Count >= 19)
                                                {
                                                    if (dataSetInfoNode.Attributes[18].Value != "")
                                                        sControlBlockRef = dataSetInfoNode.Attributes[18].Value;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure while reading one DataSetInfo is only
                                            // logged. The DataSet below is still built from
                                            // whatever values were read before the failure.
                                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                        }

                                        // ld.Datasets.Count is read before Add, so the value
                                        // passed is 0 for the first dataset of a logical device, 1
                                        // for the next, and so on.
                                        dsGOOSE = new DataSet(strDataSetName, sGoCBName, sGOOSEAppID, 0, ld.Datasets.Count, sGOOSESimVIDVal, sGOOSESimVPRIVal, destMacAdd, sAddressAppIDVal, strIEDName, sLDInst, sDatasetRef, true, strControlBlockrev, sDefaultMaxTimeValue, sDefaultMinTimeValue, sMultiplerVal, sControlBlockRef, int.Parse(sDefaultSTNumValue));

                                        dsGOOSE.ISGoose = true;
                                        dsGOOSE.Multipler = sMultiplerVal;
                                        dsGOOSE.MinTime = sDefaultMinTimeValue;
                                        dsGOOSE.MaxTime = sDefaultMaxTimeValue;
                                        // Each flag is true only for "1" or for "true" in any
                                        // case; "0", "yes" or an empty string give false.
                                        // ShowLiveData must be set before the items below are
                                        // fetched, because FetchPrivateInfo registers live data
                                        // when either the item or the dataset has it.
                                        dsGOOSE.ShowLiveData = (sGOOSELiveDataVal == "1" || sGOOSELiveDataVal.ToLower() == "true" || sGOOSELiveDataVal == "1") ? true : false;
                                        dsGOOSE.TestMode = (sGOOSETestModeVal == "1" || sGOOSETestModeVal.ToLower() == "true" || sGOOSETestModeVal == "1") ? true : false;
                                        dsGOOSE.NeedCommissioning = (sGOOSENeedsCommissioningVal == "1" || sGOOSENeedsCommissioningVal.ToLower() == "true" || sGOOSENeedsCommissioningVal == "1") ? true : false;
                                        dsGOOSE.EnableGooseSim = (sGnGlobalEnable == "1" || sGnGlobalEnable.ToLower() == "true" || sGnGlobalEnable == "1") ? true : false;
                                        dsGOOSE.EnableSmvSim = (sGpGlobalEnable == "1" || sGpGlobalEnable.ToLower() == "true" || sGpGlobalEnable == "1") ? true : false;
                                        dsGOOSE.GNSelect = (GnSelected == "1" || GnSelected.ToLower() == "true") ? true : false;
                                        dsGOOSE.GPSelect = (GpSelected == "1" || GpSelected.ToLower() == "true") ? true : false;
                                        // The dataset is registered both under its logical device
                                        // and in the flat _DatasetCollection.
                                        ld.Datasets.Add(dsGOOSE);
                                        m_GlobalVars._DatasetCollection.Add(dsGOOSE);
                                        ld.HasGooseDataset = true;
                                        // DOs and DAs of one dataset share a single 0-based
                                        // counter in creation order. Example: a new top DO gets 0,
                                        // a new nested DO 1, the item under it 2, and a second
                                        // item under the existing nested DO 3.
                                        iDAIndxCnt = 0;
                                        _parentDO = null;
                                        if (dataSetInfoNode != null)
                                        {
                                            // Each child of the matched DataSetInfo is one data
                                            // item. FetchPrivateInfo returns null when reading an
                                            // item fails, and such an item is skipped without
                                            // using an index.
                                            for (int iDALevel = 0; iDALevel < dataSetInfoNode.ChildNodes.Count; iDALevel++)
                                            {
                                                DataItemAddInfo = dataSetInfoNode.ChildNodes[iDALevel];
                                                PrivateAddInfo = FetchPrivateInfo(DataItemAddInfo, dsGOOSE);
                                                if (PrivateAddInfo != null)
                                                {
                                                    strNewDOHirarachyList = "";
                                                    // Version 2 reads StructLevel0 to StructLevel7 and
                                                    // stops at the first one that is missing or "0".
                                                    // Example: StructLevel0 "12", StructLevel1 "3" and
                                                    // StructLevel2 "0" give "DO12|DO3". A missing
                                                    // StructLevel0 gives an empty path, and the item
                                                    // attaches to the dataset itself.
                                                    if (nStructVersion == 2)
                                                    {
                                                        for (int iAttrIndex = 0; iAttrIndex < 8; iAttrIndex++)
                                                        {

                                                            if (DataItemAddInfo.Attributes["StructLevel" + iAttrIndex] != null &&
                                                                DataItemAddInfo.Attributes["StructLevel" + iAttrIndex].Value != null &&
                                                                DataItemAddInfo.Attributes["StructLevel" + iAttrIndex].Value != "0")
                                                            {
                                                                if (iAttrIndex == 0)
                                                                {
                                                                    strNewDOHirarachyList = "DO" + DataItemAddInfo.Attributes["StructLevel" + iAttrIndex].Value;
                                                                }
                                                                else
                                                                {
                                                                    strNewDOHirarachyList += "|DO" + DataItemAddInfo.Attributes["StructLevel" + iAttrIndex].Value;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else if (nStructVersion == 3)
                                                    {
                                                        // Version 3 takes the pipe-separated DO path exactly
                                                        // as stored. Without the attribute, the path is
                                                        // empty.
                                                        if (DataItemAddInfo.Attributes["DOStructNames"] != null)
                                                        {
                                                            strNewDOHirarachyList = DataItemAddInfo.Attributes["DOStructNames"].Value;
                                                        }
                                                    }

                                                    // Every item walks its path from the dataset root,
                                                    // so the DO reached by the previous item has no
                                                    // effect.
                                                    _parentDO = null;
                                                    if (strNewDOHirarachyList != null)
                                                    {
                                                        if (strNewDOHirarachyList.Length > 0)
                                                        {
                                                            // Empty segments are skipped, so "A||B" behaves like
                                                            // "A|B".
                                                            strAstructLevelArray = strNewDOHirarachyList.Split('|');

                                                            bool _firstDOitem = true;
                                                            for (int iDOSublevel = 0; iDOSublevel < strAstructLevelArray.LongLength; iDOSublevel++)
                                                            {
                                                                if (strAstructLevelArray[iDOSublevel].Length != 0)
                                                                {
                                                                    // The first segment is looked up among the dataset's
                                                                    // top-level DOs by DOID and created when absent. In
                                                                    // version 2 the DO name is the first two characters,
                                                                    // so "DO12" gives "DO" while DOID keeps "DO12";
                                                                    // version 3 uses the whole segment for both.
                                                                    if (_firstDOitem)
                                                                    {
                                                                        _firstDOitem = false;
                                                                        _parentDO = FindDO(strAstructLevelArray[iDOSublevel], dsGOOSE);

                                                                        if (_parentDO == null)
                                                                        {
                                                                            _parentDO = new DO(nStructVersion == 2 ? strAstructLevelArray[iDOSublevel].Substring(0, 2) : strAstructLevelArray[iDOSublevel]);
                                                                            _parentDO.DOID = strAstructLevelArray[iDOSublevel];
                                                                            _parentDO.DADOIndex = iDAIndxCnt++;
                                                                            dsGOOSE.DOs.Add(_parentDO);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Deeper segments are looked up among the current
                                                                        // DO's InnerDO. A match is descended into; otherwise
                                                                        // AddDO creates the child, and the instance it
                                                                        // returns becomes the new current DO.
                                                                        _ttDO = FindDO(strAstructLevelArray[iDOSublevel], _parentDO);

                                                                        if (_ttDO == null)
                                                                        {
                                                                            _parentDO = _parentDO.AddDO(nStructVersion == 2 ? strAstructLevelArray[iDOSublevel].Substring(0, 2) : strAstructLevelArray[iDOSublevel]);
                                                                            _parentDO.DOID = strAstructLevelArray[iDOSublevel];
                                                                            _parentDO.DADOIndex = iDAIndxCnt++;
                                                                        }
                                                                        else
                                                                        {
                                                                            _parentDO = _ttDO;
                                                                        }

                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The item attaches to the deepest DO of its path,
                                                    // or directly to the dataset when the path is empty.
                                                    // Its index is taken after any DOs created for it.
                                                    if (_parentDO == null)
                                                    {
                                                        PrivateAddInfo.DADOIndex = iDAIndxCnt++;
                                                        dsGOOSE.DAs.Add(PrivateAddInfo);
                                                    }
                                                    else
                                                    {
                                                        PrivateAddInfo.DADOIndex = iDAIndxCnt++;
                                                        _parentDO.AddDA(PrivateAddInfo);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Runs after all logical devices of this IED, and only when the IED has at
                        // least one LDevice. WriteGSEGNGPSettings reads the first IED's settings
                        // each time, so repeated calls overwrite the same entries. GSSE datasets
                        // for this IED position are read next.
                        if (m_GlobalVars.F6DeviceSettingsChange)
                        {
                            WriteGSEGNGPSettings(xmlDoc, iIEDIndex);
                        }

                        //Get Runtime GSSE configuration
                        WriteGSSEMessages(xmlDoc, iIEDIndex);
                    }
                }
                // Only saved GCX2/GSX2 files restore widget file names and note content and become
                // the loaded project file. Any other file leaves sLoadedGCSFile empty.
                if (bLoadedNewFile == false)
                {
                    GetActiveWidgetFileNames(xmlDoc);
                    GetNoteContent(xmlDoc);
                    GStaticVars.sLoadedGCSFile = strFilePath;
                }
                else
                {
                    GStaticVars.sLoadedGCSFile = "";
                }
               
                try
                {
                    // Extracts the companion .sim archive next to the temporary project file into
                    // a Projects folder under the user's Personal folder. Example:
                    // "C:\tmp\proj.gcx2" gives "C:\tmp\proj.sim". Any failure, such as a missing
                    // archive or a path without a backslash, is ignored by the empty catch, and
                    // the load still returns true.
                    if (!string.IsNullOrEmpty(GStaticVars.sLoadedGCSTempFile))
                    {
                        string tempPath = GStaticVars.sLoadedGCSTempFile.Substring(0, GStaticVars.sLoadedGCSTempFile.LastIndexOf(@"\")) + "\\" + Path.GetFileNameWithoutExtension(GStaticVars.sLoadedGCSTempFile) + ".sim";
                        string destPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Obsaro\IED Simulator\Projects";
                        // The trailing separator makes the prefix test exact, so a sibling folder
                        // such as "ProjectsOld" is not treated as inside "Projects".
                        string destRoot = Path.GetFullPath(destPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        using (ZipFile zip = ZipFile.Read(tempPath))
                        {
                            foreach (ZipEntry e in zip)
                            {
                                // Each entry's full path is resolved first. An entry such as
                                // "..\x.sim" resolves outside the destination and is skipped
                                // instead of extracted. Existing files are overwritten without
                                // asking.
                                string entryPath = Path.GetFullPath(Path.Combine(destPath, e.FileName));
                                if (!entryPath.StartsWith(destRoot, StringComparison.OrdinalIgnoreCase))
                                {
                                    continue;
                                }
                                e.Extract(destPath, ExtractExistingFileAction.OverwriteSilently);
                            }
                        }
                    }
                }
                catch
                {

                }

                // Returns true also when some or all control blocks were skipped as duplicates or
                // added no dataset.
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Creates or truncates the file before writing. A failure to open the file reaches the
        /// caller, while a failure during Write is swallowed and can leave a partial file. The
        /// stream is closed in every case.
        /// </summary>
        private void ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            FileStream oFileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

            try
            {
                // Write the data 
                oFileStream.Write(_ByteArray, 0, _ByteArray.Length);
            }
            catch
            {
            }
            finally
            {
                // Close file
                oFileStream.Close();
            }
        }

        /// <summary>
        /// Reads the first Private element on the first IED whose NodeType is
        /// ActiveWidgetTrendFileName. The four widget and trend attributes are required: a missing
        /// one throws and is logged, while fields assigned before it keep their new values.
        /// TrendSVFileName is optional, and without it the previous SV trend file name stays.
        /// </summary>
        private void GetActiveWidgetFileNames(XmlDocument xmlDoc)
        {
            try
            {
                if (xmlDoc == null)
                {
                    return;
                }
                XmlNodeList activeWidgetNode = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]\r\n                                                        /*[local-name()='Private'][@NodeType='ActiveWidgetTrendFileName']");
                if (activeWidgetNode != null && activeWidgetNode.Count > 0)
                {
                    m_GlobalVars._ActivateGooseWidgetFile = activeWidgetNode[0].Attributes["WidgetGooseFileName"].Value;
                    m_GlobalVars._ActivateRuntimeWidgetFile = activeWidgetNode[0].Attributes["WidgetRuntimeFileName"].Value;
                    m_GlobalVars._ActivateGooseTrendFile = activeWidgetNode[0].Attributes["TrendGooseFileName"].Value;
                    m_GlobalVars._ActivateRuntimeTrendFile = activeWidgetNode[0].Attributes["TrendRuntimeFileName"].Value;

                    if (activeWidgetNode[0].Attributes["TrendSVFileName"] != null)
                    {
                        m_GlobalVars._ActivateSVTrendFile = activeWidgetNode[0].Attributes["TrendSVFileName"].Value;
                    }                  
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// Walks every child of the first IED's GNSettings element and then of its GPSettings
        /// element. For each child with a non-empty trimmed Device and DeviceAddress, it stores the
        /// address under the device name in _InstrumentIPList and under "SavedDevice," plus the
        /// name in GStaticVars._SavedDevices. Example: Device " R1 " is stored under "R1" and
        /// "SavedDevice,R1". Existing entries are overwritten, so a GP entry wins over a GN entry
        /// for the same device. Any exception silently stops processing.
        /// </summary>
        private void WriteGSEGNGPSettings(XmlDocument xmlDoc, int iIEDIndex)
        {
            try
            {
                string deviceName = "";
                string deviceAddress = "";
                XmlNodeList runtimeGOOSESettings = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']");
                if (runtimeGOOSESettings != null && runtimeGOOSESettings.Count > 0)
                {
                    if (runtimeGOOSESettings[0].ChildNodes.Count > 0)
                    {
                        runtimeGOOSESettings = runtimeGOOSESettings[0].ChildNodes;                      
                        for (int i = 0; i < runtimeGOOSESettings.Count; i++)
                        {
                            deviceName = "";
                            deviceAddress = "";
                            if (runtimeGOOSESettings.Item(i).Attributes["Device"] != null)
                            {
                                deviceName = runtimeGOOSESettings.Item(i).Attributes["Device"].Value.Trim();
                            }
                            else
                            {
                                deviceName = "";
                            }
                            if (runtimeGOOSESettings.Item(i).Attributes["DeviceAddress"] != null)
                            {
                                deviceAddress = runtimeGOOSESettings.Item(i).Attributes["DeviceAddress"].Value.Trim();
                            }
                            else
                            {
                                deviceAddress = "";
                            }
                            if (deviceName != "" && deviceAddress != "")
                            {
                                if (!m_GlobalVars._InstrumentIPList.ContainsKey(deviceName))
                                {
                                    m_GlobalVars._InstrumentIPList.Add(deviceName, deviceAddress);
                                }
                                else
                                {
                                    m_GlobalVars._InstrumentIPList[deviceName] = deviceAddress;
                                }
                                if (!GStaticVars._SavedDevices.ContainsKey("SavedDevice," + deviceName))
                                {
                                    GStaticVars._SavedDevices.Add("SavedDevice," + deviceName, deviceAddress);
                                }
                                else
                                {
                                    GStaticVars._SavedDevices["SavedDevice," + deviceName] = deviceAddress;
                                }
                            }
                        }
                    }
                }

                runtimeGOOSESettings = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']");
                if (runtimeGOOSESettings != null && runtimeGOOSESettings.Count > 0)
                {
                    if (runtimeGOOSESettings[0].ChildNodes.Count > 0)
                    {
                        runtimeGOOSESettings = runtimeGOOSESettings[0].ChildNodes;                       
                        for (int i = 0; i < runtimeGOOSESettings.Count; i++)
                        {
                            deviceName = "";
                            deviceAddress = "";
                            if (runtimeGOOSESettings.Item(i).Attributes["Device"] != null)
                            {
                                deviceName = runtimeGOOSESettings.Item(i).Attributes["Device"].Value.Trim();
                            }
                            else
                            {
                                deviceName = "";
                            }
                            if (runtimeGOOSESettings.Item(i).Attributes["DeviceAddress"] != null)
                            {
                                deviceAddress = runtimeGOOSESettings.Item(i).Attributes["DeviceAddress"].Value.Trim();
                            }
                            else
                            {
                                deviceAddress = "";
                            }
                            if (deviceName != "" && deviceAddress != "")
                            {
                                if (!m_GlobalVars._InstrumentIPList.ContainsKey(deviceName))
                                {
                                    m_GlobalVars._InstrumentIPList.Add(deviceName, deviceAddress);
                                }
                                else
                                {
                                    m_GlobalVars._InstrumentIPList[deviceName] = deviceAddress;
                                }
                                if (!GStaticVars._SavedDevices.ContainsKey("SavedDevice," + deviceName))
                                {
                                    GStaticVars._SavedDevices.Add("SavedDevice," + deviceName, deviceAddress);
                                }
                                else
                                {
                                    GStaticVars._SavedDevices["SavedDevice," + deviceName] = deviceAddress;
                                }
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
        /// Adds one GSSE DataSet per GSSEDATASETINFO entry in the Private data of the IED at
        /// position iIEDIndex, skipping ApplicationIDs that FindGSSEDataSet already knows. Each
        /// dataset goes into the GSSEDatasets of the IED named by its IEDName; that IED is created
        /// with DestMACAddress when missing. There is no try block here, so a missing attribute
        /// ends the caller's load with false.
        /// </summary>
        private void WriteGSSEMessages(XmlDocument xmlDoc, int iIEDIndex)
        {
            DataSet dsGOOSE;
            int iDAIndxCnt = 0;
            IED ied = null;
            XmlNodeList collRumtimeGSSE = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][" + iIEDIndex + "] /*[local-name()='Private'][@type='GSSEDATASETINFO']/*[local-name()='GSSEDATASETINFO']");

#region "Fetch Private GSSE Information nd Add to configuration list"

            foreach (XmlNode eachGsseItem in collRumtimeGSSE)
            {
                if (m_GlobalVars.IEDColl.FindGSSEDataSet(eachGsseItem.Attributes["ApplicationID"].Value) != null)
                {
                    continue;
                }

                // Counts only the datasets added by this call, so the first new GSSE dataset gets
                // index 1.
                iDAIndxCnt++;
                // The required attributes are ApplicationID, VLANID, Priority, MACAddress,
                // TestMode, Totalbit, ShowLiveData and SourceMACAdd. GetNamedItem returns null for
                // a missing one, and the Value access then throws.
                dsGOOSE = new DataSet("(GSSE)", "", eachGsseItem.Attributes.GetNamedItem("ApplicationID").Value.ToString(), 0, iDAIndxCnt, eachGsseItem.Attributes.GetNamedItem("VLANID").Value.ToString(), eachGsseItem.Attributes.GetNamedItem("Priority").Value.ToString(), eachGsseItem.Attributes.GetNamedItem("MACAddress").Value.ToString(), "", eachGsseItem.Attributes.GetNamedItem("ApplicationID").Value.ToString(), "", "", true, "0", "1200", "0", "0", "", 2000);
                dsGOOSE.HasControlBlock = true;
                // TestMode and ShowLiveData count as true only for "true" in any case; "1" gives
                // false here.
                dsGOOSE.TestMode = (eachGsseItem.Attributes.GetNamedItem("TestMode").Value.ToUpper().Equals("TRUE") ? true : false);
                // An empty Totalbit gives 0; otherwise the value must parse as an integer.
                dsGOOSE.NoOfDv = eachGsseItem.Attributes.GetNamedItem("Totalbit").Value.Length > 0 ? int.Parse(eachGsseItem.Attributes.GetNamedItem("Totalbit").Value.ToString()) : 0;
                dsGOOSE.ISGoose = false;
                dsGOOSE.ShowLiveData = (eachGsseItem.Attributes.GetNamedItem("ShowLiveData").Value.ToUpper().Equals("TRUE") ? true : false);
                dsGOOSE.SourceMACAddress = eachGsseItem.Attributes.GetNamedItem("SourceMACAdd").Value;
                ied = m_GlobalVars.IEDColl[dsGOOSE.IEDName];

                if (ied == null)
                {
                    ied = new IED(dsGOOSE.IEDName, dsGOOSE.DestMACAddress, "");
                    m_GlobalVars.IEDColl.AddIED(ied);
                }
                ied.GSSEDatasets.Add(dsGOOSE);
                // Item rows are always read from the first IED's Private data and matched to this
                // dataset by ApplicationID, whatever iIEDIndex is.
                XmlNodeList collRumtimeDataItemGSSE = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1] /*[local-name()='Private'][@type='GSSEDATASETINFO']/*[local-name()='GSSEDATASETINFO'] /*[local-name()='GSSEDataItemInfo'][@ApplicationID='" + eachGsseItem.Attributes.GetNamedItem("ApplicationID").Value.ToString() + "']");
                string strGSSEItems = "";
                DA _ttDA = null;
                int structLevels = 0;
                string sGSSELabel = "";
                DA.DataTypes eDataType;

                // Items are numbered from 1 by position. The first 32 (positions 0 to 31) get type
                // DNA and later ones get Ust, so the 33rd item is named "33" with type Ust.
                // DADOIndex is the 0-based position.
                foreach (XmlNode eachItem in collRumtimeDataItemGSSE)
                {
                    if (structLevels < 32)
                    {
                        eDataType = DA.DataTypes.DNA;
                        strGSSEItems = "DNA";
                    }
                    else
                    {
                        eDataType = DA.DataTypes.Ust;
                        strGSSEItems = "Ust";
                    }

                    _ttDA = new DA((structLevels + 1).ToString(), eDataType, strGSSEItems, "00", dsGOOSE);

                    _ttDA.DADOIndex = structLevels;
                    // The item attributes DefualtLabel, DefualtValue, SCLDetails, SetInput,
                    // SetOutput, ShowLiveData and Name are required, with exactly these spellings.
                    // The three flags are true only for "true" in any case.
                    _ttDA.DefaultLabel = eachItem.Attributes.GetNamedItem("DefualtLabel").Value;
                    _ttDA.DefaultValue = eachItem.Attributes.GetNamedItem("DefualtValue").Value;
                    _ttDA.SCLDetails = eachItem.Attributes.GetNamedItem("SCLDetails").Value.ToString();
                    _ttDA.GNConfigured = (eachItem.Attributes.GetNamedItem("SetInput").Value.ToUpper().Equals("TRUE") ? true : false);
                    _ttDA.GPConfigured = (eachItem.Attributes.GetNamedItem("SetOutput").Value.ToUpper().Equals("TRUE") ? true : false);
                    _ttDA.ShowLiveData = (eachItem.Attributes.GetNamedItem("ShowLiveData").Value.ToUpper().Equals("TRUE") ? true : false);

                    dsGOOSE.AddDA(_ttDA);
                    sGSSELabel = eachItem.Attributes.GetNamedItem("Name").Value;

                    structLevels++;

                    // The item is registered for live data when either the dataset or the item
                    // asks for it.
                    if (dsGOOSE.ShowLiveData || _ttDA.ShowLiveData)
                    {
                        m_GlobalVars.m_LiveDataItems.Add(new LiveDataItem(_ttDA));
                        dsGOOSE.setUIDisplayValue(_ttDA.ShowLiveData, _ttDA, m_GlobalVars);
                    }

                    if (_ttDA.GNConfigured)
                    {
                        m_GlobalVars.IEDColl.GNAvailable.Add(_ttDA);
                    }
                    if (_ttDA.GPConfigured)
                    {
                        m_GlobalVars.IEDColl.GPAvailable.Add(_ttDA);
                    }
                    // GN/GP configuration items are matched by using the item's Name attribute as
                    // the DOName.
                    GetGpGn(xmlDoc, _ttDA, sGSSELabel);
                }

            }
#endregion
        }

        /// <summary>
        /// For each GNSettings and GPSettings item whose DOName matches, adds one configuration
        /// item holding only the DA, then stores the two match counts on the DA. Unlike GetGpGn, it
        /// copies no device, port or value attributes and does not check the dataset or control
        /// block.
        /// </summary>
        private void WriteGSSEGpGn(XmlDocument xmlDoc, string Doname, DA _da)
        {
            XmlNodeList GnPrivateInfoList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items'][@DOName='" + Doname + "']");
            int gnItemCount = 0;
            for (gnItemCount = 0; gnItemCount < GnPrivateInfoList.Count; gnItemCount++)
            {
                m_GlobalVars.IEDColl.GNConfItems.Add(new GNConfigItem(_da));
            }

            XmlNodeList GpPrivateInfoList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items'][@DOName='" + Doname + "']");
            for (int itemCount = 0; itemCount < GpPrivateInfoList.Count; itemCount++)
            {
                m_GlobalVars.IEDColl.GPConfItems.Add(new GPConfigItem(_da));
            }
            _da.GNCount = GnPrivateInfoList.Count;
            _da.GPCount = GpPrivateInfoList.Count;
        }

        /// <summary>
        /// Returns the first top-level DO of the dataset whose DOID equals the given text exactly
        /// (case-sensitive), or null. Nested DOs are not searched.
        /// </summary>
        private DO FindDO(string DOID, DataSet dataset)
        {
            var results = dataset.DOs.Cast<DO>().Where((DO _do) => { return _do.DOID == DOID; });

            if (results.Count() > 0)
            {
                return results.ElementAt(0);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The same search limited to the direct InnerDO children of ParentDO, used while walking a
        /// DO path one level at a time.
        /// </summary>
        private DO FindDO(string DOID, DO ParentDO)
        {
            var results = ParentDO.InnerDO.Cast<DO>().Where((DO _do) => { return _do.DOID == DOID; });

            if (results.Count() > 0)
            {
                return results.ElementAt(0);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a DA from one data item node of a DataSetInfo entry. It registers the DA in
        /// GNAvailable, GPAvailable and the live-data list as its flags require, and loads its
        /// GN/GP configuration through GetGpGn. Missing attributes fall back to the defaults below.
        /// It returns null for a null node or when any step throws, and the caller then skips the
        /// item.
        /// </summary>
        private DA FetchPrivateInfo(XmlNode DataItemAddInfo, DataSet dataset)
        {
            try
            {
                string ShowLiveData = "false";
                string SCLDetails = "";
                string sAssignedOutputCnt = "0";
                string sAssignedInputCnt = "0";
                string SetInput = "false";
                string SetOutput = "false";
                string sDefualtValue = "";
                string sDefualtLabel = "";
                string DataITemName = "";
                string sDANAme = "";
                string sDAName = "";
                if (DataItemAddInfo != null)
                {
                    if (DataItemAddInfo.Attributes["ShowLiveData"] != null)
                    {
                        ShowLiveData = DataItemAddInfo.Attributes["ShowLiveData"].Value;
                    }
                    if (DataItemAddInfo.Attributes["DefualtLabel"] != null)
                    {
                        sDefualtLabel = DataItemAddInfo.Attributes["DefualtLabel"].Value;
                    }
                    if (DataItemAddInfo.Attributes["DefualtValue"] != null)
                    {
                        sDefualtValue = DataItemAddInfo.Attributes["DefualtValue"].Value;
                    }
                    if (DataItemAddInfo.Attributes["SetInput"] != null)
                    {
                        SetInput = DataItemAddInfo.Attributes["SetInput"].Value;
                    }
                    if (DataItemAddInfo.Attributes["SetOutput"] != null)
                    {
                        SetOutput = DataItemAddInfo.Attributes["SetOutput"].Value;
                    }
                    if (DataItemAddInfo.Attributes["DataITemName"] != null)
                    {
                        DataITemName = DataItemAddInfo.Attributes["DataITemName"].Value;
                    }
                    // An empty count string becomes "0". A non-numeric one makes int.Parse below
                    // throw, so the item is dropped before anything is registered.
                    if (DataItemAddInfo.Attributes["AssignedInputCnt"] != null)
                    {
                        if (DataItemAddInfo.Attributes["AssignedInputCnt"].Value != "")
                        {
                            sAssignedInputCnt = DataItemAddInfo.Attributes["AssignedInputCnt"].Value;
                        }
                        else
                        {
                            sAssignedInputCnt = "0";
                        }
                    }
                    if (DataItemAddInfo.Attributes["AssignedOutputCnt"] != null)
                    {
                        if (DataItemAddInfo.Attributes["AssignedOutputCnt"].Value != "")
                        {
                            sAssignedOutputCnt = DataItemAddInfo.Attributes["AssignedOutputCnt"].Value;
                        }
                        else
                        {
                            sAssignedOutputCnt = "0";
                        }
                    }
                    if (DataItemAddInfo.Attributes["SCLDetails"] != null)
                    {
                        try
                        {
                            SCLDetails = DataItemAddInfo.Attributes["SCLDetails"].Value;
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                            SCLDetails = "";
                        }
                    }
                    // The DA type code is the first three characters of Name, e.g. "Boolean" gives
                    // "Boo"; shorter names are used whole. GetGpGn still receives the full Name.
                    if(DataItemAddInfo.Attributes["Name"] != null)
                    {
                        sDANAme = DataItemAddInfo.Attributes["Name"].Value;
                        sDAName = sDANAme;
                        if(sDAName.Length > 3)
                        {
                            sDAName = sDAName.Substring(0, 3);
                        }
                    }
                    // GlobalVariables.GetDataType chooses the type from the code, the default
                    // value and the item name. The Name property is then set to DataITemName,
                    // which is empty when that attribute is missing.
                    DA newDA = new DA(sDAName, m_GlobalVars.GetDataType(sDAName,sDefualtValue,DataITemName,""), dataset);
                    newDA.SCLDetails = SCLDetails;
                    newDA.GNCount = int.Parse(sAssignedInputCnt);
                    newDA.GPCount = int.Parse(sAssignedOutputCnt);
                    // The flags accept "1" or "true" in any case; everything else, including the
                    // default "false", gives false.
                    newDA.GNConfigured = (SetInput == "1" || SetInput.ToLower() == "true") ? true : false;
                    newDA.GPConfigured = (SetOutput == "1" || SetOutput.ToLower() == "true" || SetOutput == "1") ? true : false;
                    newDA.DefaultValue = sDefualtValue;
                    newDA.DefaultLabel = sDefualtLabel;
                    newDA.Name = DataITemName;
                    newDA.ShowLiveData = (ShowLiveData == "1" || ShowLiveData.ToLower() == "true" || ShowLiveData == "1") ? true : false;
                    if (newDA.GNConfigured)
                    {
                        m_GlobalVars.IEDColl.GNAvailable.Add(newDA);
                    }

                    if (newDA.GPConfigured)
                    {
                        m_GlobalVars.IEDColl.GPAvailable.Add(newDA);
                    }

                    // OwnerDocument is the document being loaded, so GN/GP settings are read from
                    // the same file.
                    GetGpGn(DataItemAddInfo.OwnerDocument, newDA, sDANAme);

                    // The caller sets the dataset's own ShowLiveData before it fetches items, so a
                    // dataset-level flag puts every item on the live-data list.
                    if (newDA.ShowLiveData || dataset.ShowLiveData)
                    {
                        m_GlobalVars.m_LiveDataItems.Add(new LiveDataItem(newDA));
                        dataset.setUIDisplayValue(newDA.ShowLiveData, newDA, m_GlobalVars);
                    }
                    return newDA;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Clears sNoteContent first so that a file without a NoteContent element does not keep the
        /// previous file's note. Otherwise the element's text is stored as it is.
        /// </summary>
        private void GetNoteContent(XmlDocument xmlDoc)
        {
            try
            {
                m_GlobalVars.sNoteContent = "";
                XmlNode noteContentNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1] /*[local-name()='Private'][@type='NoteContent']");
                if (noteContentNode != null)
                {
                    m_GlobalVars.sNoteContent = noteContentNode.InnerText;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the IEDs object that Serializer deserializes from the text of the first IED's
        /// IEDData Private element. It returns null when the element is missing or empty, when
        /// deserialization yields nothing or an object of another type, or on any exception, which
        /// is logged to both logs with the file name.
        /// </summary>
        private IEDs GetIEDData(XmlDocument xmlDoc, string FileName)
        {
            try
            {
                XmlNode SerializedDataNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='IEDData']");
                if (SerializedDataNode != null)
                {
                    if(SerializedDataNode.InnerText == null)
                    {
                        return null;
                    }
                    if (SerializedDataNode.InnerText.Length == 0)
                    {
                        return null;
                    }
                    Serializer serializer = new Serializer(m_GlobalVars);
                    object obj = null;
                    serializer.GetDeSerailizedDataAsObject(SerializedDataNode.InnerText, out obj);
                    if (obj == null)
                    {
                        return null;
                    }
                    return (obj as IEDs);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Could not Parse file: " + FileName, ex);
                return null;
            }
        }
        /// <summary>
        /// Creates GN and GP configuration items for one DA from the first IED's settings whose
        /// DOName equals Doname. A GN entry is accepted only when both DATASETNAME and
        /// ControlBlockRef match the DA's dataset name and control block reference. Both attributes
        /// are required on every entry read. Accepted items are appended to GNConfItems or
        /// GPConfItems.
        /// </summary>
        private void GetGpGn(XmlDocument xmlDoc, DA da, string Doname)
        {
            GNConfigItem gnconfig = null;
            GPConfigItem gpconfig = null;
            XmlNodeList GnPrivateInfoList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items'][@DOName='" + Doname + "']");
            int gnItemCount = 0;
            for (gnItemCount = 0; gnItemCount < GnPrivateInfoList.Count; gnItemCount++)
            {
                gnconfig = new GNConfigItem(da);
                if (GnPrivateInfoList.Item(gnItemCount).Attributes["DATASETNAME"].Value == da.Dataset.DataSetName && GnPrivateInfoList.Item(gnItemCount).Attributes["ControlBlockRef"].Value == da.ControlBlockRef)
                {
                    if (GnPrivateInfoList.Item(gnItemCount).Attributes["Device"] != null)
                    {
                        gnconfig.DeviceName = GnPrivateInfoList.Item(gnItemCount).Attributes["Device"].Value;
                    }
                    else
                    {
                        gnconfig.DeviceName = "";
                    }
                    if (GnPrivateInfoList.Item(gnItemCount).Attributes["DeviceAddress"] != null)
                    {
                        gnconfig.DeviceAddress = GnPrivateInfoList.Item(gnItemCount).Attributes["DeviceAddress"].Value;
                    }
                    else
                    {
                        gnconfig.DeviceAddress = "";
                    }
                    // PortNo is kept as Position, and the part after its first two characters
                    // becomes PositionNo, so "GN12" gives 12. A two-character value leaves
                    // PositionNo unchanged, and a non-numeric suffix throws. A missing PortNo
                    // means "GN1" and 1.
                    if (GnPrivateInfoList.Item(gnItemCount).Attributes["PortNo"] != null)
                    {
                        gnconfig.Position = GnPrivateInfoList.Item(gnItemCount).Attributes["PortNo"].Value;
                        if (GnPrivateInfoList.Item(gnItemCount).Attributes["PortNo"].Value.Length > 2)
                        {
                            gnconfig.PositionNo = int.Parse(GnPrivateInfoList.Item(gnItemCount).Attributes["PortNo"].Value.Substring(2));
                        }
                    }
                    else
                    {
                        gnconfig.Position = "GN1";
                        gnconfig.PositionNo = 1;
                    }

                    // Longer EXP values are cut to their first character when it is one of = > ≥ <
                    // ≤ ≠, and replaced by "=" otherwise: "≥x" gives "≥", "ab" gives "=". A single
                    // character is kept as it is, and a missing EXP means "=".
                    if (GnPrivateInfoList.Item(gnItemCount).Attributes["EXP"] != null)
                    {
                        gnconfig.Exp = GnPrivateInfoList.Item(gnItemCount).Attributes["EXP"].Value;
                        if (gnconfig.Exp.Length > 1)
                        {
                            if ((gnconfig.Exp[0] != '=') && (gnconfig.Exp[0] != '>') && (gnconfig.Exp[0] != '≥') && (gnconfig.Exp[0] != '<') && (gnconfig.Exp[0] != '≤') && (gnconfig.Exp[0] != '≠'))
                            {
                                gnconfig.Exp = "=";
                            }
                            else
                            {
                                gnconfig.Exp = gnconfig.Exp[0] + "";
                            }
                        }
                    }
                    else
                    {
                        gnconfig.Exp = "=";
                    }
                    if (GnPrivateInfoList.Item(gnItemCount).Attributes["Label"] != null)
                    {
                        gnconfig.Label = GnPrivateInfoList.Item(gnItemCount).Attributes["Label"].Value;
                    }
                    else
                    {
                        gnconfig.Label = "";
                    }
                    // For GN entries, DefaultValue also seeds the current Value.
                    if (GnPrivateInfoList.Item(gnItemCount).Attributes["DefaultValue"] != null)
                    {
                        gnconfig.DefaultValue = GnPrivateInfoList.Item(gnItemCount).Attributes["DefaultValue"].Value;
                        gnconfig.Value = GnPrivateInfoList.Item(gnItemCount).Attributes["DefaultValue"].Value;
                    }
                    else
                    {
                        gnconfig.DefaultValue = "";
                        gnconfig.Value = "";
                    }
                    if (GnPrivateInfoList.Item(gnItemCount).Attributes["ComplexExpStatus"] != null)
                    {
                        gnconfig.ComplexExpStatus = GnPrivateInfoList.Item(gnItemCount).Attributes["ComplexExpStatus"].Value;
                    }
                    else
                    {
                        gnconfig.ComplexExpStatus = "";
                    }
                    m_GlobalVars.IEDColl.GNConfItems.Add(gnconfig);
                }
            }

            // The GP side uses OR. An entry whose dataset name matches but whose control block
            // reference differs is still accepted, and a DatasetRef is built for it.
            XmlNodeList GpPrivateInfoList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items'][@DOName='" + Doname + "']");
            int itemCount = 0;
            for (itemCount = 0; itemCount < GpPrivateInfoList.Count; itemCount++)
            {
                gpconfig = new GPConfigItem(da);
                if (GpPrivateInfoList.Item(itemCount).Attributes["DATASETNAME"].Value == da.Dataset.DataSetName || GpPrivateInfoList.Item(itemCount).Attributes["ControlBlockRef"].Value == da.ControlBlockRef)
                {
                    if (GpPrivateInfoList.Item(itemCount).Attributes["Device"] != null)
                    {
                        gpconfig.DeviceName = GpPrivateInfoList.Item(itemCount).Attributes["Device"].Value;
                    }
                    else
                    {
                        gpconfig.DeviceName = "";
                    }
                    if (GpPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"] != null)
                    {
                        gpconfig.DeviceAddress = GpPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"].Value;
                    }
                    else
                    {
                        gpconfig.DeviceAddress = "";
                    }
                    if (GpPrivateInfoList.Item(itemCount).Attributes["PortNo"] != null)
                    {
                        gpconfig.Position = GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value;
                        if (GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Length > 2)
                        {
                            gpconfig.PositionNo = int.Parse(GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Substring(2));
                        }
                    }
                    else
                    {
                        gpconfig.Position = "GP1";
                        gpconfig.PositionNo = 1;
                    }

                    // A missing TrueValue or FalseValue defaults to "0".
                    if (GpPrivateInfoList.Item(itemCount).Attributes["TrueValue"] != null)
                    {
                        gpconfig.TrueValue = GpPrivateInfoList.Item(itemCount).Attributes["TrueValue"].Value;
                    }
                    else
                    {
                        gpconfig.TrueValue = "0";
                    }

                    if (GpPrivateInfoList.Item(itemCount).Attributes["FalseValue"] != null)
                    {
                        gpconfig.FalseValue = GpPrivateInfoList.Item(itemCount).Attributes["FalseValue"].Value;
                    }
                    else
                    {
                        gpconfig.FalseValue = "0";
                    }

                    if (GpPrivateInfoList.Item(itemCount).Attributes["Label"] != null)
                    {
                        gpconfig.Label = GpPrivateInfoList.Item(itemCount).Attributes["Label"].Value;
                    }
                    else
                    {
                        gpconfig.Label = "";
                    }
                    if (GpPrivateInfoList.Item(itemCount).Attributes["DefaultValue"] != null)
                    {
                        gpconfig.DefaultValue = GpPrivateInfoList.Item(itemCount).Attributes["DefaultValue"].Value;
                    }
                    else
                    {
                        gpconfig.DefaultValue = "";
                    }
                    // Rebuilds the dataset reference with the same rule the SCL walk uses. With
                    // IED "IED1", LD "LD0" and dataset "DS1" it is "IED1LD0/LLN0$DS1". An LD name
                    // that contains the IED name, or is contained in it, is used alone, and an
                    // empty LD name gives "IED1/LLN0$DS1".
                    if (gpconfig.Da.Dataset.LDName != "")
                    {
                        if (gpconfig.Da.Dataset.LDName.Contains(gpconfig.Da.Dataset.IEDName))
                        {
                            gpconfig.DatasetRef = gpconfig.Da.Dataset.LDName + "/LLN0$" + gpconfig.Da.Dataset.DataSetName;
                        }
                        else if (gpconfig.Da.Dataset.IEDName.Contains(gpconfig.Da.Dataset.LDName))
                        {
                            gpconfig.DatasetRef = gpconfig.Da.Dataset.LDName + "/LLN0$" + gpconfig.Da.Dataset.DataSetName;
                        }
                        else
                        {
                            gpconfig.DatasetRef = gpconfig.Da.Dataset.IEDName + gpconfig.Da.Dataset.LDName + "/LLN0$" + gpconfig.Da.Dataset.DataSetName;
                        }
                    }
                    else
                    {
                        gpconfig.DatasetRef = gpconfig.Da.Dataset.IEDName + "/LLN0$" + gpconfig.Da.Dataset.DataSetName;
                    }

                    m_GlobalVars.IEDColl.GPConfItems.Add(gpconfig);
                }
            }
        }
        /// <summary>
        /// Restores GN/GP configuration for the datasets of one logical device after a serialized
        /// load. Every settings item of the first IED is tried: its DatasetRef must resolve through
        /// FindDataSetByRef in this device, and its DAName must parse as the number passed to
        /// FindDA. A configuration item is created for each matching entry. A non-numeric DAName
        /// throws to the caller.
        /// </summary>
        private void GetGpGn(XmlDocument xmlDoc, LogicalDevice ld)
        {
            GNConfigItem gnconfig = null;
            GPConfigItem gpconfig = null;
            XmlNodeList GnPrivateInfoList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items']");
            DA daitem = null;
            DataSet gsedataset = null;
            for (int itemCount = 0; itemCount < GnPrivateInfoList.Count; itemCount++)
            {
                gsedataset = ld.FindDataSetByRef(GnPrivateInfoList.Item(itemCount).Attributes["DatasetRef"].Value);
                if (gsedataset != null)
                {
                    daitem = gsedataset.FindDA(int.Parse(GnPrivateInfoList.Item(itemCount).Attributes["DAName"].Value));
                    if (daitem != null)
                    {
                        // Contains keeps a DA from being listed twice when several entries point
                        // at it.
                        if (!m_GlobalVars.IEDColl.GNAvailable.Contains(daitem))
                        {
                            m_GlobalVars.IEDColl.GNAvailable.Add(daitem);
                        }
                        gnconfig = new GNConfigItem(daitem);
                        if (GnPrivateInfoList.Item(itemCount).Attributes["Device"] != null)
                        {
                            gnconfig.DeviceName = GnPrivateInfoList.Item(itemCount).Attributes["Device"].Value;
                        }
                        else
                        {
                            gnconfig.DeviceName = "";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"] != null)
                        {
                            gnconfig.DeviceAddress = GnPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"].Value;
                        }
                        else
                        {
                            gnconfig.DeviceAddress = "";
                        }
                        // Port, expression and value defaults follow the same rules as in the
                        // DA-based GetGpGn overload.
                        if (GnPrivateInfoList.Item(itemCount).Attributes["PortNo"] != null)
                        {
                            gnconfig.Position = GnPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value;
                            if (GnPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Length > 2)
                            {
                                gnconfig.PositionNo = int.Parse(GnPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Substring(2));
                            }
                        }
                        else
                        {
                            gnconfig.Position = "GN1";
                            gnconfig.PositionNo = 1;
                        }

                        if (GnPrivateInfoList.Item(itemCount).Attributes["EXP"] != null)
                        {
                            gnconfig.Exp = GnPrivateInfoList.Item(itemCount).Attributes["EXP"].Value;
                            if (gnconfig.Exp.Length > 1)
                            {
                                if ((gnconfig.Exp[0] != '=') && (gnconfig.Exp[0] != '>') && (gnconfig.Exp[0] != '≥') && (gnconfig.Exp[0] != '<') && (gnconfig.Exp[0] != '≤') && (gnconfig.Exp[0] != '≠'))
                                {
                                    gnconfig.Exp = "=";
                                }
                                else
                                {
                                    gnconfig.Exp = gnconfig.Exp[0] + "";
                                }
                            }
                        }
                        else
                        {
                            gnconfig.Exp = "=";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["Label"] != null)
                        {
                            gnconfig.Label = GnPrivateInfoList.Item(itemCount).Attributes["Label"].Value;
                        }
                        else
                        {
                            gnconfig.Label = "";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["DefaultValue"] != null)
                        {
                            gnconfig.DefaultValue = GnPrivateInfoList.Item(itemCount).Attributes["DefaultValue"].Value;
                            gnconfig.Value = GnPrivateInfoList.Item(itemCount).Attributes["DefaultValue"].Value;
                        }
                        else
                        {
                            gnconfig.DefaultValue = "";
                            gnconfig.Value = "";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["ComplexExpStatus"] != null)
                        {
                            gnconfig.ComplexExpStatus = GnPrivateInfoList.Item(itemCount).Attributes["ComplexExpStatus"].Value;
                        }
                        else
                        {
                            gnconfig.ComplexExpStatus = "";
                        }
                        m_GlobalVars.IEDColl.GNConfItems.Add(gnconfig);
                    }
                }
            }

            // GP entries go through the same dataset and DA lookup. Their TrueValue and FalseValue
            // default to "0".
            XmlNodeList GpPrivateInfoList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items']");
            for (int itemCount = 0; itemCount < GpPrivateInfoList.Count; itemCount++)
            {
                gsedataset = ld.FindDataSetByRef(GpPrivateInfoList.Item(itemCount).Attributes["DatasetRef"].Value);
                if (gsedataset != null)
                {
                    daitem = gsedataset.FindDA(int.Parse(GpPrivateInfoList.Item(itemCount).Attributes["DAName"].Value));
                    if (daitem != null)
                    {
                        if (!m_GlobalVars.IEDColl.GPAvailable.Contains(daitem))
                        {
                            m_GlobalVars.IEDColl.GPAvailable.Add(daitem);
                        }
                        gpconfig = new GPConfigItem(daitem);
                        if (GpPrivateInfoList.Item(itemCount).Attributes["Device"] != null)
                        {
                            gpconfig.DeviceName = GpPrivateInfoList.Item(itemCount).Attributes["Device"].Value;
                        }
                        else
                        {
                            gpconfig.DeviceName = "";
                        }
                        if (GpPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"] != null)
                        {
                            gpconfig.DeviceAddress = GpPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"].Value;
                        }
                        else
                        {
                            gpconfig.DeviceAddress = "";
                        }
                        if (GpPrivateInfoList.Item(itemCount).Attributes["PortNo"] != null)
                        {
                            gpconfig.Position = GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value;
                            if (GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Length > 2)
                            {
                                gpconfig.PositionNo = int.Parse(GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Substring(2));
                            }
                        }
                        else
                        {
                            gpconfig.Position = "GP1";
                            gpconfig.PositionNo = 1;
                        }

                        if (GpPrivateInfoList.Item(itemCount).Attributes["TrueValue"] != null)
                        {
                            gpconfig.TrueValue = GpPrivateInfoList.Item(itemCount).Attributes["TrueValue"].Value;
                        }
                        else
                        {
                            gpconfig.TrueValue = "0";
                        }

                        if (GpPrivateInfoList.Item(itemCount).Attributes["FalseValue"] != null)
                        {
                            gpconfig.FalseValue = GpPrivateInfoList.Item(itemCount).Attributes["FalseValue"].Value;
                        }
                        else
                        {
                            gpconfig.FalseValue = "0";
                        }

                        if (GpPrivateInfoList.Item(itemCount).Attributes["Label"] != null)
                        {
                            gpconfig.Label = GpPrivateInfoList.Item(itemCount).Attributes["Label"].Value;
                        }
                        else
                        {
                            gpconfig.Label = "";
                        }
                        if (GpPrivateInfoList.Item(itemCount).Attributes["DefaultValue"] != null)
                        {
                            gpconfig.DefaultValue = GpPrivateInfoList.Item(itemCount).Attributes["DefaultValue"].Value;
                        }
                        else
                        {
                            gpconfig.DefaultValue = "";
                        }
                        m_GlobalVars.IEDColl.GPConfItems.Add(gpconfig);
                    }
                }
            }
        }
        /// <summary>
        /// The same restoration as the logical-device overload, but for GSSE datasets. Each
        /// settings item is matched to a dataset of this IED by its ApplicationID attribute instead
        /// of DatasetRef, and to a DA by the number in DAName.
        /// </summary>
        private void GetGSSEGpGn(XmlDocument xmlDoc, IED ied)
        {
            GNConfigItem gnconfig = null;
            GPConfigItem gpconfig = null;
            XmlNodeList GnPrivateInfoList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items']");
            DA daitem = null;
            DataSet gsedataset = null;
            for (int itemCount = 0; itemCount < GnPrivateInfoList.Count; itemCount++)
            {
                gsedataset = ied.FindGSSEDataset(GnPrivateInfoList.Item(itemCount).Attributes["ApplicationID"].Value);
                if (gsedataset != null)
                {
                    daitem = gsedataset.FindDA(int.Parse(GnPrivateInfoList.Item(itemCount).Attributes["DAName"].Value));
                    if (daitem != null)
                    {
                        if (!m_GlobalVars.IEDColl.GNAvailable.Contains(daitem))
                        {
                            m_GlobalVars.IEDColl.GNAvailable.Add(daitem);
                        }
                        gnconfig = new GNConfigItem(daitem);
                        if (GnPrivateInfoList.Item(itemCount).Attributes["Device"] != null)
                        {
                            gnconfig.DeviceName = GnPrivateInfoList.Item(itemCount).Attributes["Device"].Value;
                        }
                        else
                        {
                            gnconfig.DeviceName = "";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"] != null)
                        {
                            gnconfig.DeviceAddress = GnPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"].Value;
                        }
                        else
                        {
                            gnconfig.DeviceAddress = "";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["PortNo"] != null)
                        {
                            gnconfig.Position = GnPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value;
                            if (GnPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Length > 2)
                            {
                                gnconfig.PositionNo = int.Parse(GnPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Substring(2));
                            }
                        }
                        else
                        {
                            gnconfig.Position = "GN1";
                            gnconfig.PositionNo = 1;
                        }

                        if (GnPrivateInfoList.Item(itemCount).Attributes["EXP"] != null)
                        {
                            gnconfig.Exp = GnPrivateInfoList.Item(itemCount).Attributes["EXP"].Value;
                            if (gnconfig.Exp.Length > 1)
                            {
                                if ((gnconfig.Exp[0] != '=') && (gnconfig.Exp[0] != '>') && (gnconfig.Exp[0] != '≥') && (gnconfig.Exp[0] != '<') && (gnconfig.Exp[0] != '≤') && (gnconfig.Exp[0] != '≠'))
                                {
                                    gnconfig.Exp = "=";
                                }
                                else
                                {
                                    gnconfig.Exp = gnconfig.Exp[0] + "";
                                }
                            }
                        }
                        else
                        {
                            gnconfig.Exp = "=";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["Label"] != null)
                        {
                            gnconfig.Label = GnPrivateInfoList.Item(itemCount).Attributes["Label"].Value;
                        }
                        else
                        {
                            gnconfig.Label = "";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["DefaultValue"] != null)
                        {
                            gnconfig.DefaultValue = GnPrivateInfoList.Item(itemCount).Attributes["DefaultValue"].Value;
                            gnconfig.Value = GnPrivateInfoList.Item(itemCount).Attributes["DefaultValue"].Value;
                        }
                        else
                        {
                            gnconfig.DefaultValue = "";
                            gnconfig.Value = "";
                        }
                        if (GnPrivateInfoList.Item(itemCount).Attributes["ComplexExpStatus"] != null)
                        {
                            gnconfig.ComplexExpStatus = GnPrivateInfoList.Item(itemCount).Attributes["ComplexExpStatus"].Value;
                        }
                        else
                        {
                            gnconfig.ComplexExpStatus = "";
                        }
                        m_GlobalVars.IEDColl.GNConfItems.Add(gnconfig);
                    }
                }
            }

            XmlNodeList GpPrivateInfoList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items']");
            for (int itemCount = 0; itemCount < GpPrivateInfoList.Count; itemCount++)
            {
                gsedataset = ied.FindGSSEDataset(GpPrivateInfoList.Item(itemCount).Attributes["ApplicationID"].Value);
                if (gsedataset != null)
                {
                    daitem = gsedataset.FindDA(int.Parse(GpPrivateInfoList.Item(itemCount).Attributes["DAName"].Value));
                    if (daitem != null)
                    {
                        if (!m_GlobalVars.IEDColl.GPAvailable.Contains(daitem))
                        {
                            m_GlobalVars.IEDColl.GPAvailable.Add(daitem);
                        }
                        gpconfig = new GPConfigItem(daitem);
                        if (GpPrivateInfoList.Item(itemCount).Attributes["Device"] != null)
                        {
                            gpconfig.DeviceName = GpPrivateInfoList.Item(itemCount).Attributes["Device"].Value;
                        }
                        else
                        {
                            gpconfig.DeviceName = "";
                        }
                        if (GpPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"] != null)
                        {
                            gpconfig.DeviceAddress = GpPrivateInfoList.Item(itemCount).Attributes["DeviceAddress"].Value;
                        }
                        else
                        {
                            gpconfig.DeviceAddress = "";
                        }
                        if (GpPrivateInfoList.Item(itemCount).Attributes["PortNo"] != null)
                        {
                            gpconfig.Position = GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value;
                            if (GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Length > 2)
                            {
                                gpconfig.PositionNo = int.Parse(GpPrivateInfoList.Item(itemCount).Attributes["PortNo"].Value.Substring(2));
                            }
                        }
                        else
                        {
                            gpconfig.Position = "GP1";
                            gpconfig.PositionNo = 1;
                        }

                        if (GpPrivateInfoList.Item(itemCount).Attributes["TrueValue"] != null)
                        {
                            gpconfig.TrueValue = GpPrivateInfoList.Item(itemCount).Attributes["TrueValue"].Value;
                        }
                        else
                        {
                            gpconfig.TrueValue = "0";
                        }

                        if (GpPrivateInfoList.Item(itemCount).Attributes["FalseValue"] != null)
                        {
                            gpconfig.FalseValue = GpPrivateInfoList.Item(itemCount).Attributes["FalseValue"].Value;
                        }
                        else
                        {
                            gpconfig.FalseValue = "0";
                        }

                        if (GpPrivateInfoList.Item(itemCount).Attributes["Label"] != null)
                        {
                            gpconfig.Label = GpPrivateInfoList.Item(itemCount).Attributes["Label"].Value;
                        }
                        else
                        {
                            gpconfig.Label = "";
                        }
                        if (GpPrivateInfoList.Item(itemCount).Attributes["DefaultValue"] != null)
                        {
                            gpconfig.DefaultValue = GpPrivateInfoList.Item(itemCount).Attributes["DefaultValue"].Value;
                        }
                        else
                        {
                            gpconfig.DefaultValue = "";
                        }
                        m_GlobalVars.IEDColl.GPConfItems.Add(gpconfig);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Loads the older layout, in which each control block and each data item is an anyType
        /// element with named child elements. Control blocks with the same reference, name and
        /// appID as an existing dataset are listed in repeatingstations and skipped. GN/GP settings
        /// are read only from GCX files. Any exception shows the load-error box and returns false;
        /// datasets already added stay.
        /// </summary>
        public bool FillGOOSE1SubstationMessages(string strFilePath)
        {
            // Only the empty string is rejected here. A null path passes this test, fails in Load
            // below and ends in the error box.
            if (strFilePath == "")
            {
                return false;
            }
            try
            {
                // reading values from goose control block node
                string strDatasetRef = "";
                string strControlBlockName = "";
                string strAppID = "";
                string strTestMode = "";
                string strConfRev = "";
                string strNeedsCommission = "";
                string strMACAdd = "";
                string strAppIDReformat = "";
                string strCommonType = "GOS";
                string strLiveData = "0";
                string strVLanID = "";
                string strVLanPriority = "";
                string strAuthValue = "";
                string sItemText = "";
                string sDVal = "";
                string ShowData = "0";
                string strHeaderVal = "";
                string sDefVal = "";
                int iTotalItemcnt = 0;
                string strGUID = "";
                string strDataType = "";

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFilePath);
                bool gcx = false;
                string path;
                // Takes the text after the last dot, so "a.b.gcx" gives "GCX". A path without a
                // dot is compared whole.
                if (strFilePath.Substring(strFilePath.LastIndexOf(".") + 1, strFilePath.Length - strFilePath.LastIndexOf(".") - 1).ToUpper() == "GCX")
                {
                    gcx = true;
                }
                else
                {
                    gcx = false;
                }
                // GCX files keep their data under TestConfiguration/Substation and other files
                // under SubstationConfiguration. The same choice is repeated for data items and
                // GN/GP settings.
                if (gcx)
                    path = "//TestConfiguration//Substation//DataSets//anyType";

                else
                    path = "//SubstationConfiguration//DataSets//anyType";
                XmlNodeList collGSEControlBlocks = xmlDoc.SelectNodes(path);
                // These values live outside the per-block loop, so a block that lacks GCRef or
                // DSRef reuses the IED, logical device and name of the block before it.
                string[] strRefArray = null;
                IED ied = null;
                LogicalDevice ld = null;
                // This flag is set back to true for each control block, so only a GSSE or GSE
                // message is marked as not GOOSE.
                bool bGOOSETMessage = true;
                //For the Existing Control Blocks
                foreach (XmlNode nodeCB in collGSEControlBlocks)
                {
                    iTotalItemcnt = 0;
                    bGOOSETMessage = true;
                    foreach (XmlNode cbKeyNameNode  in nodeCB.ChildNodes)           
                    {
                         // MessageType text GSSE or GSE, in any case, marks the block as not
                         // GOOSE. Any other value, or no MessageType child, keeps it GOOSE.
                         if(cbKeyNameNode.Name == "MessageType")
                        {
                            strCommonType = (cbKeyNameNode.InnerText);
                            if (strCommonType.ToUpper() == "GSSE" || strCommonType.ToUpper() == "GSE")
                            {
                                bGOOSETMessage = false;
                            }
                         }

                        // GlobalVariables.GetIEDName splits GCRef into an IED name and a logical
                        // device name. The IED is found or created, and a missing logical device
                        // is created and added, with ied.Count read before Add.
                        if (cbKeyNameNode.Name == "GCRef")
                        {
                            strDatasetRef = (cbKeyNameNode.InnerText);
                            strRefArray = GlobalVariables.GetIEDName(strDatasetRef);
                            ied = GetIEDByName(strRefArray[0]);
                            ld = ied[strRefArray[1]];
                            if (ld == null)
                            {
                                ld = new LogicalDevice(strRefArray[0], strRefArray[1], 0, 0, 0, 0, 0, strRefArray[0], m_GlobalVars.IEDColl.Count, ied.Count, true);
                                ied.Add(ld);
                            }
                        }

                        // Only a DSRef containing '$' updates the control block name, and then the
                        // whole text is taken. A DSRef ending in '$' shows the read-failure box
                        // with the current name (empty for the first block) and stops the load
                        // with false.
                        if (cbKeyNameNode.Name == "DSRef")
                        {
                            if (cbKeyNameNode.InnerText.Contains("$"))
                            {
                                if (cbKeyNameNode.InnerText.Length - 1 > cbKeyNameNode.InnerText.LastIndexOf("$"))
                                {
                                    cbKeyNameNode.InnerText.Substring(cbKeyNameNode.InnerText.LastIndexOf("$") + 1);
                                    strControlBlockName = cbKeyNameNode.InnerText;
                                }
                                else
                                {
                                    MessageBox.Show( fail2readdatasetref + strControlBlockName + ".", Failedcap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return false;
                                }
                            }
                        }
                        if (cbKeyNameNode.Name == "MacAddress")
                        {
                            strMACAdd = cbKeyNameNode.InnerText;
                        }
                        else if (cbKeyNameNode.Name == "GUID")
                        {
                            strAuthValue = cbKeyNameNode.InnerText;
                        }
                        else if (cbKeyNameNode.Name == "StoredAppID")
                        {
                            strAppID = cbKeyNameNode.InnerText;
                        }
                        else if (cbKeyNameNode.Name == "VLanID")
                        {
                            strVLanID = cbKeyNameNode.InnerText;
                        }
                        else if (cbKeyNameNode.Name == "VLanPriority")
                        {
                            strVLanPriority = cbKeyNameNode.InnerText;
                        }
                        else if (cbKeyNameNode.Name == "ShowLiveData")
                        {
                            // Only the exact text "true" turns live data on; "True" gives "0".
                            if (cbKeyNameNode.InnerText == "true")
                            {
                                strLiveData = "1";
                            }
                            else
                            {
                                strLiveData = "0";
                            }
                        }
                        else if (cbKeyNameNode.Name == "TestModeFlag")
                        {
                            strTestMode = cbKeyNameNode.InnerText;
                        }
                        else if (cbKeyNameNode.Name == "ConfRev")
                        {
                            strConfRev = cbKeyNameNode.InnerText;
                        }
                        else if (cbKeyNameNode.Name == "NeedsCommFlag")
                        {
                            strNeedsCommission = cbKeyNameNode.InnerText;
                        }
                        else if (cbKeyNameNode.Name == "AppIDNum")
                        {
                            try
                            {
                                // AppIDNum is decimal and is stored as hexadecimal with at least
                                // two digits: "10" gives "0A" and "4096" gives "1000". An empty
                                // value gives "0", and text that is not a number is logged and
                                // kept unchanged.
                                strAppIDReformat = cbKeyNameNode.InnerText == "" ? "0" : int.Parse(cbKeyNameNode.InnerText).ToString("X2");
                            }
                            catch (Exception ex)
                            {
                                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                strAppIDReformat = cbKeyNameNode.InnerText;
                            }
                        } 

                    }

                    // The duplicate check runs after all child elements are read, so every field
                    // of the block is known by then.
                    if (m_GlobalVars.IEDColl.FindDataSet(strDatasetRef, strControlBlockName, strAppID) != null)
                    {
                        frmGOOSEEditorMain.repeatingstations = frmGOOSEEditorMain.repeatingstations + strDatasetRef + "\n";
                    }
                    else
                    {
                        // Uses the overload without a control block reference and passes fixed
                        // trailing values; ld.Datasets.Count is read before Add. Unlike the SCL
                        // path, the dataset is not added to _DatasetCollection.
                        DataSet DS = new DataSet(strControlBlockName, strDatasetRef, strAppID, 0, ld.Datasets.Count, strVLanID, strVLanPriority, strMACAdd, strAppIDReformat, strRefArray[0], strRefArray[1], strConfRev, "1200", "1", "0", "AccessPoint1");
                        DS.ISGoose = bGOOSETMessage;
                        DS.HasControlBlock = true;
                        DS.ShowLiveData = (strLiveData == "1" || strLiveData.ToLower() == "true" || strLiveData == "1") ? true : false;
                        DS.TestMode = (strTestMode == "1" || strTestMode.ToLower() == "true" || strTestMode == "1") ? true : false;
                        DS.NeedCommissioning = (strNeedsCommission == "1" || strNeedsCommission.ToLower() == "true" || strNeedsCommission == "1") ? true : false;
                        ld.Datasets.Add(DS);
                        ld.HasGooseDataset = true;
                        // Data items are matched to the block through a DataSetID equal to the
                        // block's GUID text.
                        if (gcx)
                            path = "//TestConfiguration//Substation//DataItems//anyType[DataSetID='" + strAuthValue + "'] ";
                        else
                            path = "//SubstationConfiguration//DataItems//anyType[DataSetID='" + strAuthValue + "'] ";
                        iTotalItemcnt = 0;
                        XmlNodeList dataitems = xmlDoc.SelectNodes(path);
                        foreach (XmlNode daitem in dataitems)
                        {
                            // Each data item needs GUID, DefaultValue/F6Value, ShowLiveData,
                            // SCLDetail, DefaultLabel, DataType, GNsUsing and GPsUsing children. A
                            // missing one throws and fails the load.
                            strGUID = daitem.SelectSingleNode("GUID").InnerText;
                            sDefVal = daitem.SelectSingleNode("DefaultValue//F6Value").InnerText;
                            sDVal = daitem.SelectSingleNode("DefaultValue//F6Value").InnerText;
                            // Any 13-character default, whatever its type, is passed through
                            // FormattingBits.EncodeQualityBits. sDefVal keeps the raw text, so the
                            // two values differ for such defaults unless the type switch below
                            // sets both.
                            sDVal = sDVal.Length == 13 ? FormattingBits.EncodeQualityBits(sDVal) : sDVal;
                            ShowData = daitem.SelectSingleNode("ShowLiveData").InnerText == "true" ? "1" : "0";
                            string SCLDetails = daitem.SelectSingleNode("SCLDetail").InnerText;
                            strHeaderVal = daitem.SelectSingleNode("DefaultLabel").InnerText;

                            sItemText = daitem.SelectSingleNode("DataType").InnerText;
                            strDataType = sItemText;

                            DA.DataTypes eDA = DA.DataTypes.UnRecognized;
                            string strDAVal = sDVal;
                            // Maps the stored DataType name to a three-letter code and a DA type.
                            // Boolean values become "0" only for "false" in any case and "1" for
                            // anything else. Bit pairs map O, C, T and - (letters in either case)
                            // to "1 (01)", "2 (10)", "3 (11)" and "0 (00)", and other text to "0
                            // (00)". An unknown type clears both values.
                            switch (strDataType)
                            {
                                case "Boolean":
                                    if (strDAVal.ToLower() == "false")
                                    {
                                        sDVal = "0";
                                    }
                                    else
                                    {
                                        sDVal = "1";
                                    }
                                    sDefVal = sDVal;

                                    sItemText = "Boo";
                                    eDA = DA.DataTypes.Boolean;
                                    break;
                                case "Quality":
                                    eDA = DA.DataTypes.Quality;
                                    sItemText = "Qua";
                                    break;
                                case "BitString":
                                    sItemText = "BSt";
                                    eDA = DA.DataTypes.Bitstring;
                                    break;
                                case "UTC":
                                case "TimeStamp":
                                    sItemText = "UTC";
                                    eDA = DA.DataTypes.UTCTimeStamp;
                                    break;
                                case "Integer":
                                    sItemText = "Int";
                                    eDA = DA.DataTypes.Integer;
                                    break;
                                case "Analog":
                                    sItemText = "Flo";
                                    eDA = DA.DataTypes.Float;
                                    break;
                                case "CodedEnum":
                                    sItemText = "Bpa";
                                    eDA = DA.DataTypes.CodedEnum;
                                    break;
                                case "Originator":
                                    sItemText = "Ori";
                                    eDA = DA.DataTypes.Originator;
                                    break;
                                case "BitPair":
                                case "Bit Pair":
                                    sItemText = "DNA";
                                    eDA = DA.DataTypes.DNA;

                                    switch (strDAVal)
                                    {
                                        case "O":
                                        case "o":
                                            sDVal = "1 (01)";
                                            sDefVal = "1 (01)";
                                            break;
                                        case "C":
                                        case "c":
                                            sDVal = "2 (10)";
                                            sDefVal = "2 (10)";
                                            break;
                                        case "T":
                                        case "t":
                                            sDVal = "3 (11)";
                                            sDefVal = "3 (11)";
                                            break;
                                        case "-":
                                            sDVal = "0 (00)";
                                            sDefVal = "0 (00)";
                                            break;
                                        default:
                                            sDVal = "0 (00)";
                                            sDefVal = "0 (00)";
                                            break;
                                    }
                                    break;
                                case "Unsigned Integer":
                                    sItemText = "UIn";
                                    eDA = DA.DataTypes.UInt;
                                    break;
                                default:
                                    sItemText = "Unrecognized";
                                    eDA = DA.DataTypes.UnRecognized;
                                    sDefVal = "";
                                    sDVal = "";
                                    break;
                            }
                            // Items are indexed 0, 1, 2 in document order within the dataset.
                            DA newDA = new DA(sItemText, eDA, "", sDefVal, DS);
                            newDA.DADOIndex = iTotalItemcnt++;
                            newDA.DefaultLabel = strHeaderVal;
                            newDA.ShowLiveData = (ShowData == "1" || ShowData.ToLower() == "true" || ShowData == "1") ? true : false;
                            DS.AddDA(newDA);
                            // GN settings are read only from GCX files; elsewhere a non-empty
                            // GNsUsing is ignored. The compare type comes from the GNSettings
                            // anyType holding a DataItem with this DataSetID and GUID. The leading
                            // // makes the second query search the whole document even though it
                            // runs on daitem. A missing settings node throws and fails the load.
                            XmlNode collGNs = daitem.SelectSingleNode("GNsUsing");
                            if (collGNs.HasChildNodes)
                            {
                                if (gcx)
                                {
                                    path = "//TestConfiguration//GNSettings//anyType[DataItem[DataSetID='" + strAuthValue + "'][GUID='" + strGUID + "']]";
                                    XmlNode gnnode = xmlDoc.SelectSingleNode(path);
                                    // Without a CompareType child the expression stays empty.
                                    string strCompType = "";
                                    foreach (XmlNode gnnodeitem in gnnode)
                                    {
                                        if (gnnodeitem.Name == "CompareType")
                                        {
                                            strCompType = expresion(gnnodeitem.InnerText);
                                        }
                                    }

                                    path = "//TestConfiguration//GNSettings//anyType//DataItem[DataSetID='" + strAuthValue + "'][GUID='" + strGUID + "']";
                                    XmlNode gnsused = daitem.SelectSingleNode(path);
                                    string strGNUsed = "";
                                    GNConfigItem gncfg = null;
                                    foreach (XmlNode node_gn in gnsused)
                                    {
                                        if (node_gn.Name == "GNsUsing")
                                        {
                                            for (int iValcnt = 0; iValcnt < node_gn.ChildNodes.Count; iValcnt++)
                                            {
                                                // The DA is added to GNAvailable only once, even
                                                // when several GN entries use it.
                                                if (!m_GlobalVars.IEDColl.GNAvailable.Contains(newDA))
                                                {
                                                    m_GlobalVars.IEDColl.GNAvailable.Add(newDA);
                                                }
                                                strGNUsed = node_gn.ChildNodes[iValcnt].InnerText;

                                                gncfg = new GNConfigItem(newDA);
                                                gncfg.Position = strGNUsed;
                                                // The part after the first two characters is the
                                                // position number: "GN3" gives 3, and a value of two
                                                // characters or fewer gives 0.
                                                gncfg.PositionNo = int.Parse(strGNUsed.Length > 2 ? strGNUsed.Substring(2) : "0");
                                                gncfg.DeviceAddress = "";
                                                gncfg.Label = strHeaderVal;
                                                gncfg.Value = sDVal;
                                                gncfg.DefaultValue = sDefVal;
                                                gncfg.ComplexExpStatus = "0";
                                                gncfg.Exp = strCompType;
                                                m_GlobalVars.IEDColl.GNConfItems.Add(gncfg);
                                            }
                                            // GNCount is the number of GNsUsing entries, each of
                                            // which produced one configuration item.
                                            newDA.GNCount = node_gn.ChildNodes.Count;
                                            newDA.GNConfigured = true;
                                        }
                                    }
                                }
                            }
                            // GP settings follow the same rules as GN settings: they are read only
                            // for GCX files, from the GPSettings anyType that holds this DataSetID
                            // and GUID. Its TrueValue and FalseValue children are converted to the
                            // item's value format.
                            XmlNode collGPs = daitem.SelectSingleNode("GPsUsing");
                            if (collGPs.HasChildNodes)
                            {
                                if (gcx)
                                {
                                    path = "//TestConfiguration//GPSettings//anyType[DataItem[DataSetID='" + strAuthValue + "'][GUID='" + strGUID + "']]";
                                    XmlNode gpnode = xmlDoc.SelectSingleNode(path);
                                    string strTrueValue = "", strFalseValue = "";
                                    foreach (XmlNode gpnodeitem in gpnode)
                                    {
                                        if (gpnodeitem.Name == "TrueValue")
                                        {
                                            // Only the first child's text is used. Bit strings of
                                            // 13 characters are encoded. Bit pairs map O, C, T and
                                            // - to "1 (01)", "2 (10)", "3 (11)" and "0 (00)", and
                                            // other text gives "0(00)". Boolean values become "0"
                                            // for "false" and "1" otherwise.
                                            strTrueValue = gpnodeitem.ChildNodes[0].InnerText;
                                            if (sItemText == "BSt")
                                            {
                                                strTrueValue = strTrueValue.Length == 13 ? FormattingBits.EncodeQualityBits(strTrueValue) : strTrueValue;
                                            }

                                            if (strDataType == "BitPair" || strDataType == "Bit Pair")
                                            {
                                                switch (strTrueValue)
                                                {
                                                    case "O":
                                                    case "o":
                                                        strTrueValue = "1 (01)";
                                                        break;
                                                    case "C":
                                                    case "c":
                                                        strTrueValue = "2 (10)";
                                                        break;
                                                    case "T":
                                                    case "t":
                                                        strTrueValue = "3 (11)";
                                                        break;
                                                    case "-":
                                                        strTrueValue = "0 (00)";
                                                        break;
                                                    default:
                                                        strTrueValue = "0(00)";
                                                        break;
                                                }

                                            }

                                            if (strDataType == "Boolean")
                                            {
                                                strTrueValue = strTrueValue.ToLower() == "false" ? "0" : "1";
                                            }
                                        }
                                        if (gpnodeitem.Name == "FalseValue")
                                        {
                                            strFalseValue = gpnodeitem.ChildNodes[0].InnerText;
                                            if (sItemText == "BSt")
                                            {
                                                strFalseValue = strFalseValue.Length == 13 ? FormattingBits.EncodeQualityBits(strFalseValue) : strFalseValue;
                                            }

                                            if (strDataType == "Bit Pair" || strDataType == "BitPair")
                                            {
                                                switch (strFalseValue)
                                                {
                                                    case "O":
                                                    case "o":
                                                        strFalseValue = "1 (01)";
                                                        break;
                                                    case "C":
                                                    case "c":
                                                        strFalseValue = "2 (10)";
                                                        break;
                                                    case "T":
                                                    case "t":
                                                        strFalseValue = "3 (11)";
                                                        break;
                                                    case "-":
                                                        strFalseValue = "0 (00)";
                                                        break;
                                                    default:
                                                        strFalseValue = "0(00)";
                                                        break;
                                                }
                                            }

                                            if (strDataType == "Boolean")
                                            {
                                                strFalseValue = strFalseValue.ToLower() == "false" ? "0" : "1";
                                            }
                                        }
                                    }

                                    path = "//TestConfiguration//GPSettings//anyType//DataItem[DataSetID='" + strAuthValue + "'][GUID='" + strGUID + "']";
                                    XmlNode gpsused = daitem.SelectSingleNode(path);
                                    string strGPUsed = "";
                                    GPConfigItem gpcfg = null;
                                    foreach (XmlNode node_gp in gpsused)
                                    {
                                        if (node_gp.Name == "GPsUsing")
                                        {
                                            for (int iValcnt = 0; iValcnt < node_gp.ChildNodes.Count; iValcnt++)
                                            {
                                                strGPUsed = node_gp.ChildNodes[iValcnt].InnerText;
                                                if (!m_GlobalVars.IEDColl.GPAvailable.Contains(newDA))
                                                {
                                                    m_GlobalVars.IEDColl.GPAvailable.Add(newDA);
                                                }
                                                gpcfg = new GPConfigItem(newDA);
                                                gpcfg.Position = strGPUsed;
                                                gpcfg.PositionNo = int.Parse(strGPUsed.Length > 2 ? strGPUsed.Substring(2) : "0");
                                                gpcfg.DeviceAddress = "";
                                                gpcfg.Label = strHeaderVal;
                                                gpcfg.Value = sDVal;
                                                gpcfg.DefaultValue = sDefVal;
                                                gpcfg.TrueValue = strTrueValue;
                                                gpcfg.FalseValue = strFalseValue;
                                                m_GlobalVars.IEDColl.GPConfItems.Add(gpcfg);
                                            }
                                            // GPCount is the number of GPsUsing entries, and all
                                            // of them share the same true and false values.
                                            newDA.GPCount = node_gp.ChildNodes.Count;
                                            newDA.GPConfigured = true;
                                        }
                                    }
                                }
                            }
                            // An item is put on the live-data list when it or its block is
                            // flagged, and only once, as checked by Contain.
                            if (ShowData == "1" || strLiveData == "1")
                            {
                                LiveDataItem liveData = new LiveDataItem(newDA);
                                if (!m_GlobalVars.m_LiveDataItems.Contain(liveData))
                                    m_GlobalVars.m_LiveDataItems.Add(liveData);
                            }
                           
                        }
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                MessageBox.Show(ErrrLoading + ".", frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }
        /// <summary>
        /// Turns a stored compare-type name into its symbol, e.g. "GreaterEqual" gives "≥".
        /// Matching is case-sensitive, and any other text, including an empty string, gives "=".
        /// </summary>
        private string expresion(string exp)
        {
            string Re = "";
            switch (exp)
            {
                case "NotEqual":
                    Re = "≠";
                    break;
                case "Equal":
                    Re = "=";
                    break;
                case "Greater":
                    Re = ">";
                    break;
                case "GreaterEqual":
                    Re = "≥";
                    break;
                case "Less":
                    Re = "<";
                    break;
                case "LessEqual":
                    Re = "≤";
                    break;
                default:
                    Re = "=";
                    break;
            }
            return Re;
        }

        /// <summary>
        /// Walks the DAs of parentDO and of each direct child DO, adding configured ones to the GN
        /// and GP available lists of ParentIedColl. It recurses into any child that has children of
        /// its own. With clearAssigned set, each visited DA's GN and GP counts are reset to 0.
        /// Errors are logged to both logs and end the walk.
        /// </summary>
        private void ConfigGNGPForDAs(DO parentDO, bool clearAssigned, IEDs ParentIedColl)
        {
            try
            {
                foreach (DA eachDA in parentDO.DAs)
                {

                    if (eachDA.GNConfigured == true)
                    {
                        ParentIedColl.GNAvailable.Add(eachDA);
                    }

                    if (eachDA.GPConfigured == true)
                    {
                        ParentIedColl.GPAvailable.Add(eachDA);
                    }

                    if (clearAssigned)
                    {
                        eachDA.GPCount = 0;
                        eachDA.GNCount = 0;
                    }
                }

                foreach (DO ddo in parentDO.InnerDO)
                {
                    foreach (DA eachDA in ddo.DAs)
                    {

                        if (eachDA.GNConfigured == true)
                        {
                            ParentIedColl.GNAvailable.Add(eachDA);
                        }

                        if (eachDA.GPConfigured == true)
                        {
                            ParentIedColl.GPAvailable.Add(eachDA);
                        }

                        if (clearAssigned)
                        {
                            eachDA.GPCount = 0;
                            eachDA.GNCount = 0;
                        }
                    }

                    if (ddo.InnerDO.Count > 0)
                    {
                        ConfigGNGPForDAs(ddo, clearAssigned, ParentIedColl);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Clear inner DAs", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private bool GetIEDFromSerializedData(XmlDocument xmlDoc, string strFilePath, frmSubstation substationWindow)
        {
            try
            {
                // Cleared at each attempt. Once a collection is loaded, it gets the new list from
                // ResetServerIndex.
                m_IEDNamesWithoutConfig = "";
                IEDs configIedCollection = null;
                // The serialized path is used only when no ConnectedAP has a GOOSE element. Files
                // with GOOSE elements always go through the SCL parsing in the caller.
                if (xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP']/*[local-name()='GSE']") == null)
                {
                    configIedCollection = GetIEDData(xmlDoc, strFilePath);
                }
                // A null collection returns false and lets the caller parse the SCL instead. This
                // happens when GSE elements exist, or when the IEDData element is missing or
                // cannot be read.
                if (configIedCollection == null)
                    return false;
                else
                {
                    if (strFilePath.Length > 4)
                    {
                        // For GSX2 files, the saved GN and GP counts of every DA are reset to 0.
                        bool bGSX2File = strFilePath.Substring(strFilePath.Length - 4, 4).ToUpper().Equals("GSX2");
                        // The available lists and the walk below are rebuilt only when GNAvailable
                        // was deserialized as null. A non-null GNAvailable skips this whole block.
                        if (configIedCollection.GNAvailable == null)
                        {
                            configIedCollection.GNAvailable = new List<DA>(100);

                            if (configIedCollection.GPAvailable == null)
                            {
                                configIedCollection.GPAvailable = new List<DA>(100);
                            }

                            if (configIedCollection.GNConfItems == null)
                            {
                                configIedCollection.GNConfItems = new GNConfigItemCollection();
                            }
                            if (configIedCollection.GPConfItems == null)
                            {
                                configIedCollection.GPConfItems = new GPConfigItemCollection();
                            }

                            IED _iediter = null;
                            LogicalDevice _lditer = null;
                            DO _DOiter = null;
                            DataSet _Datasetiter = null;
                            // Visits each IED, logical device and dataset and the dataset's direct
                            // DAs, then hands each top-level DO to ConfigGNGPForDAs for its nested
                            // DAs.
                            foreach (var ieditem in configIedCollection)
                            {
                                _iediter = (IED)ieditem;
                                foreach (var lditem in _iediter)
                                {
                                    _lditer = (LogicalDevice)lditem;
                                    foreach (DataSet ditem in _lditer.Datasets)
                                    {
                                        _Datasetiter = (DataSet)ditem;
                                        foreach (DA eachDA in _Datasetiter.DAs)
                                        {
                                            if (eachDA.GNConfigured == true)
                                            {
                                                configIedCollection.GNAvailable.Add(eachDA);
                                            }

                                            if (eachDA.GPConfigured == true)
                                            {
                                                configIedCollection.GPAvailable.Add(eachDA);
                                            }


                                            if (bGSX2File)
                                            {
                                                eachDA.GPCount = 0;
                                                eachDA.GNCount = 0;
                                            }
                                        }

                                        foreach (DO DOiter in _Datasetiter.DOs)
                                        {
                                            _DOiter = DOiter as DO;
                                            ConfigGNGPForDAs(_DOiter, bGSX2File, configIedCollection);
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // stop runtime communication 
                    if (m_GlobalVars.m_ParentForm.m_IsRuntimeRunning)
                    {
                        // StartStopRunTimeValueUpdation toggles the runtime, so it is called only
                        // when m_IsRuntimeRunning is set, and before the collection is replaced.
                        m_GlobalVars.m_ParentForm.StartStopRunTimeValueUpdation();
                    }

                    // Assign Parsed IED to Main Collection & Save state & Update Runtime Widget File Name
                    m_GlobalVars.IEDColl = configIedCollection;
                    // IEDColl has just been replaced, so from here a later exception still returns
                    // false but leaves the new collection in place. The file also becomes the
                    // loaded project file.
                    GStaticVars.sLoadedGCSFile = strFilePath;
                    GetActiveWidgetFileNames(xmlDoc);

                    // Live-data items are cleared here and rebuilt from the datasets of the new
                    // collection in the loop below.
                    m_GlobalVars.m_LiveDataItems.Clear();
                    // to create a config.xml for Client

                    XmlDocument xmlIEDConfigdoc = new XmlDocument();
                    xmlIEDConfigdoc.XmlResolver = null;
                    // IEDConfig.cfg under the application data folder is loaded when present, or
                    // started with an empty IEDConfig root otherwise, and it is saved back after
                    // the loop.
                    string IEDConfigPath = GStaticVars.AppDataPath + @"\IEDConfig.cfg";

                    if (File.Exists(IEDConfigPath))
                    {
                        xmlIEDConfigdoc.Load(IEDConfigPath);
                    }
                    else
                    {
                        XmlElement XmlIEDConfignode = xmlIEDConfigdoc.CreateElement("IEDConfig");
                        xmlIEDConfigdoc.AppendChild(XmlIEDConfignode);
                    }

                    foreach (IED ieditem in m_GlobalVars.IEDColl)
                    {
                        foreach (LogicalDevice ld in ieditem)
                        {
                            // Restores the GN/GP items for each logical device and each GSSE
                            // dataset and rebuilds live data. DoEvents lets the window process
                            // messages between devices during a long load.
                            GetGpGn(xmlDoc, ld);
                            foreach (DataSet d in ld.Datasets)
                                d.SetLiveDataToItems(m_GlobalVars.m_LiveDataItems);
                            System.Windows.Forms.Application.DoEvents();
                        }
                        foreach (DataSet d in ieditem.GSSEDatasets)
                            d.SetLiveDataToItems(m_GlobalVars.m_LiveDataItems);
                        GetGSSEGpGn(xmlDoc, ieditem);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // ResetServerIndex returns the names of IEDs without server configuration.
                    m_IEDNamesWithoutConfig = m_GlobalVars.m_IEDCapabilityHlpr.ResetServerIndex();
                    GetNoteContent(xmlDoc);
                    xmlIEDConfigdoc.Save(IEDConfigPath);

                    #region " WRITE OUT DEV STRUCTURE TO EXTERNAL CFG FILE "

                    string strRpt = "";
                    string strRptLine = "";

                    // Each logical device is passed to frmRpt.WriteToFile, and every non-empty
                    // returned line is appended to strRpt after a newline.
                    frmConfigRuntimeRpt frmRpt = new frmConfigRuntimeRpt(m_GlobalVars);
                    foreach (IED iediter in m_GlobalVars.IEDColl)
                    {
                        foreach (LogicalDevice lditem in iediter)
                        {
                            strRptLine = frmRpt.WriteToFile(lditem);

                            if (strRptLine.Length > 0)            
                            {
                                strRpt += "\n" + strRptLine;
                            }

                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                #endregion
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// When no config document is given, or SetServerIndex does not accept the IED, it records
        /// the IED's name and IP in the IEDConfig document and appends the name to
        /// m_IEDNamesWithoutConfig. The config document is then saved as IEC61850\Config.xml under
        /// AppDataPath. With a null document this save throws, and the error is logged.
        /// </summary>
        private void SetServerIndexAndCapabilty(IED ied, XmlDocument xmlDocConfig, XmlDocument xmlIEDConfigdoc)
        {
            try
            {
                if (xmlDocConfig == null || !m_GlobalVars.m_IEDCapabilityHlpr.SetServerIndex(ied, xmlDocConfig))
                {
                    SaveIEDNameInIEDConfigFile(xmlIEDConfigdoc, ied.Name, ied.IPAddress);
                    m_IEDNamesWithoutConfig += (m_IEDNamesWithoutConfig.Length == 0 ? ied.Name : "," + ied.Name);
                }
                xmlDocConfig.Save(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Regenerates IEC61850\Config.xml from the IEDs that have a matching XML file in the
        /// IEC61850 folder, and returns early when the folder or the files are missing. The old
        /// Config.xml is deleted before the listing, so it is never counted as a server file.
        /// </summary>
        private void CreateConfigFile()
        {
            if (Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850") == false)
                return;

            string xmlFilePath = GStaticVars.AppDataPath + "\\IEC61850\\Config.xml";

            if (File.Exists(xmlFilePath))
            {
                File.Delete(xmlFilePath);
            }

            string[] filePath = Directory.GetFiles(GStaticVars.AppDataPath + "\\IEC61850", @"*.xml");
            if (filePath == null) return;
            if (filePath.Length == 0) return;


            XmlDocument configDocument = new XmlDocument();
            XmlElement root = null;
            XmlElement ServerConfig = null;
            XmlElement IEDConfignode = null;
            XmlElement Servernode = null;
            XmlElement Domainconfignode = null;
            XmlElement domainnode = null;
            bool bFirst = true;
            int iSrvrCn = 0;
            int iDomCn = 0;
            IEnumerable<string> IEDfile = null;

            foreach (IED ieditem in m_GlobalVars.IEDColl)
            {
                // An IED counts as configured when any file path contains its name followed by
                // '-', e.g. "IED1-x.xml" for IED1. Other IEDs are appended to
                // m_IEDNamesWithoutConfig and marked HasConfiguration false.
                IEDfile = filePath.Where(ss => ss.Contains(ieditem.Name + "-"));

                if (IEDfile == null)
                {
                    m_IEDNamesWithoutConfig += (m_IEDNamesWithoutConfig.Length == 0 ? ieditem.Name : "," + ieditem.Name);
                    ieditem.HasConfiguration = false;
                    continue;
                }

                if (IEDfile.Count() == 0)
                {
                    m_IEDNamesWithoutConfig += (m_IEDNamesWithoutConfig.Length == 0 ? ieditem.Name : "," + ieditem.Name);
                    ieditem.HasConfiguration = false;
                    continue;
                }

                iDomCn = 0;
                // The root, ServerConfig and IEDConfig elements are created only at the first
                // configured IED.
                if (bFirst)
                {
                    root = configDocument.CreateElement("ClientConfig");
                    ServerConfig = configDocument.CreateElement("ServerConfig");
                    IEDConfignode = configDocument.CreateElement("IEDConfig");
                    IEDConfignode.SetAttribute("path", "");

                    root.AppendChild(ServerConfig);
                    root.AppendChild(IEDConfignode);
                }

                // Server indexes count configured IEDs only, starting from 0. numDoms is the IED's
                // logical device count, and each Domain element is added after DomainConfig with
                // its own 0-based index.
                Servernode = configDocument.CreateElement("Server");
                Servernode.SetAttribute("name", ieditem.Name);
                Servernode.SetAttribute("IP", ieditem.IPAddress);
                Servernode.SetAttribute("Index", iSrvrCn.ToString());
                Servernode.SetAttribute("config", "YES");
                Domainconfignode = configDocument.CreateElement("DomainConfig");
                Domainconfignode.SetAttribute("numDoms", ieditem.Count.ToString());
                Servernode.AppendChild(Domainconfignode);
                iSrvrCn++;

                foreach (LogicalDevice domitem in ieditem)
                {
                    domainnode = configDocument.CreateElement("Domain");
                    domainnode.SetAttribute("name", domitem.DomainName);
                    domainnode.SetAttribute("Index", iDomCn.ToString());
                    iDomCn++;
                    Servernode.AppendChild(domainnode);
                }

                bFirst = false;
                IEDConfignode.AppendChild(Servernode);
            }

            // numSrvrs is written after the loop, when the number of Server elements is known.
            ServerConfig.SetAttribute("numSrvrs", iSrvrCn.ToString());

            configDocument.AppendChild(root);
            string strOutput;
            strOutput = configDocument.InnerXml;

            if (strOutput.Length == 0) return;

            // The serialized text is reformatted so that, for example, "<a ><b /></a>" becomes
            // "<a>\n<b/>\n</a>", one tag per line.
            strOutput = strOutput.Replace(" >", ">");
            strOutput = strOutput.Replace(" />", "/>");
            strOutput = strOutput.Replace("><", ">\n<");

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(strOutput);

            // StreamWriter writes UTF-8 and replaces any existing file. It is closed only when no
            // exception occurs before Close.
            StreamWriter sWriter = new StreamWriter(xmlFilePath);
            sWriter.Write(strBuilder);
            sWriter.Flush();
            sWriter.Close();
        }

        /// <summary>
        /// Replaces any IED element with the same Name under the IEDConfig root by a new one
        /// carrying Name and Address, appended last, so an updated IED moves to the end. A document
        /// without the root element makes AppendChild throw, and the error is logged.
        /// </summary>
        private void SaveIEDNameInIEDConfigFile(XmlDocument xmlIEDConfigdoc, string IEDName, string IPAddress)
        {
            try
            {
                // to create a config.xml for Client
                XmlNode ndSetting = xmlIEDConfigdoc.SelectSingleNode("/*[local-name()='IEDConfig']");

                // Clear IED Node if Already in IED Config file ( do not Add IED node which has entry)
                XmlNode ndIED = xmlIEDConfigdoc.SelectSingleNode("/*[local-name()='IEDConfig']/*[local-name()='IED'][@Name='" + IEDName + "']");
                if (ndIED != null) ndSetting.RemoveChild(ndIED);

                XmlElement ndIED1 = xmlIEDConfigdoc.CreateElement("IED");
                ndIED1.SetAttribute("Name", IEDName);
                ndIED1.SetAttribute("Address", IPAddress);
                ndSetting.AppendChild(ndIED1);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
