/*
 * Prepares simlFile.xml, the SCL file a GOOSE simulation runs from. GetGooseEnabledIEDs copies
 * each IED that has a dataset enabled for GOOSE simulation, using GetIedSimulateEnabledIED,
 * ValidateDataset, checkLeaves and CreateDefaultLlln0Node, and passes the copies to SCLGenerator.
 * It then reloads the written file into the xmlDoc field and edits it in place. It drops InID and
 * HA children, DOs whose DOType is missing, empty datasets with their control blocks, and IEDs
 * without GOOSE control blocks. It adds DOs that FCDAs need, R-GOOSE protocols, XCBR Pos entries,
 * and a version and revision, then saves over the same path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using COMFEDE;
using System.Windows.Forms;
using System.Xml;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;
using Obsaro.Class.SCL.SclGenerator.IEDDetails;
using System.Resources;
using Obsaro.Class.SCL.SclGenerator;

namespace Obsaro.Class.Simulation 
{
    public class SimulationUtil
    {
        #region Variables
        /// <summary>
        /// Holds the loaded SCL document across the editing steps of GetGooseEnabledIEDs. The
        /// helpers receive it by ref, and it is set to null after the final save.
        /// </summary>
        XmlDocument xmlDoc;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// The argument is not stored; GetGooseEnabledIEDs takes GlobalVariables again as its own
        /// parameter.
        /// </summary>
        public SimulationUtil(GlobalVariables globalVars)
        {  }
        #endregion Constructor

        /// <summary>
        /// Builds the GOOSE simulation SCL file from the IEDs that have datasets to simulate
        /// </summary>
        /// <param name="globalVars"></param>
        public bool GetGooseEnabledIEDs(GlobalVariables globalVars)
        {
            // The method returns false in three cases: a dataset fails validation, no dataset is
            // enabled, or any step throws. A thrown exception is logged by the outer catch, while
            // the first two cases show their own message box.
            bool bisOk = true;
            try
            {
                List<DataSet> lstSelDatasets = new List<DataSet>(10);
                List<IED> lstIEDForSimulation = new List<IED>();
                IED ied = null;
                // IED.txt in this folder is rebuilt on each call. A failed delete is only logged,
                // so the new lines would then be appended to the old content.
                string _sFileDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
                if (!Directory.Exists(_sFileDir)) Directory.CreateDirectory(_sFileDir);
                _sFileDir += "\\IED.txt";
                if (File.Exists(_sFileDir))
                {
                    try
                    {
                        File.Delete(_sFileDir);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                }
                
                // GetIedSimulateEnabledIED clears this flag only when a dataset fails validation.
                // A null return with the flag still true just means that IED has nothing enabled,
                // and the loop moves on to the next IED.
                bool bisContinue = true;
                //*** Collects the IEDs that have datasets to simulate
                foreach (IED i in globalVars.IEDColl)
                {
                    ied = GetIedSimulateEnabledIED(i, ref bisContinue);
                    if (ied != null)
                    {
                        lstIEDForSimulation.Add(ied);
                        // Writes one tab-separated line per chosen IED: a fixed path text followed
                        // by the IED name twice.
                        System.IO.File.AppendAllText(_sFileDir, "\\Obmelin\\61850 TesT v3\\simlFile.xml \t" + ied.Name + "\t" + ied.Name + Environment.NewLine);
                    }
                    else if (!bisContinue)
                        return false;
                }
                // The English text is the fallback; any failure while loading the language
                // resource is swallowed and the fallback is shown.
                if (lstIEDForSimulation.Count == 0)
                {
                    string sMsg = "Please Enable atleast one dataset for Goose Simulation.";
                    try
                    {
                        string languageResource = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager m_SaveChanges = new System.Resources.ResourceManager(languageResource, typeof(Obsaro.frmParent).Assembly);
                        sMsg = m_SaveChanges.GetString("SimulationUtilString1");
                    }
                    catch { }
                    MessageBox.Show(sMsg, "Simulation Cancelled",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                //*******************************************************************
                PopulateLeaves.PopulateLeavesForSimulation(lstIEDForSimulation);
                // Create template     
                var sSCLErr = "";

                // The Edition 2 template file is chosen when a version 2 project is loaded. The
                // deserialized DataTypeTemplate is stored in Program._TemplateStadard before the
                // generator is built.
                string path = Application.StartupPath + "\\61850Details EDITION 1.xml";
                if(globalVars._IsVersion2Loaded)
                    path = Application.StartupPath + "\\61850Details EDITION 2.xml";
                XmlSerializer xs = new XmlSerializer(typeof(Obsaro.Class.SCL.SclGenerator.DataTemplate.DataTypeTemplate));
                FileStream fs = System.IO.File.OpenRead(path);
                Program._TemplateStadard = (Obsaro.Class.SCL.SclGenerator.DataTemplate.DataTypeTemplate)xs.Deserialize(fs);
                fs.Close();
                fs.Dispose();
                if (!System.IO.Directory.Exists(Obsaro.GStaticVars._sSimulationFilePath))
                    System.IO.Directory.CreateDirectory(Obsaro.GStaticVars._sSimulationFilePath);
                // The next lines load simlFile.xml from this same path, so the file must exist
                // once this constructor returns.
                SCLGenerator scl = new SCLGenerator(lstIEDForSimulation.ToArray(),globalVars, Obsaro.GStaticVars._sSimulationFilePath + "\\simlFile.xml", false, false);
                xmlDoc = new XmlDocument();
                xmlDoc.Load(Obsaro.GStaticVars._sSimulationFilePath + "\\simlFile.xml");
                //-----  Remove InID from LNodeType ---------------------
                XmlNodeList xmlLst1 = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='LNodeType']");
                for (int i = 0; i < xmlLst1.Count; i++)
                {
                    foreach (XmlNode xmlNd in xmlLst1[i])
                    {
                        if (xmlNd.Name == "InID")
                        {
                            xmlNd.ParentNode.RemoveChild(xmlNd);
                        }                            
                    }
                }
                //-------------------------------------------------------
                //*------ Removing DO's from the document RAISING AN ERROR -----------
                XmlNodeList xmlLstNode = null;
                
                string sErrorMsg = "";
                // Each entry is split on " _ " and its second part is taken as a DOType id; for
                // example "X _ T1" gives "T1". An entry without that separator makes str[1] throw,
                // which ends the whole method through the outer catch.
                foreach (string s in globalVars.SCLErrorCollection)
                {
                    string[] str = s.Split(new string[] { " _ " }, StringSplitOptions.None);
                    xmlLstNode = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='DOType'][@id='" + str[1] + "']");
                    // Only ids with no DOType definition are acted on. For such an id, every DO of
                    // an LNodeType in xmlLst1 whose type equals it is removed. ToList copies the
                    // children first, so removing a child does not disturb the loop.
                    if (xmlLstNode.Count == 0)// SDO Type didnt find
                    {
                        for (int i = 0; i < xmlLst1.Count; i++)
                        {
                            foreach (XmlNode xmlNd in xmlLst1[i].ChildNodes.Cast<XmlNode>().ToList())
                            {
                                if (xmlNd.Name == "DO" && xmlNd.Attributes["type"].Value == str[1])
                                {
                                    xmlNd.ParentNode.RemoveChild(xmlNd);
                                    // The id is appended once per removed DO, so the same id can
                                    // appear several times.
                                    sSCLErr = sSCLErr + str[1] + "\n";
                                }
                            }
                        }
                    }
                }

                #region CHeck Null Error
                // For each IED element, datasets are looked up under LN0 in the LDevices of the
                // first Server of each access point.
                XmlNodeList xmlIedList = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED']");
                    for (int i = 0; i < xmlIedList.Count;i++ )
                    {
                        xmlLstNode = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + xmlIedList[i].Attributes["name"].Value + "']/*[local-name()='AccessPoint']/*[local-name()='Server'][1]/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='DataSet']");
                        // Add the DOs that FCDAs in a Dataset reference but that are missing in the LNodeType
                        for (int j = 0; j < xmlLstNode.Count; j++)
                        {
                            // Children are scanned from last to first. FCDAs are only read here,
                            // because FillMissingDOs changes the DataTypeTemplates and not the
                            // dataset.
                            for (int k = xmlLstNode[j].ChildNodes.Count - 1; k >= 0; k--)
                            {
                                if (xmlLstNode[j].ChildNodes[k].Name == "FCDA")
                                {
                                    string sDOname = xmlLstNode[j].ChildNodes[k].Attributes["doName"].Value;// get the do name
                                    //check if the LN name fcda has exists
                                    XmlNodeList xmlLstDo = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]/*[local-name()='LNodeType']
                                        [@lnClass='" + xmlLstNode[j].ChildNodes[k].Attributes["lnClass"].Value + "']/*[local-name()='DO'][@name='" + sDOname + "']");
                                    // A DO is added when no LNodeType of the FCDA's lnClass has a
                                    // DO named like the FCDA's doName. For example, lnClass "XCBR"
                                    // with doName "Abc" and no such DO leads to
                                    // FillMissingDOs("XCBR", "Abc", ...).
                                    if (xmlLstDo.Count == 0)
                                    {
                                        FillMissingDOs(xmlLstNode[j].ChildNodes[k].Attributes["lnClass"].Value, sDOname, ref xmlDoc);
                                    }
                                }
                            }
                        }

                        List<String> lstrDsnames = new List<string>();
                        try
                        {
                            // Remove Dataset that doesnt have any data reference
                            xmlLstNode = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + xmlIedList[i].Attributes["name"].Value + "']/*[local-name()='AccessPoint']/*[local-name()='Server'][1]/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='DataSet']");
                            for (int j = 0; j < xmlLstNode.Count; j++)
                            {
                                // A dataset with no child nodes at all counts as empty. Its name
                                // is kept so that the control blocks pointing at it can be removed
                                // next.
                                if (xmlLstNode[j].ChildNodes.Count == 0)
                                {
                                    lstrDsnames.Add(xmlLstNode[j].Attributes["name"].Value);
                                    xmlLstNode[j].ParentNode.RemoveChild(xmlLstNode[j]);
                                }
                            }
                            // Remove GOCB that has empty dataset. GOSESimulation wont work if dataset name is empty
                            foreach (string sdsRefs in lstrDsnames)
                            {
                                xmlLstNode = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + xmlIedList[i].Attributes["name"].Value + "']/*[local-name()='AccessPoint']/*[local-name()='Server'][1]/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='GSEControl']");
                                for (int j = 0; j < xmlLstNode.Count; j++)
                                {
                                    // Matching compares the datSet attribute with the removed
                                    // dataset name. A control block without datSet throws, and the
                                    // empty catch then skips the rest of this IED's cleanup.
                                    if (xmlLstNode[j].Attributes["datSet"].Value == sdsRefs)
                                    {                                       
                                        sErrorMsg += "\nRemoved Goose Control block '" + xmlLstNode[j].Attributes["name"].Value + "' with dataset name '" + sdsRefs + "' from IED '" + xmlIedList[i].Attributes["name"].Value + "' \n";
                                        xmlLstNode[j].ParentNode.RemoveChild(xmlLstNode[j]);
                                    }
                                }

                                xmlLstNode = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + xmlIedList[i].Attributes["name"].Value + "']/*[local-name()='AccessPoint']/*[local-name()='Server'][1]/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='ReportControl']");
                                for (int j = 0; j < xmlLstNode.Count; j++)
                                {
                                    if (xmlLstNode[j].Attributes["datSet"].Value == sdsRefs)
                                    {                                        
                                        // ReportControl blocks on a removed dataset are dropped
                                        // the same way, and both kinds of removal are recorded in
                                        // sErrorMsg.
                                        sErrorMsg += "\nRemoved Report Control block '" + xmlLstNode[j].Attributes["name"].Value + "' with dataset name '" + sdsRefs + "' from IED '" + xmlIedList[i].Attributes["name"].Value + "' \n";
                                        xmlLstNode[j].ParentNode.RemoveChild(xmlLstNode[j]);    
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                    #endregion CHeck Null Error

//-------- Remove the access points of IEDs that have no GOOSE control block ----------
for (int i = lstIEDForSimulation.Count; i >= 0; i--)
{
    // Each IED has its own try, so a failure for one IED does not stop the others.
    try
    {
        xmlLstNode = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + lstIEDForSimulation[i].Name + "']/*[local-name()='AccessPoint'][@name='" + lstIEDForSimulation[i].AccessPointName + "']");
        XmlNodeList xmlLstGOOSECtl = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + lstIEDForSimulation[i].Name + "']/*[local-name()='AccessPoint'][@name='" + lstIEDForSimulation[i].AccessPointName + "']/*[local-name()='Server'][1]/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='GSEControl']");
        if (xmlLstGOOSECtl.Count == 0)// Removing access points if there is no subscribed goose msg for that IED
        {
            // xmlLstNode[0].ParentNode is the IED element that holds this access point, so the IED
            // itself leaves the SCL root. If the access point is not found, indexing [0] throws
            // and the catch leaves the IED in place.
            xmlLstNode[0].ParentNode.ParentNode.RemoveChild(xmlLstNode[0].ParentNode);
        }
    }
    catch
    {
    }
}
//----------  ADD R-GOOSE PROTOCOL TO GOOSE CONTROL BLOCKS WITH A MULTICAST ADDRESS -------------------------
for (int i = lstIEDForSimulation.Count; i >= 0; i--)
{
    try
    {
        XmlNodeList xmlLstGOOSECtl = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + lstIEDForSimulation[i].Name + "']/*[local-name()='AccessPoint'][@name='" + lstIEDForSimulation[i].AccessPointName + "']/*[local-name()='Server'][1]/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='GSEControl']");
        foreach (XmlElement xmlGoose in xmlLstGOOSECtl)
        {
            if (!string.IsNullOrEmpty(xmlGoose.Attributes["MultiCastAddress"].Value) && xmlGoose.Attributes["MultiCastAddress"].Value.Trim() != "0.0.0.0")
            {
                XmlElement xmlEl = xmlDoc.CreateElement("Protocol");
                xmlEl.InnerText = "R-GOOSE";
                XmlAttribute xmlAttrib = xmlDoc.CreateAttribute("mustUnderstand");
                xmlAttrib.Value = "true";
                xmlEl.Attributes.Append(xmlAttrib);
                xmlGoose.AppendChild(xmlEl);
            }
        }
    }
    catch
    {
    }
}
//--------------------------  ADD POS TO ALL XCBR LNodeTypes   -------
int icntXcbrNodeCount = 0;
// All DataTypeTemplates sections are searched here, unlike the queries above that are limited to
// the first.
XmlNodeList PosNdLst = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='LNodeType'][@lnClass='XCBR']");
foreach (XmlNode xmlLnNode in PosNdLst)
{
    try
    {
        bool bHasPos = false;
        foreach (XmlNode xmlND in xmlLnNode.ChildNodes)
        {
            // A child without a name attribute throws here, and the outer catch then skips this
            // LNodeType without adding Pos.
            if (xmlND.Attributes["name"].Value.Trim() == "Pos")
            {
                bHasPos = true;
                break;
            }
        }
        if (!bHasPos)
        {
            try
            {
                // The new DO gets the name Pos and the fixed type id DPC_2, and is appended as the
                // last child of the LNodeType.
                XmlElement ItmPos = xmlDoc.CreateElement("DO");
                ItmPos.SetAttribute("name", "Pos");
                ItmPos.SetAttribute("type", "DPC_2");
                xmlLnNode.AppendChild(ItmPos);
            }
            catch
            {
            }
        }
    }
    catch { }

    icntXcbrNodeCount++;
}
//-----------------------------------------------------------
//--- Remove HA node (Some Siemens IED had HA) COMFEDE doesnt seems to handle HA node-----
XmlNodeList xmlLstHA = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='LNodeType']/*[local-name()='DO'][@name='HA']");
                // Each DO named HA under an LNodeType in the first DataTypeTemplates section is
                // removed from its parent.
                foreach (XmlNode nd in xmlLstHA)
                {
                    nd.ParentNode.RemoveChild(nd);
                }
                // Version and revision are filled just before saving. The save then replaces both
                // the file the generator wrote and the copies FillMissingDOs saved.
                fillRevision_Version(ref xmlDoc, globalVars);
                xmlDoc.Save(Obsaro.GStaticVars._sSimulationFilePath + "\\simlFile.xml");
                xmlDoc = null;
                // SCLErrorCollection is cleared only on this success path, so after an earlier
                // exception its entries remain for the next call.
                globalVars.SCLErrorCollection.Clear();
                if (sSCLErr != "")
                {
                    // The log is written only when a DO was removed for a missing DOType. Its text
                    // is sErrorMsg, which holds the control-block removal messages, and
                    // StreamWriter overwrites any earlier log file.
                    System.IO.StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt");
                    sw.Write(sErrorMsg);
                    sw.Close();
                    sSCLErr = string.Empty;
                }

                bisOk = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                bisOk = false;
            }
            return bisOk;
        }
        /// <summary>
        /// Adds the SCL root's version and revision attributes only when they are missing: 2007 and
        /// B for a version 2 project, otherwise 2003 and A. Existing values are kept. xmlLstNode[0]
        /// assumes the document root is an SCL element.
        /// </summary>
        private void fillRevision_Version(ref XmlDocument xmlDoc, GlobalVariables _globalVar)
        {
            XmlNodeList xmlLstNode = xmlDoc.SelectNodes("/*[local-name()='SCL']");
            if (xmlLstNode[0].Attributes["version"] == null)
            {
                string sVer = "";
                if (_globalVar._IsVersion2Loaded)
                {
                    sVer = "2007";
                }
                else
                {
                    sVer = "2003";
                }
                XmlAttribute xmlAttrib = xmlDoc.CreateAttribute("version");
                xmlAttrib.Value = sVer;
                xmlLstNode[0].Attributes.Append(xmlAttrib);
            }
            if (xmlLstNode[0].Attributes["revision"] == null)
            {
                string sRev = "";
                if (_globalVar._IsVersion2Loaded)
                {
                    sRev = "B";
                }
                else
                {
                    sRev = "A";
                }
                XmlAttribute xmlAttrib = xmlDoc.CreateAttribute("revision");
                xmlAttrib.Value = sRev;
                xmlLstNode[0].Attributes.Append(xmlAttrib);
            }
        }
        /// <summary>
        /// Adds a DO named doName to every LNodeType in the first DataTypeTemplates whose lnClass
        /// equals the first argument. Its type is the id of the first DOType whose cdc attribute
        /// equals doName, and nothing is added when no DOType has that cdc. Example: doName "Abc"
        /// and a DOType with cdc "Abc" and id "T7" give each matching LNodeType a DO named Abc of
        /// type T7.
        /// </summary>
        private void FillMissingDOs(string LNodeType, string doName, ref XmlDocument xmlDoc)
        {
            string id = "";
            XmlNodeList xmlLstOFLLN0 = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']/*[local-name()='DOType'][@cdc='" + doName + "']");
            if (xmlLstOFLLN0.Count > 0)
            {
                id = xmlLstOFLLN0[0].Attributes["id"].Value;
                XmlNodeList xmlLst = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]/*[local-name()='LNodeType']
                                        [@lnClass='" + LNodeType + "']");
                for (int i = 0; i < xmlLst.Count; i++)
                {
                    // The element is created in the root element's namespace, the same namespace
                    // as the SCL elements it joins.
                    XmlNode nd = xmlDoc.CreateNode(XmlNodeType.Element, "DO", xmlDoc.DocumentElement.NamespaceURI);

                    XmlAttribute xmlattrib = xmlDoc.CreateAttribute("name");
                    xmlattrib.Value = doName;
                    nd.Attributes.Append(xmlattrib);

                    xmlattrib = xmlDoc.CreateAttribute("type");
                    xmlattrib.Value = id;
                    nd.Attributes.Append(xmlattrib);

                    xmlLst[i].AppendChild(nd);
                    // The file is saved after each append, and GetGooseEnabledIEDs saves the same
                    // path again at the end.
                    xmlDoc.Save(Obsaro.GStaticVars._sSimulationFilePath + "\\simlFile.xml");
                }
            }
        }

        /// <summary>
        /// Ensure dataset is atleast having 3 leaves (LLN0, ST$Mod, $ST$Mod$stval) else enable default three leaves to that dataset and create IED
        /// </summary>
        /// <param name="ied"></param>
        /// <returns></returns>
        private IED GetIedSimulateEnabledIED(IED ied, ref bool bisContinue)
        {
            // Builds a simulation copy of the IED. Each logical device becomes a new LogicalDevice
            // with cloned leaves, cloned datasets and one cloned GOOSE control block per enabled
            // dataset. Returns null with bisContinue false when an enabled dataset fails
            // ValidateDataset. Returns null with bisContinue true when no logical device has an
            // enabled dataset.
            bisContinue = true;
            IEnumerable<DataSet> dsGooseEnabled = null;
            IED tempIED = new IED(ied.Name, ied.MACAddress, ied.IPAddress);
            tempIED.AccessPointName = ied.AccessPointName;
            LogicalDevice tempLD = null;
            bool hasEnabledDs = false;
            foreach (LogicalDevice logicalDevice in ied)
            {
                dsGooseEnabled = logicalDevice.Datasets.ToArray();
                tempLD = new LogicalDevice(ied.Name, logicalDevice.LDName, dsGooseEnabled.Count(), 0, 0, 0, dsGooseEnabled.Count(), logicalDevice.ServerName, logicalDevice.ServerIndex, logicalDevice.DomainIndex, false);

                tempLD.Leaves = logicalDevice.Leaves.Select(f => (LEAF)f.Clone()).ToList();
                if (dsGooseEnabled.Count() > 0)
                {
                    // Every dataset is cloned, including those not enabled for simulation; only
                    // the control blocks are limited to enabled datasets.
                    tempLD.Datasets = dsGooseEnabled.Select(f => (DataSet)f.Clone()).ToList();
                    tempLD.GOCBs = new List<GOCBINFO>();
                    IEnumerable<GOCBINFO> gocbs = null;
                    foreach (DataSet d in dsGooseEnabled)
                    {
                        if (d.EnableGooseSim)
                        {
                            hasEnabledDs = true;
                            //------- Validation to find out the differnces between Datset item DataType and Dataset Item OriginalDatatype ------
                            if (!ValidateDataset(d))
                            {
                                bisContinue = false;
                                return null;
                            }
                            // Selects control blocks of this logical device whose DataSet equals
                            // the dataset reference and whose GOCBRef is not yet in tempLD.GOCBs.
                            // Only the first match is cloned, so a dataset served by two blocks
                            // contributes one.
                            gocbs = logicalDevice.GOCBs.Where(x => x.DataSet == d.DataSetRef && tempLD.GOCBs.Where(y => y.GOCBRef == x.GOCBRef).Count() == 0);
                            if (gocbs.Count() > 0)
                            {
                                tempLD.GOCBs.Add((GOCBINFO)gocbs.ElementAt(0).Clone());
                            }
                        }
                    }
                }

                // Each leaf name is cut at its first '$', so "LLN0$ST$Mod$stVal" gives "LLN0".
                // checkLeaves runs when no prefix contains LLN0 or none contains LPHD. These
                // prefixes come from the original leaves, while checkLeaves works on the clones in
                // tempLD.
                string[] ldnodes = logicalDevice.Leaves.Select(x => (x.LeafName.Contains("$") ? x.LeafName.Substring(0, x.LeafName.IndexOf("$")) : x.LeafName)).ToArray();
                if (ldnodes.Count(x => (x.Contains("LLN0"))) == 0 || ldnodes.Count(x => (x.Contains("LPHD"))) == 0)
                {
                    tempLD.Leaves = checkLeaves(tempIED, tempLD);
                }
                tempIED.Add(tempLD);
            }

            // Null is returned for an IED with no logical devices or no dataset enabled for
            // simulation.
            if (tempIED.Count > 0 && hasEnabledDs)
                return tempIED;
            else
                return null;
        }

        /// <summary>
        /// Returns false and shows an error box in two cases. The first is a dataset with neither
        /// DAs nor DOs. The second is any DA item whose type differs from its original type without
        /// being added manually, or whose type is unrecognized. Any exception returns false with no
        /// message.
        /// </summary>
        private bool ValidateDataset(DataSet d)
        {
            try
            {
                // These English texts are fallbacks, and a failure while loading the language
                // resource is ignored.
                string sMsgNoDAs = "does not have any Data item.";
                string sMsgPlace = "Please add data items to simulate GOOSE.";
                string sMsgcannotBeContinued = "Could not continue simulation.";
                string sMsgDataTypeChangedOrUnRecog = "Data type of one or more Data item in Dataset '" + d.DataSetRef + "' has been changed or Dataset contain unrecognized items";
                try
                {
                    string languageResource = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager m_SaveChanges = new System.Resources.ResourceManager(languageResource, typeof(Obsaro.frmParent).Assembly);
                    sMsgNoDAs = m_SaveChanges.GetString("SimulationUtilString2");
                    sMsgPlace = m_SaveChanges.GetString("SimulationUtilString3");
                    sMsgcannotBeContinued = m_SaveChanges.GetString("SimulationUtilString4");
                    sMsgDataTypeChangedOrUnRecog = m_SaveChanges.GetString("SimulationUtilString5");
                }
                catch { }
                if (d.DAs.Count == 0 && d.DOs.Count == 0)
                {
                    MessageBox.Show("Dataset '" + d.DataSetRef + "' " + sMsgNoDAs + "\n" + sMsgPlace, "Simulation Cancelled",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (d.GetAllDaItems().Count(x => ((x.OriginDataType != x.DataType && !x.IsAddedManually) || x.DataType == DA.DataTypes.UnRecognized)) > 0)
                {
                    MessageBox.Show(sMsgcannotBeContinued + "\n" + sMsgDataTypeChangedOrUnRecog, "Simulation Cancelled",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Returns the leaves for the simulation copy of ld and returns null when ld.Leaves is
        /// null. When no leaf is under LLN0, the three default LLN0 leaves are first added to
        /// ld.Leaves itself.
        /// </summary>
        private List<LEAF> checkLeaves(IED ied, LogicalDevice ld)
        {
            if (ld.Leaves != null)
            {
                if (ld.Leaves.Count() > 0)
                {
                    string[] ldnodes = ld.Leaves.Select(x => (x.LeafName.Contains("$") ? x.LeafName.Substring(0, x.LeafName.IndexOf("$")) : x.LeafName)).ToArray();
                    if (ldnodes.Count(x => (x.Contains("LLN0"))) == 0)
                    {
                        Array.Resize(ref ldnodes, ldnodes.Length + 1);
                        ldnodes[ldnodes.Length - 1] = "LLN0";
                        CreateDefaultLlln0Node(ld.Leaves, ld.LDName, ied.Name);
                    }
                    // LPHD is only added to the prefix list; no LPHD leaf is created.
                    if (ldnodes.Count(x => (x.Contains("LPHD"))) == 0)
                    {
                        Array.Resize(ref ldnodes, ldnodes.Length + 1);
                        ldnodes[ldnodes.Length - 1] = "LPHD";
                    }
                    ldnodes = ldnodes.Distinct().ToArray();
                    // Each prefix comes from a leaf's own name, so every existing leaf passes this
                    // filter, and so do the default LLN0 leaves added above.
                    List<LEAF> leftRet = ld.Leaves.Where(x => (ldnodes.Any(f => x.LeafName.Contains(f)))).ToList<LEAF>();
                    return leftRet;
                }
                else
                {
                    // With no leaves, a new list receives only the three LLN0 defaults, and the
                    // method returns those three leaves.
                    ld.Leaves = new List<LEAF>();
                    CreateDefaultLlln0Node(ld.Leaves, ld.LDName, ied.Name);
                    string[] ldnodes = ld.Leaves.Select(x => (x.LeafName.Contains("$") ? x.LeafName.Substring(0, x.LeafName.IndexOf("$")) : x.LeafName)).ToArray();
                    Array.Resize(ref ldnodes, ldnodes.Length + 1);
                    ldnodes[ldnodes.Length - 1] = "LPHD";
                    List<LEAF> leftRet = ld.Leaves.Where(x => ldnodes.Any(f => x.LeafName.Contains(f))).ToList<LEAF>();
                    return leftRet;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Gathers the leaves of every logical device of the IED and applies the same LLN0 and LPHD
        /// prefix rule as checkLeaves. When no LLN0 leaf exists, it creates the default LLN0 leaves
        /// under the first logical device's name. Returns null when the IED has no leaves, or when
        /// anything throws, after logging.
        /// </summary>
        private List<LEAF> GetLeaves(IED ied)
        {
            try
            {
                List<LEAF> allLeaves = new List<LEAF>(50000);
                List<LEAF> parLeaves = new List<LEAF>();

                foreach (LogicalDevice logicalDevice in ied)
                {
                    if (logicalDevice.Leaves != null)
                        if (logicalDevice.Leaves.Count > 0)
                        {
                            allLeaves.AddRange(logicalDevice.Leaves.ToArray());
                        }
                    foreach (DataSet d in logicalDevice.Datasets)
                    {
                        parLeaves.AddRange(d.Leaves.ToArray());
                    }
                }
                if (allLeaves.Count > 0)
                {
                    string[] ldnodes = allLeaves.Select(x => (x.LeafName.Contains("$") ? x.LeafName.Substring(0, x.LeafName.IndexOf("$")) : x.LeafName)).ToArray();
                    if (ldnodes.Count(x => (x.Contains("LLN0"))) == 0)
                    {
                        Array.Resize(ref ldnodes, ldnodes.Length + 1);
                        ldnodes[ldnodes.Length - 1] = "LLN0";
                        CreateDefaultLlln0Node(allLeaves, ied[0].LDName, ied.Name);
                    }
                    if (ldnodes.Count(x => (x.Contains("LPHD"))) == 0)
                    {
                        Array.Resize(ref ldnodes, ldnodes.Length + 1);
                        ldnodes[ldnodes.Length - 1] = "LPHD";
                    }
                    ldnodes = ldnodes.Distinct().ToArray();
                    List<LEAF> leftRet = allLeaves.Where(x => ldnodes.Any(f => x.LeafName.Contains(f))).ToList<LEAF>();
                    return leftRet;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Adds three leaves only when no leaf name contains LLN0: LLN0 and LLN0$ST$Mod typed
        /// RT_STR_START, then LLN0$ST$Mod$stVal typed RT_INTEGER, in that order. Each gets the
        /// given LD and IED names and an empty label. When a list is passed in, the leaves go into
        /// it, which is how checkLeaves and GetLeaves see them.
        /// </summary>
        private void CreateDefaultLlln0Node(List<LEAF> lfs, string ld, string ied)
        {
            if (lfs == null)
                lfs = new List<LEAF>();
            if (lfs.Count(x => x.LeafName.Contains("LLN0")) == 0)
            {
                LEAF l = new LEAF();
                l.LeafName = "LLN0";
                l.LDName = ld;
                l.IEDName = ied;
                l.Label = "";
                l.IEC61850_Type = "RT_STR_START";
                lfs.Add(l);

                l = new LEAF();
                l.LeafName = "LLN0$ST$Mod";
                l.LDName = ld;
                l.IEDName = ied;
                l.Label = "";
                l.IEC61850_Type = "RT_STR_START";
                lfs.Add(l);

                l = new LEAF();
                l.LeafName = "LLN0$ST$Mod$stVal";
                l.LDName = ld;
                l.IEDName = ied;
                l.Label = "";
                l.IEC61850_Type = "RT_INTEGER";
                lfs.Add(l);
            }
        }
    }
}
