/*
 * Drives the GOOSE mapping screens of the main form. It lists an IED's subscribed control blocks,
 * edits a subscriber MAC address, shows or hides publisher list columns, imports remote IEDs, maps
 * source library nodes onto IED data items by drag and drop, removes mappings and saves the
 * project. Mapping state lives in three places that must stay in step: the VI records in
 * ProjectUtil.project.IEDs[...].MappedIEC61850Inputs, mappingLst (source path to destination
 * path), and ExportCIDUtil.ipMapping (source path to source IP list). A drop runs DoMapping first
 * and then adds the mappingLst and ipMapping entries. tsRemoveMapping undoes all three through
 * RemoveFromMappedInputs and RemovefromMapList. Every edit clears Saved, and btnSaveProject sets
 * it back to true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;

using IED_Config_Tool.Properties;
namespace IED_Config_Tool
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Fill GOOSE subscriber details
        /// </summary>
        /// <param name="IEDName"></param>
        private void FillGooseSubscriberDetails(string IEDName)
        {
            // Holds whether the current input's control block already has a row; it is reset for
            // each input further down.
            bool isRepeated = false;
            // The list is rebuilt from the model on every call, so rows never build up across
            // refreshes. If the IED test below fails, the list stays empty and the edit button
            // keeps its previous state.
            lstViewSubscriberConf.Items.Clear();
            if (ProjectUtil.project.IEDs[IEDName] != null && ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs != null)
            {
                // Walks every VI record of this IED; each one is a single mapped destination data
                // item.
                for (int GOOSECount = 0; GOOSECount < ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs.Count; GOOSECount++)
                {
                    isRepeated = false;
                    // Inputs whose IsMapped flag is false are left out of the list.
                    if (ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].IsMapped == true)
                    {
                        for (int ctr = 0; ctr < lstViewSubscriberConf.Items.Count; ctr++)
                        {
                            // A row is found again by IED (column 0), logical device (column 1)
                            // and GOOSE name (column 2), so one control block yields one row.
                            // Example: three inputs mapped from IED1/LD0/gcb01 give a single row,
                            // showing the dataset and MAC of the first of them.
                            if ((lstViewSubscriberConf.Items[ctr].SubItems[0].Text == ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedIED) && (lstViewSubscriberConf.Items[ctr].SubItems[2].Text == ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedGOOSE) && (lstViewSubscriberConf.Items[ctr].SubItems[1].Text == ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedLDevice))
                            {
                                isRepeated = true;
                                break;
                            }
                        }
                        if (!isRepeated)
                        {
                            // Column order is IED, logical device, GOOSE, dataset, mapped MAC.
                            // btnEditsubscriber_Click reads the mapped MAC back from SubItems[4].
                            ListViewItem itemGooseSubscriberDetails = new ListViewItem(ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedIED);
                            itemGooseSubscriberDetails.SubItems.Add(new ListViewItem.ListViewSubItem(itemGooseSubscriberDetails, ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedLDevice));
                            itemGooseSubscriberDetails.SubItems.Add(new ListViewItem.ListViewSubItem(itemGooseSubscriberDetails, ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedGOOSE));
                            itemGooseSubscriberDetails.SubItems.Add(new ListViewItem.ListViewSubItem(itemGooseSubscriberDetails, ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedDataSet));
                            itemGooseSubscriberDetails.SubItems.Add(new ListViewItem.ListViewSubItem(itemGooseSubscriberDetails, ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedMACAddress));
                            // The publisher's own MAC is looked up as a sixth column through the
                            // publishing IED, its logical device and its control block. If any
                            // step is missing or throws, the row is still added with five columns.
                            try
                            {
                                // The publishing IED is found by the name stored in MappedIED, not
                                // by the IED being shown.
                                if (ProjectUtil.project.IEDs[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedIED] != null)
                                {
                                    LDevice logicalDev = ProjectUtil.project.IEDs[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedIED].GetLDevice(ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedLDevice);
                                    if (logicalDev != null)
                                    {
                                        GSEControl goose = logicalDev.GetGooseControlBlock(ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[GOOSECount].MappedGOOSE);
                                        if (goose != null)
                                        {
                                            itemGooseSubscriberDetails.SubItems.Add(new ListViewItem.ListViewSubItem(itemGooseSubscriberDetails, goose.MACAddress));
                                        }
                                    }
                                }
                            }
                            catch { }
                            lstViewSubscriberConf.Items.Add(itemGooseSubscriberDetails);
                        }
                    }
                }
                // Selecting the first row keeps the edit button usable right after a refresh. An
                // empty list disables it.
                if (lstViewSubscriberConf.Items.Count > 0)
                {
                    lstViewSubscriberConf.Items[0].Selected = true;
                    btnEditsubscriber.Enabled = true;
                }
                else
                    btnEditsubscriber.Enabled = false;
            }
        }
        /// <summary>
        /// Goose toolstrip item click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GooseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any exception in here, for example a menu item without a Tag, is swallowed, and the
            // publisher list is then not refilled.
            try
            {
                bool isChecked = false;
                // Flips the menu check mark; isChecked holds the new state and decides between
                // removing and re-adding the column.
                if (((ToolStripMenuItem)sender).Checked)
                {
                    ((ToolStripMenuItem)sender).Checked = false;
                    isChecked = false;
                }
                else
                {
                    ((ToolStripMenuItem)sender).Checked = true;
                    isChecked = true;
                }
                // Each Tag owns a preferred column index: MAC 2, VLANID 3, APPID 4, GOOSEID 5,
                // VLANPRIORITY 6, DESC 7, CONFREV 8, MAXTIME 9. When the list has no more columns
                // than that index, the column is appended; otherwise it is inserted at the index.
                // Example: with 5 columns, checking MAC inserts at 2, while with 2 columns it is
                // appended and also lands at 2.
                if (((ToolStripMenuItem)sender).Tag.ToString() == "MAC")
                {
                    if (isChecked == false)
                        lstViewPublisherConf.Columns.Remove(columnMac);
                    else
                        if (lstViewPublisherConf.Columns.Count <=2)
                        lstViewPublisherConf.Columns.Add(columnMac);
                    else
                            lstViewPublisherConf.Columns.Insert(2,columnMac);
                }
                else if (((ToolStripMenuItem)sender).Tag.ToString() == "VLANID")
                {
                    // Same scheme with index 3: append when there are 3 or fewer columns,
                    // otherwise insert at 3.
                    if (isChecked == false)
                        lstViewPublisherConf.Columns.Remove(columnVLANID);
                    else
                        if (lstViewPublisherConf.Columns.Count <=3)
                        lstViewPublisherConf.Columns.Add(columnVLANID);
                        else
                            lstViewPublisherConf.Columns.Insert(3, columnVLANID);
                }
                else if (((ToolStripMenuItem)sender).Tag.ToString() == "APPID")
                {
                    // Same scheme with index 4.
                    if (isChecked == false)
                        lstViewPublisherConf.Columns.Remove(columnAPPID);
                    else
                        if (lstViewPublisherConf.Columns.Count <=4)
                            lstViewPublisherConf.Columns.Add(columnAPPID);
                        else
                            lstViewPublisherConf.Columns.Insert(4, columnAPPID);
                }
                else if (((ToolStripMenuItem)sender).Tag.ToString() == "GOOSEID")
                {
                    // Same scheme with index 5.
                    if (isChecked == false)
                        lstViewPublisherConf.Columns.Remove(columnGOOSEID);
                    else
                        if (lstViewPublisherConf.Columns.Count <= 5)
                            lstViewPublisherConf.Columns.Add(columnGOOSEID);
                        else
                            lstViewPublisherConf.Columns.Insert(5, columnGOOSEID);
                }
                else if (((ToolStripMenuItem)sender).Tag.ToString() == "VLANPRIORITY")
                {
                    // Same scheme with index 6.
                    if (isChecked == false)
                        lstViewPublisherConf.Columns.Remove(columnVLANPriority);
                    else
                        if (lstViewPublisherConf.Columns.Count <= 6)
                            lstViewPublisherConf.Columns.Add(columnVLANPriority);
                        else
                            lstViewPublisherConf.Columns.Insert(6, columnVLANPriority);
                }
                else if (((ToolStripMenuItem)sender).Tag.ToString() == "DESC")
                {
                    // Same scheme with index 7.
                    if (isChecked == false)
                        lstViewPublisherConf.Columns.Remove(columnDesc);
                    else
                        if (lstViewPublisherConf.Columns.Count <= 7)
                            lstViewPublisherConf.Columns.Add(columnDesc);
                        else
                            lstViewPublisherConf.Columns.Insert(7, columnDesc);

                }
                else if (((ToolStripMenuItem)sender).Tag.ToString() == "CONFREV")
                {
                    // Same scheme with index 8.
                    if (isChecked == false)
                        lstViewPublisherConf.Columns.Remove(columnConfRevision);
                    else
                        if (lstViewPublisherConf.Columns.Count <=8)
                        lstViewPublisherConf.Columns.Add(columnConfRevision);
                    else
                            lstViewPublisherConf.Columns.Insert(8, columnConfRevision);

                }
                else if (((ToolStripMenuItem)sender).Tag.ToString() == "MAXTIME")
                {
                    // Same scheme with index 9.
                    if (isChecked == false)
                        lstViewPublisherConf.Columns.Remove(columnMaxTime);
                    else
                        if (lstViewPublisherConf.Columns.Count <= 9)
                            lstViewPublisherConf.Columns.Add(columnMaxTime);
                        else
                            lstViewPublisherConf.Columns.Insert(9, columnMaxTime);

                }
                // Publisher rows are rebuilt for the selected IED so their cells line up with the
                // new column set.
                FillGoosePublisherDetails(ProjectUtil.SelctedIEDName);
            }
            catch
            { }
        }

        /// <summary>
        /// Double-clicking a row reuses the edit handler; the null sender and args are never read
        /// there.
        /// </summary>
        private void lstViewSubscriberConf_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnEditsubscriber_Click(null, null);
        }

        /// <summary>
        /// Lets the user change the MAC address stored for the selected subscriber row. It acts
        /// only when an IED node (level 1) is selected in the project tree and a row is selected.
        /// </summary>
        private void btnEditsubscriber_Click(object sender,EventArgs e)
        {
            //Only if logical device is selected
            if (trvProject.SelectedNode.Level == 1)
            {
                if (lstViewSubscriberConf.SelectedItems.Count > 0)
                {
                    // The dialog exchanges the address through its strMACAddress field, both in
                    // and out.
                    frmMACAddress frmMACAdd = new frmMACAddress();
                    string logicalDeviceIEDname = ProjectUtil.SelctedIEDName;
                    // The dialog is prefilled from the mapped MAC column, index 4 as set by
                    // FillGooseSubscriberDetails.
                    frmMACAdd.strMACAddress = lstViewSubscriberConf.SelectedItems[0].SubItems[4].Text;
                    if (frmMACAdd.ShowDialog() == DialogResult.OK)
                    {
                        if (ProjectUtil.project.IEDs[logicalDeviceIEDname].MappedIEC61850Inputs != null)
                        {
                            // Because a row stands for a whole control block, every mapped VI of
                            // that block must be updated, not just one.
                            for (int GOOSECount = 0; GOOSECount < ProjectUtil.project.IEDs[logicalDeviceIEDname].MappedIEC61850Inputs.Count; GOOSECount++)
                            {
                                if (ProjectUtil.project.IEDs[logicalDeviceIEDname].MappedIEC61850Inputs[GOOSECount].IsMapped == true)
                                {
                                    for (int ctr = 0; ctr < lstViewSubscriberConf.Items.Count; ctr++)
                                    {
                                        // Matched on IED, logical device and GOOSE name. Every
                                        // mapped input from that control block gets the new MAC
                                        // address.
                                        if ((lstViewSubscriberConf.SelectedItems[0].SubItems[0].Text == ProjectUtil.project.IEDs[logicalDeviceIEDname].MappedIEC61850Inputs[GOOSECount].MappedIED) && (lstViewSubscriberConf.SelectedItems[0].SubItems[2].Text == ProjectUtil.project.IEDs[logicalDeviceIEDname].MappedIEC61850Inputs[GOOSECount].MappedGOOSE) && (lstViewSubscriberConf.SelectedItems[0].SubItems[1].Text == ProjectUtil.project.IEDs[logicalDeviceIEDname].MappedIEC61850Inputs[GOOSECount].MappedLDevice))
                                        {
                                            // Writes the new address into the model record and
                                            // marks the project as unsaved.
                                            ProjectUtil.project.IEDs[logicalDeviceIEDname].MappedIEC61850Inputs[GOOSECount].MappedMACAddress = frmMACAdd.strMACAddress;
                                            Saved = false;
                                        }
                                    }
                                }
                            }
                        }
                        // The list is rebuilt from the model, so the row shows the stored value.
                        FillGooseSubscriberDetails(logicalDeviceIEDname);
                    }
                    // The dialog is disposed whether it was confirmed or cancelled.
                    if (frmMACAdd != null)
                        frmMACAdd.Dispose();
                }
            }
        }

        private void addIEDStripMenuItem_Click(object sender, EventArgs e)
        {
            // Imports one or more IEDs from an SCL file as remote IEDs. Errors from the dialogs or
            // from parsing are swallowed.
            OpenFileDialog openDialog = new OpenFileDialog();
            try
            {
                // The first filter, all files, is the one selected by default.
                openDialog.Filter = "All files (*.*)|*.*" + "|ICD File (*.icd) |*.icd" + "|CID File (*.cid) |*.cid" + "|SCD File (*.scd) |*.scd"+ "|IID File (*.iid) |*.iid";
                openDialog.RestoreDirectory = true;
                openDialog.Title = "Open IED file";
                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    // The selection form gets the project and the file path and returns the chosen
                    // IEDs in selCollection.
                    frmSelectIED iedSelectForm= new frmSelectIED();
                    iedSelectForm.projDetails = ProjectUtil.project;
                    iedSelectForm.IEDFile = openDialog.FileName;
                    if (iedSelectForm.ShowDialog() == DialogResult.OK)
                    {
                        foreach (IEDList anItem in iedSelectForm.selCollection)
                        {
                            // Each chosen IED is loaded from the same file by name and instance
                            // name. A null result skips that IED and leaves the others unaffected.
                            IED importedIED = SCLParsing.LoadIED(anItem.IEDName, anItem.IEDInstanceName, openDialog.FileName, openDialog.FileName);
                            if (importedIED != null)
                            {
                                // Imported IEDs are marked Remote. btnSaveProject checks SMV IDs
                                // only for Local IEDs, so these are not checked there.
                                importedIED.Type = IED.IEDType.Remote;
                                EventUtill.AddIEDToProject(importedIED);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Grid used to Add IED
        /// </summary>
        /// <param name="rcb"></param>
        /// <returns></returns>
        private DynamicPropertyClass CreateDynamicPropertyClass(ReportControlBlock rcb, bool ReadOnly)
        {
            // Builds the property grid content for a report control block in two categories,
            // Options Fields and Trigger Fields, with values read from the rcb flags.
            DynamicPropertyClass dp = new DynamicPropertyClass();
            
            //list for Report Options
            DynamicProperty SqNumSelProp = new DynamicProperty("Sequence Number", rcb.SeqNo, false, false,"Options Fields");
            DynamicProperty RptIDSelProp = new DynamicProperty("Report Timestamp", rcb.RptTmstp, false, true, "Options Fields");
            DynamicProperty ReasonIncRepProp = new DynamicProperty("Reason for inclusion", rcb.RsnIncl, false, true, "Options Fields");
            DynamicProperty DataSetRepProp = new DynamicProperty("Dataset Name", rcb.DSname, false, true, "Options Fields");
            DynamicProperty DataRefProp = new DynamicProperty("Data Reference", rcb.Dataref, false, true, "Options Fields");
            DynamicProperty OverflowRepProp = new DynamicProperty("Buffer Overflow", rcb.BufferOverflow, ReadOnly, true, "Options Fields");
            DynamicProperty EntryIDProp = new DynamicProperty("Entry ID", rcb.EntryID, ReadOnly, true, "Options Fields");
            DynamicProperty ConfRevRepProp = new DynamicProperty("Config Revision", rcb.ConfigRef, false, true, "Options Fields");

            DynamicProperty TrgIncDataChgRepProp = new DynamicProperty("Data Change", rcb.Datachg, false, true, "Trigger Fields");
            DynamicProperty TrgIncQLChgRepProp = new DynamicProperty("Quality Change", rcb.Qltychg, false, true, "Trigger Fields");
            DynamicProperty TrgIncDataUpdRepProp = new DynamicProperty("Data Update", rcb.Dataupdt, false, true, "Trigger Fields");
            DynamicProperty TrgIncIntegrityRepProp = new DynamicProperty("Integrity", rcb.Integrity, false, true, "Trigger Fields");
            DynamicProperty TrgIncGIRepProp = new DynamicProperty("General Interrogation(GI)", rcb.GI, false, true, "Trigger Fields");

            dp.Add(SqNumSelProp);
            dp.Add(RptIDSelProp);
            dp.Add(ReasonIncRepProp);
            dp.Add(DataSetRepProp);
            dp.Add(DataRefProp);
            // With ReadOnly true, Buffer Overflow and Entry ID are left out of the grid entirely
            // rather than shown as read-only.
            if (ReadOnly == false)
            {
                dp.Add(OverflowRepProp);
                dp.Add(EntryIDProp);
            }
            dp.Add(ConfRevRepProp);
            dp.Add(TrgIncDataChgRepProp);
            dp.Add(TrgIncQLChgRepProp);
            dp.Add(TrgIncDataUpdRepProp);
            dp.Add(TrgIncIntegrityRepProp);
            dp.Add(TrgIncGIRepProp);
            return dp;
        }
        /// <summary>
        /// Add IED toolstrip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addIEDtspBtn_Click(object sender, EventArgs e)
        {
            // The toolbar button forwards to the menu handler with null arguments.
            addIEDStripMenuItem_Click(null, null);
        }
        /// <summary>
        /// Project Node Mouse hover
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvProject_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            try
            {
                // The cursor position is converted to tree coordinates so the tooltip appears 10
                // pixels below the pointer, and it is shown for 3000 ms.
                Point pt = trvProject.PointToClient(Cursor.Position);
                // Only level-1 nodes are looked up as IEDs by their text. Any other node hides the
                // tooltip.
                if (e.Node.Level == 1)
                {
                    // The node text is used as the key into the project's IED list. If the lookup
                    // or IPAddress fails, the exception is swallowed and no tooltip appears.
                    IED sel = ProjectUtil.project.IEDs[e.Node.Text];
                    ToolTipprojectTree.Show("IED Name:" + sel.IEDOrginalName + "\nIED Instance Name:" + sel.IEDName + "\nIP Addres :" + sel.IPAddress.ToString(), trvProject, new Point(pt.X, pt.Y + 10), 3000);
                }
                else
                    ToolTipprojectTree.Hide(trvProject);
            }
            catch
            { }
        }

        private void trvProject_MouseLeave(object sender, EventArgs e)
        {
            // The tooltip is hidden when the pointer leaves the tree, so it does not stay up
            // outside the control.
            ToolTipprojectTree.Hide(trvProject);
        }

        /// <summary>
        /// Check whether mapping is done 
        /// </summary>
        /// <param name="IEDName"></param>
        /// <param name="goosepath"></param>
        /// <param name="MappedPath"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool CheckTreeNodeForMapping(string IEDName, string goosepath, string MappedPath, TreeNode node)
        {
            // Depth-first search that returns true at the first leaf whose
            // IEDName\goosepath\FullPath equals MappedPath; inner nodes are never compared.
            // Example: IEDName "IED1", goosepath "LD0/gcb", leaf FullPath "DS\stVal" gives
            // "IED1\LD0/gcb\DS\stVal".
            if (node.Nodes.Count == 0)
            {
                //assuming FCDA is top level
                if (IEDName + "\\" + goosepath + "\\" + node.FullPath == MappedPath)
                {
                    return true;
                }
            }
            else
            {
                foreach (TreeNode child in node.Nodes)
                {
                    if (CheckTreeNodeForMapping(IEDName, goosepath, MappedPath, child) == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// To Ineicate that an IED property has changed
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void grdIEDProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Any edit in the IED property grid marks the project as unsaved.
            Saved = false;
        }

        /// <summary>
        /// To Ineicate that an IED GOOSE cb property has changed
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void grdRCB_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Any edit in the control block property grid marks the project as unsaved.
            Saved = false;
        }

        /// <summary>
        /// To Know if main form is resized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// To disable CTRL + A and CTRL + C in GOOSE Name Textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRCBName_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key pressed with Ctrl held is suppressed, not only A and C, so paste and cut
            // shortcuts are blocked too.
            if (e.Control)
                e.SuppressKeyPress = true;
        }
        /// <summary>
        /// To disable CTRL + A and CTRL + C in GOOSE Report ID 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRCBRepID_KeyDown(object sender, KeyEventArgs e)
        {
            // Same rule as the GOOSE name box: every Ctrl chord is dropped.
            if (e.Control)
                e.SuppressKeyPress = true;
        }
        /// <summary>
        /// GOOSE publish message Mouse down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstViewPublisherConf_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
            }
            catch { }
        }
        /// <summary>
        /// GOOSE subscribe message mouse down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstViewSubscriberConf_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // GetItemAt returns null on empty space, so the edit button is enabled only when
                // the click lands on a row.
                if (lstViewSubscriberConf.GetItemAt(e.X, e.Y) != null)
                    btnEditsubscriber.Enabled = true;
                else
                    btnEditsubscriber.Enabled = false;
            }
            catch { }
        }
        /// <summary>
        /// Drag enter in IED GOOSE Control variables 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvIEDDataItems_DragEnter(object sender, DragEventArgs e)
        {
            // Only a dragged TreeNode is accepted, as a copy. DragDrop reads the payload with the
            // same type.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        /// <summary>
        /// Drag drop for IED Element
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvIEDDataItems_DragDrop(object sender, DragEventArgs e)
        {
            //dont allow mapping level if already mapping is existing
            try
            {
                // mappingLst is keyed by the source node's FullPath, so one source can be mapped
                // only once. A payload without a TreeNode throws here and is swallowed; the type
                // check below then ignores it.
                if (mappingLst.ContainsKey((e.Data.GetData(typeof(TreeNode)) as TreeNode).FullPath))
                {
                    MessageBox.Show("Mapping for this variable is  already existing","Mapping variable",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1,MessageBoxOptions.DefaultDesktopOnly);
                    return;
                }
            }
            catch
            {
            }
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                // Clears the drag flag before any further checks, so it is reset even when the
                // drop is then rejected.
                IEDDataItemDrag = false;
                TreeNode nodeSource = e.Data.GetData(typeof(TreeNode)) as TreeNode;
                TreeNode IEDNode = nodeSource;
                TreeNode node = nodeSource;
                // The root ancestor's text is taken as the source IED name. The level-2 ancestor
                // must carry the GSEControl in its Tag, which means the source must sit at level 2
                // or deeper.
                while (IEDNode.Level != 0)
                {
                    IEDNode = IEDNode.Parent;
                }
                while (node.Level != 2)
                {
                    node = node.Parent;
                }
                // Drop coordinates are screen-based and must be converted to client coordinates
                // before HitTest. A miss or a drop on a node with children is ignored.
                TreeNode itemDestination = trvIEDDataItems.HitTest(trvIEDDataItems.PointToClient(new Point(e.X, e.Y))).Node;

                //do not allow mapping to non-leaf nodes
                if (itemDestination == null || itemDestination.Nodes.Count > 0)
                    return;
                //check source destination
                if (DoMapping(IEDNode.Text, nodeSource, itemDestination, (GSEControl)node.Tag))
                {
                    // DoMapping has already changed the model and appended " - source path" to the
                    // destination text. The entry below keeps only the text before the first '-'
                    // of the destination FullPath. Example: "AP1\LD0\stVal - IED2\..." gives
                    // "IED1\AP1\LD0\stVal ", with a trailing space that RemovefromMapList trims. A
                    // duplicate key throws, and the IP step is then skipped.
                    try
                    {
                        mappingLst.Add(nodeSource.FullPath, ProjectUtil.SelctedIEDName + "\\" + itemDestination.FullPath.Split('-')[0]);

                        //code for multicast address
                        if (ipLst.Count == 0)
                        {
                            // ipLst is seeded only once, while empty, from macmap.cfg in a fixed
                            // GOOSESimulation folder under Documents. Lines are split on '|' and
                            // need more than five fields; field 3 is collected, with empty values
                            // and duplicates skipped. Read errors are ignored.
                            string mappingFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/Projects/GOOSESimulation" + "/" + "macmap.cfg";
                            if (File.Exists(mappingFilePath))
                            {
                                try
                                {
                                    using (StreamReader reader = new StreamReader(mappingFilePath))
                                    {
                                        string line;
                                        while ((line = reader.ReadLine()) != null)
                                        {
                                            if (!string.IsNullOrEmpty(line))
                                            {
                                                string[] iedItems = line.Split('|');
                                                if (iedItems.Length > 5)
                                                {
                                                    if (!ipLst.Contains(iedItems[3]))
                                                    {
                                                        if (!string.IsNullOrEmpty(iedItems[3]))
                                                        {
                                                            ipLst.Add(iedItems[3]);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Starts with option 0 and sets the dialog topmost. On cancel the method
                        // returns; the model change and the mappingLst entry stay in place, but no
                        // ipMapping entry is added.
                        frmSrcIP frm = new frmSrcIP(ipLst);
                        frm.optionVal = 0;
                        frm.TopMost = true;
                        if (frm.ShowDialog() != DialogResult.OK)
                            return;
                        string strIP = string.Empty;
                        // Addresses entered in the dialog that are new are appended to ipLst, so
                        // later drops offer them too.
                        foreach (string ipAdd in frm.ipCol)
                        {
                            if (!ipLst.Contains(ipAdd))
                            {
                                ipLst.Add(ipAdd);
                                strIP = strIP + "|" + ipAdd;
                            }
                        }
                            List<string> ips = new List<string>();
                        
                        // Option 0 maps to the single entry "ANY". Otherwise the chosen list is
                        // used, and an empty choice also falls back to "ANY". The entry is keyed
                        // by source FullPath, the same key tsRemoveMapping removes.
                        if (frm.optionVal == 0)
                        {
                            ips = new List<string>() { "ANY" };
                        }
                        else
                        {
                            ips= frm.ipCol ;
                        }
                        if (ips.Count == 0)
                        {
                            ips = new List<string> { "ANY" };
                        }
                        ExportCIDUtil.ipMapping.Add(nodeSource.FullPath, ips); 
                     }
                    catch
                    {
                    }
                }
            }
        }
        #region GOOSE mapping file operations

        public void loadProject()
        {
                // Errors here are swallowed, including the exception GetDirectories throws when
                // the folder is missing; in that case mappingLst is kept.
                try
                {
                    frmProgress frmprogress = new frmProgress(true);
                    frmprogress.FileName = saveDialog.FileName;
                    frmprogress.mode = frmProgress.Mode.SaveProject;
                    frmprogress.StartPosition = FormStartPosition.CenterParent;

                    //load mapping from project folder, if folder does not exist , there is not mapping exists for that project, do not load mapping file
                    if (Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/Projects/GOOSESimulation").Length == 0)
                    {
                        mappingLst.Clear();
                    }
                }
                catch
                {
                }
        }

        public void saveMapProject()
        {
            try
            {
                frmProgress frmprogress = new frmProgress(true);
                frmprogress.FileName = saveDialog.FileName;
                frmprogress.mode = frmProgress.Mode.SaveProject;
                frmprogress.StartPosition = FormStartPosition.CenterParent;
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Do Mapping
        /// </summary>
        /// <param name="IED">Source IED</param>
        /// <param name="nodeSource">Source Node (mapping source)</param>
        /// <param name="itemDestination">IED data Item tree view Destination node (mapping destiation)</param>
        /// <param name="cb"></param>
        /// <returns></returns>
        private bool DoMapping(string IED, TreeNode nodeSource, TreeNode itemDestination, GSEControl cb)
        {
            // Checks and records one mapping from a source library node to a destination data
            // item. It returns true only when the destination is free and both base type strings
            // are equal; on success it updates the destination object, adds a VI record and
            // changes both tree nodes.
            DA sourceDA = null;
            BDA sourceBDA = null;
            FCDA sourceFCD = null;

            object sourceobj = nodeSource.Tag;
            string sourceType = "";
            //Find out the source
            TreeNode IEDLevelNode = nodeSource;
            // The source's level-1 ancestor text is stored as MappedAccesspoint on the record.
            while (IEDLevelNode.Level != 1)
            {
                IEDLevelNode = IEDLevelNode.Parent;
            }
            TreeNode destinationNode = itemDestination;
            // The destination's root text is stored as Accesspoint. RemoveFromMappedInputs
            // rebuilds the mappingLst value from it.
            while (destinationNode.Level != 0)
            {
                destinationNode = destinationNode.Parent;
            }
            //DOType 
            if (nodeSource.Tag.GetType().Name == "DA")
            {
                sourceDA = (DA)nodeSource.Tag;
                sourceType = sourceDA.bType;
            }
            else if (nodeSource.Tag.GetType().Name == "BDA")
            {
                sourceBDA = (BDA)nodeSource.Tag;
                sourceType = sourceBDA.bType;
            }
            else if (nodeSource.Tag.GetType().Name == "FCDA")
            {   
                sourceFCD = (FCDA)nodeSource.Tag;
                // An FCDA takes the bType of the first item of its first DO reference, and only
                // when that item is a DA. Otherwise sourceType stays "".
                if(sourceFCD.DORef.Count>0&&sourceFCD.DORef[0].doType.DAItems.Count>0)
                    if(sourceFCD.DORef[0].doType.DAItems[0].GetType().Name=="DA")
                        sourceType = ((DA)sourceFCD.DORef[0].doType.DAItems[0]).bType;
            }
            //go to FCDA
            TreeNode dataItem = nodeSource;
            // Walks up to the nearest node tagged FCDA; the source itself counts when it is one.
            while(dataItem.Tag.GetType().Name!="FCDA")
            {
                dataItem = dataItem.Parent;
            }

            //Find out the destination
            DA destinationDA = null;
            BDA destinationBDA = null;
            string destinationType = "";
            string destinationName = "";
            bool IsMapped = false;
            // Only DA and BDA destinations supply a type, a mapped flag and a path.
            if (itemDestination.Tag.GetType().Name == "DA")
            {
                destinationDA = (DA)itemDestination.Tag;
                destinationType = destinationDA.bType;
                IsMapped = destinationDA.IsMapped;
                destinationName = destinationDA.Path;
            }
            else if (itemDestination.Tag.GetType().Name == "BDA")
            {
                destinationBDA = (BDA)itemDestination.Tag;
                destinationType = destinationBDA.bType;
                IsMapped = destinationBDA.IsMapped;
                destinationName = destinationBDA.Path;
            }
            
            // A destination that is already mapped is refused with a conflict message and false.
            if (IsMapped == false)
            {
                // Types must match as exact strings. For example, "BOOLEAN" to "BOOLEAN" passes,
                // while "INT32" to "INT32U" fails.
                if (destinationType == sourceType)
                {
                    // The destination object is marked mapped and linked back to the source path
                    // and object. The record's Name is the destination Path, which
                    // RemoveFromMappedInputs later matches on.
                    VI item = new VI();
                    item.bType = sourceType;
                    item.IsMapped = true;
                    if (destinationDA != null)
                    {
                        destinationDA.IsMapped = true;
                        destinationDA.MapPath = nodeSource.FullPath;
                        destinationDA.MappedItem = nodeSource.Tag;
                        item.Value = destinationDA;
                        item.Name = destinationDA.Path;
                    }
                    else if (destinationBDA != null)
                    {
                        destinationBDA.IsMapped = true;
                        destinationBDA.MapPath = nodeSource.FullPath;
                        destinationBDA.MappedItem = nodeSource.Tag;
                        item.Value = destinationBDA;
                        item.Name = destinationBDA.Path;
                    }
                    item.MappedPath = nodeSource.FullPath;
                    item.MappedValue = nodeSource.Tag;
                    item.MappedIED = IED;
                    // The record joins the selected IED's inputs. The GOOSE, dataset and logical
                    // device names set next are the fields FillGooseSubscriberDetails groups rows
                    // by.
                    ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName].MappedIEC61850Inputs.Add(item);
                    item.MappedGOOSE = cb.name;
                    item.MappedDataSet = cb.DataSetName;
                    item.MappedLDevice = cb.CBLDeviceName;
                    item.MappedAccesspoint = IEDLevelNode.Text;
                    item.Accesspoint = destinationNode.Text;


                    //Update IED hierarchy used to mapping in the tree view
                    itemDestination.ImageIndex = DisplayUtil.ImageIndex(sourceType,true);
                    itemDestination.Text = itemDestination.Text + " - " + nodeSource.FullPath;
                    //Set the images of the subscriber mapped items
                    if (nodeSource.Tag.GetType().Name == "DA" || nodeSource.Tag.GetType().Name == "BDA")
                    {
                        nodeSource.ImageIndex = DisplayUtil.ImageIndex(sourceType,true);
                        nodeSource.SelectedImageIndex = DisplayUtil.ImageIndex(sourceType,true);
                    }
                    else if (nodeSource.Tag.GetType().Name == "FCDA")
                    {
                        // FCDA sources get image 39; tsRemoveMapping sets them back to 38.
                        nodeSource.ImageIndex = 39;
                        nodeSource.SelectedImageIndex = 39;
                    }
                    // Clears GooseConfigTabIEDName and marks the project as unsaved on every
                    // successful mapping.
                    GooseConfigTabIEDName = "";
                    Saved = false;
                    return true;
                }
                else
                    if (nodeSource.Tag.GetType().Name == "DA" )
                    {
                        MessageBox.Show("Mapping between different datatypes is not allowed.\n" + sourceDA.Path + " 's Data type ('" + sourceDA.bType + "') does not match with " + destinationName+" 's Data type ('" + destinationType + "').", "DataType Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else if (nodeSource.Tag.GetType().Name == "BDA")
                    {
                        MessageBox.Show("Mapping between different datatypes is not allowed.\n" + sourceBDA.Path + " 's Data type ('" + sourceBDA.bType + "') does not match with " + destinationName + " 's Data type ('" + destinationType + "').", "DataType Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else if (nodeSource.Tag.GetType().Name == "FCDA")
                    {
                        MessageBox.Show("Mapping between different datatypes is not allowed.\n" + sourceFCD.ldInst + "/" + sourceFCD.prefix + sourceFCD.lnClass + sourceFCD.lnInst + "$" + sourceFCD.fc + "$" + sourceFCD.doname + "$" + sourceFCD.daname + " 's Data type ('" + sourceType + "') does not match with " + destinationName + " 's Data type ('" + destinationType + "').", "DataType Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
            }
            else
            {
                MessageBox.Show(destinationName + " is already used for mapping.\nRemove existing mapping before proceeding with another mapping.", "Conflict", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Reached only when the types differ and the source is neither DA, BDA nor FCDA.
            return false;
        }
        /// <summary>
        /// Context menu stip for Remove IED mapping in IED Tree data item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsRemoveMapping_Click(object sender, EventArgs e)
        {
            // Undoes the mapping of the selected destination node. Any exception is swallowed and
            // leaves whatever was already reset.
            try
            {
                DA daSource;
                BDA bdaSource;
                string sourcePath = "";
                string sourceType = "";
                // MapPath is read before it is cleared because it holds the source FullPath, the
                // key needed for ipMapping and for finding the library node. The IED name comes
                // from the project tree selection.
                if (trvIEDDataItems.SelectedNode.Tag.GetType().Name == "DA")
                {
                    daSource = (DA)trvIEDDataItems.SelectedNode.Tag;
                    daSource.IsMapped = false;
                    sourcePath = daSource.MapPath;
                    daSource.MapPath = "";
                    daSource.MappedItem = null;
                    sourceType=daSource.bType;
                    RemoveFromMappedInputs(trvProject.SelectedNode.Text, daSource.Path);
                    Saved = false;
                }
                else if (trvIEDDataItems.SelectedNode.Tag.GetType().Name == "BDA")
                {
                    bdaSource = (BDA)trvIEDDataItems.SelectedNode.Tag;
                    bdaSource.IsMapped = false;
                    sourcePath = bdaSource.MapPath;
                    bdaSource.MapPath = "";
                    bdaSource.MappedItem = null;
                    sourceType = bdaSource.bType;
                    RemoveFromMappedInputs(trvProject.SelectedNode.Text, bdaSource.Path);
                    Saved = false;
                }
                // The suffix is stripped only when the text splits into exactly two parts.
                // Example: "stVal - IED2\AP\LD0" becomes "stVal", while a text with a second '-'
                // is left unchanged.
                string[] nodeText = trvIEDDataItems.SelectedNode.Text.Split('-');
                if (nodeText.Length == 2)
                {
                    trvIEDDataItems.SelectedNode.Text = nodeText[0].Trim();
                }
                // Same key the drop handler used to add the IP list.
                if (ExportCIDUtil.ipMapping.ContainsKey(sourcePath))
                    ExportCIDUtil.ipMapping.Remove(sourcePath);
                //update goose object mapping status
                TreeNode sourceObjectNode = DisplayUtil.GetNode(trvLocalGooseLibrary.Nodes, sourcePath);
                // The library node is found by the source path, and its unmapped image is
                // restored: 38 for an FCDA, the unmapped type image for a DA or BDA.
                if (sourceObjectNode != null)
                {
                    if (sourceObjectNode.Tag.GetType().Name == "FCDA")
                    {
                        sourceObjectNode.ImageIndex = 38;
                        sourceObjectNode.SelectedImageIndex = 38;
                    }
                    else if (sourceObjectNode.Tag.GetType().Name == "DA" || sourceObjectNode.Tag.GetType().Name == "BDA")
                    {
                        sourceObjectNode.ImageIndex = DisplayUtil.ImageIndex(sourceType, false);
                        sourceObjectNode.SelectedImageIndex = DisplayUtil.ImageIndex(sourceType, false);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Remove Mapping for IED
        /// </summary>
        /// <param name="IED"></param>
        /// <param name="Path"></param>
        private void RemoveFromMappedInputs(string IED, string Path)
        {
            // Removes the first mapped input whose Name equals the destination Path, then removes
            // the matching mappingLst entry. An unknown IED does nothing.
            IED oIED = ProjectUtil.project.IEDs[IED];
            if (oIED == null)
                return;
            // The loop returns right after removing one record, so the index shift from RemoveAt
            // never affects it.
            for (int ctr = 0; ctr < oIED.MappedIEC61850Inputs.Count; ctr++)
            {
                if (oIED.MappedIEC61850Inputs[ctr].Name == Path)
                {
                    // The list holds "IED\AccessPoint\input path", as the drop handler adds it.
                    string accessPoint = oIED.MappedIEC61850Inputs[ctr].Accesspoint;
                    oIED.MappedIEC61850Inputs.RemoveAt(ctr);
                    RemovefromMapList(IED + "\\" + accessPoint + "\\" + Path);
                    return;
                }
            }
        }
        /// <summary>
        /// Remove mapping from list
        /// </summary>
        /// <param name="Path"></param>
        private void RemovefromMapList(string Path)
        {
            try
            {
                // Linear search by value, because mappingLst is keyed by source path. The
                // argument's '/' and '$' are turned into '\' and both sides are trimmed. Example:
                // "IED1\AP1\LD0/LLN0$Mod" compares as "IED1\AP1\LD0\LLN0\Mod". The break right
                // after Remove stops the loop from stepping over a changed collection.
                foreach (var de in mappingLst)
                {
                    // Entries with an empty key or value are skipped.
                    if (!string.IsNullOrEmpty(de.Key) && !string.IsNullOrEmpty(de.Value))
                    {
                        if (de.Value.Trim() == Path.Replace("/", "\\").Replace("$","\\").Trim())
                        {
                            mappingLst.Remove(de.Key);
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void trvIEDDataItems_DragOver(object sender, DragEventArgs e)
        {
            // The node under the pointer is expanded and selected as the drag moves. The drop
            // effect set in DragEnter is left as it is.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode n = trvIEDDataItems.HitTest(trvIEDDataItems.PointToClient(new Point(e.X, e.Y))).Node;
                if (n == null)
                    return;
                n.Expand();
                trvIEDDataItems.SelectedNode = n;
            }
        }

        private void trvIEDDataItems_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The clicked node is selected explicitly, because a right-click does not move the
            // TreeView selection by itself.
            trvIEDDataItems.SelectedNode = e.Node;
            string[] nodeText = e.Node.Text.Split('-');
            // A text that splits into two parts is a mapped destination; the part after '-' is the
            // source path, and the matching library node is selected.
            if (nodeText.Length == 2)
            {
                TreeNode sourceObjectNode = DisplayUtil.GetNode(trvLocalGooseLibrary.Nodes, nodeText[1].Trim());
                if (sourceObjectNode != null)
                {
                    trvLocalGooseLibrary.SelectedNode = sourceObjectNode;
                }
            }
            // On right-click, the remove-mapping menu is attached only to mapped nodes; otherwise
            // the context menu is cleared.
            if (e.Button == MouseButtons.Right)
            {
                if (nodeText.Length == 2)
                {
                    trvIEDDataItems.ContextMenuStrip = controlMaping;
                }
                else
                {
                    trvIEDDataItems.ContextMenuStrip = null;
                }
            }
        }
        /// <summary>
        /// Export Tool Menu Item (10-Jun-2014)
        /// Menu name : Export Menu , Item : CID File
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to the CID export handler with null arguments.
            exportCIDToolStripMenuItem_Click(null, null);
        }

        private void btnSaveProject_Click(object sender, EventArgs e)
        {
            // Filled through ref with the offending SMV ID, for the error message.
            string duplicateSMVIDInIED = "";
            for (int iedCount = 0; iedCount < ProjectUtil.project.IEDs.Count; iedCount++)
            {
                // Only Local IEDs are checked. The subscriber check runs first, and the first
                // duplicate of either kind stops the save.
                if(ProjectUtil.project.IEDs[iedCount].Type==IED.IEDType.Local)
                {
                    if(CheckForDuplicateSMVIDInSusbscriber(ProjectUtil.project.IEDs[iedCount].IEDName,ref duplicateSMVIDInIED))
                    {
                        MessageBox.Show(duplicateSMVIDInIED + " found multiple times in mapped control blocks in SMV streams of " + ProjectUtil.project.IEDs[iedCount].IEDName + ".\n"+"SMV IDs of mapped SMV control blocks for an IED should be unique.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (CheckForDuplicateSMVIDInPublisher(ProjectUtil.project.IEDs[iedCount].IEDName, ref duplicateSMVIDInIED))
                    {
                        MessageBox.Show(duplicateSMVIDInIED + " found multiple times is SMV publication for IED " + ProjectUtil.project.IEDs[iedCount].IEDName + ".\n" + "SMV IDs of published SMV control blocks for an IED should be unique.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            // Without a project path, the save goes to GOOSESimulation.simprj in a fixed folder
            // under the user's Documents.
            if(ProjectUtil.project.ProjectPath=="")
                ProjectUtil.project.ProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/Projects/GOOSESimulation" + "/" + "GOOSESimulation" + ".simprj";
            // The progress dialog performs the save in SaveProject mode. Saved is set to true
            // after it closes, whatever its result.
            new frmProgress { mode = frmProgress.Mode.SaveProject,  projectDetails = ProjectUtil.project, FileName = ProjectUtil.project.ProjectPath, StartPosition = FormStartPosition.CenterParent }.ShowDialog();
            Saved = true;
        }
    }
}
