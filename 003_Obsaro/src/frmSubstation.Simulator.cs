/*
 * Starts a GOOSE simulation from the rows of the dataset grid that are marked for PC simulation.
 * The click handler first checks R-GOOSE destination addresses and dataset contents, then splits
 * the selected rows into two lists. Rows whose enable cell carries a file path in its Tag go into
 * the PC GOOSE list, and the rest go into the HiL list. Each list produces simulation files under
 * the user's documents folder and is registered with the parent form through AddSimulator. Every
 * selected row is then written to macmap.cfg. validateDestIP and updateDestIP check and rewrite
 * multicast addresses, and OnChanged re-reads the log file when the FileSystemWatcher set up by
 * the handler reports a size change.
 */
using Obsaro.Class.Simulation;
using Ionic.Zip;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Image = System.Drawing.Image;
using Syncfusion.Windows.Forms.Grid;
using MenuItem = System.Windows.Forms.MenuItem;



namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        #region "Simulator" 
        private void btnSimulator_Click(object sender, EventArgs e)
        {
            // Each early return below resets the cursor to Cursors.Default, so every new exit path
            // has to do the same.
            Cursor = Cursors.WaitCursor;
            // Set to true once any row has a DataSet in column 0 and "1" in the enable cell. If it
            // stays false, the handler stops with the "nothing selected" message.
            bool found = false;
            // Collects one "control block ref : dataset name" line for each selected row whose
            // simulate-mode cell is "0". These lines are shown in the warning before proceeding.
            StringBuilder simErrMsg = new StringBuilder();
            List<string> ignoredSimModeList = new List<string>();
            m_GlobalVars.fromSCLGeneration = false;
            //For PC GOOSE simulation
            List<PCSimInfo> lstPCGOOSEInfo = new List<PCSimInfo>();
            // Holds the selected rows that have no file path on the enable cell. These go through
            // SimulationUtil and fillSimulateXMLFile rather than createFileForSim.
            List<PCSimInfo> lstHiLsTestInfo = new List<PCSimInfo>();
            // Clears the flag on all IEDs so that, after the selection pass, only IEDs named by a
            // currently selected dataset are flagged.
            foreach (IED ied in m_GlobalVars.IEDColl)
            {
                ied.EnablePCSimulation = false;
            }
            setMaxMinTime();
            //Check the valid DezIP for R-GOOSE
            bool bCloseSimulation = false;
            // Grid rows are read from 1 up to and including RowCount, as in every grid pass in
            // this handler.
            for (int iRow = 1; iRow <= syncGrdDataset.RowCount; iRow++)
            {
                DataSet dataSet = syncGrdDataset[iRow, 0].Tag as DataSet;
                // A row counts as selected only when column 0's Tag is a DataSet and the enable
                // cell reads "1". The same test is repeated in each pass.
                if (dataSet != null && syncGrdDataset[iRow, macroEnable_PC_Simulation].CellValue.ToString() == "1")
                {
                    // validateDestIP returns true for rows of type "GOOSE", so only the other
                    // types can fail here.
                    if (!validateDestIP(syncGrdDataset[iRow, macroMulticast_Group_Address].CellValue.ToString().Trim(), iRow))
                    {
                        // Only the first failing row raises the question. No aborts the whole
                        // simulation. Yes runs updateDestIP, which walks all rows itself, so the
                        // loop ends either way.
                        if (MessageBox.Show("Found issues with Destination IP Address for selected datasets.\nDo you want to load simulator with a default Destination IP Address '230.0.0.1'?", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            bCloseSimulation = true;
                            break;
                        }
                        else
                        {
                            updateDestIP();
                            break;
                        }
                    }
                }
            }
            if (bCloseSimulation)
            {
                Cursor = Cursors.Default;
                return;
            }

            // Reuses the abort flag for the second check, which covers empty datasets.
            bCloseSimulation = false;
            //check dataitems
            for (int iRow = 1; iRow <= syncGrdDataset.RowCount; iRow++)
            {
                DataSet dataSet = syncGrdDataset[iRow, 0].Tag as DataSet;
                if (dataSet != null && syncGrdDataset[iRow, macroEnable_PC_Simulation].CellValue.ToString() == "1")
                {
                    // A selected dataset with no DAs and no DOs stops the simulation, and the
                    // message names the first such dataset found.
                    if (dataSet.DAs.Count + dataSet.DOs.Count == 0)
                    {
                        bCloseSimulation = true;
                        MessageBox.Show("Dataitems are not added for Dataset " + syncGrdDataset[iRow, macroDataset_name].CellValue.ToString(), "Goose Simulation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                }
            }
            if (bCloseSimulation)
            {
                Cursor = Cursors.Default;
                return;
            }

            bool showRGooseWarning = false;
            // The R-GOOSE warning is looked for only while the global flag bRGOOSESimWarningMsg is
            // false, and the dialog is shown at most once per click.
            if (!m_GlobalVars.bRGOOSESimWarningMsg)
            {
                for (int iRow = 1; iRow <= syncGrdDataset.RowCount; iRow++)
                {
                    DataSet dataSet = syncGrdDataset[iRow, 0].Tag as DataSet;
                    if (dataSet != null && syncGrdDataset[iRow, macroGOOSE_Type].Text == "R-GOOSE" && syncGrdDataset[iRow, macroEnable_PC_Simulation].CellValue.ToString() == "1")
                    {
                        showRGooseWarning = true;
                        break;
                    }
                }
            }

            if (showRGooseWarning == true)
            {
                // The dialog is shown modally, so the handler waits for it to close before
                // building the lists.
                frmRGOOSESimWarning f2 = frmRGOOSESimWarning.Instance(m_GlobalVars);
                f2.TopMost = true; f2.ShowDialog(); f2.Activate();
            }

            for (int iRow = 1; iRow <= syncGrdDataset.RowCount; iRow++)
            {
                DataSet dataSet = syncGrdDataset[iRow, 0].Tag as DataSet;
                if (dataSet != null && syncGrdDataset[iRow, macroEnable_PC_Simulation].CellValue.ToString() == "1")
                {
                    found = true;
                    foreach (IED ied in m_GlobalVars.IEDColl)
                    {
                        // Matching is by name, so every IED in the collection whose Name equals
                        // the dataset's IEDName is flagged.
                        if (ied.Name == dataSet.IEDName)
                        {
                            ied.EnablePCSimulation = true;
                        }
                    }
                    // A simulate-mode value of "0" does not drop the row. The row is only listed
                    // in the warning and is still simulated if the user answers Yes.
                    if (syncGrdDataset[iRow, macroSimulate_Mode].CellValue.ToString() == "0")
                    {
                        simErrMsg.Append((syncGrdDataset[iRow, macroGOOSE_Ctrl_block_ref].CellValue.ToString()) + " : " + (syncGrdDataset[iRow, macroDataset_name].CellValue.ToString()) + "\n");
                        ignoredSimModeList.Add(syncGrdDataset[iRow, macroGOOSE_Ctrl_block_ref].CellValue.ToString() + " : " + syncGrdDataset[iRow, macroDataset_name].CellValue.ToString());
                    }

                    // When the enable cell has a Tag, its string form is taken as the source file
                    // path and the row goes to the PC GOOSE list. Otherwise the row goes to the
                    // HiL list.
                    if (syncGrdDataset[iRow, macroEnable_PC_Simulation].Tag != null && syncGrdDataset[iRow, macroEnable_PC_Simulation].Tag != (object)"")
                    {
                        PCSimInfo pcSimInfo = new PCSimInfo();
                        pcSimInfo.filePath = syncGrdDataset[iRow, macroEnable_PC_Simulation].Tag.ToString();
                        pcSimInfo.CBName = syncGrdDataset[iRow, macroGOOSE_Ctrl_block_ref].CellValue.ToString().Trim();
                        pcSimInfo.datSetName = syncGrdDataset[iRow, macroDataset_name].CellValue.ToString().Trim();
                        pcSimInfo.appID = syncGrdDataset[iRow, macroGOOSE_Application_ID].CellValue.ToString().Trim();
                        pcSimInfo.iedName = syncGrdDataset[iRow, macro_IED_Name].CellValue.ToString().Trim();
                        DataSet pcDataset = syncGrdDataset[iRow, 0].Tag as DataSet;
                        // The configuration revision comes from the DataSet object in column 0,
                        // not from a grid cell.
                        pcSimInfo.confRev = pcDataset.ConfigRev;
                        lstPCGOOSEInfo.Add(pcSimInfo);
                    }
                    else
                    {
                        PCSimInfo hilsTestInfo = new PCSimInfo();
                        hilsTestInfo.CBName = syncGrdDataset[iRow, macroGOOSE_Ctrl_block_ref].CellValue.ToString().Trim();
                        hilsTestInfo.datSetName = syncGrdDataset[iRow, macroDataset_name].CellValue.ToString().Trim();
                        hilsTestInfo.appID = syncGrdDataset[iRow, macroGOOSE_Application_ID].CellValue.ToString().Trim();
                        hilsTestInfo.iedName = syncGrdDataset[iRow, macro_IED_Name].CellValue.ToString().Trim();
                        // Only HiL entries record the GOOSE type.
                        hilsTestInfo.gooseType = syncGrdDataset[iRow, macroGOOSE_Type].CellValue.ToString().Trim();
                        DataSet hilsDataset = syncGrdDataset[iRow, 0].Tag as DataSet;
                        hilsTestInfo.confRev = hilsDataset.ConfigRev;
                        lstHiLsTestInfo.Add(hilsTestInfo);
                    }
                }
            }
            #region Mandatory Messages/Warnings
            if (!found)
            {
                string nothingSelectedMsg = "Nothing is selected for simulation";
                try
                {
                    // The English text is the fallback. If loading the localized resource throws,
                    // the error is logged and the fallback is shown.
                    string lang = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager res = new ResourceManager(lang, typeof(frmParent).Assembly);
                    nothingSelectedMsg = res.GetString("frmSubstationString4");
                }
                catch (Exception exl) { LogUtils.Instance.WriteToLog(exl.Message + "\t" + exl.StackTrace); }
                MessageBox.Show(nothingSelectedMsg, "Goose Simulation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Cursor = Cursors.Default;
                return;
            }

            if (simErrMsg.Length != 0)
            {
                string notInSimModeMsg = "Following Message(s) are not selected with Simulation Mode: \n";
                string proceedQuestion = "Do you want to proceed with PC GOOSE Simulation ?";
                try
                {
                    string lang = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager res = new ResourceManager(lang, typeof(frmParent).Assembly);
                    notInSimModeMsg = res.GetString("frmSubstationString5");
                    proceedQuestion = res.GetString("frmFileBrowseString6");
                }
                catch (Exception exl) { LogUtils.Instance.WriteToLog(exl.Message + "\t" + exl.StackTrace); }
                // Answering No here aborts before any file or folder is touched.
                if (CustomMessageBox.Show(notInSimModeMsg + "\n\n" + simErrMsg + "\n\n\n\n" + proceedQuestion,
                                "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    Cursor = Cursors.Default;
                    return;
                }
            }
            #endregion
            // Cleared before generation so the check after fillSimulateXMLFile reflects only this
            // run.
            m_GlobalVars.lInvalidSCLElemnets = false;
            try
            {
                // The working folder is deleted recursively and recreated so no files from an
                // earlier run remain. Any exception, such as a locked file, is ignored.
                string ipFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
                if (Directory.Exists(ipFilePath))
                    Directory.Delete(ipFilePath, true);

                if (!Directory.Exists(ipFilePath))
                    Directory.CreateDirectory(ipFilePath);
            }
            catch
            {
            }
            //Creating IPSimulate.xml file
            if (lstHiLsTestInfo.Count > 0)
            {
                // The previous SCL error log is removed, so the size check below sees only errors
                // written during this run.
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt");
                m_GlobalVars.includeGooseVariables = SCLChkBox.Checked;
                Obsaro.Class.Simulation.SimulationUtil objSimuUtil = new SimulationUtil(m_GlobalVars);
                // A false result from GetGooseEnabledIEDs ends the handler without creating any
                // simulator.
                if (!objSimuUtil.GetGooseEnabledIEDs(m_GlobalVars, lstHiLsTestInfo))
                {
                    Cursor = Cursors.Default;
                    return;
                }

                // A non-empty error log opens the error display. Choosing No there aborts the
                // simulation.
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt") && new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\SCLErrorLog.txt").Length != 0)
                {
                    frmSCLErrorDisplay sf = new frmSCLErrorDisplay();
                    sf.ShowDialog();
                    if (sf._DialogResult == DialogResult.No)
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }
                // The AddSimulator call below runs only if fillSimulateXMLFile leaves
                // lInvalidSCLElemnets false.
                fillSimulateXMLFile();
                if (!m_GlobalVars.lInvalidSCLElemnets)
                {
                    // The MMS checkbox state is copied to the globals before the simulator is
                    // added.
                    m_GlobalVars.enableMMS = chkEnableMMS.Checked;
                    (this.ParentForm as frmGOOSEEditorMain).AddSimulator(false, false, false);
                }
            }
            if (lstPCGOOSEInfo.Count > 0)
            {
                List<string> iedNames = new List<string>();
                List<string> iedfilePaths = new List<string>();
                // Without HiL rows, the working folder is deleted again. With HiL rows, the files
                // produced by the branch above are kept.
                if (lstHiLsTestInfo.Count == 0)
                {
                    try
                    {
                        if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation"))
                        {
                            Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation", true);
                        }
                    }
                    catch
                    {
                    }
                }

                /* Creating IPSimulate.xml file */
                fillSimulateXMLFile();
                // filePath holds the source file of the group being collected, and newIPFilePath
                // holds the result of the last createFileForSim call.
                string newIPFilePath = string.Empty;
                string filePath = string.Empty;
                List<PCSimInfo> lstPCSim = new List<PCSimInfo>();
                //Create log file
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation"))
                {
                    // Watches LOG.txt in the working folder for size changes and runs OnChanged.
                    // Filter gets the part after the last backslash ("LOG.txt"), and Path gets the
                    // rest including its trailing backslash.
                    logWatcher = new FileSystemWatcher();
                    string strLogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\LOG.txt";
                    try
                    {
                        // A leftover log is removed so the watcher reports only new output. A
                        // failed delete is ignored.
                        if (File.Exists(strLogFilePath))
                            File.Delete(strLogFilePath);
                    }
                    catch { }
                    logWatcher.NotifyFilter = NotifyFilters.Size;
                    logWatcher.Filter = strLogFilePath.Substring(strLogFilePath.LastIndexOf('\\') + 1);
                    logWatcher.Path = strLogFilePath.Substring(0, strLogFilePath.Length - logWatcher.Filter.Length);
                    logWatcher.Changed += new FileSystemEventHandler(OnChanged);
                    logWatcher.EnableRaisingEvents = true;
                }

                //Creating simulation files per source file
                bool enableComp = true;
                // Rows are grouped by consecutive equal file paths, and a group is handed to
                // createFileForSim when the path changes. For example, paths A, A, B, A give the
                // groups [A,A], [B] and [A], so three files are created.
                foreach (PCSimInfo pcSimInfo in lstPCGOOSEInfo)
                {
                    // iedNames and iedfilePaths are parallel lists. Index i holds a distinct IED
                    // name and the file path of the first row seen for it.
                    if (!iedNames.Contains(pcSimInfo.iedName))
                    {
                        iedNames.Add(pcSimInfo.iedName);
                        iedfilePaths.Add(pcSimInfo.filePath);
                    }

                    if (pcSimInfo.filePath != filePath)
                    {
                        if (filePath == string.Empty)
                        {
                            filePath = pcSimInfo.filePath;
                            lstPCSim.Add(pcSimInfo);
                        }
                        else
                        {
                            newIPFilePath = createFileForSim(lstPCSim);
                            filePath = pcSimInfo.filePath;
                            lstPCSim.Clear();
                            lstPCSim.Add(pcSimInfo);
                            // enableComp is true only for the first AddSimulator call that
                            // receives a non-empty path, and only when there are no HiL rows,
                            // because the HiL branch has already added its simulator.
                            if (lstHiLsTestInfo.Count > 0)
                            {
                                enableComp = false;
                            }
                            if (!string.IsNullOrEmpty(newIPFilePath))
                            {
                                (this.ParentForm as frmGOOSEEditorMain).AddSimulator(newIPFilePath, enableComp);
                                // After one successful call, later groups are added with
                                // enableComp false.
                                enableComp = false;
                            }
                        }
                    }
                    else
                    {
                        lstPCSim.Add(pcSimInfo);
                    }
                }
                // itemCount is set to the number of distinct IED names among the PC GOOSE rows.
                itemCount = iedNames.Count;
                // Flushes the last group, which the loop never hands to createFileForSim itself.
                newIPFilePath = createFileForSim(lstPCSim);
                if (!string.IsNullOrEmpty(newIPFilePath))
                {
                    if (lstHiLsTestInfo.Count > 0)
                    {
                        enableComp = false;
                    }
                    (this.ParentForm as frmGOOSEEditorMain).AddSimulator(newIPFilePath, enableComp);
                }
                // The simulation file folder is created if missing, and then its files are
                // deleted. Subfolders are left alone, and errors are ignored.
                if (!Directory.Exists(GStaticVars._sSimulationFilePath))
                {
                    Directory.CreateDirectory(GStaticVars._sSimulationFilePath);
                }

                try
                {
                    DirectoryInfo di = new DirectoryInfo(GStaticVars._sSimulationFilePath);
                    foreach (FileInfo fi in di.GetFiles())
                    {
                        fi.Delete();
                    }
                }
                catch
                {
                }

                // Each line of IED.txt is the copied file path, a tab, the IED name, a tab, and
                // the IED name again.
                using (StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\IED.txt"))
                {
                    int count = 0;
                    foreach (string iedName in iedNames)
                    {
                        // A file is copied only when no file of that name exists yet. Two IEDs
                        // read from the same source file therefore share one copy, and each still
                        // gets its own line.
                        if (!File.Exists(GStaticVars._sSimulationFilePath + "\\" + Path.GetFileName(iedfilePaths[count]).Trim()))
                        {
                            // File.Copy is called without overwrite, so the existence check above
                            // prevents an exception for a repeated file name.
                            File.Copy(iedfilePaths[count], GStaticVars._sSimulationFilePath + @"\" + Path.GetFileName(iedfilePaths[count]).Trim());
                        }
                        sw.WriteLine(GStaticVars._sSimulationFilePath + @"\" + Path.GetFileName(iedfilePaths[count]).Trim() + "\t" + iedName + "\t" + iedName);
                        count++;
                    }
                    sw.Flush();
                    sw.Close();
                }
                (this.ParentForm as frmGOOSEEditorMain).AddSubMapping();
            }

            //Creating MacMap.cfg File           
            string filePath1 = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\macmap.cfg";
            try
            {
                if (File.Exists(filePath1))
                    File.Delete(filePath1);
            }
            catch { }
            // One line is collected for every selected row, whether it is a PC GOOSE or a HiL row.
            List<string> fileContent = new List<string>();
            for (int iRow = 1; iRow <= syncGrdDataset.RowCount; iRow++)
            {
                DataSet ds = syncGrdDataset[iRow, 0].Tag as DataSet;
                if (ds != null && syncGrdDataset[iRow, macroEnable_PC_Simulation].CellValue.ToString() == "1")
                {
                    // Ten fields joined by "|": GOOSE type, source MAC, destination MAC, source
                    // IP, multicast group, IED, LD, control block ref, dataset and application ID.
                    // The cell values are written untrimmed.
                    string strContent = syncGrdDataset[iRow, macroGOOSE_Type].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macroSource_MAC_Address].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macroDestin_MAC_Address].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macroSource_IP_Address].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macroMulticast_Group_Address].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macro_IED_Name].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macroLD_Name].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macroGOOSE_Ctrl_block_ref].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macroDataset_name].CellValue.ToString() + "|" +
                        syncGrdDataset[iRow, macroGOOSE_Application_ID].CellValue.ToString();
                    fileContent.Add(strContent);
                }
            }
            // macmap.cfg is written on every run that gets this far, even when no row produced
            // simulator files.
            using (StreamWriter sw = new StreamWriter(filePath1))
            {
                foreach (string str in fileContent)
                {
                    sw.WriteLine(str);
                }
                sw.Flush();
                sw.Close();
            }
            Cursor = Cursors.Default;
        }

        private void updateDestIP()
        {
            string defaultDestIP = "230.0.0.1";
            for (int iRow = 1; iRow <= syncGrdDataset.RowCount; iRow++)
            {
                DataSet dataSet = syncGrdDataset[iRow, 0].Tag as DataSet;
                // HiL rows have no Tag on the enable cell, so their addresses are left unchanged
                // here.
                if (dataSet != null && syncGrdDataset[iRow, macroEnable_PC_Simulation].CellValue.ToString() == "1" &&
                    syncGrdDataset[iRow, macroGOOSE_Type].CellValue.ToString().Trim() != "GOOSE" &&
                    syncGrdDataset[iRow, macroEnable_PC_Simulation].Tag != null)
                {
                    if (!validateDestIP(syncGrdDataset[iRow, macroMulticast_Group_Address].CellValue.ToString(), iRow))
                    {
                        try
                        {
                            // The control block name is the text after the first "$RG$" in the
                            // reference. For example, "LD0/LLN0$RG$gcb1" gives "gcb1". Without the
                            // marker, index 1 throws and the catch skips the row.
                            string strcbName = syncGrdDataset[iRow, macroGOOSE_Ctrl_block_ref].CellValue.ToString().Split(new string[] { "$RG$" }, StringSplitOptions.None)[1];
                            XmlDocument xd = new XmlDocument();
                            // With no resolver, loading does not fetch external DTDs or entities.
                            xd.XmlResolver = null;
                            xd.Load(syncGrdDataset[iRow, macroEnable_PC_Simulation].Tag.ToString());
                            // Matching on local-name() lets the query work whatever namespace
                            // prefix the SCL file uses. The query selects the P elements of the
                            // GSE address for this IED, LD and control block.
                            XmlNodeList nlist = xd.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + syncGrdDataset[iRow, macro_IED_Name].CellValue.ToString() + "']/*[local-name()='GSE'][@ldInst='" + syncGrdDataset[iRow, macroLD_Name].CellValue.ToString() + "'][@cbName='" + strcbName + "']/*[local-name()='Address']/*[local-name()='P']");
                            for (int iNode = 0; iNode < nlist.Count; iNode++)
                            {
                                // Only P elements whose type attribute is "IP" are rewritten. A P
                                // without a type attribute throws, and the catch then skips saving
                                // this row.
                                if (nlist[iNode].Attributes["type"].Value == "IP")
                                {
                                    nlist[iNode].InnerText = defaultDestIP;
                                }
                            }
                            // The file is saved back to its source path, and the grid cell is
                            // updated so the row passes later checks.
                            xd.Save(syncGrdDataset[iRow, macroEnable_PC_Simulation].Tag.ToString());
                            syncGrdDataset[iRow, macroMulticast_Group_Address].CellValue = defaultDestIP;
                            xd = null;
                        }
                        catch
                        {
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Validate Destination IP Address
        /// </summary>
        /// <param name="destIP"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool validateDestIP(string destIP, int index)
        {
            // Rows of type "GOOSE" are always valid because they carry no IP destination. The
            // index argument is the grid row used to read that type.
            if (syncGrdDataset[index, macroGOOSE_Type].CellValue.ToString().Trim() == "GOOSE")
            {
                return true;
            }
            // The pattern allows one to three digits per octet, so int.Parse below cannot
            // overflow.
            Match m = Regex.Match(destIP, @"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}$");
            if (!m.Success) // if matches pattern else does not match
            {
                return false;
            }
            string[] ipAdd = destIP.Split('.');
            if ((int.Parse(ipAdd[0]) > 223) && (int.Parse(ipAdd[0]) < 240))
            {
                // These five 224.0.0.x addresses are rejected even though they are inside the
                // multicast range.
                if (destIP == "224.0.0.0" || destIP == "224.0.0.22" || destIP == "224.0.0.1" || destIP == "224.0.0.2" || destIP == "224.0.0.5")
                {
                    return false;
                }
                if ((int.Parse(ipAdd[3]) == 0) || (int.Parse(ipAdd[3]) == 255))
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

        /// <summary>
        /// Reads the log file when it changes
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            // The watcher runs this handler on a worker thread because no SynchronizingObject is
            // set, so the handler should not access form controls directly.
            int lineCount = 0;
            string logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation\\Log.txt";
            if (File.Exists(logFilePath))
            {
                try
                {
                // Opening with FileShare.ReadWrite lets the simulator keep writing to the log
                // while it is read here.
                using (StreamReader sr = new StreamReader(new FileStream(logFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    StringBuilder sbLine = new StringBuilder();
                    string line = string.Empty;
                    // Blank lines are skipped. Every other line is appended to sbLine and counted
                    // in lineCount.
                    while ((line = sr.ReadLine()) != null)
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(line))
                            {
                                sbLine.AppendLine(line);
                                lineCount = lineCount + 1;
                            }
                        }
                        catch
                        {
                        }
                    }
                    sr.Close();
                }
                }
                catch (IOException)
                {
                }
            }
        }


        #endregion
    }
}
