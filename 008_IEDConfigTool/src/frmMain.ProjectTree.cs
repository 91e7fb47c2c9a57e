/*
 * Drives the main form's project tree and the views that follow the selected IED. FillProjectTree
 * rebuilds the tree from ProjectUtil.project, clears the shared selected and last-selected IED
 * names, and calls the click handler with null. The handler takes that IED out of the GOOSE and
 * SMV library trees, puts the previously selected one back, and refills the mapping destination
 * tree and the detail lists. Loading hands the work to a modal frmProgress dialog, while deleting,
 * exporting and the recent-projects menu work from the project's IED list and the stored
 * preferences.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Selects the IED under the pointer (or the selected node when called with null): the
        /// library trees then hold every IED but this one, its mapped items show the mapped icon,
        /// its inputs fill the mapping destination tree and its lists are refilled.
        /// </summary>
        private void trvProject_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                TreeNode node = this.trvProject.SelectedNode;
                // A null e comes from FillProjectTree, which has already chosen the node. A click
                // on empty space keeps the current selection.
                if (e != null)
                {
                    TreeNode clicked = this.trvProject.GetNodeAt(e.X, e.Y);
                    if (clicked != null)
                    {
                        node = clicked;
                        this.trvProject.SelectedNode = clicked;
                    }
                }
                // Only level-1 nodes (IEDs under the Local or Remote root) that still name an IED
                // of the project pass. Roots and stale nodes return here.
                if (node == null || node.Level != 1 || ProjectUtil.project.IEDs[node.Text] == null)
                {
                    return;
                }
                string iedName = node.Text;
                // The library trees are rebuilt only when the IED changes. Clicking the same IED
                // again only refills the views below.
                if (iedName != ProjectUtil.SelctedIEDName)
                {
                    // This must run before SelctedIEDName is overwritten, because it clears the
                    // icons of the IED that was selected until now.
                    DisplayUtil.ResetMappingIcons(this.trvLocalGooseLibrary, ProjectUtil.SelctedIEDName);
                    ProjectUtil.LastSelectedIEDName = ProjectUtil.SelctedIEDName;
                    ProjectUtil.SelctedIEDName = iedName;
                    this.trvLocalGooseLibrary.BeginUpdate();
                    // Removing the new IED and adding the previous one back keeps the library at
                    // every IED but the selected one. For example, switching from A to B removes B
                    // and restores A.
                    DisplayUtil.RemoveIEDNode(ProjectUtil.SelctedIEDName, this.trvLocalGooseLibrary);
                    DisplayUtil.AddLastIED(ProjectUtil.LastSelectedIEDName, this.trvLocalGooseLibrary);
                    DisplayUtil.SetMappingIcons(this.trvLocalGooseLibrary, ProjectUtil.SelctedIEDName);
                    this.trvLocalGooseLibrary.EndUpdate();
                    // The SMV library gets the same swap but no mapping icons.
                    this.trvSMVLibrary.BeginUpdate();
                    DisplayUtil.RemoveIEDNode(ProjectUtil.SelctedIEDName, this.trvSMVLibrary);
                    DisplayUtil.AddLastIED(ProjectUtil.LastSelectedIEDName, this.trvSMVLibrary);
                    this.trvSMVLibrary.EndUpdate();
                }
                IED ied = ProjectUtil.project.IEDs[iedName];
                this.lblGooseMapHeader.Text = "GOOSE inputs of " + iedName;
                this.lblSMVHeader.Text = "SMV streams of " + iedName;
                // These views are refilled on every call, so they follow the clicked IED even when
                // the libraries were kept.
                this.FillIEDDataItems(ied);
                this.FillSMVSubscriberStreams(iedName);
                this.FillGoosePublisherDetails(iedName);
                this.FillGooseSubscriberDetails(iedName);
                this.FillSMVPublisherDetails(iedName);
                this.FillSMVSubscriberDetails(iedName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The mapping destination tree: access point → LDevice → LN → FC → DO → DA/BDA, so that a
        /// leaf's path below the access point matches the DA Path ("LD0\GGIO1\ST\Ind1\stVal").
        /// </summary>
        private void FillIEDDataItems(IED ied)
        {
            this.trvIEDDataItems.BeginUpdate();
            this.trvIEDDataItems.Nodes.Clear();
            foreach (AccessPoint ap in ied.AccessPoints)
            {
                TreeNode apNode = this.trvIEDDataItems.Nodes.Add(ap.name, ap.name, 41, 41);
                // An access point without logical devices still gets its own empty node.
                if (ap.LogicalDevices == null)
                    continue;
                foreach (LDevice ld in ap.LogicalDevices)
                {
                    TreeNode ldNode = apNode.Nodes.Add(ld.inst, ld.inst, 0, 0);
                    foreach (LN0 ln0 in ld.LN0s)
                    {
                        AddLNNode(ldNode, ln0.lnClass + ln0.inst, ln0.LNType);
                    }
                    foreach (LN ln in ld.LNs)
                    {
                        // Prefix, class and instance join into the LN segment of the DA path. For
                        // example, class GGIO and instance 1 with no prefix give GGIO1.
                        AddLNNode(ldNode, ln.prefix + ln.lnClass + ln.inst, ln.LNType);
                    }
                }
                // Only access point nodes are expanded, so deeper levels start collapsed.
                apNode.Expand();
            }
            this.trvIEDDataItems.EndUpdate();
        }

        private void AddLNNode(TreeNode ldNode, string lnName, LNodeType lnType)
        {
            // An LN without a resolved type gets no node at all.
            if (lnType == null)
                return;
            TreeNode lnNode = ldNode.Nodes.Add(lnName, lnName, 35, 35);
            foreach (string fc in lnType.GetAllFCNames())
            {
                // The FC node is added before its DOs are checked, so it stays childless when no
                // DO has attributes with that FC.
                TreeNode fcNode = lnNode.Nodes.Add(fc, fc, 36, 36);
                foreach (DO dob in lnType.DOItems)
                {
                    // A DO appears once under each FC for which it has attributes, for example
                    // under both ST and CF when it has both.
                    List<object> items = dob.doType.GetDAItems(fc);
                    if (items.Count == 0)
                        continue;
                    TreeNode doNode = fcNode.Nodes.Add(dob.name, dob.name, 3, 3);
                    // The DO object is kept on its node alongside the name.
                    doNode.Tag = dob;
                    DisplayUtil.AddDAItems(doNode, items);
                }
            }
        }

        /// <summary>
        /// Drag source of the GOOSE mapping: a data attribute (or an FCDA) of a control block's
        /// data set in the library, dropped on an input in trvIEDDataItems.
        /// </summary>
        private void trvLocalGooseLibrary_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                TreeNode node = e.Item as TreeNode;
                // Only nodes at level 4 or deeper that carry a Tag may start a drag.
                if (node == null || node.Tag == null || node.Level < 4)
                    return;
                // The runtime class name is compared, so only objects whose class is exactly DA,
                // BDA or FCDA pass.
                string type = node.Tag.GetType().Name;
                if (type != "DA" && type != "BDA" && type != "FCDA")
                    return;
                // Selecting the node first makes it the tree's selection while the drop is
                // handled.
                this.trvLocalGooseLibrary.SelectedNode = node;
                // The tree node itself is the drag payload, offered as a copy.
                this.trvLocalGooseLibrary.DoDragDrop(node, DragDropEffects.Copy);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the project tree: local (simulated) IEDs under the first root, imported ones
        /// under the second, and selects the first IED.
        /// </summary>
        private void FillProjectTree()
        {
            this.trvProject.BeginUpdate();
            this.trvProject.Nodes.Clear();
            this.trvProject.Nodes.Add("Local", "Local IEDs", 0, 0);
            this.trvProject.Nodes.Add("Remote", "Remote IEDs", 1, 1);
            for (int i = 0; i < ProjectUtil.project.IEDs.Count; i++)
            {
                IED ied = ProjectUtil.project.IEDs[i];
                // Any type other than Local goes under the Remote root.
                int root = (ied.Type == IED.IEDType.Local) ? 0 : 1;
                this.trvProject.Nodes[root].Nodes.Add(ied.IEDName, ied.IEDName, 2, 2);
            }
            this.trvProject.ExpandAll();
            this.trvProject.EndUpdate();
            this.lblProject.Text = "Project Name : " + ProjectUtil.project.ID;
            // Both names are cleared so that the handler below sees a new IED and rebuilds the
            // libraries.
            ProjectUtil.SelctedIEDName = string.Empty;
            ProjectUtil.LastSelectedIEDName = string.Empty;
            // The first Local IED is preferred, then the first Remote one. The handler's guard
            // returns unless an IED node ends up selected.
            if (this.trvProject.Nodes[0].Nodes.Count > 0)
            {
                this.trvProject.SelectedNode = this.trvProject.Nodes[0].Nodes[0];
            }
            else if (this.trvProject.Nodes[1].Nodes.Count > 0)
            {
                this.trvProject.SelectedNode = this.trvProject.Nodes[1].Nodes[0];
            }
            this.trvProject_MouseClick(null, null);
        }

        /// <summary>
        /// Opens a saved project (*.simprj) with the IED files of its folder.
        /// </summary>
        private bool LoadProjectFile(string FileName)
        {
            // The file is read here to check it and get its ID. A failed read returns false and
            // leaves the current project untouched.
            Project saved = this.serializer.DeSerialize(FileName);
            if (saved == null)
            {
                return false;
            }
            SIMProjectPath = Path.GetDirectoryName(FileName);
            // The dialog reads the same file and the IED files beside it, replacing
            // ProjectUtil.project, and blocks until it is done.
            new frmProgress { IEDPath = SIMProjectPath, ProjectName = saved.ID, FileName = FileName, mode = frmProgress.Mode.LoadFromFile, StartPosition = FormStartPosition.CenterParent }.ShowDialog();
            // This is set after the dialog because the dialog installs a new project object.
            ProjectUtil.project.ProjectPath = FileName;
            this.Saved = true;
            return true;
        }

        private void DeleteIEDFromProject(string IEDName)
        {
            ProjectUtil.project.IEDs.Remove(IEDName);
            this.Saved = false;
            // Rebuilding the libraries also drops the mappings to the removed IED.
            this.UpdateTreeViewWithProject();
            // Rebuilding the tree also reselects the first IED, so the deleted one cannot stay
            // selected.
            this.FillProjectTree();
        }

        /// <summary>
        /// Writes the mapping file (iedmap.cfg) of every IED of the project.
        /// </summary>
        private void exportCIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ProjectUtil.project.IEDs.Count; i++)
            {
                // Each IED is exported by name, in project order.
                EventUtill.ExportCID(ProjectUtil.project.IEDs[i].IEDName);
            }
        }

        private void recentProjectsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem recent = (ToolStripMenuItem)sender;
            // The menu is rebuilt on every opening so it follows the current preferences.
            recent.DropDownItems.Clear();
            // The list is walked backwards so the most recently added path is shown first.
            for (int i = Util.preferences.RecentProjects.Count - 1; i >= 0; i--)
            {
                // Each item passes its own text, the project path, to the shared recent-project
                // handler.
                recent.DropDownItems.Add(Util.preferences.RecentProjects[i], null, delegate (object s, EventArgs a) { this.dynamicRecentMenu_DynamicMenuClicked(((ToolStripItem)s).Text, null); });
            }
            if (recent.DropDownItems.Count == 0)
            {
                // A disabled placeholder keeps the submenu from opening empty.
                recent.DropDownItems.Add("(none)").Enabled = false;
            }
        }
    }
}
