/*
 * Builds one mapping file per access point of an IED from the project model, and keeps the form's
 * GOOSE and SMV lists in step with that model. ExportCIDFile starts each access point from a copy
 * of an SCL skeleton and adds IED and LDevice elements. Helpers then add GOOSE mapping and SMV
 * subscription Private elements, and the result is saved as iedmap.cfg in a folder named after the
 * IED and access point. updateVarIndex then reloads that file and inserts index pairs taken from
 * the local GOOSE library tree. getIndexLst and nodeTraverse share the treeIndex and fcdIndex
 * counters to fill treeIndexLst; GetSubscribedSMVNodes and GetLeafElements share SizeofSMV,
 * SizeofData and smvLeafElements, so each caller must reset them before the walk. The remaining
 * methods fill list views and trees from the project and apply a GOOSE control block edit with an
 * undo record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;


namespace IED_Config_Tool
{
    public partial class frmMain : Form
    {
        #region Export CID specific functions
        /// <summary>
        /// Returns an empty string both after a normal run and after an exception in the main try.
        /// The wait cursor and saveStatus are set at the start and reset in finally, whichever path
        /// is taken.
        /// </summary>
        private string ExportCIDFile(string IEDName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                // saveStatus stays true for the whole export; FileNotFound is cleared here and not
                // touched again in this method.
                saveStatus = true;
                FileNotFound = false;
                
                // The skeleton holds only the XML declaration, an SCL root and an empty
                // Communication element; each access point starts from a deep copy of it.
                XmlDocument xdoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xdoc.CreateXmlDeclaration("1.0", null, null);

                xdoc.AppendChild(xmldecl);
                XmlElement root = xdoc.CreateElement("SCL");
                xdoc.AppendChild(root);

                XmlElement commNode = xdoc.CreateElement("Communication");
                root.AppendChild(commNode);

                // One output file is written per access point. Each pass works on its own clone,
                // so IED, LDevice and mapping nodes from one access point never appear in
                // another's file.
                foreach (AccessPoint accessPoints in ProjectUtil.project.IEDs[IEDName].AccessPoints)
                {
                    // CloneNode(true) copies the whole tree, including the declaration. Edits
                    // below go to the copy, leaving xdoc unchanged for the next access point.
                    XmlDocument cloneDoc = (System.Xml.XmlDocument)xdoc.CloneNode(true);

                    XmlElement copyRoot = cloneDoc.DocumentElement;

                    // The GOOSE control block details for this IED and access point are written
                    // into the copy before the IED node is added.
                    ExportCIDUtil.UpdateGooseControlBlockInfo(cloneDoc, IEDName, accessPoints.name);

                    // Add the IED Node:
                    XmlElement saveIEDNode = cloneDoc.CreateElement("IED");
                    XmlAttribute saveIEDNameAttr = cloneDoc.CreateAttribute("name");
                    // The name written is IEDOrginalName, not the project key IEDName;
                    // GetSubscribedSMVNodes later finds the IED element by this same value.
                    saveIEDNameAttr.Value = ProjectUtil.project.IEDs[IEDName].IEDOrginalName;

                    // The empty namespace string gives an LDevice element with no namespace.
                    XmlNode saveLDNode = cloneDoc.CreateNode(XmlNodeType.Element, "LDevice", "");
                    XmlAttribute saveLDIntAttr = cloneDoc.CreateAttribute("inst");
                    // The logical device instance is taken from the first logical device of the
                    // access point being exported. If the check fails, the IED name attribute is
                    // not set either.
                    if ((ProjectUtil.project.IEDs.Count > 0) && (ProjectUtil.project.IEDs[IEDName] != null)
                        && (ProjectUtil.project.IEDs[IEDName].AccessPoints.Count > 0) && (accessPoints.LogicalDevices.Count > 0))
                    {
                        // Example: an access point whose first logical device has inst 'LD0'
                        // yields an LDevice with inst 'LD0'; only this one LDevice is created per
                        // access point.
                        saveLDIntAttr.Value = accessPoints.LogicalDevices[0].inst;

                        saveLDNode.Attributes.Append(saveLDIntAttr);

                        saveIEDNode.Attributes.Append(saveIEDNameAttr);
                    }
                    
                    // The IED element is appended after Communication even when the check above
                    // failed; in that case it carries no name attribute.
                    copyRoot.AppendChild(saveIEDNode);
                    // The LDevice goes under the root's second child. With only Communication
                    // ahead of it, that child is the IED element just appended, giving the
                    // SCL/IED/LDevice path that updateVarIndex and GetSubscribedSMVNodes search.
                    copyRoot.ChildNodes[1].InsertAfter(saveLDNode, copyRoot.ChildNodes[1].LastChild);

                    // Update the Mapping details
                    ExportCIDUtil.GetMappingDetails(cloneDoc, trvLocalGooseLibrary, IEDName, accessPoints.name);

                    // Save the subscribed smv nodes from SMV subscriber
                    GetSubscribedSMVNodes(cloneDoc, IEDName);

                    // ProjectPath is overwritten on every pass with a fixed file path under the
                    // user's Personal folder; only its directory part is used below.
                    ProjectUtil.project.ProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/" +
                        "Projects/GOOSESimulation/GOOSESimulation.simprj";

                    // The folder is the project directory plus 'IEDName (access point name)'.
                    // Example: IED 'Bay1' and access point 'S1' give '.../GOOSESimulation/Bay1
                    // (S1)'. CreateDirectory does nothing if the folder already exists.
                    Directory.CreateDirectory(ProjectUtil.project.ProjectPath.Substring(0, ProjectUtil.project.ProjectPath.LastIndexOf('/')) + "/"
                        + IEDName + " (" + accessPoints.name + ")");
                    // Save overwrites any iedmap.cfg left by an earlier export of the same IED and
                    // access point.
                    cloneDoc.Save(ProjectUtil.project.ProjectPath.Substring(0, ProjectUtil.project.ProjectPath.LastIndexOf('/')) + "/"
                        + IEDName + " (" + accessPoints.name + ")" + "/iedmap.cfg");

                    // The saved file is reloaded and rewritten in place, so that each non-NULL
                    // GooseMapping entry gains its library index pair. This call must follow Save
                    // because it reads the file from disk.
                    updateVarIndex(ProjectUtil.project.ProjectPath.Substring(0, ProjectUtil.project.ProjectPath.LastIndexOf('/')) + "/"
                        + IEDName + " (" + accessPoints.name + ")" + "/iedmap.cfg");
                }

                // Deleting mappingsave.cfg is attempted here, again in the catch block and once
                // more in finally; any error from the delete is ignored.
                try
                {
                    if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/mappingsave.cfg"))
                    {
                        File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/mappingsave.cfg");
                    }
                }
                catch
                {
                }
                
                return ""; // Success
            }
            catch (Exception)
            {
                try
                {
                    if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/mappingsave.cfg"))
                    {
                        File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/mappingsave.cfg");
                    }
                }
                catch
                {
                }
                
                return "";
            }
            finally 
            { 
                // This runs on both return paths, so the cursor and saveStatus are reset even
                // after an exception.
                this.Cursor = Cursors.Default; 
                saveStatus = false;
                try
                {
                    if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/mappingsave.cfg"))
                    {
                        File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/mappingsave.cfg");
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Changes only Private elements of type GooseMapping directly under SCL/IED/LDevice; other
        /// content is saved as read. Any exception, such as a missing or malformed file, ends the
        /// method before Save, so the file stays exactly as ExportCIDFile wrote it.
        /// </summary>
        private void updateVarIndex(string filePath)
        {
            try
            {
                // Rebuilds treeIndexLst from the library tree as it is now; getIndexVal returns
                // the first match found.
                getIndexLst();
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(filePath);
                // The local-name() tests match these elements whatever namespace prefix they
                // carry.
                XmlNodeList xNodeList = xDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']/*[local-name()='LDevice']/*[local-name()='Private'][@type='GooseMapping']");
                
                // Example: the text 'H|Primitive|VALID|P|8|Primitive|NULL|4|' splits into 'H',
                // 'VALID|P|8' and 'NULL|4|'.
                string[] delimiter = { "|Primitive|" };
                List<string> varAry;
                foreach (XmlNode id in xNodeList)
                {
                    varAry = new List<string>();
                    foreach (string var in id.InnerText.Split(delimiter, StringSplitOptions.None))
                    {
                        varAry.Add(var);
                    }

                    // cnt starts at -1 so that the first piece, the header before the first
                    // delimiter, is kept apart and not parsed as an entry.
                    int cnt = -1;
                    string hdr = string.Empty;
                    List<string> resArray = new List<string>();
                    foreach (string var in varAry)
                    {
                        if (cnt == -1)
                        {
                            hdr = var;
                        }
                        else
                        {
                            string[] val = var.Split('|');
                            // An entry with fewer than two fields throws on val[1]. The empty
                            // catch then drops that entry from resArray, so it is missing from the
                            // rewritten text.
                            try
                            {
                                // Entries whose first field is NULL are copied unchanged, since
                                // they carry no library path to look up.
                                if (val[0] == "NULL")
                                {
                                    resArray.Add(var);
                                }
                                else
                                {
                                    // The second field is the library path. When no library entry
                                    // matches, the index is an empty string, which is still
                                    // inserted as an empty field.
                                    string strAppnd = getIndexVal(val[1]);
                                    string updStr = string.Empty;
                                    int cnt1 = 0;
                                    // Rebuilds the entry with '|' after every field and the index
                                    // placed right after the path. Example: 'VALID|P|8' with index
                                    // '0,2' becomes 'VALID|P|0,2|8|'; a trailing entry
                                    // 'VALID|P|8|' has an extra empty field and becomes
                                    // 'VALID|P|0,2|8||'.
                                    foreach (string str in val)
                                    {
                                        if (cnt1 == 1)
                                        {
                                            updStr += str + "|" + strAppnd.ToString() + "|";
                                        }
                                        else
                                        {
                                            updStr += str + "|";
                                        }

                                        cnt1++;
                                    }
                                    resArray.Add(updStr);
                                }
                            }
                            catch
                            {
                            }
                        }

                        cnt++;
                    }

                    // Rejoins the header and the kept entries with the same '|Primitive|'
                    // delimiter, so apart from dropped entries the order and count stay as read.
                    string fullString = hdr;
                    foreach (string strs in resArray)
                    {
                        fullString += "|Primitive|" + strs;
                    }

                    // Setting InnerText replaces all content of the Private element with a single
                    // text node.
                    id.InnerText = fullString;
                }

                xDoc.Save(filePath);
            }
            catch
            { }
        }

        /// <summary>
        /// Linear search in which the first entry with an equal treeID wins. Example: an entry with
        /// fcIndex 1 and daIndex 3 gives '1,3'; no match gives an empty string.
        /// </summary>
        private string getIndexVal(string strVal)
        {
            string indx = string.Empty;
            foreach (treeIndex id in treeIndexLst)
            {
                if (id.treeID == strVal)
                {
                    indx = id.fcIndex.ToString() + "," + id.daIndex.ToString();
                    break;
                }
            }

            return indx;
        }
        
        /// <summary>
        /// Clears treeIndexLst before refilling, so lookups reflect the tree as it is now. An
        /// exception stops the walk and leaves a partial list.
        /// </summary>
        private void getIndexLst()
        {
            treeIndexLst.Clear();
            try
            {
                // Walks four fixed levels of trvLocalGooseLibrary. The nodes at tree level 3 are
                // the starting points handed to nodeTraverse.
                foreach (TreeNode lDeviceNode in this.trvLocalGooseLibrary.Nodes)
                {
                    foreach (TreeNode lDNode in lDeviceNode.Nodes)
                    {
                        foreach (TreeNode lNNode in lDNode.Nodes)
                        {
                            foreach (TreeNode fcNode in lNNode.Nodes)
                            {
                                // The shared counters restart for each level-3 node, so index
                                // pairs count from 0 inside each one. fcdIndex starts at -1
                                // because nodeTraverse increments it before first use.
                                treeIndex = 0;
                                fcdIndex = -1;
                                // Example: node texts 'A', 'B', 'C', 'D' give 'A\B\C\D\'. The
                                // trailing backslash lets nodeTraverse append child text directly.
                                string itemName = lDeviceNode.Text.Trim() + "\\" + lDNode.Text.Trim() + "\\" + lNNode.Text.Trim() + "\\" + fcNode.Text.Trim() + "\\";
                                nodeTraverse(itemName, fcNode);
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        
        /// <summary>
        /// Depth-first walk that adds one treeIndexLst entry per leaf, keyed by its backslash path,
        /// using the fcdIndex and treeIndex fields that getIndexLst set.
        /// </summary>
        private void nodeTraverse(string itemName, TreeNode fc)
        {
            foreach (TreeNode node in fc.Nodes)
            {
                // Level-4 nodes are the direct children of the node passed from getIndexLst, so
                // each one opens a new group: fcdIndex rises by one and the leaf counter restarts.
                // Example: children X (leaves x1, x2) and Y (leaf y1) give x1=0,0, x2=0,1 and
                // y1=1,0.
                if (node.Level == 4)
                {
                    fcdIndex++;
                    treeIndex = 0;
                }

                // A level-4 node with no children is itself a leaf and gets daIndex 0 in its own
                // group. Deeper branches do not reset the counter, so leaves under nested branches
                // keep counting within their group.
                if (node.Nodes.Count == 0)
                {
                    treeIndex id = new treeIndex();
                    id.treeID = itemName + node.Text.Trim();
                    id.fcIndex = fcdIndex;
                    id.daIndex = treeIndex;
                    treeIndexLst.Add(id);
                    treeIndex++;
                }
                else
                {
                    string item = itemName + node.Text.Trim() + "\\";
                    nodeTraverse(item, node);
                }
            }
        }
        
        /// <summary>
        /// Adds at most one SMVMapping Private element per mapped SMV stream of the IED to xdoc.
        /// The entries depend only on the IED, not on the access point being exported.
        /// </summary>
        private void GetSubscribedSMVNodes(XmlDocument xdoc, string IED)
        {
            string dataStr = "";
            string[] IEDLDeviceNames;
            
            IED ied = ProjectUtil.project.IEDs[IED];

            if (ied != null)
            {
                for (int i = 0; i < ied.smvStream.Count; i++)
                {
                    if (ied.smvStream[i].IsMapped == true)
                    {
                        // The stream's MappedIED is used as a project key to reach that IED's SMV
                        // tree node. The texts of that node's children are split on '.' below.
                        TreeNode mappedSMVNode = ProjectUtil.project.IEDs[ied.smvStream[i].MappedIED].IEDNodeSMV;

                        if (mappedSMVNode != null)
                        {
                            for (int j = 0; j < mappedSMVNode.Nodes.Count; j++)
                            {
                                // Example: a child text 'LD0.MSVCB01' gives 'LD0' and 'MSVCB01',
                                // which are compared with the stream's control block LDevice name
                                // and name.
                                IEDLDeviceNames = mappedSMVNode.Nodes[j].Text.Split('.');

                                // The root text must also equal MappedIED. The first child that
                                // matches ends the search for this stream through the break below.
                                if (mappedSMVNode.Text == ied.smvStream[i].MappedIED && IEDLDeviceNames[0] == ied.smvStream[i].MappedCB.CBLDeviceName && IEDLDeviceNames[1] == ied.smvStream[i].MappedCB.name)
                                {
                                    XmlNode Settingsnode = xdoc.CreateNode(XmlNodeType.Element, "Private", "");
                                    XmlAttribute mappingAttr = xdoc.CreateAttribute("type");

                                    mappingAttr.Value = "SMVMapping";

                                    // SizeofSMV and smvLeafElements are fields shared with
                                    // GetLeafElements, so they are reset before each walk. Slot 0
                                    // is reserved for the header, which can only be written once
                                    // the total size is known.
                                    SizeofSMV = 0;
                                    smvLeafElements = new List<string>();
                                    smvLeafElements.Add("");
                                    GetLeafElements(mappedSMVNode.Nodes[j], IED);
                                    // The header uses the number of children of the control block
                                    // node's first child as the variable count, followed by the
                                    // summed byte size. Example: if those children are three
                                    // leaves of types FLOAT32, FLOAT32 and Quality, the header is
                                    // '|NumDatasetVars|3|12|'.
                                    smvLeafElements[0] = "|NumDatasetVars|" + mappedSMVNode.Nodes[j].Nodes[0].Nodes.Count.ToString() + "|" + SizeofSMV.ToString() + "|";
                                    dataStr = "";
                                    // Each element becomes one CRLF-terminated line: the header
                                    // first, then one line per leaf in tree order.
                                    for (int k = 0; k < smvLeafElements.Count; k++)
                                    {
                                        dataStr = dataStr + smvLeafElements[k] + "\r\n";
                                    }
                                    Settingsnode.Attributes.Append(mappingAttr);
                                    // The first line holds MappedIED and the LDevice name joined
                                    // directly, then '/LLN0$MS$' and the control block name.
                                    // Dataset name, ID, MAC address, remote MAC address and the
                                    // 1-based stream number follow, each closed by '|', and then
                                    // the data lines.
                                    Settingsnode.InnerText = ied.smvStream[i].MappedIED + ied.smvStream[i].MappedCB.CBLDeviceName 
                                                            + "/LLN0$MS$" + ied.smvStream[i].MappedCB.name + "|" + ied.smvStream[i].MappedCB.DataSetRef.DataSetName
                                                            + "|" + ied.smvStream[i].MappedCB.ID + "|" + ied.smvStream[i].MappedCB.MACAddress + "|" 
                                                            + ied.smvStream[i].MappedCB.RemoteMacAddress + "|" + Convert.ToString(i + 1) + "|" + "\r\n" + dataStr;

                                    // Finds the LDevice under the IED whose name attribute is
                                    // IEDOrginalName, the value ExportCIDFile wrote. If that
                                    // attribute was not set, nothing matches and the element is
                                    // not inserted.
                                    XmlNodeList IEDNode = xdoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='"
                                                                            + ProjectUtil.project.IEDs[IED].IEDOrginalName + "']/*[local-name()='LDevice']");

                                    if (IEDNode.Count > 0)
                                    {
                                        // Inserting as first child puts the SMV mapping ahead of
                                        // the LDevice's other content. With several mapped
                                        // streams, the last one processed ends up first.
                                        IEDNode[0].InsertBefore(Settingsnode, IEDNode[0].FirstChild);
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// It returns size of SMV parameter by its type
        /// </summary>
        /// <param name="DataType"></param>
        /// <returns></returns>
        private int GetSizeOfType(string DataType)
        {
            // Comparisons are exact and case-sensitive. Example: 'FLOAT32' gives 4 bytes,
            // 'Unicode255' gives 510, and 'Float32' falls through to 0.
            if (DataType == "BOOLEAN")
                return 1;
            if (DataType == "INT8" || DataType == "INT8U")
                return 1;
            if (DataType == "INT16" || DataType == "INT16U")
                return 2;
            if (DataType == "INT24" || DataType == "INT24U")
                return 3;
            if (DataType == "INT32" || DataType == "INT32U")
                return 4;
            if (DataType == "INT128")
                return 16;
            if (DataType == "FLOAT32")
                return 4;
            if (DataType == "FLOAT64")
                return 8;
            if (DataType == "Enum")
                return 4;
            if (DataType == "Dbpos")
                return 1;
            if (DataType == "Quality")
                return 4;
            if (DataType == "Timestamp")
                return 8;
            if (DataType == "VisString32")
                return 32;
            if (DataType == "VisString64")
                return 64;
            if (DataType == "VisString255")
                return 255;
            if (DataType == "Octet64")
                return 64;
            if (DataType == "EntryTime")
                return 8;
            if (DataType == "Unicode255")
                return 255 * 2;

            // Unlisted types give 0. They add nothing to SizeofSMV but still produce a line with
            // size 0.
            return 0;
        }
        
        /// <summary>
        /// Recursive depth-first walk in child order. Only leaves with a non-null Tag produce a
        /// line; a leaf without a Tag is skipped and adds no size.
        /// </summary>
        private void GetLeafElements(TreeNode node, string IED)
        {
            if (node.Nodes.Count == 0)
            {
                if (node.Tag != null)
                {
                    DA Dataref = null;
                    BDA SubDataref = null;

                    // Matching on the runtime type's Name picks the DA or BDA branch. The size is
                    // stored in SizeofData for this leaf's line and added to the running SizeofSMV
                    // total.
                    if (node.Tag.GetType().Name == "DA")
                    {
                        Dataref = (DA)node.Tag;
                        SizeofData = GetSizeOfType(Dataref.bType);
                        SizeofSMV = SizeofSMV + SizeofData;
                    }

                    if (node.Tag.GetType().Name == "BDA")
                    {
                        SubDataref = (BDA)node.Tag;
                        SizeofData = GetSizeOfType(SubDataref.bType);
                        SizeofSMV = SizeofSMV + SizeofData;
                    }

                    // A leaf is VALID only if some mapped stream has a selected value whose
                    // MappedPath equals the node's path in the library tree. The path is built
                    // from the parents, because the selected IED's node is out of that tree.
                    string nodePath = node.Text;
                    // Example: leaf 'd' under 'c' under 'b' under the root 'a' gives 'a\b\c\d'.
                    for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                        nodePath = parent.Text + "\\" + nodePath;
                    if (IsSubscribedInStream(nodePath, IED))
                    {
                        // Each line carries VALID or NULL and this leaf's byte size, for example
                        // '|Primitive|VALID|4|' for a selected FLOAT32 leaf.
                        smvLeafElements.Add("|Primitive|VALID|" + SizeofData.ToString() + "|");
                    }
                    else
                    {
                        smvLeafElements.Add("|Primitive|NULL|" + SizeofData.ToString() + "|");
                    }
                }
            }
            else
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    GetLeafElements(node.Nodes[i], IED);
                }
            }
        }
        
        /// <summary>
        /// Searches every mapped stream of the IED, not only the one being exported. It returns
        /// true at the first selected value whose MappedPath equals NodePath exactly; a match that
        /// is not selected does not end the search.
        /// </summary>
        private bool IsSubscribedInStream(string NodePath, string IED)
        {
            IED ied = ProjectUtil.project.IEDs[IED];
            if (ied != null)
            {
                for (int i = 0; i < ied.smvStream.Count; i++)
                {
                    if (ied.smvStream[i].IsMapped == true)
                    {
                        for (int j = 0; j < ied.smvStream[i].Values.Count; j++)
                        {
                            if (ied.smvStream[i].Values[j].MappedPath == NodePath)
                            {
                                if (ied.smvStream[i].Values[j].Selected == true)
                                    return true;
                            }
                        }
                    }
                }

                return false;
            }

            return false;
        }
        
        /// <summary>
        /// Works in two passes. The first updates the Communication addresses of every GOOSE and
        /// SMV control block; the second updates appID, desc and confRev on the matching GSEControl
        /// or SampledValueControl in LN0. Attributes are overwritten only when already present and
        /// are never added. An exception stops the remaining updates but keeps those already made.
        /// </summary>
        private void UpdateControlBlockInfo(XmlDocument xdoc, string IEDName)
        {
            try
            {
                if (ProjectUtil.project.IEDs[IEDName] != null)
                {
                    List<GSEControl> gseControlBlocks = ProjectUtil.project.IEDs[IEDName].GetAllGSEControlBlocks();
                    for (int i = 0; i < gseControlBlocks.Count; i++)
                    {
                        UpdateControlBlockAddressDetailsInXML(xdoc, gseControlBlocks[i], IEDName);
                    }

                    List<SMVControl> smvControlBlocks = ProjectUtil.project.IEDs[IEDName].GetAllSMVControlBlocks();
                    for (int i = 0; i < smvControlBlocks.Count; i++)
                    {
                        UpdateControlBlockAddressDetailsInXML(xdoc, smvControlBlocks[i], IEDName);
                    }

                    for (int i = 0; i < gseControlBlocks.Count; i++)
                    {
                        // The path picks the IED by its original name, the LDevice by an inst
                        // equal to the control block's LDevice name, and the control block by
                        // name; only the first match is changed.
                        XmlNodeList GOOSEControlNode = xdoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + ProjectUtil.project.IEDs[IEDName].IEDOrginalName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + gseControlBlocks[i].CBLDeviceName + "']/*[local-name()='LN0']/*[local-name()='GSEControl'][@name='" + gseControlBlocks[i].name + "']");
                        if (GOOSEControlNode.Count > 0)
                        {
                            if (GOOSEControlNode[0].Attributes["appID"] != null)
                            {
                                GOOSEControlNode[0].Attributes["appID"].Value = gseControlBlocks[i].ID;
                            }

                            if (GOOSEControlNode[0].Attributes["desc"] != null)
                            {
                                GOOSEControlNode[0].Attributes["desc"].Value = gseControlBlocks[i].desc;
                            }

                            if (GOOSEControlNode[0].Attributes["confRev"] != null)
                            {
                                GOOSEControlNode[0].Attributes["confRev"].Value = gseControlBlocks[i].confRev;
                            }
                        }
                    }

                    for (int i = 0; i < smvControlBlocks.Count; i++)
                    {
                        XmlNodeList SMVControlNode = xdoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + ProjectUtil.project.IEDs[IEDName].IEDOrginalName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + smvControlBlocks[i].CBLDeviceName + "']/*[local-name()='LN0']/*[local-name()='SampledValueControl'][@name='" + smvControlBlocks[i].name + "']");
                        if (SMVControlNode.Count > 0)
                        {
                            if (SMVControlNode[0].Attributes["appID"] != null)
                            {
                                SMVControlNode[0].Attributes["appID"].Value = smvControlBlocks[i].ID;
                            }

                            if (SMVControlNode[0].Attributes["desc"] != null)
                            {
                                SMVControlNode[0].Attributes["desc"].Value = smvControlBlocks[i].desc;
                            }

                            if (SMVControlNode[0].Attributes["confRev"] != null)
                            {
                                SMVControlNode[0].Attributes["confRev"].Value = smvControlBlocks[i].confRev;
                            }
                        }
                    }                    
                }
            }
            catch
            {
            }
        }

        private void UpdateControlBlockAddressDetailsInXML(XmlDocument xdoc, GSEControl cb, string IEDName)
        {
            // Only the first GOOSE entry for this IED and control block name is updated, and only
            // Address and MaxTime children are changed.
            XmlNodeList ConnectedAPNode = xdoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + ProjectUtil.project.IEDs[IEDName].IEDOrginalName + "']/*[local-name()='GSE'][@cbName='" + cb.name + "']");
            if (ConnectedAPNode.Count > 0)
            {
                foreach (XmlNode childNode in ConnectedAPNode[0].ChildNodes)
                {
                    if (childNode.Name == "Address")
                    {
                        foreach (XmlNode addChild in childNode.ChildNodes)
                        {
                            // Only Address children with a type attribute are touched.
                            // MAC-Address, APPID, VLAN-ID and VLAN-PRIORITY are set from the
                            // control block; other types keep their text.
                            if (addChild.Attributes["type"] != null)
                            {
                                if (addChild.Attributes["type"].Value == "MAC-Address")
                                {
                                    addChild.InnerText = cb.MACAddress;
                                }
                                else if (addChild.Attributes["type"].Value == "APPID")
                                {
                                    // For GOOSE the APPID text comes from APPIDComm, whereas the
                                    // SMV overload uses SMVIDComm.
                                    addChild.InnerText = cb.APPIDComm;
                                }
                                else if (addChild.Attributes["type"].Value == "VLAN-ID")
                                {
                                    addChild.InnerText = cb.VLANID;
                                }
                                else if (addChild.Attributes["type"].Value == "VLAN-PRIORITY")
                                {
                                    addChild.InnerText = cb.VLANPRIORITY;
                                }
                            }
                        }
                    }
                    else if (childNode.Name == "MaxTime")
                    {
                        // MaxTime receives the control block's MaxTime converted with ToString.
                        childNode.InnerText = cb.MaxTime.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the GSEControl overload, but it matches an SMV element by cbName under the
        /// IED's ConnectedAP. Only the first match changes, and only its Address and MaxTime
        /// children.
        /// </summary>
        private void UpdateControlBlockAddressDetailsInXML(XmlDocument xdoc, SMVControl cb, string IEDName)
        {
            XmlNodeList ConnectedAPNode = xdoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP'][@iedName='" + ProjectUtil.project.IEDs[IEDName].IEDOrginalName + "']/*[local-name()='SMV'][@cbName='" + cb.name + "']");
            if (ConnectedAPNode.Count > 0)
            {
                foreach (XmlNode childNode in ConnectedAPNode[0].ChildNodes)
                {
                    if (childNode.Name == "Address")
                    {
                        foreach (XmlNode addChild in childNode.ChildNodes)
                        {
                            if (addChild.Attributes["type"] != null)
                            {
                                if (addChild.Attributes["type"].Value == "MAC-Address")
                                {
                                    addChild.InnerText = cb.MACAddress;
                                }
                                else if (addChild.Attributes["type"].Value == "APPID")
                                {
                                    addChild.InnerText = cb.SMVIDComm;
                                }
                                else if (addChild.Attributes["type"].Value == "VLAN-ID")
                                {
                                    addChild.InnerText = cb.VLANID;
                                }
                                else if (addChild.Attributes["type"].Value == "VLAN-PRIORITY")
                                {
                                    addChild.InnerText = cb.VLANPRIORITY;
                                }
                            }
                        }
                    }
                    else if (childNode.Name == "MaxTime")
                    {
                        childNode.InnerText = cb.MaxTime.ToString();
                    }
                }
            }
        }
        #endregion Export CID specific functions

        #region non-events functions
        /// <summary>
        /// Refreshes the GOOSE publisher and subscriber lists when pageGooseSub is shown, and the
        /// SMV lists when tabPage2 is shown, always for ProjectUtil.SelctedIEDName. Other tabs
        /// trigger no refresh.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabMain.SelectedTab == pageGooseSub)
            {
                FillGoosePublisherDetails(ProjectUtil.SelctedIEDName);
                FillGooseSubscriberDetails(ProjectUtil.SelctedIEDName);
            }
            else if (tabMain.SelectedTab == tabPage2)
            {
                FillSMVPublisherDetails(ProjectUtil.SelctedIEDName);
                FillSMVSubscriberDetails(ProjectUtil.SelctedIEDName);
            }
        }
        
        /// <summary>
        /// Replaces the top-level library node whose text equals IEDName with the IED's current
        /// IEDNodeGOOSE at the same index, keeping its expanded state. Both branches break, so only
        /// the first match is replaced; errors are ignored.
        /// </summary>
        private void UpdateIEDNodeInTree(string IEDName)
        {
            try
            {
                for (int i = 0; i < trvLocalGooseLibrary.Nodes.Count; i++)
                {
                    if (trvLocalGooseLibrary.Nodes[i].Text == IEDName)
                    {
                        bool IsNodeExpanded = trvLocalGooseLibrary.Nodes[i].IsExpanded;
                        // The old node is removed before the insert, so index i holds the new node
                        // in the same position.
                        trvLocalGooseLibrary.Nodes[i].Remove();
                        trvLocalGooseLibrary.Nodes.Insert(i, ProjectUtil.project.IEDs[IEDName].IEDNodeGOOSE);
                        if (IsNodeExpanded == true)
                            trvLocalGooseLibrary.Nodes[i].Expand();
                        else
                            break;
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region non-async events
        /// <summary>
        /// Acts only when a level-1 node is selected in the project tree and a publisher row is
        /// selected; missing or remote IEDs are left alone. With no selection in the project tree,
        /// reading Level throws, and the catch turns that into no action.
        /// </summary>
        private void btnEditGOCB_Click(object sender, EventArgs e)
        {
            try
            {
                if (trvProject.SelectedNode.Level == 1)
                {
                    if (lstViewPublisherConf.SelectedItems.Count > 0)
                    {
                        if (ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName] == null)
                        return;

                        if (ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName].Type == IED.IEDType.Remote)
                            return;

                        frmEditGOOSE EditFormObj = new frmEditGOOSE();
                        EditFormObj.cblock = (GSEControl)lstViewPublisherConf.SelectedItems[0].Tag;
                        EditOperation ed = new EditOperation();
                        ed.EditType = EditOperation.Operation.GooseEdit;
                        ed.IEDName = ProjectUtil.SelctedIEDName;
                        // The undo record takes a clone of the control block before the dialog
                        // opens, so it holds the values as they were before editing.
                        ed.GOOSEEdited = (GSEControl)EditFormObj.cblock.Clone();
                        EditFormObj.ied = ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName];
                        EditFormObj.edit = true;
                        // Cancel changes nothing: the list, the tree, the Saved flag and the undo
                        // stack are touched only on OK.
                        if (EditFormObj.ShowDialog() == DialogResult.OK)
                        {
                            FillGoosePublisherDetails(ProjectUtil.SelctedIEDName);
                            GooseSubTabIEDName = ""; //Assume that go to subscriber page and come back to update the page.

                            Cursor = Cursors.WaitCursor;
                            DisplayUtil.UpdateIEDNode(ProjectUtil.project.IEDs[ProjectUtil.SelctedIEDName]);
                            Cursor = Cursors.Default;

                            Saved = false;
                            // The record is pushed after the tree update and the Saved change,
                            // giving one undo entry per confirmed edit.
                            Util.editTracking.Undo.Push(ed);
                        }

                        if (EditFormObj != null)
                        {
                            EditFormObj.Dispose();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select a GOOSE control bolck.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Lists PROJECT, GOOSE, MMS and SMV with the default values 0 to 3.
        /// </summary>
        private enum TABS
        {
            PROJECT,
            GOOSE,
            MMS,
            SMV
        }
        #endregion

        #region DataSets Events
        private void lstViewDataSetConf_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        
        private void lstViewDataSetConf_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            //Prevent the first two columns from being reordered.
            //0 is the index of the column before any indexing has been performed.
            if (e.OldDisplayIndex == 0 || e.OldDisplayIndex == 1 || e.NewDisplayIndex == 0 || e.NewDisplayIndex == 1)
            {
                // A drag from or to display position 0 or 1 is cancelled. Example: moving column 3
                // to position 1 is refused, while moving it to position 2 is allowed.
                e.Cancel = true;
            }
        }
        #endregion

        #region SMV Events
        /// <summary>
        /// Rebuilds trvSMVSubscriber from the IED's streams: one root per stream tagged with that
        /// stream, and one child per value tagged with the value and checked when Selected. The
        /// early returns leave the tree empty, and finally still calls EndUpdate and Refresh.
        /// </summary>
        private void FillSMVSubscriberStreams(string IED)
        {
            try
            {
                trvSMVSubscriber.BeginUpdate();
                trvSMVSubscriber.Nodes.Clear();

                IED ied = ProjectUtil.project.IEDs[IED];
                if (ied == null)
                    return;

                if (ied.smvStream == null)
                    return;

                for (int i = 0; i < ied.smvStream.Count; i++)
                {
                    TreeNode tn = trvSMVSubscriber.Nodes.Add(ied.smvStream[i].Name);
                    tn.Tag = ied.smvStream[i];
                    for (int j = 0; j < ied.smvStream[i].Values.Count; j++)
                    {
                        // Example: a value 'Ia' mapped to 'a\b\c' is shown as 'Ia - a\b\c'.
                        tn.Nodes.Add(ied.smvStream[i].Values[j].Name + " - " + ied.smvStream[i].Values[j].MappedPath);
                        tn.Nodes[tn.Nodes.Count - 1].Tag = ied.smvStream[i].Values[j];
                        tn.Nodes[tn.Nodes.Count - 1].Checked = ied.smvStream[i].Values[j].Selected;
                    }
                    if (tn.Nodes.Count > 0)
                        tn.Expand();
                }
            }
            catch
            {
            }
            finally
            {
                trvSMVSubscriber.EndUpdate();
                trvSMVSubscriber.Refresh();
            }
        }

        /// <summary>
        /// Each row shows 'LDevice.name' with image index 41, then the dataset name or empty text,
        /// then one value per tagged column in column order. Columns whose Tag is null or not one
        /// of the listed keys add no subitem. If the IED or its block list is null, the edit button
        /// keeps its previous state.
        /// </summary>
        private void FillSMVPublisherDetails(string IEDName)
        {
            lstSMVPublisher.Items.Clear();
            if (ProjectUtil.project.IEDs[IEDName] != null)
            {
                List<SMVControl> SMVControlBlocks = ProjectUtil.project.IEDs[IEDName].GetAllSMVControlBlocks();
                if (SMVControlBlocks == null)
                    return;
                
                for (int i = 0; i < SMVControlBlocks.Count; i++)
                {
                    ListViewItem listItem = new ListViewItem(SMVControlBlocks[i].CBLDeviceName + "." +
                            SMVControlBlocks[i].name, 41);
                    if (SMVControlBlocks[i].DataSetRef != null)
                    {
                        listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem,
                                    SMVControlBlocks[i].DataSetRef.DataSetName));
                    }
                    else
                    {
                        listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, ""));
                    }
                                    
                    for (int j = 0; j < lstSMVPublisher.Columns.Count; j++)
                    {
                        if (lstSMVPublisher.Columns[j].Tag != null)
                        {
                            // In this list the APPID column shows SMVIDComm, and the SMVID column
                            // shows ID.
                            if (lstSMVPublisher.Columns[j].Tag.ToString() == "MAC")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, SMVControlBlocks[i].MACAddress));
                            }
                            else if (lstSMVPublisher.Columns[j].Tag.ToString() == "VLANID")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, SMVControlBlocks[i].VLANID));
                            }
                            else if (lstSMVPublisher.Columns[j].Tag.ToString() == "APPID")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, SMVControlBlocks[i].SMVIDComm));
                            }
                            else if (lstSMVPublisher.Columns[j].Tag.ToString() == "SMVID")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, SMVControlBlocks[i].ID));
                            }
                            else if (lstSMVPublisher.Columns[j].Tag.ToString() == "VLANPRIORITY")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, SMVControlBlocks[i].VLANPRIORITY));
                            }
                            else if (lstSMVPublisher.Columns[j].Tag.ToString() == "DESC")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, SMVControlBlocks[i].desc));
                            }
                            else if (lstSMVPublisher.Columns[j].Tag.ToString() == "CONFREV")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, SMVControlBlocks[i].confRev));
                            }
                            else if (lstSMVPublisher.Columns[j].Tag.ToString() == "MAXTIME")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, SMVControlBlocks[i].MaxTime.ToString()));
                            }
                        }
                    }
                    
                    listItem.Tag = SMVControlBlocks[i];
                    lstSMVPublisher.Items.Add(listItem);
                }

                // Selecting the first row and enabling the edit button give the edit action a row
                // to work on.
                if (lstSMVPublisher.Items.Count > 0)
                {
                    lstSMVPublisher.Items[0].Selected = true;
                    btnEditSMVPub.Enabled = true;
                }
                else
                {
                    btnEditSMVPub.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Lists only mapped streams, one row each, showing the mapped IED, the control block's
        /// LDevice name, its name, the dataset name and the remote MAC. The control block is stored
        /// as the row's Tag.
        /// </summary>
        private void FillSMVSubscriberDetails(string IED)
        {
            lstSMVSubscriber.Items.Clear();

            IED ied = ProjectUtil.project.IEDs[IED];
            if (ied != null)
            {
                for (int i = 0; i < ied.smvStream.Count; i++)
                {
                    if (ied.smvStream[i].IsMapped == false)
                        continue;

                    ListViewItem listItem = new ListViewItem(ied.smvStream[i].MappedIED);
                    listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, ied.smvStream[i].MappedCB.CBLDeviceName));
                    listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, ied.smvStream[i].MappedCB.name));
                    listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, ied.smvStream[i].MappedCB.DataSetRef.DataSetName));
                    listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, ied.smvStream[i].MappedCB.RemoteMacAddress));
                    listItem.Tag = ied.smvStream[i].MappedCB;
                    lstSMVSubscriber.Items.Add(listItem);    
                }

                if (lstSMVSubscriber.Items.Count > 0)
                {
                    btnEditSMVSub.Enabled = true;
                }
                else
                {
                    btnEditSMVSub.Enabled = false;
                }
            }
        }
        #endregion

        #region GOOSE Events
        /// <summary>
        /// Uses the same layout as FillSMVPublisherDetails, but with image index 0, APPID from
        /// APPIDComm and GOOSEID from ID. The first row is selected so btnEditGOCB_Click has a row
        /// to edit.
        /// </summary>
        private void FillGoosePublisherDetails(string IEDName)
        {
            lstViewPublisherConf.Items.Clear();
            if (ProjectUtil.project.IEDs[IEDName] != null)
            {
                List<GSEControl> GOOSEControlBlocks = ProjectUtil.project.IEDs[IEDName].GetAllGSEControlBlocks();
                if (GOOSEControlBlocks == null)
                    return;

                for (int i = 0; i < GOOSEControlBlocks.Count; i++)
                {
                    ListViewItem listItem = new ListViewItem(GOOSEControlBlocks[i].CBLDeviceName + "." +
                            GOOSEControlBlocks[i].name, 0);
                    if (GOOSEControlBlocks[i].DataSetRef != null)
                    {
                        listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem,
                                    GOOSEControlBlocks[i].DataSetRef.DataSetName));
                    }
                    else
                    {
                        listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, ""));
                    }

                    for (int j = 0; j < lstViewPublisherConf.Columns.Count; j++)
                    {
                        if (lstViewPublisherConf.Columns[j].Tag != null)
                        {
                            if (lstViewPublisherConf.Columns[j].Tag.ToString() == "MAC")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, GOOSEControlBlocks[i].MACAddress));
                            }
                            else if (lstViewPublisherConf.Columns[j].Tag.ToString() == "VLANID")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, GOOSEControlBlocks[i].VLANID));
                            }
                            else if (lstViewPublisherConf.Columns[j].Tag.ToString() == "APPID")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, GOOSEControlBlocks[i].APPIDComm));
                            }
                            else if (lstViewPublisherConf.Columns[j].Tag.ToString() == "GOOSEID")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, GOOSEControlBlocks[i].ID));
                            }
                            else if (lstViewPublisherConf.Columns[j].Tag.ToString() == "VLANPRIORITY")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, GOOSEControlBlocks[i].VLANPRIORITY));
                            }
                            else if (lstViewPublisherConf.Columns[j].Tag.ToString() == "DESC")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, GOOSEControlBlocks[i].desc));
                            }
                            else if (lstViewPublisherConf.Columns[j].Tag.ToString() == "CONFREV")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, GOOSEControlBlocks[i].confRev));
                            }
                            else if (lstViewPublisherConf.Columns[j].Tag.ToString() == "MAXTIME")
                            {
                                listItem.SubItems.Add(new ListViewItem.ListViewSubItem(listItem, GOOSEControlBlocks[i].MaxTime.ToString()));
                            }
                        }
                    }

                    listItem.Tag = GOOSEControlBlocks[i];
                    lstViewPublisherConf.Items.Add(listItem);
                }

                if (lstViewPublisherConf.Items.Count > 0)
                {
                    lstViewPublisherConf.Items[0].Selected = true;
                    btnEditGOCB.Enabled = true;
                }
                else
                {
                    btnEditGOCB.Enabled = false;
                }
            }
        }
        #endregion
    }
    
    /// <summary>
    /// One entry per leaf of the local GOOSE library; nodeTraverse builds the entries and
    /// getIndexVal searches them.
    /// </summary>
    public class treeIndex
    {
        /// <summary>
        /// Backslash path from the top-level node down to the leaf, matched against the path field
        /// of GooseMapping entries.
        /// </summary>
        public string treeID;
        /// <summary>
        /// Group number among the children of the level-3 node, counted from 0.
        /// </summary>
        public int fcIndex;
        /// <summary>
        /// Position of the leaf within its group, counted from 0.
        /// </summary>
        public int daIndex;
    }
}
