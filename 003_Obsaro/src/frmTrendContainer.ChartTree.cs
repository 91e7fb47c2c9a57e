/*
 * Lets the user build a tree of trend charts and keeps a separate trend form in step with it. Root
 * nodes hold DChart objects and their child nodes hold DSeries objects; each series' Tag points at
 * its source DA or LEAF. Adding a series creates the DSeries, adds its source to
 * comtradeDACollection or comtradeLeafCollection and sets its configured flag. Deleting a series
 * reverses those steps. After each change, GetChartsFromTreeView rebuilds every chart's Series
 * list from the tree and passes it to m_frmGooseTrnd.UpdateCharts, so the tree order is what the
 * trend form sees. The remaining handlers track logging options in m_bGooseModified, and a timer
 * stops logging once the chosen period has passed.
 */
using System;
using System.Collections.Generic;
using LogicNP.CryptoLicensing;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using System.Xml.Serialization;
using System.Xml.Schema;
using Syncfusion.Windows.Forms.Tools;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms.DataVisualization.Charting;

namespace Obsaro
{
    public partial class frmTrendContainer : Form
    {
        /// <summary>
        /// The property grid has already written the new value into the object when this fires, so
        /// a rejected value is undone by assigning back the copy cached in treeView_AfterSelect
        /// (_Height or _ChartName). Charts are limited to a height of 1000 and names of 1 to 50
        /// characters; series display names have the same name limit. Accepted edits, including any
        /// other property, are sent on to the trend form.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                // An edit with nothing selected has no node to validate against, so it is ignored.
                if (treeView.SelectedNode == null)
                    return;

