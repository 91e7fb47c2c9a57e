/*
 * Prepares and starts PC-side GOOSE simulation from the dataset grid on the substation form. The
 * click handler reads the grid three times: once to check multicast destination addresses, once to
 * collect the rows marked for simulation, and once to write macmap.cfg. Selected rows that have no
 * source SCL path in their enable cell's tag go through SimulationUtil and a single AddSimulator
 * call. Only when every selected row has such a path are rows grouped by adjacent source file;
 * createFileForSim trims each file to a reduced copy, which is handed to the parent form, and an
 * IED list file is written. fillSimulateXMLFile writes gsemap.cfg in both branches, and all output
 * goes under the GOOSESimulation folder in the user's Documents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;
using COMTRADE.Reader;
using COMTRADE;
using System.Xml;
using Obsaro.Class.Simulation;
using System.Xml.XPath;
using Ionic.Zip;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        /// <summary>
        /// Works in a fixed order: clear IED flags, validate addresses, collect rows, confirm with
        /// the user, reset the output folder, run one of two generation branches, then rewrite
        /// macmap.cfg; any early return restores the default cursor first.
        /// </summary>
        private void btnSimulator_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            bool isSelected = false;
            StringBuilder sbMessage = new StringBuilder();
            List<string> lSelectedGCBs = new List<string>();
            m_GlobalVars.fromSCLGeneration = false;
            List<PCSimInfo> lSimList = new List<PCSimInfo>();
            List<PCSimInfo> lSimListNoXML = new List<PCSimInfo>();
            // Every IED's flag is cleared so that, after the second grid pass, only IEDs named by
            // a selected row have EnablePCSimulation set.
            foreach (IED ied in m_GlobalVars.IEDColl)
            {
                ied.EnablePCSimulation = false;
            }
            setMaxMinTime();

            bool cancelled = false;
            // Grid rows are numbered from 1 to RowCount, and column 0's tag holds the row's
            // DataSet; rows without one are not datasets and are skipped in every pass.
            for (int i = 1; i <= syncGrdDataset.RowCount; i++)
            {
                DataSet ds = syncGrdDataset[i, 0].Tag as DataSet;

                // Only selected rows (enable cell "1") are checked, and validateDestIP passes any
                // row of type "GOOSE", so only other types can raise this prompt; the first
                // failure decides for the whole grid.
                if (ds != null && syncGrdDataset[i, macroEnable_PC_Simulation].CellValue.ToString() == "1" && !validateDestIP(syncGrdDataset[i, macroMulticast_Group_Address].CellValue.ToString().Trim(), i))
                {
                    if (MessageBox.Show("Found issues with Destination IP Address for selected datasets.\nDo you want to load simulator with a default Destination IP Address '230.0.0.1'?", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Answering No aborts the whole click before anything is generated.
                        cancelled = true;
                        break;
                    }
                    // The default is written into the rows' SCL files and into the grid's address
                    // cells.
                    updateDestIP();
                    // One call to updateDestIP already fixes every invalid selected row, so the
                    // scan stops here.
                    break;
                }
            }
            if (cancelled)
            {
                Cursor = Cursors.Default;
                return;
            }

            // Second pass: each selected row marks its IED for simulation, may add a warning line,
            // and becomes a PCSimInfo in one of two lists.
            for (int i = 1; i <= syncGrdDataset.RowCount; i++)
            {
                DataSet ds = syncGrdDataset[i, 0].Tag as DataSet;

                if (ds == null || syncGrdDataset[i, macroEnable_PC_Simulation].CellValue.ToString() != "1")
                    continue;

                isSelected = true;
                // Matches by name, so every IED in the collection with the row's IED name is
                // enabled.
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    if (ied.Name == ds.IEDName)
                    {
                        ied.EnablePCSimulation = true;
                    }
                }

                // Rows whose simulate-mode cell is "0" are still simulated; they are only listed
                // in the warning the user must accept below.
                if (syncGrdDataset[i, macroSimulate_Mode].CellValue.ToString() == "0")
                {
                    sbMessage.Append(syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].CellValue.ToString() + " : " + syncGrdDataset[i, macroDataset_name].CellValue.ToString() + "\n");
                    lSelectedGCBs.Add(syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].CellValue.ToString() + " : " + syncGrdDataset[i, macroDataset_name].CellValue.ToString());
                }

                PCSimInfo info = new PCSimInfo();
                // The enable cell's tag holds the row's source SCL file path; when it is absent
                // filePath stays unset and the row goes to lSimListNoXML.
                if (syncGrdDataset[i, macroEnable_PC_Simulation].Tag != null)
                {
                    info.filePath = syncGrdDataset[i, macroEnable_PC_Simulation].Tag.ToString();
                }
                info.CBName = syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].CellValue.ToString().Trim();
                info.datSetName = syncGrdDataset[i, macroDataset_name].CellValue.ToString().Trim();
                info.appID = syncGrdDataset[i, macroGOOSE_Application_ID].CellValue.ToString().Trim();
                info.iedName = syncGrdDataset[i, macro_IED_Name].CellValue.ToString().Trim();

                if (syncGrdDataset[i, macroEnable_PC_Simulation].Tag != null)
                {
                    lSimList.Add(info);
                }
                else
                {
                    lSimListNoXML.Add(info);
                }
            }

            // No selected rows means nothing to generate; the message text comes from the language
            // resources, with the English default kept if the lookup throws.
            if (!isSelected)
            {
                string sNothingSelected = "Nothing is selected for simulation";
                try
                {
                    string languageName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(languageName, typeof(frmParent).Assembly);
                    sNothingSelected = resources.GetString("frmSubstationString4");
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                MessageBox.Show(sNothingSelected, "Goose Simulation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Cursor = Cursors.Default;
                return;
            }

            // Any row listed in sbMessage triggers a Yes/No warning; No leaves everything as it
            // is.
            if (sbMessage.Length > 0)
            {
                string sMessage = "Following Message(s) are not selected with Simulation Mode: \n";
                string sMessage1 = "Do you want to proceed with PC GOOSE Simulation ?";
                try
                {
                    string languageName1 = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    System.Resources.ResourceManager resources1 = new System.Resources.ResourceManager(languageName1, typeof(frmParent).Assembly);
                    sMessage = resources1.GetString("frmSubstationString5");
                    sMessage1 = resources1.GetString("frmFileBrowseString6");
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                if (CustomMessageBox.Show(sMessage + "\n\n" + sbMessage.ToString() + "\n\n\n\n" + sMessage1, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    Cursor = Cursors.Default;
                    return;
                }
            }
            // Cleared before generation; the no-file branch reads it after fillSimulateXMLFile to
            // decide whether to start the simulator.
            m_GlobalVars.lInvalidSCLElemnets = false;

            String GooseSimPath;

            try
            {
                // The folder is deleted and recreated so each run starts with no leftover files;
                // any failure here is ignored and the run carries on.
                GooseSimPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
                if (Directory.Exists(GooseSimPath))
                {
                    Directory.Delete(GooseSimPath, true);
                }
                if (!Directory.Exists(GooseSimPath))
                {
                    Directory.CreateDirectory(GooseSimPath);
                }
            }
            catch
            {
            }
            // If even one selected row lacks a file path this branch runs; the per-file branch
            // below is used only when every selected row has one.
            if (lSimListNoXML.Count > 0)
            {
                // The error log is deleted first so that a non-empty log afterwards can only come
                // from this run's SimulationUtil call.
                File.Delete(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt");
                m_GlobalVars.includeGooseVariables = SCLChkBox.Checked;
                SimulationUtil simulUtil = new SimulationUtil(m_GlobalVars);
                // A false return from GetGooseEnabledIEDs cancels the click.
                if (!simulUtil.GetGooseEnabledIEDs(m_GlobalVars))
                {
                    Cursor = Cursors.Default;
                    return;
                }

                // A non-empty error log is shown to the user, whose No answer cancels the click
                // before gsemap.cfg is written.
                if (File.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt") && (new FileInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt")).Length > 0)
                {
                    frmSCLErrorDisplay showErrorList = new frmSCLErrorDisplay();
                    showErrorList.ShowDialog();

                    if (showErrorList._DialogResult == DialogResult.No)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }

                fillSimulateXMLFile();

                if (!m_GlobalVars.lInvalidSCLElemnets)
                {
                    m_GlobalVars.enableMMS = chkEnableMMS.Checked;
                    ((frmGOOSEEditorMain)this.ParentForm).AddSimulator(false, false, false);
                }
            }
            else if (lSimList.Count > 0)
            {
                // Parallel lists: for each distinct IED name, the file path of the first row that
                // named it, in grid order.
                List<string> lstIEDs = new List<string>();
                List<string> lstFilePaths = new List<string>();

                #region ForPCSimulation
                try
                {
                    if (Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation"))
                    {
                        Directory.Delete(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation", true);
                    }
                }
                catch
                {
                }
                // Besides writing gsemap.cfg, fillSimulateXMLFile recreates the GOOSESimulation
                // folder deleted just above, which the watcher setup below depends on.
                fillSimulateXMLFile();
                String eachFilePath = String.Empty;
                String fPath = String.Empty;
                List<PCSimInfo> perFileDatSet = new List<PCSimInfo>();

                if (System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation"))
                {
                    // The watcher is kept in the logWatcher field; each growth of LOG.txt raises
                    // OnChanged.
                    logWatcher = new FileSystemWatcher();

                    String logPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\LOG.txt";

                    try
                    {
                        if (File.Exists(logPath))
                        {
                            File.Delete(logPath);
                        }
                    }
                    catch
                    {
                    }

                    // Watch for changes in the size of the log file.
                    logWatcher.NotifyFilter = NotifyFilters.Size;

                    // Splits the log path into name and folder, e.g. "...\GOOSESimulation\LOG.txt"
                    // gives Filter "LOG.txt" and Path "...\GOOSESimulation\".
                    logWatcher.Filter = logPath.Substring(logPath.LastIndexOf('\\') + 1);
                    logWatcher.Path = logPath.Substring(0, logPath.Length - logWatcher.Filter.Length);
                    // Add event handlers.
                    logWatcher.Changed += new FileSystemEventHandler(OnChanged);

                    // Begin watching.
                    logWatcher.EnableRaisingEvents = true;
                }
                // Stays true until the first group whose trimmed file was created, so exactly that
                // group is passed to AddSimulator as the first.
                bool isFirst = true;
                // lSimList is in grid order, so rows from one source file are grouped only when
                // adjacent; a file that appears in two separate runs is trimmed and loaded twice.
                foreach (PCSimInfo eachFile in lSimList)
                {
                    if (!lstIEDs.Contains(eachFile.iedName))
                    {
                        lstIEDs.Add(eachFile.iedName);
                        lstFilePaths.Add(eachFile.filePath);
                    }
                    // Grouping by change of path, e.g. rows with files A, A, B: the A group is
                    // flushed when B arrives, and the B group is flushed after the loop.
                    if (eachFile.filePath != fPath)
                    {
                        // fPath is empty only on the first row, which just starts the first group.
                        if (fPath == String.Empty)
                        {
                            fPath = eachFile.filePath;
                            perFileDatSet.Add(eachFile);
                        }
                        else
                        {
                            eachFilePath = createFileForSim(perFileDatSet);
                            fPath = eachFile.filePath;
                            perFileDatSet.Clear();
                            perFileDatSet.Add(eachFile);
                            // createFileForSim returns an empty string when the source file is
                            // missing or trimming fails; such a group is skipped and isFirst keeps
                            // its value.
                            if (!string.IsNullOrEmpty(eachFilePath))
                            {
                                ((frmGOOSEEditorMain)this.ParentForm).AddSimulator(eachFilePath, isFirst);
                                isFirst = false;
                            }

                        }
                    }
                    else
                    {
                        perFileDatSet.Add(eachFile);
                    }
                }
                // itemCount holds the number of distinct IED names among the selected rows.
                itemCount = lstIEDs.Count;
                // lSimList is non-empty in this branch, so the last group always holds at least
                // one row and is flushed here.
                eachFilePath = createFileForSim(perFileDatSet);
                if (!string.IsNullOrEmpty(eachFilePath))
                {
                    ((frmGOOSEEditorMain)this.ParentForm).AddSimulator(eachFilePath, isFirst);
                }

                // The Obmelin folder is created if missing and then emptied of its files, so only
                // this run's copies remain there.
                if (!Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obmelin\\61850 TesT v3"))
                {
                    Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obmelin\\61850 TesT v3");
                }

                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obmelin\\61850 TesT v3");
                    foreach (FileInfo fi in dirInfo.GetFiles())
                    {
                        fi.Delete();
                    }
                }
                catch
                {
                }

                // IED.txt gets one line per distinct IED: the copied file's path relative to
                // Documents, a tab, and the IED name written twice, e.g. "\Obmelin\61850 TesT
                // v3\a.scd<tab>P1<tab>P1".
                using (StreamWriter sw = new StreamWriter(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\IED.txt"))
                {
                    int i = 0;
                    foreach (String eachIED in lstIEDs)
                    {
                        // Several IEDs from one file share a single copy; the existence check
                        // stops a second File.Copy, which would throw without overwrite.
                        if (!File.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obmelin\\61850 TesT v3\\" + Path.GetFileName(lstFilePaths[i]).Trim()))
                        {
                            File.Copy(lstFilePaths[i], System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obmelin\\61850 TesT v3\\" + Path.GetFileName(lstFilePaths[i]).Trim());
                        }

                        sw.WriteLine("\\Obmelin\\61850 TesT v3\\" + Path.GetFileName(lstFilePaths[i]).Trim() + "\t" + eachIED + "\t" + eachIED);
                        i++;
                    }
                    sw.Flush();
                    sw.Close();
                }


                ((frmGOOSEEditorMain)this.ParentForm).AddSubMapping();

                #endregion
            }

            // Reached by both branches unless an earlier return fires, including when the no-file
            // branch skipped AddSimulator.
            String filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\macmap.cfg";

            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch
            {
            }
            List<string> lstSelCB = new List<string>();
            // Third pass, run after updateDestIP, so any replaced address is the one written here.
            for (int i = 1; i <= syncGrdDataset.RowCount; i++)
            {
                DataSet ds = syncGrdDataset[i, 0].Tag as DataSet;

                if (ds != null && syncGrdDataset[i, macroEnable_PC_Simulation].CellValue.ToString() == "1")
                {
                    // Each line holds ten fields joined by "|": type, source MAC, destination MAC,
                    // source IP, multicast address, IED, LD, control block reference, dataset and
                    // application ID.
                    lstSelCB.Add(syncGrdDataset[i, macroGOOSE_Type].CellValue.ToString() + "|" + syncGrdDataset[i, macroSource_MAC_Address].CellValue.ToString() + "|" + syncGrdDataset[i, macroDestin_MAC_Address].CellValue.ToString() + "|"
                        + syncGrdDataset[i, macroSource_IP_Address].CellValue.ToString() + "|" + syncGrdDataset[i, macroMulticast_Group_Address].CellValue.ToString() + "|" + syncGrdDataset[i, macro_IED_Name].CellValue.ToString() + "|"
                        + syncGrdDataset[i, macroLD_Name].CellValue.ToString() + "|" + syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].CellValue.ToString() + "|" + syncGrdDataset[i, macroDataset_name].CellValue.ToString() + "|"
                        + syncGrdDataset[i, macroGOOSE_Application_ID].CellValue.ToString());
                }
            }

            // StreamWriter overwrites the file; one line per selected row in grid order.
            using (StreamWriter sw = new StreamWriter(filePath))
            {
                foreach (String eachCB in lstSelCB)
                {
                    sw.WriteLine(eachCB);
                }
                sw.Flush();
                sw.Close();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Set default destination
        /// </summary>
        private void updateDestIP()
        {
            // Changes only selected rows that have a DataSet, a type other than "GOOSE", a source
            // file tag and an address that fails validateDestIP; the file is saved before the grid
            // cell is changed.
            String destIP = "230.0.0.1";
            for(int i = 1 ; i <= syncGrdDataset.RowCount ; i++)
            {
                DataSet ds = syncGrdDataset[i, 0].Tag as DataSet;

                if(ds==null)
                    continue;

                if (syncGrdDataset[i, macroEnable_PC_Simulation].CellValue.ToString() == "1")
                {
                    if (syncGrdDataset[i, macroGOOSE_Type].CellValue.ToString().Trim() != "GOOSE")
                    {
                        if (syncGrdDataset[i, macroEnable_PC_Simulation].Tag != null)
                        {
                            if (!validateDestIP(syncGrdDataset[i, macroMulticast_Group_Address].CellValue.ToString(), i))
                            {
                                try
                                {
                                    // Takes the part of the control block reference after the
                                    // first "$RG$"; without that token, indexing [1] throws, and
                                    // the catch leaves this row's file and cell untouched.
                                    String CBName = syncGrdDataset[i, macroGOOSE_Ctrl_block_ref].CellValue.ToString().Split(new string[] { "$RG$" }, StringSplitOptions.None)[1];

                                    XmlDocument xDoc = new XmlDocument();
                                    // With no resolver, Load does not fetch external DTDs or
                                    // entities.
                                    xDoc.XmlResolver = null;
                                    xDoc.Load(syncGrdDataset[i, macroEnable_PC_Simulation].Tag.ToString());

                                    // local-name() matches the elements whatever namespace the SCL
                                    // file uses; the GSE is found by the row's IED name, LD name
                                    // and the trimmed control block name.
                                    XmlNodeList lstP = xDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP']" +
                                                        "[@iedName='" + syncGrdDataset[i, macro_IED_Name].CellValue.ToString() + "']" +
                                                        "/*[local-name()='GSE'][@ldInst='" + syncGrdDataset[i, macroLD_Name].CellValue.ToString() + "'][@cbName='" + CBName + "']/*[local-name()='Address']/*[local-name()='P']");

                                    for (int j = 0; j < lstP.Count; j++)
                                    {
                                        // Only P elements whose type is "IP" are rewritten; other
                                        // address parameters such as MAC or APPID entries keep
                                        // their values.
                                        if (lstP[j].Attributes["type"].Value == "IP")
                                        {
                                            lstP[j].InnerText = destIP;
                                        }
                                    }
                                    xDoc.Save(syncGrdDataset[i, macroEnable_PC_Simulation].Tag.ToString());
                                    // The grid is updated only after the save succeeded, so the
                                    // file and the cell stay in step.
                                    syncGrdDataset[i, macroMulticast_Group_Address].CellValue = destIP;
                                    xDoc = null;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool validateDestIP(string destIP, int index)
        {
            // A row of type "GOOSE" always passes, whatever its address cell holds.
            if (syncGrdDataset[index, macroGOOSE_Type].CellValue.ToString().Trim() == "GOOSE")
            {
                return true;
            }

            // Checks only the shape, four dot-separated groups of one to three digits; the value
            // of the first and last octets is tested below.
            Match m = Regex.Match(destIP, @"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}$");

            if (!m.Success)
            {
                return false;
            }

            String[] addSeg = destIP.Split('.');

            if (int.Parse(addSeg[0]) > 223 && int.Parse(addSeg[0]) < 240) // Class D Multicast address
            {
                // This fixed set of addresses is rejected even though it lies in the accepted
                // range.
                if ((destIP == "224.0.0.0") || (destIP == "224.0.0.22") || (destIP == "224.0.0.1") || (destIP == "224.0.0.2") || (destIP == "224.0.0.5"))
                {
                    return false;
                }

                if (int.Parse(addSeg[3]) == 0 || int.Parse(addSeg[3]) == 255)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        private void OnChanged(object source, FileSystemEventArgs e)
        {

            // Runs on a thread-pool thread each time the watched log grows, because no
            // SynchronizingObject is set; it re-reads the whole file, gathering and counting its
            // non-empty lines.
            int lineCount = 0;
            String fPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\Log.txt";

            if (System.IO.File.Exists(fPath))
            {
                using (StreamReader sr = new StreamReader(fPath))
                {
                    StringBuilder sb = new StringBuilder();
                    String line = String.Empty;
                    while ((line = sr.ReadLine()) != null)
                    {
                        try
                        {
                            if (!String.IsNullOrEmpty(line))
                            {
                                sb.AppendLine(line);
                                lineCount++;
                            }
                        }
                        catch
                        {
                        }
                    }
                    sr.Close();
                }
            }
        }

        private string createFileForSim(List<PCSimInfo> innerLst)
        {
            // Returns the full path of a trimmed copy in SimFiles, or an empty string when the
            // list is empty, the source file is missing, or any step throws before fName is set.
            String fName = String.Empty;
            try
            {
                if (innerLst.Count > 0)
                {
                    if (!System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles"))
                    {
                        System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles");
                    }


                    // Every entry in a group shares one file path, because of how the caller
                    // groups rows, so the first entry stands for the whole group.
                    if (File.Exists(innerLst[0].filePath))
                    {
                        // A copy left by an earlier run or group of the same file name is
                        // overwritten, so each group starts from a fresh copy of its file.
                        System.IO.File.Copy(innerLst[0].filePath, System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath), true);
                    }
                    else
                    {
                        return String.Empty;
                    }

                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    xDoc.Load(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath));

                    // this for loop updates the MaxTime and MinTime if it is 0
                    XmlNodeList subNetworks = xDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']");
                    // Walks SubNetwork, ConnectedAP, GSE and their children by element name; a
                    // MinTime of "0" becomes "10" and a MaxTime of "0" becomes "5000", and any
                    // other value is left as it is.
                    for (int i = 0; i < subNetworks.Count; i++)
                    {
                        XmlNodeList childNodes1 = subNetworks[i].ChildNodes;
                        for (int l = 0; l < childNodes1.Count; l++)
                        {
                            if (childNodes1[l].Name != "ConnectedAP")
                                continue;

                            XmlNodeList childNodes2 = childNodes1[l].ChildNodes;
                            for (int k = 0; k < childNodes2.Count; k++)
                            {
                                if (childNodes2[k].Name != "GSE")
                                    continue;

                                XmlNodeList childNodes3 = childNodes2[k].ChildNodes;
                                for (int m = 0; m < childNodes3.Count; m++)
                                {
                                    if (childNodes3[m].Name == "MinTime" && childNodes3[m].InnerText == "0")
                                    {
                                        childNodes3[m].InnerText = "10"; // recommended value used if it is 0
                                    }
                                    else if (childNodes3[m].Name == "MaxTime" && childNodes3[m].InnerText == "0")
                                    {
                                        childNodes3[m].InnerText = "5000";
                                    }
                                }
                            }
                        }

                    }

                    // GetElementsByTagName returns a live list that shrinks as nodes are removed,
                    // so each removal loop runs from the end to avoid skipping nodes.
                    XmlNodeList gooseBlock = xDoc.GetElementsByTagName("GSEControl");

                    for (int i = gooseBlock.Count - 1; i >= 0; i--)
                    {
                        bool flg = false;
                        XmlNode nodeIEDs = gooseBlock[i];

                        foreach (PCSimInfo itemSim in innerLst)
                        {
                            // A GSEControl is kept if some row's reference contains its name and
                            // the row's dataset and application ID equal its datSet and appID; a
                            // missing attribute throws, and the whole file is then abandoned.
                            if (itemSim.CBName.Contains(nodeIEDs.Attributes["name"].Value) && itemSim.datSetName.Equals(nodeIEDs.Attributes["datSet"].Value) && itemSim.appID.Equals(nodeIEDs.Attributes["appID"].Value))
                            {
                                flg = true;
                                break;
                            }
                        }

                        if (!flg)
                        {
                            nodeIEDs.ParentNode.RemoveChild(nodeIEDs);
                        }
                    }




                    // IEDs not named by any row in the group are removed; gooseBlock is reused for
                    // each element kind.
                    gooseBlock = xDoc.GetElementsByTagName("IED");

                    for (int i = gooseBlock.Count - 1; i >= 0; i--)
                    {
                        bool flg = false;
                        XmlNode nodeIED = gooseBlock[i];

                        foreach (PCSimInfo itemSim in innerLst)
                        {
                            if (itemSim.iedName.Equals(nodeIED.Attributes["name"].Value))
                            {
                                flg = true;
                                break;
                            }
                        }

                        if (!flg)
                        {
                            nodeIED.ParentNode.RemoveChild(nodeIED);
                        }
                    }

                    // Access points are kept only for IEDs in the group; this has to run before
                    // the SubNetwork pass so that emptied subnetworks can be found.
                    gooseBlock = xDoc.GetElementsByTagName("ConnectedAP");
                    for (int i = gooseBlock.Count - 1; i >= 0; i--)
                    {
                        bool flg = false;
                        XmlNode nodeSubNetwork = gooseBlock[i];

                        foreach (PCSimInfo itemSim in innerLst)
                        {
                            if (itemSim.iedName.Equals(nodeSubNetwork.Attributes["iedName"].Value))
                            {
                                flg = true;
                                break;
                            }
                        }

                        if (!flg)
                        {
                            nodeSubNetwork.ParentNode.RemoveChild(nodeSubNetwork);
                        }
                    }

                    // A SubNetwork left with no child nodes after the ConnectedAP removal is
                    // deleted.
                    gooseBlock = xDoc.GetElementsByTagName("SubNetwork");
                    for (int i = gooseBlock.Count - 1; i >= 0; i--)
                    {
                        XmlNode nodeSubNetwork = gooseBlock[i];

                        if (nodeSubNetwork.ChildNodes.Count == 0)
                        {
                            nodeSubNetwork.ParentNode.RemoveChild(nodeSubNetwork);
                        }
                    }



                    try
                    {
                        // The root SCL element gets version "2007" and revision "B", overwriting
                        // or adding each; if the document has no SCL element, nodeS[0] is null and
                        // the catch skips this step while the save still runs.
                        XmlNodeList nodeS = xDoc.GetElementsByTagName("SCL");

                        if (nodeS[0].Attributes["version"] != null)
                        {
                            nodeS[0].Attributes["version"].Value = "2007";
                        }
                        else
                        {
                            XmlAttribute vAttribute = xDoc.CreateAttribute("version");
                            vAttribute.Value = "2007";
                            nodeS[0].Attributes.SetNamedItem(vAttribute);
                        }

                        if (nodeS[0].Attributes["revision"] != null)
                        {
                            nodeS[0].Attributes["revision"].Value = "B";
                        }
                        else
                        {
                            XmlAttribute vAttribute = xDoc.CreateAttribute("revision");
                            vAttribute.Value = "B";
                            nodeS[0].Attributes.SetNamedItem(vAttribute);
                        }
                    }
                    catch
                    {
                    }

                    // The save overwrites the SimFiles copy; fName is set only after it succeeds.
                    xDoc.Save(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath));

                    fName = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\SimFiles\\" + Path.GetFileName(innerLst[0].filePath);
                }
            }
            catch
            {
            }

            return fName;
        }

        private void fillSimulateXMLFile()
        {
            // Writes gsemap.cfg as XML in grid order: SCL, then IED, LDevice and one Private
            // element of type "GoosePub" per dataset row; any exception is logged and the file may
            // be left incomplete.
            try
            {
                if (!System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation"))
                {
                    System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation");
                }

                // XmlTextWriter creates or overwrites the file and writes it ASCII-encoded.
                XmlTextWriter xWriter = new XmlTextWriter(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\gsemap.cfg", System.Text.Encoding.ASCII);

                xWriter.Formatting = Formatting.Indented;
                xWriter.WriteStartDocument();
                xWriter.WriteStartElement("SCL");
                // tmpIED and tmpLD track the open IED and LDevice elements; rows are expected to
                // be grouped by IED and LD, and a name that comes back later opens a new element.
                String tmpIED = "";
                String tmpLD = "";
                String tmpTestMode = "FALSE";
                String tmpCommMode = "FALSE";

                for (int i = 1; i <= this.syncGrdDataset.RowCount; i++)
                {
                    DataSet ds = this.syncGrdDataset[i, 0].Tag as DataSet;

                    if (ds != null)
                    {
                        // The first tagged row opens the first elements; after that, an IED change
                        // closes LDevice and IED, and an LD change closes only LDevice.
                        if (tmpIED != ds.IEDName && tmpIED != "")
                        {
                            xWriter.WriteEndElement();
                            xWriter.WriteEndElement();
                            tmpLD = "";
                        }
                        else if (tmpLD != ds.LDName && tmpIED != "")
                        {
                            xWriter.WriteEndElement();
                        }

                        if (tmpIED != ds.IEDName)
                        {
                            xWriter.WriteStartElement("IED");
                            xWriter.WriteAttributeString("name", ds.IEDName);
                            tmpIED = ds.IEDName;
                        }

                        if (tmpLD != ds.LDName)
                        {
                            xWriter.WriteStartElement("LDevice");
                            xWriter.WriteAttributeString("name", ds.LDName);
                            tmpLD = ds.LDName;
                        }
                        xWriter.WriteStartElement("Private");
                        xWriter.WriteAttributeString("type", "GoosePub");

                        if (ds.NeedCommissioning)
                        {
                            tmpCommMode = "TRUE";
                        }
                        else
                        {
                            tmpCommMode = "FALSE";
                        }

                        if (ds.TestMode)
                        {
                            tmpTestMode = "TRUE";
                        }
                        else
                        {
                            tmpTestMode = "FALSE";
                        }

                        // Element text is the control block reference with flags and timings, e.g.
                        // "ref|ndsComTRUE|TestModeFALSE|Multiplier=2|MaxTime=5000|MinTime=10".
                        xWriter.WriteString(ds.ControlBlockRef + "|ndsCom" + tmpCommMode + "|TestMode" + tmpTestMode + "|Multiplier=" + ds.Multipler + "|MaxTime=" + ds.MaxTime + "|MinTime=" + ds.MinTime);

                        xWriter.WriteEndElement();

                    }
                }
                // These close the last LDevice and IED; WriteEndDocument then closes the SCL root.
                xWriter.WriteEndElement();
                xWriter.WriteEndElement();
                xWriter.WriteEndDocument();
                xWriter.Flush();
                xWriter.Close();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
