/*
 * Builds and edits the runtime report view: a tree of data attributes, the enable state of report
 * control blocks, and the XML file that stores a logical device's control blocks. Each LEAF entry
 * is named by a '$'-separated path. GetLeafStruct shows one named leaf in tlstvDataItems, and
 * GetInnerNodes adds the children of any structure level by level. The same walk can instead set
 * only each leaf's _ShowLiveData flag, and it can append the visited leaves to a dataset's
 * ReportLeaves. Ticking column 7 of the report tree (IED, logical device, group, control block) is
 * passed down to every control block below it, sent to m_RunTimeHelperInstnce, and cleared upward
 * when unticked. WriteToFile rebuilds the ControlBlocks of one Domain in the device's "-Ref.xml"
 * file.
 */
namespace Obsaro
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using Syncfusion.Windows.Forms.Grid;

    public partial class frmConfigRuntimeRpt : Form
    {
        /// <summary>
        /// Shows the leaf named LeafName, and the subtree below it if that leaf is a structure.
        /// With ParentNode null the node goes at the root of tlstvDataItems. When
        /// OnlySetLiveDataVal is true, no node is made and only _ShowLiveData changes. When
        /// AddLeafToDataset is true, the visited leaves are also appended to dataset.ReportLeaves.
        /// Any exception is logged and not rethrown, so a tree that was partly built stays as it
        /// is.
        /// </summary>
        private void GetLeafStruct(TreeListNode ParentNode, DataSet dataset, string LeafName, List<LEAF> IEDLeaves, bool OnlySetLiveDataVal, bool ShowLiveDataVal, bool AddLeafToDataset)
        {
            try
            {
                // The "$" after the name keeps prefix siblings out. For LeafName "ST$Pos" this
                // matches "ST$Pos" and "ST$Pos$stVal" but not "ST$Pos2". The query is deferred, so
                // each later Count or ElementAt runs it again over IEDLeaves.
                var selectedLeaves = from Lf in IEDLeaves.Cast<LEAF>()
                                     where (Lf.LeafName.StartsWith(LeafName + "$") || Lf.LeafName == LeafName)
                                     select Lf;

                TreeListNode DANode = null;
                string sbuf = "";
                string DAType = "";
                if (selectedLeaves.Count() > 0)
                {
                    // Only the exact-name leaf is appended here. Its descendants are appended by
                    // GetInnerNodes as the recursion reaches them.
                    if (AddLeafToDataset)
                        dataset.ReportLeaves.AddRange(selectedLeaves.Where(Lf => Lf.LeafName == LeafName).ToArray());
                    var leaf = from Lf in selectedLeaves.Cast<LEAF>()
                               where (Lf.LeafName == LeafName)
                               select Lf;

                    if (leaf.Count() > 0)
                    {
                        // "RT_STR_START" marks a structure. It gets a node with no type, label or
                        // value columns, and its members are built under it.
                        if (leaf.ElementAt(0).IEC61850_Type.Equals("RT_STR_START"))
                        {
                            // In flag-only mode DANode stays null, and GetInnerNodes is called
                            // with a null parent. That mode creates no nodes there either, so the
                            // null is never used. The structure entry's own _ShowLiveData is not
                            // changed in this mode.
                            if (!OnlySetLiveDataVal)
                            {
                                // The node text uses '.' in place of '$'. For example "ST$Pos"
                                // shows as "ST.Pos". The leaf branch below keeps the raw LeafName.
                                sbuf = LeafName;
                                if (LeafName.Contains("$"))
                                    sbuf = LeafName.Replace('$', '.');
                                if (ParentNode != null)
                                    DANode = new TreeListNode(tlstvDataItems, ParentNode, sbuf, 0, new string[0]);
                                else
                                {
                                    // Only a root node is added to tlstvDataItems.Nodes
                                    // explicitly. Nodes built with a parent are given only to the
                                    // constructor.
                                    DANode = new TreeListNode(tlstvDataItems, sbuf, 0, new string[0]);
                                    tlstvDataItems.Nodes.AddNode(DANode);
                                }
                                DANode.EnableTextBox = false;
                                // A structure node's only data column is column 4, which holds the
                                // live-data flag as "1" or "0".
                                DANode.SetColumnValue(4, (leaf.ElementAt(0)._ShowLiveData ? "1" : "0"));
                                // The LEAF is kept in Tag so that later handlers can reach the
                                // entry behind the node.
                                DANode.Tag = leaf.ElementAt(0);
                                DANode.Expand = true;
                            }
                            GetInnerNodes(IEDLeaves, LeafName, DANode, OnlySetLiveDataVal, ShowLiveDataVal, dataset, AddLeafToDataset);
                        }
                        else if (!leaf.ElementAt(0).IEC61850_Type.Equals(""))
                        {
                            // Everything up to and including the first "RT_" is dropped. So
                            // "RT_BOOLEAN" becomes "BOOLEAN", and a type without "RT_" is shown
                            // unchanged. An empty type is skipped by the condition above, and no
                            // node is made for it.
                            DAType = leaf.ElementAt(0).IEC61850_Type;
                            DAType = DAType.Contains("RT_") ? DAType.Substring(DAType.IndexOf("RT_") + 3) : DAType;

                            // Flag-only mode writes straight onto the entry taken from IEDLeaves,
                            // so the change is seen by every holder of that list.
                            if (OnlySetLiveDataVal)
                                leaf.ElementAt(0)._ShowLiveData = ShowLiveDataVal;
                            else
                            {
                                // The icon comes from the full type string, with the "RT_" kept.
                                // The four values are: type without the prefix, label, default
                                // value, and "1" or "0" for live data.
                                if (ParentNode != null)
                                    DANode = new TreeListNode(tlstvDataItems, ParentNode, LeafName, m_GlobalVars.GetIconIndex(leaf.ElementAt(0).IEC61850_Type),
                                        new string[] { 
                                DAType,                //DA Type
                                leaf.ElementAt(0).Label,                                               //Display Name
                                leaf.ElementAt(0).DefaultValue,   //Value            
                                (leaf.ElementAt(0)._ShowLiveData ? "1" : "0")
                        });
                                else
                                {
                                    DANode = new TreeListNode(tlstvDataItems, LeafName, m_GlobalVars.GetIconIndex(leaf.ElementAt(0).IEC61850_Type),
                                         new string[] { 
                                DAType,                //DA Type
                                leaf.ElementAt(0).Label,                                               //Display Name
                                leaf.ElementAt(0).DefaultValue,   //Value       
                                (leaf.ElementAt(0)._ShowLiveData ? "1" : "0")
                        });
                                    tlstvDataItems.Nodes.AddNode(DANode);
                                }
                            }
                            // DANode is null here in flag-only mode, so Tag and Expand are set
                            // only on a node that was just built.
                            if (DANode != null)
                            {
                                DANode.Tag = leaf.ElementAt(0);
                                DANode.Expand = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-GetLeafStruct", ex);
            }
        }

        /// <summary>
        /// Handles one structure level. It finds the direct children of ParentLeafName, appends
        /// them to the dataset if asked, and then builds each one, recursing into any child that is
        /// itself a structure. The flags have the same meaning as in GetLeafStruct. Parentnode is
        /// null only in flag-only mode.
        /// </summary>
        private void GetInnerNodes(List<LEAF> IEDLeaves, string ParentLeafName, TreeListNode Parentnode, bool OnlySetLiveDataVal,
            bool ShowLiveDataVal, DataSet dataset, bool AddLeafToDataset)
        {
            try
            {
                // A child has exactly one more path segment. For parent "ST$Pos" (length 6),
                // "ST$Pos$stVal" has its last '$' at index 6 and is taken. "ST$Pos$q$x" has its
                // last '$' at index 8 and is skipped; it is reached later by the recursion into
                // "ST$Pos$q".
                var selectedLeaves = from lf in IEDLeaves.Cast<LEAF>()
                                     where (lf.LeafName.StartsWith(ParentLeafName + "$") &&
                                     (lf.LeafName.LastIndexOf('$') == ParentLeafName.Length))
                                     select lf;
                TreeListNode DANode = null;
                string DAType = "";

                // Each ElementAt(i) below runs the deferred query again from the start of
                // IEDLeaves.
                int count = selectedLeaves.Count();
                // All direct children of a level are appended before any recursion. So the dataset
                // receives a whole level before the members of its structures.
                if (AddLeafToDataset)
                    dataset.ReportLeaves.AddRange(selectedLeaves.ToArray());

                for (int i = 0; i < count; i++)
                {
                    //Leaf or structure
                    if (selectedLeaves.ElementAt(i).IEC61850_Type == "RT_STR_START")
                    {
                        if (!OnlySetLiveDataVal)
                        {
                            // The node text is the last path segment only. For example
                            // "ST$Pos$stVal" under "ST$Pos" shows as "stVal".
                            DANode = new TreeListNode(tlstvDataItems, Parentnode,
                            selectedLeaves.ElementAt(i).LeafName.Substring(ParentLeafName.Length + 1), 0, new string[0]);
                            DANode.SetColumnValue(4, (selectedLeaves.ElementAt(i)._ShowLiveData ? "1" : "0"));
                            DANode.Tag = selectedLeaves.ElementAt(i);
                            DANode.ImageIndex = 0;
                            DANode.EnableTextBox = false;
                            DANode.Expand = true;
                        }
                        // Recursing with the child's full name makes that name the prefix for the
                        // next level down.
                        GetInnerNodes(IEDLeaves, selectedLeaves.ElementAt(i).LeafName, DANode, OnlySetLiveDataVal,
                            ShowLiveDataVal, dataset, AddLeafToDataset);
                    }
                    else
                    {
                        // Only non-structure entries get the new flag. A structure's own
                        // _ShowLiveData is left unchanged, as in GetLeafStruct.
                        if (OnlySetLiveDataVal)
                            selectedLeaves.ElementAt(i)._ShowLiveData = ShowLiveDataVal;
                        else
                        {
                            DAType = selectedLeaves.ElementAt(i).IEC61850_Type;
                            DAType = DAType.Contains("RT_") ? DAType.Substring(DAType.IndexOf("RT_") + 3) : DAType;
                            // This is built like the leaf node in GetLeafStruct, except that the
                            // text is the last segment and a parent is always given.
                            DANode = new TreeListNode(tlstvDataItems, Parentnode,
                                    selectedLeaves.ElementAt(i).LeafName.Substring(ParentLeafName.Length + 1),
                                    m_GlobalVars.GetIconIndex(selectedLeaves.ElementAt(i).IEC61850_Type),
                                    new string[] {
                                 DAType,                                            //DA Type
                                 selectedLeaves.ElementAt(i).Label,                                      //Display Name
                                 selectedLeaves.ElementAt(i).DefaultValue,             //Value   
                          (selectedLeaves.ElementAt(i)._ShowLiveData ? "1" : "0")
                     });
                            DANode.Tag = selectedLeaves.ElementAt(i);
                            DANode.Expand = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Runtime Val display window-GetInnerNodes", ex);
            }
        }

        private void tlstvDataset_CheckedChange(object Sender, CheckChangeEventArg evnts)
        {
        }

        /// <summary>
        /// Moves syncGrdDataset's current cell to column 1 of its own row, and selects columns 1
        /// through 11 of that row. Errors are written to LogUtils.
        /// </summary>
        private void SetDatasetLiveDataVal(RCB_INFO rcbInf)
        {
            try
            {
                // The cell is deactivated first so that it can be activated again at column 1 of
                // the same row.
                syncGrdDataset.CurrentCell.Deactivate(true);
                syncGrdDataset.CurrentCell.Activate(syncGrdDataset.CurrentCell.RowIndex, 1);
                syncGrdDataset.Selections.SelectRange(GridRangeInfo.Cells(syncGrdDataset.CurrentCell.RowIndex, 1, syncGrdDataset.CurrentCell.RowIndex, 11), true);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Applies a change to column 7 ("1" ticked, "0" not) of the report tree. The handling
        /// depends on the node's Tag. The levels are IED, then LogicalDevice, then a group node
        /// whose Tag is a string containing "BRCBNode" or "URCBNode", then RCB_INFO. A tick or
        /// untick is pushed down to every control block below the node. An untick also clears
        /// column 7 and the "all enabled" flags above the node, but a tick never sets ancestors to
        /// "1".
        /// </summary>
        private void EnableDisableReport(TreeListNode selctedNode)
        {
            try
            {
                string finalErrorMessage = "";
                string tagValue = "";

                RCB_INFO lrcb = selctedNode.Tag as RCB_INFO;
                LogicalDevice lDevice = null;

                if (selctedNode.Tag is RCB_INFO)
                {
                    // A single control block is enabled or disabled on the server through the
                    // overloads below, which also set rcbInfo.Enable.
                    if (selctedNode.GetColumnValue(7).Equals("1"))
                    {
                        EnableReport(lrcb, true);
                    }
                    else
                    {
                        DisableReport(lrcb, false);
                    }
                    // Two levels up from a control block is its logical device, with the group
                    // node in between.
                    lDevice = selctedNode.ParentNode.ParentNode.Tag as LogicalDevice;


                    // Unticking one control block clears the group, logical device and IED
                    // columns. It also sets AllReportEnabled to false, plus the flag of whichever
                    // group the block sits in.
                    if (selctedNode.GetColumnValue(7).Equals("0"))
                    {
                        lDevice.AllReportEnabled = false;
                        selctedNode.ParentNode.SetColumnValue(7, "0");
                        selctedNode.ParentNode.ParentNode.SetColumnValue(7, "0");
                        selctedNode.ParentNode.ParentNode.ParentNode.SetColumnValue(7, "0");
                        // "BRCBNode" is tested first. Any other string Tag is taken as the URCB
                        // group.
                        if (selctedNode.ParentNode.Tag is string)
                        {
                            if ((selctedNode.ParentNode.Tag as string).Contains("BRCBNode"))
                            {
                                lDevice.IsAllBRCBEnabled = false;
                            }
                            else
                                lDevice.IsAllURCBEnabled = false;
                        }
                    }
                }
                else if (selctedNode.Tag is string)
                {
                    tagValue = selctedNode.Tag as string;
                    // A group node ticks or unticks all its child control blocks through the
                    // overload that takes a bool.
                    if (tagValue.Contains("RCBNode"))
                    {
                        EnableDisableReport(selctedNode, selctedNode.GetColumnValue(7).Equals("1") ? true : false);
                        lDevice = selctedNode.ParentNode.Tag as LogicalDevice;
                    }
                    // For a group, ParentNode is the logical device and ParentNode.ParentNode is
                    // the IED. Both lose their tick when the group is unticked.
                    if (selctedNode.GetColumnValue(7).Equals("0"))
                    {
                        lDevice = selctedNode.ParentNode.Tag as LogicalDevice;
                        lDevice.AllReportEnabled = false;
                        if (tagValue.Contains("URCBNode"))
                        {
                            lDevice.IsAllURCBEnabled = false;
                        }
                        else if (tagValue.Contains("BRCBNode"))
                        {
                            lDevice.IsAllBRCBEnabled = false;
                        }
                        selctedNode.ParentNode.SetColumnValue(7, "0");
                        selctedNode.ParentNode.ParentNode.SetColumnValue(7, "0");
                    }
                    else
                    {
                        // Ticking one group sets AllReportEnabled to true without looking at the
                        // other group. The parents' column 7 is left as it is.
                        lDevice = selctedNode.ParentNode.Tag as LogicalDevice;
                        lDevice.AllReportEnabled = true;
                        if (tagValue.Contains("URCBNode"))
                        {
                            lDevice.IsAllURCBEnabled = true;
                        }
                        else if (tagValue.Contains("BRCBNode"))
                        {
                            lDevice.IsAllBRCBEnabled = true;
                        }
                    }
                }
                else if (selctedNode.Tag is LogicalDevice)
                {
                    // A logical device copies its own column 7 value to each group node, then
                    // enables or disables every control block under each group.
                    lDevice = selctedNode.Tag as LogicalDevice;
                    foreach (TreeListNode groupNode in selctedNode.ChildNode)
                    {
                        tagValue = groupNode.Tag as string;
                        groupNode.SetColumnValue(7, selctedNode.GetColumnValue(7));
                        if (tagValue.Contains("RCBNode"))
                        {
                            EnableDisableReport(groupNode, selctedNode.GetColumnValue(7).Equals("1") ? true : false);
                        }
                    }
                    // Only the IED column is cleared on untick. A tick leaves the IED's column 7
                    // unchanged.
                    if (selctedNode.GetColumnValue(7).Equals("0"))
                    {
                        selctedNode.ParentNode.SetColumnValue(7, "0");
                        lDevice.AllReportEnabled = false;
                        lDevice.IsAllBRCBEnabled = false;
                        lDevice.IsAllURCBEnabled = false;
                    }
                    else
                    {
                        lDevice.AllReportEnabled = true;
                        lDevice.IsAllBRCBEnabled = true;
                        lDevice.IsAllURCBEnabled = true;
                    }
                }
                else if (selctedNode.Tag is IED)
                {
                    // An IED pushes its column 7 value down through every logical device and group
                    // to each control block. Each device's three flags are set to match the IED's
                    // value.
                    foreach (TreeListNode ldNode in selctedNode.ChildNode)
                    {
                        lDevice = ldNode.Tag as LogicalDevice;
                        ldNode.SetColumnValue(7, selctedNode.GetColumnValue(7));
                        foreach (TreeListNode groupNode in ldNode.ChildNode)
                        {
                            tagValue = groupNode.Tag as string;
                            groupNode.SetColumnValue(7, selctedNode.GetColumnValue(7));
                            if (tagValue.Contains("RCBNode"))
                            {
                                EnableDisableReport(groupNode, selctedNode.GetColumnValue(7).Equals("1") ? true : false);
                            }
                        }
                        if (selctedNode.GetColumnValue(7).Equals("0"))
                        {
                            lDevice.AllReportEnabled = false;
                            lDevice.IsAllBRCBEnabled = false;
                            lDevice.IsAllURCBEnabled = false;
                        }
                        else
                        {
                            lDevice.AllReportEnabled = true;
                            lDevice.IsAllBRCBEnabled = true;
                            lDevice.IsAllURCBEnabled = true;
                        }
                    }
                    if (finalErrorMessage.Length > 0)
                    {
                        finalErrorMessage = finalErrorMessage + "\n " + frmParent.sMapErrMsg1;
                        MessageBox.Show(finalErrorMessage, "Confirm", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
        }

        /// <summary>
        /// Sets column 7 of every child of a group node to the bool value, and calls EnableReport
        /// or DisableReport for each child whose Tag is an RCB_INFO. It returns the status of the
        /// last such child only. It returns false when there are no children or none of them is a
        /// control block.
        /// </summary>
        private bool EnableDisableReport(TreeListNode ParentRCBNode, bool value)
        {
            bool bStatus = false;
            try
            {
                RCB_INFO Lrcb = null;
                if (ParentRCBNode.ChildNode.Count > 0)
                {
                    foreach (TreeListNode rcbNode in ParentRCBNode.ChildNode)
                    {
                        rcbNode.SetColumnValue(7, value);
                        Lrcb = rcbNode.Tag as RCB_INFO;
                        if (Lrcb != null)
                        {
                            if (value != false)
                            {
                                bStatus = EnableReport(Lrcb, value);
                            }
                            else if (!value)
                            {

                                bStatus = DisableReport(Lrcb, value);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
            return bStatus;
        }

        /// <summary>
        /// Sends an enable with the given IED's ServerIndex. The logical device key is IEDName
        /// followed directly by LDName. The report name is the part of RcbRef after the first '/';
        /// for example "X/LLN0$BR$rcb01" gives "LLN0$BR$rcb01". Enable is set before the call,
        /// whatever the result. Unlike the private overload, it does not copy the modified options
        /// into TrigOpts and OptFlds.
        /// </summary>
        public bool EnableReport(IED ied, RCB_INFO rcbInfo, bool value)
        {
            bool status = false;
            try
            {
                string sRptRef = String.Empty;

                rcbInfo.Enable = value;
                // If RcbRef has no '/', index 1 throws. The catch leaves sRptRef empty, and the
                // call still goes out.
                try { sRptRef = rcbInfo.RcbRef.Split('/')[1]; }
                catch { }
                status = m_GlobalVars.m_RunTimeHelperInstnce.EnableReport(ied.ServerIndex, rcbInfo.Datset.IEDName + rcbInfo.Datset.LDName,
                    sRptRef, rcbInfo.ModifiedTrigOpts, rcbInfo.ModifiedOptFlds, rcbInfo.IngPd);

            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
            return status;
        }
        /// <summary>
        /// Finds the server in _61850ClientIEDColl by IED name and ServerIndex, taking the first
        /// match, then enables the block with its pending trigger options, optional fields and
        /// integrity period. If no IED matches, ied stays null, the call throws, the exception is
        /// logged and false is returned. Enable has already been set by then.
        /// </summary>
        private bool EnableReport(RCB_INFO rcbInfo, bool value)
        {
            bool status = false;
            try
            {
                rcbInfo.Enable = value;
                //Enabling the rcb
                IED ied = null;
                foreach (IED Ied in m_GlobalVars._61850ClientIEDColl)
                {
                    if (rcbInfo.Datset.IEDName.Equals(Ied.Name))
                    {
                        if (Ied.ServerIndex.Equals(rcbInfo.ServerIndex))
                        {
                            ied = Ied;
                            break;
                        }
                    }
                }
                string sRptRef = string.Empty;
                try { sRptRef = rcbInfo.RcbRef.Split('/')[1]; }
                catch { }
                status = m_GlobalVars.m_RunTimeHelperInstnce.EnableReport(ied.ServerIndex, rcbInfo.Datset.IEDName + rcbInfo.Datset.LDName,
                    sRptRef, rcbInfo.ModifiedTrigOpts, rcbInfo.ModifiedOptFlds, rcbInfo.IngPd);
                // The pending options become the committed ones only when the server accepted
                // them. On failure, ModifiedTrigOpts and ModifiedOptFlds stay pending.
                if (status)
                {
                    rcbInfo.TrigOpts = rcbInfo.ModifiedTrigOpts;
                    rcbInfo.OptFlds = rcbInfo.ModifiedOptFlds;
                }

            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
            return status;
        }

        /// <summary>
        /// Uses the same IED lookup and report-name rule as EnableReport. It sends only the server
        /// index, the logical device key and the report name. Enable is set to value before the
        /// call, whatever the result.
        /// </summary>
        private bool DisableReport(RCB_INFO rcbInfo, bool value)
        {
            bool status = false;
            try
            {
                rcbInfo.Enable = value;
                IED ied = null;
                foreach (IED Ied in m_GlobalVars._61850ClientIEDColl)
                {
                    if (rcbInfo.Datset.IEDName.Equals(Ied.Name))
                    {
                        if (Ied.ServerIndex.Equals(rcbInfo.ServerIndex))
                        {
                            ied = Ied;
                            break;
                        }
                    }
                }
                string sRptRef = string.Empty;
                try { sRptRef = rcbInfo.RcbRef.Split('/')[1]; }
                catch { }
                status = m_GlobalVars.m_RunTimeHelperInstnce.DisableReport(ied.ServerIndex, rcbInfo.Datset.IEDName + rcbInfo.Datset.LDName, sRptRef);
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
            }
            return status;
        }

        /// <summary>
        /// Rewrites the ControlBlocks of the device's Domain in the file named
        /// ServerName-ServerIndex-Ref.xml under AppDataPath\IEC61850, for example "Bay1-2-Ref.xml".
        /// It returns "" on success, and also when the folder is missing, the user declines to stop
        /// runtime updates, lDevice is null, or an exception is caught. A message is returned only
        /// for a missing file or Domain, and only in one of the four language codes.
        /// </summary>
        public string WriteToFile(LogicalDevice lDevice)
        {
            try
            {
                XmlDocument xmlConfigFile = new XmlDocument();
                // With a null resolver, Load does not fetch any external DTDs or entities
                // referenced by the file.
                xmlConfigFile.XmlResolver = null;
                string Strpath = GStaticVars.AppDataPath + "\\IEC61850";
                DirectoryInfo objDir = new DirectoryInfo(Strpath);
                if (!objDir.Exists)
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("Configure Report Saving", "Data configuration files does not exist..", AppLog.LogTypes.Error);
                    return "";
                }

                FileInfo[] DataFiles = objDir.GetFiles("*.xml");
                XmlNode server = null;
                XmlNode dom = null;
                XmlNode rcbs = null;
                XmlElement brcb = null;
                XmlElement urcb = null;
                XmlElement gocb = null;
                XmlNode leaves = null;
                XmlNode datsets = null;
                StringBuilder xmlString = new StringBuilder();
                StreamWriter sw = null;

                XmlAttribute a1 = null, a2 = null;
                string sQuery = "";
                bool bRCBExists = false, bDevFileFound = false;

                // While runtime updates are running, the user must agree to stop them before the
                // file is touched. This prompt comes before the null check of lDevice.
                if (m_GlobalVars.m_ParentForm.m_IsRuntimeRunning)
                {
                    if (MessageBox.Show(sRuntimeRunMsg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Saying Yes toggles runtime updates through the parent form, then waits
                        // 500 ms before any file is read.
                        m_GlobalVars.m_ParentForm.StartStopRunTimeValueUpdation();

                        System.Threading.Thread.Sleep(500);

                        
                    }
                    else
                        return "";
                }
                //for generic window
                if (lDevice == null) return "";


                foreach (FileInfo Dfile in DataFiles)
                {
                    // Only the file whose name matches exactly is handled. All other .xml files in
                    // the folder are skipped.
                    if (Dfile.Name.Equals(lDevice.ServerName + "-" + lDevice.ServerIndex + "-Ref.xml"))
                    {
                        bDevFileFound = true;
                        xmlConfigFile.Load(Dfile.FullName);
                        server = null;
                        dom = null;
                        rcbs = null;
                        brcb = null;
                        urcb = null;
                        leaves = null;
                        datsets = null;
                        xmlString = new StringBuilder();

                        // local-name() matches the elements whatever namespace the file uses. The
                        // Domain is picked by its Name attribute being equal to DomainName.
                        sQuery = "/*[local-name()='Server']/*[local-name()='Domain'][@Name='" + lDevice.DomainName + "']";
                        server = xmlConfigFile.SelectSingleNode("/*[local-name()='Server']");
                        // With no Server root, the loop ends with bDevFileFound true and
                        // bRCBExists false. That leads to the "logical device not found" message.
                        if (server == null) break;
                        // This lookup only checks that the Domain exists. The loop below finds it
                        // again among Server's children by its Name attribute.
                        dom = server.SelectSingleNode(sQuery);
                        if (dom != null)
                        {
                            for (int i = 0; i < server.ChildNodes.Count; i++)
                            {
                                dom = server.ChildNodes[i];
                                if (dom == null) continue;
                                if (dom.Attributes["Name"].Value != lDevice.DomainName) continue;

                                // sQuery starts with '/', so these lookups run from the document
                                // root and return the children of the first Domain with that Name.
                                datsets = dom.SelectSingleNode(sQuery + "/*[local-name()='Datasets']");
                                leaves = dom.SelectSingleNode(sQuery + "/*[local-name()='LeafNames']");
                                rcbs = dom.SelectSingleNode(sQuery + "/*[local-name()='ControlBlocks']");

                                if (rcbs != null)
                                {
                                    bRCBExists = true;
                                    string sDom = dom.Attributes["Name"].Value;
                                    string sDomIndex = dom.Attributes["Index"].Value;
                                    // RemoveAll drops the attributes as well as the children. So
                                    // Name and Index are read first and put back, and any other
                                    // Domain attribute is lost.
                                    dom.RemoveAll();
                                    a1 = xmlConfigFile.CreateAttribute("Name"); a1.Value = sDom;
                                    a2 = xmlConfigFile.CreateAttribute("Index"); a2.Value = sDomIndex;
                                    dom.Attributes.Append(a1);
                                    dom.Attributes.Append(a2);

                                    // The block counts come from the device's lists, and SVCBCount
                                    // is always written as "0".
                                    rcbs = xmlConfigFile.CreateElement("ControlBlocks");
                                    ((XmlElement)rcbs).SetAttribute("BRCBCount", lDevice.BRCBs.Count.ToString());
                                    ((XmlElement)rcbs).SetAttribute("URCBCount", lDevice.URCBs.Count.ToString());
                                    ((XmlElement)rcbs).SetAttribute("GOCBCount", lDevice.GOCBs.Count.ToString());
                                    ((XmlElement)rcbs).SetAttribute("SVCBCount", "0");

                                    for (int j = 0; j < lDevice.BRCBs.Count; j++)
                                    {
                                        // The pending options are committed into the in-memory
                                        // BRCB objects before writing. This stays in effect even
                                        // if the save fails later.
                                        lDevice.BRCBs[j].OptFlds = lDevice.BRCBs[j].ModifiedOptFlds;
                                        lDevice.BRCBs[j].TrigOpts = lDevice.BRCBs[j].ModifiedTrigOpts;

                                        brcb = xmlConfigFile.CreateElement("BRCB");
                                        brcb.SetAttribute("RCBRef", lDevice.BRCBs[j].RcbRefFromDll);
                                        brcb.SetAttribute("DatSet", lDevice.BRCBs[j].DataSetRef);
                                        brcb.SetAttribute("RptID", lDevice.BRCBs[j].RptID);
                                        brcb.SetAttribute("OptFlds", lDevice.BRCBs[j].OptFlds);
                                        brcb.SetAttribute("TrgOp", lDevice.BRCBs[j].TrigOpts);
                                        brcb.SetAttribute("BufTm", lDevice.BRCBs[j].BuffTm.ToString());
                                        brcb.SetAttribute("IntgPd", lDevice.BRCBs[j].IngPd.ToString());
                                        // RptEna is written as "TRUE" or "FALSE", from
                                        // bool.ToString in upper case.
                                        brcb.SetAttribute("RptEna", lDevice.BRCBs[j].Enable.ToString().ToUpper());

                                        rcbs.AppendChild(brcb);
                                    }
                                    for (int j = 0; j < lDevice.URCBs.Count; j++)
                                    {
                                        // URCBs get the same commit-then-write treatment as the
                                        // BRCBs above.
                                        lDevice.URCBs[j].OptFlds = lDevice.URCBs[j].ModifiedOptFlds;
                                        lDevice.URCBs[j].TrigOpts = lDevice.URCBs[j].ModifiedTrigOpts;

                                        urcb = xmlConfigFile.CreateElement("URCB");
                                        urcb.SetAttribute("RCBRef", lDevice.URCBs[j].RcbRefFromDll);
                                        urcb.SetAttribute("DatSet", lDevice.URCBs[j].DataSetRef);
                                        urcb.SetAttribute("RptID", lDevice.URCBs[j].RptID);
                                        urcb.SetAttribute("OptFlds", lDevice.URCBs[j].OptFlds);
                                        urcb.SetAttribute("TrgOp", lDevice.URCBs[j].TrigOpts);
                                        urcb.SetAttribute("BufTm", lDevice.URCBs[j].BuffTm.ToString());
                                        urcb.SetAttribute("IntgPd", lDevice.URCBs[j].IngPd.ToString());
                                        urcb.SetAttribute("RptEna", lDevice.URCBs[j].Enable.ToString().ToUpper());

                                        rcbs.AppendChild(urcb);
                                    }
                                    for (int j = 0; j < lDevice.GOCBs.Count; j++)
                                    {
                                        // GOCBs are written from their current fields, with no
                                        // pending values to commit.
                                        gocb = xmlConfigFile.CreateElement("GOCB");
                                        gocb.SetAttribute("GOCBRef", lDevice.GOCBs[j].GOCBRef);
                                        gocb.SetAttribute("DatSet", lDevice.GOCBs[j].DataSet);
                                        gocb.SetAttribute("ConfRef", lDevice.GOCBs[j].ConfigRev);
                                        gocb.SetAttribute("GoID", lDevice.GOCBs[j].GOID);                                      
                                        gocb.SetAttribute("MAC",lDevice.GOCBs[j].MACAddress);
                                        gocb.SetAttribute("PRIORITY", lDevice.GOCBs[j].VLANPriority);
                                        gocb.SetAttribute("VLAN_ID", lDevice.GOCBs[j].VLANID);
                                        gocb.SetAttribute("APPID", lDevice.GOCBs[j].AppID);
                                        rcbs.AppendChild(gocb);
                                    }                                    

                                    // This runs only when the device has no BRCB, URCB or GOCB.
                                    if (rcbs.ChildNodes.Count == 0)
                                        rcbs.InnerText = "";

                                    // The saved LeafNames and Datasets nodes are put back first,
                                    // and the new ControlBlocks element is placed after them.
                                    dom.AppendChild(leaves);
                                    dom.AppendChild(datsets);
                                    dom.AppendChild(rcbs);

                                    // The text is compacted and given one tag per line. " >"
                                    // becomes ">", " />" becomes "/>", and "<a><b/>" becomes
                                    // "<a>\n<b/>".
                                    string xmlOuterString = xmlConfigFile.InnerXml;
                                    xmlOuterString = xmlOuterString.Replace(" >", ">");
                                    xmlOuterString = xmlOuterString.Replace(" />", "/>");
                                    xmlOuterString = xmlOuterString.Replace(">" + "<", ">" + "\n" + "<");
                                    xmlString.Append(xmlOuterString);

                                    xmlString.Append("\n");
                                    // The old file is deleted and then written again under the
                                    // same name with the rebuilt text and a trailing newline.
                                    Dfile.Delete();

                                    sw = new StreamWriter(Dfile.FullName);
                                    sw.Write(xmlString);
                                    sw.Flush();
                                    sw.Close();
                                    // It returns after the first Domain written, so no later
                                    // Server child or file is looked at.
                                    return "";
                                }
                                else
                                    continue;
                            }
                        }
                    }
                    else
                        continue;
                }

                if (!bDevFileFound)
                {
                    // The error is always logged. The message is returned only for "EN", "SP",
                    // "PG" or "FR"; any other language falls through to the empty string at the
                    // end.
                    m_GlobalVars._ApplicationLog.AddNewLog("Configure Report Saving", "Data file not found for IED-" + lDevice.ServerName + ".", AppLog.LogTypes.Error);

                    if (GStaticVars.sSelectedLanguageVal.Equals("EN"))
                        return "Data configuration file not found for IED : " + lDevice.ServerName+".";
                    else if (GStaticVars.sSelectedLanguageVal.Equals("SP"))
                        return "Archivo de datos de configuración no encontrado IED: " + lDevice.ServerName+".";
                    else if (GStaticVars.sSelectedLanguageVal.Equals("PG"))
                        return "Dados de arquivo de configuração não foi encontrado para IED: " + lDevice.ServerName + ".";
                    else if (GStaticVars.sSelectedLanguageVal.Equals("FR"))
                        return "Fichier de configuration de données non trouvée pour IED: " + lDevice.ServerName + " .";


                }
                else if (!bRCBExists)
                {
                    // A file was found, but no Domain with this name had a ControlBlocks node. It
                    // is logged, and a message is returned under the same language rule as above.
                    m_GlobalVars._ApplicationLog.AddNewLog("Configure Report Saving", "Logical device " + lDevice.DomainName + " not found in data configuration file for IED-" + lDevice.ServerName + ".", AppLog.LogTypes.Error);

                    if (GStaticVars.sSelectedLanguageVal.Equals("EN"))
                    return "Logical device " + lDevice.DomainName + " not found in data configuration file for IED-" + lDevice.ServerName + ".";

                    else if (GStaticVars.sSelectedLanguageVal.Equals("SP"))
                    return "Logical device " + lDevice.DomainName + " No se ha encontrado en el archivo de datos de configuración para IED-" + lDevice.ServerName + ".";
                    else if (GStaticVars.sSelectedLanguageVal.Equals("PG"))

                        return "Logical device " + lDevice.DomainName + " não foi encontrado no arquivo de dados de configuração para IED-" + lDevice.ServerName + ".";

                    else if (GStaticVars.sSelectedLanguageVal.Equals("FR"))
                        return "Logical device " + lDevice.DomainName + " ne trouve pas dans la configuration de fichier de données pour IED-" + lDevice.ServerName + ".";

                }
                return "";
            }
            catch (Exception ex)
            {
                // An exception also returns "", so an empty result does not by itself mean the
                // file was written.
                m_GlobalVars._ApplicationLog.AddNewLog("Configure report", ex);
                return "";
            }
        }

        /// <summary>
        /// Saves a label typed into the data tree. The new text goes to the DA's own SclLeaf, and
        /// also to the first leaf with the same LeafName that is read back from the IED files.
        /// </summary>
        private void tlstvDataItems_TextBoxEndEdit(object sender, EndEditEvent e)
        {
            try
            {
                // Column edits on nodes without a tag or on plain rows are ignored.
                if (e.Node == null) return;
                if (e.Node.Tag == null) return;
                // Only an edit in column 2 on a node whose tag is a DA is saved.
                if (e.ColIndex != 2 || !(e.Node.Tag is DA)) return;

                (e.Node.Tag as DA).SclLeaf.Label = e.NewValue;

                // The IEDs are searched in turn, and the loop stops at the first one that holds a
                // leaf with the same name.
                IED[] lSelectedIEDs = m_GlobalVars._61850ClientIEDColl.GetAllIEDs();
                foreach (IED ied in lSelectedIEDs)
                {
                    List<LEAF> Leaves = new List<LEAF>();
                    foreach (LogicalDevice ld in ied.GetLDs())
                    {
                        // The leaves of every logical device of this IED are read before the match
                        // test, so each IED costs one read per device.
                        Leaves.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, ld.LDName, ied.IPAddress));
                    }
                    // A file leaf is a candidate when its _fullLeafPath appears inside the edited
                    // DA's path. The LeafName test below narrows this to the same entry.
                    var selectedDA = from Lf in Leaves.Cast<LEAF>()
                                     where (e.Node.Tag as DA).SclLeaf._fullLeafPath.Contains(Lf._fullLeafPath)
                                     select Lf;
                    if (selectedDA.Any(Lf => Lf.LeafName == (e.Node.Tag as DA).SclLeaf.LeafName))
                    {
                        foreach (LEAF leaf in selectedDA)
                        {
                            if (leaf.LeafName == (e.Node.Tag as DA).SclLeaf.LeafName)
                            {
                                // Only the first leaf with a matching name gets the new label.
                                leaf.Label = e.NewValue;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the label already set on SclLeaf stays changed.
                m_GlobalVars._ApplicationLog.AddNewLog("Report config window-tlstvDataItems_TextBoxEndEdit", ex);
            }
        }
    }
}
