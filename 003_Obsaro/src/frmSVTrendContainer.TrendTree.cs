/*
 * Builds and edits a three-level tree of sampled-value trend groups, charts and series, and keeps
 * it in step with the trend display form and with several shadow collections. LoadTrends reads the
 * layout and capture options for one file name from an XML configuration document, which is either
 * freshly loaded or cached in global state, and fills the tree. Each tree node's Tag holds the
 * DGroup, DChart or DSeries it shows, and each DSeries built here gets a ComtradeSeries twin in
 * its chart. Loads, deletions and chart edits end by passing GetChartsFromTreeView and
 * GetGroupsFromTreeView to m_frmSVTrend so the display follows the tree. Property-grid edits are
 * checked against values cached on selection and are written back into the global SV dataset
 * collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace Obsaro
{
    public partial class frmSVTrendContainer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the whole tree for the configuration entry whose FileName Name equals File.
        /// When LoadSV is true, LoadFileNames runs first. All per-load state (channel collection,
        /// range map, group list, series and group counters) is reset before parsing, so calling
        /// this twice does not accumulate entries. Failures inside the body are logged rather than
        /// thrown.
        /// </summary>
        public void LoadTrends(bool LoadSV, String File)
        {
            if (LoadSV)
                LoadFileNames();
            // These resets must happen before parsing, because the loops below only add to these
            // collections and counters and never check for entries left over from an earlier load.
            this.comtradeSVCollection.Clear();
            rangeList.Clear();
            lSeriesCount = 0;
            groupIndex = 0;
            groupList.Clear();

            XmlDocument xmlGCSDocument = new XmlDocument();

            try
            {

                // The tree is emptied and the empty state is pushed to the display form right
                // away, so the charts are cleared even if parsing later returns early or fails.
                treeView.Nodes.Clear();
                m_frmSVTrend.UpdateCharts(GetChartsFromTreeView(),chkComtradeLog.Checked, rBtnTimeStamp.Checked);
                m_frmSVTrend.UpdateGroups(GetGroupsFromTreeView());
                // When a configuration file path is set, the document is loaded from disk and
                // cached in m_GlobalVars for later calls. Otherwise the cached document is reused,
                // and it may be null if nothing was ever loaded.
                if (GStaticVars.sLoadedGCSFile.Length > 0)
                {
                    xmlGCSDocument.Load(GStaticVars.sLoadedGCSFile);
                    m_GlobalVars.XmlDocForSVTrend = xmlGCSDocument;
                }
                else
                    xmlGCSDocument = m_GlobalVars.XmlDocForSVTrend;

                // This return still runs the finally block, so the display form, the Add button
                // and the file combo are refreshed even when there is no document.
                if (xmlGCSDocument == null)
                    return;
                // Selects every Group element under the matching FileName entry inside the first
                // SV element's TrendConfig block. local-name() matches elements whatever namespace
                // they carry. File is inserted through XPathLiteral so that quotes in the name
                // cannot break the expression.
                String trCongigXPath = "/*[local-name()='SCL']/*[local-name()='SV'][1]   " +
                                                                              "/*[local-name()='Private'][@type='TrendConfig']/*[local-name() = 'TrendType'][@type='SVTrendConfig']" +
                                                                              "  /*[local-name()='FileName'][@Name=" + XPathLiteral(File) + "] /*[local-name()='Group']";

                // Same path without the trailing Group step, so it selects the FileName element
                // itself, which carries the capture options as attributes.
                String trSMPConfigXPath = "/*[local-name()='SCL']/*[local-name()='SV'][1]   " +
                                                                       "/*[local-name()='Private'][@type='TrendConfig']/*[local-name() = 'TrendType'][@type='SVTrendConfig']" +
                                                                       "  /*[local-name()='FileName'][@Name=" + XPathLiteral(File) + "]";

                XmlNodeList smpConfigList = xmlGCSDocument.SelectNodes(trCongigXPath);
                XmlNodeList gccList = xmlGCSDocument.SelectNodes(trSMPConfigXPath);

                // Only the first matching FileName element is used for options. Each attribute is
                // applied only if present. A parse failure, for example "yes" for a Boolean,
                // throws, is logged, and skips every option after it, while the Group parsing
                // below still runs.
                if (gccList != null && gccList.Count > 0)
                {
                    try
                    {
                        if (gccList[0].Attributes["Continuous"] != null)
                            rdbContinuous.Checked = Boolean.Parse(gccList[0].Attributes["Continuous"].Value);
                        if (gccList[0].Attributes["FitWindow"] != null)
                            rdbFitWindow.Checked = Boolean.Parse(gccList[0].Attributes["FitWindow"].Value);
                        if (gccList[0].Attributes["WindowDuration"] != null)
                            this.txtWindowDuration.Text = gccList[0].Attributes["WindowDuration"].Value;
                        if (gccList[0].Attributes["UseSourceTime"] != null)
                        {
                            // The two time-source radio buttons are set to opposite values from
                            // the one attribute: "true" checks the source-timestamp button and
                            // clears the arrival-time button.
                            rBtnTimeStamp.Checked = Boolean.Parse(gccList[0].Attributes["UseSourceTime"].Value);
                            rBtnArrivalTime.Checked = !Boolean.Parse(gccList[0].Attributes["UseSourceTime"].Value);
                        }
                        if (gccList[0].Attributes["LogCOMTRADEFile"] != null)
                            chkComtradeLog.Checked = Boolean.Parse(gccList[0].Attributes["LogCOMTRADEFile"].Value);
                        if (gccList[0].Attributes["MinLogPeriod"] != null)
                            minTxtPeriod.Value = decimal.Parse(gccList[0].Attributes["MinLogPeriod"].Value);
                        if (gccList[0].Attributes["SecLogPeriod"] != null)
                            secTxtPeriod.Value = decimal.Parse(gccList[0].Attributes["SecLogPeriod"].Value);
                        // TriggerOption 0 selects instant capture, 1 selects triggered capture,
                        // and 2 selects SV-along-GOOSE. Any other number leaves the current
                        // selection unchanged.
                        if (gccList[0].Attributes["TriggerOption"] != null)
                        {
                            int triggerTypeNum = int.Parse(gccList[0].Attributes["TriggerOption"].Value);
                            if (triggerTypeNum == 0)
                                this.rBtnInstant.Checked = true;
                            else if (triggerTypeNum == 1)
                                this.rBtnTrigger.Checked = true;
                            else if (triggerTypeNum == 2)
                                chkSValongGOOSE.Checked = true;

                            // PreTrigger and PostTrigger are read only while the trigger button is
                            // checked. If either attribute is absent, the access throws into the
                            // catch below and AlignmentCheck is not applied.
                            if (rBtnTrigger.Checked)
                            {
                                this.txtPreVal.Text = gccList[0].Attributes["PreTrigger"].Value;
                                this.txtPostVal.Text = gccList[0].Attributes["PostTrigger"].Value;
                            }
                        }
                        if (gccList[0].Attributes["AlignmentCheck"] != null)
                            this.chkAlgnSmplCount.Checked = Boolean.Parse(gccList[0].Attributes["AlignmentCheck"].Value);


                    }
                    catch (System.Exception exp)
                    {
                        LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                    }
                }

                // Without any Group elements the tree stays empty; the early return still reaches
                // the finally block.
                if (smpConfigList == null)
                    return;

                if (smpConfigList.Count == 0)
                    return;

                Color grpColor = Color.Green;
                TreeNode NodeGroup = null;
                // Each Group element becomes a top-level tree node whose Tag is a new DGroup. Its
                // children become chart nodes, and their children become series nodes, giving the
                // three levels that the delete handler tells apart by node level.
                foreach (XmlNode gcb in smpConfigList)
                {
                    DGroup group = new DGroup();
                    try
                    {
                        // The group name is also recorded in groupList. A Group element without
                        // GroupName adds nothing to groupList and keeps whatever default DGroup
                        // gives.
                        if (gcb.Attributes["GroupName"] != null)
                        {
                            group.GroupName = gcb.Attributes["GroupName"].Value;
                            groupList.Add(group.GroupName);
                        }

                        if (gcb.Attributes["DisplayName"] != null)
                        {
                            group.DisplayName = gcb.Attributes["DisplayName"].Value;
                        }
                        if (gcb.Attributes["GroupIndex"] != null)
                        {
                            group.GroupIndex = Convert.ToInt32(gcb.Attributes["GroupIndex"].Value);
                        }
                        // The node key is GroupName and the visible text is DisplayName. Image
                        // index 2 marks group nodes, 0 marks chart nodes and 1 marks series nodes.
                        NodeGroup = treeView.Nodes.Add(group.GroupName, group.DisplayName, 2, 2);
                        NodeGroup.Tag = group;
                        NodeGroup.ImageIndex = 2;
                        groupIndex++;
                        NodeGroup.SelectedImageIndex = 2;

                    }
                    catch (System.Exception g_exp)
                    {
                        LogUtils.Instance.WriteToLog(g_exp.Message + "\t" + g_exp.StackTrace);
                    }

                    // Every child element of a Group is treated as a chart. Name and Height are
                    // optional here; a missing one leaves the DChart default.
                    foreach (XmlNode SmpChartNode in gcb.ChildNodes)
                    {
                        TreeNode NodeChart = null;
                        DChart chart = new DChart();
                        try
                        {
                            if (SmpChartNode.Attributes["Name"] != null)
                            {
                                chart.Name = SmpChartNode.Attributes["Name"].Value;
                            }
                            if (SmpChartNode.Attributes["Height"] != null)
                            {
                                chart.Height = SmpChartNode.Attributes["Height"].Value;
                            }
                        }
                        catch (System.Exception ch_exp)
                        {
                            LogUtils.Instance.WriteToLog(ch_exp.Message + "\t" + ch_exp.StackTrace);
                        }
                        // The chart is linked to its group in three places: its GroupName, the
                        // tree (as a child node carrying the DChart as Tag) and group.Charts.
                        chart.GroupName = group.GroupName;
                        NodeChart = NodeGroup.Nodes.Add(chart.Name, chart.Name, 0, 0);
                        chart.Type = ChartType.SampleValue;
                        // The node at Count - 1 is the one just added, so the Tag lands on this
                        // chart's node.
                        NodeGroup.Nodes[NodeGroup.Nodes.Count - 1].Tag = chart;
                        group.Charts.Add(chart);
                        chartCount++;

                        // Every child of a chart element is a series. Color, ChartType,
                        // SeriesDetails, DisplayName, SampleID, SampleCount, SampleRate,
                        // ScaleFactor, OffSet and ChannelIndex are all read without null checks. A
                        // missing one throws; the catch logs it and moves to the next series,
                        // without undoing the steps already run for that series.
                        foreach (XmlNode SmpSeriesNode in SmpChartNode.ChildNodes)
                        {
                            TreeNode NodeSeries = null;
                            DSeries series = new DSeries();
                            series.yValues = new List<double>();
                            try
                            {
                                // GetColor is given Green as its fallback, so a series color that
                                // cannot be resolved shows as green.
                                grpColor = GStaticVars.GetColor(SmpSeriesNode.Attributes["Color"].Value, Color.Green);
                                series.SeriesColor = grpColor;
                                if (SmpSeriesNode.Attributes["ChartType"].Value.Length != 0)
                                {
                                    String gocChartType = SmpSeriesNode.Attributes["ChartType"].Value;
                                }
                                String seriesDetails = SmpSeriesNode.Attributes["SeriesDetails"].Value;

                                // The channel's second argument is the SeriesDetails text before
                                // its first '.', e.g. "abc.ch1" gives "abc". SampleCount and
                                // SampleRate are parsed as integers, so non-numeric text throws
                                // here.
                                SVChannels lSVChannels = new SVChannels(SmpSeriesNode.Attributes["DisplayName"].Value, seriesDetails.Split(new Char[] { '.' })[0],
                                                                     SmpSeriesNode.Attributes["SampleID"].Value, Convert.ToInt32(SmpSeriesNode.Attributes["SampleCount"].Value), Convert.ToInt32(SmpSeriesNode.Attributes["SampleRate"].Value));
                                // streamRange and the sample-rate label end up showing the rate of
                                // the last series read. rangeList keeps only the first rate seen
                                // for each group name, because later series of the same group fail
                                // the ContainsKey test.
                                streamRange = Convert.ToInt32(SmpSeriesNode.Attributes["SampleRate"].Value);
                                this.lblConfigSmplRate.Text = this.smplRate + " " + streamRange.ToString();
                                if (!rangeList.ContainsKey(group.GroupName))
                                    rangeList.Add(group.GroupName, streamRange);
                                // Contains relies on SVChannels equality, so a channel that
                                // compares equal to one already collected is not added twice.
                                if (!this.comtradeSVCollection.Contains(lSVChannels)) this.comtradeSVCollection.Add(lSVChannels);

                                series.SeriesName = seriesDetails;
                                series.DisplayName = SmpSeriesNode.Attributes["DisplayName"].Value;
                                series.channelScaleFactor = Convert.ToDouble(SmpSeriesNode.Attributes["ScaleFactor"].Value);
                                series.channelOffSet = Convert.ToDouble(SmpSeriesNode.Attributes["OffSet"].Value);
                                series.channelIndex = Convert.ToInt32(SmpSeriesNode.Attributes["ChannelIndex"].Value);

                                // The tree text falls back to the SeriesName when the display name
                                // is empty. The node key is always SeriesName, which the
                                // series-level delete matches on.
                                if (series.DisplayName != "")
                                {
                                    NodeSeries = NodeChart.Nodes.Add(series.SeriesName, series.DisplayName, 1, 1);
                                }
                                else
                                {
                                    NodeSeries = NodeChart.Nodes.Add(series.SeriesName, series.SeriesName, 1, 1);
                                }
                                series.Tag = lSVChannels;
                                chart.Series.Add(series);

                                // The ComtradeSeries copies name, label, scale, offset and channel
                                // index from the DSeries, and shares the same SVChannels Tag. The
                                // delete handler finds this twin again by building SVID + "." +
                                // label from that Tag.
                                ComtradeSeries cSeries = new ComtradeSeries();
                                cSeries.seriesName = seriesDetails;
                                cSeries.displayName = series.DisplayName;
                                cSeries.channelOffSet = series.channelOffSet;
                                cSeries.channelScaleFactor = series.channelScaleFactor;
                                cSeries.yValues = new List<double>();
                                cSeries.seriesIndex = series.channelIndex;
                                cSeries.Tag = lSVChannels;

                                chart.ComtradeSeries.Add(cSeries);

                                // The last child is the series node just added, so it receives the
                                // DSeries as its Tag.
                                NodeChart.Nodes[NodeChart.Nodes.Count - 1].Tag = series;
                                lSeriesCount++;

                            }
                            catch (System.Exception exp)
                            {
                                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);

                            }
                        }
                    }
                }

            }
            catch (System.Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
            finally
            {
                // The finally block runs after a normal end, an early return or a logged
                // exception, so the display form always receives the tree as it now stands.
                m_frmSVTrend.UpdateCharts(GetChartsFromTreeView(),chkComtradeLog.Checked, rBtnTimeStamp.Checked);
                m_frmSVTrend.UpdateGroups(GetGroupsFromTreeView());
                btnAdd.Enabled = true;
                cmbFileName.Text = m_GlobalVars._ActivateSVTrendFile;
            }




        }

        /// <summary>
        /// Builds an XPath 1.0 string literal for value. If there is no single quote, it wraps the
        /// value in single quotes. If there is a single quote but no double quote, it wraps in
        /// double quotes: a'b becomes "a'b". With both kinds it splits on each single quote and
        /// joins the pieces with concat: a'b"c becomes concat('a',"'",'b"c'). null gives the empty
        /// literal ''.
        /// </summary>
        private static String XPathLiteral(String value)
        {
            if (value == null)
                return "''";
            if (!value.Contains("'"))
                return "'" + value + "'";
            if (!value.Contains("\""))
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Walks all three tree levels and returns true at the first series node whose DSeries
        /// SeriesName equals seriesName. chartName is set to the parent chart's Name only on that
        /// hit and only if the parent holds a DChart; when nothing is found, chartName keeps the
        /// caller's value.
        /// </summary>
        private bool isSeriesAddedInChart(string seriesName, ref string chartName)
        {
            foreach (TreeNode NodeGroup in treeView.Nodes)
            {
                foreach (TreeNode NodeChart in NodeGroup.Nodes)
                {
                    foreach (TreeNode NodeSeries in NodeChart.Nodes)
                    {
                        if (NodeSeries.Tag is DSeries)
                        {
                            if ((NodeSeries.Tag as DSeries).SeriesName == seriesName)
                            {
                                if (NodeChart.Tag is DChart)
                                {
                                    chartName = (NodeChart.Tag as DChart).Name;
                                }
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks only the top-level nodes, comparing chartName with each DGroup's GroupName, and
        /// stops at the first match.
        /// </summary>
        private bool isChartAdded(string chartName)
        {
            bool result = false;
            foreach (TreeNode NodeChart in treeView.Nodes)
            {
                if (NodeChart.Tag is DGroup)
                {
                    if ((NodeChart.Tag as DGroup).GroupName == chartName)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a DChart named chartName and appends it to group.Charts. A tree node is added
        /// under NodeChart only when chartTag is a DChart. The tree node's Tag is chartTag as
        /// passed, while group.Charts holds the new DChart built here. The last child, which is the
        /// new node when one was added, is then tagged and selected.
        /// </summary>
        private void AddChartToGroup(string chartName, Object chartTag, DGroup group, TreeNode NodeChart)
        {
            DChart chart = new DChart();
            chart.Name = chartName;
            if (chartTag is DChart)
            {
                NodeChart.Nodes.Add(chart.Name, chart.Name, 0, 0);
            }

            group.Charts.Add(chart);

            NodeChart.Nodes[NodeChart.Nodes.Count - 1].Tag = chartTag;
            NodeChart.Tag = group;
            treeView.SelectedNode = NodeChart.Nodes[NodeChart.Nodes.Count - 1];
        }

        /// <summary>
        /// Adds a series to chart and to its tree node, together with its ComtradeSeries twin. Any
        /// failure, such as a displayName without "Channel" text after it, is logged and leaves the
        /// state built so far.
        /// </summary>
        private void AddSeriesToChart(string seriesName, string displayName, Object tag, DChart chart, TreeNode NodeChart, int seriesOrder, int seriesType)
        {
            try
            {
                DSeries series = new DSeries();
                series.SeriesColor = chart.Type == ChartType.Analog ? Color.Black : Color.Green;
                // The color is picked by the number of series nodes already under the chart, so
                // the first series uses m_seriesClr[0], the second m_seriesClr[1], and so on.
                series.SeriesColor = m_seriesClr[NodeChart.Nodes.Count];
                series.SeriesName = seriesName;
                series.yValues = new List<double>();
                series.channelOrder = seriesOrder;
                series.channelType = seriesType;
                series.Tag = tag;
                // The channel index is the text after "Channel" in displayName: "Channel3" splits
                // into "" and "3" and gives 3. Text without "Channel" has no second part, so the
                // indexer throws.
                series.channelIndex = Convert.ToInt32(displayName.Split(new string[] { "Channel" }, StringSplitOptions.None)[1]);
                
                // The tree node and the label, scale and offset are taken from the tag only when
                // it is an SVChannels. With any other tag, no node is added here and the Tag
                // assignment below lands on the chart's existing last child.
                if (tag is SVChannels)
                {
                    series.DisplayName = (tag as SVChannels).selectedDefaultLabel;
                    NodeChart.Nodes.Add(series.SeriesName, series.DisplayName, 1, 1);
                    series.channelScaleFactor = (tag as SVChannels).selectedSmplScaleFactor;
                    series.channelOffSet = (tag as SVChannels).selectedSmplOffSet;
                }

                chart.Series.Add(series);

                ComtradeSeries Cseries = new ComtradeSeries();
                Cseries.seriesName = seriesName;
                Cseries.channelOrder = seriesOrder;
                Cseries.channelType = seriesType;
                Cseries.displayName = series.DisplayName;
                Cseries.yValues = new List<double>();
                if (tag is SVChannels)
                {
                    Cseries.channelScaleFactor = (tag as SVChannels).selectedSmplScaleFactor;
                    Cseries.channelOffSet = (tag as SVChannels).selectedSmplOffSet;
                }
                Cseries.Tag = tag;
                Cseries.seriesIndex = series.channelIndex;
                chart.ComtradeSeries.Add(Cseries);

                // Tagging and selecting the last child makes the new series node the current node,
                // so the property grid shows it.
                NodeChart.Nodes[NodeChart.Nodes.Count - 1].Tag = series;
                treeView.SelectedNode = NodeChart.Nodes[NodeChart.Nodes.Count - 1];
                this.btnAdd.Enabled = true;
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Clears the channel's live-data and selected flags so it no longer counts as picked.
        /// ChannelID is not read.
        /// </summary>
        private void removeLiveSetting(SVChannels lSVChannels, string ChannelID)
        {
            lSVChannels.selectLiveData = false;
            lSVChannels.selectedItem = false;
        }

        /// <summary>
        /// Deletes the selected node. The level decides what it is: 0 is a group, 1 is a chart and
        /// 2 is a series. Each branch also removes the matching entries from the shared channel
        /// collection, the ComtradeSeries lists, rangeList and the counters. Errors are logged.
        /// </summary>
        private void btnDeleteChart_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeView.SelectedNode == null)
                    return;

                if ((treeView.SelectedNode.Level == 0) && (treeView.SelectedNode.Tag is DGroup))
                {
                    // groupList is checked against the node's Text, which LoadTrends sets from
                    // DisplayName.
                    if (groupList.Contains(treeView.SelectedNode.Text))
                        groupList.Remove(treeView.SelectedNode.Text);
                    foreach (TreeNode chartNode in treeView.SelectedNode.Nodes)
                    {
                        if (chartNode.Tag is DChart)
                        {
                            DChart nChart = chartNode.Tag as DChart;
                            foreach (DSeries s in nChart.Series)
                            {
                                if (s.Tag is SVChannels)
                                {
                                    removeLiveSetting(s.Tag as SVChannels, s.DisplayName);
                                    if (this.comtradeSVCollection.Contains(s.Tag as SVChannels))
                                        this.comtradeSVCollection.Remove(s.Tag as SVChannels);
                                    // The twin is found by matching SVID + "." + label from both
                                    // Tags. Removing from the list being enumerated is only valid
                                    // because the loop breaks right after; one more step of the
                                    // foreach would throw InvalidOperationException.
                                    foreach (ComtradeSeries comtSeries in nChart.ComtradeSeries)
                                    {
                                        if (((comtSeries.Tag as SVChannels).selectedSVID + "." + (comtSeries.Tag as SVChannels).selectedDefaultLabel)
                                            == 
                                            ((s.Tag as SVChannels).selectedSVID + "." + (s.Tag as SVChannels).selectedDefaultLabel))
                                        {
                                            nChart.ComtradeSeries.Remove(comtSeries);
                                            break;
                                        }
                                    }
                                }
                                // lSeriesCount is decremented once per series but never below
                                // zero.
                                if (lSeriesCount > 0)
                                    lSeriesCount--;

                            }
                            this.rangeList.Remove(nChart.Name);
                            chartCount--;
                        }
                    }
                    treeView.SelectedNode.Remove();
                    if (groupIndex > 0)
                        groupIndex--;
                }
                else if ((treeView.SelectedNode.Level == 1) && (treeView.SelectedNode.Tag is DChart))
                {
                    // A chart's parent node is its group, so the chart is dropped from
                    // group.Charts as well as from the tree.
                    DGroup group = treeView.SelectedNode.Parent.Tag as DGroup;
                    DChart chart = treeView.SelectedNode.Tag as DChart;
                    foreach (DSeries s in chart.Series)
                    {
                        if (s.Tag is SVChannels)
                        {
                            removeLiveSetting(s.Tag as SVChannels, s.DisplayName);
                            if (this.comtradeSVCollection.Contains(s.Tag as SVChannels))
                                this.comtradeSVCollection.Remove(s.Tag as SVChannels);
                            // Same twin lookup as for groups, with an immediate break after
                            // removing from the enumerated list.
                            foreach (ComtradeSeries comtSeries in chart.ComtradeSeries)
                            {
                                if (((comtSeries.Tag as SVChannels).selectedSVID + "." + (comtSeries.Tag as SVChannels).selectedDefaultLabel)
                                    ==
                                    ((s.Tag as SVChannels).selectedSVID + "." + (s.Tag as SVChannels).selectedDefaultLabel))
                                {
                                    chart.ComtradeSeries.Remove(comtSeries);
                                    break;
                                }
                            }
                        }
                        if (lSeriesCount > 0)
                            lSeriesCount--;

                    }
                    this.rangeList.Remove(chart.Name);
                    group.Charts.Remove(chart);
                    treeView.SelectedNode.Remove();
                    chartCount--;
                }
                else if (treeView.SelectedNode.Level == 2 && treeView.SelectedNode.Parent.Tag is DChart)
                {
                    DChart chart = treeView.SelectedNode.Parent.Tag as DChart;
                    foreach (DSeries s in chart.Series)
                    {
                        if (s.SeriesName == treeView.SelectedNode.Name)
                        {
                            if (s.Tag is SVChannels)
                            {
                                if (this.comtradeSVCollection.Contains(s.Tag as SVChannels))
                                    this.comtradeSVCollection.Remove(s.Tag as SVChannels);
                                foreach (ComtradeSeries comtSeries in chart.ComtradeSeries)
                                {
                                    if (((comtSeries.Tag as SVChannels).selectedSVID + "." + (comtSeries.Tag as SVChannels).selectedDefaultLabel)
                                        ==
                                        ((s.Tag as SVChannels).selectedSVID + "." + (s.Tag as SVChannels).selectedDefaultLabel))
                                    {
                                        chart.ComtradeSeries.Remove(comtSeries);
                                        break;
                                    }
                                }
                            }
                            if (lSeriesCount > 0)
                                lSeriesCount--;
                            chart.Series.Remove(s);
                            treeView.SelectedNode.Remove();
                            break;
                        }
                    }
                }

                // The display form is refreshed from the tree after whichever branch ran.
                m_frmSVTrend.UpdateCharts(GetChartsFromTreeView(),chkComtradeLog.Checked, rBtnTimeStamp.Checked);
                m_frmSVTrend.UpdateGroups(GetGroupsFromTreeView());

                // Once the tree is empty, the shared collections, the sample-rate state and the
                // property grid are cleared too, so the next load or add starts from zero.
                if (treeView.Nodes.Count == 0)
                {
                    this.rangeList.Clear();
                    this.streamRange = 0;
                    this.chartCount = 0;
                    this.lblConfigSmplRate.Text = "";
                    this.comtradeSVCollection.Clear();
                    propertyGrid.SelectedObject = null;
                    propertyGrid.Invalidate();
                }
            }
            catch (System.Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Flattens the tree into a list of charts in tree order. Each chart's groupIndex is the
        /// position of its group among the DGroup-tagged top-level nodes. For example, two groups
        /// with two charts and one chart give indexes 0, 0, 1. The local groupIndex shadows the
        /// field of the same name and leaves that field unchanged.
        /// </summary>
        public List<DChart> GetChartsFromTreeView()
        {
            List<DChart> charts = new List<DChart>();
            int groupIndex = 0;
            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Tag is DGroup)
                {
                    DGroup group = node.Tag as DGroup;
                    foreach (TreeNode chartNode in node.Nodes)
                    {
                        DChart chart = chartNode.Tag as DChart;
                        chart.groupIndex = groupIndex;
                        charts.Add(chart);
                    }
                    groupIndex++;
                }
            }
            return charts;
        }

        /// <summary>
        /// Returns the DGroup tags of the top-level nodes in tree order. Nodes tagged with anything
        /// else are skipped.
        /// </summary>
        private List<DGroup> GetGroupsFromTreeView()
        {
            List<DGroup> groups = new List<DGroup>();
            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Tag is DGroup)
                {
                    DGroup group = node.Tag as DGroup;
                    groups.Add(group);
                }
            }
            return groups;
        }

        /// <summary>
        /// Runs after the property grid has already written the edited value into the selected
        /// node's Tag object. This handler mirrors names onto the tree text, rejects out-of-range
        /// values by restoring the old ones, and spreads series changes to the ComtradeSeries twin
        /// and the global SV datasets.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                if (treeView.SelectedNode == null)
                    return;
                if (treeView.SelectedNode.Tag is DGroup)
                {
                    DGroup group = treeView.SelectedNode.Tag as DGroup;
                    if (e.ChangedItem.Label == "DisplayName")
                    {
                        // The tree text follows the group's new display name; the group name key
                        // is left unchanged.
                        treeView.SelectedNode.Text = group.DisplayName = e.ChangedItem.Value.ToString();
                    }
                }
                else if (treeView.SelectedNode.Tag is DChart)
                {
                    DChart chart = treeView.SelectedNode.Tag as DChart;
                    if (e.ChangedItem.Label == "Height")
                    {
                        // Heights above 1000 are undone by restoring _Height, which
                        // treeView_AfterSelect cached when the chart was selected. Non-numeric
                        // text makes Convert.ToInt32 throw, which the outer catch logs.
                        if (Convert.ToInt32(e.ChangedItem.Value.ToString()) > 1000)
                        {
                            chart.Height = _Height;
                            String messageTitle = "Please enter a height value below 1000";
                            // The localized message replaces the English default only if the
                            // resource lookup succeeds; any exception there is swallowed so the
                            // default is shown.
                            try
                            {
                                String lMessageFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager resMsgManger = new ResourceManager(lMessageFile, typeof(frmParent).Assembly);
                                messageTitle = resMsgManger.GetString("frmSelectSVTrendContainerString3");
                            }
                            catch
                            { }

                            System.Windows.Forms.MessageBox.Show(messageTitle, "Chart Height", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            // Returning here skips the display refresh, so a rejected height never
                            // reaches the chart form.
                            return;
                        }
                    }
                    if (e.ChangedItem.Label == "Name")
                    {
                        treeView.SelectedNode.Text = chart.Name = e.ChangedItem.Value.ToString();
                    }
                    // Chart edits that pass the check are pushed to the display form straight
                    // away.
                    m_frmSVTrend.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked);
                    m_frmSVTrend.UpdateGroups(GetGroupsFromTreeView());
                }
                else if (treeView.SelectedNode.Tag is DSeries)
                {
                    // Set when the label, scale or offset of a series changes, so those values are
                    // copied on to the ComtradeSeries twin and to the global datasets below.
                    bool lUpdateComtradeSeriesCollection = false;
                    if (e.ChangedItem.Label == "DisplayName")
                    {
                        treeView.SelectedNode.Text = (treeView.SelectedNode.Tag as DSeries).DisplayName = e.ChangedItem.Value.ToString();
                        lUpdateComtradeSeriesCollection = true;
                    }
                    else if (e.ChangedItem.Label == "ScaleFactor")
                    {
                        // Scale factors must lie in 0 to 1000 inclusive. For example, 1500 is
                        // rejected and the previous value from e.OldValue is put back before the
                        // message is shown.
                        if (Convert.ToDouble(e.ChangedItem.Value.ToString()) < 0 || Convert.ToDouble(e.ChangedItem.Value.ToString()) > 1000)
                        {
                            (treeView.SelectedNode.Tag as DSeries).channelScaleFactor = Convert.ToDouble(e.OldValue.ToString());
                            String messageTitle = "Invalid Entry\nScale Factor should be between 0 and 1000";
                            try
                            {
                                String lMessageFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager resMsgManger = new ResourceManager(lMessageFile, typeof(frmParent).Assembly);
                                messageTitle = resMsgManger.GetString("frmSelectSVTrendContainerString5");
                            }
                            catch
                            { }
                            System.Windows.Forms.MessageBox.Show(messageTitle, "Scale Factor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        (treeView.SelectedNode.Tag as DSeries).channelScaleFactor = Convert.ToDouble(e.ChangedItem.Value.ToString());
                        lUpdateComtradeSeriesCollection = true;
                    }
                    else if (e.ChangedItem.Label == "OffSet")
                    {
                        // Offsets use the same 0 to 1000 inclusive range; a value of -5 is
                        // rejected and the old value is restored.
                        if (Convert.ToDouble(e.ChangedItem.Value.ToString()) < 0 || Convert.ToDouble(e.ChangedItem.Value.ToString()) > 1000)
                        {
                            (treeView.SelectedNode.Tag as DSeries).channelOffSet = Convert.ToDouble(e.OldValue.ToString());
                            String messageTitle = "Invalid Entry\nOffset value should be between 0 and 1000";
                            try
                            {
                                String lMessageFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager resMsgManger = new ResourceManager(lMessageFile, typeof(frmParent).Assembly);
                                messageTitle = resMsgManger.GetString("frmSelectSVTrendContainerString6");
                            }
                            catch
                            { }
                            System.Windows.Forms.MessageBox.Show(messageTitle, "Offset Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        (treeView.SelectedNode.Tag as DSeries).channelOffSet = Convert.ToDouble(e.ChangedItem.Value.ToString());
                        lUpdateComtradeSeriesCollection = true;
                    }
                    // updateComtradeSeriesDisplayName copies the new values onto the twin. Then
                    // the dataset whose svID and source MAC match the grandparent group's
                    // GroupName and MACAddress receives the changed channel.
                    if (lUpdateComtradeSeriesCollection)
                    {
                        updateComtradeSeriesDisplayName((treeView.SelectedNode.Tag as DSeries).SeriesName, (treeView.SelectedNode.Tag as DSeries).DisplayName,
                                                                                                                 (treeView.SelectedNode.Tag as DSeries).channelScaleFactor, (treeView.SelectedNode.Tag as DSeries).channelOffSet);
                        foreach (SVDataSet reportDataset in m_GlobalVars._SVDatasetCollection)
                        {
                            if ((treeView.SelectedNode.Parent.Parent.Tag as DGroup).GroupName == reportDataset.svID &&
                                (treeView.SelectedNode.Parent.Parent.Tag as DGroup).MACAddress == reportDataset.SourceMACAdd)
                            {
                                // index tracks the channel's position so the updated channel can
                                // be stored back into its own slot in channelList.
                                bool lfound = false;
                                int index = 0;
                                foreach (SVChannels channel in reportDataset.channelList)
                                    {
                                    // Channels are matched by channelID. The updated channel is
                                    // written back and handed to configChangeDiscovered, and the search stops after
                                    // the first match.
                                    if (channel.channelID == (((treeView.SelectedNode.Tag as DSeries).Tag as SVChannels).channelID))
                                        {
                                            channel.selectedDefaultLabel = (treeView.SelectedNode.Tag as DSeries).DisplayName;
                                            channel.selectedSmplOffSet = (treeView.SelectedNode.Tag as DSeries).OffSet;
                                            channel.selectedSmplScaleFactor = (treeView.SelectedNode.Tag as DSeries).ScaleFactor;
                                            reportDataset.channelList[index] = channel;
                                            configChangeDiscovered.Invoke(reportDataset);
                                            lfound = true;
                                            break;
                                        }
                                        index++;
                                    }
                                // After one channel has been updated, the scan over the remaining
                                // datasets also stops.
                                if (lfound)
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Copies the label, scale and offset to the first ComtradeSeries, in tree order, whose
        /// seriesName matches. The found flag ends all three loops, so a second chart holding the
        /// same series name is not updated.
        /// </summary>
        private void updateComtradeSeriesDisplayName(string seriesName, string displayName, double scaleFactor, double offSet)
        {
            bool found = false;
            foreach (TreeNode NodeGroup in treeView.Nodes)
            {
                foreach (TreeNode NodeChart in NodeGroup.Nodes)
                {
                    DChart chart = NodeChart.Tag as DChart;
                    foreach (ComtradeSeries cSeries in chart.ComtradeSeries)
                    {
                        if (cSeries.seriesName == seriesName)
                        {
                            cSeries.displayName = displayName;
                            cSeries.channelScaleFactor = scaleFactor;
                            cSeries.channelOffSet = offSet;
                            found = true;
                            break;

                        }
                    }
                    if (found)
                        break;
                }
                if (found)
                    break;
            }
        }

        /// <summary>
        /// Caches the pre-edit name and height of a chart, or the label, scale and offset of a
        /// series. The property-grid handler uses _Height to undo a rejected height. The grid is
        /// then pointed at the node's Tag, so edits go straight into the model object.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Tag != null)
                {
                    if (e.Node.Tag is DChart)
                    {
                        _ChartName = (e.Node.Tag as DChart).Name;
                        _Height = (e.Node.Tag as DChart).Height;
                    }
                    else if (e.Node.Tag is DSeries)
                    {
                        _DisplayName = (e.Node.Tag as DSeries).DisplayName;
                        _ScaleFactor = (e.Node.Tag as DSeries).channelScaleFactor;
                        _OffSet = (e.Node.Tag as DSeries).channelOffSet;
                    }
                    propertyGrid.SelectedObject = e.Node.Tag;
                }
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }


        }

        /// <summary>
        /// WinForms does not move the selection on a right-click by itself. Selecting the node here
        /// lets code that reads treeView.SelectedNode, such as the delete handler, act on the
        /// clicked node.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                propertyGrid.SelectedObject = e.Node.Tag;
            }
            if (e.Button == MouseButtons.Right)
            {
                treeView.SelectedNode = e.Node;
            }
        }
    }
}
