/*
 * Saves and reloads SV trend layouts, which are stored as Private elements inside an SCL XML
 * document, and handles the tree edits (groups, charts, series) that make up a layout. WriteToFile
 * gets a document from GetXmlDocToWrite: the loaded file, the in-memory
 * m_GlobalVars.XmlDocForSVTrend, or a new SCL/SV skeleton. It makes sure
 * SCL/SV[1]/Private[@type='TrendConfig']/TrendType[@type='SVTrendConfig'] exists, then rebuilds
 * the FileName element for the current layout from the form controls and the treeView's group,
 * chart and series nodes. It passes the result to SaveConfigurationInFile, which writes to disk
 * only when the document came from an existing file. Deleting, selecting and listing layouts read
 * the same XPath, and the handlers share m_bModified, loadFromFile, rangeList and
 * m_GlobalVars._ActivateSVTrendFile.
 */
#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Xml;
using System.Resources;
using System.Reflection;
using Ionic.Zip;

#endregion

namespace Obsaro
{
    public partial class frmSVTrendContainer : Form
    {
        /// <summary>
        /// Rebuilds the current layout's FileName element and saves the document. Any exception is
        /// logged and swallowed, so m_bModified stays true when the save fails partway.
        /// </summary>
        private void WriteToFile(string FileName, bool _showWarning)
        {
            try
            {
                GSXFileCreator _GSxCreator = new GSXFileCreator(m_GlobalVars);
                bool bFileExist = false;
                // bFileExist comes back true only when FileName was loaded from disk. A null
                // document means building it failed, so nothing is written.
                XmlDocument _XMLDoc = GetXmlDocToWrite(FileName, ref bFileExist);
                if (_XMLDoc == null)
                    return;
                string sTrendType = "SVTrendConfig";

                // local-name() matches elements whatever namespace prefix they carry, and [1]
                // limits every path in this file to the first SV element.
                XmlNodeList _NodeList = _XMLDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='SV'][1]
                                                        /*[local-name()='Private'][@type='TrendConfig']");

                if (_NodeList != null)
                {
                    if (_NodeList.Count == 0)
                    {

                        // When there is no TrendConfig Private yet, an SV element must exist
                        // before AddPrivateAtFirst can place the Private under SV[1].
                        _NodeList = _XMLDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='SV'][1]");
                        if (_NodeList != null)
                        {
                            if (_NodeList.Count == 0)
                            {
                                // The SV element is created without a namespace and appended to
                                // the document element; the local-name() paths still find it.
                                XmlElement _XMLElem = _XMLDoc.CreateElement("SV");
                                _XMLDoc.DocumentElement.AppendChild(_XMLElem);
                            }
                        }
                        _GSxCreator.AddPrivateAtFirst(_XMLDoc, "/*[local-name()='SCL']/*[local-name()='SV'][1]",
                             "Private", "type", "TrendConfig");
                    }

                }
                else
                {
                    _GSxCreator.AddPrivateAtFirst(_XMLDoc, "/*[local-name()='SCL']/*[local-name()='SV'][1]", "Private",
                         "type", "TrendConfig");
                }
                // Continuous and FitWindow are written only when the TrendType element is first
                // created, so an existing TrendType keeps its stored values.
                _NodeList = _XMLDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='SV'][1]
                                                /*[local-name()='Private'][@type='TrendConfig']/*[local-name() = 'TrendType'][@type='" + sTrendType + "']");
                if (_NodeList != null)
                {
                    if (_NodeList.Count == 0)
                    {
                        _GSxCreator.AddPrivateElementInaPath(_XMLDoc, "/*[local-name()='SCL']/*[local-name()='SV'][1]/*[local-name()='Private'][@type='TrendConfig']",
                                                             "esel:TrendType", "type", sTrendType,"Continuous",rdbContinuous.Checked.ToString().ToLower(), 
                                                             "FitWindow", rdbFitWindow.Checked.ToString().ToLower());
                    }
                }
                else
                {
                    _GSxCreator.AddPrivateElementInaPath(_XMLDoc, "/*[local-name()='SCL']/*[local-name()='SV'][1]/*[local-name()='Private'][@type='TrendConfig']",
                                                          "esel:TrendType", "type", sTrendType, "Continuous", rdbContinuous.Checked.ToString().ToLower(),
                                                          "FitWindow", rdbFitWindow.Checked.ToString().ToLower());
                }
                // _lblFileName holds the layout last loaded through the combo box. The combo text
                // is used only while the label is empty.
                string _sFileName = _lblFileName.Text != "" ? _lblFileName.Text : cmbFileName.Text;

                // The layout name is written as an XPath string literal, so it is matched
                // literally against the Name attribute of FileName.
                string _sAcessPath = @"/*[local-name()='SCL']/*[local-name()='SV'][1]
                                                        /*[local-name()='Private'][@type='TrendConfig'] /*[local-name() = 'TrendType'][@type='" + sTrendType + "']/*[local-name()='FileName'][@Name=" + XPathLiteral(_sFileName) + "] ";


                // The path matches the FileName elements that carry this layout's name. They are
                // removed so that the element added below replaces the old entry instead of
                // sitting next to it.
                XmlNodeList _FilenameList = _XMLDoc.SelectNodes(_sAcessPath);

                if (_FilenameList != null)
                {
                    if (_FilenameList.Count > 0)
                    {
                        for (int i = 0; i < _FilenameList.Count; i++)
                        {
                            _NodeList[0].RemoveChild(_FilenameList[i]);
                        }
                    }
                }
                // Trigger option encoding: "1" when rBtnTrigger is checked, otherwise "2" when
                // chkSValongGOOSE is checked, otherwise "0". rBtnTrigger wins if both are set.
                string _triggerOption = "0";
                if (rBtnTrigger.Checked)
                    _triggerOption = "1";
                else if (chkSValongGOOSE.Checked)
                    _triggerOption = "2";
                // The new FileName element goes directly under TrendType, with every setting
                // stored as an attribute. Booleans are lowercased to "true"/"false", and the
                // up-down controls are written through Value.ToString().
                string _sPrivateAcessPath = @"/*[local-name()='SCL']/*[local-name()='SV'][1]
                                                        /*[local-name()='Private'][@type='TrendConfig']/*[local-name()='TrendType'][@type='" + sTrendType + "'] ";
                _GSxCreator.AddPrivateElementInaPath(_XMLDoc, _sPrivateAcessPath, "esel:FileName", "Name", _sFileName,
                                                     "WindowDuration", txtWindowDuration.Text,
                                                     "UseSourceTime", rBtnTimeStamp.Checked.ToString().ToLower(),
                                                     "LogCOMTRADEFile", chkComtradeLog.Checked.ToString().ToLower(),
                                                     "MinLogPeriod", minTxtPeriod.Value.ToString(),
                                                     "SecLogPeriod", secTxtPeriod.Value.ToString(),
                                                     "TriggerOption", _triggerOption,
                                                     "PreTrigger", txtPreVal.Text,
                                                     "PostTrigger", txtPostVal.Text,
                                                     "AlignmentCheck", chkAlgnSmplCount.Checked.ToString().ToLower()
                                                     );

                // Declared once for the whole walk, so it carries over from one series to the
                // next. A series whose Tag is not SVChannels reuses the previous value, or "" if
                // no such series came before it.
                string _sMACAddress = "";
                // Tree levels map to the XML hierarchy: level 0 nodes tagged DGroup, level 1 nodes
                // tagged DChart, level 2 nodes tagged DSeries. Nodes with any other tag are
                // skipped along with their children.
                foreach (TreeNode _trNodeGrp in treeView.Nodes)
                {
                    if (_trNodeGrp.Tag is DGroup)
                    {
                        DGroup _dGroup = _trNodeGrp.Tag as DGroup;
                        // _sAcessPath now matches the FileName element added just above, so each
                        // Group lands under the freshly written layout.
                        _GSxCreator.AddPrivateElementInaPath(_XMLDoc, _sAcessPath, "esel:Group",
                                                            "GroupName", _dGroup.GroupName,
                                                                  "DisplayName", _dGroup.DisplayName,
                                                            "GroupIndex", _dGroup.GroupIndex.ToString());


                        // Charts are placed under the Group whose GroupName matches, so each chart
                        // sits under its own group element.
                        string _sAcessPathChart = @"/*[local-name()='SCL']/*[local-name()='SV'][1]
                                                        /*[local-name()='Private'][@type='TrendConfig'] /*[local-name() = 'TrendType'][@type='" + sTrendType + "']/*[local-name()='FileName'][@Name=" + XPathLiteral(_sFileName) + "]/*[local-name()='Group'][@GroupName='" + _dGroup.GroupName + "'] ";


                        foreach (TreeNode _trNodeChart in _trNodeGrp.Nodes)
                        {
                            if (_trNodeChart.Tag is DChart)
                            {
                                // Row restarts at 1 for each chart and counts only DSeries nodes,
                                // so the third series of a chart gets Row "3".
                                int iRow = 1;
                                DChart _dChart = _trNodeChart.Tag as DChart;
                                _GSxCreator.AddPrivateElementInaPath(_XMLDoc, _sAcessPathChart, "esel:Chart", "Name", _dChart.Name,
                                    "Height", _dChart.Height.ToString());

                                foreach (TreeNode _trSeries in _trNodeChart.Nodes)
                                {
                                    if (_trSeries.Tag is DSeries)
                                    {
                                        DSeries _dSeries = _trSeries.Tag as DSeries;
                                        int sampleCount = 0, sampleRate = 0;
                                        string sampleID = "";
                                        if (_dSeries.Tag is SVChannels)
                                        {
                                            SVChannels _sVChannels = _dSeries.Tag as SVChannels;
                                            // SeriesDetails is the selected MAC address and
                                            // channel ID joined by a dot; for example, MAC "<mac>"
                                            // and channel 5 give "<mac>.5".
                                            _sMACAddress = (_dSeries.Tag as SVChannels).selectedMACAddress + "." + (_dSeries.Tag as SVChannels).channelID;
                                            sampleCount = (_dSeries.Tag as SVChannels).selectedSmplCount;
                                            sampleRate = (_dSeries.Tag as SVChannels).selectedSmplRate;
                                            sampleID = (_dSeries.Tag as SVChannels).selectedSVID;
                                        }

                                        // ChartType is always written as "Point". Color uses
                                        // Color.Name, which is the known color name, or the hex
                                        // ARGB value for colors that have no name.
                                        _GSxCreator.AddPrivateElementInaPath(_XMLDoc, _sAcessPathChart + "/*[local-name()='Chart'][@Name='" + _dChart.Name + "']",
                                            "esel:TrendPosition", "Row", Convert.ToString(iRow),
                                            "SampleID", sampleID,
                                            "SeriesDetails", _sMACAddress,
                                            "Color", _dSeries.SeriesColor.Name,
                                            "ChartType", "Point",
                                            "ComtradeLog", _dSeries.ComtradeLog.ToString().ToLower(),
                                            "DisplayName", _dSeries.DisplayName,
                                            "SampleCount", sampleCount.ToString(),
                                            "SampleRate", sampleRate.ToString(),
                                            "ChannelIndex", _dSeries.channelIndex.ToString(),
                                            "ScaleFactor", _dSeries.channelScaleFactor.ToString(),
                                            "OffSet", _dSeries.channelOffSet.ToString());
                                        iRow++;
                                    }
                                }
                            }
                        }
                    }
                }

                // The combo text is recorded as the active layout before the document is saved.
                m_GlobalVars._ActivateSVTrendFile = cmbFileName.Text;

                _GSxCreator.AddActiveWidgetTrendName(_XMLDoc, false, true);

                // SaveConfigurationInFile decides between disk and memory from bFileExist.
                // m_bModified is cleared only when no exception occurred before this point.
                SaveConfigurationInFile(FileName, _XMLDoc, bFileExist);
                m_bModified = false;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes the document to FileName only when it was loaded from there. Otherwise it keeps
        /// the document in m_GlobalVars.XmlDocForSVTrend, where GetXmlDocToWrite, FillFilelist and
        /// LoadFileNames pick it up. Save errors are logged, not rethrown.
        /// </summary>
        private void SaveConfigurationInFile(string FileName, XmlDocument _XMLDoc, bool bFileExist)
        {
            try
            {
                if (bFileExist)
                {
                    _XMLDoc.Save(FileName);
                }
                else
                {
                    m_GlobalVars.XmlDocForSVTrend = _XMLDoc;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Picks the document to edit in this order: the file at FileName if it loads, then the
        /// shared in-memory document, then a new SCL root with one empty SV child. FileExist
        /// reports only the first case. Returns null only if an unexpected exception escapes the
        /// outer block.
        /// </summary>
        private XmlDocument GetXmlDocToWrite(string FileName, ref bool FileExist)
        {
            try
            {
                XmlDocument _XMLDoc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external resources such as
                // DTDs that the file references.
                _XMLDoc.XmlResolver = null;
                bool fileFound = false;
                try
                {
                    if (FileName.Length > 0 && File.Exists(FileName))
                    {
                        // fileFound is set only after Load succeeds. A missing or unreadable file
                        // falls through to the other sources, and read errors are logged.
                        _XMLDoc.Load(FileName);
                        fileFound = true;
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                XmlElement xt_root = null;
                bool newSCLCreated = false;
                if (!fileFound && m_GlobalVars.XmlDocForSVTrend != null)
                {
                    // This is the shared instance itself, not a copy, so the caller's edits change
                    // m_GlobalVars.XmlDocForSVTrend directly.
                    _XMLDoc = m_GlobalVars.XmlDocForSVTrend;
                    newSCLCreated = true;
                }

                if (!newSCLCreated && !fileFound)
                {
                    // A new skeleton gives the callers' XPaths an SCL/SV[1] to attach Private
                    // elements to.
                    xt_root = _XMLDoc.CreateElement("SCL");
                    _XMLDoc.AppendChild(xt_root);

                    xt_root.AppendChild(_XMLDoc.CreateElement("SV"));
                }
                FileExist = fileFound;
                return _XMLDoc;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
        }

        #region Private functions

        /// <summary>
        /// Runs the delete flow, then calls writeToFile and marks the GCS file as having unsaved
        /// changes. Nothing happens when no layout is selected.
        /// </summary>
        private void btnFileDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbFileName.SelectedIndex != -1)
                {
                    btnDeleteFile_Click(null, null);
                    writeToFile(true, false, true);
                    m_GlobalVars._FileSavingPending = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the selected layout's FileName element from the
        /// loaded GCS file or the in-memory document, saves, and resets the editor.
        /// </summary>
        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            try
            {
                string strModeName = "";
                if (cmbFileName.SelectedIndex == -1)
                {
                    MessageBox.Show(sSelectaFileMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbFileName.Focus();
                    return;
                }
                else if (MessageBox.Show(sDeleteFileCnfrmMsg, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                strModeName = "SVTrendConfig";
                bool bFileExist = false;
                XmlDocument _XMLDoc = GetXmlDocToWrite(GStaticVars.sLoadedGCSFile, ref bFileExist);
                if (_XMLDoc == null)
                    return;

                string _sAcessPath = @"/*[local-name()='SCL']/*[local-name()='SV'][1]
                                                        /*[local-name()='Private'][@type='TrendConfig'] /*[local-name() = 'TrendType'][@type='" + strModeName + "']/*[local-name()='FileName'][@Name=" + XPathLiteral(cmbFileName.Text) + "] ";


                XmlNodeList _XMLlist = _XMLDoc.SelectNodes(_sAcessPath);

                if (_XMLlist != null)
                {
                    if (_XMLlist.Count > 0)
                    {
                        // Only the first matching FileName is removed, through its parent, so any
                        // later duplicate with the same name stays.
                        _XMLlist.Item(0).ParentNode.RemoveChild(_XMLlist.Item(0));
                    }
                }
                SaveConfigurationInFile(GStaticVars.sLoadedGCSFile, _XMLDoc, bFileExist);


                // Setting SelectedIndex to -1 raises SelectedIndexChanged. That handler returns
                // after resetting rBtnGoose and clearing groupList, so no layout is loaded.
                cmbFileName.Items.Remove(cmbFileName.Text);
                cmbFileName.SelectedIndex = -1;
                clearChartConfig();
                resetSettings();
                MessageBox.Show(sDeleteFileMsg, frmParent.successMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Switches the editor to the newly selected layout. rBtnGoose is checked and groupList is
        /// cleared on every call, even when the guards below return early.
        /// </summary>
        private void cmbFileName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                rBtnGoose.Checked = true;
                groupList.Clear();
                // These flags block reloads while the combo box is being changed from code.
                if (m_bSelectedChangeHandle || m_onAddFile)
                    return;
                if (cmbFileName.SelectedIndex == -1)
                    return;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // FillFilelist sets loadFromFile while it fills the combo box, so the
                    // selection it makes does not write the previous layout back. Other switches
                    // first save pending edits when m_bModified is set.
                    if (!loadFromFile)
                    {
                        if (m_bModified)
                        {
                            writeToFile(true, false, true);
                            m_GlobalVars._FileSavingPending = true;
                        }

                    }

                    clearChartConfig();

                    m_GlobalVars._ActivateSVTrendFile = cmbFileName.Text;
                    // groupIndex is reset before LoadTrends rebuilds the groups of the chosen
                    // layout.
                    groupIndex = 0;
                    LoadTrends(false, cmbFileName.Text);

                    m_bModified = false;
                    // The label records the loaded layout; WriteToFile prefers it over the combo
                    // text as the name to write.
                    _lblFileName.Text = cmbFileName.Text;
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds an analog chart to the group that holds the selected node, climbing one or two
        /// parents when a chart or series is selected. Selections deeper than level 2, or a level-0
        /// node not tagged DGroup, return without adding anything.
        /// </summary>
        private void btnAddChart_Click(object sender, EventArgs e)
        {
            try
            {
                DChart _dChart = new DChart();
                _dChart.Type = ChartType.SampleValue;
                _AnalogCount++;
                TreeNode node = new TreeNode();

                TreeNode gTrNode = new TreeNode();
                if (treeView.SelectedNode.Level == 0)
                {
                    gTrNode = treeView.SelectedNode;
                }
                else if (treeView.SelectedNode.Level == 1)
                {
                    gTrNode = treeView.SelectedNode.Parent;
                }
                else if (treeView.SelectedNode.Level == 2)
                {
                    gTrNode = treeView.SelectedNode.Parent.Parent;
                }
                else
                {
                    return;
                }


                DGroup _DGroup = new DGroup();
                if (gTrNode.Tag is DGroup)
                {
                    _DGroup = (DGroup)gTrNode.Tag;
                }
                else
                {
                    return;
                }
                // The chart is linked to its group through the group node's Name, not through
                // DGroup.GroupName.
                _dChart.GroupName = gTrNode.Name;
                // A new chart takes the group's name as its SVID, without the "<LD>." that
                // getChartName puts before svID_MAC for a dataset named "<LD>/...": the channel
                // dialog looks the stream up by svID_MAC.
                _dChart.SVID = _DGroup.GroupName;
                // Example: dataset "LD1/x" with svID "S1" and MAC "M" gives group name "LD1.S1_M",
                // and the chart's SVID becomes "S1_M". Without a match, SVID stays equal to the
                // group name.
                foreach (SVDataSet svDataset in m_GlobalVars._SVDatasetCollection)
                    if (svDataset.DatSet.Contains("/") && _DGroup.GroupName == svDataset.DatSet.Split('/')[0] + "." + svDataset.svID + "_" + svDataset.SourceMACAdd)
                        _dChart.SVID = svDataset.svID + "_" + svDataset.SourceMACAdd;

                // _AnalogCount grows on every click, so chart names stay numbered in sequence,
                // e.g. "Analog Chart_3".
                _dChart.Name = "Analog Chart_" + _AnalogCount;
                treeView.SelectedNode = treeView.Nodes[treeView.Nodes.Count - 1];
                AddChartToGroup(_dChart.Name, _dChart, _DGroup, gTrNode);
                // The trend form is refreshed from the whole tree so its charts and groups match
                // what was just added.
                m_frmSVTrend.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked);

                m_frmSVTrend.UpdateGroups(GetGroupsFromTreeView());
                m_bModified = true;
                chartCount++;

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the channel picker for the chart that owns the selected node: a level-1 node is
        /// the chart itself, and a level-2 series uses its parent. A group selection shows
        /// channelError, and deeper levels return silently.
        /// </summary>
        private void btnAddSeries_Click(object sender, EventArgs e)
        {
            string strExists = "";
            if (treeView.SelectedNode == null)
            {
                MessageBox.Show(strChartSelect, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            TreeNode node = null;
            DChart _dChart = null;
            DGroup _DGroup = null;
            if (treeView.SelectedNode.Level == 1)
            {
                node = treeView.SelectedNode;
            }
            else if (treeView.SelectedNode.Level == 2)
            {
                node = treeView.SelectedNode.Parent;
            }
            else
            {
                if (treeView.SelectedNode.Level == 0)
                {
                    MessageBox.Show(channelError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }
            string sGrpName = "";
            string sSVID = "";
            if (node.Tag is DChart)
            {
                _dChart = node.Tag as DChart;
                sGrpName = _dChart.GroupName;
                // A chart loaded without an SVID takes it, and its sample rate, from its first
                // series. If that series' Tag is not SVChannels, the exception is swallowed and
                // SVID stays empty.
                if (string.IsNullOrEmpty(_dChart.SVID))
                {
                    try
                    {
                        if (_dChart.Series.Count > 0)
                        {
                            _dChart.SVID = (_dChart.Series[0].Tag as SVChannels).selectedSVID;
                            _dChart.SampleRate = (_dChart.Series[0].Tag as SVChannels).selectedSmplRate;
                        }
                    }
                    catch { }
                }
                sSVID = _dChart.SVID;

            }
            else if (node.Tag is DGroup)
            {
                // When the resolved node is tagged DGroup, the chart is found among the group's
                // Charts by the node's name.
                _DGroup = node.Tag as DGroup;
                DGroup _dGroup = node.Tag as DGroup;

                foreach (DChart _DGChart in _dGroup.Charts)
                {
                    if (_DGChart.Name == node.Name)
                    {
                        _dChart = _DGChart;
                        sGrpName = _DGroup.GroupName;
                        sSVID = _DGChart.SVID;
                        break;
                    }
                }
            }
            else
            {
                return;

            }

            if (sGrpName == "")
            {
                return;
            }
            try
            {
                string sDataSetName = "";
                // streamRange is the first value enumerated from rangeList, or 0 when the list is
                // empty. 0 hides the sample-rate label instead of showing it.
                if (rangeList.Count > 0)
                {
                    foreach (int range in rangeList.Values)
                    {
                        streamRange = range;
                        break;
                    }
                }
                else
                    streamRange = 0;

                if (streamRange == 0)
                    lblConfigSmplRate.Visible = false;
                else
                    lblConfigSmplRate.Text = smplRate + " " + streamRange.ToString();

                // The dialog is limited to the chart's group and SVID and gets streamRange and the
                // PCAP mode. itemList is cleared first because it returns the channel names the
                // user ticks.
                frmSelectSVDataItem _frmSelectSVDataItem = new frmSelectSVDataItem(m_GlobalVars,
                                                               sGrpName, sSVID, streamRange, rBtnPCAP.Checked);
                _frmSelectSVDataItem.itemList.Clear();
                if (_frmSelectSVDataItem.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;

                    m_SelectedSVItem = _frmSelectSVDataItem.SelectedDataSet;
                    if (m_SelectedSVItem != null)
                    {
                        foreach (SVChannels svChannel in m_SelectedSVItem.channelList)
                        {
                            string[] separator = { "/" };
                            string[] _strArr = m_SelectedSVItem.DatSet.Split(separator, StringSplitOptions.None);
                            // Series name: svID.LD.label when DatSet contains "/", otherwise
                            // svID.MAC.label. For example, svID "S1", DatSet "LD1/LLN0$ds" and
                            // label "Ia" give "S1.LD1.Ia".
                            if (_strArr.Length > 1)
                                sDataSetName = m_SelectedSVItem.svID + "." + _strArr[0] + "." + svChannel.selectedDefaultLabel;
                            else
                                sDataSetName = m_SelectedSVItem.svID + "." + m_SelectedSVItem.SourceMACAdd + "." + svChannel.selectedDefaultLabel;
                            // Only channels ticked in the dialog are added. Names already present
                            // in a chart are collected in strExists and reported once after the
                            // loop.
                            if (_frmSelectSVDataItem.itemList.Contains(sDataSetName))
                            {
                                string strSeriesDetails = "";
                                if (isSeriesAddedInChart(sDataSetName, ref strSeriesDetails))
                                {
                                    strExists = strExists + sDataSetName + "\n";
                                }
                                else
                                {
                                    AddSeriesToChart(sDataSetName, svChannel.channelID, svChannel,_dChart,
                                        node, svChannel.selectedSmplOrder, svChannel.selectedSmplType);

                                    // The first channel added to a group fixes that group's sample
                                    // rate in rangeList; later channels do not change it.
                                    if (!rangeList.ContainsKey(sGrpName))
                                        rangeList.Add(sGrpName, svChannel.selectedSmplRate);
                                    if (rangeList.Count > 0)
                                    {
                                        foreach (int range in rangeList.Values)
                                        {
                                            streamRange = range;
                                            lblConfigSmplRate.Text = smplRate + " " + streamRange;
                                            break;
                                        }
                                    }
                                    lSeriesCount++;
                                    // Each added channel is kept once in comtradeSVCollection.
                                    if (!comtradeSVCollection.Contains(svChannel))
                                        comtradeSVCollection.Add(svChannel);
                                }
                            }
                        }
                        if (strExists != "")
                        {
                            // This English text is used unless the localized resource string
                            // loads; any resource error keeps it.
                            string Msg = "Following Channels are already added in the chart\n";
                            try
                            {
                                string resourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager res_man = new ResourceManager(resourceFile, typeof(frmParent).Assembly);
                                Msg = res_man.GetString("frmSelectSVTrendContainerString2");
                            }
                            catch
                            { }
                            MessageBox.Show(Msg + "\n" + strExists, "SV Trend", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                // The layout is marked modified even when the dialog is cancelled or adding fails.
                m_bModified = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Takes the first pCapLst entry whose svID matches, or a default-constructed struct when
        /// none does, and builds the channel dialog from it. All exceptions are swallowed.
        /// </summary>
        private void fillPCAPChannels(string strGrpName, string strSVID)
        {
            try
            {
                SVHelper.PCAPSV_Struct _sel;
                _sel = new SVHelper.PCAPSV_Struct();
                foreach (SVHelper.PCAPSV_Struct _pData in pCapLst)
                {
                    if (_pData.svID == strSVID)
                    {
                        _sel = _pData;
                        break;
                    }
                }


                try
                {
                    frmSelectSVDataItem _frmSelectSVDataItem = new frmSelectSVDataItem(m_GlobalVars, _sel);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refills the layout list from the loaded GCS file, or from the in-memory document when no
        /// file path is set. A Load failure is not caught here and reaches the caller.
        /// </summary>
        public void FillFilelist()
        {
            cmbFileName.Items.Clear();
            chartCount = 0;

            // loadFromFile stays true while the list is filled, so the selection change it
            // triggers does not save anything; it is reset on both return paths.
            loadFromFile = true;
            XmlDocument _XMlDoc = new XmlDocument();
            _XMlDoc.XmlResolver = null;
            if (GStaticVars.sLoadedGCSFile.Length > 0)
            {
                _XMlDoc.Load(GStaticVars.sLoadedGCSFile);
            }
            else
            {
                _XMlDoc = m_GlobalVars.XmlDocForSVTrend;
            }

            if (_XMlDoc == null)
            {
                loadFromFile = false;
                return;
            }

            string _sAcessPath = @"/*[local-name()='SCL']/*[local-name()='SV'][1]   /*[local-name()='Private'][@type='TrendConfig']/*[local-name() = 'TrendType'][@type='SVTrendConfig']  /*[local-name()='FileName']";


            XmlNodeList _XmlNodelist = _XMlDoc.SelectNodes(_sAcessPath);
            foreach (XmlNode _node in _XmlNodelist)
            {
                // FileName elements without a Name attribute are skipped.
                if (_node.Attributes["Name"] != null)
                    cmbFileName.Items.Add(_node.Attributes["Name"].Value);
            }
            // Selecting index 0 raises SelectedIndexChanged. With an empty list the combo text is
            // "", and LoadTrends is called with that.
            if (cmbFileName.Items.Count > 0)
                cmbFileName.SelectedIndex = 0;
            LoadTrends(false, cmbFileName.Text);
            loadFromFile = false;

        }

        /// <summary>
        /// Refills the combo box with layout names and errors are logged. Returns early with the
        /// box already cleared when the document has no FileName elements.
        /// </summary>
        private void LoadFileNames()
        {
            try
            {
                XmlDocument _XMlDoc = new XmlDocument();
                _XMlDoc.XmlResolver = null;
                if (GStaticVars.sLoadedGCSFile.Length > 0)
                {
                    _XMlDoc.Load(GStaticVars.sLoadedGCSFile);
                }
                else
                {
                    _XMlDoc = m_GlobalVars.XmlDocForSVTrend;
                }
                if (_XMlDoc == null)
                    return;
                cmbFileName.Items.Clear();

                string sTrendType = "SVTrendConfig";
                XmlNodeList _XmlNodelist = _XMlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='SV'][1]  /*[local-name()='Private'][@type='TrendConfig']  /*[local-name() = 'TrendType'][@type='" + sTrendType + "']/*[local-name()='FileName']");

                if (_XmlNodelist == null)
                    return;
                if (_XmlNodelist.Count == 0)
                    return;
                foreach (XmlNode _node in _XmlNodelist)
                {
                    // Inserting at index 0 lists the names in reverse document order. A FileName
                    // without a Name attribute throws, and the exception is logged with the list
                    // only partly filled.
                    cmbFileName.Items.Insert(0, _node.Attributes["Name"].Value);
                }

                cmbFileName.Text = m_GlobalVars._ActivateSVTrendFile;
                // Items[0] is the last FileName in document order because of the Insert(0) above,
                // and it is the text the combo box ends with.
                cmbFileName.Text = cmbFileName.Items[0].ToString();


                _XmlNodelist = _XMlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='SV'][1]  /*[local-name()='Private'][@type='TrendConfig']  /*[local-name() = 'TrendType'][@type='" + sTrendType + "']/*[local-name()='FileName'] /*[local-name() = 'TrendPosition']");

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion
    }
}