                if (treeView.SelectedNode.Tag is DChart)
                {
                    if (e.ChangedItem.Label == "Height")
                    {
                        // Text that is not a number makes Convert throw. The outer catch then logs
                        // the error, and UpdateCharts is not called for that edit.
                        int heightValue = Convert.ToInt32((e.ChangedItem.Value.ToString()));
                        // Example: typing 1200 restores the cached height (say 400) and shows the
                        // error. A value of exactly 1000 is accepted.
                        if (heightValue > 1000)
                        {
                            (treeView.SelectedNode.Tag as DChart).Height = _Height;

                            // This English text is the fallback. The empty catch keeps it when the
                            // language resource file cannot be loaded.
                            string strMsg = "Please enter a height value below 1000";
                            try
                            {
                                string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager rm = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                                strMsg = rm.GetString("frmSelectSVTrendContainerString3");
                            }
                            catch
                            {
                            }
                            MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    if (e.ChangedItem.Label == "Name")
                    {
                        if (e.ChangedItem.Value.ToString() != "")
                        {
                            // A 51-character name is rejected; a 50-character name passes.
                            if ((e.ChangedItem.Value.ToString()).Length > 50)
                            {
                                (treeView.SelectedNode.Tag as DChart).Name = _ChartName;

                                string strMsg = "Chart name should be below 50 character length";
                                try
                                {
                                    string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                    ResourceManager rm = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                                    strMsg = rm.GetString("frmTrendContainerString6");
                                }
                                catch
                                {
                                }
                                MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            // The node caption mirrors the name so the tree shows the edited name
                            // at once.
                            treeView.SelectedNode.Text = e.ChangedItem.Value.ToString();
                        }
                        else
                        {
                            (treeView.SelectedNode.Tag as DChart).Name = _ChartName;

                            string strMsg = "Please enter a valid name for the chart";
                            try
                            {
                                string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager rm = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                                strMsg = rm.GetString("frmTrendContainerString7");
                            }
                            catch
                            {
                            }

                            MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    // The final argument is true only when the first unit entry is selected.
                    m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false);
                }

                else if (treeView.SelectedNode.Tag is DSeries)
                {
                    // For a series, _ChartName holds its DisplayName, because treeView_AfterSelect
                    // caches that value when a series node is selected.
                    if (e.ChangedItem.Label == "DisplayName")
                    {
                        if (e.ChangedItem.Value.ToString() != "")
                        {
                            if ((e.ChangedItem.Value.ToString()).Length > 50)
                            {
                                (treeView.SelectedNode.Tag as DSeries).DisplayName = _ChartName;

                                string strMsg = "Display name should be below 50 character length";
                                try
                                {
                                    string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                    ResourceManager rm = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                                    strMsg = rm.GetString("frmTrendContainerString8");
                                }
                                catch
                                {
                                }
                                MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            // The caption is updated only after the length check passes, so a
                            // rejected name never reaches the tree.
                            treeView.SelectedNode.Text = e.ChangedItem.Value.ToString();
                        }
                        else
                        {
                            // An empty display name restores the cached name before the message is
                            // shown.
                            string strMsg = "Please enter a valid name";
                            try
                            {
                                string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                                ResourceManager rm = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                                strMsg = rm.GetString("frmTrendContainerString7");
                            }
                            catch
                            {
                            }

                            (treeView.SelectedNode.Tag as DSeries).DisplayName = _ChartName;
                            MessageBox.Show(strMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    // Any accepted series edit rebuilds all charts, so series order and properties
                    // reach the trend form together.
                    m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false);
                }
            }
            catch (Exception ex)
            {

                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Deletes the selected chart (level 0) or the selected series (level 1). Each removed
        /// series' source is dropped from its logging collection and its configured flag is
        /// cleared, so it can be picked again later. lSeriesCount is decremented once per removed
        /// series but never goes below zero.
        /// </summary>
        private void btnDeleteChart_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
                return;
            if (treeView.SelectedNode.Level == 0)
            {
                if (treeView.SelectedNode.Tag is DChart)
                {
                    DChart dChart = (treeView.SelectedNode.Tag as DChart);
                    // A deleted chart's own Series list is left as it is. Removing the node is
                    // enough, because GetChartsFromTreeView only collects charts that are still in
                    // the tree.
                    foreach (DSeries dSerie in dChart.Series)
                    {
                        if (dSerie.Tag is DA)
                        {
                            // Flags are reset only for sources still in the collection.
                            // setUIDisplayValue(false) also clears the matching entry in
                            // UIDisplayConfiguration.
                            if (comtradeDACollection.Contains(dSerie.Tag as DA))
                            {
                                comtradeDACollection.Remove(dSerie.Tag as DA);
                                (dSerie.Tag as DA).HasTrendConfigured = false;
                                setUIDisplayValue(false, (dSerie.Tag as DA));
                            }
                        }
                        else if (dSerie.Tag is LEAF)
                        {
                            if (comtradeLeafCollection.Contains(dSerie.Tag as LEAF))
                            {
                                comtradeLeafCollection.Remove(dSerie.Tag as LEAF);
                                (dSerie.Tag as LEAF)._bConfiguredTrend = false;
                            }
                        }
                        if (lSeriesCount > 0)
                            lSeriesCount = lSeriesCount - 1;
                    }
                    treeView.SelectedNode.Remove();
                }
            }

            else if (treeView.SelectedNode.Level == 1)
            {
                // A level-1 node is handled only when its parent holds a DChart; otherwise nothing
                // is removed.
                if (treeView.SelectedNode.Parent.Tag is DChart)
                {
                    DChart dChart = (treeView.SelectedNode.Parent.Tag as DChart);
                    if (treeView.SelectedNode.Tag is DSeries)
                    {
                        DSeries dSeries = (treeView.SelectedNode.Tag as DSeries);
                        if (dSeries.Tag is DA)
                        {
                            if (comtradeDACollection.Contains(dSeries.Tag as DA))
                            {
                                comtradeDACollection.Remove(dSeries.Tag as DA);
                                (dSeries.Tag as DA).HasTrendConfigured = false;
                                setUIDisplayValue(false, (dSeries.Tag as DA));
                            }
                        }
                        else if (dSeries.Tag is LEAF)
                        {
                            if (comtradeLeafCollection.Contains(dSeries.Tag as LEAF))
                            {
                                comtradeLeafCollection.Remove(dSeries.Tag as LEAF);
                                (dSeries.Tag as LEAF)._bConfiguredTrend = false;
                            }
                        }
                        if (lSeriesCount > 0)
                            lSeriesCount = lSeriesCount - 1;
                        // The series is removed from the model and then from the tree, so the
                        // model and tree agree even before the next rebuild.
                        dChart.Series.Remove(dSeries);
                        treeView.SelectedNode.Remove();
                    }
                }
            }
            // This runs on every path past the null check, including a selection at a deeper level
            // where nothing was removed.
            m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false);
            // Once the last chart is gone, both collections are cleared and the property grid is
            // emptied, since no node remains to show.
            if (treeView.Nodes.Count == 0)
            {
                comtradeLeafCollection.Clear();
                comtradeDACollection.Clear();
                propertyGrid.SelectedObject = null;
                propertyGrid.Invalidate();
            }
        }

        /// <summary>
        /// Clears the configured flag of a DA (and its UIDisplayConfiguration entry) or a LEAF
        /// without touching either logging collection. Any other object is ignored.
        /// </summary>
        private void ResetFlag(object obj)
        {
            if (obj is DA)
            {
                (obj as DA).HasTrendConfigured = false;
                setUIDisplayValue(false, (obj as DA));
            }
            else if (obj is LEAF)
            {
                (obj as LEAF)._bConfiguredTrend = false;
            }
        }

        /// <summary>
        /// Adds the signals the user picks to the chart that is selected, or that owns the selected
        /// series. A data-type dialog first decides between the DA picker and the LEAF picker. Each
        /// picked item gets a name, is checked against every chart for duplicates, and is then
        /// added through AddSeriesToChart.
        /// </summary>
        private void btnAddSeries_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
            {
                MessageBox.Show(strChartSelect, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            TreeNode NodeChart = null;
            DChart dChart = null;

            // Level 0 is the chart itself and level 1 is a series whose parent is the chart.
            // Deeper nodes are ignored.
            if (treeView.SelectedNode.Level == 0)
            {
                NodeChart = treeView.SelectedNode;
            }
            else if (treeView.SelectedNode.Level == 1)
            {
                NodeChart = treeView.SelectedNode.Parent;
            }
            else
            {
                return;
            }

            if (NodeChart.Tag is DChart)
            {
                dChart = (NodeChart.Tag as DChart);
            }
            else
            {
                return;
            }

            try
            {
                //fix for C37863 - pop up msg to select data type for comtrade log
                frmDataType frmTrndDataType = new frmDataType();
                frmTrndDataType.ShowDialog();
                // lSelected is true only when the data-type dialog was confirmed. lDataType then
                // chooses the DA path (true) or the LEAF path (false).
                if (frmTrndDataType.lSelected == true)
                {
                    mTrendType_Goose = frmTrndDataType.lDataType;
                    frmTrndDataType = null;

                    string str = "";
                    if (mTrendType_Goose == true)
                    {
                        frmSelectGooseDataItem selectGooseItemForm = new frmSelectGooseDataItem(true, true, dChart.Series.Count);
                        selectGooseItemForm.m_GlobalVars = m_GlobalVars;
                        // Analog charts request the trend display type; every other chart type
                        // requests the binary trend type.
                        selectGooseItemForm.m_DisplayType = (dChart.Type == ChartType.Analog ? frmSelectGooseDataItem.DisplayType.DISPLAYTYPE_TREND : frmSelectGooseDataItem.DisplayType.DISPLAYTYPE_TREND_BINARY);
                        try
                        {
                            if (selectGooseItemForm.ShowDialog() == DialogResult.OK)
                            {
                                // The wait cursor is restored in the finally block, so early
                                // returns below still reset it.
                                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                                m_SelectedDAItems = selectGooseItemForm.SelectedDAs;
                                foreach (DA oDA in m_SelectedDAItems)
                                {
                                    if (oDA != null)
                                    {
                                        //fix for C37877 - Owner not specified for signal names to be saved in COMTRADE for GOOSE Z and HSR trend
                                        if (oDA.DefaultLabel.Length == 0)
                                        {
                                            // With no DefaultLabel, the name is built from the
                                            // source MAC and IED name plus either the application
                                            // ID and SCL details or the dataset reference, 1-based
                                            // position and name. Example: MAC "M", IED "I",
                                            // dataset "D", IndexInDataset 2, name "N" gives
                                            // "M|I.D-3-N".
                                            if (oDA.SCLDetails != "")
                                                str = oDA.Dataset.SourceMACAddress + "|" + oDA.Dataset.IEDName + "." + oDA.ApplicationID + "." + oDA.SCLDetails;
                                            else
                                                str = oDA.Dataset.SourceMACAddress + "|" + oDA.Dataset.IEDName + "." + oDA.Dataset.DataSetRef + "-" + (oDA.IndexInDataset + 1) + "-" + oDA.Name;
                                        }
                                        else
                                            str = oDA.DefaultLabel;

                                        string chartName = "";
                                        // Duplicates are matched by SeriesName across all charts.
                                        // The return stops the loop, so items picked before the
                                        // duplicate stay added while later ones are skipped.
                                        if (isSeriesAddedInChart(str, ref chartName))
                                        {
                                            MessageBox.Show("Signal already used in chart " + chartName + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }

                                        // The check runs before each add, so with 10 series
                                        // already present the next item stops the loop. Items
                                        // added earlier in the same pick are kept. The LEAF path
                                        // below has no such count check.
                                        if (dChart.Series.Count > 9)
                                        {
                                            MessageBox.Show("Maximum signal count is 10 per chart. \nOnly the first 10 signals have been added to the chart, the rest have been discarded.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }
                                        AddSeriesToChart(str, oDA, dChart, NodeChart);
                                        lSeriesCount++;
                                        // The Contains check keeps one entry per source even if
                                        // the same item is added again.
                                        if (comtradeDACollection.Contains(oDA) == false)
                                            comtradeDACollection.Add(oDA);   
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            
                            // This inner catch logs the error and returns normally, so the outer
                            // finally still resets the cursor.
                            LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        }
                    }
                    else
                    {
                        frmSelectRuntimeDataItem selectRuntimeItemForm = new frmSelectRuntimeDataItem(true, true);
                        selectRuntimeItemForm.m_GlobalVars = m_GlobalVars;
                        selectRuntimeItemForm.m_IsForWidgets = false;
                        selectRuntimeItemForm.m_DisplayType = (dChart.Type == ChartType.Analog ? frmSelectGooseDataItem.DisplayType.DISPLAYTYPE_TREND : frmSelectGooseDataItem.DisplayType.DISPLAYTYPE_TREND_BINARY);

                        if (selectRuntimeItemForm.ShowDialog() == DialogResult.OK)
                        {
                            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            m_SelectedLeafItems = selectRuntimeItemForm.m_SelectedLeafs;
                            foreach (LEAF oLeaf in m_SelectedLeafItems)
                            {
                                if (oLeaf != null)
                                {
                                    // Name fallback for a LEAF: its Label, else SCLDetails, else
                                    // LeafName with '$' turned into '.'. Example: "A$B$C" becomes
                                    // "A.B.C".
                                    if (oLeaf.Label == null || oLeaf.Label.Length == 0)
                                    {
                                        if (oLeaf.SCLDetails.Length == 0)
                                            str = oLeaf.LeafName.Replace('$', '.');
                                        else
                                            str = oLeaf.SCLDetails;
                                    }
                                    else
                                        str = oLeaf.Label;

                                    string chartName = "";
                                    if (isSeriesAddedInChart(str, ref chartName))
                                    {
                                        MessageBox.Show("Signal already used in chart " + chartName + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }

                                    AddSeriesToChart(str, oLeaf, dChart, NodeChart);
                                    lSeriesCount++;
                                    if (comtradeLeafCollection.Contains(oLeaf) == false)
                                        comtradeLeafCollection.Add(oLeaf);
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
            finally
            {
                // This runs even when a dialog was cancelled, so opening the add flow always marks
                // the settings as modified.
                m_bGooseModified = true;
                ((Syncfusion.Windows.Forms.ScrollControl)(this.syncGrdCtrlItemList)).EndUpdate();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

        }

        /// <summary>
        /// Creates a DSeries for a DA or LEAF source, marks the source as trended, appends a child
        /// node under NodeChart and selects it. Errors are logged rather than rethrown, so a
        /// failure part way can leave the source flagged without a node.
        /// </summary>
        private void AddSeriesToChart(string seriesName, object tag, DChart chart, TreeNode NodeChart)
        {
            try
            {
                DSeries series = new DSeries();
                if (tag is DA)
                {
                    // The type name is compared case-insensitively. Example: a DA named "X" whose
                    // type contains CODEDENUM gets the display name "X-Goo[ce]"; any other DA type
                    // gives "X-Goo".
                    if(((tag as DA).DataType).ToString().ToUpper().Contains("CODEDENUM"))
                        series.DisplayName = seriesName + "-Goo[ce]";
                    else
                        series.DisplayName = seriesName + "-Goo";
                }

                else if (tag is LEAF)
                {
                    if ((tag as LEAF).IEC61850_Type.ToUpper().Contains("CODEDENUM"))
                        series.DisplayName = seriesName + "-Rpt[ce]";
                    else
                        series.DisplayName = seriesName + "-Rpt";
                }

                // The colour defaults by chart type, then is taken from m_seriesClr by the current
                // child count, wrapping modulo 40 above 40. Example: 45 children use index 5. An
                // index outside the palette throws, and the empty catch keeps the default colour.
                series.SeriesColor = chart.Type == ChartType.Analog ? Color.Black : Color.Green;
                try
                {
                    if (NodeChart.Nodes.Count > 40)
                        series.SeriesColor = m_seriesClr[(NodeChart.Nodes.Count % 40)];
                    else
                        series.SeriesColor = m_seriesClr[(NodeChart.Nodes.Count)];
                }
                catch { }
                series.SeriesName = seriesName;
                series.yValues = new List<double>();
                series.Tag = tag;

                // A DA is flagged in three places: on its dataset, on itself, and in
                // UIDisplayConfiguration. The node key is SeriesName, and the caption carries
                // "-Goo" without the "[ce]" marker that DisplayName may have.
                if (tag is DA)
                {
                    series.SourceMACAddress = (tag as DA).Dataset.SourceMACAddress;
                    (tag as DA).Dataset.SetHasTrendConfiguration(true, (tag as DA));
                    (tag as DA).HasTrendConfigured = true;
                    setUIDisplayValue(true, (tag as DA));
                    NodeChart.Nodes.Add(series.SeriesName, series.SeriesName + "-Goo", 1, 1);
                }
                else if (tag is LEAF)
                {
                    (tag as LEAF)._bConfiguredTrend = true;
                    NodeChart.Nodes.Add(series.SeriesName, series.SeriesName + "-Rpt", 1, 1);
                }

                // Nodes.Add appends, so the last child is the one just created. It gets the series
                // as its Tag and is then selected, which fires treeView_AfterSelect and shows the
                // series in the property grid.
                chart.Series.Add(series);
                NodeChart.Nodes[NodeChart.Nodes.Count - 1].Tag = series;
                treeView.SelectedNode = NodeChart.Nodes[NodeChart.Nodes.Count-1];
                btnAdd.Enabled = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Records the trend flag for a DA in m_GlobalVars.UIDisplayConfiguration. An entry matches
        /// when control block, dataset, application ID, DADOIndex and source MAC are all equal. The
        /// first match is updated in place.
        /// </summary>
        private void setUIDisplayValue(bool _ShowGraphData, DA _DA)
        {
            bool lfound = false;
            //update in the saved list
            foreach (DA dachk in m_GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == dachk.ControlBlockRef && _DA.DatasetRef == dachk.DatasetRef &&
                    _DA.ApplicationID == dachk.ApplicationID && _DA.DADOIndex == dachk.DADOIndex &&
                    _DA.Dataset.SourceMACAddress == dachk.Dataset.SourceMACAddress)
                {
                    lfound = true;
                    dachk.HasTrendConfigured = _ShowGraphData;
                    break;
                }
            }

            //if not found ..add it to the list
            if (lfound == false)
            {
                // An unmatched DA is added only when trending is switched on. Clearing a flag that
                // has no entry does nothing.
                if (_ShowGraphData == true)
                {
                    // This copies the reference, not the object, so the DA itself is flagged and
                    // stored in the list.
                    DA da = _DA;
                    da.HasTrendConfigured = _ShowGraphData;
                    m_GlobalVars.UIDisplayConfiguration.Add(da);
                }
            }
        }

        /// <summary>
        /// Caches the selected chart's name and height, or the selected series' display name.
        /// propertyGrid_PropertyValueChanged restores these cached values when it rejects an edit.
        /// A node without a Tag leaves the grid showing the previous object.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                if(e.Node.Tag is DChart)
                {
                    _ChartName = (e.Node.Tag as DChart).Name;
                    _Height = (e.Node.Tag as DChart).Height;
                }
                else if(e.Node.Tag is DSeries)
                {
                    _ChartName = (e.Node.Tag as DSeries).DisplayName;
                }
                propertyGrid.SelectedObject = e.Node.Tag;
            }
        }

        /// <summary>
        /// Scans the two tree levels for a series whose SeriesName equals seriesName exactly; the
        /// suffixed DisplayName is not compared. chartName is set only when the owning node holds a
        /// DChart.
        /// </summary>
        private bool isSeriesAddedInChart(string seriesName, ref string chartName)
        {
            foreach (TreeNode node in treeView.Nodes)
            {
                foreach (TreeNode series in node.Nodes)
                {
                    if (series.Tag is DSeries && (series.Tag as DSeries).SeriesName == seriesName)
                    {
                        if (node.Tag is DChart)
                            chartName = (node.Tag as DChart).Name;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Makes the tree the source of truth. Each DChart's Series list is cleared and refilled in
        /// child-node order, so moving or deleting nodes changes the series order the trend form
        /// receives. Charts are returned in root-node order, and nodes without a DChart tag are
        /// skipped.
        /// </summary>
        private List<DChart> GetChartsFromTreeView()
        {
            List<DChart> lCharts = new List<DChart>();
            foreach(TreeNode treeNode in treeView.Nodes)
            {
                if(treeNode.Tag is DChart)
                {
                    DChart dChart = treeNode.Tag as DChart;
                    dChart.Series.Clear();
                    foreach(TreeNode seriesTreeNode in treeNode.Nodes)
                    {
                        if(seriesTreeNode.Tag is DSeries)
                        {
                            DSeries dSeries = seriesTreeNode.Tag as DSeries;
                            dChart.Series.Add(dSeries);
                        }
                    }
                    lCharts.Add(treeNode.Tag as DChart);
                }
            }
            return lCharts;
        }

        /// <summary>
        /// Refreshes the trend form without rebuilding the chart list.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            //updates trend graph of goose-rt log screen
            m_frmGooseTrnd.UpdateTrend();
        }

        /// <summary>
        /// With nothing selected, reading Level throws. The catch logs the error, so the click does
        /// nothing.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeView.SelectedNode.Level == 0)
                {
                    MoveUpTreeNode(treeView.SelectedNode, treeView.Nodes);
                }
                else
                {
                    MoveUpTreeNode(treeView.SelectedNode, treeView.SelectedNode.Parent.Nodes);
                }
            }
            catch (Exception ex )
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }   
        }

        /// <summary>
        /// The index is saved before RemoveAt because a removed node no longer has its old Index.
        /// Example: a node at index 2 is removed and reinserted at 1. It is selected again
        /// afterwards, and the charts are rebuilt in the new order.
        /// </summary>
        private void MoveUpTreeNode(TreeNode node, TreeNodeCollection nodes)
        {
            try
            {
                if (node.Index > 0)
                {
                    int index = node.Index;
                    nodes.RemoveAt(node.Index);
                    nodes.Insert(index - 1, node);
                    treeView.SelectedNode = node;
                    m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false);

                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void MoveDownTreeNode(TreeNode node, TreeNodeCollection nodes)
        {
            try
            {
                // The last node cannot move down. Example: with A, B, C and A at 0, removing A
                // leaves B, C, and inserting at 1 gives B, A, C.
                if (node.Index < nodes.Count - 1)
                {
                    int index = node.Index;
                    nodes.RemoveAt(node.Index);
                    nodes.Insert(index + 1, node);
                    treeView.SelectedNode = node;
                    m_frmGooseTrnd.UpdateCharts(GetChartsFromTreeView(), chkComtradeLog.Checked, rBtnTimeStamp.Checked, cmbUnit.SelectedIndex == 0 ? true : false);
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeView.SelectedNode.Level == 0)
                {
                    MoveDownTreeNode(treeView.SelectedNode, treeView.Nodes);
                }
                else
                {
                    MoveDownTreeNode(treeView.SelectedNode, treeView.SelectedNode.Parent.Nodes);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Since the two radio buttons uncheck each other, each handler only acts on the button
        /// that became checked. A fixed-duration field is used only in continuous mode.
        /// </summary>
        private void rdbFitWindow_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbFitWindow.Checked)
            {
                txtWindowDuration.Enabled = false;
            }
        }

        private void rdbContinuous_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbContinuous.Checked)
                txtWindowDuration.Enabled = true;
        }

        /// <summary>
        /// Stops logging once the configured period has passed. The stop decision uses wall-clock
        /// time since the trend form's start time, not the tick counter. Example: 2 min 30 sec
        /// gives a period of 150 s.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // if time elapsed more than selection period , close and save file

                double period = Convert.ToDouble(minTxtPeriod.Value * 60) + Convert.ToDouble(secTxtPeriod.Value);
                // With zero minutes, this gives the same value as the sum above.
                if (minTxtPeriod.Value == 0)
                {
                    period = Convert.ToDouble(secTxtPeriod.Value);
                }

                // EllapseTime grows by one timer interval per tick and is only displayed.
                this.EllapseTime = this.EllapseTime.AddMilliseconds(_timer.Interval);
                lblElapsedTime.Text = "Ellapsed Time: " + EllapseTime;
                lblElapsedTime.Visible = true;
                lblTime.Visible = true;
                lblStartTime.Visible = true;

                // The period is not checked until the trend form reports that its start time is
                // set.
                if(m_frmGooseTrnd.setInitialTime)
                {
                    if (DateTime.Now.Subtract(m_frmGooseTrnd.trendStartTime).TotalSeconds > period)
                    {
                        // The timer is disabled before stopping, so later ticks cannot run the
                        // stop sequence again.
                        _timer.Enabled = false;
                        lblElapsedTime.Visible = false;
                        lblTime.Visible = false;
                        lblStartTime.Visible = false;
                        stopComtrade();
                        resetSettings();
                        // The COMTRADE button is re-enabled only when data was captured.
                        if (comtradeFilled == true)
                            btnComtrade.Enabled = true;
                    }
                }
                 
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Comtrade- _timer_Tick", ex);
            }
        }

        /// <summary>
        /// The FEDE option depends on COMTRADE logging: it is enabled with it, and disabled and
        /// unchecked without it.
        /// </summary>
        private void chkComtradeLog_CheckedChanged(object sender, EventArgs e)
        {
            chkComFEDE.Enabled = true;
            if (chkComtradeLog.Checked == false)
            {
                btnComtrade.Enabled = false;
                chkComFEDE.Enabled = false;
                chkComFEDE.Checked = false;
                
            }
            m_bGooseModified = true;
        }

        /// <summary>
        /// Above 9 minutes a memory warning appears. At 30 or more, both messages appear, one after
        /// the other. Either way the settings are marked modified.
        /// </summary>
        private void minTxtPeriod_ValueChanged(object sender, EventArgs e)
        {
            if (minTxtPeriod.Value > 9)
            {
                string strMsg = "Logging more than 10 min will take more system memory";
                try
                {
                    string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                    strMsg = rm.GetString("frmTrendContainerString10");
                }
                catch
                {
                }
                MessageBox.Show(strMsg, "Logging", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (minTxtPeriod.Value > 29)
            {
                string strMsg = "Maximum supported logging duration is 29 min 59 sec";
                try
                {
                    string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                    strMsg = rm.GetString("frmTrendContainerString11");
                }
                catch
                {
                }
                MessageBox.Show(strMsg, "Logging");
            }
            m_bGooseModified = true;            
        }

        /// <summary>
        /// Empty text shows the allowed-range message and returns focus to the box. The range
        /// itself is not checked here.
        /// </summary>
        private void txtWindowDuration_TextChanged(object sender, EventArgs e)
        {
            m_bGooseModified = true;
            if (txtWindowDuration.Text == "")
            {
                MessageBox.Show(strValue1_600, "Graph Window Duration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtWindowDuration.SelectAll();
                txtWindowDuration.Focus();
            }
        }

        private void rBtnTimeStamp_CheckedChanged(object sender, EventArgs e)
        {
            m_bGooseModified = true;
        }

        private void secTxtPeriod_ValueChanged(object sender, EventArgs e)
        {
            m_bGooseModified = true;
        }

        /// <summary>
        /// Including retransmissions needs arrival time stamps, so the plotting-time choice is
        /// forced to arrival time and then locked. The minute limit is also lowered to 14.
        /// Unchecking restores the limit of 29 and unlocks the group.
        /// </summary>
        private void chkIntegrity_CheckedChanged(object sender, EventArgs e)
        {
            m_GlobalVars._includeIntegrityItems = chkIntegrity.Checked;

            plottingTimeGpBox.Enabled = true;
            if (chkIntegrity.Checked)
            {
                plottingTimeGpBox.Enabled = false;
                if (!rBtnArrivalTime.Checked)
                {
                    string strMsg = "Include GOOSE retransmission works only in Arrival TimeStamp";
                    try
                    {
                        string fileName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(fileName, typeof(frmParent).Assembly);
                        strMsg = rm.GetString("frmTrendContainerString12");
                    }
                    catch
                    {
                    }
                    MessageBox.Show(strMsg, "Live Data Trend", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    rBtnArrivalTime.Checked = true;
                }
                minTxtPeriod.Maximum = 14;
                lblMaxTime.Text = "Maximum logging time is 14 min 59 sec";
            }
            else
            {
                minTxtPeriod.Maximum = 29;
                lblMaxTime.Text = "Maximum logging time is 29 min 59 sec";
            }
        }

        /// <summary>
        /// Passes the data set straight to the sampled-values trend container.
        /// </summary>
        public void UpdateSVValue(SVDataSet svDataSet)
        {
            _frmSVTrendContainer.UpdateValue(svDataSet);
        }

        /// <summary>
        /// Only acts when a file name is chosen. It swaps the file list for the name-edit panel and
        /// saves pending changes first, unless the settings came from a file. It then flags the
        /// save as pending and loads the current name for editing.
        /// </summary>
        private void btnNameSettings_Click(object sender, EventArgs e)
        {
            if (cmbFileName.SelectedIndex != -1)
            {
                cmbFileName.Visible = false;
                gbGraphName.Visible = true;
                _SaveGSXBtn = false;
                if (loadFromFile == false && m_bGooseModified == true)
                {
                    writeToFile(true, false, true);
                    m_GlobalVars._FileSavingPending = true;
                }
                btnFilenameOk.Text = "Edit";
                txtFileName.Text = cmbFileName.Text;
                txtFileName.Focus();

            }
        }
    }//class
}//namespace
