/*
 * Handles the SMV subscription mapping in the main form. Dragging a level-2 node from
 * trvSMVLibrary onto a stream node in trvSMVSubscriber binds that stream to the node's parent
 * SMVControl. It then collects every FLOAT32 or INT32 leaf under the dragged node as a numbered VI
 * value and rebuilds the stream's child nodes from those values. Check boxes on the subscriber
 * tree select values, with at most MaxSelectableStreamItems per stream, and the reentrancy flag
 * `check` keeps the handler from recursing on its own changes. Other handlers remove mappings,
 * edit publisher and subscriber details and check for duplicate SMV IDs, and a background loop
 * saves the project when a marker file appears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Deletes the IED named by the selected project tree node, but only when that IED exists
        /// in the project and is of type Remote; local IEDs are left untouched.
        /// </summary>
        void deleteIEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ProjectUtil.project.IEDs[trvProject.SelectedNode.Text] != null &&
                ProjectUtil.project.IEDs[trvProject.SelectedNode.Text].Type == IED.IEDType.Remote)
            {

                this.DeleteIEDFromProject(trvProject.SelectedNode.Text);
            }
        }

        /// <summary>
        /// Standard form disposal: the components container is disposed only on an explicit dispose
        /// (disposing true), and the base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Accepts only TreeNode payloads, which trvSMVLibrary_ItemDrag supplies, as a copy; any
        /// other data shows the no-drop cursor.
        /// </summary>
        private void trvSMVSubscriber_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Maps the dragged publisher subtree onto the stream under the drop point; any exception,
        /// for example from a cast or a missing node, is swallowed and the drop does nothing.
        /// </summary>
        private void trvSMVSubscriber_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
                {
                    TreeNode draggedNode = e.Data.GetData(typeof(System.Windows.Forms.TreeNode)) as TreeNode;

                    // Dropped TreeNode
                    TreeNode parentNode = draggedNode.Parent;
                    // A root node has no control block above it, so there is nothing to map.
                    if (parentNode == null)
                        return;

                    // The parent's text is compared up to its first dot with the IED being edited,
                    // so a stream can't subscribe to its own IED's control block.
                    if (parentNode.Text.Split('.')[0] == ProjectUtil.SelctedIEDName)
                    {
                        MessageBox.Show("Publisher and subscriber can not be same.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Drop coordinates arrive in screen space and must be converted to client
                    // space before hit testing.
                    TreeNode targetNode = trvSMVSubscriber.HitTest(trvSMVSubscriber.PointToClient(new Point(e.X, e.Y))).Node;
                    if (targetNode.Tag != null)
                    {
                        // Check whether the selected stream is already mapped
                        SMVStream subscribedStream = (SMVStream)targetNode.Tag;
                        // A stream holds one control block at a time, so an existing mapping must
                        // be removed through the context menu before remapping.
                        if (subscribedStream.IsMapped)
                        {
                            MessageBox.Show("The stream " + subscribedStream.Name + " is already subscribed .", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Check if the SMV ID is already used in the subscription mapping
                        if (CheckSMVIDInSubscriber(ProjectUtil.SelctedIEDName, ((SMVControl)parentNode.Tag).ID))
                        {
                            // Each SMV ID may appear only once among the mapped streams of the
                            // selected IED; see CheckSMVIDInSubscriber.
                            MessageBox.Show("The SMV ID " + ((SMVControl)parentNode.Tag).ID + " is used by another SMV control block in subscription mapping."
                                + "Mapping rejected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Clear existing selections
                        subscribedStream.Values.Clear();

                        // Initialize the values
                        subscribedStream.MappedCB = ((SMVControl)parentNode.Tag);
                        // The mapping state is set before UpdateSMVStream runs, so the values it
                        // adds belong to the newly bound control block.
                        subscribedStream.IsMapped = true;
                        // The IED name comes from the grandparent of the dragged node (IED, then
                        // control block, then dragged node), which IsMappedDataSetInSMV later
                        // compares against.
                        subscribedStream.MappedIED = parentNode.Parent.Text;

                        // Update values
                        UpdateSMVStream(draggedNode, subscribedStream);

                        // Mark project status as not saved
                        this.Saved = false;

                        // Child nodes are rebuilt only after the values are collected, so the tree
                        // shows exactly the new VI list.
                        UpdateSmvStreamNode(targetNode, subscribedStream);

                        // Only expands when at least one FLOAT32 or INT32 value was found;
                        // otherwise the stream stays mapped with no children.
                        if (targetNode.Nodes.Count > 0)
                        {
                            targetNode.Expand();
                        }

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This function will check the SMV subscriber configuration for any duplicate SMV ID
        /// </summary>
        /// <param name="IEDName"></param>
        /// <param name="CBName"></param>
        /// <returns></returns>
        bool CheckForDuplicateSMVIDInSusbscriber(string IEDName, ref string CBName)
        {
            // Compares every pair of mapped streams and stops at the first pair sharing a
            // MappedCB.ID; for IDs A, B, A the pair (0, 2) matches and CBName becomes "SMV ID A".
            // CBName is left unchanged when false is returned.
            IED selectedIED = ProjectUtil.project.IEDs[IEDName];

            if (selectedIED != null)
            {
                // Check duplicate SMV ID
                for (int i = 0; i < selectedIED.smvStream.Count; i++)
                {
                    for (int j = i + 1; j < selectedIED.smvStream.Count; j++)
                    {
                        if ((selectedIED.smvStream[i].IsMapped && selectedIED.smvStream[j].IsMapped) &&
                            (selectedIED.smvStream[i].MappedCB.ID == selectedIED.smvStream[j].MappedCB.ID))
                        {
                            CBName = "SMV ID " + selectedIED.smvStream[i].MappedCB.ID;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This function will check the SMV publisher configuration for any duplicate SMV ID
        /// </summary>
        /// <param name="IEDName"></param>
        /// <param name="CBName"></param>
        /// <returns></returns>
        bool CheckForDuplicateSMVIDInPublisher(string IEDName, ref string CBName)
        {
            // Same pairwise search as the subscriber check, but over all SMV control blocks the
            // IED publishes, whether or not they are mapped anywhere.
            IED selectedIED = ProjectUtil.project.IEDs[IEDName];

            if (selectedIED != null)
            {
                List<SMVControl> smvControlList = selectedIED.GetAllSMVControlBlocks();

                // Check duplicate smvidact
                for (int i = 0; i < smvControlList.Count; i++)
                {
                    for (int j = i + 1; j < smvControlList.Count; j++)
                    {
                        if (smvControlList[i].ID == smvControlList[j].ID)
                        {
                            CBName = "SMV ID " + smvControlList[i].ID;
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// This function will check if the SMV ID is alredy used by other control block
        /// </summary>
        /// <param name="IEDName"></param>
        /// <param name="smvIED"></param>
        /// <returns></returns>
        bool CheckSMVIDInSubscriber(string IEDName, string smvIED)
        {
            // Returns true as soon as one mapped stream of the IED already uses the given ID;
            // unmapped streams are ignored because their MappedCB may be null.
            IED selectedIED = ProjectUtil.project.IEDs[IEDName];

            if (selectedIED != null)
            {
                //Check if the SMV ID is alredy used by other control block
                for (int i = 0; i < selectedIED.smvStream.Count; i++)
                {
                    if (selectedIED.smvStream[i].IsMapped && selectedIED.smvStream[i].MappedCB.ID == smvIED)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Update the Nodes of the selected IED
        /// </summary>
        /// <param name="nodeStream"></param>
        /// <param name="stream"></param>
        void UpdateSmvStreamNode(System.Windows.Forms.TreeNode nodeStream, SMVStream stream)
        {
            // Reset the Nodes
            nodeStream.Nodes.Clear();

            // Each child shows "name - mapped path" and carries its VI as Tag, which
            // trvSMVSubscriber_AfterCheck relies on when it tests for the type name "VI".
            for (int i = 0; i < stream.Values.Count; i++)
            {
                nodeStream.Nodes.Add(stream.Values[i].Name + " - " + stream.Values[i].MappedPath);
                nodeStream.Nodes[nodeStream.Nodes.Count - 1].Tag = stream.Values[i];
            }
        }

        /// <summary>
        /// This function will update the values of the stream
        /// </summary>
        /// <param name="node"></param>
        /// <param name="stream"></param>
        void UpdateSMVStream(System.Windows.Forms.TreeNode node, SMVStream stream)
        {
            // Walks the subtree depth first and treats only leaves as candidates, so values are
            // numbered in tree order.
            if (node.Nodes.Count > 0)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    UpdateSMVStream(node.Nodes[i], stream);
                }
                return;
            }

            if (node.Tag != null)
            {
                bool mapped = false;
                VI vi = null;

                // The Tag is matched by runtime type name, so only objects whose class is named
                // exactly DA or BDA are considered.
                if (node.Tag.GetType().Name == "DA")
                {
                    DA value = (DA)node.Tag;
                    // Only FLOAT32 and INT32 attributes become sampled values; all other basic
                    // types are skipped.
                    if (value.bType == "FLOAT32" || value.bType == "INT32")
                    {
                        mapped = true;
                        vi = new VI();
                        // Numbering uses the current value count, so skipped leaves leave no gaps;
                        // on an empty stream the first FLOAT32 leaf becomes "SV 1" and a later
                        // INT32 leaf "SV 2".
                        vi.Name = "SV " + Convert.ToString(stream.Values.Count + 1);
                        // FullPath joins the tree texts from the root with the tree's path
                        // separator, giving the mapped path shown on the stream's child node.
                        vi.MappedPath = node.FullPath;
                        vi.Value = value;
                    }
                }
                else if (node.Tag.GetType().Name == "BDA")
                {
                    BDA value = (BDA)node.Tag;
                    if (value.bType == "FLOAT32" || value.bType == "INT32")
                    {
                        mapped = true;
                        vi = new VI();
                        vi.Name = "SV " + Convert.ToString(stream.Values.Count + 1);
                        vi.MappedPath = node.FullPath;
                        vi.Value = value;
                    }
                }

                if (mapped)
                {
                    stream.Values.Add(vi);
                }
            }
        }

        /// <summary>
        /// Selects the node under the cursor while dragging, so the user sees which stream the drop
        /// would target.
        /// </summary>
        private void trvSMVSubscriber_DragOver(object sender, DragEventArgs e)
        {
            // Check if the node at the current mouse position is selectable
            TreeViewHitTestInfo HitTestInfo = this.trvSMVSubscriber.HitTest(this.trvSMVSubscriber.PointToClient(new Point(e.X, e.Y)));
            if (HitTestInfo.Node != null)
            {
                trvSMVSubscriber.SelectedNode = HitTestInfo.Node;
            }
        }

        private void trvSMVSubscriber_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked inside this handler raises AfterCheck again, so the flag makes
            // nested calls return at once; every exit path resets it.
            if (!check)
            {
                check = true;

                // A level-0 node is a stream, and checking it copies its state to its value nodes.
                if (e.Node.Level == 0)
                {
                    // Empty streams cannot be checked
                    if (e.Node.Nodes.Count == 0)
                    {
                        e.Node.Checked = false;
                        check = false;
                        return;
                    }

                    // Get the number of nodes to be checked
                    int number = 0;
                    // Caps how many values follow the stream's check box; if the limit were 8 and
                    // a stream had 10 values, values 1 to 8 follow the stream and values 9 and 10
                    // are unchecked.
                    if (e.Node.Nodes.Count >= MaxSelectableStreamItems)
                    {
                        number = MaxSelectableStreamItems;
                    }
                    else
                    {
                        number = e.Node.Nodes.Count;
                    }

                    for (int i = 0; i < number; i++)
                    {
                        e.Node.Nodes[i].Checked = e.Node.Checked;
                        // The VI's Selected flag is kept in step with the node's check box, so the
                        // model and the tree agree.
                        if (e.Node.Nodes[i].Tag.GetType().Name == "VI")
                        {
                         ((VI)e.Node.Nodes[i].Tag).Selected = e.Node.Checked;
                    }
                    }

                    // Uncheck remaining nodes
                    if (e.Node.Nodes.Count > MaxSelectableStreamItems)
                    {
                        // Anything beyond the limit is always cleared, even when the stream itself
                        // is being checked.
                        for (int i = MaxSelectableStreamItems; i < e.Node.Nodes.Count; i++)
                        {
                            e.Node.Nodes[i].Checked = false;
                            if (e.Node.Nodes[i].Tag.GetType().Name == "VI")
                            {
                                ((VI)e.Node.Nodes[i].Tag).Selected = false;
                            }
                        }
                    }
                }
                else
                {
                    // Check whether selected number of items in the stream have exceeded the limit
                    if (e.Node.Tag.GetType().Name == "VI")
                    {
                        // Runs after the check has taken effect, so a count above the limit means
                        // this click exceeded it and the check is undone; unchecking can never
                        // exceed it.
                        if (GetCountofCheckedNodes(e.Node.Parent) > MaxSelectableStreamItems)
                        {
                            e.Node.Checked = false;
                            check = false;
                            return;
                        }

                        // Update the values
                        ((VI)e.Node.Tag).Selected = e.Node.Checked;

                        // Check the group of the child node
                        e.Node.Parent.Checked = IsAtleastOneNodeChecked(e.Node.Parent);
                    }
                }

                check = false;
            }
        }

        /// <summary>
        /// Check if atlease one node value is checked in the stream
        /// </summary>
        /// <param name="nodePar"></param>
        /// <returns></returns>
        bool IsAtleastOneNodeChecked(System.Windows.Forms.TreeNode nodePar)
        {
            // Returns on the first checked child; a node with no children yields false.
            foreach (System.Windows.Forms.TreeNode child in nodePar.Nodes)
            {
                if (child.Checked == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///  Returns the nodes checked
        /// </summary>
        /// <param name="nodePar"></param>
        /// <returns></returns>
        int GetCountofCheckedNodes(System.Windows.Forms.TreeNode nodePar)
        {
            // Counts only the direct children of the given node, not deeper descendants.
            int number = 0;

            foreach (System.Windows.Forms.TreeNode child in nodePar.Nodes)
            {
                if (child.Checked == true)
                {
                    number++;
                }
            }

            return number;
        }

        /// <summary>
        /// Starts a drag from the SMV library tree only for level-2 nodes whose control block is
        /// not already mapped to a stream of the selected IED; errors cancel the drag silently.
        /// </summary>
        private void trvSMVLibrary_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                // Make sure that the node being moved is a valid node
                if ((e.Item as System.Windows.Forms.TreeNode).Level != 2)
                {
                    return;
                }

                // Select the node the user has clicked.
                // The node appears selected until the dragging is finished.
                trvSMVLibrary.SelectedNode = (e.Item as System.Windows.Forms.TreeNode);
                // The parent of a level-2 node is its control block node, whose Tag holds the
                // ControlBlock.
                System.Windows.Forms.TreeNode selectedNode = trvSMVLibrary.SelectedNode.Parent;

                if (selectedNode == null)
                {
                    // No control block
                    return;
                }

                ControlBlock CB = null;

                if (selectedNode.Tag != null)
                {
                    CB = (ControlBlock)selectedNode.Tag;
                }

                // The grandparent text is the publishing IED's name, matched against each stream's
                // MappedIED.
                if (IsMappedDataSetInSMV(CB, selectedNode.Parent.Text))
                {
                    // Ignore the action if the SMV control block has already been mapped
                    return;
                }

                // If the mouse moves outside the source bounds, start a drag and drop action.
                trvSMVLibrary.DoDragDrop((System.Windows.Forms.TreeNode)(e.Item), DragDropEffects.Copy);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks only at the streams of the IED currently being edited, and treats a control block
        /// as mapped when a mapped stream matches its name, its logical device name and the given
        /// IED name.
        /// </summary>
        private bool IsMappedDataSetInSMV(ControlBlock cb, string IED)
        {
            var selectedIED = ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName];
            if (selectedIED == null)
            {
                return false;
            }

            //Check if the SMV control block has already been mapped
            for (int i = 0; i < selectedIED.smvStream.Count; i++)
            {
                if (selectedIED.smvStream[i].IsMapped == true &&
                    selectedIED.smvStream[i].MappedCB.name == cb.name &&
                    selectedIED.smvStream[i].MappedCB.CBLDeviceName == cb.CBLDeviceName && selectedIED.smvStream[i].MappedIED == IED)
                {
                    return true;
                }
            }
            return false;
        }

        private void trvSMVSubscriber_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The clicked node is stored in nodeSubscribed for tspRemoveSubscription_Click, which
            // acts on it later.
            nodeSubscribed = trvSMVSubscriber.HitTest(e.Location).Node;
            trvSMVSubscriber.SelectedNode = nodeSubscribed;

            if (e.Button == MouseButtons.Right)
            {
                if (nodeSubscribed != null)
                {
                    if (nodeSubscribed.Level == 0)
                    {
                        // The removal context menu is attached only for a mapped stream node;
                        // right-clicks on value nodes, unmapped streams or empty space clear it.
                        if (((SMVStream)nodeSubscribed.Tag).IsMapped)
                        {
                            trvSMVSubscriber.ContextMenuStrip = SMVsubscriptionContextMenu;
                        }
                        else
                        {
                            trvSMVSubscriber.ContextMenuStrip = null;
                        }
                    }
                    else
                    {
                        trvSMVSubscriber.ContextMenuStrip = null;
                    }
                }
                else
                {
                    trvSMVSubscriber.ContextMenuStrip = null;
                }
            }
        }

        /// <summary>
        /// Resets the stored stream to unmapped and drops its values and child nodes, then
        /// refreshes the IED map whether or not anything changed.
        /// </summary>
        private void tspRemoveSubscription_Click(object sender, EventArgs e)
        {
            try
            {
                if (nodeSubscribed != null)
                {
                    SMVStream subscribedStream = (SMVStream)nodeSubscribed.Tag;
                    if (subscribedStream.IsMapped)
                    {
                        subscribedStream.IsMapped = false;
                        subscribedStream.MappedCB = null;
                        subscribedStream.MappedIED = "";
                        subscribedStream.Values.Clear();
                        nodeSubscribed.Nodes.Clear();

                        // Uncheck the node

                        nodeSubscribed.Checked = false;


                        // Mark project status as not saved
                        this.Saved = false;
                    }
                }

                this.fillIEDMap();
            }
            catch
            {
            }
        }

        private void btnEditSMVPub_Click(object sender, EventArgs e)
        {
            try
            {
                // Editing needs an IED node at level 1 in the project tree and a selected
                // publisher row whose Tag is the SMVControl to edit.
                if (trvProject.SelectedNode.Level == 1 && this.lstSMVPublisher.SelectedItems.Count > 0)
                {
                    if (ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName] == null)
                        return;

                    // Subscribed IEDs mapping data cannot be edited
                    if (ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName].Type == IED.IEDType.Remote)
                        return;

                    frmEditGOOSE dlg = new frmEditGOOSE();
                    dlg.ied = ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName];
                    dlg.smvControl = (SMVControl)lstSMVPublisher.SelectedItems[0].Tag;
                    // The dialog gets the IED and the control block and is told it is editing; on
                    // OK the publisher list is rebuilt from the project.
                    dlg.edit = true;

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Mark project status as not saved
                        this.Saved = false;
                        if (ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName] != null)
                        {
                            FillSMVPublisherDetails(ProjectUtil.SelctedIEDName);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void lstSMVPublisher_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click routes through the edit button handler with null arguments, which
            // that handler does not use.
            this.btnEditSMVPub_Click(null, null);
        }

        private void btnEditSMVSub_Click(object sender, EventArgs e)
        {
            // Edits the remote MAC address of the selected subscriber row; the current value is
            // read from the row's fifth column (SubItems[4]).
            if (trvProject.SelectedNode.Level == 1 && this.lstSMVSubscriber.SelectedItems.Count > 0)
            {
                frmMACAddress dlg = new frmMACAddress();
                string selectedNode = trvProject.SelectedNode.Text;
                dlg.strMACAddress = this.lstSMVSubscriber.SelectedItems[0].SubItems[4].Text;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.Saved = false;
                    SMVControl cb = (SMVControl)lstSMVSubscriber.SelectedItems[0].Tag;

                    if (cb != null)
                    {
                        // The new address is written to the row's control block, and the
                        // subscriber list is then rebuilt for the IED selected in the project
                        // tree.
                        cb.RemoteMacAddress = dlg.strMACAddress;
                        this.FillSMVSubscriberDetails(selectedNode);
                    }
                }
            }
        }

        private void lstSMVSubscriber_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.btnEditSMVSub_Click(null, null);
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // bNo is reset on each close attempt. When the project has unsaved changes, the save
            // handler runs before the form closes.
            bNo = false;
            if (!this.Saved)
            {
                this.btnSaveProject_Click(null, null);
                return;
            }
        }

        /// <summary>
        /// Polls every 500 ms for a marker file under the user's Personal folder. While it exists
        /// and the project is unsaved, the save handler is called on the UI thread.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                while (true)
                {
                    
                    if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/" + @"mappingsave.cfg"))
                    {
                        
                        if (!this.Saved)
                        {
                            frmProgress frmProgCpy = new frmProgress();
                            frmProgCpy.FileName = this.saveDialog.FileName;
                            frmProgCpy.StartPosition = FormStartPosition.CenterParent;
                            frmProgCpy.mode = IED_Config_Tool.frmProgress.Mode.SaveProject;
                            // Invoke is required because this runs on the BackgroundWorker thread
                            // and the save handler touches form controls; the extra second of
                            // sleep spaces out repeated save attempts.
                            this.Invoke(new MethodInvoker(delegate { this.btnSaveProject_Click(null, null); }));
                            System.Threading.Thread.Sleep(1000);
                        }

                        else
                        {
                            try
                            {
                                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/" + @"mappingsave.cfg"))
                                {
                                    // Once the project is saved, the marker file is deleted so
                                    // that later polls do nothing; delete errors are ignored and
                                    // polling continues.
                                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/" + @"mappingsave.cfg");
                                }
                            }
                            catch { }
                        }

                    }
                    // An exception outside the inner delete block ends the loop, and polling stops
                    // for the rest of the session.
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch { }
        }

        private void btnMapLst_Click(object sender, EventArgs e)
        {
            // Shows the current mappingLst in a modal dialog.
            frmMapList frmMapLst = new frmMapList(mappingLst);
            frmMapLst.ShowDialog();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Reuses the CID export menu handler.
            exportCIDToolStripMenuItem_Click(null, null);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Calls saveMapProject.
            saveMapProject();
        }
    }
}
