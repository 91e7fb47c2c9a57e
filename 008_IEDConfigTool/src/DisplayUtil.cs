/*
 * Builds and updates the GOOSE and SMV library trees of IEDs. UpdateIEDNode rebuilds the children
 * of the two root nodes each IED keeps. It goes down through ControlBlockNode, AddDAItems and
 * AddBDAItems. SetIcons finds nodes again by the text path stored in each mapped input (GetNode)
 * and swaps their icons. RemoveIEDNode and AddLastIED take out and put back those same cached root
 * objects, using ProjectUtil.project.IEDs for lookup and ordering.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    /// <summary>
    /// Builds the GOOSE and SMV library trees of an IED and keeps their mapping icons.
    /// GOOSE: IED → access point → "LDevice.CB" (GSEControl) → data set → FCDA → DO → DA/BDA.
    /// SMV:   IED → "LDevice.CB" (SMVControl) → data set → FCDA → DO → DA/BDA.
    /// Image indices follow frmMain.LoadImageList3: off/on pairs per basic type, 0 GOOSE,
    /// 1 data set, 3 DO, 38/39 FCDA off/on, 40 IED, 41 SMV, 42 access point.
    /// </summary>
    public static class DisplayUtil
    {
        private const int IMG_GOOSE = 0;
        private const int IMG_DS = 1;
        private const int IMG_DO = 3;
        private const int IMG_FCDA = 38;
        private const int IMG_FCDA_MAPPED = 39;
        private const int IMG_IED = 40;
        private const int IMG_SMV = 41;
        private const int IMG_AP = 42;

        /// <summary>
        /// Reuses the IED's root nodes instead of replacing them, so trees already holding them
        /// keep valid references. Clearing the children first lets repeated calls rebuild without
        /// duplicating entries.
        /// </summary>
        public static void UpdateIEDNode(IED ied)
        {
            if (ied.IEDNodeGOOSE == null)
            {
                ied.IEDNodeGOOSE = new TreeNode();
            }
            if (ied.IEDNodeSMV == null)
            {
                ied.IEDNodeSMV = new TreeNode();
            }
            SetNode(ied.IEDNodeGOOSE, ied.IEDName, IMG_IED, ied);
            SetNode(ied.IEDNodeSMV, ied.IEDName, IMG_IED, ied);
            ied.IEDNodeGOOSE.Nodes.Clear();
            ied.IEDNodeSMV.Nodes.Clear();
            // SetNode does not set Name, and NewNode sets it only for new nodes. This keeps the
            // root's Name in step with a renamed IED.
            ied.IEDNodeGOOSE.Name = ied.IEDName;
            ied.IEDNodeSMV.Name = ied.IEDName;

            for (int i = 0; i < ied.AccessPoints.Count; i++)
            {
                AccessPoint ap = ied.AccessPoints[i];
                // The access point node is added even when it has no logical devices or control
                // blocks, so it can appear empty.
                TreeNode apNode = NewNode(ap.name, IMG_AP, ap);
                if (ap.LogicalDevices != null)
                {
                    foreach (LDevice ld in ap.LogicalDevices)
                    {
                        // Only the first LN0 of a logical device is read. Devices with no LN0 add
                        // nothing.
                        if (ld.LN0s.Count == 0)
                            continue;
                        foreach (GSEControl cb in ld.LN0s[0].GooseControlBlock)
                        {
                            apNode.Nodes.Add(ControlBlockNode(cb, cb.DataSetRef, IMG_GOOSE));
                        }
                        foreach (SMVControl cb in ld.LN0s[0].SampledValueControl)
                        {
                            // SMV control blocks go straight under the IED root, with no access
                            // point level, unlike GOOSE.
                            ied.IEDNodeSMV.Nodes.Add(ControlBlockNode(cb, cb.DataSetRef, IMG_SMV));
                        }
                    }
                }
                ied.IEDNodeGOOSE.Nodes.Add(apNode);
            }
        }

        private static TreeNode ControlBlockNode(ControlBlock cb, DataSet ds, int image)
        {
            TreeNode cbNode = NewNode(cb.CBLDeviceName + "." + cb.name, image, cb);
            // A control block without a resolved data set still gets a node, just with no
            // children.
            if (ds != null)
            {
                TreeNode dsNode = NewNode(ds.DataSetName, IMG_DS, ds);
                foreach (FCDA fcda in ds.Items)
                {
                    TreeNode fcdaNode = NewNode(FCDAText(fcda), IMG_FCDA, fcda);
                    foreach (DO dob in fcda.DORef)
                    {
                        TreeNode doNode = NewNode(dob.name, IMG_DO, dob);
                        if (dob.doType != null)
                        {
                            AddDAItems(doNode, dob.doType.DAItems);
                        }
                        fcdaNode.Nodes.Add(doNode);
                    }
                    dsNode.Nodes.Add(fcdaNode);
                }
                cbNode.Nodes.Add(dsNode);
            }
            return cbNode;
        }

        /// <summary>
        /// Reference text of an FCDA, e.g. "LD0/GGIO1$ST$Ind1$stVal".
        /// </summary>
        private static string FCDAText(FCDA fcda)
        {
            // Only a null doname or daname drops its segment; an empty string still appends a "$".
            // For example, doname "Ind1" with daname null gives "LD0/GGIO1$ST$Ind1".
            string text = fcda.ldInst + "/" + fcda.prefix + fcda.lnClass + fcda.lnInst + "$" + fcda.fc;
            if (fcda.doname != null)
                text += "$" + fcda.doname;
            if (fcda.daname != null)
                text += "$" + fcda.daname;
            return text;
        }

        /// <summary>
        /// Adds DA and SDO items under a node; struct DAs get their BDAs. A mapped item shows
        /// its source after " - " and the mapped icon.
        /// </summary>
        public static void AddDAItems(TreeNode parent, List<object> items)
        {
            foreach (object item in items)
            {
                // Items are told apart by the simple name of their runtime type. Any other type is
                // skipped without a node.
                if (item.GetType().Name == "DA")
                {
                    DA da = (DA)item;
                    TreeNode daNode = NewNode(da.name, ImageIndex(da.bType, da.IsMapped), da);
                    if (da.IsMapped)
                    {
                        // The displayed text changes here. GetNode matches on Text, so a path to a
                        // mapped item must include this " - " suffix.
                        daNode.Text = da.name + " - " + da.MapPath;
                    }
                    if (da.daType != null)
                    {
                        AddBDAItems(daNode, da.daType);
                    }
                    parent.Nodes.Add(daNode);
                }
                else if (item.GetType().Name == "SDO")
                {
                    SDO sdo = (SDO)item;
                    TreeNode sdoNode = NewNode(sdo.name, IMG_DO, sdo);
                    if (sdo.doType != null)
                    {
                        AddDAItems(sdoNode, sdo.doType.DAItems);
                    }
                    parent.Nodes.Add(sdoNode);
                }
            }
        }

        private static void AddBDAItems(TreeNode parent, DAType daType)
        {
            foreach (BDA bda in daType.BDAItems)
            {
                TreeNode bdaNode = NewNode(bda.name, ImageIndex(bda.bType, bda.IsMapped), bda);
                if (bda.IsMapped)
                {
                    bdaNode.Text = bda.name + " - " + bda.MapPath;
                }
                if (bda.daType != null)
                {
                    // Recurses for nested structs, so any depth of BDA types is shown.
                    AddBDAItems(bdaNode, bda.daType);
                }
                parent.Nodes.Add(bdaNode);
            }
        }

        private static TreeNode NewNode(string text, int image, object tag)
        {
            // The same index is used for the selected image, so selecting a node does not change
            // its icon.
            TreeNode node = new TreeNode(text, image, image);
            node.Name = text;
            node.Tag = tag;
            return node;
        }

        private static void SetNode(TreeNode node, string text, int image, object tag)
        {
            node.Text = text;
            node.ImageIndex = image;
            node.SelectedImageIndex = image;
            node.Tag = tag;
        }

        /// <summary>
        /// Index of the icon for a basic type; the mapped icon follows the unmapped one.
        /// </summary>
        public static int ImageIndex(string bType, bool mapped)
        {
            int index;
            // A null type is treated as empty and falls through to the last index, 33.
            if (bType == null)
                bType = "";
            if (bType == "BOOLEAN")
                index = 5;
            else if (bType == "Timestamp")
                index = 7;
            else if (bType == "Quality")
                index = 9;
            else if (bType.StartsWith("FLOAT"))
                index = 11;
            else if (bType.StartsWith("INT") && bType.EndsWith("U"))
                index = 31;
            else if (bType.StartsWith("INT"))
                index = 13;
            else if (bType == "Enum")
                index = 15;
            else if (bType == "Check")
                index = 17;
            else if (bType == "Struct")
                index = 19;
            else if (bType.StartsWith("Octet"))
                index = 21;
            else if (bType.StartsWith("VisString") || bType.StartsWith("Unicode"))
                index = 23;
            else if (bType == "Dbpos")
                index = 25;
            else if (bType == "Tcmd")
                index = 27;
            else if (bType == "EntryTime")
                index = 29;
            else
                index = 33;
            return mapped ? index + 1 : index;
        }

        /// <summary>
        /// Finds a node by its full path (texts joined by backslashes), or null.
        /// </summary>
        public static TreeNode GetNode(TreeNodeCollection nodes, string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
                return null;
            // Uses the same form as TreeNode.FullPath with the default backslash separator.
            // "IED1\AP1\LD0.gcb1" matches root "IED1", then its child "AP1", then that node's
            // child "LD0.gcb1".
            string[] parts = fullPath.Split('\\');
            TreeNode found = null;
            TreeNodeCollection level = nodes;
            for (int i = 0; i < parts.Length; i++)
            {
                found = null;
                // Takes the first node at each level whose text matches. Among siblings with the
                // same text, only the earliest can be reached.
                foreach (TreeNode node in level)
                {
                    if (node.Text == parts[i])
                    {
                        found = node;
                        break;
                    }
                }
                if (found == null)
                    return null;
                level = found.Nodes;
            }
            return found;
        }

        /// <summary>
        /// Shows the library items that the IED's inputs are mapped to with the mapped icon.
        /// </summary>
        public static void SetMappingIcons(TreeView tree, string ied)
        {
            SetIcons(tree, ied, true);
        }

        public static void ResetMappingIcons(TreeView tree, string ied)
        {
            SetIcons(tree, ied, false);
        }

        private static void SetIcons(TreeView tree, string iedName, bool mapped)
        {
            IED ied = ProjectUtil.project.IEDs[iedName];
            if (ied == null || ied.MappedIEC61850Inputs == null)
                return;
            foreach (VI vi in ied.MappedIEC61850Inputs)
            {
                // Unmapped inputs and paths no longer present in the tree are skipped, so a stale
                // MappedPath leaves icons as they are.
                if (!vi.IsMapped)
                    continue;
                TreeNode node = GetNode(tree.Nodes, vi.MappedPath);
                if (node == null || node.Tag == null)
                    continue;
                if (node.Tag.GetType().Name == "FCDA")
                {
                    node.ImageIndex = mapped ? IMG_FCDA_MAPPED : IMG_FCDA;
                }
                else
                {
                    // Non-FCDA nodes take their icon from the input's basic type, not from the
                    // node's own DA or BDA.
                    node.ImageIndex = ImageIndex(vi.bType, mapped);
                }
                node.SelectedImageIndex = node.ImageIndex;
            }
        }

        /// <summary>
        /// Takes the IED's node out of a library tree.
        /// </summary>
        public static void RemoveIEDNode(string ied, TreeView tree)
        {
            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                if (tree.Nodes[i].Text == ied)
                {
                    // Only the first root node with that text is removed. The node object stays in
                    // the IED's IEDNodeGOOSE or IEDNodeSMV, ready for AddLastIED.
                    tree.Nodes.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Puts the IED's node back into a library tree, at its place in project order.
        /// </summary>
        public static void AddLastIED(string iedName, TreeView tree)
        {
            IED ied = ProjectUtil.project.IEDs[iedName];
            if (ied == null)
                return;
            // Any tree not named "trvSMVLibrary" gets the GOOSE root.
            TreeNode node = tree.Name == "trvSMVLibrary" ? ied.IEDNodeSMV : ied.IEDNodeGOOSE;
            // A node still in some tree is not inserted again, so calling this twice does nothing
            // the second time.
            if (node == null || node.TreeView != null)
                return;
            int position = 0;
            // Counts tree roots belonging to IEDs that come earlier in project order. With project
            // order A, B, C and a tree holding A and C, adding B finds A once, so B is inserted at
            // 1, between A and C.
            for (int i = 0; i < ProjectUtil.project.IEDs.Count && ProjectUtil.project.IEDs[i] != ied; i++)
            {
                foreach (TreeNode n in tree.Nodes)
                {
                    if (n.Text == ProjectUtil.project.IEDs[i].IEDName)
                        position++;
                }
            }
            tree.Nodes.Insert(position, node);
        }
    }
}
