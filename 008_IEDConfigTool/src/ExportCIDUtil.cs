/*
 * Walks an IED's mapped IEC 61850 inputs to produce text mapping sections and GSE/SMV address
 * elements in an SCL XmlDocument. GetMappingDetails first has GetMappedGOOSENodesfromIED rebuild
 * treViewTemp as remote IED, access point and cloned GOOSE nodes. Then, for each GOOSE node,
 * lstMapping is cleared and GetMappingFromGooseTreeNode fills it with pipe-separated rows, using
 * AddLeafNodes to gather leaves into nodeLeaf and IsMappingPresentInVI to append rows for mapped
 * leaves. When at least one leaf is mapped, CreatePrivateNode turns the rows, a header and IPs
 * looked up in ipMapping into one Private element at the IED's first LDevice.
 * UpdateGooseControlBlockInfo separately appends one address block per control block to
 * Communication.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace IED_Config_Tool
{
    /// <summary>
    /// Builds the Private "GooseMapping" sections and the GOOSE/SMV address blocks for one IED. State
    /// is held in static fields shared across calls, so exports must not run in parallel.
    /// </summary>
    public class ExportCIDUtil
    {
        /// <summary>
        /// Only CreatePrivateNode reads this map. A key equal to the second field of a piece, after
        /// the mapping text is split on |Primitive|, contributes its values to the comma-separated
        /// IP line.
        /// </summary>
        public static Dictionary<string, List<string>> ipMapping = new Dictionary<string, List<string>>();

        /// <summary>
        /// Rows are pipe-separated as path|bType|kind|target|path|. A struct header is
        /// path|Struct|Struct|NULL| and becomes path|Struct|Struct|VALID|leafCount| once mapped. An
        /// unmapped leaf is path|bType|Primitive|NULL|. IsMappingPresentInVI adds mapped leaves
        /// with the IED name plus the value path as target.
        /// </summary>
        private static List<string> lstMapping = new List<string>();

        /// <summary>
        /// Replaced on every GetMappedGOOSENodesfromIED call. The top level is keyed by remote IED
        /// name, with access point nodes below it and clones of that IED's GOOSE nodes below those.
        /// </summary>
        private static TreeView treViewTemp = new TreeView();

        /// <summary>
        /// Filled by AddLeafNodes, which only appends; GetMappingFromGooseTreeNode clears it before
        /// each dataset entry.
        /// </summary>
        private static List<TreeNode> nodeLeaf = new List<TreeNode>();

        /// <summary>
        /// The IED is looked up by its IEDOrginalName from the project, so the SCL must still carry
        /// that name. Only the first matching LDevice loses its Private children; other LDevices
        /// are untouched.
        /// </summary>
        public static void ClearOtherIEDPrivateInfoAndUpdateIP(XmlDocument xdoc, string IEDName)
        {
            // The local-name() tests let the path match whether or not the SCL namespace is
            // prefixed.
            XmlNodeList xnlist = xdoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + ProjectUtil.project.IEDs[IEDName].IEDOrginalName + "']/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice']");
            if (xnlist.Count > 0)
            {
                XmlNodeList lst = xnlist[0].ChildNodes;
                for (int ik = 0; ik < lst.Count; ik++)
                {
                    if (lst[ik].Name == "Private")
                    {
                        xnlist[0].RemoveChild(lst[ik]);
                        // ChildNodes is live, so a removal shifts later children down. Stepping
                        // back re-examines the same index; without it, a Private directly after a
                        // removed one would be skipped.
                        ik--;
                    }
                }
            }
        }

        /// <summary>
        /// Returns "Finished" in every case; the real output is the Private elements added to xdoc.
        /// Each GOOSE clone under treViewTemp is processed on its own, with lstMapping emptied
        /// first so its rows never leak into the next section.
        /// </summary>
        public static string GetMappingDetails(XmlDocument xdoc, TreeView trvGoosePublication, string IEDName, string apName)
        {
            GetMappedGOOSENodesfromIED(IEDName, apName);
            for (int i = 0; i < treViewTemp.Nodes.Count; i++)
            {
                for (int j = 0; j < treViewTemp.Nodes[i].Nodes.Count; j++)
                {
                    for (int k = 0; k < treViewTemp.Nodes[i].Nodes[j].Nodes.Count; k++)
                    {
                        lstMapping.Clear();
                        // The access point node's parent is the top-level node, so this passes the
                        // remote IED name.
                        GetMappingFromGooseTreeNode(treViewTemp.Nodes[i].Nodes[j].Nodes[k], xdoc, IEDName, treViewTemp.Nodes[i].Nodes[j].Parent.Text, apName);
                    }
                }
            }
            return "Finished";
        }

        /// <summary>
        /// Only inputs that are mapped and belong to apName count, and each distinct combination of
        /// IED, access point, LDevice and GOOSE is looked up once. The returned list holds the
        /// original GOOSE nodes. treViewTemp gets clones, so later processing never alters the
        /// remote IED's tree.
        /// </summary>
        private static List<TreeNode> GetMappedGOOSENodesfromIED(string IEDName, string apName)
        {
            treViewTemp = new TreeView();
            List<TreeNode> lstMappedGOOSE = new List<TreeNode>();
            try
            {
                List<string> lstStrGOOSE = new List<string>();
                if (ProjectUtil.project.IEDs[IEDName] != null && ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs != null)
                {
                    for (int i = 0; i < ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs.Count; i++)
                    {
                        // The dedup key joins the four names with commas, for example
                        // R1,AP1,LD0,GC1.
                        if (ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].IsMapped && ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].Accesspoint == apName && !lstStrGOOSE.Contains(string.Concat(new string[]
                        {
                            ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED,
                            ",",
                            ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedAccesspoint,
                            ",",
                            ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedLDevice,
                            ",",
                            ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedGOOSE
                        })))
                        {
                            lstStrGOOSE.Add(string.Concat(new string[]
                            {
                                ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED,
                                ",",
                                ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedAccesspoint,
                                ",",
                                ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedLDevice,
                                ",",
                                ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedGOOSE
                            }));
                            TreeNode oIEDGooseNode = null;
                            try
                            {
                                oIEDGooseNode = ProjectUtil.project.IEDs[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].IEDNodeGOOSE;
                            }
                            catch (Exception)
                            {
                                // A remote IED missing from the project only skips this input.
                            }
                            // The key was already recorded above, so a combination whose remote
                            // IED has no GOOSE tree is not retried by later inputs.
                            if (oIEDGooseNode != null)
                            {
                                for (int l = 0; l < oIEDGooseNode.Nodes.Count; l++)
                                {
                                    // In the remote GOOSE tree, the first level is matched by
                                    // access point text and the second by LDevice and GOOSE name
                                    // joined with a dot. For example, LD0 and GC1 match a node
                                    // with text LD0.GC1.
                                    if (ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedAccesspoint == oIEDGooseNode.Nodes[l].Text)
                                    {
                                        for (int m = 0; m < oIEDGooseNode.Nodes[l].Nodes.Count; m++)
                                        {
                                            if (oIEDGooseNode.Nodes[l].Nodes[m].Text == ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedLDevice + "." + ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedGOOSE)
                                            {
                                                // Top-level nodes are added with the IED name as
                                                // key, which is what ContainsKey tests here.
                                                if (!treViewTemp.Nodes.ContainsKey(ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED))
                                                {
                                                    treViewTemp.Nodes.Add(ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED, ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED);
                                                    treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes.Add(ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedAccesspoint);
                                                    for (int k = 0; k < treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes.Count; k++)
                                                    {
                                                        if (treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes[k].Text == ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedAccesspoint)
                                                        {
                                                            TreeNode nodeClone = (TreeNode)oIEDGooseNode.Nodes[l].Nodes[m].Clone();
                                                            treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes[k].Nodes.Add(nodeClone);
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (!treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes.ContainsKey(ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedAccesspoint))
                                                    {
                                                        treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes.Add(ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedAccesspoint);
                                                    }
                                                    for (int n = 0; n < treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes.Count; n++)
                                                    {
                                                        if (treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes[n].Text == ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedAccesspoint)
                                                        {
                                                            TreeNode nodeClone2 = (TreeNode)oIEDGooseNode.Nodes[l].Nodes[m].Clone();
                                                            treViewTemp.Nodes[ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs[i].MappedIED].Nodes[n].Nodes.Add(nodeClone2);
                                                            break;
                                                        }
                                                    }
                                                }
                                                // Once the first matching GOOSE node is found, the
                                                // search for this input stops.
                                                lstMappedGOOSE.Add(oIEDGooseNode.Nodes[l].Nodes[m]);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the scan. treViewTemp keeps what was built so far, and
                // GetMappingDetails still processes it.
                _ = ex.Message;
            }
            return lstMappedGOOSE;
        }

        /// <summary>
        /// Returns "Finished" in every case; its effects are rows in lstMapping and possibly one
        /// Private element. nodeGS.Nodes[0] must hold one child per dataset entry, and the
        /// single-leaf branch casts each entry's tag to FCDA.
        /// </summary>
        private static string GetMappingFromGooseTreeNode(TreeNode nodeGS, XmlDocument xdoc, string IEDName, string RemoteIED, string apName)
        {
            bool bFlag = false;
            int lastIndex = 0;
            if (nodeGS.Nodes.Count > 0)
            {
                string bType = "";
                // bType is declared outside this loop, so a leaf whose tag is neither DA nor BDA
                // reuses the previous leaf's type.
                for (int i = 0; i < nodeGS.Nodes[0].Nodes.Count; i++)
                {
                    nodeLeaf.Clear();
                    AddLeafNodes(nodeGS.Nodes[0].Nodes[i]);
                    // An entry with no children becomes its own single leaf, so nodeLeaf holds at
                    // least one node from here on.
                    if (nodeLeaf.Count == 0 && nodeGS.Nodes[0].Nodes[i].Nodes.Count == 0)
                    {
                        nodeLeaf.Add(nodeGS.Nodes[0].Nodes[i]);
                    }
                    // Several leaves mean a structure. A header row for the common parent path is
                    // written first, then one row per leaf; for example, leaf A\B\stVal gives the
                    // header A\B|Struct|Struct|NULL|.
                    if (nodeLeaf.Count > 1)
                    {
                        bool bFlagStructs = false;
                        int numOfStructLeafParse = 0;
                        // The header goes in before any leaf is checked, and lastIndex remembers
                        // its position so a match can rewrite it in place.
                        lstMapping.Add(nodeLeaf[0].FullPath.Substring(0, nodeLeaf[0].FullPath.LastIndexOf('\\')) + "|Struct|Struct|NULL|");
                        lastIndex = lstMapping.Count - 1;
                        for (int j = 0; j < nodeLeaf.Count; j++)
                        {
                            numOfStructLeafParse++;
                            // IsMappingPresentInVI appends the mapped row itself. On any match,
                            // the header is rewritten as VALID plus the total leaf count, so three
                            // leaves give ...|Struct|Struct|VALID|3|.
                            if (IsMappingPresentInVI(nodeLeaf[j], ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs, IEDName, apName))
                            {
                                bFlag = true;
                                bFlagStructs = true;
                                lstMapping[lastIndex] = nodeLeaf[0].FullPath.Substring(0, nodeLeaf[0].FullPath.LastIndexOf('\\')) + "|Struct|Struct|VALID|" + nodeLeaf.Count.ToString() + "|";
                            }
                            else
                            {
                                if (nodeLeaf[j].Tag.GetType().Name == "DA")
                                {
                                    bType = ((DA)nodeLeaf[j].Tag).bType;
                                }
                                else if (nodeLeaf[j].Tag.GetType().Name == "BDA")
                                {
                                    bType = ((BDA)nodeLeaf[j].Tag).bType;
                                }
                                lstMapping.Add(nodeLeaf[j].FullPath + "|" + bType + "|Primitive|NULL|");
                            }
                        }
                        // If no leaf matched, the rows after the header are dropped, one per leaf
                        // visited, and only the NULL header remains.
                        if (!bFlagStructs)
                        {
                            lstMapping.RemoveRange(lastIndex + 1, numOfStructLeafParse);
                        }
                    }
                    else
                    {
                        bool bFlagStructs2 = false;
                        FCDA fcda = (FCDA)nodeGS.Nodes[0].Nodes[i].Tag;
                        // A null doname or daname means the FCDA names a whole LN or DO, so the
                        // entry is treated as a structure with a header row.
                        if (fcda.doname == null || fcda.daname == null)
                        {
                            bFlagStructs2 = true;
                            lstMapping.Add(nodeLeaf[0].FullPath.Substring(0, nodeLeaf[0].FullPath.LastIndexOf('\\')) + "|Struct|Struct|NULL|");
                        }
                        else if (fcda.daname != null)
                        {
                            // Only the first attribute of the first referenced DO decides between
                            // a structure header and a primitive row.
                            if (fcda.DORef[0].doType.DAItems[0].GetType().Name == "DA")
                            {
                                if (((DA)fcda.DORef[0].doType.DAItems[0]).bType == "Struct")
                                {
                                    bFlagStructs2 = true;
                                    lstMapping.Add(nodeLeaf[0].FullPath.Substring(0, nodeLeaf[0].FullPath.LastIndexOf('\\')) + "|Struct|Struct|NULL|");
                                }
                                else
                                {
                                    bFlagStructs2 = false;
                                    lstMapping.Add(nodeLeaf[0].FullPath + "|" + ((DA)fcda.DORef[0].doType.DAItems[0]).bType + "|Primitive|NULL|");
                                }
                            }
                            else if (fcda.DORef[0].doType.DAItems[0].GetType().Name == "SDO")
                            {
                                bFlagStructs2 = true;
                                lstMapping.Add(nodeLeaf[0].FullPath.Substring(0, nodeLeaf[0].FullPath.LastIndexOf('\\')) + "|Struct|Struct|NULL|");
                            }
                        }
                        // lastIndex is taken before IsMappingPresentInVI can append, so it points
                        // at the row just written for this entry.
                        lastIndex = lstMapping.Count - 1;
                        if (IsMappingPresentInVI(nodeLeaf[0], ProjectUtil.project.IEDs[IEDName].MappedIEC61850Inputs, IEDName, apName))
                        {
                            bFlag = true;
                            if (bFlagStructs2)
                            {
                                // A single mapped leaf gives VALID with a count of 1.
                                lstMapping[lastIndex] = nodeLeaf[0].FullPath.Substring(0, nodeLeaf[0].FullPath.LastIndexOf('\\')) + "|Struct|Struct|VALID|" + nodeLeaf.Count.ToString() + "|";
                            }
                            else
                            {
                                // For a primitive, the NULL row is removed, and the mapped row
                                // appended after it shifts into its place.
                                lstMapping.RemoveAt(lastIndex);
                            }
                        }
                    }
                }
            }
            // A Private element is written only when at least one leaf in this GOOSE was mapped.
            // The control's RemoteMacAddress is passed as the source MAC.
            if (lstMapping.Count > 0 && bFlag)
            {
                CreatePrivateNode(xdoc, (GSEControl)nodeGS.Tag, nodeGS.Nodes[0].Nodes.Count, RemoteIED, ((GSEControl)nodeGS.Tag).RemoteMacAddress, IEDName);
            }
            return "Finished";
        }

        /// <summary>
        /// Updates only the first row whose path parent equals RemoteTimeStamp and whose type field
        /// is Timestamp. Its target becomes SERNetTimeStamp, and the fifth field is rewritten as
        /// the row's own path.
        /// </summary>
        private static void FindAndPutTimeStamp(string RemoteTimeStamp, string SERNetTimeStamp, string bType)
        {
            for (int i = 0; i < lstMapping.Count; i++)
            {
                string[] arrList = lstMapping[i].Split(new char[]
                {
                    '|'
                });
                if (arrList.Length >= 4 && arrList[0].Substring(0, arrList[0].LastIndexOf('\\')) == RemoteTimeStamp && arrList[1] == "Timestamp")
                {
                    arrList[3] = SERNetTimeStamp;
                    lstMapping[i] = string.Concat(new string[]
                    {
                        arrList[0],
                        "|",
                        arrList[1],
                        "|",
                        arrList[2],
                        "|",
                        arrList[3],
                        "|",
                        arrList[0],
                        "|"
                    });
                    break;
                }
            }
        }

        /// <summary>
        /// The first mapped input matching both the GOOSE and IED names supplies the MAC. A null
        /// list or no match returns a fixed default string.
        /// </summary>
        public static string GetSubscriberMac(List<VI> subscriber, string GOOSEName, string IED)
        {
            if (subscriber != null)
            {
                for (int i = 0; i < subscriber.Count; i++)
                {
                    if (subscriber[i].IsMapped && subscriber[i].MappedGOOSE == GOOSEName && subscriber[i].MappedIED == IED)
                    {
                        return subscriber[i].MappedMACAddress;
                    }
                }
            }
            return "AB-CD-EF-00-00-00";
        }

        /// <summary>
        /// A match also appends a mapped row to lstMapping, and GetMappingFromGooseTreeNode relies
        /// on that. Only the first input whose MappedPath equals the node's FullPath on apName is
        /// used. The target field is IEDName joined directly to the value's Path with no separator.
        /// A match whose Value is neither DA nor BDA still returns true but adds no row.
        /// </summary>
        public static bool IsMappingPresentInVI(TreeNode node, List<VI> _61850Inputs, string IEDName, string apName)
        {
            if (_61850Inputs != null)
            {
                for (int i = 0; i < _61850Inputs.Count; i++)
                {
                    if (node.FullPath == _61850Inputs[i].MappedPath && _61850Inputs[i].Accesspoint == apName)
                    {
                        if (_61850Inputs[i].Value.GetType().Name == "DA")
                        {
                            lstMapping.Add(string.Concat(new string[]
                            {
                                node.FullPath,
                                "|",
                                _61850Inputs[i].bType,
                                "|Primitive|",
                                IEDName,
                                ((DA)_61850Inputs[i].Value).Path,
                                "|",
                                node.FullPath,
                                "|"
                            }));
                        }
                        else if (_61850Inputs[i].Value.GetType().Name == "BDA")
                        {
                            lstMapping.Add(string.Concat(new string[]
                            {
                                node.FullPath,
                                "|",
                                _61850Inputs[i].bType,
                                "|Primitive|",
                                IEDName,
                                ((BDA)_61850Inputs[i].Value).Path,
                                "|",
                                node.FullPath,
                                "|"
                            }));
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the text from lstMapping, the control block's fields and ipMapping, then places
        /// it as the first child of the IED's first LDevice.
        /// </summary>
        public static void CreatePrivateNode(XmlDocument xdoc, GSEControl goose, int NoOfDataObjectd, string RemoteIED, string SourceIEDMac, string IEDName)
        {
            XmlNode privateNode = xdoc.CreateNode(XmlNodeType.Element, "Private", "");
            string goCB = "";
            string datset = "";
            goCB = goose.name;
            datset = goose.DataSetName;
            string mappingText = "";
            XmlAttribute attrPrivate = xdoc.CreateAttribute("type");
            string LogicalDevice = goose.CBLDeviceName;
            string mACAddress = goose.MACAddress;
            attrPrivate.Value = "GooseMapping";
            string privateType = "";
            privateNode.Attributes.Append(attrPrivate);
            for (int i = 0; i < lstMapping.Count; i++)
            {
                string[] arrStr = lstMapping[i].Split(new char[]
                {
                    '|'
                });
                // Rows built here end with a pipe, so each splits into at least five parts. Only
                // kind, target and the fifth field are kept. An unmapped row
                // P|BOOLEAN|Primitive|NULL| yields |Primitive|NULL|| and a mapped one yields
                // |Primitive|target|P|.
                if (arrStr.Length >= 4)
                {
                    mappingText = string.Concat(new string[]
                    {
                        mappingText,
                        "|",
                        arrStr[2],
                        "|",
                        arrStr[3],
                        "|",
                        arrStr[4],
                        "|\r\n"
                    });
                }
            }
            privateType = mappingText;
            string strIPNew = string.Empty;
            string[] delimiterToPutPrivate = new string[]
            {
                "|Primitive|"
            };
            // Splitting on |Primitive| leaves pieces that start with a row's target. A piece whose
            // first field is not NULL and that has more than two fields is matched against
            // ipMapping keys by its second field, which for a mapped row is the leaf path.
            string[] arrType = mappingText.Split(delimiterToPutPrivate, StringSplitOptions.None);
            if (arrType.Length > 1)
            {
                foreach (string type in arrType)
                {
                    string[] arrGooseTer = type.Split(new char[]
                    {
                        '|'
                    });
                    if (!(arrGooseTer[0] == "NULL") && arrGooseTer.Length > 2)
                    {
                        foreach (KeyValuePair<string, List<string>> pair in ipMapping)
                        {
                            if (pair.Key == arrGooseTer[1])
                            {
                                foreach (string value in pair.Value)
                                {
                                    // Values from every matching key are joined with a comma and a
                                    // space, so two values give "v1, v2". A key matched by several
                                    // pieces adds its values again.
                                    if (!(strIPNew == string.Empty))
                                    {
                                        strIPNew = strIPNew + ", " + value;
                                    }
                                    else
                                    {
                                        strIPNew = value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // An ID containing $GO$ clears isRGOOSE on the control object itself, so the change
            // persists after this call.
            if (goose.ID.Contains("$GO$"))
            {
                goose.isRGOOSE = false;
            }
            // The first line is RemoteIED and LogicalDevice concatenated, then /LLN0$RG$ and the
            // control name, then the dataset reference, ID, source MAC and the control's own MAC.
            // For example, R1, LD0, GC1 and DS1 give R1LD0/LLN0$RG$GC1|R1LD0/LLN0$DS1|... The IP
            // line, the NumDatasetVars line and the mapping rows follow.
            if (goose.isRGOOSE)
            {
                string[] rgooseParts = new string[21];
                rgooseParts[0] = RemoteIED;
                rgooseParts[1] = LogicalDevice;
                rgooseParts[2] = "/LLN0$RG$";
                rgooseParts[3] = goCB;
                rgooseParts[4] = "|";
                rgooseParts[5] = RemoteIED;
                rgooseParts[6] = LogicalDevice;
                rgooseParts[7] = "/LLN0$";
                rgooseParts[8] = datset;
                rgooseParts[9] = "|";
                rgooseParts[10] = goose.ID;
                rgooseParts[11] = "|";
                rgooseParts[12] = SourceIEDMac;
                rgooseParts[13] = "|";
                rgooseParts[14] = mACAddress;
                rgooseParts[15] = "|\r\n";
                rgooseParts[16] = strIPNew;
                rgooseParts[17] = "|\r\n|NumDatasetVars|";
                // NumDatasetVars counts items in the control's referenced dataset, not rows in
                // lstMapping.
                rgooseParts[18] = goose.DataSetRef.Items.Count.ToString();
                rgooseParts[19] = "|\r\n";
                rgooseParts[20] = privateType;
                privateNode.InnerText = string.Concat(rgooseParts);
            }
            else
            {
                // Plain GOOSE uses $GO$ and puts the control's MAC before the source MAC, the
                // reverse of the order in the branch above.
                string[] gooseParts = new string[21];
                gooseParts[0] = RemoteIED;
                gooseParts[1] = LogicalDevice;
                gooseParts[2] = "/LLN0$GO$";
                gooseParts[3] = goCB;
                gooseParts[4] = "|";
                gooseParts[5] = RemoteIED;
                gooseParts[6] = LogicalDevice;
                gooseParts[7] = "/LLN0$";
                gooseParts[8] = datset;
                gooseParts[9] = "|";
                gooseParts[10] = goose.ID;
                gooseParts[11] = "|";
                gooseParts[12] = mACAddress;
                gooseParts[13] = "|";
                gooseParts[14] = SourceIEDMac;
                gooseParts[15] = "|\r\n";
                gooseParts[16] = strIPNew;
                gooseParts[17] = "|\r\n|NumDatasetVars|";
                gooseParts[18] = goose.DataSetRef.Items.Count.ToString();
                gooseParts[19] = "|\r\n";
                gooseParts[20] = privateType;
                privateNode.InnerText = string.Concat(gooseParts);
            }
            // The descendant axis finds the first LDevice anywhere under the IED. The Private goes
            // in as its first child, so later calls place theirs ahead of earlier ones. If no
            // LDevice is found, the element is not inserted.
            XmlNodeList xnlistTemp = xdoc.SelectNodes("/*[local-name()='SCL']//*[local-name()='IED'][@name='" + ProjectUtil.project.IEDs[IEDName].IEDOrginalName + "']//*[local-name()='LDevice']");
            if (xnlistTemp.Count > 0)
            {
                xnlistTemp[0].InsertBefore(privateNode, xnlistTemp[0].FirstChild);
            }
        }

        /// <summary>
        /// Depth-first, appending only childless descendants in tree order. The starting node is
        /// never added, and nodeLeaf is not cleared here.
        /// </summary>
        public static void AddLeafNodes(TreeNode Node)
        {
            foreach (TreeNode nodes in Node.Nodes)
            {
                if (nodes.Nodes.Count == 0)
                {
                    nodeLeaf.Add(nodes);
                }
                else
                {
                    AddLeafNodes(nodes);
                }
            }
        }

        /// <summary>
        /// Every access point named apName is visited. Within each LN0, GOOSE controls are handled
        /// before sampled value controls, and since each block is appended after Communication's
        /// last child, the document keeps that order.
        /// </summary>
        public static void UpdateGooseControlBlockInfo(XmlDocument xdoc, string IEDName, string apName)
        {
            for (int i = 0; i < ProjectUtil.project.IEDs[IEDName].AccessPoints.Count; i++)
            {
                if (ProjectUtil.project.IEDs[IEDName].AccessPoints[i].name == apName)
                {
                    List<LDevice> lDevices = ProjectUtil.project.IEDs[IEDName].AccessPoints[i].LogicalDevices;
                    for (int j = 0; j < lDevices.Count; j++)
                    {
                        for (int k = 0; k < lDevices[j].LN0s.Count; k++)
                        {
                            for (int l = 0; l < lDevices[j].LN0s[k].GooseControlBlock.Count; l++)
                            {
                                CreateGooseAddressingSection(xdoc, lDevices[j].LN0s[k].GooseControlBlock[l]);
                            }
                            for (int m = 0; m < lDevices[j].LN0s[k].SampledValueControl.Count; m++)
                            {
                                CreateGooseAddressingSection(xdoc, lDevices[j].LN0s[k].SampledValueControl[m]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a GSE element with ldInst, cbName and desc attributes. Its Address holds four P
        /// entries in the order MAC-Address, APPID, VLAN-ID, VLAN-PRIORITY, followed by MinTime and
        /// MaxTime in milliseconds (unit s, multiplier m).
        /// </summary>
        public static void CreateGooseAddressingSection(XmlDocument xdoc, GSEControl goose)
        {
            // Controls without a named, non-empty dataset get no GOOSE block.
            if (goose.DataSetName != null && goose.DataSetName.Trim() != "" && goose.DataSetRef.Items.Count > 0)
            {
                XmlNode ConnectedAP = xdoc.CreateNode(XmlNodeType.Element, "GSE", "");
                XmlAttribute atrLD = xdoc.CreateAttribute("ldInst");
                atrLD.Value = goose.CBLDeviceName;
                ConnectedAP.Attributes.Append(atrLD);
                XmlAttribute atrCB = xdoc.CreateAttribute("cbName");
                atrCB.Value = goose.name;
                ConnectedAP.Attributes.Append(atrCB);
                XmlAttribute attrdesc = xdoc.CreateAttribute("desc");
                attrdesc.Value = goose.desc;
                ConnectedAP.Attributes.Append(attrdesc);
                XmlNode Address = xdoc.CreateNode(XmlNodeType.Element, "Address", "");
                XmlNode P1 = xdoc.CreateNode(XmlNodeType.Element, "P", "");
                XmlAttribute atrp1 = xdoc.CreateAttribute("type");
                atrp1.Value = "MAC-Address";
                P1.Attributes.Append(atrp1);
                P1.InnerText = goose.MACAddress;
                XmlNode P2 = xdoc.CreateNode(XmlNodeType.Element, "P", "");
                XmlAttribute atrp2 = xdoc.CreateAttribute("type");
                atrp2.Value = "APPID";
                P2.Attributes.Append(atrp2);
                P2.InnerText = goose.APPIDComm;
                XmlNode P3 = xdoc.CreateNode(XmlNodeType.Element, "P", "");
                XmlAttribute atrp3 = xdoc.CreateAttribute("type");
                atrp3.Value = "VLAN-ID";
                P3.Attributes.Append(atrp3);
                P3.InnerText = goose.VLANID;
                XmlNode P4 = xdoc.CreateNode(XmlNodeType.Element, "P", "");
                XmlAttribute atrp4 = xdoc.CreateAttribute("type");
                atrp4.Value = "VLAN-PRIORITY";
                P4.Attributes.Append(atrp4);
                P4.InnerText = goose.VLANPRIORITY;
                Address.AppendChild(P1);
                Address.AppendChild(P2);
                Address.AppendChild(P3);
                Address.AppendChild(P4);
                XmlNode MinTime = xdoc.CreateNode(XmlNodeType.Element, "MinTime", "");
                XmlAttribute atrminTime = xdoc.CreateAttribute("unit");
                atrminTime.Value = "s";
                MinTime.Attributes.Append(atrminTime);
                XmlAttribute atrminTimeMult = xdoc.CreateAttribute("multiplier");
                atrminTimeMult.Value = "m";
                MinTime.Attributes.Append(atrminTimeMult);
                MinTime.InnerText = goose.MinTime.ToString();
                XmlNode MaxTime = xdoc.CreateNode(XmlNodeType.Element, "MaxTime", "");
                XmlAttribute atrmaxTime = xdoc.CreateAttribute("unit");
                atrmaxTime.Value = "s";
                MaxTime.Attributes.Append(atrmaxTime);
                XmlAttribute atrmaxTimeMult = xdoc.CreateAttribute("multiplier");
                atrmaxTimeMult.Value = "m";
                MaxTime.Attributes.Append(atrmaxTimeMult);
                MaxTime.InnerText = goose.MaxTime.ToString();
                ConnectedAP.AppendChild(Address);
                ConnectedAP.AppendChild(MinTime);
                ConnectedAP.AppendChild(MaxTime);
                // Only the first Communication element receives the block; without one, the block
                // is built but not inserted.
                XmlNodeList xnlist = xdoc.SelectNodes("/*[local-name()='SCL']//*[local-name()='Communication']");
                if (xnlist.Count > 0)
                {
                    // When there are no children, LastChild is null and InsertAfter puts the node
                    // at the start, so an empty Communication still gets it.
                    xnlist[0].InsertAfter(ConnectedAP, xnlist[0].LastChild);
                }
            }
        }

        /// <summary>
        /// Same layout as the GOOSE block, but the element is named SMV and APPID takes SMVIDComm.
        /// </summary>
        public static void CreateGooseAddressingSection(XmlDocument xdoc, SMVControl smv)
        {
            if (smv.DataSetName != null && smv.DataSetName.Trim() != "" && smv.DataSetRef.Items.Count > 0)
            {
                XmlNode ConnectedAP = xdoc.CreateNode(XmlNodeType.Element, "SMV", "");
                XmlAttribute atrLD = xdoc.CreateAttribute("ldInst");
                atrLD.Value = smv.CBLDeviceName;
                ConnectedAP.Attributes.Append(atrLD);
                XmlAttribute atrCB = xdoc.CreateAttribute("cbName");
                atrCB.Value = smv.name;
                ConnectedAP.Attributes.Append(atrCB);
                XmlAttribute attrdesc = xdoc.CreateAttribute("desc");
                attrdesc.Value = smv.desc;
                ConnectedAP.Attributes.Append(attrdesc);
                XmlNode Address = xdoc.CreateNode(XmlNodeType.Element, "Address", "");
                XmlNode P1 = xdoc.CreateNode(XmlNodeType.Element, "P", "");
                XmlAttribute atrp1 = xdoc.CreateAttribute("type");
                atrp1.Value = "MAC-Address";
                P1.Attributes.Append(atrp1);
                P1.InnerText = smv.MACAddress;
                XmlNode P2 = xdoc.CreateNode(XmlNodeType.Element, "P", "");
                XmlAttribute atrp2 = xdoc.CreateAttribute("type");
                atrp2.Value = "APPID";
                P2.Attributes.Append(atrp2);
                P2.InnerText = smv.SMVIDComm;
                XmlNode P3 = xdoc.CreateNode(XmlNodeType.Element, "P", "");
                XmlAttribute atrp3 = xdoc.CreateAttribute("type");
                atrp3.Value = "VLAN-ID";
                P3.Attributes.Append(atrp3);
                P3.InnerText = smv.VLANID;
                XmlNode P4 = xdoc.CreateNode(XmlNodeType.Element, "P", "");
                XmlAttribute atrp4 = xdoc.CreateAttribute("type");
                atrp4.Value = "VLAN-PRIORITY";
                P4.Attributes.Append(atrp4);
                P4.InnerText = smv.VLANPRIORITY;
                Address.AppendChild(P1);
                Address.AppendChild(P2);
                Address.AppendChild(P3);
                Address.AppendChild(P4);
                XmlNode MinTime = xdoc.CreateNode(XmlNodeType.Element, "MinTime", "");
                XmlAttribute atrminTime = xdoc.CreateAttribute("unit");
                atrminTime.Value = "s";
                MinTime.Attributes.Append(atrminTime);
                XmlAttribute atrminTimeMult = xdoc.CreateAttribute("multiplier");
                atrminTimeMult.Value = "m";
                MinTime.Attributes.Append(atrminTimeMult);
                // The times use the same unit s and multiplier m as the GSE block.
                MinTime.InnerText = smv.MinTime.ToString();
                XmlNode MaxTime = xdoc.CreateNode(XmlNodeType.Element, "MaxTime", "");
                XmlAttribute atrmaxTime = xdoc.CreateAttribute("unit");
                atrmaxTime.Value = "s";
                MaxTime.Attributes.Append(atrmaxTime);
                XmlAttribute atrmaxTimeMult = xdoc.CreateAttribute("multiplier");
                atrmaxTimeMult.Value = "m";
                MaxTime.Attributes.Append(atrmaxTimeMult);
                MaxTime.InnerText = smv.MaxTime.ToString();
                ConnectedAP.AppendChild(Address);
                ConnectedAP.AppendChild(MinTime);
                ConnectedAP.AppendChild(MaxTime);
                XmlNodeList xnlist = xdoc.SelectNodes("/*[local-name()='SCL']//*[local-name()='Communication']");
                if (xnlist.Count > 0)
                {
                    // Blocks are appended after the last child of the first Communication element,
                    // so SMV and GSE blocks appear in the order they were created.
                    xnlist[0].InsertAfter(ConnectedAP, xnlist[0].LastChild);
                }
            }
        }
    }
}
