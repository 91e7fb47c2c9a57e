/*
 * Manages named GOOSE trend layouts kept inside the loaded SCL document: creating, renaming,
 * selecting, deleting and saving them, plus the chart tree and data-item grid that make up a
 * layout. Each layout is a FileName element under the first IED's TrendConfig Private and its
 * GooseTrendConfig TrendType, holding Chart elements that in turn hold one TrendPosition per
 * series. WriteToFile turns the tree view into that shape, btnDeleteFile_Click removes a layout,
 * and the combo-box handler saves unsaved edits before loading another layout. The flags
 * m_bGooseModified, loadFromFile, m_onAddFile and _SaveGSXBtn decide when a write happens and when
 * a combo change skips reloading. SaveConfigurationInFile either writes the document to disk or
 * parks it in m_GlobalVars.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using System.Resources;
using System.Reflection;

namespace Obsaro
{
    public partial class frmTrendContainer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Deletes the layout named in cmbFileName from the XML, then empties the editor. Any
        /// exception is only logged, so the user sees no error message and the combo may keep the
        /// name.
        /// </summary>
        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            try
            {
                string trendType="";
                bool bFileExist = false;

                // With nothing selected there is no FileName node to match, so the user is sent
                // back to the combo before being asked to confirm.
                if (cmbFileName.SelectedIndex == -1)
                {
                    MessageBox.Show(sSelectaFileMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    this.cmbFileName.Focus();
                    return;
                }
                if (MessageBox.Show(sDeleteFileCnfrmMsg,frmParent.confirmMsgTitle, MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // Both branches target the GooseTrendConfig TrendType; they differ only in which
                // modified flag is cleared, so the deleted layout is not written back by a later
                // save.
                if (mTrendType_Goose)
                {
                    trendType = "GooseTrendConfig";
                    m_bGooseModified = false;
                    bFileExist = true;
                }
                else
                {
                    trendType = "GooseTrendConfig";
                    m_bRuntimeModified = false;
                    bFileExist = true;
                }


                bool bFileCreation = false;
                // Layouts are stored under GOOSE, so every delete passes true as bFileExist.
                // GetXmlDocToWrite sets bFileCreation, and that flag later decides whether
                // SaveConfigurationInFile writes to disk or keeps the document in memory.
                XmlDocument xmlDoctoWrite = GetXmlDocToWrite(GStaticVars.sLoadedGCSFile, bFileExist, ref bFileCreation);
                // A null document means there is nothing to delete from; the combo and editor are
                // left untouched.
                if (xmlDoctoWrite == null)
                {
                    return;
                }
                // Matches by local-name so element prefixes and namespaces in the SCL file do not
                // matter. The layout name is inserted between single quotes, so it becomes part of
                // the query text.
                string sXpath = "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                        "/*[local-name()='Private'][@type='TrendConfig'] /*[local-name() = 'TrendType'][@type='" + trendType + "']/*[local-name()='FileName'][@Name='" + cmbFileName.Text + "'] ";
                XmlNodeList FileNodes = xmlDoctoWrite.SelectNodes(sXpath);
                // Only the first matching FileName node is removed; if several layouts share the
                // name, the rest stay in the document.
                if (FileNodes != null && FileNodes.Count > 0)
                {
                    FileNodes.Item(0).ParentNode.RemoveChild(FileNodes.Item(0));
                }


                // The document is saved before the combo entry is removed, so the stored XML no
                // longer holds the layout when the list changes.
                SaveConfigurationInFile(GStaticVars.sLoadedGCSFile, xmlDoctoWrite, bFileExist, bFileCreation);

                cmbFileName.Items.Remove(cmbFileName.Text);
                // Clearing the selection lets SelectedIndexChanged return early at its -1 check
                // instead of loading a layout.
                cmbFileName.SelectedIndex = -1;

                clearChartConfig();
                m_frmGooseTrnd.ClearAll();
                
                MessageBox.Show(sDeleteFileMsg, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the settings panel to its defaults and empties the chart tree, the series
        /// counter and both COMTRADE collections. It is called before a layout is loaded, after one
        /// is deleted, and when a new one is started.
        /// </summary>
        private void clearChartConfig()
        {
            try
            {
                // Defaults: window duration 1, source timestamps on, COMTRADE logging on, and a
                // log period of 0 min 59 s.
                txtWindowDuration.Text = "1";
                rBtnTimeStamp.Checked = true;
                chkComtradeLog.Checked = true;
                minTxtPeriod.Value = 0;
                secTxtPeriod.Value = 59;
                // Clearing _SaveGSXBtn stops the next WriteToFile from showing the "file added"
                // message.
                _SaveGSXBtn = false;

                DChart DchartSet;
                foreach (TreeNode tNode in treeView.Nodes)
                {
                    if (tNode.Level == 0)
                    {
                        if (tNode.Tag is DChart)
                        {
                            DchartSet = tNode.Tag as DChart;
                            // Each series tagged with a DA or LEAF is taken out of the matching
                            // COMTRADE collection, so it is no longer logged once its chart is
                            // gone.
                            foreach (DSeries item in DchartSet.Series)
                            {
                                if (item.Tag is DA)
                                {
                                    if (comtradeDACollection.Contains(item.Tag as DA))
                                    {
                                        comtradeDACollection.Remove(item.Tag as DA);
                                    }
                                }
                                else if (item.Tag is LEAF)
                                {
                                    if (comtradeLeafCollection.Contains(item.Tag as LEAF))
                                        comtradeLeafCollection.Remove(item.Tag as LEAF);
                                }

                                // The guard keeps the counter from dropping below zero when it was
                                // already 0.
                                if (lSeriesCount > 0)
                                {
                                    lSeriesCount--;
                                }
                            }
                            treeView.Nodes.Remove(tNode);
                            
                        }

                    }
                }
                // Whatever the loop removed, these resets leave the counter, both collections, the
                // property grid and the tree empty.
                lSeriesCount = 0;
                comtradeDACollection.Clear();
                comtradeLeafCollection.Clear();
                propertyGrid.SelectedObject = null;
                treeView.Nodes.Clear();
                resetSettings();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Builds or refreshes the layout under the current name inside the document from
        /// GetXmlDocToWrite, then hands it to SaveConfigurationInFile. Both the FileName path and
        /// the TrendType path are created when missing, so the method works on a document that has
        /// no trend data yet. _showWarning only decides whether the "file added" message may
        /// appear.
        /// </summary>
        private void WriteToFile(string FileName, bool IsGoose,bool _showWarning)
        {
            try
            {
                GSXFileCreator _GSXWriter = new GSXFileCreator(m_GlobalVars);

                bool bFileCreation = false;
                XmlDocument xmlDoctoWrite = GetXmlDocToWrite(FileName, IsGoose,ref bFileCreation);
                if (xmlDoctoWrite == null)
                {
                    return;
                }
                string sTrendtype = "GooseTrendConfig";




                // Ensures the TrendConfig Private exists under the first IED. A null list is
                // treated like an empty one, so either way the element is created.
                XmlNodeList Private2Nodes = xmlDoctoWrite.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                        "/*[local-name()='Private'][@type='TrendConfig']");

                if (Private2Nodes != null)
                {
                    if (Private2Nodes.Count == 0)
                    {
                        _GSXWriter.AddPrivateAtFirst(xmlDoctoWrite, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", new string[] { "type", "TrendConfig" });


                    }
                }
                else
                {
                    _GSXWriter.AddPrivateAtFirst(xmlDoctoWrite, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", new string[] { "type", "TrendConfig" });
                }

                // Ensures the GooseTrendConfig TrendType exists. Continuous and FitWindow are
                // written only when the element is created, so an existing TrendType keeps its
                // stored values.
                Private2Nodes = xmlDoctoWrite.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                        "/*[local-name()='Private'][@type='TrendConfig']/*[local-name() = 'TrendType'][@type='" + sTrendtype + "']");
                if (Private2Nodes != null)
                {
                    if (Private2Nodes.Count == 0)
                    {
                        _GSXWriter.AddPrivateElementInaPath(xmlDoctoWrite, "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                        "/*[local-name()='Private'][@type='TrendConfig']",
                                                        "esel:TrendType", new string[] { "type", sTrendtype, "Continuous", rdbContinuous.Checked.ToString().ToLower(), "FitWindow", rdbFitWindow.Checked.ToString().ToLower() });
                    }
                }
                else
                {
                    _GSXWriter.AddPrivateElementInaPath(xmlDoctoWrite, "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                        "/*[local-name()='Private'][@type='TrendConfig']",
                                                       "esel:TrendType", new string[] { "type", sTrendtype, "Continuous", rdbContinuous.Checked.ToString().ToLower(), "FitWindow", rdbFitWindow.Checked.ToString().ToLower() });
                }


                string FileNameToWrite;
                // A non-empty _lblFileName wins over the combo text; btnFilenameOk_Click sets it
                // when a new name is inserted into the list.
                if (_lblFileName.Text != "")
                {
                    FileNameToWrite = _lblFileName.Text;
                }
                else
                {
                    FileNameToWrite = cmbFileName.Text;
                }

                string sXpath = "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                        "/*[local-name()='Private'][@type='TrendConfig'] /*[local-name() = 'TrendType'][@type='" + sTrendtype + "']/*[local-name()='FileName'][@Name='" + FileNameToWrite + "'] ";
                XmlNodeList FileNodes = xmlDoctoWrite.SelectNodes(sXpath);
                // Existing FileName nodes with this name are removed before the fresh one is
                // added, so re-saving replaces the layout rather than duplicating it.
                // Private2Nodes at this point is the TrendType list, the parent of those nodes.
                if (FileNodes != null && FileNodes.Count > 0)
                {
                    for (int iVal = 0; iVal < FileNodes.Count; iVal++)
                    {
                        Private2Nodes[0].RemoveChild(FileNodes[iVal]);
                    }
                }


                string sTrendTypeXpath = "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                        "/*[local-name()='Private'][@type='TrendConfig']/*[local-name()='TrendType'][@type='" + sTrendtype + "'] ";
                // The FileName element stores the panel settings as text: booleans in lower case,
                // the log period as minutes and seconds, and UnitSec as the unit combo's index (-1
                // when nothing is chosen).
                _GSXWriter.AddPrivateElementInaPath(xmlDoctoWrite, sTrendTypeXpath,
                                                    "esel:FileName", new string[] { "Name", FileNameToWrite, "WindowDuration", txtWindowDuration.Text, "UseSourceTime", rBtnTimeStamp.Checked.ToString().ToLower(), "LogCOMTRADEFile", chkComtradeLog.Checked.ToString().ToLower(), "MinLogPeriod", minTxtPeriod.Value.ToString(), "SecLogPeriod", secTxtPeriod.Value.ToString(), "UnitSec", cmbUnit.SelectedIndex.ToString() });

                int i;

                // Only top-level nodes tagged with a DChart become Chart elements, in tree order.
                // Their child nodes tagged with a DSeries become TrendPosition elements.
                foreach (TreeNode tNode in treeView.Nodes)
                {
                    if (tNode.Tag is DChart)
                    {
                        // Row restarts at 1 for every chart, so it is the series position within
                        // its chart, not across the layout.
                        i = 1;
                        DChart DchartSet = tNode.Tag as DChart;

                        _GSXWriter.AddPrivateElementInaPath(xmlDoctoWrite, sXpath,
                                                             "esel:Chart", new string[] { "Name", DchartSet.Name, "Type", DchartSet.Type.ToString(), "Height", DchartSet.Height.ToString() });

                        // The chart path is built on sXpath, which selects the FileName element
                        // added just above, so each Chart goes under the current layout.
                        string sPath = sXpath +
                                                        "/*[local-name()='Chart'][@Name='" + DchartSet.Name + "']";
                        foreach (TreeNode seriesNode in tNode.Nodes)
                        {
                            if (seriesNode.Tag is DSeries)
                            {
                                DSeries DSeriesSet = seriesNode.Tag as DSeries;
                                string sitem, sSCl; ;
                                sitem = "";
                                sSCl = "";
                                // DatasetSignel joins the identifying fields with '|'. A DA gives
                                // ControlBlockRef|DatasetRef|ApplicationID|IndexInDataset|SourceMAC
                                // (five fields) and a LEAF gives IEDName|LeafName|Label (three). A
                                // series tagged with neither gets empty DatasetSignel and
                                // SCLDeatails.
                                if (DSeriesSet.Tag is DA)
                                {
                                    DA dataitem = (DSeriesSet.Tag as DA);

                                    sitem = dataitem.ControlBlockRef + "|" + dataitem.DatasetRef + "|" + dataitem.ApplicationID + "|" + dataitem.IndexInDataset + "|" + dataitem.Dataset.SourceMACAddress;
                                    sSCl = dataitem.SCLDetails;
                                }
                                else if (DSeriesSet.Tag is LEAF)
                                {
                                    LEAF dataitem = (DSeriesSet.Tag as LEAF);
                                    sitem=dataitem.IEDName + "|" + dataitem.LeafName + "|" + dataitem.Label;
                                    sSCl=dataitem.SCLDetails;

                                }
                                // ChartType is always written as "Point", whatever the chart type.
                                // Color uses the Color's Name, and ScaleFactor and OffSet use
                                // default ToString formatting.
                                _GSXWriter.AddPrivateElementInaPath(xmlDoctoWrite, sPath,
                                                            "esel:TrendPosition",
                                                            new string[]{"Row", Convert.ToString(i),
                                                                        "DatasetSignel",sitem,
                                                                                    "Color", DSeriesSet.SeriesColor.Name, 
                                                            "ChartType", "Point", "ComtradeLog", DSeriesSet.ComtradeLog.ToString().ToLower(),
                                                                                     "DisplayName",DSeriesSet.DisplayName,
                                                                                     "SourceMAC",DSeriesSet.SourceMACAddress,
                                                                                     "SCLDeatails",sSCl,
                                                                                     "ScaleFactor",DSeriesSet.channelScaleFactor.ToString(),
                                                                                     "OffSet",DSeriesSet.channelOffSet.ToString(),
                                                                                     "SeriesName",DSeriesSet.SeriesName

                            });
                                i++;
                            }
                        }
                    }
                }
                // The active layout is recorded from the combo text even when _lblFileName
                // supplied the name written above.
                m_GlobalVars._ActivateGooseTrendFile = cmbFileName.Text;
                _GSXWriter.AddActiveWidgetTrendName(xmlDoctoWrite, false,true);
                 SaveConfigurationInFile(FileName, xmlDoctoWrite, IsGoose,bFileCreation);

                // Cleared after saving so the next file switch or new-file action does not write
                // the same layout again.
                m_bGooseModified = false;
                // The message needs a selected file, _SaveGSXBtn set, the caller's _showWarning,
                // and at least one chart in the tree.
                if (cmbFileName.SelectedIndex != -1 && _SaveGSXBtn) //provide this info only when only new file added. not required when new chart added on existing file.
                {
                    if (_showWarning && treeView.Nodes.Count > 0)
                    {
                        MessageBox.Show(strAddInformation, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }
       
        /// <summary>
        /// The last parameter (callers pass the bFileCreation value from GetXmlDocToWrite) chooses
        /// the target. When true the document is written to FileName; when false it is stored in
        /// m_GlobalVars.XmlDocForGooseTrend and nothing is written to disk. IsGoose is not used
        /// here.
        /// </summary>
        private void SaveConfigurationInFile(string FileName, XmlDocument _XMLDoc, bool IsGoose,bool bFileExist)
        {
           if (bFileExist)
           {
               _XMLDoc.Save(FileName);
           }
           else
           {
               m_GlobalVars.XmlDocForGooseTrend = _XMLDoc;
           }
        }

        /// <summary>
        /// The trend view is resized whenever the form gains focus, so it fits the current client
        /// area.
        /// </summary>
        private void frmTrendContainer_Activated(object sender, EventArgs e)
        {
            m_frmGooseTrnd.resizeControl();
        }

        /// <summary>
        /// Toggles the settings area. Row 2 of the table layout switches between 30 (header only,
        /// collapsed) and 272 (expanded), and the arrow image, scrolling and lblMaxTime follow the
        /// state.
        /// </summary>
        private void lblSettingHead_Click(object sender, System.EventArgs e)
        {
            if (m_bSettingsDisplayed)
            {
                tableLayoutPanel1.RowStyles[2].Height = 30;
                lblSettingHead.Image = Obsaro.Properties.Resources.UpArr1;

                panel1.AutoScroll = false;
                lblMaxTime.Visible = false;
            }
            else
            {
                tableLayoutPanel1.RowStyles[2].Height = 272;
                // Refresh runs only on expand, so the larger row is laid out before the panel's
                // scrolling is turned on.
                tableLayoutPanel1.Refresh();
                lblSettingHead.Image = Obsaro.Properties.Resources.DownArr1;
                panel1.AutoScroll = true;
                lblMaxTime.Visible = true;
            }
            // The flag flips after the layout changes, so it always describes the state just
            // applied.
            m_bSettingsDisplayed = !m_bSettingsDisplayed;

            // The chart area changes size when the settings row resizes, so the trend view is
            // resized and redrawn.
            m_frmGooseTrnd.resizeControl();
            m_frmGooseTrnd.UpdateTrend();

        }

        /// <summary>
        /// Loads the layout picked in the combo, saving unsaved edits to the previous layout first.
        /// </summary>
        private void cmbFileName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set before the guards, so the GOOSE radio is checked even when the rest of the
            // handler is skipped.
            rBtnGoose.Checked = true;
            // m_onAddFile is true while btnFilenameOk_Click changes the combo in code; this guard
            // stops those changes from reloading a layout.
            if (m_bSelectedChangeHandle || m_onAddFile)
                return;

            if (cmbFileName.SelectedIndex == -1)
                return;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Edits are written only when they came from the user (m_bGooseModified) and not
                // while a load from file is running, so loading does not write back what it just
                // read.
                if (!loadFromFile && m_bGooseModified) //loadFromFile is used when loading from file.
                {
                    writeToFile(true, false, true);

                    m_GlobalVars._FileSavingPending = true;
                }

                // The editor is emptied before LoadTrends so the new layout's charts are not added
                // on top of the old ones.
                clearChartConfig();

                m_GlobalVars._ActivateGooseTrendFile = cmbFileName.Text;
                m_frmGooseTrnd.ClearAll();
                LoadTrends(false, cmbFileName.Text);
                // Loading itself may mark the layout modified, so the flag is cleared afterwards
                // and the freshly loaded layout counts as unchanged.
                m_bGooseModified = false;
                _lblFileName.Text = cmbFileName.Text;
            }


            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // In finally, so the wait cursor is removed even when loading throws.
                this.Cursor = Cursors.Default;
            }

        }
        
        /// <summary>
        /// Confirms the name typed in txtFileName. When the button reads "Edit" it renames the
        /// selected layout in the XML; otherwise it adds the name to the combo as a new, empty
        /// layout. Each early return still runs finally, which clears m_onAddFile.
        /// </summary>
        private void btnFilenameOk_Click(object sender, EventArgs e)
        {
            try
            {
                m_onAddFile = true;
                // Whitespace-only names are rejected because the name is trimmed before the
                // duplicate check and the rename.
                if (this.txtFileName.Text.Trim().Length == 0)
                {
                    MessageBox.Show(sValidNameMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    this.txtFileName.Focus();
                    return;
                }
                // Rejects names with any listed special character. A name that reaches the XPath
                // queries in this file is built into a single-quoted string there.
                if ((System.Text.RegularExpressions.Regex.IsMatch(txtFileName.Text, @"[/\/$%!@#^&*(){}|\""':;,>.?~`\"")]")))
                {
                    string sNameWithSpecialCharacter = "Special characters are not allowed";
                    // If the localised text cannot be loaded, the empty catch keeps the English
                    // default message.
                    try
                    {
                        string resFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager myManager1 = new ResourceManager(resFile, typeof(frmParent).Assembly);
                        sNameWithSpecialCharacter = myManager1.GetString("frmSelectSVTrendContainerString1");
                    }
                    catch
                    {
                    }
                    MessageBox.Show(sNameWithSpecialCharacter, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtFileName.Focus();
                    return;
                }

                // FindStringExact is a whole-string match on the trimmed name, so " A " counts as
                // a duplicate of "A".
                if (this.cmbFileName.FindStringExact(this.txtFileName.Text.Trim()) > -1)
                {
                    MessageBox.Show(sNameExistMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    this.txtFileName.SelectAll();
                    this.txtFileName.Focus();
                    return;
                }

                loadFromFile = false;
                // Rename path: the FileName node for the current combo text gets the trimmed new
                // name. If no such node exists the method returns and the combo is left as it was.
                if (btnFilenameOk.Text == "Edit")
                {
                    bool bFileCreation = false;
                    XmlDocument xmlDoctoWrite = GetXmlDocToWrite("", true, ref bFileCreation);
                    if (xmlDoctoWrite == null)
                    {
                        return;
                    }
                    string sXpath = "/*[local-name()='SCL']/*[local-name()='IED'][1]" + 
                          "/*[local-name()='Private'][@type='TrendConfig']/*[local-name() = 'TrendType'][@type='GooseTrendConfig']" +
                          " /*[local-name()='FileName'][@Name='" + cmbFileName.Text + "']";

                    XmlNodeList FileNodes = xmlDoctoWrite.SelectNodes(sXpath);
                    if (FileNodes == null || FileNodes.Count == 0)
                    {
                        return;
                    }

                    // The Name check repeats the XPath condition, so the attribute is only
                    // rewritten on the node that matched.
                    if (FileNodes[0].Attributes["Name"].Value == cmbFileName.Text)
                    {
                        FileNodes[0].Attributes["Name"].Value = txtFileName.Text.Trim();
                    }
                    // An empty file name is passed, so which target SaveConfigurationInFile uses
                    // depends only on bFileCreation.
                    SaveConfigurationInFile("", xmlDoctoWrite, true,bFileCreation);


                    // The old entry is removed and the new one appended, so a renamed layout moves
                    // to the end of the list.
                    cmbFileName.Items.Remove(cmbFileName.Text);


                    cmbFileName.Items.Add(txtFileName.Text);
                    cmbFileName.Text = txtFileName.Text;


                    // Marks that a save is still due, and m_bGooseModified makes the next switch
                    // write this layout.
                    m_GlobalVars._FileSavingPending = true;

                    gbGraphName.Visible = false;
                    cmbFileName.Visible = true;
                    m_bGooseModified = true;
                    // Returns the button to its add-mode caption so the next confirm creates a new
                    // layout.
                    btnFilenameOk.Text = "OK";    
                }
                else
                {
                    // Inserting at Count - 1 keeps the current last item last: with items A and B,
                    // the new name goes in at index 1, between them.
                    if (this.cmbFileName.Items.Count > 0)
                    {

                        this.cmbFileName.Items.Insert(cmbFileName.Items.Count - 1, this.txtFileName.Text);
                        _lblFileName.Text = txtFileName.Text;
                    }
                    else
                    {
                        // An empty list simply gets the name as its only item; _lblFileName is not
                        // set on this path.
                        this.cmbFileName.Items.Add(this.txtFileName.Text);
                    }
                    this.cmbFileName.Text = txtFileName.Text;


                    m_GlobalVars._FileSavingPending = true;

                    gbGraphName.Visible = false;
                    cmbFileName.Visible = true;
                    // A new layout starts with no charts and no assigned items. m_bGooseModified
                    // is set so it is saved at the next switch, even while empty.
                    clearChartConfig();
                    ClearAssignedItems();
                    m_bGooseModified = true;
                    ComFEDeHeaderCalled = false;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                m_onAddFile = false;
            }
        }

        /// <summary>
        /// Abandons name entry: hides the entry box, clears the typed text and shows the combo
        /// again, with no XML change.
        /// </summary>
        private void btnFileNameCancel_Click(object sender, EventArgs e)
        {
            this.gbGraphName.Visible = false;
            this.txtFileName.Text = "";
            this.cmbFileName.Visible = true;
        }
        /// <summary>
        /// Opens name entry for a new layout. If a layout is selected, unsaved edits to it are
        /// written first and _SaveGSXBtn is cleared.
        /// </summary>
        private void btnAddNewFile_Click(object sender, EventArgs e)
        {
            if (this.cmbFileName.SelectedIndex != -1)
            {
                _SaveGSXBtn = false;
                if (!loadFromFile && m_bGooseModified) //loadFromFile is used when loading from file.
                {
                    writeToFile(true, false, true);
                    m_GlobalVars._FileSavingPending = true;
                }
            }

            this.cmbFileName.Visible = false;
            this.gbGraphName.Visible = true;
            this.txtFileName.Text = "";
            this.txtFileName.Focus();

        }

        /// <summary>
        /// Enter and Escape act as the OK and Cancel buttons. Null arguments are passed, and
        /// neither handler reads its sender or event args.
        /// </summary>
        private void txtFileName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFilenameOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnFileNameCancel_Click(null, null);
            }
        }

        /// <summary>
        /// Runs on both check and uncheck, so any source change empties the data-item text.
        /// </summary>
        private void rBtnGoose_CheckedChanged(object sender, EventArgs e)
        {
            txtDataItem.Text = "";
        }

        /// <summary>
        /// Lets the user pick a data item and appends it as a new row of the item grid. The first
        /// dialog's lDataType picks the source: true means a GOOSE DA, false means a report LEAF.
        /// The choice is also kept in mTrendType_Goose, which btnDeleteFile_Click reads.
        /// </summary>
        private void btnAddDataItem_Click(object sender, EventArgs e)
        {
            try
            {
                #region data type selection
                frmDataType DataTypeFrm = new frmDataType();
                DataTypeFrm.ShowDialog();
                mTrendType_Goose = DataTypeFrm.lDataType;
                DataTypeFrm = null;

                #endregion

                int RowIndex = 0;
                string strItemName = "";
                if (mTrendType_Goose)
                {
                    frmSelectGooseDataItem DataItemsForm = new frmSelectGooseDataItem();
                    DataItemsForm.m_GlobalVars = m_GlobalVars;
                    DataItemsForm.m_DisplayType = frmSelectGooseDataItem.DisplayType.BoolAndAnalog;
                    if (DataItemsForm.ShowDialog() == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        m_SelectedDAItem = DataItemsForm.SelectedDA;

                        if (m_SelectedDAItem != null)
                        {

                            // Display name order for a DA: DefaultLabel, else SCLDetails, else
                            // "<DataSetName>-<DataType>".
                            if (m_SelectedDAItem.DefaultLabel.Length == 0)
                                strItemName = (m_SelectedDAItem.SCLDetails.Length == 0) ? m_SelectedDAItem.Dataset.DataSetName + "-" + m_SelectedDAItem.DataType : m_SelectedDAItem.SCLDetails;
                            else
                                strItemName = m_SelectedDAItem.DefaultLabel;


                            syncGrdCtrlItemList.BeginUpdate();
                            // Grid rows count from 1 and RowCount is raised first, so the new
                            // row's index equals the new RowCount. For example, 2 rows become 3
                            // and the item goes into row 3.
                            syncGrdCtrlItemList.RowCount = syncGrdCtrlItemList.RowCount + 1;
                            RowIndex = syncGrdCtrlItemList.RowCount;
                            syncGrdCtrlItemList[RowIndex, 0].Text = ("Goose");
                            // Column 0 holds the source kind with its SclLeaf as Tag, column 1 the
                            // display name with the DA as Tag, and column 3 the colour swatch with
                            // the Color as Tag.
                            syncGrdCtrlItemList[RowIndex, 0].Tag = m_SelectedDAItem.SclLeaf;
                            syncGrdCtrlItemList[RowIndex, 1].Text = strItemName;
                            syncGrdCtrlItemList[RowIndex, 1].Tag = m_SelectedDAItem;

                            m_SelectedColor = Color.Black;

                            syncGrdCtrlItemList[RowIndex, 3].BackColor = m_SelectedColor;
                            syncGrdCtrlItemList[RowIndex, 3].Tag = m_SelectedColor;

                            // Adding any row enables btnAdd; deleting the last row disables it
                            // again.
                            if (!btnAdd.Enabled)
                            {
                                btnAdd.Enabled = true;
                            }
                        }


                    }
                }
                else
                {
                    frmSelectRuntimeDataItem DataItemsForm = new frmSelectRuntimeDataItem(true, true);
                    DataItemsForm.m_GlobalVars = m_GlobalVars;
                    DataItemsForm.m_IsForWidgets = false;
                    if (DataItemsForm.ShowDialog() == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        m_SelectedLeafItem = DataItemsForm.m_SelectedLeaf;

                        if (m_SelectedLeafItem != null)
                        {
                            // Display name order for a LEAF: Label (null or empty counts as
                            // missing), else SCLDetails, else LeafName with every '$' replaced by
                            // '.', so a$b$c becomes a.b.c.
                            if (m_SelectedLeafItem.Label == null || m_SelectedLeafItem.Label.Length == 0)
                            {
                                strItemName = (m_SelectedLeafItem.SCLDetails.Length == 0) ? (m_SelectedLeafItem.LeafName).Replace('$', '.') : m_SelectedLeafItem.SCLDetails;
                            }
                            else
                            {
                                strItemName = m_SelectedLeafItem.Label;
                            }
                            syncGrdCtrlItemList.BeginUpdate();
                            syncGrdCtrlItemList.RowCount = syncGrdCtrlItemList.RowCount + 1;
                            RowIndex = syncGrdCtrlItemList.RowCount;
                            // Unlike GOOSE rows, column 0's Tag holds the LEAF itself, which
                            // syncGrdCtrlItemList_CheckBoxClick reads back.
                            syncGrdCtrlItemList[RowIndex, 0].Tag = m_SelectedLeafItem;
                            syncGrdCtrlItemList[RowIndex, 0].Text = ("Report");
                            syncGrdCtrlItemList[RowIndex, 1].Text = strItemName;
                            syncGrdCtrlItemList[RowIndex, 1].Tag = m_SelectedLeafItem;

                            m_SelectedColor = Color.Black;

                            syncGrdCtrlItemList[RowIndex, 3].BackColor = m_SelectedColor;
                            syncGrdCtrlItemList[RowIndex, 3].Tag = m_SelectedColor;

                            if (!btnAdd.Enabled)
                            {
                                btnAdd.Enabled = true;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // EndUpdate and the cursor reset sit in finally, so the grid repaints and the
                // cursor returns even after a cancelled dialog or an exception.
                syncGrdCtrlItemList.EndUpdate();
                this.Cursor = Cursors.Default;
            }

        }
        /// <summary>
        /// Handles the grid's push buttons: column 4 picks a colour for the row and column 5
        /// deletes the row.
        /// </summary>
        private void syncGrdCtrlItemList_PushButtonClick(object sender, GridCellPushButtonClickEventArgs e)
        {
            if (e.ColIndex == 4)  // buttonColor
            {
                colorDialog1.AllowFullOpen = true;
                // The new colour is stored both as column 3's BackColor and as its Tag, so the
                // swatch and the stored value stay equal. Cancel keeps the old colour.
                if (colorDialog1.ShowDialog() != DialogResult.Cancel)
                {

                    m_SelectedColor = colorDialog1.Color;
                    syncGrdCtrlItemList[e.RowIndex, 3].BackColor = m_SelectedColor;
                    syncGrdCtrlItemList[e.RowIndex, 3].Tag = m_SelectedColor;
                }
            }
            else if (e.ColIndex == 5)
            {
                // RemoveRange takes a first and last row, both inclusive, so passing the clicked
                // row twice removes only that row.
                syncGrdCtrlItemList.Rows.RemoveRange(e.RowIndex, e.RowIndex);
                if (syncGrdCtrlItemList.RowCount == 0)
                {
                    btnAdd.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens the recorded COMTRADE file in ComtradeReader.exe from the application folder. The
        /// path is wrapped in quotes so spaces in it do not split the argument.
        /// </summary>
        private void btnComtrade_Click(object sender, EventArgs e)
        {
            try
            {
                // The user may close running viewers before a new one opens the recording just
                // written. Declining leaves them running.
                killProcess("ComtradeReader");
                System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "ComtradeReader.exe"), "\"" + strComtradeFileName + "\"");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Looks up processes by name (without the .exe extension) and, only if some are running
        /// and the user answers Yes, ends every one of them. Failures, such as access being denied,
        /// are logged.
        /// </summary>
        private void killProcess(string prcoName)
        {
            try
            {
                System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcessesByName(prcoName);

                if (procs.Length > 0)
                {
                    string sShowMsg = "ComtradeViewer is already running, do you want to close previous ComtradeViewers?";
                    // If the localised question cannot be loaded, the empty catch keeps the
                    // English default text.
                    try
                    {
                        string resFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager myManager1 = new ResourceManager(resFile, typeof(frmParent).Assembly);
                        sShowMsg = myManager1.GetString("frmSelectSVTrendContainerString10");
                    }
                    catch
                    {
                    }

                    if (MessageBox.Show(sShowMsg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        foreach (System.Diagnostics.Process t1 in procs)
                        {
                            t1.Kill();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        private void syncGrdCtrlItemList_CheckBoxClick(object sender, GridCellClickEventArgs e)
        {
            if (e.ColIndex == 2)
            {
                if (syncGrdCtrlItemList[e.RowIndex, 0].Tag != null)
                {
                    LEAF leafItem = syncGrdCtrlItemList[e.RowIndex, 0].Tag as LEAF;
                    // Column 2's checkbox value decides whether the leaf joins or leaves the
                    // COMTRADE collection. The click is raised before the value toggles, so an
                    // unchecked value means the box is being checked. Contains checks keep each
                    // leaf in it only once.
                    if (!Convert.ToString(syncGrdCtrlItemList[e.RowIndex, 2].CellValue).Equals(syncGrdCtrlItemList[e.RowIndex, 2].CheckBoxOptions.CheckedValue))
                    {
                        if (leafItem != null)
                        {
                            if (!comtradeLeafCollection.Contains(leafItem))
                            {
                                comtradeLeafCollection.Add(leafItem);
                            }
                        }
                    }
                    else
                    {
                        if (comtradeLeafCollection.Contains(leafItem))
                            comtradeLeafCollection.Remove(leafItem);
                    }
                }
            }
        }

       
        
        /// <summary>
        /// Polls every 50 ms and asks m_GlobalVars to log the current COMTRADE values. The endless
        /// loop ends only when an exception escapes it, and that exception is logged under
        /// TrendContainer-GetDataOnPeriod.
        /// </summary>
        private void GetDataOnPeriod()
        {
            try
            {
                while (true)
                {
                    System.Threading.Thread.Sleep(50);
                    m_GlobalVars.LogComTradeVals();
                }
            }
            catch (Exception err)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("TrendContainer-GetDataOnPeriod", err);
            }
        }
        /// <summary>
        /// Deletes the selected layout and then writes the editor state and flags a pending save.
        /// These two steps run after btnDeleteFile_Click returns whatever it did, since that
        /// handler gives back no result.
        /// </summary>
        private void btnFileDelete_Click(object sender, EventArgs e)
        {
            if (this.cmbFileName.SelectedIndex != -1)
            {
                btnDeleteFile_Click(null, null);
                writeToFile(true, false, true);
                m_GlobalVars._FileSavingPending = true;
            }
        }

        /// <summary>
        /// Shows the clicked node's tagged object (a chart or a series) in the property grid.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null)
            {
               propertyGrid.SelectedObject = e.Node.Tag;
            }
            // Right-clicking selects the node too, so actions taken from a context menu apply to
            // the node under the mouse.
            if (e.Button == MouseButtons.Right)
            {
                treeView.SelectedNode = e.Node;
            }

            
        }

        /// <summary>
        /// Adds a chart of a user-chosen type to the tree and to the live trend view. A real layout
        /// must be selected first.
        /// </summary>
        private void btnAddChart_Click(object sender, EventArgs e)
        {
            if (cmbFileName.SelectedIndex == -1)
            {
                MessageBox.Show(sSelectaFileMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbFileName.Focus();
                return;
            }

            // The "-Select" entry can be selected but is not a layout, so it is rejected like no
            // selection.
            if (cmbFileName.Text == "-Select")
            {
                MessageBox.Show(sSelectaFileMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbFileName.Focus();
                return;
            }

          

            frmChartType frm = new frmChartType();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DChart ChartSet = new DChart();
                ChartSet.Type = frm.Type;
                // The name is the chart type plus a 1-based position, e.g. a third chart of type
                // Line is "LineChart_3". If that name is taken the number is raised until it is
                // unique.
                int iChartNo = treeView.Nodes.Count + 1;
                while (ChartNameExists(ChartSet.Type + "Chart_" + iChartNo))
                {
                    iChartNo++;
                }
                ChartSet.Name = ChartSet.Type + "Chart_" + iChartNo;
                TreeNode node = new TreeNode();
                node.Text = ChartSet.Name;
                node.Tag = ChartSet;
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
                treeView.Nodes.Add(node);
                // The new node is selected so the user can go on with it straight away.
                treeView.SelectedNode = treeView.Nodes[treeView.Nodes.Count - 1];
                // The trend view is rebuilt from every chart in the tree. The last argument is
                // true only when the unit combo's first entry is selected.
                m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false);
                // Marks the layout changed so it is written on the next file switch or when a new
                // layout is started.
                m_bGooseModified = true;
            }
        }

        /// <summary>
        /// Checks top-level nodes only, and only those tagged with a DChart, for an exact,
        /// case-sensitive name match.
        /// </summary>
        private bool ChartNameExists(string sName)
        {
            foreach (TreeNode tNode in treeView.Nodes)
            {
                DChart chart = tNode.Tag as DChart;
                if (chart != null && chart.Name == sName)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
