/*
 * Builds and drives the 61850 client page: DisplayIEDDetails turns each client IED's leaf files
 * into a tree, selecting a node lists the matching leaves in grdLeaves, and the "+" button copies
 * a leaf into the chosen watch set in m_GlobalVars.clntWatchCol, shown in grdWatchWindow. Every
 * tree node that matters carries a LEAFTag. The root holds the server index and IED name, a
 * logical device node holds its marker, and a leaf holds its full '$' path. FillLeaves,
 * GetIEDServerIndex and ConnectionStatus walk back up through these tags. Values reach the grids
 * through the refresh timer and RuntimeValueUpdated, which use the row indexes stored in the LEAF
 * objects when the grids were filled. Calls from other threads are marshalled onto the UI thread
 * with Invoke or BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
    /// <summary>
    /// The 61850 client page: the IEDs the client knows as a tree (root "IED(IP)", its logical
    /// devices, then the parts of each leaf path), the leaves of the selected node with their
    /// values, the watch sets (GlobalVariables.clntWatchCol) and the client log.
    /// </summary>
    public partial class frmIEDDetails : Form
    {
        /// <summary>
        /// Full path of the last selected node, set on each AfterSelect and reset to empty by
        /// ClearAll.
        /// </summary>
        private string selectedTreeNodeFullPath = "";
        /// <summary>
        /// Gates both the timer tick and the extra fillGridList call after leaves are listed; it
        /// starts off.
        /// </summary>
        private bool EnableAutoRefresh = false;
        /// <summary>
        /// Value of tagVal on a root node; fillImageIndex compares it for equality to pick image 0.
        /// </summary>
        private const string sIEDNodeTag = "IEDNode";
        /// <summary>
        /// Value of tagVal on a logical device node; FillLeaves stops its upward walk at the first
        /// node whose tag equals it.
        /// </summary>
        private const string sLDNodeTag = "LogicalDevice";
        /// <summary>
        /// Name of the watch set the constructor creates when it is absent, so the watch combo has
        /// at least one entry.
        /// </summary>
        private string sDefaultWatch = "Watch 1";

        public frmIEDDetails(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            try
            {
                // The report configuration form is hosted inside the tab page; TopLevel must be
                // false before a Form can be added to another control's Controls.
                _frmConfRpt = new frmConfigRuntimeRpt(GlobalVars);
                _frmConfRpt.TopLevel = false;
                _frmConfRpt.FormBorderStyle = FormBorderStyle.None;
                _frmConfRpt.Dock = DockStyle.Fill;
                _frmConfRpt.Show();
                tbgConfigRpt.Controls.Add(_frmConfRpt);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Ensures the default set exists before loadWatchWindow, so FillWatchGrid finds a list
            // for the selected name.
            if (!m_GlobalVars.clntWatchCol.ContainsKey(sDefaultWatch))
            {
                m_GlobalVars.clntWatchCol.Add(sDefaultWatch, new List<LEAF>());
            }
            loadWatchWindow();
            // Runs last so the localized texts replace the designer texts.
            SetCultureInfo();
        }

        public void SetCultureInfo()
        {
            try
            {
                // Resources are looked up by the base name GStaticVars returns for this form, in
                // frmParent's assembly; if loading fails, the catch logs it and any label not yet
                // set keeps its previous text.
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(GStaticVars.GetLanguageResourceFile("frmIEDDetails"), typeof(frmParent).Assembly);
                lblViewIEDDetails.Text = rm.GetString("lblViewIEDDetails");
                btnConfigRuntime.Text = rm.GetString("btnConfigRuntime");
                btnGetRmtIED.Text = rm.GetString("btnGetRmtIED");
                btnSaveSCL.Text = rm.GetString("btnSaveSCL");
                lblRefresh.Text = rm.GetString("lblRefresh");
                // The tab captions are padded with three spaces on each side.
                tb61850Client.Text = "   " + rm.GetString("tb61850Client") + "   ";
                tbgConfigRpt.Text = "   " + rm.GetString("tbgConfigRpt") + "   ";
                readValueToolStripMenuItem.Text = rm.GetString("readIEDValue");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #region Tree

        /// <summary>
        /// Adds (or rebuilds) the tree of one IED from its leaf files: root "name(IP)", one node per
        /// logical device, then one node per part of each leaf path.
        /// </summary>
        public void DisplayIEDDetails(string iedName, string serverIndex, string ipAddress)
        {
            // May be called from a worker thread; Invoke re-runs it on the UI thread and the
            // caller waits until the tree is built.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => DisplayIEDDetails(iedName, serverIndex, ipAddress)));
                return;
            }
            try
            {
                int index = 0;
                // An unparsable index leaves 0, so the lookup then matches an IED whose
                // ServerIndex is 0.
                int.TryParse(serverIndex, out index);
                IED ied = null;
                foreach (IED clientIED in m_GlobalVars._61850ClientIEDColl)
                {
                    if (clientIED.Name == iedName && clientIED.ServerIndex == index)
                    {
                        ied = clientIED;
                        break;
                    }
                }
                // An IED that is not in the client collection leaves the tree unchanged.
                if (ied == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(ipAddress))
                {
                    ipAddress = ied.IPAddress;
                }
                string rootText = iedName + "(" + ipAddress + ")";
                trvIEDDetails.BeginUpdate();
                foreach (TreeNode oldNode in trvIEDDetails.Nodes)
                {
                    if (oldNode.Text == rootText)
                    {
                        trvIEDDetails.Nodes.Remove(oldNode);
                        break;
                    }
                }
                TreeNode iedNode = trvIEDDetails.Nodes.Add(rootText);
                // Root tag: leafVal holds the server index as text and nameVal the IED name, read
                // back by GetIEDServerIndex, FillLeaves and ConnectionStatus.
                iedNode.Tag = NewTag("", index.ToString(), iedName, sIEDNodeTag);
                foreach (LogicalDevice ld in ied)
                {
                    TreeNode ldNode = iedNode.Nodes.Add(ld.LDName);
                    ldNode.Tag = NewTag("", "", ld.LDName, sLDNodeTag);
                    // Leaves are read per IED name, server index, logical device and IP address.
                    foreach (LEAF leaf in m_GlobalVars.readLeavesFromFile(iedName, index, ld.LDName, ipAddress))
                    {
                        TreeNode parent = ldNode;
                        // Each '$' part becomes one level, and an existing child with the same
                        // text is reused. E.g. "LLN0$ST$Mod$stVal" gives LLN0>ST>Mod>stVal, and a
                        // later "LLN0$ST$Mod$q" only adds q under Mod.
                        foreach (string part in leaf.LeafName.Split('$'))
                        {
                            TreeNode child = null;
                            foreach (TreeNode node in parent.Nodes)
                            {
                                if (node.Text == part)
                                {
                                    child = node;
                                    break;
                                }
                            }
                            if (child == null)
                            {
                                child = parent.Nodes.Add(part);
                            }
                            parent = child;
                        }
                        // Only the node ending a leaf path gets a tag; inner nodes keep a null Tag
                        // unless some leaf ends there.
                        parent.Tag = NewTag(leaf.IEC61850_Type, leaf.LeafName, ld.LDName, leaf.Tag);
                    }
                }
                // Recomputes images for every root, not just the one rebuilt.
                fillImageIndex();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("IED details-DisplayIEDDetails", ex);
            }
            finally
            {
                // Redrawing resumes even when building fails.
                trvIEDDetails.EndUpdate();
            }
        }

        /// <summary>
        /// Field meaning depends on the node kind: for a root, leafVal is the server index; for a
        /// logical device, nameVal is its name; for a leaf, the fields hold the type, full '$'
        /// path, logical device name and the leaf's own tag.
        /// </summary>
        private static LEAFTag NewTag(string typeVal, string leafVal, string nameVal, string tagVal)
        {
            LEAFTag leafTag = new LEAFTag();
            leafTag.typeVal = typeVal;
            leafTag.leafVal = leafVal;
            leafTag.nameVal = nameVal;
            leafTag.tagVal = tagVal;
            return leafTag;
        }

        /// <summary>
        /// Images by node kind: IED 0, logical device 1, inner node 2, leaf 3.
        /// </summary>
        private void fillImageIndex()
        {
            foreach (TreeNode node in trvIEDDetails.Nodes)
            {
                fillImageIndex(node);
            }
        }

        /// <summary>
        /// Default image is 2 for a node with children and 3 for one without. The tag then
        /// overrides it: 0 for an IED root, 1 for any tagVal containing the logical device marker.
        /// So a logical device with no leaves still shows 1.
        /// </summary>
        private void fillImageIndex(TreeNode node)
        {
            LEAFTag leafTag = node.Tag as LEAFTag;
            int imageIndex = node.Nodes.Count > 0 ? 2 : 3;
            if (leafTag != null && leafTag.tagVal == sIEDNodeTag)
            {
                imageIndex = 0;
            }
            else if (leafTag != null && leafTag.tagVal != null && leafTag.tagVal.Contains(sLDNodeTag))
            {
                imageIndex = 1;
            }
            // Setting both indexes keeps the icon the same when the node is selected.
            node.ImageIndex = node.SelectedImageIndex = imageIndex;
            foreach (TreeNode child in node.Nodes)
            {
                fillImageIndex(child);
            }
        }

        /// <summary>
        /// Expands the selected node's branch, or collapses it when it is expanded (run from the
        /// tree worker, so it goes through the UI thread).
        /// </summary>
        private void expandCollapse()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                // Prefers the node from the last AfterSelect, falling back to the current
                // selection.
                TreeNode node = treeViewEvent != null ? treeViewEvent.Node : trvIEDDetails.SelectedNode;
                if (node == null)
                {
                    return;
                }
                if (node.IsExpanded)
                {
                    node.Collapse();
                }
                else
                {
                    // Expanding opens the whole subtree, but collapsing closes only this node.
                    node.ExpandAll();
                }
            }));
        }

        internal bool CheckForTreeNodes()
        {
            // True once at least one IED root exists.
            return trvIEDDetails.Nodes.Count > 0;
        }

        /// <summary>
        /// Writes the tree in the form DeserializeTreeView reads: one "node" element per node with
        /// its text, image index and leaf values. The folder is created for the client files.
        /// </summary>
        public void saveTreeView(string fileName, string fldrPath)
        {
            try
            {
                // The folder is created only when a non-empty path is given and missing; fileName
                // is used as given.
                if (!string.IsNullOrEmpty(fldrPath) && !Directory.Exists(fldrPath))
                {
                    Directory.CreateDirectory(fldrPath);
                }
                // An error while writing is logged and not rethrown, so the file can be left
                // incomplete.
                using (XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    writer.WriteStartElement("TreeView");
                    foreach (TreeNode node in trvIEDDetails.Nodes)
                    {
                        SaveNode(writer, node);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void SaveNode(XmlTextWriter writer, TreeNode node)
        {
            // Each child is written inside its parent's element, so the nesting of the XML matches
            // the tree.
            writer.WriteStartElement(XmlNodeTag);
            writer.WriteAttributeString(XmlNodeTextAtt, node.Text);
            writer.WriteAttributeString(XmlNodeImageIndexAtt, node.ImageIndex.ToString());
            LEAFTag leafTag = node.Tag as LEAFTag;
            // Nodes without a LEAFTag, such as inner path nodes, get only the text and image
            // attributes; null tag fields are written as empty strings.
            if (leafTag != null)
            {
                writer.WriteAttributeString(XmlNodeTypeVal, leafTag.typeVal ?? "");
                writer.WriteAttributeString(XmlNodeLeafVal, leafTag.leafVal ?? "");
                writer.WriteAttributeString(XmlNodeNameVal, leafTag.nameVal ?? "");
                writer.WriteAttributeString(XmlNodeTagVal, leafTag.tagVal ?? "");
            }
            foreach (TreeNode child in node.Nodes)
            {
                SaveNode(writer, child);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// The frmSetIEDIP changes: a root "name(old IP)" becomes "name(new IP)".
        /// </summary>
        public void refillIEDIPVal(ref List<ied_ip> iedIPList)
        {
            // Every root whose text equals an original entry is renamed. The root tag is
            // untouched, but FillLeaves reads the IP from the root text, so later leaf reads use
            // the new IP.
            foreach (ied_ip iedIP in iedIPList)
            {
                foreach (TreeNode node in trvIEDDetails.Nodes)
                {
                    if (node.Text == iedIP.iedOrginal)
                    {
                        node.Text = iedIP.iedModified;
                    }
                }
            }
        }

        /// <summary>
        /// The IP addresses of the IEDs the client is configured to run.
        /// </summary>
        public List<string> GetConfiguredIEDIP()
        {
            // Only IEDs whose server index is in RunTimeSeverIndexList and whose IP is non-empty
            // count. Repeats are dropped, so two IEDs at one address give one entry.
            List<string> ipList = new List<string>();
            foreach (IED ied in m_GlobalVars._61850ClientIEDColl)
            {
                if (m_GlobalVars.RunTimeSeverIndexList.Contains(ied.ServerIndex) && !string.IsNullOrEmpty(ied.IPAddress) && !ipList.Contains(ied.IPAddress))
                {
                    ipList.Add(ied.IPAddress);
                }
            }
            return ipList;
        }

        /// <summary>
        /// The server index of the IED the selected node belongs to.
        /// </summary>
        private int GetIEDServerIndex()
        {
            // Climbs from the selected node to its root.
            TreeNode node = trvIEDDetails.SelectedNode;
            while (node != null && node.Parent != null)
            {
                node = node.Parent;
            }
            if (node != null)
            {
                LEAFTag leafTag = node.Tag as LEAFTag;
                int index;
                // The index stored in the root tag wins; the name(IP) text match is a fallback for
                // roots without a parsable one.
                if (leafTag != null && int.TryParse(leafTag.leafVal, out index))
                {
                    return index;
                }
                foreach (IED ied in m_GlobalVars._61850ClientIEDColl)
                {
                    if (node.Text == ied.Name + "(" + ied.IPAddress + ")")
                    {
                        return ied.ServerIndex;
                    }
                }
            }
            // No selection or no match gives 0, which cannot be told apart from a real server
            // index 0.
            return 0;
        }

        private void trvIEDDetails_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Kept for expandCollapse, which acts on this node.
            treeViewEvent = e;
            selectedTreeNodeFullPath = e.Node.FullPath;
            FillLeaves(e.Node);
        }

        /// <summary>
        /// Shows the leaves under the node: name, description, value text, value and type, with a
        /// button that adds the leaf to the watch set.
        /// </summary>
        private void FillLeaves(TreeNode node)
        {
            // The grid is cleared first, so an error or early return leaves it empty.
            grdLeaves.Rows.Clear();
            try
            {
                List<string> parts = new List<string>();
                TreeNode ldNode = node;
                // Collects node texts from the selected node up to its logical device. E.g.
                // selecting ST under LLN0 gives ["LLN0","ST"]; selecting the device itself gives
                // no parts.
                while (ldNode != null && !(ldNode.Tag is LEAFTag && ((LEAFTag)ldNode.Tag).tagVal == sLDNodeTag))
                {
                    parts.Insert(0, ldNode.Text);
                    ldNode = ldNode.Parent;
                }
                // A root selection, or any node not under a logical device, shows nothing and
                // hides the write button.
                if (ldNode == null || ldNode.Parent == null)
                {
                    btnWriteSlctedValue2Servr.Visible = false;
                    return;
                }
                // An empty path (logical device selected) lists every leaf of that device.
                string path = string.Join("$", parts.ToArray());
                string iedName = ((LEAFTag)ldNode.Parent.Tag).nameVal;
                // Reads the tree's selected node, so this assumes node is the current selection,
                // as it is from AfterSelect.
                int serverIndex = GetIEDServerIndex();
                string ipAddress = ldNode.Parent.Text.Substring(ldNode.Parent.Text.LastIndexOf('(') + 1).TrimEnd(')');
                foreach (LEAF leaf in m_GlobalVars.readLeavesFromFile(iedName, serverIndex, ldNode.Text, ipAddress))
                {
                    // The "$" check keeps "LLN0$ST" from matching a sibling such as "LLN0$STx"; an
                    // exact match is also kept.
                    if (path.Length > 0 && leaf.LeafName != path && !leaf.LeafName.StartsWith(path + "$"))
                    {
                        continue;
                    }
                    // The server index and row number stored on the leaf let value updates find
                    // this row later.
                    leaf.ServerIndex = serverIndex;
                    int row = grdLeaves.Rows.Add();
                    DataGridViewRow gridRow = grdLeaves.Rows[row];
                    gridRow.Tag = leaf;
                    leaf._IEDDetailsWindDispIndex = row;
                    gridRow.Cells[0].Value = leaf.LeafName.Replace('$', '.');
                    gridRow.Cells[1].Value = getEnumDesc(leaf.LeafName.Replace('$', '.'), "");
                    EnumHandler enumHndlr = getEnumHandler(leaf.LeafName);
                    // The value column lists the enum texts when an enum is found, and is
                    // read-only otherwise.
                    DataGridViewComboBoxCell comboCell = gridRow.Cells[2] as DataGridViewComboBoxCell;
                    if (comboCell != null && enumHndlr != null)
                    {
                        foreach (KeyValuePair<string, string> enumValue in enumHndlr.enumValue)
                        {
                            comboCell.Items.Add(enumValue.Value);
                        }
                    }
                    else if (comboCell != null)
                    {
                        comboCell.ReadOnly = true;
                    }
                    gridRow.Cells[3].Value = leaf.DefaultValue;
                    gridRow.Cells[4].Value = leaf.IEC61850_Type;
                    // Column 5 is the button column handled by grdLeaves_CellContentClick.
                    gridRow.Cells[5].Value = "+";
                }
                // The write button shows only when at least one leaf is listed.
                btnWriteSlctedValue2Servr.Visible = grdLeaves.Rows.Count > 0;
                if (EnableAutoRefresh)
                {
                    fillGridList();
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("IED details-Fill leaves", ex);
            }
        }

        /// <summary>
        /// The enum of a leaf, searched as getEnumValue does: the last part of the path with an
        /// enum, or the enum before it when that one names it as its sub id and it has no values.
        /// </summary>
        private EnumHandler getEnumHandler(string strLeaf)
        {
            try
            {
                string[] splttedValues = strLeaf.Split('$');
                // Runs from the last part down to index 1, so the first part is never looked up
                // and i - 1 stays valid. E.g. "MMXU1$MX$Beh$stVal" checks stVal, Beh, MX. A
                // single-part name returns null.
                for (int i = splttedValues.Length - 1; i != 0; i--)
                {
                    EnumHandler enumHndlr;
                    if (m_GlobalVars.enumCollection.TryGetValue(splttedValues[i], out enumHndlr))
                    {
                        EnumHandler enumHndlr1;
                        // An empty enum defers to the enum of the part before it only when that
                        // one's enumSubID names this part.
                        if (enumHndlr.enumValue.Count == 0 && m_GlobalVars.enumCollection.TryGetValue(splttedValues[i - 1], out enumHndlr1)
                            && enumHndlr1.enumSubID == splttedValues[i])
                        {
                            return enumHndlr1;
                        }
                        return enumHndlr;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        #endregion

        #region Watch window

        /// <summary>
        /// Fills the watch set list from GlobalVariables.clntWatchCol and shows the chosen set.
        /// </summary>
        public void loadWatchWindow()
        {
            // The set shown before is kept if it still exists; otherwise the first set is chosen.
            string selected = cmbWatch.Text;
            cmbWatch.Items.Clear();
            foreach (string watchName in m_GlobalVars.clntWatchCol.Keys)
            {
                cmbWatch.Items.Add(watchName);
            }
            // With no sets the grid is left as it was.
            if (cmbWatch.Items.Count == 0)
            {
                return;
            }
            cmbWatch.SelectedItem = cmbWatch.Items.Contains(selected) ? selected : cmbWatch.Items[0];
            // Refilled explicitly so the grid matches the chosen set even when the selection did
            // not change.
            FillWatchGrid();
        }

        private void FillWatchGrid()
        {
            grdWatchWindow.Rows.Clear();
            List<LEAF> watchList;
            // The combo text is the key; an unknown name leaves the grid empty.
            if (!m_GlobalVars.clntWatchCol.TryGetValue(cmbWatch.Text, out watchList))
            {
                return;
            }
            foreach (LEAF leaf in watchList)
            {
                int row = grdWatchWindow.Rows.Add();
                DataGridViewRow gridRow = grdWatchWindow.Rows[row];
                gridRow.Tag = leaf;
                // Each fill rewrites the watch row index on every leaf, keeping
                // RuntimeValueUpdated aligned with the current rows.
                leaf._IsAddToWatch = true;
                leaf._IEDDetailsWindWatchDispIndex = row;
                gridRow.Cells[0].Value = leaf.LeafName.Replace('$', '.');
                // IED and logical device names are joined with no separator; column 2 stays empty.
                gridRow.Cells[1].Value = leaf.IEDName + leaf.LDName;
                gridRow.Cells[3].Value = leaf.DefaultValue;
                gridRow.Cells[4].Value = leaf.IEC61850_Type;
                gridRow.Cells[5].Value = "X";
            }
        }

        private void cmbWatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillWatchGrid();
        }

        /// <summary>
        /// The button column of the leaves grid adds the row's leaf to the chosen watch set.
        /// </summary>
        private void grdLeaves_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores the header row (index -1) and every column but the "+" button.
            if (e.RowIndex < 0 || e.ColumnIndex != 5)
            {
                return;
            }
            LEAF leaf = grdLeaves.Rows[e.RowIndex].Tag as LEAF;
            List<LEAF> watchList;
            if (leaf == null || !m_GlobalVars.clntWatchCol.TryGetValue(cmbWatch.Text, out watchList))
            {
                return;
            }
            // A leaf with the same _fullLeafPath already in the set is ignored.
            foreach (LEAF watchLeaf in watchList)
            {
                if (watchLeaf._fullLeafPath == leaf._fullLeafPath)
                {
                    return;
                }
            }
            // The same LEAF object now backs a row in both grids, so a value set on it shows in
            // either when that row is refreshed.
            watchList.Add(leaf);
            FillWatchGrid();
        }

        private void tmrWatchWindowUpdate_Tick(object sender, EventArgs e)
        {
            // Skips the tick while auto refresh is off or an earlier tick is still running.
            if (!EnableAutoRefresh || isTimerBusy)
            {
                return;
            }
            isTimerBusy = true;
            try
            {
                // RunWorkerAsync throws on a busy worker, so it is started only when idle and
                // there is something to watch.
                if (!bgWatchWorker.IsBusy && grdWatchWindow.Rows.Count > 0)
                {
                    bgWatchWorker.RunWorkerAsync();
                }
                fillGridList();
            }
            finally
            {
                // Reset in finally so an error in fillGridList does not block later ticks.
                isTimerBusy = false;
            }
        }

        private void numtxtReshRate_ValueChanged(object sender, EventArgs e)
        {
            // Seconds to milliseconds with a floor of 1 second: 0 gives 1000, 5 gives 5000, and
            // 2.7 is cut to 2, giving 2000.
            tmrWatchWindowUpdate.Interval = Math.Max(1, (int)numtxtReshRate.Value) * 1000;
        }

        /// <summary>
        /// The refresh timer runs only while the client page is shown (and reading from the
        /// server is on).
        /// </summary>
        public void setCheckOption(bool bClientTabSelected)
        {
            if (bClientTabSelected)
            {
                setRefreshTimer();
            }
            else
            {
                // Leaving the page stops the timer directly.
                tmrWatchWindowUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// A report value arrived: the rows holding the value, quality and time leaves (in the
        /// leaves grid and the watch grid; -1 for none) are redrawn from their leaves.
        /// </summary>
        public void RuntimeValueUpdated(int ValItemWindowIndex, int ValItemWatchWindowIndex, int QualWindowIndex, int QualWatchWindowIndex, int TimeWindowIndex, int TimeWatchWindowIndex)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke lets the report thread continue without waiting for the redraw.
                this.BeginInvoke(new MethodInvoker(() => RuntimeValueUpdated(ValItemWindowIndex, ValItemWatchWindowIndex, QualWindowIndex, QualWatchWindowIndex, TimeWindowIndex, TimeWatchWindowIndex)));
                return;
            }
            // Only column 3 is redrawn, from leaf.DefaultValue, so the leaf must already hold the
            // new value.
            RefreshRow(grdLeaves, ValItemWindowIndex);
            RefreshRow(grdLeaves, QualWindowIndex);
            RefreshRow(grdLeaves, TimeWindowIndex);
            RefreshRow(grdWatchWindow, ValItemWatchWindowIndex);
            RefreshRow(grdWatchWindow, QualWatchWindowIndex);
            RefreshRow(grdWatchWindow, TimeWatchWindowIndex);
        }

        private static void RefreshRow(DataGridView grid, int rowIndex)
        {
            // Indexes of -1 or past the current rows are ignored.
            if (rowIndex < 0 || rowIndex >= grid.Rows.Count)
            {
                return;
            }
            LEAF leaf = grid.Rows[rowIndex].Tag as LEAF;
            if (leaf != null)
            {
                grid.Rows[rowIndex].Cells[3].Value = leaf.DefaultValue;
            }
        }

        #endregion

        #region Client state

        /// <summary>
        /// Marks the IED's root green while connected, red otherwise, and writes the change to the
        /// client log.
        /// </summary>
        public void ConnectionStatus(string serverName, int serverIndex, bool connectedState)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => ConnectionStatus(serverName, serverIndex, connectedState)));
                return;
            }
            foreach (TreeNode node in trvIEDDetails.Nodes)
            {
                LEAFTag leafTag = node.Tag as LEAFTag;
                // A root matches on the IED name and the server index text stored by
                // DisplayIEDDetails.
                if (leafTag != null && leafTag.nameVal == serverName && leafTag.leafVal == serverIndex.ToString())
                {
                    node.ForeColor = connectedState ? Color.Green : Color.Red;
                }
            }
            // The log line is added even when no root matched; the time is year/month/day with a
            // 24-hour clock.
            itm = new ListViewItem(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            itm.SubItems.Add(serverName + (connectedState ? " connected" : " disconnected"));
            rchTxtBox.Items.Add(itm);
        }

        /// <summary>
        /// Enables the configured report blocks of the client's IEDs while the client runs, and
        /// disables them when it stops.
        /// </summary>
        public void EnableDisableReports()
        {
            try
            {
                foreach (IED ied in m_GlobalVars._61850ClientIEDColl)
                {
                    // IEDs not in the runtime server list are left alone.
                    if (!m_GlobalVars.RunTimeSeverIndexList.Contains(ied.ServerIndex))
                    {
                        continue;
                    }
                    if (m_GlobalVars.IsReportScanning)
                    {
                        _frmConfRpt.EnableReports(ied);
                    }
                    else
                    {
                        _frmConfRpt.DisableReports(ied);
                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("IED details-EnableDisableReports", ex);
            }
        }

        public void ClearAll()
        {
            try
            {
                trvIEDDetails.Nodes.Clear();
                grdLeaves.Rows.Clear();
                grdWatchWindow.Rows.Clear();
                // The watch lists are emptied but their names stay, so the combo entries remain.
                foreach (List<LEAF> watchList in m_GlobalVars.clntWatchCol.Values)
                {
                    watchList.Clear();
                }
                rchTxtBox.Items.Clear();
                selectedTreeNodeFullPath = "";
                ClearAllGridInRptConfig();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A cancelled dialog returns an empty path and nothing is written.
                string strSaveFilePath = DialogBoxHelper.SaveFileDialog("Text Files (*.txt)|*.txt");
                if (string.IsNullOrEmpty(strSaveFilePath))
                {
                    return;
                }
                // Overwrites an existing file; each log row becomes "time<tab>message" on its own
                // line.
                using (StreamWriter writer = new StreamWriter(strSaveFilePath))
                {
                    foreach (ListViewItem item in rchTxtBox.Items)
                    {
                        writer.WriteLine(item.Text + "\t" + item.SubItems[1].Text);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            // Clears only the log list; tree, grids and watch sets are kept.
            rchTxtBox.Items.Clear();
        }

        #endregion
    }
}
