/*
 * Reads GOOSE and GSSE message configurations from SCL-style XML project files, and from an older
 * XML layout, into the shared IED collection held by a GlobalVariables instance. It also fills MAC
 * lists, GN and GP configuration items and live data items there. GetGOOSE2SubstationMessages
 * prunes empty DataSetInfo entries and saves the file back. It then either adopts a serialized IED
 * collection stored in the file, or walks Communication/ConnectedAP and each LDevice's GSEControl
 * entries, building DataSets whose DOs and DAs come from the matching Private DataSetInfo element.
 * FillGOOSE1SubstationMessages does the same job for the older DataSets/DataItems layout. GN and
 * GP items are resolved against the GNAvailable and GPAvailable lists, which are filled while DAs
 * are parsed, so the resolving passes have to run after the datasets exist.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Data;
using System.IO;
using Ionic.Zip;
using System.Resources;

namespace Obsaro
{
    /// <summary>
    /// Keeps no parsed data of its own: both public load methods write into the GlobalVariables
    /// object passed to the constructor, plus static state on GStaticVars and frmGOOSEEditorMain,
    /// and report only success or failure.
    /// </summary>
    internal class SCLParser
    {
        /// <summary>
        /// Shared target of every load: IEDColl, MACList, macValueLst, _DatasetCollection, the
        /// instrument IP list and m_LiveDataItems all live here, and the serialized-data path
        /// replaces IEDColl on it outright.
        /// </summary>
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Shown in the message box when an older-format DSRef ends in '$'; the constructor swaps
        /// it for the selected language.
        /// </summary>
        private string fail2readdatasetref = "Could not read DataSet Ref";
        /// <summary>
        /// Caption for that same message box; nothing shown here gives it a value other than empty.
        /// </summary>
        private string Failedcap = "";
        /// <summary>
        /// Text of the error box FillGOOSE1SubstationMessages shows when loading throws; localized
        /// in the constructor.
        /// </summary>
        private string ErrrLoading = "Error While loading File";
        /// <summary>
        /// clickYes, clickNo and reset are filled from the resource file by setCultureInfo and
        /// together make up the Yes/No prompt shown before the GN and GP device settings of a .gcx2
        /// file are read in.
        /// </summary>
        private string clickYes = "";
        private string clickNo = "";
        private string reset = "";
        /// <summary>
        /// Names of IEDs found without a server configuration; cleared at the start of the
        /// serialized-data path and then set from ResetServerIndex, while the config-file helpers
        /// append to it.
        /// </summary>
        private string m_IEDNamesWithoutConfig = "";
        /// <summary>
        /// Chooses the two hard-coded texts by GStaticVars.sSelectedLanguageVal; a code other than
        /// EN, SP, PG or FR keeps the English initializers. The language value must not be null,
        /// since Equals is called on it. The resource strings are loaded last.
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
            setCultureInfo();
        }

        /// <summary>
        /// Looks up the resource base name for Message_Labels and reads three strings from the
        /// assembly that holds frmParent. A failure at any step is only logged, so strings read
        /// before it keep their new values and the rest keep their earlier ones; for a key missing
        /// from the resources GetString returns null.
        /// </summary>
        public void setCultureInfo()
        {
            try
            {
                string language = GStaticVars.GetLanguageResourceFile("Message_Labels");
                ResourceManager rm = new ResourceManager(language, typeof(frmParent).Assembly);
                clickYes = rm.GetString("SCLParserString1");
                clickNo = rm.GetString("SCLParserString2");
                reset = rm.GetString("SCLParserString3");

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the first IED in IEDColl whose name equals IEDName ignoring case, so 'relay1'
        /// finds an existing 'RELAY1'. When none matches, a new IED marked as having no
        /// configuration is added, so the caller always receives a non-null IED and later calls
        /// with the same name reuse it.
        /// </summary>
        private IED GetIEDByName(string IEDName)
        {
            bool IEDFound = false;
            IED ied = null;
            foreach (IED ied1 in m_GlobalVars.IEDColl)
            {
                if (ied1.Name.Equals(IEDName, StringComparison.OrdinalIgnoreCase))
                {
                    ied = ied1;
                    IEDFound = true;  //do not delete the IED, it will be removed when all datasets are removed
                    break;
                }
            }
            if (!IEDFound)
            {
                ied = new IED();
                ied.HasConfiguration = false;
                ied.Name = IEDName;

                // The key passed to AddIED is whatever access point name the fresh IED starts
                // with.
                string IEDAP = ied.AccessPointName; //  changed due to cyclic dependency error
                m_GlobalVars.IEDColl.AddIED(ied, IEDAP);
            }

            return ied;
        }

        /// <summary>
        /// Fills the substation window with the messages configured (GOOSE and Inputs as well as the Outputs configured....)
        /// </summary>
        public bool GetGOOSE2SubstationMessages(string strFilePath, frmSubstation substationWindow)
        {
            // Stays true for SCL files read as they are; .gcx2 and .gsx2 project files set it
            // false, which later makes the method read widget file names and the note and keep the
            // path in sLoadedGCSFile.
            bool IsIEDRead = true;
            try
            {
                // Rejecting paths shorter than four characters keeps the four-character Substring
                // calls below from throwing.
                if (strFilePath.Equals(""))
                    return false;
                if (strFilePath.Length < 4)
                    return false;

                // The last four characters are compared uppercased, so 'plant.gcx2' and
                // 'PLANT.GCX2' both count as project files; a three-letter extension such as
                // '.gcx' gives '.GCX' and does not.
                if (strFilePath.Substring(strFilePath.Length - 4, 4).ToUpper().Equals("GCX2") ||
                                    strFilePath.Substring(strFilePath.Length - 4, 4).ToUpper().Equals("GSX2"))
                {
                    IsIEDRead = false;
                }
                // Both are cleared before anything is read, so they never hold values from the
                // previously loaded file while this one is parsed.
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                GStaticVars.sLoadedGCSFile = ""; 
                #region "Variable Declaration"
                // These holders are declared once for the whole file, not per control block, so a
                // value found for one GSEControl stays in force for later ones that do not supply
                // their own; for example a VLAN ID read for the first message is reused by a
                // second message with no VLAN-ID address entry.
                string message_name = "";        //Dataset.name
                string DatasetName = "";         //Dataset.datasetname
                string messageID = "";           //Dataset.appID
                string testmode = "0";           //Dataset.testmode
                string confrev = "0";            //Dataset.confrev
                string Needscomm = "0";          //Dataset.needscommssioning
                string anyMacaddress = "";       //Dataset.sourcemac --need to read only the first source mac-addrress
                string gooseAppID = "";
                string messageType = "GOS";    //Dataset.type
                string strshowlivedata = "0";     //Dataset.showlivedata
                string strVlanID = "0";           //Dataset.vlanID
                string strvlanpriority = "0";     //Dataset.vlan-priority
                string ValueEnableGooseSimultor = "0";
                string ValueEnableSMVSimultor = "0";
                string ValueSetGNSelect = "0";
                string ValueSetGPSelect = "0";
                string ValueDestIEDMac_Address = "";
                string ValueIsGoose = "";  // to traverse the isgoose attribute
                string ValueMulticastAddress = "";
                string SrcIPAddress = "";
                string MulticastAddress = "";
                // Parsed with int.Parse each time a DataSet is built; nothing in this method
                // changes it from this default.
                string ValueDataSetSize = "2000";
                string cbName = "";
                string DatasetRef = "";
                string DatasetRefWithoutIED = "";
                string ldev = "";
                string iedName = "";
                // These three defaults hold only until a GSE MaxTime, MinTime or Multipler
                // element, or a DataSetInfo attribute, supplies a value.
                string ValueMaxtime = "12000";       // dataset.maxtime
                string MinTime_value = "1";
                string Mul_value = "2";
                // This default of 2 applies unless IED[1] has a Private node with
                // GOOSEConfigVer='3'. It selects how the DO path of each data item is rebuilt: from
                // StructLevelN attributes (2) or from DOStructNames (3).
                int fileType = 2;  //Default set as Gouse master for previous files created using IED configurator
                
                // With XmlResolver set to null the load does not fetch any external resource the
                // document refers to.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFilePath);

                //remove the private node entries without any childnode entries

                XmlNodeList iednodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']");

                // Walks the IED elements from last to first and, for each, removes every
                // Private/DataSetInfo child that has no child nodes; the inner list is also walked
                // backward while elements are removed. The lookup is by the IED's name attribute,
                // so two IEDs sharing a name are both pruned on each pass.
                for (int icount = iednodeList.Count - 1; icount >= 0; icount--)
                {
                    // A missing name attribute throws here and the outer catch returns false
                    // before anything is loaded.
                    iedName = iednodeList.Item(icount).Attributes["name"].Value;
                    XmlNodeList private_node = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + iedName + "']/*[local-name()='Private']/*[local-name()= 'DataSetInfo']");
                    for (int privatecnt = private_node.Count - 1; privatecnt >= 0; privatecnt--)
                    {
                        XmlNode child_node = private_node[privatecnt];
                        if (child_node.ChildNodes.Count == 0)
                        {
                            child_node.ParentNode.RemoveChild(child_node);
                        }
                    }
                }
                //For modified with new node
                xmlDoc.Save(strFilePath);
                xmlDoc.Load(strFilePath);
                // With a substation window supplied, a file whose serialized IED collection is
                // adopted ends the method here with true, skipping the SCL walk, the
                // GNSettings/GPSettings pass and the simulator extraction below;
                // GetIEDFromSerializedData does its own widget, note and GN/GP reads. Without a
                // window this path is never tried.
                if (substationWindow != null && GetIEDFromSerializedData(xmlDoc, strFilePath, substationWindow))
                    return true;

                #endregion //Variable Declaration
                // ied, dev and gsedataset point at the IED, logical device and dataset currently
                // being filled; they are reassigned on each pass rather than reset.
                IED ied = null;
                LogicalDevice dev = null;
                DataSet gsedataset;
                //Connectedap means the node where the goose communication are configured and it retuns number of connectedap
                string xpath = "/*[local-name()='SCL']/*[local-name()='Communication']"
                                    + "/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP']";
                // Each ConnectedAP drives one pass of the main loop, so an IED element with no
                // ConnectedAP entry is never read by this walk.
                XmlNodeList connectedAPnodelist = xmlDoc.SelectNodes(xpath);
                XmlNodeList gsensodelist = null;
                XmlNodeList smpnodelist = null;
                XmlNode privatenode = null;
                XmlNode Privatenode_FileType = null;
                string DatasetRef_instType = "";
                string[] tempDatasetRef_instType;
                DO tempDo = null;
                DA tempDa = null;
                DO _do = null;
                XmlNode dataItemNode = null;
                // Running index shared by the DOs and DAs of one dataset; reset before each
                // dataset's data items are read.
                int iDAIndex = 0;
                // Cleared on every load; only a Yes answer to the .gcx2 prompt below sets it, and
                // then WriteGSEGNGPSettings runs for each ConnectedAP that has logical devices.
                m_GlobalVars.F6DeviceSettingsChange = false;
                // Only .gcx2 files are checked for stored GN and GP device settings under the
                // first IED.
                if (strFilePath.Substring(strFilePath.Length - 4, 4).ToUpper().Equals("GCX2"))
                {
                    int iPrivateNodecount = 0;
                    // Only Private nodes of the first IED element are searched, whichever IED the
                    // ConnectedAP entries name.
                    XmlNodeList privatetempdevicenodelist = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']");
                    if ((privatetempdevicenodelist != null) && (privatetempdevicenodelist.Count > 0))
                    {
                        if (privatetempdevicenodelist[0].ChildNodes.Count > 0)
                        {
                            // Adds the number of matching Private nodes, but only when the first
                            // one has children. Example: a GNSettings node with items and an empty
                            // GPSettings node give a count of 1, which is enough to prompt.
                            iPrivateNodecount += privatetempdevicenodelist.Count;
                        }
                    }
                    privatetempdevicenodelist = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']");
                    if ((privatetempdevicenodelist != null) && (privatetempdevicenodelist.Count > 0))
                    {
                        if (privatetempdevicenodelist[0].ChildNodes.Count > 0)
                        {
                            iPrivateNodecount += privatetempdevicenodelist.Count;
                        }
                    }

                    if (iPrivateNodecount > 0)
                    {
                        // The prompt shows on the active desktop with Yes as the default button;
                        // answering No leaves _InstrumentIPList and the saved device list as they
                        // were.
                        if ((MessageBox.Show(clickYes + "\n " + clickNo, reset, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                                MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes))
                        {
                            m_GlobalVars.F6DeviceSettingsChange = true;
                        }
                    }
                }

                // IEDCntVar counts from 1 because it is also used as an XPath position: the
                // private address lookup and WriteGSSEMessages read IED[IEDCntVar], which pairs
                // the nth ConnectedAP with the nth IED element in the file.
                for (int IEDCntVar = 1; IEDCntVar != connectedAPnodelist.Count + 1; IEDCntVar++)
                {
                    #region "Traverse GOOSE configuration under SCL/Communication/Subnetwork/connectedAP"
                    //connectedap get the IED name
                    iedName = connectedAPnodelist.Item(IEDCntVar - 1).Attributes["iedName"].Value;

                    //Get the IED by name.
                    ied = GetIEDByName(iedName);
                    
                    //Get the Newdevice Ip
                    XmlNode privateNode2 = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='"
                        + iedName + "']/*[local-name()='Address']/*[local-name()='P'][@type='IP']");
                    // Only a P element of type IP under this IED's ConnectedAP Address sets the
                    // IP; without one the IED keeps the address it already had.
                    if(privateNode2 != null)
                    {
                        ied.IPAddress = privateNode2.InnerText;
                    }

                    //the logical devices under the access point, LN0 of each holds the GSEControl (GOOSE configuration)
                    //to handle Non logical Device where no LD0 exist
                    XmlNodeList logicaldevice_LN0GOOSE = xmlDoc.SelectNodes("/*[local-name()='SCL']"
                                        + "/*[local-name()='IED'][@name='" + iedName + "']/"
                                        + "*[local-name()='AccessPoint']/*[local-name()='Server']"
                                        + "/*[local-name()='LDevice']");
                    // Everything below, including WriteGSSEMessages and the GN/GP device settings,
                    // runs only when the IED has at least one LDevice under AccessPoint/Server, so
                    // an IED without LDevices contributes only its IP address.
                    if ((logicaldevice_LN0GOOSE != null) && (logicaldevice_LN0GOOSE.Count != 0))
                    {
                        for (int logicaldevicecnt = 1; logicaldevicecnt != logicaldevice_LN0GOOSE.Count + 1; logicaldevicecnt++)
                        {
                            // The inst attribute is required; if it is missing the exception
                            // reaches the outer catch and the whole load returns false.
                            ldev = logicaldevice_LN0GOOSE.Item(logicaldevicecnt-1).Attributes["inst"].Value;
                            // An existing logical device with this inst is reused, so a reload
                            // lands in the same device; otherwise one is created with the
                            // collection's last index and the IED's current device count as its
                            // position.
                            dev = ied[ldev];
                            if (dev == null)
                            {
                                dev = new LogicalDevice(iedName, ldev, 0, 0, 0, 0, 0, iedName, m_GlobalVars.IEDColl.Count - 1, ied.Count, false);
                                dev.LDName = ldev;
                                ied.Add(dev);
                            }

                            // Selects every GSEControl in LN0 of the LDevice whose inst matches,
                            // under the IED of this name.
                            gsensodelist = xmlDoc.SelectNodes("/*[local-name()='SCL']"
                                        + "/*[local-name()='IED'][@name='" + iedName + "']/"
                                        + "*[local-name()='AccessPoint']/*[local-name()='Server']"
                                        + "/*[local-name()='LDevice'][@inst='" + ldev + "']/"
                                        + "*[local-name()='LN0']/*[local-name()='GSEControl']");

                            //to get Mac information from GOOSE configurations
                            for (int iGooseNodeCount = 0; iGooseNodeCount < gsensodelist.Count; iGooseNodeCount++)
                            {
                                // The MAC list key joins name, datSet and appID with no separator,
                                // so 'CB1', 'DS1' and '10' give 'CB1DS110'. A GSEControl missing
                                // any of the three attributes throws and fails the whole load.
                                string Key = gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("name").Value + gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("datSet").Value + gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("appID").Value;
                                string Value = string.Empty;
                                try
                                {
                                    // A missing SourceMAC attribute makes GetNamedItem return
                                    // null, and the catch substitutes the fixed fallback text.
                                    Value = gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("SourceMAC").Value;
                                }
                                catch
                                {
                                    Value = "AB-CD-EF-00-00-00";
                                }
                                // For a key already known, the MAC is added to that key's list and
                                // to the flat macValueLst only when not there yet, so a repeated
                                // load adds no duplicates.
                                if ((m_GlobalVars.MACList.Count > 0) && (m_GlobalVars.MACList.ContainsKey(Key)))
                                {
                                    if (!string.IsNullOrEmpty(Value))
                                    {
                                        if (!m_GlobalVars.MACList[Key].Contains(Value))
                                        {
                                            m_GlobalVars.MACList[Key].Add(Value);
                                        }

                                        if (!m_GlobalVars.macValueLst.Contains(Value))
                                        {
                                            m_GlobalVars.macValueLst.Add(Value);
                                        }
                                    }
                                }
                                else if ((gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("SourceMAC") != null) && (!string.IsNullOrEmpty(Value)))
                                {
                                    List<string> tempList = new List<string>();
                                    tempList.Add(Value);

                                    m_GlobalVars.MACList.Add(Key, tempList);
                                    if (!m_GlobalVars.macValueLst.Contains(Value))
                                        m_GlobalVars.macValueLst.Add(Value);
                                }
                            }
                            string smpNode = "";

                            // Second pass over the same GSEControl list; this one builds the
                            // DataSets.
                            if (gsensodelist != null && gsensodelist.Count > 0)
                            {
                                for (int iGooseNodeCount = 0; iGooseNodeCount < gsensodelist.Count; iGooseNodeCount++)
                                {
                                    // Either branch takes the control block's full name attribute
                                    // as cbName.
                                    if (gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("name").Value.ToLower().Contains((iedName + ldev + "/LLN0$GO$").ToLower()))
                                    {
                                        cbName = gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("name").Value;
                                    }
                                    else
                                    {
                                        cbName = gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("name").Value;
                                    }

                                    // Builds the dataset reference from IED and LDevice names
                                    // without repeating a name the other contains. With IED 'P1'
                                    // and datSet 'DS1': inst 'LD0' gives 'P1LD0/LLN0$DS1', inst
                                    // 'P1LD0' also gives 'P1LD0/LLN0$DS1', and inst 'P1' gives
                                    // 'P1/LLN0$DS1'. The Contains checks are case-sensitive.
                                    if (ldev != "")
                                    {
                                        if (ldev.Contains((iedName)))
                                            DatasetRef = ldev + "/LLN0$" + gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("datSet").Value;
                                        else if (iedName.Contains((ldev)))
                                            DatasetRef = ldev + "/LLN0$" + gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("datSet").Value;
                                        else
                                            DatasetRef = iedName + ldev + "/LLN0$" + gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("datSet").Value;
                                    }
                                    else
                                    {
                                        // With an empty inst only the IED name prefixes LLN0.
                                        DatasetRef = iedName + "/LLN0$" + gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("datSet").Value;
                                    }
                                    // Reference without the IED prefix, kept as one more candidate
                                    // key for the DataSetInfo lookup.
                                    DatasetRefWithoutIED = ldev + "/LLN0$" + gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("datSet").Value;
                                    message_name = gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("name").Value;
                                    DatasetName = gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("datSet").Value;
                                    // A datSet ending in '$', such as 'LLN0$', makes the method
                                    // return false at once; datasets already added for earlier
                                    // control blocks stay in the shared collections.
                                    if (DatasetName.Contains("$"))
                                    {
                                        if (DatasetName.Length - 1 > DatasetName.LastIndexOf("$"))
                                            DatasetName.Substring(DatasetName.LastIndexOf("$") + 1);
                                        else
                                            return false;
                                    }
                                    messageID = gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("appID").Value;
                                    // An empty appID falls back to the control block name as the
                                    // message ID.
                                    if (messageID.Length == 0)
                                        messageID = cbName;
                                    // Skips a control block already present in IEDColl and records
                                    // its name, one per line, in repeatingstations, so reloading a
                                    // file does not duplicate messages. Once any dataset has been
                                    // built the destination MAC is never empty again, so from then
                                    // on the four-argument lookup is used.
                                    if (!string.IsNullOrEmpty(ValueDestIEDMac_Address))
                                    {
                                        if (m_GlobalVars.IEDColl.FindDataSet(cbName, DatasetRef, messageID, ValueDestIEDMac_Address) != null)
                                        {
                                            frmGOOSEEditorMain.repeatingstations = frmGOOSEEditorMain.repeatingstations + cbName + "\n";
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (m_GlobalVars.IEDColl.FindDataSet(cbName, DatasetRef, messageID) != null)
                                        {
                                            frmGOOSEEditorMain.repeatingstations = frmGOOSEEditorMain.repeatingstations + cbName + "\n";
                                            continue;
                                        }
                                    }

                                    try
                                    {
                                        // Counts each control block that passed the duplicate
                                        // check before confRev is read, so a block without confRev
                                        // is still counted and gets '0'.
                                        frmGOOSEEditorMain.iNewlyMessageCnt++;
                                        confrev = gsensodelist.Item(iGooseNodeCount).Attributes.GetNamedItem("confRev").Value;
                                    }
                                    catch (Exception ex)
                                    {
                                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                        confrev = "0";
                                    }
                                    // First attempt: this IED's GSE entry whose cbName equals the
                                    // full control block name; the spaces between steps are
                                    // allowed in XPath.
                                    string addressXPath = "/*[local-name()='SCL'] /*[local-name()='Communication']"
                                                                            + "/*[local-name()='SubNetwork'] /*[local-name()='ConnectedAP']"
                                                                            + "[@iedName='" + iedName + "']"
                                                                            + "  /*[local-name()='GSE'][@cbName='" + message_name + "']"
                                                                            + "/*[local-name()='Address']/*[local-name()='P']";
                                    smpnodelist = xmlDoc.SelectNodes(addressXPath);
                                    // The address is looked up in three steps: the GOOSE entry
                                    // matching the full control block name, then the part after
                                    // the last '$', then a Private Address under the GSEControl of
                                    // IED[n] whose datSet matches.
                                    if (smpnodelist.Count == 0)
                                    {
                                        // Second attempt uses the text after the last '$' of the
                                        // name, so 'P1LD0/LLN0$GO$gcb01' looks up cbName 'gcb01'.
                                        if (message_name.Contains('$'))
                                        {
                                            smpNode = message_name.Substring(message_name.LastIndexOf('$') + 1);

                                            string cbNameAddressXPath = "/*[local-name()='SCL'] /*[local-name()='Communication']"
                                                                            + "/*[local-name()='SubNetwork'] /*[local-name()='ConnectedAP']"
                                                                            + "[@iedName='" + iedName + "']"
                                                                            + "  /*[local-name()='GSE'][@cbName='" + smpNode + "']"
                                                                            + "/*[local-name()='Address']/*[local-name()='P']";
                                            smpnodelist = xmlDoc.SelectNodes(cbNameAddressXPath);
                                        }

                                        // Last attempt reads the Address inside a Private element
                                        // of the GSEControl under IED[IEDCntVar] whose datSet
                                        // matches, which relies on the positional pairing of
                                        // ConnectedAP and IED elements.
                                        if (smpnodelist.Count == 0)
                                        {
                                            string privateAddressXPath = "/*[local-name()='SCL']/*[local-name()='IED']"
                                                                            + "[" + IEDCntVar.ToString() + "]"
                                                                            + "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']"
                                                                            + "/*[local-name()='LN0']/*[local-name()='GSEControl'][@datSet = '" + DatasetName + "']"
                                                                            + "/*[local-name()='Private'] /*[local-name() = 'Address']/*[local-name()='P']";
                                            smpnodelist = xmlDoc.SelectNodes(privateAddressXPath);
                                        }
                                    }

                                    // Counts recognised address types and stops after four, while
                                    // unknown types are ignored; a P element without a type
                                    // attribute throws. When no address is found at all, the four
                                    // values from the previous control block, or the defaults, are
                                    // kept.
                                    int count = 0;
                                    //1)VLAN_ID, 2)VLAN-PRIORITY, 3)MAC-Address, 4)APPID                                    
                                    for (int SmpCntID = 0; SmpCntID < smpnodelist.Count; SmpCntID++)
                                    {
                                        switch (smpnodelist.Item(SmpCntID).Attributes["type"].Value)
                                        {
                                            case "VLAN-ID":
                                                {
                                                    strVlanID = smpnodelist.Item(SmpCntID).InnerText;
                                                    count += 1;
                                                }
                                                break;

                                            case "VLAN-PRIORITY":
                                                {
                                                    strvlanpriority = smpnodelist.Item(SmpCntID).InnerText;
                                                    count += 1;
                                                }
                                                break;
                                            // Colons in the MAC text become dashes, so 'AA:BB:CC'
                                            // is stored as 'AA-BB-CC'.
                                            case "MAC-Address":
                                                {
                                                    /*Store the Source address local to this computer, although
                                                    in the Getcap xml file the SV stream Id seems to be destination mac address
                                                    configured in some other iEDs it needs to be source-mac address local to this
                                                    computer.*/
                                                    anyMacaddress = smpnodelist.Item(SmpCntID).InnerText.Replace(":", "-");
                                                    count += 1;
                                                }
                                                break;
                                            case "APPID":
                                                {
                                                    gooseAppID = smpnodelist.Item(SmpCntID).InnerText;
                                                    count += 1;
                                                }
                                                break;
                                        }
                                        if (count == 4)
                                            break;
                                    }
                                    // These MaxTime, MinTime and Multipler lookups are not limited
                                    // to this IED's ConnectedAP, so the first GOOSE with the same
                                    // cbName anywhere in the file supplies the value.
                                    xpath = "/*[local-name()='SCL'] "
                                                                            + "/*[local-name()='Communication']"
                                                                            + "/*[local-name()='SubNetwork'] "
                                                                            + "/*[local-name()='ConnectedAP']"
                                                                            + "  /*[local-name()='GSE']"
                                                                            + "[@cbName='" + message_name + "']/*[local-name()='MaxTime']";
                                    // The first MaxTime found wins; with none, the previous or
                                    // default value stays.
                                    smpnodelist = xmlDoc.SelectNodes(xpath);
                                    if ((smpnodelist != null) && (smpnodelist.Count > 0))
                                        ValueMaxtime = smpnodelist.Item(0).InnerText;

                                    xpath = "/*[local-name()='SCL'] "
                                                                            + "/*[local-name()='Communication']"
                                                                            + "/*[local-name()='SubNetwork'] "
                                                                            + "/*[local-name()='ConnectedAP']"
                                                                            + "  /*[local-name()='GSE']"
                                                                            + "[@cbName='" + message_name + "']/*[local-name()='MinTime']";
                                    // MinTime follows the same first-match rule as MaxTime.
                                    smpnodelist = xmlDoc.SelectNodes(xpath);
                                    if ((smpnodelist != null) && (smpnodelist.Count > 0))
                                        MinTime_value = smpnodelist.Item(0).InnerText;

                                    xpath = "/*[local-name()='SCL'] "
                                                                            + "/*[local-name()='Communication']"
                                                                            + "/*[local-name()='SubNetwork'] "
                                                                            + "/*[local-name()='ConnectedAP']"
                                                                            + "  /*[local-name()='GSE']"
                                                                            + "[@cbName='" + message_name + "']/*[local-name()='Multipler']";
                                    // The element name must be spelled Multipler to be found.
                                    smpnodelist = xmlDoc.SelectNodes(xpath);
                                    if ((smpnodelist != null) && (smpnodelist.Count > 0))
                                        Mul_value = smpnodelist.Item(0).InnerText;
                                    try
                                    {
                                        //reading file version, common to all datasets
                                        Privatenode_FileType = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/"
                                               + "*[local-name()='Private'][@GOOSEConfigVer= '3']");
                                        if (Privatenode_FileType != null && Privatenode_FileType.Attributes["GOOSEConfigVer"] != null && Privatenode_FileType.Attributes["GOOSEConfigVer"].Value != null && Privatenode_FileType.Attributes["GOOSEConfigVer"].Value != "")
                                            fileType = Int32.Parse(Privatenode_FileType.Attributes["GOOSEConfigVer"].Value);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                    }
                                    // Collects the distinct SourceMACAdd values of the children,
                                    // with children of their own, of the first Private element of
                                    // type DataSetInfo under any IED. Each distinct MAC gives one
                                    // DataSet for this control block: MACs A and B produce two
                                    // DataSets sharing the same cbName and reference.
                                    List<string> srcmac = new List<string>();
                                    XmlNodeList srcMacNode = xmlDoc.SelectNodes("/*[local-name()='SCL'] /*[local-name()='IED']/*[local-name()='Private'][@type='DataSetInfo']");
                                    if (srcMacNode != null && srcMacNode.Count > 0)
                                    {
                                        XmlNodeList childNodes = srcMacNode.Item(0).ChildNodes;
                                        for (int count_DataItem = 0; count_DataItem < childNodes.Count; count_DataItem++)
                                        {
                                            if (childNodes.Item(count_DataItem).ChildNodes.Count > 0 && childNodes.Item(count_DataItem).Attributes["SourceMACAdd"] != null)
                                            {
                                                string MacAddress__ = childNodes.Item(count_DataItem).Attributes["SourceMACAdd"].Value;
                                                if (!srcmac.Contains(MacAddress__))
                                                    srcmac.Add(MacAddress__);
                                            }
                                        }
                                    }
                                    // With no MAC found the loop still runs once, using the fixed
                                    // fallback text as the filter value.
                                    if (srcmac.Count == 0)
                                        srcmac.Add("AB-CD-EF-00-00-00");

                                    foreach (string sourceMac in srcmac)
                                    {
                                        try
                                        {
                                            string tempAttribut = string.Empty;
                                            string tempAttribut2 = string.Empty;

                                            //include Source MAC if present
                                            if (xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/"
                                                 + "*[local-name()='DataSetInfo']").Attributes["SourceMACAdd"] != null)
                                            {
                                                tempAttribut = "[@SourceMACAdd='" + sourceMac + "']";
                                            }
                                            if (xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/"
                                                 + "*[local-name()='DataSetInfo']").Attributes["CBRef"] != null)
                                            {
                                                tempAttribut2 = "[@CBRef='" + cbName + "']";
                                            }
                                            // Six candidate Name keys are tried in order and the
                                            // first hit wins. With IED 'P1', inst 'LD0' and datSet
                                            // 'DS1' they are 'P1LD0/LLN0$DS1', 'P1P1LD0/LLN0$DS1',
                                            // the same with the IED name uppercased, 'DS1',
                                            // 'LD0/LLN0$DS1' and 'P1LD0/LLN0$DS1' again through
                                            // ied.Name.
                                            string dataSetInfoXPath = "/*[local-name()='SCL']/*[local-name()='IED'][1]/"
                                                                + "*[local-name()='Private']/*[local-name()= 'DataSetInfo']"
                                                                + "[@Name= '" + DatasetRef + "']" + tempAttribut + tempAttribut2;
                                            privatenode = xmlDoc.SelectSingleNode(dataSetInfoXPath);
                                            if (privatenode == null)
                                            {
                                                privatenode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/"
                                                                + "*[local-name()='Private']/*[local-name()= 'DataSetInfo']"
                                                                + "[@Name= '" + iedName + DatasetRef + "']" + tempAttribut + tempAttribut2);
                                            }
                                            if (privatenode == null)
                                            {
                                                // The uppercased IED name only differs from the
                                                // previous try when the name has lowercase letters.
                                                privatenode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/"
                                                                + "*[local-name()='Private']/*[local-name()= 'DataSetInfo']"
                                                                + "[@Name= '" + iedName.ToUpper() + DatasetRef + "']" + tempAttribut + tempAttribut2);
                                            }
                                            if (privatenode == null)
                                            {
                                                // Bare datSet name, so a DataSetInfo keyed without
                                                // any IED or device prefix still matches.
                                                privatenode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/"
                                                                + "*[local-name()='Private']/*[local-name()= 'DataSetInfo']"
                                                                + "[@Name= '" + DatasetName + "']" + tempAttribut + tempAttribut2);
                                            }
                                            if (privatenode == null)
                                            {
                                                privatenode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/"
                                                                + "*[local-name()='Private']/*[local-name()= 'DataSetInfo']"
                                                                + "[@Name= '" + DatasetRefWithoutIED + "']" + tempAttribut + tempAttribut2);
                                            }
                                            if (privatenode == null)
                                            {
                                                // ied.Name is the stored name, which can differ in
                                                // case from iedName when GetIEDByName matched an
                                                // existing IED ignoring case.
                                                privatenode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/"
                                                                + "*[local-name()='Private']/*[local-name()= 'DataSetInfo']"
                                                                + "[@Name= '" + ied.Name + DatasetRefWithoutIED + "']" + tempAttribut + tempAttribut2);
                                            }
                                            // A matching DataSetInfo with no data items gives no
                                            // DataSet for this MAC; the loop moves on to the next
                                            // source MAC.
                                            if ((privatenode != null) && (privatenode.ChildNodes.Count == 0))
                                                continue;
                                            if (privatenode != null)
                                            {
                                                // Settings are read by attribute position, so the
                                                // order in which attributes were written into
                                                // DataSetInfo decides which field each value fills;
                                                // a field whose position is absent keeps the value
                                                // it already had.
                                                if (privatenode.Attributes.Count >= 3)
                                                {
                                                    //Test mode on
                                                    testmode = privatenode.Attributes[3].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 4)
                                                {
                                                    //Conf Rev
                                                    confrev = privatenode.Attributes[4].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 5)
                                                {
                                                    //Needs Commissioning
                                                    Needscomm = privatenode.Attributes[5].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 6)
                                                {
                                                    //Show Live Data
                                                    strshowlivedata = privatenode.Attributes[6].Value;
                                                }
                                                // The literal 'Goose' maps to the short code GOS;
                                                // any other text is kept as the message type.
                                                if (privatenode.Attributes.Count >= 8)
                                                {
                                                    //For checking the current dataset is Goose or Gsse
                                                    if (privatenode.Attributes[8].Value.Equals("Goose"))
                                                        messageType = "GOS";
                                                    else
                                                        messageType = privatenode.Attributes[8].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 9)
                                                {
                                                    //Valuemintime (Time in Milliseconds)
                                                    if (privatenode.Attributes[9].Value != "")
                                                        MinTime_value = privatenode.Attributes[9].Value;
                                                }
                                                // An empty MaxTime at this position resets to the
                                                // 12000 default, whereas an empty MinTime or
                                                // multiplier keeps the value already held.
                                                if (privatenode.Attributes.Count >= 10)
                                                {
                                                    if (privatenode.Attributes[10].Value != "")
                                                        ValueMaxtime = privatenode.Attributes[10].Value;
                                                    else
                                                        ValueMaxtime = "12000";  //DEFAULT
                                                }
                                                if (privatenode.Attributes.Count >= 11)
                                                {
                                                    //Valuemultiplier
                                                    if (privatenode.Attributes[11].Value != "")
                                                        Mul_value = privatenode.Attributes[11].Value;
                                                }
                                                // These four positions carry the simulator enables
                                                // and the GN and GP selections; empty values keep
                                                // the earlier setting.
                                                if (privatenode.Attributes.Count >= 14)
                                                {
                                                    //gns enable and gps values from file
                                                    if (privatenode.Attributes[14].Value != "")
                                                        ValueEnableGooseSimultor = privatenode.Attributes[14].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 15)
                                                {
                                                    if (privatenode.Attributes[15].Value != "")
                                                        ValueEnableSMVSimultor = privatenode.Attributes[15].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 17)
                                                {
                                                    if (privatenode.Attributes[16].Value != "")
                                                        ValueSetGNSelect = privatenode.Attributes[16].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 18)
                                                {
                                                    if (privatenode.Attributes[17].Value != "")
                                                        ValueSetGPSelect = privatenode.Attributes[17].Value;
                                                }
                                                // to include the ValueDestIEDMac_Address, isGoose, Multicast Address, SrcIPAdress and Multicast Address
                                                // while reading SCl from file *
                                                if (privatenode.Attributes.Count >= 19)
                                                {
                                                    if (privatenode.Attributes[18].Value != "")
                                                        ValueDestIEDMac_Address = privatenode.Attributes[18].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 20)
                                                {
                                                    if (privatenode.Attributes[19].Value != "")
                                                        ValueIsGoose = privatenode.Attributes[19].Value;
                                                }

                                                if (privatenode.Attributes.Count >= 21)
                                                {
                                                    if (privatenode.Attributes[20].Value != "")
                                                        ValueMulticastAddress = privatenode.Attributes[20].Value;
                                                }

                                                if (privatenode.Attributes.Count >= 22)
                                                {
                                                    if (privatenode.Attributes[21].Value != "")
                                                        SrcIPAddress = privatenode.Attributes[21].Value;
                                                }
                                                if (privatenode.Attributes.Count >= 23)
                                                {
                                                    if (privatenode.Attributes[22].Value != "")
                                                        MulticastAddress = privatenode.Attributes[22].Value;
                                                }                                       
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                        }
                                        // An empty destination MAC is replaced by the fixed
                                        // fallback text before the DataSet is built, and because
                                        // the variable lives for the whole file it is never empty
                                        // again afterwards.
                                        if (string.IsNullOrEmpty(ValueDestIEDMac_Address))
                                            ValueDestIEDMac_Address = "AB-CD-EF-00-00-00";
                                        // Only an isGoose value of '2' passes false to the
                                        // constructor.
                                        bool bIsGooseType = true;
                                        if (!string.IsNullOrEmpty(ValueIsGoose) && ValueIsGoose == "2")
                                            bIsGooseType = false;

                                        // The dataset's index is the device's current dataset
                                        // count, so the third dataset added to a device gets 2;
                                        // ValueDataSetSize must parse as an int.
                                        gsedataset = new DataSet(DatasetName, cbName, messageID, 0, dev.Datasets.Count, strVlanID,
                                            strvlanpriority, anyMacaddress, gooseAppID, iedName, ldev, DatasetRef, true, confrev, ValueMaxtime, MinTime_value, Mul_value, ValueDestIEDMac_Address, int.Parse(ValueDataSetSize), bIsGooseType);

                                        // to include the isGoose 
                                        // while reading SCl from file *
                                        if (!string.IsNullOrEmpty(ValueIsGoose))
                                        {
                                            if (ValueIsGoose == "0")
                                            {
                                                gsedataset.ISGoose = false;
                                            }
                                            else
                                            {
                                                gsedataset.ISGoose = true;
                                            }
                                        }

                                        // Timing values are assigned again here so the values
                                        // chosen from GSE elements or DataSetInfo are what the
                                        // DataSet holds.
                                        gsedataset.Multipler = Mul_value;

                                        gsedataset.MinTime = MinTime_value;

                                        gsedataset.MaxTime = ValueMaxtime;

                                        // Each flag is true for '1' or for 'true' in any case and
                                        // false for anything else, including an empty string.
                                        gsedataset.ShowLiveData = ((strshowlivedata == "1") || (strshowlivedata.ToLower() == "true") || (strshowlivedata == "1")) ? true : false;

                                        gsedataset.TestMode = ((testmode == "1") || (testmode.ToLower() == "true") || (testmode == "1")) ? true : false;
                                        gsedataset.NeedCommissioning = ((Needscomm == "1") || (Needscomm.ToLower() == "true") || (Needscomm == "1")) ? true : false;
                                        gsedataset.EnableGooseSim = ((ValueEnableGooseSimultor == "1") || (ValueEnableGooseSimultor.ToLower() == "true") || (ValueEnableGooseSimultor == "1")) ? true : false;
                                        gsedataset.EnableSmvSim = ((ValueEnableSMVSimultor == "1") || (ValueEnableSMVSimultor.ToLower() == "true") || (ValueEnableSMVSimultor == "1")) ? true : false;
                                        gsedataset.GNSelect = ((ValueSetGNSelect == "1") || (ValueSetGNSelect.ToLower() == "true"))? true : false;
                                        gsedataset.GPSelect = ((ValueSetGPSelect == "1") || (ValueSetGPSelect.ToLower() == "true")) ? true : false;

                                        // Include Multicast address and source mac address  while reading SCl from file
                                        if (!string.IsNullOrEmpty(ValueMulticastAddress))
                                        {
                                            gsedataset.DestMACAddress = ValueMulticastAddress;
                                        }
                                        if (!string.IsNullOrEmpty(SrcIPAddress))
                                        {
                                            gsedataset.SrcIPAddress = SrcIPAddress;
                                        }
                                        if (!string.IsNullOrEmpty(MulticastAddress))
                                        {
                                            gsedataset.MulticastAddress = MulticastAddress;
                                        }

                                        // The dataset is registered both on its logical device and
                                        // in the flat _DatasetCollection, and the device is marked
                                        // as holding GOOSE data.
                                        dev.Datasets.Add(gsedataset);
                                        m_GlobalVars._DatasetCollection.Add(gsedataset);
                                        dev.HasGooseDataset = true;
                                        // DOs and DAs of one dataset share the running iDAIndex,
                                        // so DADOIndex follows creation order: an item with path
                                        // 'DO5|DO2' creates DO5 as 0, DO2 as 1 and the DA as 2,
                                        // and a second item under the same path gets 3 because the
                                        // DOs are reused.
                                        iDAIndex = 0;
                                        tempDo = null;
                                        if (privatenode != null)
                                        {
                                            for (int iDOIndex = 0; iDOIndex < privatenode.ChildNodes.Count; iDOIndex++)
                                            {
                                                dataItemNode = privatenode.ChildNodes[iDOIndex];
                                                // FetchPrivateInfo builds the DA and already
                                                // registers it for GN, GP and live data; a null
                                                // result drops this data item without stopping the
                                                // others.
                                                tempDa = FetchPrivateInfo(dataItemNode, gsedataset);

                                                if (tempDa != null)
                                                {
                                                    DatasetRef_instType = "";
                                                    // Format 2 builds the path from StructLevel0 upward,
                                                    // stopping at the first level that is missing or
                                                    // '0'. Example: StructLevel0='5', StructLevel1='2',
                                                    // StructLevel2='0' gives 'DO5|DO2'; StructLevel0='0'
                                                    // gives no path at all.
                                                    if (fileType == 2)
                                                    {
                                                        for (int iDOStructcnt = 0; iDOStructcnt < 8; iDOStructcnt++)
                                                        {
                                                            if ((dataItemNode.Attributes["StructLevel" + iDOStructcnt] != null) && (dataItemNode.Attributes["StructLevel" + iDOStructcnt].Value != null) && (dataItemNode.Attributes["StructLevel" + iDOStructcnt].Value != "0"))
                                                            {
                                                                if (iDOStructcnt == 0)
                                                                    DatasetRef_instType = "DO" + dataItemNode.Attributes["StructLevel" + iDOStructcnt].Value;
                                                                else
                                                                    DatasetRef_instType = DatasetRef_instType + "|" + "DO" + dataItemNode.Attributes["StructLevel" + iDOStructcnt].Value;
                                                            }
                                                            else
                                                                break;
                                                        }
                                                    }
                                                    else if (fileType == 3)
                                                    {
                                                        //to adopt new structure, "DOStructNames" 
                                                        if (dataItemNode.Attributes["DOStructNames"] != null)
                                                        {
                                                            // Format 3 stores the whole '|'-separated path in
                                                            // the single DOStructNames attribute.
                                                            DatasetRef_instType = dataItemNode.Attributes["DOStructNames"].Value;
                                                        }
                                                    }

                                                    _do = null;
                                                    if ((DatasetRef_instType != null) && (DatasetRef_instType.Length > 0))
                                                    {
                                                        // Splitting on '|' and skipping empty segments means
                                                        // 'A||B' is read as A then B.
                                                        tempDatasetRef_instType = DatasetRef_instType.Split(new char[] { '|' });
                                                        bool firstDOAdd = true;

                                                        for (int iDACounter = 0; iDACounter < tempDatasetRef_instType.Length; iDACounter++)
                                                        {
                                                            if (tempDatasetRef_instType[iDACounter].Length == 0)
                                                                continue;
                                                            // The first segment is looked up among the dataset's
                                                            // top-level DOs by DOID. A new DO is named by the
                                                            // first two characters of the segment for format 2
                                                            // ('DO5' gives 'DO') or by the whole segment for
                                                            // format 3, while DOID keeps the whole segment so
                                                            // later items find it again.
                                                            if (firstDOAdd)
                                                            {
                                                                firstDOAdd = false;
                                                                _do = FindDO(tempDatasetRef_instType[iDACounter], gsedataset);
                                                                if (_do == null)
                                                                {
                                                                    _do = new DO((fileType == 2) ? tempDatasetRef_instType[iDACounter].Substring(0, 2) : tempDatasetRef_instType[iDACounter]);
                                                                    _do.DOID = tempDatasetRef_instType[iDACounter];
                                                                    _do.DADOIndex = iDAIndex++;
                                                                    gsedataset.DOs.Add(_do);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Later segments are searched among the current DO's
                                                                // inner DOs; AddDO returns the new child, so each
                                                                // new segment moves one level deeper.
                                                                tempDo = FindDO(tempDatasetRef_instType[iDACounter], _do);
                                                                if (tempDo == null)
                                                                {
                                                                    _do = _do.AddDO((fileType == 2) ? tempDatasetRef_instType[iDACounter].Substring(0, 2) : tempDatasetRef_instType[iDACounter]);
                                                                    _do.DOID = tempDatasetRef_instType[iDACounter];
                                                                    _do.DADOIndex = iDAIndex++;
                                                                }
                                                                else
                                                                {
                                                                    _do = tempDo;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // An item without a path hangs directly on the
                                                    // dataset; otherwise it goes to the deepest DO
                                                    // reached.
                                                    if (_do == null)
                                                    {
                                                        tempDa.DADOIndex = iDAIndex++;
                                                        gsedataset.DAs.Add(tempDa);
                                                    }
                                                    else
                                                    {
                                                        tempDa.DADOIndex = iDAIndex++;
                                                        _do.AddDA(tempDa);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }

                        // These run once per ConnectedAP that has logical devices;
                        // WriteGSEGNGPSettings reads the first IED's settings each time, while
                        // WriteGSSEMessages reads IED[IEDCntVar].
                        if (m_GlobalVars.F6DeviceSettingsChange == true)
                        {
                            WriteGSEGNGPSettings(xmlDoc, IEDCntVar);
                        }
                        // WriteGSSEMessages has no catch of its own, so a malformed GSSE entry
                        // ends the whole load through the outer catch.
                        WriteGSSEMessages(xmlDoc, IEDCntVar);
                    }
                    #endregion
                }
                // Runs after every dataset exists because it resolves GNSettings and GPSettings
                // items against GNAvailable and GPAvailable, which FetchPrivateInfo and
                // WriteGSSEMessages fill.
                GetGpGn(xmlDoc);

                // Project files record their widget files, note and path; any other file clears
                // sLoadedGCSFile.
                if (!IsIEDRead)
                {
                    GetActiveWidgetFileNames(xmlDoc);
                    GetNoteContent(xmlDoc);
                    GStaticVars.sLoadedGCSFile = strFilePath;
                }
                    else
                    GStaticVars.sLoadedGCSFile = "";

                try
                {
                    // The simulator archive sits next to sLoadedGCSTempFile with the same base
                    // name and a .sim extension: 'C:\jobs\bay.tmp' gives 'C:\jobs\bay.sim'. A path
                    // without a backslash makes Substring throw, which the catch below logs.
                    if (!string.IsNullOrEmpty(GStaticVars.sLoadedGCSTempFile))
                    {
                        //Read Simulator configurations
                        string sim = GStaticVars.sLoadedGCSTempFile.Substring(0, GStaticVars.sLoadedGCSTempFile.LastIndexOf("\\"))
                               + "\\" + Path.GetFileNameWithoutExtension(GStaticVars.sLoadedGCSTempFile) + ".sim";
                        // Entries are extracted under the IED Simulator Projects folder inside the
                        // user's Documents folder.
                        string simulatorpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects";
                        // The root gets exactly one trailing separator so the prefix test below
                        // cannot accept a sibling folder such as 'Projects2'.
                        string simulatorRoot = Path.GetFullPath(simulatorpath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        using (ZipFile simzip = ZipFile.Read(sim))
                        {
                            foreach (ZipEntry e in simzip)
                            {
                                // Each entry name is resolved against the root; a name that
                                // resolves outside it, such as one starting with '..\', is logged
                                // and skipped, and the others are extracted, overwriting existing
                                // files without asking.
                                string entryTarget = Path.GetFullPath(Path.Combine(simulatorRoot, e.FileName));
                                if (!entryTarget.StartsWith(simulatorRoot, StringComparison.OrdinalIgnoreCase))
                                {
                                    LogUtils.Instance.WriteToLog("Skipped simulator entry outside project folder: " + e.FileName);
                                    continue;
                                }
                                e.Extract(simulatorpath, ExtractExistingFileAction.OverwriteSilently);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A missing or unreadable archive is only logged and does not change the
                    // method's result.
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged and reported as false; IEDs, datasets and MAC
                // entries added before the failure stay in the shared collections.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates or truncates the file and writes the whole array; write errors are logged and
        /// the stream is always closed, but an exception while opening the file reaches the caller.
        /// </summary>
        private void ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            FileStream _FileStream = new FileStream(_FileName, FileMode.Create, FileAccess.Write);
            try
            {
                _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                _FileStream.Close();
            }
        }

        /// <summary>
        /// Get Active widget file names from file
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void GetActiveWidgetFileNames(XmlDocument xmlDoc)
        {
            // Reads only the first Private element under IED[1] with NodeType
            // ActiveWidgetTrendFileName. The four widget and trend attributes are required: a
            // missing one throws, the catch logs it, and fields assigned before it keep their new
            // values. TrendSVFileName is optional.
            try
            {
                if (xmlDoc == null)
                    return;
                XmlNodeList templist = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]"
                    + "/*[local-name()='Private'][@NodeType='ActiveWidgetTrendFileName']");
                if ((templist != null) && (templist.Count > 0))
                {
                    m_GlobalVars._ActivateGooseWidgetFile = templist[0].Attributes["WidgetGooseFileName"].Value;
                    m_GlobalVars._ActivateRuntimeWidgetFile = templist[0].Attributes["WidgetRuntimeFileName"].Value;
                    m_GlobalVars._ActivateGooseTrendFile = templist[0].Attributes["TrendGooseFileName"].Value;
                    m_GlobalVars._ActivateRuntimeTrendFile = templist[0].Attributes["TrendRuntimeFileName"].Value;
                    if (templist[0].Attributes["TrendSVFileName"] != null)
                    {
                        m_GlobalVars._ActivateSVTrendFile = templist[0].Attributes["TrendSVFileName"].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Get GNSetting ans GP settings
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void WriteGSEGNGPSettings(XmlDocument xmlDoc, int iIEDIndex)
        {
            // Copies the device name and address pairs stored under the first IED's GNSettings,
            // then GPSettings, into the instrument IP list and GStaticVars._SavedDevices; the
            // lookup always reads IED[1].
            try
            {
                //for F6, create GNSettings as address & GPSettings as Address
                string tempDeviceName = "";
                string tempDeviceAddress = "";
                XmlNodeList templist = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']");
                if ((templist != null) && (templist.Count > 0))
                {
                    if (templist[0].ChildNodes.Count > 0)
                    {
                        // templist is reused for the children of the first GNSettings node; only
                        // that first node is read.
                        templist = templist[0].ChildNodes;
                        for (int iCountVar = 0; iCountVar < templist.Count; iCountVar++)
                        {
                            tempDeviceName = "";
                            tempDeviceAddress = "";
                            if (templist.Item(iCountVar).Attributes["Device"] != null)
                            {
                                tempDeviceName = templist.Item(iCountVar).Attributes["Device"].Value.Trim();
                            }
                            else
                            {
                                tempDeviceName = "";
                            }
                            if (templist.Item(iCountVar).Attributes["DeviceAddress"] != null)
                            {
                                tempDeviceAddress = templist.Item(iCountVar).Attributes["DeviceAddress"].Value.Trim();
                            }
                            else
                            {
                                tempDeviceAddress = "";
                            }

                            // Entries need both a non-blank Device and DeviceAddress after
                            // trimming, so ' RTU-A ' is stored as 'RTU-A'. An existing name is
                            // overwritten, so a device listed in both GNSettings and GPSettings
                            // ends with its GPSettings address.
                            if ((tempDeviceName != "") && (tempDeviceAddress != ""))
                            {
                                if (!m_GlobalVars._InstrumentIPList.ContainsKey(tempDeviceName))
                                {
                                    m_GlobalVars._InstrumentIPList.Add(tempDeviceName, tempDeviceAddress);
                                }
                                else
                                {
                                    m_GlobalVars._InstrumentIPList[tempDeviceName] = tempDeviceAddress;
                                }

                                //Saving GN data in center place
                                if (!GStaticVars._SavedDevices.ContainsKey("SavedDevice" + "," + tempDeviceName))
                                {
                                    GStaticVars._SavedDevices.Add("SavedDevice" + "," + tempDeviceName, tempDeviceAddress);
                                }
                                else
                                {
                                    GStaticVars._SavedDevices["SavedDevice" + "," + tempDeviceName] = tempDeviceAddress;
                                }
                            }
                        }
                    }
                }

                // GPSettings entries go through the same trimming and overwrite rules, after all
                // GNSettings entries.
                templist = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/"
                          + "*[local-name()='Private'][@type='GPSettings']");
                if ((templist != null) && (templist.Count > 0))
                {
                    if (templist[0].ChildNodes.Count > 0)
                    {
                        templist = templist[0].ChildNodes;
                        for (int iCountVar = 0; iCountVar < templist.Count; iCountVar++)
                        {
                            tempDeviceName = "";
                            tempDeviceAddress = "";
                            if (templist.Item(iCountVar).Attributes["Device"] != null)
                            {
                                tempDeviceName = templist.Item(iCountVar).Attributes["Device"].Value.Trim();
                            }
                            else
                            {
                                tempDeviceName = "";
                            }
                            if (templist.Item(iCountVar).Attributes["DeviceAddress"] != null)
                            {
                                tempDeviceAddress = templist.Item(iCountVar).Attributes["DeviceAddress"].Value.Trim();
                            }
                            else
                            {
                                tempDeviceAddress = "";
                            }
                            if ((tempDeviceName != "") && (tempDeviceAddress != ""))
                            {
                                if (!m_GlobalVars._InstrumentIPList.ContainsKey(tempDeviceName))
                                {
                                    m_GlobalVars._InstrumentIPList.Add(tempDeviceName, tempDeviceAddress);
                                }
                                else
                                {
                                    m_GlobalVars._InstrumentIPList[tempDeviceName] = tempDeviceAddress;
                                }

                                //Saving GN data in center place
                                if (!GStaticVars._SavedDevices.ContainsKey("SavedDevice" + "," + tempDeviceName))
                                {
                                    GStaticVars._SavedDevices.Add("SavedDevice" + "," + tempDeviceName, tempDeviceAddress);
                                }
                                else
                                {
                                    GStaticVars._SavedDevices["SavedDevice" + "," + tempDeviceName] = tempDeviceAddress;
                                }
                            }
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
        /// Get GSSE messages
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void WriteGSSEMessages(XmlDocument xmlDoc, int iIEDIndex)
        {
            // Builds one GSSE DataSet per GSSEDATASETINFO entry of IED[iIEDIndex]. There is no try
            // here, so a missing attribute or a bad number throws out to the caller.
            DataSet gsDataSet;
            int iDSCounter = 0;
            IED IEDVar = null;

            XmlNodeList privateNodes = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][" + iIEDIndex + "]"
                        + " /*[local-name()='Private'][@type='GSSEDATASETINFO']/*[local-name()='GSSEDATASETINFO']");

            foreach (XmlNode node in privateNodes)
            {
                // An ApplicationID already present anywhere in IEDColl skips the whole entry,
                // including its data items.
                if (m_GlobalVars.IEDColl.FindGSSEDataSet((node.Attributes["ApplicationID"].Value)) == null)
                {

                    // The dataset index starts at 1 for the first new GSSE entry of each call and
                    // counts only entries actually added.
                    iDSCounter++;
                    // The ApplicationID is passed both as the message ID and in the argument
                    // position the GOOSE path uses for the IED name; VLANID, Priority and
                    // MACAddress attributes are required.
                    gsDataSet = new DataSet("(GSSE)", "", (node.Attributes.GetNamedItem("ApplicationID")).Value.ToString(), 0, iDSCounter, (node.Attributes.GetNamedItem("VLANID")).Value.ToString(),
                    (node.Attributes.GetNamedItem("Priority")).Value.ToString(), (node.Attributes.GetNamedItem("MACAddress")).Value.ToString(), "", (node.Attributes.GetNamedItem("ApplicationID")).Value.ToString(),
                    "", "", true, "0", "1200", "0", "0", "", 2000, true);
                    gsDataSet.HasControlBlock = true;
                    // TestMode and ShowLiveData are true only for 'TRUE' in any case; the
                    // attributes must exist.
                    gsDataSet.TestMode = ((node.Attributes.GetNamedItem("TestMode").Value.ToUpper().Equals("TRUE")) == true ? true : false);
                    // An empty Totalbit gives 0 data values; a non-numeric one throws.
                    gsDataSet.NoOfDv = (node.Attributes.GetNamedItem("Totalbit").Value.Length > 0 ? Int32.Parse(node.Attributes.GetNamedItem("Totalbit").Value.ToString()) : 0);
                    gsDataSet.ISGoose = false;
                    gsDataSet.ShowLiveData = (node.Attributes.GetNamedItem("ShowLiveData").Value.ToUpper().Equals("TRUE") == true ? true : false);
                    gsDataSet.SourceMACAddress = (node.Attributes.GetNamedItem("SourceMACAdd")).Value;

                    // The owning IED is looked up by the dataset's IEDName and created with access
                    // point 'S1' when its access point name comes out empty.
                    IEDVar = m_GlobalVars.IEDColl[gsDataSet.IEDName];
                    if (IEDVar == null)
                    {
                        IEDVar = new IED(gsDataSet.IEDName, gsDataSet.DestMACAddress, "");
                        if (string.IsNullOrEmpty(IEDVar.AccessPointName))
                            IEDVar.AccessPointName = "S1";
                        m_GlobalVars.IEDColl.AddIED(IEDVar, IEDVar.AccessPointName);
                    }
                    IEDVar.GSSEDatasets.Add(gsDataSet);

                    // Data items are taken from the first IED's GSSEDATASETINFO entries filtered
                    // by this ApplicationID, whatever IED index the entry itself came from.
                    XmlNodeList privateGSSENodeList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1] "
                        + "/*[local-name()='Private'][@type='GSSEDATASETINFO']/*[local-name()='GSSEDATASETINFO'] "
                        + "/*[local-name()='GSSEDataItemInfo'][@ApplicationID='" + (node.Attributes.GetNamedItem("ApplicationID")).Value.ToString() + "']");

                    //For DNA
                    string DA_Type = "";
                    DA tempDA = null;

                    int counter = 0;
                    string DA_Name = "";
                    foreach (XmlNode newNode in privateGSSENodeList)
                    {
                        DA.DataTypes tmpDataTypeS;
                        // The first 32 items are typed DNA and the rest Ust; names count from '1',
                        // so the 33rd item is an Ust named '33' with DADOIndex 32.
                        if (counter < 32)
                        {
                            tmpDataTypeS = DA.DataTypes.DNA;
                            DA_Type = "DNA";
                        }
                        else
                        {
                            tmpDataTypeS = DA.DataTypes.Ust;
                            DA_Type = "Ust";
                        }

                        tempDA = new DA((counter + 1).ToString(), tmpDataTypeS, DA_Type, "00", gsDataSet);
                        tempDA.DADOIndex = counter;
                        // DefualtLabel, DefualtValue, SCLDetails, SetInput, SetOutput,
                        // ShowLiveData and Name are all required here; the spellings must match
                        // the file.
                        tempDA.DefaultLabel = newNode.Attributes.GetNamedItem("DefualtLabel").Value;
                        tempDA.DefaultValue = newNode.Attributes.GetNamedItem("DefualtValue").Value;
                        tempDA.SCLDetails = newNode.Attributes.GetNamedItem("SCLDetails").Value.ToString();
                        tempDA.GNConfigured = ((newNode.Attributes.GetNamedItem("SetInput").Value.ToUpper().Equals("TRUE")) == true ? true : false);
                        tempDA.GPConfigured = ((newNode.Attributes.GetNamedItem("SetOutput").Value.ToUpper().Equals("TRUE")) == true ? true : false);
                        tempDA.ShowLiveData = ((newNode.Attributes.GetNamedItem("ShowLiveData").Value.ToUpper().Equals("TRUE")) == true ? true : false);
                        gsDataSet.AddDA(tempDA);
                        DA_Name = newNode.Attributes.GetNamedItem("Name").Value;
                        counter++;
                        // Live display is set up when either the dataset or the item asks for it.
                        if (gsDataSet.ShowLiveData || tempDA.ShowLiveData)
                        {
                            m_GlobalVars.m_LiveDataItems.Add(new LiveDataItem(tempDA));
                            gsDataSet.setUIDisplayValue(tempDA.ShowLiveData, tempDA, m_GlobalVars);
                        }

                        // Registering in GNAvailable and GPAvailable lets the later GN/GP passes
                        // find this DA.
                        if (tempDA.GNConfigured)
                        {
                            m_GlobalVars.IEDColl.GNAvailable.Add(tempDA);
                        }
                        if (tempDA.GPConfigured)
                        {
                            m_GlobalVars.IEDColl.GPAvailable.Add(tempDA);
                        }

                        //to add GPGN available and configured
                        GetGpGn(xmlDoc, tempDA, DA_Name);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one GN configuration item for each GNSettings Items entry under IED[1] whose DOName
        /// equals Doname, does the same for GPSettings, and stores both counts on the DA. Example:
        /// two GN matches and none for GP give two GNConfigItems, GNCount 2 and GPCount 0.
        /// </summary>
        private void WriteGSSEGpGn(XmlDocument xmlDoc, string Doname, DA _da)
        {
            XmlNodeList tem = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items'][@DOName='" + Doname + "']");
            int cnt;
            for (cnt = 0; cnt < tem.Count; cnt++)
            {
                m_GlobalVars.IEDColl.GNConfItems.Add(new GNConfigItem(_da));
            }
            XmlNodeList tem1 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items'][@DOName='" + Doname + "']");
            for (cnt = 0; cnt < tem1.Count; cnt++)
            {
                m_GlobalVars.IEDColl.GPConfItems.Add(new GPConfigItem(_da));
            }
            _da.GNCount = tem.Count;
            _da.GPCount = tem1.Count;
        }

        /// <summary>
        /// Find DO
        /// </summary>
        /// <param name="DOID"></param>
        /// <param name="dataset"></param>
        /// <returns></returns>
        private DO FindDO(string DOID, DataSet dataset)
        {
            // Returns the first top-level DO of the dataset whose DOID matches exactly, or null;
            // nested DOs are not searched.
            IEnumerable<DO> dosObj = dataset.DOs.Cast<DO>().Where(_do => (_do.DOID == DOID));
            if (dosObj.Count() > 0)
                return dosObj.ElementAt(0);
            return null;
        }

        /// <summary>
        /// Find DO
        /// </summary>
        /// <param name="DOID"></param>
        /// <param name="ParentDO"></param>
        /// <returns></returns>
        private DO FindDO(string DOID, DO ParentDO)
        {
            // Same search restricted to the direct inner DOs of ParentDO, which must not be null.
            IEnumerable<DO> dosObj = ParentDO.InnerDO.Cast<DO>().Where(_do => (_do.DOID == DOID));
            if (dosObj.Count() > 0)
                return dosObj.ElementAt(0);
            return null;
        }

        /// <summary>
        /// Fetch attributes "private"
        /// </summary>
        /// <param name="DataItemAddInfo">Data item private info converted to XmlNode</param>
        /// <returns>DA</returns>
        private DA FetchPrivateInfo(XmlNode DataItemAddInfo, DataSet dataset)
        {
            try
            {
                // Defaults used when an attribute is absent: no live data, zero assigned inputs
                // and outputs, and no GN or GP assignment.
                string tempShowLiveData = "false"; // for Configurator changes
                string SCLDetails = "";
                string AssignedOutputCnt = "0";
                string AssignedInputCnt = "0";
                string SetOutputAssigned = "false";
                string SetInputAssigned = "false";
                string DA_Value = "";
                //for implementing labels from scl file
                string DA_Label_default = "";
                string DataType = "";
                string DA_Name = "";
                string DataAttributeName = "";
                // A null node gives null without logging.
                if (DataItemAddInfo != null)
                {
                    if (DataItemAddInfo.Attributes["ShowLiveData"] != null) // for Configurator changes
                    {
                        tempShowLiveData = DataItemAddInfo.Attributes["ShowLiveData"].Value;
                    }
                    if (DataItemAddInfo.Attributes["DefualtLabel"] != null) //for implementing labels from scl file
                    {
                        DA_Label_default = DataItemAddInfo.Attributes["DefualtLabel"].Value;
                    }
                    if (DataItemAddInfo.Attributes["DefualtValue"] != null)
                    {
                        DA_Value = DataItemAddInfo.Attributes["DefualtValue"].Value;
                    }
                    if (DataItemAddInfo.Attributes["SetInput"] != null)
                    {
                        SetInputAssigned = DataItemAddInfo.Attributes["SetInput"].Value;
                    }
                    if (DataItemAddInfo.Attributes["SetOutput"] != null)
                    {
                        SetOutputAssigned = DataItemAddInfo.Attributes["SetOutput"].Value;
                    }
                    if (DataItemAddInfo.Attributes["DataITemName"] != null)
                    {
                        DataType = DataItemAddInfo.Attributes["DataITemName"].Value;
                    }

                    // A negative count is clamped to '0' and an empty one becomes '0'. A
                    // non-numeric count is left as is and then makes the Int32.Parse below throw,
                    // so the catch at the end logs it and the method returns null.
                    if (DataItemAddInfo.Attributes["AssignedInputCnt"] != null)
                    {
                        if (DataItemAddInfo.Attributes["AssignedInputCnt"].Value != "")
                        {
                            AssignedInputCnt = DataItemAddInfo.Attributes["AssignedInputCnt"].Value;
                            try
                            {
                                if (Int32.Parse(AssignedInputCnt) < 0)
                                    AssignedInputCnt = "0";
                            }
                            catch
                            {
                                //conversion error
                            }
                        }
                        else
                            AssignedInputCnt = "0";
                    }
                    if (DataItemAddInfo.Attributes["AssignedOutputCnt"] != null)
                    {
                        if (DataItemAddInfo.Attributes["AssignedOutputCnt"].Value != "")
                        {
                            AssignedOutputCnt = DataItemAddInfo.Attributes["AssignedOutputCnt"].Value;
                            try
                            {
                                if (Int32.Parse(AssignedOutputCnt) < 0)
                                    AssignedOutputCnt = "0";
                            }
                            catch
                            {
                                //conversion error
                            }
                        }
                        else
                            AssignedOutputCnt = "0";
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
                    // Only the first three characters of Name are used for the DA name and type
                    // lookup, so 'Boolean' gives 'Boo'. A Name of three characters or fewer is
                    // used whole, and a missing Name leaves it empty.
                    if (DataItemAddInfo.Attributes["Name"] != null)
                    {
                        //to set the DA name to DONAME
                        DataAttributeName = DataItemAddInfo.Attributes["Name"].Value;
                        DA_Name = DataAttributeName;
                        if (DA_Name.Length > 3)
                            DA_Name = DA_Name.Substring(0, 3);
                    }
                    // GetDataType chooses the DA type from the short name, the default value and
                    // DataITemName.
                    DA retVal = new DA(DA_Name, m_GlobalVars.GetDataType(DA_Name, DA_Value, DataType, ""), dataset);
                    retVal.SCLDetails = SCLDetails;
                    retVal.GNCount = Int32.Parse(AssignedInputCnt);
                    retVal.GPCount = Int32.Parse(AssignedOutputCnt);
                    // Flags are true for '1' or 'true' in any case, false otherwise.
                    retVal.GNConfigured = ((SetInputAssigned == "1") || (SetInputAssigned.ToLower() == "true") || (SetInputAssigned == "1")) ? true : false;
                    retVal.GPConfigured = ((SetOutputAssigned == "1") || (SetOutputAssigned.ToLower() == "true") || (SetOutputAssigned == "1")) ? true : false;
                    retVal.DefaultValue = DA_Value;
                    //for implementing labels & dataatt type from scl file
                    retVal.DefaultLabel = DA_Label_default;
                    // The DA's Name is replaced by DataITemName after construction, so the
                    // three-character form only fed the constructor and the type choice.
                    retVal.Name = DataType;
                    retVal.ShowLiveData = ((tempShowLiveData == "1") || (tempShowLiveData.ToLower() == "true") || (tempShowLiveData == "1")) ? true : false;
                    // Registering in GNAvailable and GPAvailable is what later lets getGNDAValue
                    // and getGPDAValue resolve GNSettings and GPSettings items to this DA.
                    if (retVal.GNConfigured)
                    {
                        m_GlobalVars.IEDColl.GNAvailable.Add(retVal);
                    }
                    if (retVal.GPConfigured)
                    {
                        m_GlobalVars.IEDColl.GPAvailable.Add(retVal);
                    }

                    // The dataset's own ShowLiveData flag is already set when its items are read,
                    // so a live dataset puts every item on the live list.
                    if (retVal.ShowLiveData || dataset.ShowLiveData)
                    {
                        m_GlobalVars.m_LiveDataItems.Add(new LiveDataItem(retVal));
                        dataset.setUIDisplayValue(retVal.ShowLiveData, retVal, m_GlobalVars);
                    }
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Reached on a null node or after any exception.
            return null;
        }

        private void GetNoteContent(XmlDocument xmlDoc)
        {
            try
            {
                // Cleared first, so a file without a NoteContent element leaves the note empty.
                m_GlobalVars.sNoteContent = "";
                XmlNode noteNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]"
                        + " /*[local-name()='Private'][@type='NoteContent']");
                if (noteNode != null)
                {
                    m_GlobalVars.sNoteContent = noteNode.InnerText;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// To get  serailized IED data from file
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private IEDs GetIEDData(XmlDocument xmlDoc, string FileName)
        {
            // Reads the text of the first IED's Private element of type IEDData and hands it to
            // Serializer. Empty text, a null result or an object that is not an IEDs collection
            // all give null; exceptions are written to both logs and also give null.
            try
            {
                // NodeType="IEDData"
                //Read number of private nodes entered under IED
                XmlNode iedDataNode = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]"
                        + "/*[local-name()='Private'][@type='IEDData']");
                if (iedDataNode != null)
                {
                    if (iedDataNode.InnerText == null)
                        return null;
                    if (iedDataNode.InnerText.Length == 0)
                        return null;
                    Serializer serializer = new Serializer(m_GlobalVars);
                    Object obj = null;
                    serializer.GetDeSerailizedDataAsObject(iedDataNode.InnerText, out obj);
                    if (obj == null)
                        return null;
                    return (obj as IEDs);
                }
                return null;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                m_GlobalVars._ApplicationLog.AddNewLog("Could not Parse file: " + FileName, ex);
                return null;
            }
        }

        /// <summary>
        /// To get all gn gp items
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void GetGpGn(XmlDocument xmlDoc)
        {
            // Turns each Items entry of the first IED's GNSettings, then GPSettings, into a
            // configuration item bound to an already registered DA. An entry is dropped silently
            // when one of the five lookup attributes is missing, the index is not a number or no
            // registered DA matches.
            GNConfigItem item = null;
            GPConfigItem item1 = null;
            XmlNodeList tempList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items']");
            DA tempRef1 = null;
            for (int i = 0; i < tempList.Count; i++)
            {
                tempRef1 = null;
                try
                {
                    // The DA must match dataset name, control block reference, dataset reference,
                    // application ID and item index; ItemIndexInDataSet is compared as written,
                    // without shifting.
                    tempRef1 = this.getGNDAValue(tempList.Item(i).Attributes["DATASETNAME"].Value, tempList.Item(i).Attributes["ControlBlockRef"].Value, tempList.Item(i).Attributes["DatasetRef"].Value,
                        tempList.Item(i).Attributes["ApplicationID"].Value, Convert.ToInt32(tempList.Item(i).Attributes["ItemIndexInDataSet"].Value));
                }
                catch
                {
                }
                if (tempRef1 != null)
                {
                    item = new GNConfigItem(tempRef1);
                    if (tempList.Item(i).Attributes["Device"] != null)
                    {
                        item.DeviceName = tempList.Item(i).Attributes["Device"].Value;
                    }
                    else
                    {
                        item.DeviceName = "";
                    }
                    if (tempList.Item(i).Attributes["DeviceAddress"] != null)
                    {
                        item.DeviceAddress = tempList.Item(i).Attributes["DeviceAddress"].Value;
                    }
                    else
                    {
                        item.DeviceAddress = "";
                    }
                    if (tempList.Item(i).Attributes["PortNo"] != null)
                    {
                        // PortNo 'GN12' sets Position 'GN12' and PositionNo 12 from the text after
                        // its first two characters; two characters or fewer set only Position, and
                        // a non-numeric suffix throws out of this method. Without PortNo the item
                        // defaults to GN1.
                        item.Position = tempList.Item(i).Attributes["PortNo"].Value;
                        if (tempList.Item(i).Attributes["PortNo"].Value.Length > 2)
                        {
                            item.PositionNo = Int32.Parse(tempList.Item(i).Attributes["PortNo"].Value.Substring(2));
                        }
                    }
                    else
                    {
                        item.Position = "GN1";
                        item.PositionNo = 1;
                    }
                    if (tempList.Item(i).Attributes["EXP"] != null)
                    {
                        item.Exp = tempList.Item(i).Attributes["EXP"].Value;
                        //to handle invalid exp
                        if (item.Exp.Length > 1)
                        {
                            if (!item.Exp[0].Equals('=') && !item.Exp[0].Equals('>') && !item.Exp[0].Equals('≥') && !item.Exp[0].Equals('<') && !item.Exp[0].Equals('≤') && !item.Exp[0].Equals('≠'))
                            {
                                item.Exp = "=";
                            }
                            else
                                item.Exp = item.Exp[0].ToString();//for apostrophy
                        }
                    }
                    else
                    {
                        item.Exp = "=";
                    }
                    if (tempList.Item(i).Attributes["Label"] != null)
                    {
                        item.Label = tempList.Item(i).Attributes["Label"].Value;
                    }
                    else
                    {
                        item.Label = "";
                    }
                    // DefaultValue seeds both the default and the current value.
                    if (tempList.Item(i).Attributes["DefaultValue"] != null)
                    {
                        item.DefaultValue = tempList.Item(i).Attributes["DefaultValue"].Value;
                        item.Value = tempList.Item(i).Attributes["DefaultValue"].Value;
                    }
                    else
                    {
                        item.DefaultValue = "";
                        item.Value = "";
                    }
                    if (tempList.Item(i).Attributes["ComplexExpStatus"] != null)
                    {
                        item.ComplexExpStatus = tempList.Item(i).Attributes["ComplexExpStatus"].Value;
                    }
                    else
                    {
                        item.ComplexExpStatus = "";
                    }
                    if (tempList.Item(i).Attributes["ItemIndexInDataSet"] != null)
                    {
                        item.ItemIndexInDataSet = Convert.ToInt32(tempList.Item(i).Attributes["ItemIndexInDataSet"].Value);
                    }
                    // The item's data type is the name of the resolved DA's DataType value.
                    item.DataType = tempRef1.DataType.ToString();
                    m_GlobalVars.IEDColl.GNConfItems.Add(item);
                }
            }
            // GP items follow the same resolution and use TrueValue and FalseValue with '0'
            // defaults in place of an expression.
            tempList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items']");
            for (int i = 0; i < tempList.Count; i++)
            {
                tempRef1 = null;
                try
                {
                    tempRef1 = getGPDAValue(tempList.Item(i).Attributes["DATASETNAME"].Value, tempList.Item(i).Attributes["ControlBlockRef"].Value, tempList.Item(i).Attributes["DatasetRef"].Value,
                        tempList.Item(i).Attributes["ApplicationID"].Value, Convert.ToInt32(tempList.Item(i).Attributes["ItemIndexInDataSet"].Value));
                }
                catch
                {
                }
                if (tempRef1 != null)
                {
                    item1 = new GPConfigItem(tempRef1);
                    if (tempList.Item(i).Attributes["Device"] != null)
                    {
                        item1.DeviceName = tempList.Item(i).Attributes["Device"].Value;
                    }
                    else
                    {
                        item1.DeviceName = "";
                    }
                    if (tempList.Item(i).Attributes["DeviceAddress"] != null)
                    {
                        item1.DeviceAddress = tempList.Item(i).Attributes["DeviceAddress"].Value;
                    }
                    else
                    {
                        item1.DeviceAddress = "";
                    }
                    if (tempList.Item(i).Attributes["PortNo"] != null)
                    {
                        item1.Position = tempList.Item(i).Attributes["PortNo"].Value;
                        if (tempList.Item(i).Attributes["PortNo"].Value.Length > 2)
                        {
                            item1.PositionNo = Int32.Parse(tempList.Item(i).Attributes["PortNo"].Value.Substring(2));
                        }
                    }
                    else
                    {
                        item1.Position = "GP1";
                        item1.PositionNo = 1;
                    }
                    if (tempList.Item(i).Attributes["TrueValue"] != null)
                    {
                        item1.TrueValue = tempList.Item(i).Attributes["TrueValue"].Value;
                    }
                    else
                    {
                        item1.TrueValue = "0";
                    }
                    if (tempList.Item(i).Attributes["FalseValue"] != null)
                    {
                        item1.FalseValue = tempList.Item(i).Attributes["FalseValue"].Value;
                    }
                    else
                    {
                        item1.FalseValue = "0";
                    }
                    if (tempList.Item(i).Attributes["Label"] != null)
                    {
                        item1.Label = tempList.Item(i).Attributes["Label"].Value;
                    }
                    else
                    {
                        item1.Label = "";
                    }
                    if (tempList.Item(i).Attributes["DefaultValue"] != null)
                    {
                        item1.DefaultValue = tempList.Item(i).Attributes["DefaultValue"].Value;
                    }
                    else
                    {
                        item1.DefaultValue = "";
                    }
                    // DatasetRef is rebuilt from the DA's own dataset with the same three-way
                    // naming rule used when control blocks are read.
                    if (item1.Da.Dataset.LDName != "")
                    {
                        if (item1.Da.Dataset.LDName.Contains(item1.Da.Dataset.IEDName))
                            item1.DatasetRef = item1.Da.Dataset.LDName + "/LLN0$" + item1.Da.Dataset.DataSetName;
                        else if (item1.Da.Dataset.IEDName.Contains(item1.Da.Dataset.LDName))
                            item1.DatasetRef = item1.Da.Dataset.LDName + "/LLN0$" + item1.Da.Dataset.DataSetName;
                        else
                            item1.DatasetRef = item1.Da.Dataset.IEDName + item1.Da.Dataset.LDName + "/LLN0$" + item1.Da.Dataset.DataSetName;
                    }
                    else
                        item1.DatasetRef = item1.Da.Dataset.IEDName + "/LLN0$" + item1.Da.Dataset.DataSetName;
                    m_GlobalVars.IEDColl.GPConfItems.Add(item1);
                }
            }
        }

        /// <summary>
        /// Linear search of GNAvailable for the first DA matching all five keys; any exception
        /// during the scan is swallowed, and null comes back when no match was found before it.
        /// </summary>
        private DA getGNDAValue(string DATASETNAME, string ControlBlockRef, string DatasetRef,
            string ApplicationID, int indexVal)
        {
            DA retVal = null;
            try
            {
                foreach (DA tempDA in m_GlobalVars.IEDColl.GNAvailable)
                {
                    if ((tempDA.Dataset.DataSetName == DATASETNAME) && (tempDA.ControlBlockRef == ControlBlockRef)
                        && (tempDA.Dataset.DataSetRef == DatasetRef) && (tempDA.Dataset.ApplicationID == ApplicationID)
                        && (tempDA.IndexInDataset == indexVal)
                        )
                    {
                        retVal = tempDA;
                        break;
                    }
                }
            }
            catch
            {
            }
            return retVal;
        }

        /// <summary>
        /// Same search over GPAvailable.
        /// </summary>
        private DA getGPDAValue(string DATASETNAME, string ControlBlockRef, string DatasetRef,
            string ApplicationID, int indexVal)
        {
            DA retVal = null;
            try
            {
                foreach (DA tempDA in m_GlobalVars.IEDColl.GPAvailable)
                {
                    if ((tempDA.Dataset.DataSetName == DATASETNAME) && (tempDA.ControlBlockRef == ControlBlockRef)
                        && (tempDA.Dataset.DataSetRef == DatasetRef) && (tempDA.Dataset.ApplicationID == ApplicationID)
                        && (tempDA.IndexInDataset == indexVal)
                        )
                    {
                        retVal = tempDA;
                        break;
                    }
                }
            }
            catch
            {
            }
            return retVal;
        }

        /// <summary>
        /// To get all gn gp items
        /// </summary>
        /// <param name="xmlDoc"></param>
        private void GetGpGn(XmlDocument xmlDoc, DA da, string Doname)
        {
            // Builds GN and GP configuration items for one GSSE DA from the first IED's settings.
            // GN entries must match the DA's dataset name and control block reference; GP entries
            // are first narrowed by DOName and then skipped only when both the dataset name and
            // control block reference differ. Missing attributes here throw to the caller.
            GNConfigItem item = null;
            GPConfigItem item1 = null;
            XmlNodeList tempList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items']");
            for (int i = 0; i < tempList.Count; i++)
            {
                item = new GNConfigItem(da);
                if (tempList.Item(i).Attributes["DATASETNAME"].Value != da.Dataset.DataSetName)
                    continue;
                if (tempList.Item(i).Attributes["ControlBlockRef"].Value != da.ControlBlockRef)
                    continue;

                if (tempList.Item(i).Attributes["Device"] != null)
                {
                    item.DeviceName = tempList.Item(i).Attributes["Device"].Value;
                }
                else
                {
                    item.DeviceName = "";
                }
                if (tempList.Item(i).Attributes["DeviceAddress"] != null)
                {
                    item.DeviceAddress = tempList.Item(i).Attributes["DeviceAddress"].Value;
                }
                else
                {
                    item.DeviceAddress = "";
                }
                if (tempList.Item(i).Attributes["PortNo"] != null)
                {
                    item.Position = tempList.Item(i).Attributes["PortNo"].Value;
                    if (tempList.Item(i).Attributes["PortNo"].Value.Length > 2)
                    {
                        item.PositionNo = Int32.Parse(tempList.Item(i).Attributes["PortNo"].Value.Substring(2));
                    }
                }
                else
                {
                    item.Position = "GN1";
                    item.PositionNo = 1;
                }
                if (tempList.Item(i).Attributes["EXP"] != null)
                {
                    item.Exp = tempList.Item(i).Attributes["EXP"].Value;
                    //to handle invalid exp
                    if (item.Exp.Length > 1)
                    {
                        if (!item.Exp[0].Equals('=') && !item.Exp[0].Equals('>') && !item.Exp[0].Equals('≥') && !item.Exp[0].Equals('<') && !item.Exp[0].Equals('≤') && !item.Exp[0].Equals('≠'))
                        {
                            item.Exp = "=";
                        }
                        else
                            item.Exp = item.Exp[0].ToString();//for apostrophy
                    }
                }
                else
                {
                    item.Exp = "=";
                }
                if (tempList.Item(i).Attributes["Label"] != null)
                {
                    item.Label = tempList.Item(i).Attributes["Label"].Value;
                }
                else
                {
                    item.Label = "";
                }
                if (tempList.Item(i).Attributes["DefaultValue"] != null)
                {
                    item.DefaultValue = tempList.Item(i).Attributes["DefaultValue"].Value;
                    item.Value = tempList.Item(i).Attributes["DefaultValue"].Value;
                }
                else
                {
                    item.DefaultValue = "";
                    item.Value = "";
                }
                if (tempList.Item(i).Attributes["ComplexExpStatus"] != null)
                {
                    item.ComplexExpStatus = tempList.Item(i).Attributes["ComplexExpStatus"].Value;
                }
                else
                {
                    item.ComplexExpStatus = "";
                }
                if (tempList.Item(i).Attributes["ItemIndexInDataSet"] != null)
                {
                    // Stored one lower than written, so '3' in the file becomes 2.
                    item.ItemIndexInDataSet = Convert.ToInt32(tempList.Item(i).Attributes["ItemIndexInDataSet"].Value) - 1;
                }
                // An explicit Datatype attribute wins; otherwise the type comes from the first
                // three characters of DOName, e.g. 'Flo...' gives Float, 'OSt...' gives
                // OctetString and an unknown prefix gives VisibleString. A DOName shorter than
                // three characters throws.
                if (tempList.Item(i).Attributes["Datatype"] != null)
                {
                    item.DataType = tempList.Item(i).Attributes["Datatype"].Value;
                }
                else if (tempList.Item(i).Attributes["DOName"] != null)
                {
                    switch ((tempList.Item(i).Attributes["DOName"].Value.Substring(0, 3)))
                    {
                        case "Bpa":
                            {
                                item.DataType = "CodedEnum";
                            }
                            break;
                        case "Boo":
                            {
                                item.DataType = "Boolean";
                            }
                            break;
                        case "Qua":
                            {
                                item.DataType = "Quality";
                            }
                            break;
                        case "Utc":
                            {
                                item.DataType = "UTCTimeStamp";
                            }
                            break;
                        case "Int":
                            {
                                item.DataType = "Integer";
                            }
                            break;
                        case "Flo":
                            {
                                item.DataType = "Float";
                            }
                            break;
                        case "OSt":
                            {
                                item.DataType = "OctetString";
                            }
                            break;
                        default:
                            {
                                item.DataType = "VisibleString";
                            }
                            break;
                    }
                }
                m_GlobalVars.IEDColl.GNConfItems.Add(item);
            }

            // GP entries are filtered by DOName in the XPath itself.
            tempList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items'][@DOName='" + Doname + "']");
            for (int i = 0; i < tempList.Count; i++)
            {
                item1 = new GPConfigItem(da);
                if ((tempList.Item(i).Attributes["DATASETNAME"].Value != da.Dataset.DataSetName) &&
                    (tempList.Item(i).Attributes["ControlBlockRef"].Value != da.ControlBlockRef)) continue;
                if (tempList.Item(i).Attributes["Device"] != null)
                {
                    item1.DeviceName = tempList.Item(i).Attributes["Device"].Value;
                }
                else
                {
                    item1.DeviceName = "";
                }
                if (tempList.Item(i).Attributes["DeviceAddress"] != null)
                {
                    item1.DeviceAddress = tempList.Item(i).Attributes["DeviceAddress"].Value;
                }
                else
                {
                    item1.DeviceAddress = "";
                }
                if (tempList.Item(i).Attributes["PortNo"] != null)
                {
                    item1.Position = tempList.Item(i).Attributes["PortNo"].Value;
                    if (tempList.Item(i).Attributes["PortNo"].Value.Length > 2)
                    {
                        item1.PositionNo = Int32.Parse(tempList.Item(i).Attributes["PortNo"].Value.Substring(2));
                    }
                }
                else
                {
                    item1.Position = "GP1";
                    item1.PositionNo = 1;
                }
                if (tempList.Item(i).Attributes["TrueValue"] != null)
                {
                    item1.TrueValue = tempList.Item(i).Attributes["TrueValue"].Value;
                }
                else
                {
                    item1.TrueValue = "0";
                }
                if (tempList.Item(i).Attributes["FalseValue"] != null)
                {
                    item1.FalseValue = tempList.Item(i).Attributes["FalseValue"].Value;
                }
                else
                {
                    item1.FalseValue = "0";
                }
                if (tempList.Item(i).Attributes["Label"] != null)
                {
                    item1.Label = tempList.Item(i).Attributes["Label"].Value;
                }
                else
                {
                    item1.Label = "";
                }
                if (tempList.Item(i).Attributes["DefaultValue"] != null)
                {
                    item1.DefaultValue = tempList.Item(i).Attributes["DefaultValue"].Value;
                }
                else
                {
                    item1.DefaultValue = "";
                }
                if (item1.Da.Dataset.LDName != "")
                {
                    if (item1.Da.Dataset.LDName.Contains(item1.Da.Dataset.IEDName))
                        item1.DatasetRef = item1.Da.Dataset.LDName + "/LLN0$" + item1.Da.Dataset.DataSetName;
                    else if (item1.Da.Dataset.IEDName.Contains(item1.Da.Dataset.LDName))
                        item1.DatasetRef = item1.Da.Dataset.LDName + "/LLN0$" + item1.Da.Dataset.DataSetName;
                    else
                        item1.DatasetRef = item1.Da.Dataset.IEDName + item1.Da.Dataset.LDName + "/LLN0$" + item1.Da.Dataset.DataSetName;
                }
                else
                    item1.DatasetRef = item1.Da.Dataset.IEDName + "/LLN0$" + item1.Da.Dataset.DataSetName;
                m_GlobalVars.IEDColl.GPConfItems.Add(item1);
            }
        }

        /// <summary>
        /// To get gpgn items
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="ld"></param>
        private void GetGpGn(XmlDocument xmlDoc, LogicalDevice ld)
        {
            // Rebuilds GN and GP configuration items from the first IED's settings for one logical
            // device of a deserialized collection. Each entry is matched by its DatasetRef within
            // this device and by its numeric DAName inside that dataset; entries for other devices
            // find nothing and are skipped. Missing DatasetRef or DAName attributes throw to the
            // caller.
            GNConfigItem item = null;
            GPConfigItem item1 = null;
            XmlNodeList tempList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items']");
            DA tempRef1 = null;
            DataSet tempRef2 = null;
            for (int i = 0; i < tempList.Count; i++)
            {
                tempRef2 = ld.FindDataSetByRef(tempList.Item(i).Attributes["DatasetRef"].Value);


                if (tempRef2 != null)
                {
                    tempRef1 = tempRef2.FindDA(Convert.ToInt32(tempList.Item(i).Attributes["DAName"].Value));
                    if (tempRef1 != null)
                    {
                        // A resolved DA joins GNAvailable only when not already there, so repeated
                        // entries for one DA add it once.
                        if (!m_GlobalVars.IEDColl.GNAvailable.Contains(tempRef1))
                        {
                            m_GlobalVars.IEDColl.GNAvailable.Add(tempRef1);
                        }
                        item = new GNConfigItem(tempRef1);
                        if (tempList.Item(i).Attributes["Device"] != null)
                        {
                            item.DeviceName = tempList.Item(i).Attributes["Device"].Value;
                        }
                        else
                        {
                            item.DeviceName = "";
                        }
                        if (tempList.Item(i).Attributes["DeviceAddress"] != null)
                        {
                            item.DeviceAddress = tempList.Item(i).Attributes["DeviceAddress"].Value;
                        }
                        else
                        {
                            item.DeviceAddress = "";
                        }
                        if (tempList.Item(i).Attributes["PortNo"] != null)
                        {
                            item.Position = tempList.Item(i).Attributes["PortNo"].Value;
                            if (tempList.Item(i).Attributes["PortNo"].Value.Length > 2)
                            {
                                item.PositionNo = Int32.Parse(tempList.Item(i).Attributes["PortNo"].Value.Substring(2));
                            }
                        }
                        else
                        {
                            item.Position = "GN1";
                            item.PositionNo = 1;
                        }
                        if (tempList.Item(i).Attributes["EXP"] != null)
                        {
                            item.Exp = tempList.Item(i).Attributes["EXP"].Value;
                            //to handle invalid exp
                            if (item.Exp.Length > 1)
                            {
                                if (!item.Exp[0].Equals('=') && !item.Exp[0].Equals('>') && !item.Exp[0].Equals('≥') && !item.Exp[0].Equals('<') && !item.Exp[0].Equals('≤') && !item.Exp[0].Equals('≠'))
                                {
                                    item.Exp = "=";
                                }
                                else
                                    item.Exp = item.Exp[0].ToString();//for apostrophy
                            }
                        }
                        else
                        {
                            item.Exp = "=";
                        }
                        if (tempList.Item(i).Attributes["Label"] != null)
                        {
                            item.Label = tempList.Item(i).Attributes["Label"].Value;
                        }
                        else
                        {
                            item.Label = "";
                        }
                        if (tempList.Item(i).Attributes["DefaultValue"] != null)
                        {
                            item.DefaultValue = tempList.Item(i).Attributes["DefaultValue"].Value;
                            item.Value = tempList.Item(i).Attributes["DefaultValue"].Value;
                        }
                        else
                        {
                            item.DefaultValue = "";
                            item.Value = "";
                        }
                        if (tempList.Item(i).Attributes["ComplexExpStatus"] != null)
                        {
                            item.ComplexExpStatus = tempList.Item(i).Attributes["ComplexExpStatus"].Value;
                        }
                        else
                        {
                            item.ComplexExpStatus = "";
                        }
                        m_GlobalVars.IEDColl.GNConfItems.Add(item);
                    }
                }
            }

            // GP entries use the same dataset and DA matching, with TrueValue and FalseValue
            // defaults of '0'.
            tempList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items']");
            for (int i = 0; i < tempList.Count; i++)
            {
                tempRef2 = ld.FindDataSetByRef(tempList.Item(i).Attributes["DatasetRef"].Value);
                if (tempRef2 != null)
                {
                    tempRef1 = tempRef2.FindDA(Convert.ToInt32(tempList.Item(i).Attributes["DAName"].Value));
                    if (tempRef1 != null)
                    {
                        if (!m_GlobalVars.IEDColl.GPAvailable.Contains(tempRef1))
                        {
                            m_GlobalVars.IEDColl.GPAvailable.Add(tempRef1);
                        }
                        item1 = new GPConfigItem(tempRef1);
                        if (tempList.Item(i).Attributes["Device"] != null)
                        {
                            item1.DeviceName = tempList.Item(i).Attributes["Device"].Value;
                        }
                        else
                        {
                            item1.DeviceName = "";
                        }
                        if (tempList.Item(i).Attributes["DeviceAddress"] != null)
                        {
                            item1.DeviceAddress = tempList.Item(i).Attributes["DeviceAddress"].Value;
                        }
                        else
                        {
                            item1.DeviceAddress = "";
                        }
                        if (tempList.Item(i).Attributes["PortNo"] != null)
                        {
                            item1.Position = tempList.Item(i).Attributes["PortNo"].Value;
                            if (tempList.Item(i).Attributes["PortNo"].Value.Length > 2)
                            {
                                item1.PositionNo = Int32.Parse(tempList.Item(i).Attributes["PortNo"].Value.Substring(2));
                            }
                        }
                        else
                        {
                            item1.Position = "GP1";
                            item1.PositionNo = 1;
                        }
                        if (tempList.Item(i).Attributes["TrueValue"] != null)
                        {
                            item1.TrueValue = tempList.Item(i).Attributes["TrueValue"].Value;
                        }
                        else
                        {
                            item1.TrueValue = "0";
                        }
                        if (tempList.Item(i).Attributes["FalseValue"] != null)
                        {
                            item1.FalseValue = tempList.Item(i).Attributes["FalseValue"].Value;
                        }
                        else
                        {
                            item1.FalseValue = "0";
                        }
                        if (tempList.Item(i).Attributes["Label"] != null)
                        {
                            item1.Label = tempList.Item(i).Attributes["Label"].Value;
                        }
                        else
                        {
                            item1.Label = "";
                        }
                        if (tempList.Item(i).Attributes["DefaultValue"] != null)
                        {
                            item1.DefaultValue = tempList.Item(i).Attributes["DefaultValue"].Value;
                        }
                        else
                        {
                            item1.DefaultValue = "";
                        }

                        m_GlobalVars.IEDColl.GPConfItems.Add(item1);
                    }
                }
            }
        }

        /// <summary>
        /// To get all gpgn items of gsse type
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="ied"></param>
        private void GetGSSEGpGn(XmlDocument xmlDoc, IED ied)
        {
            // Same as the logical-device overload but for one IED's GSSE datasets, found by
            // ApplicationID through FindGSSEDataset instead of by dataset reference.
            GNConfigItem item = null;
            GPConfigItem item1 = null;
            XmlNodeList tempList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GNSettings']/*[local-name()='Items']");
            DA tempRef1 = null;
            DataSet tempRef2 = null;
            for (int i = 0; i < tempList.Count; i++)
            {
                tempRef2 = ied.FindGSSEDataset(tempList.Item(i).Attributes["ApplicationID"].Value);
                if (tempRef2 != null)
                {
                    tempRef1 = tempRef2.FindDA(Convert.ToInt32(tempList.Item(i).Attributes["DAName"].Value));
                    if (tempRef1 != null)
                    {
                        if (!m_GlobalVars.IEDColl.GNAvailable.Contains(tempRef1))
                        {
                            m_GlobalVars.IEDColl.GNAvailable.Add(tempRef1);
                        }
                        item = new GNConfigItem(tempRef1);
                        if (tempList.Item(i).Attributes["Device"] != null)
                        {
                            item.DeviceName = tempList.Item(i).Attributes["Device"].Value;
                        }
                        else
                        {
                            item.DeviceName = "";
                        }
                        if (tempList.Item(i).Attributes["DeviceAddress"] != null)
                        {
                            item.DeviceAddress = tempList.Item(i).Attributes["DeviceAddress"].Value;
                        }
                        else
                        {
                            item.DeviceAddress = "";
                        }
                        if (tempList.Item(i).Attributes["PortNo"] != null)
                        {
                            item.Position = tempList.Item(i).Attributes["PortNo"].Value;
                            if (tempList.Item(i).Attributes["PortNo"].Value.Length > 2)
                            {
                                item.PositionNo = Int32.Parse(tempList.Item(i).Attributes["PortNo"].Value.Substring(2));
                            }
                        }
                        else
                        {
                            item.Position = "GN1";
                            item.PositionNo = 1;
                        }
                        if (tempList.Item(i).Attributes["EXP"] != null)
                        {
                            item.Exp = tempList.Item(i).Attributes["EXP"].Value;
                            //to handle invalid exp
                            if (item.Exp.Length > 1)
                            {
                                if (!item.Exp[0].Equals('=') && !item.Exp[0].Equals('>') && !item.Exp[0].Equals('≥')
                                    && !item.Exp[0].Equals('<') && !item.Exp[0].Equals('≤') && !item.Exp[0].Equals('≠'))
                                {
                                    item.Exp = "=";
                                }
                                else
                                    item.Exp = item.Exp[0].ToString();//for apostrophy
                            }
                        }
                        else
                        {
                            item.Exp = "=";
                        }
                        if (tempList.Item(i).Attributes["Label"] != null)
                        {
                            item.Label = tempList.Item(i).Attributes["Label"].Value;
                        }
                        else
                        {
                            item.Label = "";
                        }
                        if (tempList.Item(i).Attributes["DefaultValue"] != null)
                        {
                            item.DefaultValue = tempList.Item(i).Attributes["DefaultValue"].Value;
                            item.Value = tempList.Item(i).Attributes["DefaultValue"].Value;
                        }
                        else
                        {
                            item.DefaultValue = "";
                            item.Value = "";
                        }
                        if (tempList.Item(i).Attributes["ComplexExpStatus"] != null)
                        {
                            item.ComplexExpStatus = tempList.Item(i).Attributes["ComplexExpStatus"].Value;
                        }
                        else
                        {
                            item.ComplexExpStatus = "";
                        }
                        m_GlobalVars.IEDColl.GNConfItems.Add(item);
                    }
                }
            }

            tempList = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='GPSettings']/*[local-name()='Items']");
            for (int i = 0; i < tempList.Count; i++)
            {
                tempRef2 = ied.FindGSSEDataset(tempList.Item(i).Attributes["ApplicationID"].Value);
                if (tempRef2 != null)
                {
                    tempRef1 = tempRef2.FindDA(Convert.ToInt32(tempList.Item(i).Attributes["DAName"].Value));
                    if (tempRef1 != null)
                    {
                        if (!m_GlobalVars.IEDColl.GPAvailable.Contains(tempRef1))
                        {
                            m_GlobalVars.IEDColl.GPAvailable.Add(tempRef1);
                        }
                        item1 = new GPConfigItem(tempRef1);
                        if (tempList.Item(i).Attributes["Device"] != null)
                        {
                            item1.DeviceName = tempList.Item(i).Attributes["Device"].Value;
                        }
                        else
                        {
                            item1.DeviceName = "";
                        }
                        if (tempList.Item(i).Attributes["DeviceAddress"] != null)
                        {
                            item1.DeviceAddress = tempList.Item(i).Attributes["DeviceAddress"].Value;
                        }
                        else
                        {
                            item1.DeviceAddress = "";
                        }
                        if (tempList.Item(i).Attributes["PortNo"] != null)
                        {
                            item1.Position = tempList.Item(i).Attributes["PortNo"].Value;
                            if (tempList.Item(i).Attributes["PortNo"].Value.Length > 2)
                            {
                                item1.PositionNo = Int32.Parse(tempList.Item(i).Attributes["PortNo"].Value.Substring(2));
                            }
                        }
                        else
                        {
                            item1.Position = "GP1";
                            item1.PositionNo = 1;
                        }
                        if (tempList.Item(i).Attributes["TrueValue"] != null)
                        {
                            item1.TrueValue = tempList.Item(i).Attributes["TrueValue"].Value;
                        }
                        else
                        {
                            item1.TrueValue = "0";
                        }
                        if (tempList.Item(i).Attributes["FalseValue"] != null)
                        {
                            item1.FalseValue = tempList.Item(i).Attributes["FalseValue"].Value;
                        }
                        else
                        {
                            item1.FalseValue = "0";
                        }
                        if (tempList.Item(i).Attributes["Label"] != null)
                        {
                            item1.Label = tempList.Item(i).Attributes["Label"].Value;
                        }
                        else
                        {
                            item1.Label = "";
                        }
                        if (tempList.Item(i).Attributes["DefaultValue"] != null)
                        {
                            item1.DefaultValue = tempList.Item(i).Attributes["DefaultValue"].Value;
                        }
                        else
                        {
                            item1.DefaultValue = "";
                        }
                        m_GlobalVars.IEDColl.GPConfItems.Add(item1);
                    }
                }
            }
        }

        /// <summary>
        /// Fills messages from second file type
        /// </summary>
        /// <param name="strFilePath"></param>
        public bool FillGOOSE1SubstationMessages(string strFilePath)
        {
            // Only the empty string is rejected here; a null path fails inside the try when
            // loading and is reported through the error box.
            if (strFilePath == "")
                return false;
            try
            {
                //Variable Declaration
                string IedRef = "";              //DataSet.IedRef
                string datasetRef = "";          //DataSet.DatasetRef
                string messageID = "";           //DataSet.GooseID
                string messageType = "GOS";    //DataSet.MessageType  *(See file for more values) GOOSE SMV GSSE
                string NoofGooseMessages = "";         //it should never be zero for goose while with multicast addrr 01-0C-CD-01-00-00 is considered and for Non Goose it can be zero.
                string MACAddress = "";         //
                string GUID = "";               //DataSet.GUID for SMV (Smple measured value)
                string VlanID = "";             //DataSet.VlanID
                string VlanPriority = "";       //DataSet.VlanPriority
                string AppIDNum = "";           //DataSet.AppIDNum
                string showLiveData = "0";      //DataSet.ShowLiveData
                string DataSetVersion = "";     //It should match the CBRef with its version in the further configuration.
                string StateNo = "";            //it represents Goose message no.
                string Flag_TestMode = "";     //DataSet.Testmode flag
                string Flag_NeedsComm = "";    //DataSet.NeedCommissioning
                int COUNTERVarGN = 0;
                int COUNTERVarGP = 0;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFilePath); //use strFilePath to load xml file

                int NoOfSV = 0;  //to increment the number sv from the data
                // True only for .GCX files; GN and GP port assignments are read only in that case.
                bool NonSupportParser = false;
                // isGoose is set back to true for each message, so only a GSSE or GSE message is
                // marked non-GOOSE.
                bool isGoose = true;
                string selectNodes = "";
                LogicalDevice tempLogicalDevice = null;
                #region "reading from GCSX file"

                // Takes everything after the last dot, uppercased: 'site.v2.gcx' gives 'GCX'. A
                // path with no dot yields the whole path, which then selects the second layout.
                string LoadedFileExtension = strFilePath.Substring(strFilePath.LastIndexOf(".") + 1, strFilePath.Length - strFilePath.LastIndexOf(".") - 1).ToUpper();

                // GCX files keep their messages under TestConfiguration/Substation; every other
                // extension is read from SubstationConfiguration.
                if (LoadedFileExtension == "GCX")
                {
                    NonSupportParser = true;
                    selectNodes = "//TestConfiguration//Substation//DataSets//anyType";
                }
                else
                {
                    NonSupportParser = false;// Since we do not support this extension
                    selectNodes = "//SubstationConfiguration//DataSets//anyType";
                }

                XmlNodeList mesgnodelist = xmlDoc.SelectNodes(selectNodes);

                string[] refSplits = null;

                // Each anyType under DataSets is one message; its child elements are read in
                // document order and set the per-message values, which keep the previous message's
                // values when an element is absent.
                foreach (XmlNode dataset_node in mesgnodelist)
                {
                    DataSet gsedataset;
                    IED ied;
                    isGoose = true;

                    if (NonSupportParser == true)
                    {
                        selectNodes = "//TestConfiguration//Substation//DataSets//anyType//MessageType";
                    }
                    else
                    {
                        selectNodes = "//SubstationConfiguration//DataSets//anyType//MessageType";
                    }

                    foreach (XmlNode data_node in dataset_node.ChildNodes)
                    {
                        if (data_node.Name == "MessageType")
                        {
                            messageType = data_node.InnerText;
                            if ((messageType.ToUpper() == "GSSE") || (messageType.ToUpper() == "GSE"))
                            {
                                isGoose = false;
                            }
                        }

                        // GCRef names the IED and logical device through
                        // GlobalVariables.GetIEDName; both are found or created. refSplits and
                        // tempLogicalDevice keep their values between messages, so a message
                        // without GCRef is filed under the previous message's device, and a first
                        // message without one leaves tempLogicalDevice null and ends the load
                        // through the catch.
                        if (data_node.Name == "GCRef")
                        {
                            IedRef = data_node.InnerText;
                            refSplits = GlobalVariables.GetIEDName(IedRef);
                            ied = GetIEDByName(refSplits[0]);
                            //try to add a new logical device
                            tempLogicalDevice = ied[refSplits[1]];
                            if (tempLogicalDevice == null)
                            {
                                tempLogicalDevice = new LogicalDevice(refSplits[0], refSplits[1], 0, 0, 0, 0, 0, refSplits[0], m_GlobalVars.IEDColl.Count, ied.Count, true);
                                ied.Add(tempLogicalDevice);
                            }
                        }
                        // A DSRef without '$' is ignored, leaving datasetRef from the previous
                        // message; one ending in '$' shows the read error and ends the load with
                        // false. Otherwise the full text is kept.
                        if (data_node.Name == "DSRef")
                        {
                            if (!data_node.InnerText.Contains("$"))
                                continue;
                            if (data_node.InnerText.Length - 1 > data_node.InnerText.LastIndexOf("$"))
                                data_node.InnerText.Substring(data_node.InnerText.LastIndexOf("$") + 1);
                            else
                            {
                                MessageBox.Show(fail2readdatasetref + datasetRef + ".", Failedcap, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                            datasetRef = data_node.InnerText;

                        }
                        if (data_node.Name == "MacAddress")
                        {

                            MACAddress = data_node.InnerText;
                        }
                        else if (data_node.Name == "GUID")
                        {

                            GUID = data_node.InnerText;
                        }
                        else if (data_node.Name == "StoredAppID")
                        {

                            messageID = data_node.InnerText;
                        }
                        else if (data_node.Name == "VLanID")
                        {

                            VlanID = data_node.InnerText;
                        }
                        else if (data_node.Name == "VLanPriority")
                        {

                            VlanPriority = data_node.InnerText;
                        }
                        else if (data_node.Name == "ShowLiveData")
                        {
                            // Only the exact lowercase text 'true' turns live data on.
                            if (data_node.InnerText == "true")
                            {
                                showLiveData = "1";
                            }
                            else
                            {
                                showLiveData = "0";
                            }
                        }
                        else if (data_node.Name == "FormattedTimestamp")
                        {
                            string timestamp = data_node.InnerText;

                        }
                        else if (data_node.Name == "StateNum")
                        {
                            StateNo = data_node.InnerText;
                        }
                        else if (data_node.Name == "TestModeFlag")
                        {
                            Flag_TestMode = data_node.InnerText;
                        }
                        else if (data_node.Name == "ConfRev")
                        {
                            DataSetVersion = data_node.InnerText;
                        }
                        else if (data_node.Name == "NeedsCommFlag")
                        {

                            Flag_NeedsComm = data_node.InnerText;
                        }
                        else if (data_node.Name == "SeqNum")
                        {
                            string seq_num = data_node.InnerText;
                        }
                        else if (data_node.Name == "ItemCount")
                        {

                            NoofGooseMessages = data_node.InnerText;
                        }
                        else if (data_node.Name == "AppIDNum")  // Added to check for Smv or Goose
                        {
                            try
                            {
                                // A decimal AppIDNum is stored as hexadecimal with at least two
                                // digits: '10' gives '0A' and '4096' gives '1000'. Empty text
                                // gives '0', and text that is not a decimal integer is kept raw
                                // after logging.
                                AppIDNum = data_node.InnerText == "" ? "0" : string.Format("{0:X2}", Int32.Parse(data_node.InnerText));
                            }
                            catch (Exception ex)
                            {
                                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                AppIDNum = data_node.InnerText;
                            }

                        }
                    }

                    // A message whose GCRef, DSRef and stored AppID already exist in IEDColl is
                    // recorded in repeatingstations and skipped together with its data items.
                    if (m_GlobalVars.IEDColl.FindDataSet(IedRef, datasetRef, messageID) != null)
                    {
                        frmGOOSEEditorMain.repeatingstations = frmGOOSEEditorMain.repeatingstations + IedRef + "\n";
                        continue;
                    }

                    // The dataset index is the device's current dataset count; the IED and device
                    // names come from the split GCRef.
                    gsedataset = new DataSet(datasetRef, IedRef, messageID, 0, tempLogicalDevice.Datasets.Count,
                    VlanID, VlanPriority, MACAddress, AppIDNum, refSplits[0],
                    refSplits[1], DataSetVersion, "1200", "1", "0", "AccessPoint1");
                    // isGoose was reset for this message, so only a GSSE or GSE MessageType makes
                    // it false.
                    gsedataset.ISGoose = isGoose;
                    gsedataset.HasControlBlock = true;
                    gsedataset.ShowLiveData = ((showLiveData == "1") || (showLiveData.ToLower() == "true") || (showLiveData == "1")) ? true : false;
                    gsedataset.TestMode = ((Flag_TestMode == "1") || (Flag_TestMode.ToLower() == "true") || (Flag_TestMode == "1")) ? true : false;
                    gsedataset.NeedCommissioning = ((Flag_NeedsComm == "1") || (Flag_NeedsComm.ToLower() == "true") || (Flag_NeedsComm == "1")) ? true : false;
                    tempLogicalDevice.Datasets.Add(gsedataset);
                    tempLogicalDevice.HasGooseDataset = true;

                    // Data items belong to this message when their DataSetID equals its GUID, so
                    // two messages with the same GUID, including one whose GUID element is absent
                    // and keeps the previous value, select the same items.
                    if (NonSupportParser == true)
                    {
                        selectNodes = "//TestConfiguration//Substation//DataItems//anyType[DataSetID='" + GUID + "'] ";
                    }
                    else
                    {
                        selectNodes = "//SubstationConfiguration//DataItems//anyType[DataSetID='" + GUID + "'] ";
                    }

                    // DADOIndex counts the items of this message from 0.
                    int COUNTERValue = 0;
                    XmlNodeList gooseNameList = xmlDoc.SelectNodes(selectNodes);

                    foreach (XmlNode newNode in gooseNameList)
                    {
                        // GUID, DefaultValue/F6Value, ShowLiveData, SCLDetail, DefaultLabel,
                        // DataType, GNsUsing and GPsUsing child elements are required; a missing
                        // one makes a null dereference throw and the whole load fails.
                        string itemGUID = newNode.SelectSingleNode("GUID").InnerText;
                        string DA_Name = "";
                        string cDefault;// String to pass data name and instance name for copy.

                        // cDefault keeps the raw default while dataValue may be re-encoded below;
                        // both are then adjusted for Boolean and bit-pair types.
                        cDefault = newNode.SelectSingleNode("DefaultValue//F6Value").InnerText;

                        //used for Quality
                        string dataValue = newNode.SelectSingleNode("DefaultValue//F6Value").InnerText;
                        DA tempDA;

                        //Quality , from F6 antomy , quality is 14 bit.. 10000 10000 10 10
                        dataValue = (dataValue.Length == 13) ? FormattingBits.EncodeQualityBits(dataValue) : dataValue;
                        string shwLiveData = (newNode.SelectSingleNode("ShowLiveData").InnerText == "true") ? "1" : "0";
                        string temPDetail = newNode.SelectSingleNode("SCLDetail").InnerText; // Not used in GPT-6
                        string defauLValue = newNode.SelectSingleNode("DefaultLabel").InnerText;
                        string dataType = newNode.SelectSingleNode("DataType").InnerText;
                        DA.DataTypes tmpDataType;
                        // Maps the DataType text to a three-letter DA name and type. For Boolean,
                        // 'false' in any case gives '0' and any other text, 'no' included, gives
                        // '1'.
                        switch (dataType)
                        {
                            case "Boolean":
                                {
                                    dataValue = (dataValue.ToLower() == "false") ? "0" : "1";
                                    cDefault = (cDefault.ToLower() == "false") ? "0" : "1";
                                    DA_Name = "Boo";
                                    tmpDataType = DA.DataTypes.Boolean;
                                }
                                break;
                            case "Quality":
                                {
                                    tmpDataType = DA.DataTypes.Quality;
                                    DA_Name = "Qua";
                                }
                                break;
                            case "BitString":
                                {
                                    DA_Name = "BSt";
                                    tmpDataType = DA.DataTypes.Bitstring;
                                }
                                break;
                            // UTC and TimeStamp share one case, as do BitPair and Bit Pair below.
                            case "UTC":
                            case "TimeStamp":
                                {
                                    DA_Name = "UTC";
                                    tmpDataType = DA.DataTypes.UTCTimeStamp;
                                }
                                break;
                            case "Integer":
                                {
                                    DA_Name = "Int";
                                    tmpDataType = DA.DataTypes.Integer;
                                }
                                break;
                            case "Analog":
                                {
                                    DA_Name = "Flo";
                                    tmpDataType = DA.DataTypes.Float;
                                }
                                break;
                            case "CodedEnum":
                                {
                                    DA_Name = "Bpa";
                                    tmpDataType = DA.DataTypes.CodedEnum;
                                }
                                break;
                            case "Originator":
                                {
                                    DA_Name = "Ori";
                                    tmpDataType = DA.DataTypes.Originator;
                                }
                                break;
                            case "BitPair":
                            case "Bit Pair":
                                {
                                    // Bit-pair letters become numbered text: O or o gives '1
                                    // (01)', C or c '2 (10)', T or t '3 (11)', and '-' or anything
                                    // else '0 (00)'.
                                    DA_Name = "DNA";
                                    tmpDataType = DA.DataTypes.DNA;
                                    //For pair state values
                                    switch (dataValue)
                                    {
                                        case "O":
                                        case "o":
                                            {
                                                dataValue = "1 (01)";
                                                cDefault = "1 (01)";
                                            }
                                            break;
                                        case "C":
                                        case "c":
                                            {
                                                dataValue = "2 (10)";
                                                cDefault = "2 (10)";
                                            }
                                            break;
                                        case "T":
                                        case "t":
                                            {
                                                dataValue = "3 (11)";
                                                cDefault = "3 (11)";
                                            }
                                            break;
                                        case "-":
                                            {
                                                dataValue = "0 (00)";
                                                cDefault = "0 (00)";
                                            }
                                            break;
                                        default:
                                            {
                                                dataValue = "0 (00)";
                                                cDefault="0 (00)";
                                            }
                                            break;
                                    }
                                }
                                break;
                            case "Unsigned Integer":
                                {
                                    DA_Name = "UIn";
                                    tmpDataType = DA.DataTypes.UInt;
                                }
                                break;
                            default:
                                {
                                    // An unrecognized DataType keeps the item but blanks its
                                    // values.
                                    DA_Name = "Unrecognized";
                                    tmpDataType = DA.DataTypes.UnRecognized;
                                    cDefault = "";
                                    dataValue = "";
                                }
                                break;
                        }

                        // The DA is built from cDefault; dataValue is what the GN and GP
                        // configuration items carry as their current value.
                        tempDA = new DA(DA_Name, tmpDataType, "", cDefault, gsedataset);

                        tempDA.DADOIndex = COUNTERValue++;
                        tempDA.DefaultLabel = defauLValue;
                        tempDA.ShowLiveData = ((shwLiveData == "1") || (shwLiveData.ToLower() == "true") || (shwLiveData == "1")) ? true : false;
                        gsedataset.AddDA(tempDA);


                        // GN ports are read only for GCX files, and only when GNsUsing has
                        // children.
                        XmlNode portnode = newNode.SelectSingleNode("GNsUsing"); // read the physical port from the file
                        if (portnode.HasChildNodes)
                        {
                            if (NonSupportParser == true)
                            {
                                // Finds the GNSettings entry holding a DataItem with this message
                                // GUID and item GUID and converts its CompareType with expresion;
                                // without a CompareType child the expression stays empty. The
                                // entry must exist once GNsUsing has children, since a null node
                                // cannot be enumerated.
                                selectNodes = "//TestConfiguration//GNSettings//anyType[DataItem[DataSetID='" + GUID + "'][GUID='" + itemGUID + "']]";

                                XmlNode gncnode = xmlDoc.SelectSingleNode(selectNodes);
                                string cEXP = "";
                                COUNTERVarGN = 0;
                                foreach (XmlNode gnnode in gncnode)
                                {
                                    if (gnnode.Name == "CompareType")
                                    {
                                        cEXP = expresion(gnnode.InnerText);
                                    }
                                }

                                selectNodes = "//TestConfiguration//GNSettings//anyType//DataItem[DataSetID='" + GUID + "'][GUID='" + itemGUID + "']";
                                // An XPath starting with '//' searches the whole document even
                                // though it runs from newNode, so this finds the first matching
                                // DataItem inside GNSettings.
                                XmlNode nodegn = newNode.SelectSingleNode(selectNodes);
                                string portno = "";
                                COUNTERVarGN = 0;

                                GNConfigItem _configItem = null;
                                foreach (XmlNode _nodeVar in nodegn)
                                {
                                    if (_nodeVar.Name == "GNsUsing")
                                    {
                                        // One GNConfigItem is made per port listed under GNsUsing,
                                        // and the DA joins GNAvailable once. PositionNo comes from
                                        // the text after the first two characters: 'GN3' gives 3
                                        // and 'GN' gives 0; a non-numeric suffix throws.
                                        for (int iGNCounter = 0; iGNCounter < _nodeVar.ChildNodes.Count; iGNCounter++)
                                        {
                                            if (!m_GlobalVars.IEDColl.GNAvailable.Contains(tempDA))
                                            {
                                                m_GlobalVars.IEDColl.GNAvailable.Add(tempDA);
                                            }
                                            portno = _nodeVar.ChildNodes[iGNCounter].InnerText;
                                            COUNTERVarGN += 1;
                                            _configItem = new GNConfigItem(tempDA);
                                            _configItem.Position = portno;
                                            _configItem.PositionNo = Int32.Parse((portno.Length > 2) ? portno.Substring(2) : "0");
                                            _configItem.DeviceAddress = "";
                                            _configItem.Label = defauLValue;
                                            _configItem.Value = dataValue;
                                            _configItem.DefaultValue = cDefault;
                                            _configItem.ComplexExpStatus = "0";
                                            _configItem.Exp = cEXP;
                                            m_GlobalVars.IEDColl.GNConfItems.Add(_configItem);
                                        }
                                        // GNCount is the number of ports listed, e.g. two ports
                                        // give 2.
                                        tempDA.GNCount = _nodeVar.ChildNodes.Count;
                                        tempDA.GNConfigured = true;
                                    }
                                }
                            }
                        }

                        //For gpvalue
                        XmlNode portnodegp = newNode.SelectSingleNode("GPsUsing");
                        if (portnodegp.HasChildNodes)
                        {
                            if (NonSupportParser == true)
                            {
                                selectNodes = "//TestConfiguration//GPSettings//anyType[DataItem[DataSetID='" + GUID + "'][GUID='" + itemGUID + "']]";
                                XmlNode gpNode = xmlDoc.SelectSingleNode(selectNodes);

                                // TrueValue and FalseValue take the text of their first child.
                                // Quality re-encoding here applies only to BitString items;
                                // bit-pair letters map as for the default value except that
                                // unknown letters give '0(00)', and Boolean text maps as before.
                                string tVal = "", fVal = "";

                                foreach (XmlNode gpnode in gpNode)
                                {
                                    if (gpnode.Name == "TrueValue")
                                    {
                                        tVal = gpnode.ChildNodes[0].InnerText;
                                        //For Quality
                                        if (DA_Name == "BSt")
                                            tVal = (tVal.Length == 13) ? FormattingBits.EncodeQualityBits(tVal) : tVal;
                                        if ((dataType == "BitPair") || (dataType == "Bit Pair"))
                                        {
                                            switch (tVal)
                                            {
                                                case "O":
                                                case "o":
                                                    {
                                                        tVal = "1 (01)";
                                                        break;
                                                    }
                                                case "C":
                                                case "c":
                                                    {
                                                        tVal = "2 (10)";
                                                        break;
                                                    }
                                                case "T":
                                                case "t":
                                                    {
                                                        tVal = "3 (11)";
                                                        break;
                                                    }
                                                case "-":
                                                    {
                                                        tVal = "0 (00)";
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        tVal = "0(00)";
                                                        break;
                                                    }
                                            }
                                        }
                                        if (dataType == "Boolean")
                                        {
                                            tVal = (tVal.ToLower() == "false") ? "0" : "1";
                                        }
                                    }
                                    if (gpnode.Name == "FalseValue")
                                    {
                                        fVal = gpnode.ChildNodes[0].InnerText;
                                        if (DA_Name == "BSt")
                                            fVal = (fVal.Length == 13) ? FormattingBits.EncodeQualityBits(fVal) : fVal;
                                        if ((dataType == "Bit Pair") || (dataType == "BitPair"))
                                        {
                                            switch (fVal)
                                            {
                                                case "O":
                                                case "o":
                                                    {
                                                        fVal = "1 (01)";
                                                        break;
                                                    }
                                                case "C":
                                                case "c":
                                                    {
                                                        fVal = "2 (10)";
                                                        break;
                                                    }
                                                case "T":
                                                case "t":
                                                    {
                                                        fVal = "3 (11)";
                                                        break;
                                                    }
                                                case "-":
                                                    {
                                                        fVal = "0 (00)";
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        fVal = "0(00)";
                                                        break;
                                                    }
                                            }
                                        }
                                        if (dataType == "Boolean")
                                        {
                                            fVal = (fVal.ToLower() == "false") ? "0" : "1";
                                        }
                                    }
                                }

                                // Same document-wide lookup as for GN ports; each listed GP port
                                // gets one GPConfigItem carrying the true and false values read
                                // above.
                                selectNodes = "//TestConfiguration//GPSettings//anyType//DataItem[DataSetID='" + GUID + "'][GUID='" + itemGUID + "']";
                                XmlNode nodegp = newNode.SelectSingleNode(selectNodes);
                                string portno = "";
                                COUNTERVarGP = 0;
                                GPConfigItem _configItem = null;

                                foreach (XmlNode _nodeVar in nodegp)
                                {
                                    if (_nodeVar.Name == "GPsUsing")
                                    {
                                        for (int iGPCounter = 0; iGPCounter < _nodeVar.ChildNodes.Count; iGPCounter++)
                                        {
                                            portno = _nodeVar.ChildNodes[iGPCounter].InnerText;
                                            COUNTERVarGP += 1;

                                            if (!m_GlobalVars.IEDColl.GPAvailable.Contains(tempDA))
                                            {
                                                m_GlobalVars.IEDColl.GPAvailable.Add(tempDA);
                                            }
                                            _configItem = new GPConfigItem(tempDA);
                                            _configItem.Position = portno;
                                            _configItem.PositionNo = Int32.Parse((portno.Length > 2) ? portno.Substring(2) : "0");
                                            _configItem.DeviceAddress = "";
                                            _configItem.Label = defauLValue;
                                            _configItem.Value = dataValue;
                                            _configItem.DefaultValue = cDefault;
                                            _configItem.TrueValue = tVal;
                                            _configItem.FalseValue = fVal;
                                            m_GlobalVars.IEDColl.GPConfItems.Add(_configItem);
                                        }
                                        tempDA.GPCount = _nodeVar.ChildNodes.Count;
                                        tempDA.GPConfigured = true;
                                    }
                                }
                            }
                        }
                        // A live data entry is added when the item or the message asks for it and
                        // m_LiveDataItems.Contain does not already report it.
                        if ((shwLiveData == "1") || (showLiveData == "1"))
                        {
                            LiveDataItem item = new LiveDataItem(tempDA);
                            if (!m_GlobalVars.m_LiveDataItems.Contain(item))
                            {
                                m_GlobalVars.m_LiveDataItems.Add(item);
                            }
                        }

                        NoOfSV += 1;

                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Logs and shows the loading error; datasets added before the failure remain.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                MessageBox.Show(ErrrLoading + ".", frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Gets expression from file
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        private string expresion(string exp)
        {
            // Converts a comparison name to its operator symbol: 'GreaterEqual' gives '≥' and
            // 'NotEqual' gives '≠'. Any other text, including empty, gives '='.
            string retVal = "";
            switch (exp)
            {
                case "NotEqual":
                    {
                        retVal = "≠";
                    }
                    break;
                case "Equal":
                    {
                        retVal = "=";
                    }
                    break;
                case "Greater":
                    {
                        retVal = ">";
                    }
                    break;
                case "GreaterEqual":
                    {
                        retVal = "≥";
                    }
                    break;
                case "Less":
                    {
                        retVal = "<";
                    }
                    break;
                case "LessEqual":
                    {
                        retVal = "≤";
                    }
                    break;
                default:
                    {
                        retVal = "=";
                    }
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// ConfigGNGPForDAs - To configure GP GN for DA's
        /// </summary>
        /// <param name="parentDO"></param>
        private void ConfigGNGPForDAs(DO parentDO, bool clearAssigned, IEDs ParentIedColl) 
        {
            // Adds the GN- and GP-configured DAs of parentDO and of each inner DO to the
            // collection's available lists, zeroing their GN and GP counts when clearAssigned is
            // set, and recurses into inner DOs that have inner DOs of their own. Exceptions go to
            // both logs.
            try
            {
                foreach (DA da in parentDO.DAs)
                {
                    if (da.GNConfigured)
                    {
                       ParentIedColl.GNAvailable.Add(da);
                    }
                    if (da.GPConfigured)
                    {
                        ParentIedColl.GPAvailable.Add(da);
                    }
                    if (clearAssigned == true)
                    {
                        da.GPCount=0;
                        da.GNCount=0;
                    }
                }

                foreach(DO innerDO in parentDO.InnerDO)
                {
                    foreach (DA da in innerDO.DAs)
                    {
                        if (da.GNConfigured)
                        {
                            ParentIedColl.GNAvailable.Add(da);
                        }
                        if (da.GPConfigured)
                        {
                           ParentIedColl.GPAvailable.Add(da); 
                        }
                        if (clearAssigned == true)
                        {
                            da.GPCount = 0;
                            da.GNCount = 0;
                        }
                    }
                    if (innerDO.InnerDO.Count > 0)
                    {
                        ConfigGNGPForDAs(innerDO, clearAssigned, ParentIedColl);
                    }
                }
               
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace); 
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Clear inner DAs", exp.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Get IED object from F6 xml format file
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        private bool GetIEDFromSerializedData(XmlDocument xmlDoc, string strFilePath, frmSubstation substationWindow)
        {

            // Adopts a complete IED collection serialized into the file instead of reading the SCL
            // structure. It returns false when the file has GSE addresses or no usable serialized
            // data, and true once the collection is installed and its GN/GP items and live data
            // are rebuilt.
            try
            {
                // IntializeVariable
                m_IEDNamesWithoutConfig = "";
                IEDs iedsCollection = null;
                // The serialized collection is used only when the file has no GOOSE addresses under
                // Communication. A file with GOOSE addresses always goes through the SCL walk.
                if (xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/"
                            + "*[local-name()='ConnectedAP']"
                            + "/*[local-name()='GSE']") == null)
                    iedsCollection = GetIEDData(xmlDoc, strFilePath);
                if (iedsCollection == null)
                    return false;
                #region legacy implementation
                // The legacy block runs only when the deserialized collection has no GNAvailable
                // list; the GP list and both configuration collections are created only on that
                // path, and the available lists are then filled from each dataset's DAs and DOs.
                if (strFilePath.Length > 4)
                {
                    string _tempFileType = strFilePath.Substring(strFilePath.Length - 4, 4).ToUpper();
                    // For .gsx2 files the GN and GP counts of every DA are reset to zero during
                    // the walk.
                    bool isTCXFormatFile = _tempFileType.Equals("GSX2");
                    if (iedsCollection.GNAvailable == null)
                    {
                        iedsCollection.GNAvailable = new System.Collections.Generic.List<DA>(100);
                        if (iedsCollection.GPAvailable == null)
                        {
                            iedsCollection.GPAvailable = new System.Collections.Generic.List<DA>(100);
                        }
                        if (iedsCollection.GNConfItems == null)
                        {
                            iedsCollection.GNConfItems = new GNConfigItemCollection();
                        }
                        if (iedsCollection.GPConfItems == null)
                        {
                            iedsCollection.GPConfItems = new GPConfigItemCollection();
                        }
                        foreach (IED tempIED in iedsCollection)
                        {
                            foreach (LogicalDevice logDevice in tempIED)
                            {
                                foreach (DataSet dataset in logDevice.Datasets)
                                {
                                    foreach (DA da in dataset.DAs)
                                    {
                                        if (da.GNConfigured)
                                        {
                                            iedsCollection.GNAvailable.Add(da);
                                        }
                                        if (da.GPConfigured)
                                        {
                                            iedsCollection.GPAvailable.Add(da);
                                        }

                                        if (isTCXFormatFile == true)
                                        {
                                            da.GPCount = 0;
                                            da.GNCount = 0;
                                        }
                                    }
                                    foreach (DO dosNames in dataset.DOs)
                                    {
                                        ConfigGNGPForDAs(dosNames, isTCXFormatFile,iedsCollection);
                                        
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // When runtime updating is running, StartStopRunTimeValueUpdation is called before
                // the collection is replaced.
                if (m_GlobalVars.m_ParentForm.m_IsRuntimeRunning == true)
                {
                    m_GlobalVars.m_ParentForm.StartStopRunTimeValueUpdation();
                }

                // Replaces the whole collection, so IEDs loaded from earlier files are dropped,
                // and marks this file as the loaded one.
                m_GlobalVars.IEDColl = iedsCollection;
                GStaticVars.sLoadedGCSFile = strFilePath;
                GetActiveWidgetFileNames(xmlDoc);
               
                // Live items are cleared and rebuilt from each dataset's own flags in the loops
                // below.
                m_GlobalVars.m_LiveDataItems.Clear();


                // IEDConfig.cfg in the application data folder is loaded, or started with an empty
                // IEDConfig root, and saved back after the walk, so the file exists after any
                // successful load.
                XmlDocument xmlIEDConfigdoc = new XmlDocument();
                string _ConfigFilePath = GStaticVars.AppDataPath + "\\IEDConfig.cfg";

                if (File.Exists(_ConfigFilePath) == true)
                {
                    xmlIEDConfigdoc.Load(_ConfigFilePath);
                }
                else
                {
                    xmlIEDConfigdoc.AppendChild(xmlIEDConfigdoc.CreateElement("IEDConfig"));
                }
                foreach(IED iedVar in m_GlobalVars.IEDColl)
                {
                    
                    foreach (LogicalDevice logDevice in iedVar)
                    {                       
                        // GN/GP items are resolved per logical device, then per IED for GSSE
                        // datasets; Application.DoEvents processes pending window messages between
                        // devices during long loads.
                        GetGpGn(xmlDoc, logDevice);
                        foreach (DataSet dataset in logDevice.Datasets)
                        {

                            dataset.SetLiveDataToItems(m_GlobalVars.m_LiveDataItems);

                        }
                        Application.DoEvents();
                    }
                    foreach (DataSet dataset in iedVar.GSSEDatasets)
                    {
                        dataset.SetLiveDataToItems(m_GlobalVars.m_LiveDataItems);
                    }
                    GetGSSEGpGn(xmlDoc, iedVar);
                    Application.DoEvents();
                }
                // The names returned by ResetServerIndex become the list of IEDs without
                // configuration.
                m_IEDNamesWithoutConfig = m_GlobalVars.m_IEDCapabilityHlpr.ResetServerIndex();
                GetNoteContent(xmlDoc);
                xmlIEDConfigdoc.Save(_ConfigFilePath);

                string collectedText = "";
                string reportText = "";
                // WriteToFile is run for every logical device of the new collection; non-empty
                // results are joined with newlines.
                frmConfigRuntimeRpt confRtFilev = new frmConfigRuntimeRpt(m_GlobalVars);
                foreach(IED iedVar in m_GlobalVars.IEDColl)
                {
                    foreach (LogicalDevice logDevice in iedVar)
                    {
                        reportText = confRtFilev.WriteToFile(logDevice);
                        if (reportText.Length > 0)
                        {
                            collectedText = collectedText + "\n" + reportText;
                        }
                        Application.DoEvents();
                    }   
                }
                    return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// When no config document is given or SetServerIndex fails for the IED, records the IED
        /// name and IP in the IEDConfig document and appends the name to m_IEDNamesWithoutConfig,
        /// then saves the config document as IEC61850\Config.xml under the application data folder.
        /// Errors are logged.
        /// </summary>
        private void SetServerIndexAndCapabilty(IED ied, XmlDocument xmlDocConfig, XmlDocument xmlIEDConfigdoc)
        {
            try
            {
                if ((xmlDocConfig == null) ||
                                    (m_GlobalVars.m_IEDCapabilityHlpr.SetServerIndex(ied, xmlDocConfig) == false))
                {
                    SaveIEDNameInIEDConfigFile(xmlIEDConfigdoc, ied.Name, ied.IPAddress);
                    m_IEDNamesWithoutConfig += (m_IEDNamesWithoutConfig.Length == 0 ? ied.Name : (ied.Name + ","));
                }

                xmlDocConfig.Save(GStaticVars.AppDataPath + "\\IEC61850\\Config.xml");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds IEC61850\Config.xml from the IEDs in IEDColl that have a matching per-IED .xml
        /// file in the same folder. Nothing new is written when the folder is missing or holds no
        /// .xml files.
        /// </summary>
        private void CreateConfigFile()
        {
            if (!Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850"))
                return;
            string ConfigFilePath = GStaticVars.AppDataPath + "\\IEC61850\\Config.xml";
            // Deleting the old Config.xml before listing the folder keeps it out of the matched
            // files.
            if (File.Exists(ConfigFilePath))
            {
                File.Delete(ConfigFilePath);
            }
            string[] xmlFiles = Directory.GetFiles(GStaticVars.AppDataPath + "\\IEC61850", "*.xml");
            if (xmlFiles == null)
            {
                return;
            }
            if (xmlFiles.Length == 0)
            {
                return;
            }
            XmlDocument clientConfigDoc = new XmlDocument();
            XmlElement _clientConfig = null;
            XmlElement _serverConfig = null;
            XmlElement _element = null;
            XmlElement _subElement = null;
            XmlElement _iedConfig = null;
            bool element1CreateFlag = true;
            int ServerCounter = 0;
            int domainCounter = 0;
            IEnumerable<string> tempxmlfiles = null;
            foreach (IED tempIED in m_GlobalVars.IEDColl)
            {
                // A file matches an IED when its path contains the IED name followed by '-', e.g.
                // 'P1-LD.xml' for IED 'P1'; IEDs with no match are flagged as having no
                // configuration and added to the names list.
                tempxmlfiles = xmlFiles.Where<string>(ss => ss.Contains(tempIED.Name + "-"));
                if (tempxmlfiles == null)
                {
                    m_IEDNamesWithoutConfig += (m_IEDNamesWithoutConfig.Length == 0 ? tempIED.Name : (tempIED.Name + ","));
                    tempIED.HasConfiguration = false; 
                }
                else if (tempxmlfiles.Count() == 0)
                {
                    m_IEDNamesWithoutConfig += (m_IEDNamesWithoutConfig.Length == 0 ? tempIED.Name : (tempIED.Name + ","));
                    tempIED.HasConfiguration = false;
                }
                else
                {
                    domainCounter = 0;
                    // The ClientConfig root with its ServerConfig and IEDConfig children is
                    // created once, at the first IED that has a file.
                    if (element1CreateFlag == true)
                    {
                        _element = clientConfigDoc.CreateElement("ClientConfig");
                        _serverConfig = clientConfigDoc.CreateElement("ServerConfig");
                        _iedConfig = clientConfigDoc.CreateElement("IEDConfig");
                        _iedConfig.SetAttribute("path", "");
                        _element.AppendChild(_serverConfig);
                        _element.AppendChild(_iedConfig);
                    }
                    // Each configured IED gets a Server element with a running Index from 0, a
                    // DomainConfig giving its device count and one Domain element per logical
                    // device, indexed from 0 within that IED.
                    _clientConfig = clientConfigDoc.CreateElement("Server");
                    _clientConfig.SetAttribute("name", tempIED.Name);
                    _clientConfig.SetAttribute("IP", tempIED.IPAddress);
                    _clientConfig.SetAttribute("Index", ServerCounter.ToString());
                    _clientConfig.SetAttribute("config", "YES");

                    XmlElement _domainConfig = clientConfigDoc.CreateElement("DomainConfig");
                    _domainConfig.SetAttribute("numDoms", tempIED.Count.ToString());
                    _clientConfig.AppendChild(_domainConfig);
                    ServerCounter++;
                    foreach (LogicalDevice logDevice in tempIED)
                    {
                        _subElement = clientConfigDoc.CreateElement("Domain");
                        _subElement.SetAttribute("name", logDevice.DomainName);
                        _subElement.SetAttribute("Index", domainCounter.ToString());
                        domainCounter++;
                        _clientConfig.AppendChild(_subElement);
                    }
                    element1CreateFlag = false;
                    _iedConfig.AppendChild(_clientConfig);
                }
            }

            // numSrvrs records how many IEDs were written.
            _serverConfig.SetAttribute("numSrvrs", ServerCounter.ToString());
            clientConfigDoc.AppendChild(_element);

            string xmlString = clientConfigDoc.InnerXml;

            if (xmlString.Length == 0)
            {
                return;
            }

            // Removes the space before '>' and '/>' and puts each tag on its own line, so '<a
            // x="1" /><b>' becomes '<a x="1"/>' followed by '<b>' on the next line.
            xmlString = xmlString.Replace(" >", ">");
            xmlString = xmlString.Replace(" />", "/>");
            xmlString = xmlString.Replace("><", ">\n<");

            StringBuilder dStringBFile = new StringBuilder();
            dStringBFile.Append(xmlString);

            // The text is written with StreamWriter's default encoding, replacing the deleted
            // file.
            StreamWriter myWriter = new StreamWriter(ConfigFilePath);
            myWriter.Write(dStringBFile);
            myWriter.Flush();
            myWriter.Close();
        }

        /// <summary>
        /// Replaces any IED element with the same Name under the IEDConfig root by a new one
        /// holding the name and address; the document is not saved here. A document without that
        /// root makes the append throw, which is logged.
        /// </summary>
        private void SaveIEDNameInIEDConfigFile(XmlDocument xmlIEDConfigdoc, string IEDName, string IPAddress)
        {
            try
            {
                XmlNode xmlNode = xmlIEDConfigdoc.SelectSingleNode("/*[local-name()='IEDConfig']");
                XmlNode exitingNode = xmlIEDConfigdoc.SelectSingleNode("/*[local-name()='IEDConfig']"
                    + "/*[local-name()='IED'][@Name='" + IEDName + "']");
                if (exitingNode != null)
                {
                    xmlNode.RemoveChild(exitingNode);
                }
                XmlElement tempElement = xmlIEDConfigdoc.CreateElement("IED");
                tempElement.SetAttribute("Name", IEDName);
                tempElement.SetAttribute("Address", IPAddress);
                xmlNode.AppendChild(tempElement);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); 
            }
        }
    }
}
