/*
 * Prepares the inputs for a PC GOOSE simulation and handles the substation grid's events within
 * the frmSubstation form. A selected SCL file is copied under the user's documents folder and
 * trimmed to the chosen GOOSE control blocks, IEDs and access points; the grid's rows are written
 * out as a gsemap.cfg description; and MinTime and MaxTime from the rows are written back into
 * each selected file. The grid syncGrdDataset is the shared state: a row's column-0 Tag holds its
 * DataSet object, and the simulation column's Tag holds a file path. The event handlers keep the
 * selected row, the dataset tree view and the global dataset, delete and IED collections in step
 * with that grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace Obsaro
{
    public partial class frmSubstation : System.Windows.Forms.Form
    {
        #region Private Functions

        /// <summary>
        /// Returns the path of the trimmed copy, or an empty string when the list is empty, when
        /// the first entry's file is missing, or when an exception is logged before the path is
        /// set. Only innerLst[0].filePath is read as the source; every entry contributes its
        /// control block name, dataset, application ID, confRev and IED name as keep criteria. The
        /// copy keeps the source file's name, so two sources with the same name share one output
        /// path.
        /// </summary>
        private string createFileForSim(List<PCSimInfo> innerLst)
        {
            string retVal = string.Empty;
            try
            {
                // An empty list skips all work and returns the empty string set above.
                if (innerLst.Count > 0)
                {
                    // The SimFiles folder is created first; CreateDirectory also builds any
                    // missing parent folders such as GOOSESimulation.
                    if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles"))
                        System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles");

                    // Checked before the copy so that a missing source returns an empty path
                    // instead of raising from File.Copy.
                    if (!File.Exists(innerLst[0].filePath))
                        return string.Empty;

                    retVal = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath);
                    // File.Copy overwrites any existing file of the same name, so each run starts
                    // from a fresh copy of the selected file.
                    File.Copy(innerLst[0].filePath, Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath), true);

                    // The document loaded is the fresh copy, so every later edit changes only the
                    // copy and the source file is left untouched.
                    XmlDocument sclDoc = new XmlDocument();
                    sclDoc.Load(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath));
                    // local-name() matches SubNetwork regardless of namespace prefix, but the
                    // loops below compare Name, which includes any prefix, so prefixed
                    // ConnectedAP, GOOSE or time elements are skipped.
                    XmlNodeList comms = sclDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']");

                    #region Formatting MinTime and MaxTime for float number

                    // Walks SubNetwork, then ConnectedAP, then GSE and its children; a zero
                    // MinTime becomes "10" and a zero MaxTime becomes "5000". For example a GSE
                    // with MinTime "0" and MaxTime "2000" leaves with MinTime "10" and MaxTime
                    // "2000". Only the exact text "0" is replaced, so "0.0" or " 0" stays as it
                    // is.
                    for (int i = 0; i < comms.Count; i++)
                    {
                        XmlNodeList connAPs = comms[i].ChildNodes;
                        for (int j = 0; j < connAPs.Count; j++)
                        {
                            if (connAPs[j].Name != "ConnectedAP")
                                continue;

                            XmlNodeList gses = connAPs[j].ChildNodes;
                            for (int k = 0; k < gses.Count; k++)
                            {
                                if (gses[k].Name != "GSE")
                                    continue;

                                XmlNodeList minMaxTime = gses[k].ChildNodes;
                                for (int l = 0; l < minMaxTime.Count; l++)
                                {
                                    if (minMaxTime[l].Name == "MinTime" && minMaxTime[l].InnerText == "0")
                                    {
                                        minMaxTime[l].InnerText = "10";
                                    }
                                    else if (minMaxTime[l].Name == "MaxTime" && minMaxTime[l].InnerText == "0")
                                    {
                                        minMaxTime[l].InnerText = "5000";
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region Removing unwanted GOOSE references
                    // GetElementsByTagName returns a live list that shrinks as nodes are removed,
                    // which is why this loop and the following ones walk backwards: removing item
                    // i leaves the indices below i unchanged.
                    XmlNodeList gooseList = sclDoc.GetElementsByTagName("GSEControl");
                    for (int i = gooseList.Count - 1; i >= 0; i--)
                    {
                        XmlNode node = gooseList[i];
                        bool canRemove = false;
                        foreach (PCSimInfo inner in innerLst)
                        {
                            try
                            {
                                // A control block is kept when its name is contained in the
                                // entry's CBName (a substring test, not equality) and its datSet
                                // and appID equal the entry's exactly. A missing attribute throws
                                // inside this try, so that entry simply does not match.
                                if (inner.CBName.Contains(node.Attributes["name"].Value) && inner.datSetName.Equals(node.Attributes["datSet"].Value) && inner.appID.Equals(node.Attributes["appID"].Value))
                                {
                                    //always use confRev from CID/ICD

                                    try
                                    {
                                        // For a kept block, confRev is set to the entry's value
                                        // whenever the trimmed texts differ; a block without a
                                        // confRev attribute is still kept because that exception
                                        // is swallowed here.
                                        if (node.Attributes["confRev"].Value.Trim() != inner.confRev.Trim())
                                        {
                                            node.Attributes["confRev"].Value = inner.confRev;
                                        }
                                    }
                                    catch { }

                                    // canRemove set to true marks the block to keep; the first
                                    // matching entry ends the search.
                                    canRemove = true;
                                    break;
                                }
                            }
                            catch { }
                        }
                        // Blocks matched by no entry are removed from their parent, so the copy
                        // keeps only the selected control blocks.
                        if (!canRemove)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }

                    #endregion

                    #region Removing unwanted IED references

                    // IED elements are kept only when their name equals some entry's iedName; the
                    // comparison is case-sensitive.
                    XmlNodeList iedList = sclDoc.GetElementsByTagName("IED");
                    List<int> removeIndexForIED = new List<int>();

                    for (int i = iedList.Count - 1; i >= 0; i--)
                    {
                        XmlNode node = iedList[i];
                        bool canRemove = false;
                        foreach (PCSimInfo inner in innerLst)
                        {
                            // An IED element without a name attribute throws here; that exception
                            // is not caught inside the loop and reaches the outer handler, which
                            // logs it and ends the trimming.
                            if (inner.iedName.Equals(node.Attributes["name"].Value))
                            {
                                canRemove = true;
                                break;
                            }
                        }
                        if (!canRemove)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }


                    // ConnectedAP elements are pruned by the same rule, matched on their iedName
                    // attribute, so the Communication section keeps access points only for the
                    // kept IEDs.
                    iedList = sclDoc.GetElementsByTagName("ConnectedAP");
                    removeIndexForIED = new List<int>();

                    for (int i = iedList.Count - 1; i >= 0; i--)
                    {
                        XmlNode node = iedList[i];
                        bool canRemove = false;
                        foreach (PCSimInfo inner in innerLst)
                        {
                            if (inner.iedName.Equals(node.Attributes["iedName"].Value))
                            {
                                canRemove = true;
                                break;
                            }
                        }
                        if (!canRemove)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }

                    #endregion

                    #region Removing empty network

                    // A SubNetwork left with no child nodes after the pruning is removed; one that
                    // still holds any child, such as another element or a comment, stays. With
                    // PreserveWhitespace at its default of false, indentation does not count as a
                    // child.
                    iedList = sclDoc.GetElementsByTagName("SubNetwork");
                    for (int i = iedList.Count - 1; i >= 0; i--)
                    {
                        XmlNode node = iedList[i];
                        if (node.ChildNodes.Count == 0)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }
                    #endregion

                    // The root's version and revision attributes are forced to "2007" and "B", and
                    // added when absent. If no SCL element is found, scl[0] is null and the
                    // resulting exception is swallowed, so the file is still saved without these
                    // attributes.
                    XmlNodeList scl = sclDoc.GetElementsByTagName("SCL");
                    try
                    {
                        if (scl[0].Attributes["version"] != null)
                            scl[0].Attributes["version"].Value = "2007";
                        else
                        {
                            XmlAttribute version = sclDoc.CreateAttribute("version");
                            version.Value = "2007";
                            scl[0].Attributes.SetNamedItem(version);
                        }

                        if (scl[0].Attributes["revision"] != null)
                            scl[0].Attributes["revision"].Value = "B";
                        else
                        {
                            XmlAttribute revision = sclDoc.CreateAttribute("revision");
                            revision.Value = "B";
                            scl[0].Attributes.SetNamedItem(revision);
                        }
                    }
                    catch { }

                    // Saving over the copy writes all edits at once; the path is returned only
                    // after this save succeeds.
                    sclDoc.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath));

                    retVal = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

            return retVal;
        }

        /// <summary>
        /// Writes gsemap.cfg with one IED element per run of consecutive rows sharing an IED name,
        /// one LDevice per run of rows sharing a device name within it, and one Private element of
        /// type GoosePub per row. Rows are read in grid order, so rows of one IED split by another
        /// IED's rows produce two IED elements with the same name. Rows whose column-0 Tag is not a
        /// DataSet are skipped.
        /// </summary>
        private void fillSimulateXMLFile()
        {
            try
            {
                if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation"))
                    System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation");

                // The file is written with ASCII encoding and replaces any existing gsemap.cfg in
                // the GOOSESimulation folder.
                XmlTextWriter xmlConfigFile = new XmlTextWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\gsemap.cfg", System.Text.Encoding.ASCII);
                xmlConfigFile.Formatting = Formatting.Indented;
                xmlConfigFile.WriteStartDocument();
                xmlConfigFile.WriteStartElement("SCL");

                // IEDName and LDivceName hold the currently open IED and LDevice; empty means none
                // is open yet.
                string IEDName = "";
                string LDivceName = "";
                string needsCommissioning = "FALSE";
                string useNDSinSimulatiion = "FALSE";

                // Example: rows (A, LD1), (A, LD1), (A, LD2), (B, LD1) give IED A with LDevice LD1
                // holding two Private elements and LDevice LD2 holding one, then IED B with
                // LDevice LD1. At the third row only the LDevice closes; at the fourth both the
                // LDevice and the IED close before B opens.
                for (int rowCount = 1; rowCount <= syncGrdDataset.RowCount; rowCount++)
                {
                    DataSet tmpDataset = syncGrdDataset[rowCount, 0].Tag as DataSet;
                    if (tmpDataset != null)
                    {
                        // Closes the open LDevice and IED when the IED changes, then clears the
                        // device name so the new IED always opens a new LDevice. Nothing is
                        // closed before the first IED has been opened.
                        if (IEDName != tmpDataset.IEDName && IEDName != "")
                        {
                            xmlConfigFile.WriteEndElement();
                            xmlConfigFile.WriteEndElement();

                            LDivceName = "";
                        }
                        else if (LDivceName != tmpDataset.LDName && IEDName != "")
                        {
                            xmlConfigFile.WriteEndElement();
                        }

                        if (IEDName != tmpDataset.IEDName)
                        {
                            xmlConfigFile.WriteStartElement("IED");
                            xmlConfigFile.WriteAttributeString("name", tmpDataset.IEDName);
                            IEDName = tmpDataset.IEDName;
                        }
                        // After an IED change LDivceName is empty, so a new LDevice opens even
                        // when the new IED uses the same device name as the previous one.
                        if (LDivceName != tmpDataset.LDName)
                        {
                            xmlConfigFile.WriteStartElement("LDevice");
                            xmlConfigFile.WriteAttributeString("name", tmpDataset.LDName);
                            LDivceName = tmpDataset.LDName;
                        }
                        xmlConfigFile.WriteStartElement("Private");
                        xmlConfigFile.WriteAttributeString("type", "GoosePub");

                        // The two flags are set fresh for every row, so a row never inherits the
                        // previous row's values.
                        if (tmpDataset.NeedCommissioning)
                        {
                            needsCommissioning = "TRUE";
                        }
                        else
                        {
                            needsCommissioning = "FALSE";
                        }

                        if (tmpDataset.TestMode)
                        {
                            useNDSinSimulatiion = "TRUE";
                        }
                        else
                        {
                            useNDSinSimulatiion = "FALSE";
                        }
                        // The Private text is the control block reference followed by
                        // pipe-separated fields; ndsCom and TestMode carry TRUE or FALSE with no
                        // equals sign. For example a reference R with commissioning needed, test
                        // mode off, multiplier 2, MaxTime 5000 and MinTime 10 gives
                        // "R|ndsComTRUE|TestModeFALSE|Multiplier=2|MaxTime=5000|MinTime=10".
                        xmlConfigFile.WriteString(tmpDataset.ControlBlockRef + "|ndsCom" + needsCommissioning + "|TestMode" + useNDSinSimulatiion + "|Multiplier=" + tmpDataset.Multipler + "|MaxTime=" + tmpDataset.MaxTime + "|MinTime=" + tmpDataset.MinTime);

                        xmlConfigFile.WriteEndElement();
                    }
                }

                // These close the last open LDevice and IED; WriteEndDocument then closes the SCL
                // root.
                xmlConfigFile.WriteEndElement();
                xmlConfigFile.WriteEndElement();

                xmlConfigFile.WriteEndDocument();
                xmlConfigFile.Flush();
                xmlConfigFile.Close();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// For each row whose simulation box reads "1" and whose simulation cell Tag holds a file
        /// path, writes the row's MinTime and MaxTime into that file's matching GOOSE element.
        /// </summary>
        private void setMaxMinTime()
        {
            #region fill values only for selected files

            // Any exception, such as a null cell value or an unreadable file, ends the loop for
            // all remaining rows and is swallowed without logging.
            try
            {
                for (int rowCount = 1; rowCount <= syncGrdDataset.RowCount; rowCount++)
                {
                    DataSet tmpDataset = syncGrdDataset[rowCount, 0].Tag as DataSet;

                    // A row passes only with a DataSet Tag, simulation cell value "1" and a
                    // non-null simulation Tag; that Tag's text is the file loaded and saved.
                    if (tmpDataset != null && syncGrdDataset[rowCount, macroEnable_PC_Simulation].CellValue.ToString() == "1" && syncGrdDataset[rowCount, macroEnable_PC_Simulation].Tag != null)
                    {
                        string cbRef = "";
                        // The prefix removed from the control block reference is the IED name plus
                        // the device name plus "/LLN0$GO$" for type GOOSE, and "/LLN0$RG$" for any
                        // other type.
                        if (syncGrdDataset[rowCount, macroGOOSE_Type].CellValue.ToString().Trim() == "GOOSE")
                        {
                            cbRef = syncGrdDataset[rowCount, macro_IED_Name].CellValue.ToString().Trim() + syncGrdDataset[rowCount, macroLD_Name].CellValue.ToString().Trim() + "/LLN0$GO$";
                        }
                        else
                        {
                            cbRef = syncGrdDataset[rowCount, macro_IED_Name].CellValue.ToString().Trim() + syncGrdDataset[rowCount, macroLD_Name].CellValue.ToString().Trim() + "/LLN0$RG$";
                        }

                        // Stripping the prefix leaves the control block name. For example IED
                        // "P1", device "CFG" and reference "P1CFG/LLN0$GO$GC1" give "GC1". A
                        // reference that does not contain the prefix stays whole and is compared
                        // as it is.
                        string gooseName = syncGrdDataset[rowCount, macroGOOSE_Ctrl_block_ref].CellValue.ToString().Trim().Replace(cbRef, "");

                        XmlDocument sclDoc = new XmlDocument();
                        sclDoc.Load(syncGrdDataset[rowCount, macroEnable_PC_Simulation].Tag.ToString());
                        XmlNodeList comms = sclDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']");
                        for (int i = 0; i < comms.Count; i++)
                        {
                            // The XPath positional index is one-based, hence i + 1 to pick the
                            // current SubNetwork. The path then narrows to the ConnectedAP for the
                            // row's IED and the GSE for its device and control block name.
                            string path = "/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork'][" + (i + 1) + "]";
                            path += "/*[local-name()='ConnectedAP'][@iedName='" + syncGrdDataset[rowCount, macro_IED_Name].CellValue.ToString().Trim() + "']";
                            path += "/*[local-name()='GSE'][@ldInst='" + syncGrdDataset[rowCount, macroLD_Name].CellValue.ToString().Trim() + "'][@cbName='" + gooseName + "']";

                            // Only the first matching MinTime is updated; a matching GSE element
                            // with none gets a new one appended.
                            XmlNodeList minTime = sclDoc.SelectNodes(path + "/*[local-name()='MinTime']");
                            if (minTime.Count > 0)
                            {
                                minTime[0].InnerText = tmpDataset.MinTime;
                            }
                            else
                            {
                                // With no MinTime present, a new element with fixed attributes and
                                // the row's value is appended.
                                XmlNodeList parentNode = sclDoc.SelectNodes(path);
                                if (parentNode.Count > 0)
                                {
                                    // The new element is created in the fixed namespace URI
                                    // written here, with unit "s" and multiplier "m", whatever
                                    // namespace the document itself uses.
                                    XmlElement minTimeNode = sclDoc.CreateElement("MinTime", "http://www.selinc.com/2006/61850");
                                    minTimeNode.SetAttribute("unit", "s");
                                    minTimeNode.SetAttribute("multiplier", "m");
                                    minTimeNode.InnerText = tmpDataset.MinTime;
                                    parentNode[0].AppendChild(minTimeNode);
                                }
                            }

                            XmlNodeList maxTime = sclDoc.SelectNodes(path + "/*[local-name()='MaxTime']");
                            if (maxTime.Count > 0)
                            {
                                maxTime[0].InnerText = tmpDataset.MaxTime;
                            }
                            else
                            {
                                XmlNodeList parentNode = sclDoc.SelectNodes(path);
                                if (parentNode.Count > 0)
                                {
                                    XmlElement maxTimeNode = sclDoc.CreateElement("MaxTime", "http://www.selinc.com/2006/61850");
                                    maxTimeNode.SetAttribute("unit", "s");
                                    maxTimeNode.SetAttribute("multiplier", "m");
                                    maxTimeNode.InnerText = tmpDataset.MaxTime;
                                    parentNode[0].AppendChild(maxTimeNode);
                                }
                            }
                            // The file is saved inside the SubNetwork loop, once per SubNetwork,
                            // including passes that changed nothing; a document with no SubNetwork
                            // is never saved.
                            sclDoc.Save(syncGrdDataset[rowCount, macroEnable_PC_Simulation].Tag.ToString());
                        }
                        sclDoc = null;
                    }
                }
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Builds one balloon ToolTip for the form's controls: it appears after 1000 ms, stays 5000
        /// ms, reshows after 500 ms when moving between controls, and shows even while the form is
        /// inactive.
        /// </summary>
        private void setToolTips()
        {
            ToolTip newToolTip = new ToolTip();
            newToolTip.UseFading = true;
            newToolTip.UseAnimation = true;
            newToolTip.IsBalloon = true;
            newToolTip.ShowAlways = true;
            newToolTip.AutoPopDelay = 5000;
            newToolTip.InitialDelay = 1000;
            newToolTip.ReshowDelay = 500;

            // Texts come from the language resource named for frmGOOSEConf, loaded from the
            // assembly that defines frmParent; ResourceManager.GetString returns null for a key it
            // cannot find.
            String sLanguageResourceFile = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sLanguageResourceFile, typeof(frmParent).Assembly);

            newToolTip.SetToolTip(btnViewDetail, rm.GetString("GOOSEConfigDetails"));
            newToolTip.SetToolTip(btnCopareIED, rm.GetString("IEDCompare"));
            newToolTip.SetToolTip(btnCapabilityReq, rm.GetString("GOOSEDiscover"));
            newToolTip.SetToolTip(btnSimulate, rm.GetString("GOOSELoad"));
            // This tip text is fixed English rather than read from the resource file.
            newToolTip.SetToolTip(chkEnableMMS, "Enable 61850 Server option for PC GOOSE Simulation");
            newToolTip.SetToolTip(ckbRecvNewItem, rm.GetString("addNewMsgs"));
            newToolTip.SetToolTip(btnAddNewDataSet, rm.GetString("addNewGOOSE"));
            newToolTip.SetToolTip(btnAddNewSubStnDataItem, rm.GetString("addNewDataSet"));
        }

        /// <summary>
        /// Sets the tooltips, then disables btnCopareIED, btnCapabilityReq and btnSimulate under
        /// the Base and BaseConcurrent license types; the finally block resets the cursor whether
        /// or not setup failed.
        /// </summary>
        private void frmSubstation_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                setToolTips();
                #region For license
                if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Base || LicenseMan.LicenseKey.LicType == LicenseMan.License.BaseConcurrent)
                {
                    btnCopareIED.Enabled = false;
                    btnCapabilityReq.Enabled = false;
                    btnSimulate.Enabled = false;

                }
                #endregion
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets Handled so the grid does not process the key; a V keystroke matches whether or not
        /// Ctrl is held, and the non-short-circuit | evaluates both comparisons.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Control | e.KeyCode == Keys.V))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Column resizing is delegated to GridConfig.GridCoulmnResizeToFit with the event
        /// arguments.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_ResizingColumns(object sender, GridResizingColumnsEventArgs e)
        {
            GridConfig.GridCoulmnResizeToFit(syncGrdDataset, e);
        }

        /// <summary>
        /// Cancels every hide request, so no column can be hidden from the grid.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_ColsHiding(object sender, GridRowColHidingEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Double-clicking a data cell opens the detail view through btnViewDetail_Click with null
        /// arguments; clicks elsewhere do nothing.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_CellDoubleClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            try
            {
                // Rows 0 and 1 are excluded, as are column 1 and every column from 11 on.
                if (e.RowIndex > 1 && e.ColIndex > 1 && e.ColIndex < 11)
                {
                    this.Cursor = Cursors.WaitCursor;
                    btnViewDetail_Click(null, null);
                    this.Cursor = Cursors.Default;
                }
                else if (e.RowIndex == 0)
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }

        }


        #endregion

        #region Form Event Handlers

        #region sync grids related
        /// <summary>
        /// Records the clicked row, selects a whole data row, sorts on a header click and caches
        /// the quality value.
        /// </summary>
        private void syncGrdCtrlSubstationMsgs_CellClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {

            try
            {
                // Stored for every click, header rows included, before any range check.
                lSubStationGrid_RowIndex = e.RowIndex;

                // For rows after 1, earlier selections are cleared and the range from column 1
                // through the quality column is selected; a click in row 1 neither selects nor
                // sorts.
                if (e.RowIndex > 1)
                {
                    _iSubstationSelectedRow = e.RowIndex;
                    syncGrdDataset.Selections.Clear();

                    syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex/*startRow*/, 1, e.RowIndex/*endRow*/, macroQuality_Value/*endCol*/), true);
                }
                else if (e.RowIndex == 0)
                {
                    // Clicking a cell in row 0 sorts the grid by that column.
                    GridConfig.SortCol(e.ColIndex, e.RowIndex, syncGrdDataset);
                }

                // The cached quality text is read for whatever row was clicked, including header
                // rows.
                if (e.ColIndex == macroQuality_Value)
                {
                    _CurrentQualityValue = syncGrdDataset[e.RowIndex, e.ColIndex].Text;
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }
        #endregion

        #region Tree list view related

        /// <summary>
        /// Shows the current row's dataset in the tree list view, resolving the DataSet and filling
        /// in its source MAC address when missing.
        /// </summary>
        private void syncGrdDataset_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            try
            {
                DataSet Dataset = null;
                {
                    // The row comes from the current cell, not from the selection range.
                    syncGrdRowIndex = syncGrdDataset.CurrentCell.RowIndex;

                    // _DtSetDACount is updated only when the row already carries a DataSet Tag; a
                    // looked-up dataset leaves it unchanged.
                    Dataset = syncGrdDataset[syncGrdRowIndex, 0].Tag as DataSet;
                    if (Dataset != null)
                        _DtSetDACount = Dataset.DAs.Count;
                    // Without a Tag the dataset is looked up in IEDColl by control block
                    // reference, dataset name (from the dataset cell's Tag, or empty), application
                    // ID and source MAC text.
                    if (Dataset == null)
                    {
                        Dataset = m_GlobalVars.IEDColl.FindDataSet(syncGrdDataset[syncGrdRowIndex, macroGOOSE_Ctrl_block_ref].Text, syncGrdDataset[syncGrdRowIndex, macroDataset_name].Tag == null ? "" : syncGrdDataset[syncGrdRowIndex, macroDataset_name].Tag.ToString(), syncGrdDataset[syncGrdRowIndex, macroGOOSE_Application_ID].Text, syncGrdDataset[syncGrdRowIndex, macroSource_MAC_Address].Text);
                    }

                    if (Dataset != null)
                    {
                        string macAddrs = Dataset.SourceMACAddress;
                        if (string.IsNullOrEmpty(macAddrs))
                        {
                            // Used only when the dataset has no source MAC. The grid text may wrap
                            // the address in parentheses: text "abc (xyz)" yields "xyz", taken
                            // after the first "(" with every ")" removed; text without "(" is used
                            // as it stands.
                            macAddrs = syncGrdDataset[syncGrdRowIndex, macroSource_MAC_Address].Text.Trim();
                            if (macAddrs.Contains("("))
                            {
                                try
                                {
                                    macAddrs = macAddrs.Split('(')[1].Replace(")", "").Trim();
                                }
                                catch (Exception ex)
                                {
                                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                                }
                            }

                            if (!string.IsNullOrEmpty(macAddrs))
                            {
                                Dataset.SourceMACAddress = macAddrs;
                                // The address is copied to the Dataset of every DA under each DO
                                // and under its InnerDO entries one level down, and under the
                                // dataset's own DA list, so all of them report the same source.
                                foreach (DO _do in Dataset.DOs)
                                {
                                    foreach (DA da in _do.DAs)
                                    {
                                        da.Dataset.SourceMACAddress = macAddrs;
                                    }
                                    foreach (DO _innerdo in _do.InnerDO)
                                    {
                                        foreach (DA da in _innerdo.DAs)
                                        {
                                            da.Dataset.SourceMACAddress = macAddrs;
                                        }
                                    }
                                }
                                foreach (DA DA in Dataset.DAs)
                                {
                                    DA.Dataset.SourceMACAddress = macAddrs;
                                }

                                // The resolved DataSet is stored in the row's Tag, so the next
                                // selection of this row skips the lookup.
                                syncGrdDataset[syncGrdRowIndex, 0].Tag = Dataset;
                            }
                        }

                        // The tree is cleared and rebuilt on every selection; chkCollapse decides
                        // whether it is shown collapsed or expanded.
                        tlstvDataItems.Nodes.Clear();
                        m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, Dataset, 1, 1, null);
                        if (chkCollapse.Checked)
                            tlstvDataItems.CollapseAll();
                        else
                            tlstvDataItems.ExpandAll();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Errors go to the application log rather than the file log used by the other
                // handlers here.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-dataset treelist view after select", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Handles the row's cell buttons: the tag column opens the detail view, and the delete
        /// column removes the row's GOOSE from the grid and the global collections.
        /// </summary>
        private void syncGrdDataset_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
        {
            try
            {
                if (e.RowIndex > 1)  //Ignore events generated by the row header
                {
                    _iSubstationSelectedRow = e.RowIndex;
                    syncGrdDataset.Selections.Clear();
                    // Deactivating and reactivating the current cell at column 1 of the clicked
                    // row makes it the grid's current row before acting on it.
                    syncGrdDataset.CurrentCell.Deactivate(true);
                    syncGrdDataset.CurrentCell.Activate(e.RowIndex, 1);
                    syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(e.RowIndex/*startRow*/, 1, e.RowIndex/*endRow*/, macroQuality_Value/*endCol*/), true);

                    #region View detail case

                    if (e.ColIndex == macroTag)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        btnViewDetail_Click(null, null);
                        this.Cursor = Cursors.Default;
                    }
                    #endregion

                    #region Delete case

                    else if (e.ColIndex == macroDelete)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // The row's DataSet is captured before DeleteDataset runs, so it is still
                        // available for the comparisons below.
                        DataSet gooseToBeRemoved = syncGrdDataset[e.RowIndex, 0].Tag as DataSet;

                        string srcAddrs = syncGrdDataset[e.RowIndex, macroSource_MAC_Address].Text.Trim(); ;
                        // The source IP is taken from the grid, with "-" stored as empty, before
                        // the duplicate check so that check compares the grid's current value.
                        gooseToBeRemoved.SrcIPAddress = syncGrdDataset[_iSubstationSelectedRow, macroSource_IP_Address].Text.Trim() == "-" ? "" : syncGrdDataset[_iSubstationSelectedRow, macroSource_IP_Address].Text.Trim();
                        // The source MAC text is reduced to the part inside parentheses, as in the
                        // selection handler, for comparison with SourceMACAddress below.
                        if (!string.IsNullOrEmpty(srcAddrs))
                        {
                            if (srcAddrs.Split('(').Length > 1)
                                srcAddrs = srcAddrs.Split('(')[1].Replace(")", "").Trim();
                        }

                        DeleteDataset();

                        // checkDataSetExist keeps deleteGOOSEList free of duplicates: the dataset
                        // is added only when no equal entry is listed.
                        if (!checkDataSetExist(gooseToBeRemoved))
                        {
                            m_GlobalVars.deleteGOOSEList.Add(gooseToBeRemoved);
                        }
                        try
                        {
                            // Only the first match from the end is removed; the destination MAC is
                            // compared after replacing colons with dashes, and the source MAC in
                            // its parsed form. Failures here are logged without stopping the IED
                            // pruning below.
                            for (int i = m_GlobalVars._DatasetCollection.Count - 1; i >= 0; i--)
                            {
                                DataSet tmpDataset = m_GlobalVars._DatasetCollection[i];
                                if (tmpDataset.ControlBlockRef == gooseToBeRemoved.ControlBlockRef &&
                                    tmpDataset.DataSetRef == gooseToBeRemoved.DataSetRef &&
                                    tmpDataset.ApplicationID == gooseToBeRemoved.ApplicationID &&
                                    tmpDataset.DestMACAddress == gooseToBeRemoved.DestMACAddress.Replace(':', '-') &&
                                    tmpDataset.SourceMACAddress == srcAddrs)
                                {
                                    m_GlobalVars._DatasetCollection.Remove(tmpDataset);
                                    break;
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                        }

                        // The distinct IED names are read after DeleteDataset has run, skipping
                        // rows with the header text "IED Name" and blank names.
                        List<string> IEDNames = new List<string>();
                        for (int i = syncGrdDataset.RowCount; i > 0; i--)
                        {
                            if (syncGrdDataset[i, macro_IED_Name].Text == "IED Name")
                                continue;

                            if (syncGrdDataset[i, macro_IED_Name].Text == "")
                                continue;

                            if (IEDNames.Contains(syncGrdDataset[i, macro_IED_Name].Text))
                                continue;

                            IEDNames.Add(syncGrdDataset[i, macro_IED_Name].Text);
                        }

                        // When the grid shows fewer IEDs than the collection, IEDs are pruned.
                        // Each IED no longer shown is also dropped from the client collection, and the
                        // loop stops after removing one IED so the collection being enumerated is
                        // not changed further.
                        if (m_GlobalVars.IEDColl.Count != IEDNames.Count)
                        {
                            foreach (IED _ied in m_GlobalVars.IEDColl)
                            {
                                if (!IEDNames.Contains(_ied.Name) && m_GlobalVars._61850ClientIEDColl.ContainIED(_ied.Name))
                                    m_GlobalVars._61850ClientIEDColl.RemoveIED(_ied);

                                if (!IEDNames.Contains(_ied.Name))
                                {
                                    m_GlobalVars.IEDColl.RemoveIED(_ied);
                                    break;
                                }
                            }
                        }
                        this.Cursor = Cursors.Default;
                    }
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns true when deleteGOOSEList already holds an entry with the same control block ref,
        /// application ID, dataset name, source MAC and source IP. Any exception yields false.
        /// </summary>
        private bool checkDataSetExist(DataSet dataSet)
        {
            // canAdd becomes true on a match, which means the dataset is already listed; the
            // caller adds it only when this returns false.
            bool canAdd = false;
            try
            {
                foreach (DataSet inner in m_GlobalVars.deleteGOOSEList)
                {
                    if (inner.ControlBlockRef == dataSet.ControlBlockRef && inner.ApplicationID == dataSet.ApplicationID && inner.DataSetName == dataSet.DataSetName && inner.SourceMACAddress == dataSet.SourceMACAddress && inner.SrcIPAddress == dataSet.SrcIPAddress)
                    {
                        canAdd = true;
                        break;
                    }
                }
            }
            catch { }
            return canAdd;
        }

        /// <summary>
        /// Passes the clicked row and column to cellCheckBoxClick; any exception from it is
        /// swallowed silently.
        /// </summary>
        private void syncGrdDataset_CheckBoxClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            try
            {
                int lRowIndex = e.RowIndex;
                int lColIndex = e.ColIndex;
                cellCheckBoxClick(lRowIndex, lColIndex);
            }
            catch
            {
            }
        }
        #endregion
        #endregion
    }
}
