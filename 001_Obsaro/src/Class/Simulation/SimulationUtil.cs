/*
 * Builds the SCL file used for GOOSE simulation from the IEDs held in the global variables.
 * GetGooseEnabledIEDs passes each IED through GetIedSimulateEnabledIED, which makes a detached
 * copy and validates the datasets that are picked for simulation. The kept copies get their leaves
 * populated, and an SCL generator is given the path of simlFile.xml. That file is then loaded as
 * XML and trimmed: InID children go, DO elements whose DOType is missing are dropped, missing DOs
 * are added, empty datasets and their control blocks are removed, and IEDs without GSEControl are
 * dropped. Version and revision are filled in before the save. The lstSimInfo and xmlDoc fields
 * carry state from the entry point to its helpers.
 */
using Obsaro.Class.SCL.SclReader;
using Obsaro.Class.SCLReader;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro.Class.Simulation
{
    public class SimulationUtil
    {
        /// <summary>
        /// Holds the simulation SCL document while GetGooseEnabledIEDs trims it. It is set to null
        /// after the save, so helpers receive it by ref instead of reading the field later.
        /// </summary>
        XmlDocument xmlDoc;
        // The substation rows picked for this run (IED, dataset and application ID); null takes
        // every dataset enabled for GOOSE simulation.
        List<PCSimInfo> lstSimInfo;

        /// <summary>
        /// Keeps nothing from the argument; GetGooseEnabledIEDs is given the globals again on every
        /// call.
        /// </summary>
        public SimulationUtil(GlobalVariables globalVars)
        {

        }

        /// <summary>
        /// Stores the selection filter before the main overload runs. The field is never reset, so
        /// a later call of the one-argument overload still uses this filter.
        /// </summary>
        public bool GetGooseEnabledIEDs(GlobalVariables globalVars, List<PCSimInfo> simInfo)
        {
            lstSimInfo = simInfo;
            return GetGooseEnabledIEDs(globalVars);
        }

        /// <summary>
        /// Returns true once the trimmed file is saved. It returns false when a picked dataset
        /// fails validation, when no IED has an enabled dataset, or when any exception is thrown;
        /// the exception is logged with its stack trace.
        /// </summary>
        public bool GetGooseEnabledIEDs(GlobalVariables globalVars)
        {
            try
            {
                List<DataSet> dsColl = new List<DataSet>(10);
                List<IED> iedCol = new List<IED>();
                IED _ied = null;
                // The folder sits under the user's Documents directory and is created when absent,
                // so the IED list below can be written there.
                string fp = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
                if (!Directory.Exists(fp))
                {
                    Directory.CreateDirectory(fp);
                }
                fp = fp + "\\IED.txt";
                // The IED list is rebuilt on each run, so an existing file is deleted first. A
                // failed delete is only logged, and the new lines are then appended after the old
                // content.
                if (File.Exists(fp))
                {
                    try
                    {
                        File.Delete(fp);
                    }
                    catch (Exception ee)
                    {
                        LogUtils.Instance.WriteToLog(ee.Message + "\t" + ee.StackTrace);
                    }
                }
                // The helper sets bisContinue to true on entry for each IED. A null result with
                // bisContinue false means a dataset failed validation, and the whole run stops at
                // once. A null result with it still true just skips an IED that has nothing to
                // simulate.
                bool bisContinue = true;
                foreach (IED ied in globalVars.IEDColl)
                {
                    _ied = GetIedSimulateEnabledIED(ied, ref bisContinue);
                    if (_ied != null)
                    {
                        iedCol.Add(_ied);
                        // Writes one tab-separated line per kept IED: a fixed path literal, then
                        // the IED name twice.
                        File.AppendAllText(fp, "\\Obmelin\\61850 TesT v3\\simlFile.xml \t" + _ied.Name + "\t" + _ied.Name + Environment.NewLine);
                    }
                    else
                    {
                        if (!bisContinue)
                        {
                            return false;
                        }
                    }
                }
                // When no IED is kept, a localized message is looked up. If the resource lookup
                // throws, the English default text is shown instead.
                if (iedCol.Count == 0)
                {
                    string sMsg = "Please Enable atleast one dataset for Goose Simulation.";
                    try
                    {
                        string sFilePath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager frmRM = new ResourceManager(sFilePath, typeof(frmParent).Assembly);
                        sMsg = frmRM.GetString("SimulationUtilString1");
                    }
                    catch
                    {
                    }
                    MessageBox.Show(sMsg, "Simulation Cancelled",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    return false;
                }

                // Leaves are populated on the detached copies, not on the IEDs in globalVars,
                // before the SCL is generated.
                PopulateLeaves.PopulateLeavesForSimulation(iedCol);

                string removedDoTypeIds = "";
                // The Edition 1 details file is the default, and the Edition 2 file replaces it
                // when version 2 is loaded. The deserialized template is stored in the static
                // Program._TemplateStadard.
                string V61850DetailsXML = Application.StartupPath + "\\61850Details EDITION 1.xml";
                if (globalVars._IsVersion2Loaded)
                {
                    V61850DetailsXML = Application.StartupPath + "\\61850Details EDITION 2.xml";
                }
                System.Xml.Serialization.XmlSerializer DataTemplateSer = new System.Xml.Serialization.XmlSerializer(typeof(Obsaro.Class.SCL.SclGenerator.DataTemplate.DataTypeTemplate));
                FileStream fs = File.OpenRead(V61850DetailsXML);
                Program._TemplateStadard = (Obsaro.Class.SCL.SclGenerator.DataTemplate.DataTypeTemplate)DataTemplateSer.
                                        Deserialize(fs);
                fs.Close();
                fs.Dispose();

                if (!Directory.Exists(GStaticVars._sSimulationFilePath))
                {
                    Directory.CreateDirectory(GStaticVars._sSimulationFilePath);
                }
                // The generator is given the kept copies and the simlFile.xml path in the
                // simulation folder. The document is loaded from that same path right after.
                Obsaro.Class.SCL.SclGenerator.SCLGenerator sclGenerator = new Obsaro.Class.SCL.SclGenerator.SCLGenerator(iedCol.ToArray(),
                        globalVars, GStaticVars._sSimulationFilePath + "\\simlFile.xml", false, false);

                xmlDoc = new XmlDocument();
                xmlDoc.Load(GStaticVars._sSimulationFilePath + "\\simlFile.xml");

                System.Xml.XmlNodeList nodeSet1;

                // local-name() tests let the XPath match whatever namespace the generated SCL
                // uses. Only the first DataTypeTemplates element is searched, and nodeSet1 is
                // reused later when DOs are removed.
                nodeSet1 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]" +
                                                        "/*[local-name()='LNodeType']");

                //In version A there is no "InID" node; remove any that got created.
                for (int p = 0; p < nodeSet1.Count; p++)
                {
                    foreach (System.Xml.XmlNode child in nodeSet1[p])
                    {
                        if (child.Name == "InID")
                        {
                            child.ParentNode.RemoveChild(child);
                        }
                    }
                }

                System.Xml.XmlNodeList nodeSet4 = null;
                // Each SCL error entry is split on " _ ", and the second part is taken as a DOType
                // id. For example, "X _ T1 _ Y" gives DOItem[1] == "T1".
                foreach (string item2 in globalVars.SCLErrorCollection)
                {
                    string[] DOItem = item2.Split(new string[] { " _ " }, StringSplitOptions.None);
                    nodeSet4 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]" +
                                                    "/*[local-name()='DOType'][@id='" + DOItem[1] + "']");
                    // Referencing DO elements are removed only when no DOType with that id exists
                    // in the written file. The removed ids are collected in removedDoTypeIds.
                    if (nodeSet4.Count == 0)
                    {
                        for (int p = 0; p < nodeSet1.Count; p++)
                        {
                            // The child list is copied with ToList first, so removing a DO during
                            // the loop does not disturb the enumeration.
                            foreach (System.Xml.XmlNode child in nodeSet1[p].ChildNodes.Cast<System.Xml.XmlNode>().ToList())
                            {
                                if (child.Name == "DO" && child.Attributes["type"].Value == DOItem[1])
                                {
                                    child.ParentNode.RemoveChild(child);
                                    // An id is appended once for each DO removed, so the same id
                                    // can appear several times in the collected text.
                                    removedDoTypeIds = removedDoTypeIds + DOItem[1] + "\n";
                                }
                            }
                        }
                    }
                }

                string removedControlBlocks = "";
                System.Xml.XmlNodeList xnLstTemp = null;
                System.Xml.XmlNodeList nodeSetDS;
                System.Xml.XmlNodeList nodeSetReport;
                System.Xml.XmlNodeList nodeSetGoose;
                xnLstTemp = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']");
                // Works on every IED element of the generated file, not only on the kept copies.
                // DOs are filled first, then empty datasets and their control blocks are removed.
                for (int iedi = 0; iedi < xnLstTemp.Count; iedi++)
                {
                    System.Xml.XmlNodeList nodeSetDODataSetDOs = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + xnLstTemp[iedi].Attributes["name"].Value + "']" +
                                        "/*[local-name()='AccessPoint']/*[local-name()='Server'][1]/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='DataSet']");
                    for (int dsi = 0; dsi < nodeSetDODataSetDOs.Count; dsi++)
                    {
                        // Walks the dataset children from the last to the first and acts only on
                        // FCDA elements.
                        for (int fci = (nodeSetDODataSetDOs[dsi].ChildNodes.Count - 1); fci >= 0; fci--)
                            if (nodeSetDODataSetDOs[dsi].ChildNodes[fci].Name == "FCDA")
                            {
                                // The FCDA's doName is looked up as a DO name inside the
                                // LNodeTypes that share the FCDA's lnClass. When none matches,
                                // FillMissingDOs adds one to those LNodeTypes.
                                string tempCDC = nodeSetDODataSetDOs[dsi].ChildNodes[fci].Attributes["doName"].Value;
                                nodeSetDS = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]" + 
                                                        "/*[local-name()='LNodeType']" + 
                                        "[@lnClass='" + nodeSetDODataSetDOs[dsi].ChildNodes[fci].Attributes["lnClass"].Value + "']" + 
                                        "/*[local-name()='DO'][@name='" + tempCDC + "']");
                                if (nodeSetDS.Count == 0)
                                {
                                    FillMissingDOs(nodeSetDODataSetDOs[dsi].ChildNodes[fci].Attributes["lnClass"].Value, tempCDC, ref xmlDoc);
                                }
                            }
                    }
                    List<string> dsCol = new List<string>();
                    try
                    {
                        nodeSetDS = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + xnLstTemp[iedi].Attributes["name"].Value + "']" +
                                        "/*[local-name()='AccessPoint']/*[local-name()='Server'][1]" +
                                        "/*[local-name()='LDevice']/*[local-name()='LN0']/*[local-name()='DataSet']");
                        // A dataset with no child nodes at all is removed from its LN0, and its
                        // name is kept in dsCol so that the control blocks pointing at it can be
                        // found next.
                        for (int p = 0; p < nodeSetDS.Count; p++)
                        {
                            if (nodeSetDS[p].ChildNodes.Count == 0)
                            {
                                dsCol.Add(nodeSetDS[p].Attributes["name"].Value);
                                nodeSetDS[p].ParentNode.RemoveChild(nodeSetDS[p]);
                            }
                        }
                        foreach (string removedDataSetName in dsCol)
                        {
                            nodeSetGoose = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + xnLstTemp[iedi].Attributes["name"].Value + "']" +
                                            "/*[local-name()='AccessPoint']/*[local-name()='Server'][1]" +
                                            "/*[local-name()='LDevice']/*[local-name()='LN0']" +
                                            "/*[local-name()='GSEControl']");
                            // Each GSEControl whose datSet equals a removed dataset name is
                            // removed, and a line naming the block, the dataset and the IED is
                            // added to removedControlBlocks.
                            for (int p = 0; p < nodeSetGoose.Count; p++)
                            {
                                if (nodeSetGoose[p].Attributes["datSet"].Value == removedDataSetName)
                                {
                                    removedControlBlocks = removedControlBlocks + "\nRemoved Goose Control block '" + nodeSetGoose[p].Attributes["name"].Value + 
                                                        "' with dataset name '" + removedDataSetName + 
                                                        "' from IED '" + xnLstTemp[iedi].Attributes["name"].Value + "' \n";
                                    nodeSetGoose[p].ParentNode.RemoveChild(nodeSetGoose[p]);                                    
                                }
                            }
                            nodeSetReport = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + xnLstTemp[iedi].Attributes["name"].Value + "']" +
                                            "/*[local-name()='AccessPoint']/*[local-name()='Server'][1]" +
                                            "/*[local-name()='LDevice']/*[local-name()='LN0']" +
                                            "/*[local-name()='ReportControl']");
                            // ReportControl blocks are handled the same way as the GOOSE blocks
                            // above, with their own message text.
                            for (int p = 0; p < nodeSetReport.Count; p++)
                            {
                                if (nodeSetReport[p].Attributes["datSet"].Value == removedDataSetName)
                                {
                                    removedControlBlocks = removedControlBlocks + "\nRemoved Report Control block '" + nodeSetReport[p].Attributes["name"].Value +
                                                        "' with dataset name '" + removedDataSetName +
                                                        "' from IED '" + xnLstTemp[iedi].Attributes["name"].Value + "' \n";
                                    nodeSetReport[p].ParentNode.RemoveChild(nodeSetReport[p]);
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }

                // Walks the kept IED copies from the end. Each index runs in its own try, so a
                // failed lookup skips only that index.
                for (int iedi = iedCol.Count; iedi >= 0; iedi--)
                {
                    try
                    {
                        //remove IEDs which have no GOOSE control blocks.
                        xnLstTemp = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']" +
                                            "[@name='" + iedCol[iedi].Name + "']/*[local-name()='AccessPoint'][@name='" + iedCol[iedi].AccessPointName + "']");

                        nodeSetGoose = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']" +
                                        "[@name='" + iedCol[iedi].Name + "']" +
                                        "/*[local-name()='AccessPoint'][@name='" + iedCol[iedi].AccessPointName + "']" +
                                        "/*[local-name()='Server'][1]/*[local-name()='LDevice']" +
                                        "/*[local-name()='LN0']/*[local-name()='GSEControl']");

                        if (nodeSetGoose.Count == 0)
                        {
                            // The AccessPoint's parent is the IED element and its grandparent is
                            // the SCL root. The root therefore removes the whole IED when its
                            // access point has no GSEControl under LN0.
                            xnLstTemp[0].ParentNode.ParentNode.RemoveChild(xnLstTemp[0].ParentNode);
                        }
                    }
                    catch
                    {

                    }
                }

                // The version and revision attributes are added only when the generated root lacks
                // them.
                fillRevision_Version(ref xmlDoc, globalVars);

                // Saves over the generated file and drops the document. The error collection is
                // then cleared so the same entries are not applied on the next run.
                xmlDoc.Save(GStaticVars._sSimulationFilePath + "\\simlFile.xml");
                xmlDoc = null;
                globalVars.SCLErrorCollection.Clear();
                // The log under LocalApplicationData is written only when DO references were
                // removed. Its text is the collected control-block messages, and it overwrites any
                // earlier log.
                if (removedDoTypeIds != "")
                {
                    StreamWriter stw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt");
                    stw.Write(removedControlBlocks);
                    stw.Close();
                    removedDoTypeIds = string.Empty;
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
        /// Adds version and revision to the SCL root only when each is absent: 2007 and B when
        /// version 2 is loaded, otherwise 2003 and A. Values already present are left unchanged.
        /// </summary>
        private void fillRevision_Version(ref System.Xml.XmlDocument xmlDoc, GlobalVariables _globalVar)
        {
            System.Xml.XmlNodeList NodeSet2 = xmlDoc.SelectNodes("/*[local-name()='SCL']");

            if (NodeSet2[0].Attributes["version"] == null)
            {
                string Version;
                if (_globalVar._IsVersion2Loaded)
                {
                    Version = "2007";
                }
                else
                {
                    Version = "2003";
                }

                System.Xml.XmlAttribute xa1 = xmlDoc.CreateAttribute("version");
                xa1.Value = Version;
                NodeSet2[0].Attributes.Append(xa1);
            }

            if (NodeSet2[0].Attributes["revision"] == null)
            {
                string revision;
                if (_globalVar._IsVersion2Loaded)
                {
                    revision = "B";
                }
                else
                {
                    revision = "A";
                }


                System.Xml.XmlAttribute xa2 = xmlDoc.CreateAttribute("revision");
                xa2.Value = revision;
                NodeSet2[0].Attributes.Append(xa2);
            }
        }

        /// <summary>
        /// Takes the first DOType whose cdc attribute equals doName and uses its id as the type of
        /// the new DO. It appends a DO with that name and type to every LNodeType whose lnClass
        /// equals the LNodeType argument, and saves the file after each append. When no DOType has
        /// that cdc, nothing is added.
        /// </summary>
        private void FillMissingDOs(string LNodeType, string doName, ref System.Xml.XmlDocument xmlDoc)
        {
            string sID_DO = "";
            System.Xml.XmlNodeList nodeSet3 = xmlDoc.SelectNodes("/*[local-name()='SCL']" +
                                        "/*[local-name()='DataTypeTemplates']" +
                        "/*[local-name()='DOType'][@cdc='" + doName + "']");
            if (nodeSet3.Count > 0)
            {
                sID_DO = nodeSet3[0].Attributes["id"].Value;

                System.Xml.XmlNodeList nodeSet2 = xmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]" +
                                        "/*[local-name()='LNodeType']" +
                        "[@lnClass='" + LNodeType + "']");
                for (int p = 0; p < nodeSet2.Count; p++)
                {
                    // The element is created in the root element's namespace, so it matches the
                    // other SCL elements and the local-name() queries still find it.
                    System.Xml.XmlNode xn2 = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "DO", xmlDoc.DocumentElement.NamespaceURI);
                    System.Xml.XmlAttribute xa = xmlDoc.CreateAttribute("name");
                    xa.Value = doName;
                    xn2.Attributes.Append(xa);
                    xa = xmlDoc.CreateAttribute("type");
                    xa.Value = sID_DO;
                    xn2.Attributes.Append(xa);
                    nodeSet2[p].AppendChild(xn2);
                    xmlDoc.Save(GStaticVars._sSimulationFilePath + "\\simlFile.xml");
                }
            }            
        }


        /// <summary>
        /// Builds a detached copy of the IED with every logical device. Each copy holds cloned
        /// leaves, cloned datasets and only those GOOSE control blocks whose dataset is enabled for
        /// simulation. Null is returned when the IED has no logical device or no dataset enabled
        /// for simulation.
        /// </summary>
        private IED GetIedSimulateEnabledIED(IED ied, ref bool bisContinue)
        {
            bisContinue = true;
            IEnumerable<DataSet> datasets = null;
            // The copy starts with no logical devices and keeps the name, MAC address, IP address
            // and access point of the source IED.
            IED tempIED = new IED(ied.Name, ied.MACAddress, ied.IPAddress) { AccessPointName = ied.AccessPointName };
            LogicalDevice tempLD = null;
            bool hasEnabledDs = false;
            foreach (LogicalDevice ld in ied)
            {
                // Datasets are taken as an array, so the counts and the loop below all see the
                // same snapshot.
                datasets = ld.Datasets.ToArray();

                tempLD = new LogicalDevice(ied.Name, ld.LDName, datasets.Count(),
                                                    0, 0, 0, datasets.Count(), ld.ServerName,
                                                    ld.ServerIndex, ld.DomainIndex, false);
                // Leaves are cloned into a new list, so default leaves added later by checkLeaves
                // go into the copy's list and not into the source device's list.
                tempLD.Leaves = ld.Leaves.Select(f => (LEAF)f.Clone()).ToList();
                if (datasets.Count() > 0)
                {
                    tempLD.Datasets = datasets.Select(f => (DataSet)f.Clone()).ToList();
                    tempLD.GOCBs = new List<GOCBINFO>();
                    IEnumerable<GOCBINFO> templist = null;
                    foreach (var ds in datasets)
                    {
                        // Any enabled dataset sets hasEnabledDs, even one the filter does not
                        // pick. Such an IED is still returned, only without GOOSE control blocks
                        // for that dataset.
                        if (ds.EnableGooseSim)
                            hasEnabledDs = true;
                        // With a filter, a dataset is picked only when a row matches its IED name,
                        // dataset name and application ID together. For example, a row with appID
                        // 2 does not pick a dataset with ApplicationID 3 even when both names
                        // match.
                        if (ds.EnableGooseSim && (lstSimInfo == null || lstSimInfo.Any(x => x.iedName == ied.Name
                            && x.datSetName == ds.DataSetName && x.appID == ds.ApplicationID)))
                        {
                            // One invalid picked dataset ends the whole copy: bisContinue tells
                            // the caller to stop the run instead of skipping this IED.
                            if(!ValidateDataset(ds))
                            {
                                bisContinue = false;
                                return null;
                            }

                            // Finds the source GOOSE blocks that reference this dataset and have
                            // no copy yet with the same GOCBRef. Only the first match is cloned,
                            // so two blocks A and B on one dataset give a copy of A alone.
                            templist = ld.GOCBs.Where(
                                (x) => x.DataSet == ds.DataSetRef
                                && tempLD.GOCBs.Where((y) => y.GOCBRef == x.GOCBRef).Count() == 0
                                );
                            if (templist.Count() > 0)
                            {
                                tempLD.GOCBs.Add((GOCBINFO)templist.ElementAt(0).Clone());
                            }
                        }
                    }
                }

                //Check for default LNs, if missing, add.
                var nodes = tempLD.Leaves.Select(x => (x.LeafName.Contains("$"))
                                                ? x.LeafName.Substring(0, x.LeafName.IndexOf("$")) : x.LeafName).ToArray();
                // Default nodes are checked by substring. When no LLN0 or no LPHD prefix is found,
                // the leaves are rebuilt by checkLeaves.
                if (nodes.Count(x => x.Contains("LLN0")) == 0 || nodes.Count(x => x.Contains("LPHD")) == 0)
                {
                    tempLD.Leaves = checkLeaves(tempIED, tempLD);
                }

                // Every logical device is added to the copy, even one with no datasets.
                tempIED.Add(tempLD);
            }
            // The copy is returned only when it has at least one logical device and at least one
            // enabled dataset was seen.
            if (tempIED.Count > 0 && hasEnabledDs)
                return tempIED;
            else
                return null;
        }

        /// <summary>
        /// Shows an error box and returns false when the dataset has neither DAs nor DOs. It does
        /// the same when any DA item has a type that differs from its origin type without being
        /// added manually, or has the UnRecognized type. An exception gives false with no message.
        /// </summary>
        private bool ValidateDataset(DataSet d)
        {
            try
            {
                // English defaults are used when the localized resources cannot be read, because
                // the inner catch keeps them.
                string sAlert1_str = "does not have any Data item.";
                string sAlert2_str = "Please add data items to simulate GOOSE.";
                string sAlert3_str = "Could not continue simulation.";
                string sAlert4_str = "Data type of one or more Data item in Dataset '" + d.DataSetRef + "' has been changed or Dataset contain unrecognized items";
                try
                {
                    string sFilePath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager frmRM = new ResourceManager(sFilePath, typeof(frmParent).Assembly);
                    sAlert1_str = frmRM.GetString("SimulationUtilString2");
                    sAlert2_str = frmRM.GetString("SimulationUtilString3");
                    sAlert3_str = frmRM.GetString("SimulationUtilString4");
                    sAlert4_str = frmRM.GetString("SimulationUtilString5");
                }
                catch
                {
                }
                if (d.DAs.Count == 0 && d.DOs.Count == 0)
                {
                    MessageBox.Show("Dataset '" + d.DataSetRef + "' " + sAlert1_str + "\n" + sAlert2_str, "Simulation Cancelled",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (d.GetAllDaItems().Count(x => (x.OriginDataType != x.DataType && !x.IsAddedManually)
                                                || x.DataType == DA.DataTypes.UnRecognized) > 0)
                {
                    MessageBox.Show(sAlert3_str + "\n" + sAlert4_str, "Simulation Cancelled",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the device has no leaf list. For an empty list, a new list is attached
        /// to the device and the default LLN0 leaves are added. Otherwise the LLN0 leaves are added
        /// to the device's own list only when no leaf name contains LLN0. Each branch then returns
        /// the leaves whose names contain one of the collected prefixes.
        /// </summary>
        private List<LEAF> checkLeaves(IED ied, LogicalDevice ld)
        {
            if (ld.Leaves != null)
            {
                if (ld.Leaves.Count > 0)
                {
                    var ldnodes = ld.Leaves.Select(x => (x.LeafName.Contains("$"))
                                                ? x.LeafName.Substring(0, x.LeafName.IndexOf("$")) : x.LeafName).ToArray();
                    if (ldnodes.Count(x => x.Contains("LLN0")) == 0)
                    {
                        // LLN0 is added to the prefix list, so the default leaves created next
                        // pass the filter below.
                        Array.Resize(ref ldnodes, ldnodes.Length + 1);
                        ldnodes[ldnodes.Length - 1] = "LLN0";

                        CreateDefaultLlln0Node(ld.Leaves,ld.LDName,ied.Name);
                    }
                    // LPHD is added only as a prefix; no LPHD leaf is created here.
                    if (ldnodes.Count(x => x.Contains("LPHD")) == 0)
                    {
                        Array.Resize(ref ldnodes, ldnodes.Length + 1);
                        ldnodes[ldnodes.Length - 1] = "LPHD";
                    }

                    ldnodes = ldnodes.Distinct().ToArray();

                    // Keeps a leaf when its name contains any prefix. With the prefixes {"LLN0",
                    // "XCBR1"}, "XCBR1$ST$Pos" is kept because it contains "XCBR1".
                    return ld.Leaves.Where(x => ldnodes.Any(f => x.LeafName.Contains(f))).ToList();
                }
                else
                {
                    // The new list is attached to the device before the defaults are added, so the
                    // device and the returned filter both see the three LLN0 leaves.
                    ld.Leaves = new List<LEAF>();
                    CreateDefaultLlln0Node(ld.Leaves,ld.LDName,ied.Name);

                    var ldnodes = ld.Leaves.Select(x => (x.LeafName.Contains("$"))
                                                ? x.LeafName.Substring(0, x.LeafName.IndexOf("$")) : x.LeafName).ToArray();
                    Array.Resize(ref ldnodes, ldnodes.Length + 1);
                    ldnodes[ldnodes.Length - 1] = "LPHD";

                    return ld.Leaves.Where(x => ldnodes.Any(f => x.LeafName.Contains(f))).ToList();

                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gathers the leaves of every logical device of the IED and adds the default LLN0 leaves
        /// when none exist, naming the first device. Returns null when there are no leaves at all,
        /// or on any exception, which is logged.
        /// </summary>
        private List<LEAF> GetLeaves(IED ied)
        {
            try
            {
                List<LEAF> lfsLeaves = new List<LEAF>(50000);
                List<LEAF> ldLeaves = new List<LEAF>();

                foreach (var ld in ied)
                {
                    if (ld.Leaves != null && ld.Leaves.Count > 0)
                    {
                        lfsLeaves.AddRange(ld.Leaves.ToArray());
                    }
                    foreach (var dataset in ld.Datasets)
                    {
                        ldLeaves.AddRange(dataset.Leaves.ToArray());
                    }
                }

                // This applies the same prefix filter as checkLeaves, but to the combined leaves
                // of all devices.
                if (lfsLeaves.Count > 0)
                {
                    var ldnodes = lfsLeaves.Select(x => (x.LeafName.Contains("$"))
                                                    ? x.LeafName.Substring(0, x.LeafName.IndexOf("$")) : x.LeafName).ToArray();
                    if (ldnodes.Count(x => x.Contains("LLN0")) == 0)
                    {
                        Array.Resize(ref ldnodes, ldnodes.Length + 1);
                        ldnodes[ldnodes.Length - 1] = "LLN0";

                        CreateDefaultLlln0Node(lfsLeaves,ied[0].LDName,ied.Name);
                    }
                    if (ldnodes.Count(x => x.Contains("LPHD")) == 0)
                    {
                        Array.Resize(ref ldnodes, ldnodes.Length + 1);
                        ldnodes[ldnodes.Length - 1] = "LPHD";
                    }

                    ldnodes = ldnodes.Distinct().ToArray();

                    return lfsLeaves.Where(x => ldnodes.Any(f => x.LeafName.Contains(f))).ToList();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Appends three leaves for the given device and IED names: the LLN0 node, its Mod node and
        /// the Mod stVal attribute. This happens only when no leaf name already contains LLN0, so
        /// repeat calls add nothing.
        /// </summary>
        private void CreateDefaultLlln0Node(List<LEAF> lfs, string ld, string ied)
        {
            if (lfs == null)
            {
                lfs = new List<LEAF>();
            }
            if (lfs.Count(x => x.LeafName.Contains("LLN0")) == 0)
            {
                LEAF leaf = new LEAF(); 
                leaf.LeafName = "LLN0";
                leaf.LDName = ld;
                leaf.IEDName = ied;
                leaf.Label = "";
                // The two node leaves are typed RT_STR_START, while the stVal leaf below is typed
                // RT_INTEGER.
                leaf.IEC61850_Type = "RT_STR_START";
                lfs.Add(leaf);

                leaf = new LEAF(); 
                leaf.LeafName = "LLN0$ST$Mod";
                leaf.LDName = ld;
                leaf.IEDName = ied;
                leaf.Label = "";
                leaf.IEC61850_Type = "RT_STR_START";
                lfs.Add(leaf);

                leaf = new LEAF(); 
                leaf.LeafName = "LLN0$ST$Mod$stVal";
                leaf.LDName = ld;
                leaf.IEDName = ied;
                leaf.Label = "";
                leaf.IEC61850_Type = "RT_INTEGER";
                lfs.Add(leaf);
            }
        }
    }
}
