/*
 * Backs the IED details window: it rebuilds the IED tree from an XML file, saves and restores the
 * report-block dictionary in binary form, and drives the leaf grid and the watch grid. Server
 * values come in through m_GlobalVars.m_RunTimeHelperInstnce. They are normalized (coded enums,
 * booleans, 13-character bit strings) and shown as a raw value in column 3, with their enum text
 * in column 2 taken from m_GlobalVars.enumCollection. Edits go the other way: a choice in column 2
 * sets column 3, which the write button sends to the server. Background workers fill configuration
 * and report blocks and refresh the watch grid, passing grid writes back to the UI thread with
 * Invoke; many handlers swallow exceptions, so a failure leaves the grid or tree as far as it got.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;

#region Obsaro Packages

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Obsaro;
using System.Collections;
using System.Text.RegularExpressions;
#endregion

namespace Obsaro
{
    public partial class frmIEDDetails : Form
    {
        #region - Declarations -

        #region - Methods -
        /// <summary>
        /// Hands the report XML file straight to the report configuration form; this form keeps no
        /// state of its own for it.
        /// </summary>
        public void fillRptXML(string fileName)
        {
            _frmConfRpt.fillRptXML(fileName);
        }

        /// <summary>
        /// Order matters here: the tree is rebuilt first, then report blocks are filled for every
        /// IED in the client collection, then image indices are set, and only then is configuration
        /// filling started on bgConfig. Any exception, including a bad image index from the XML,
        /// ends the sequence silently at that step.
        /// </summary>
        public void loadTreeView(string filename, string fldrPath)
        {
            try
            {
                DeserializeTreeView(trvIEDDetails, filename);
                foreach (IED ied in m_GlobalVars._61850ClientIEDColl.GetAllIEDs())
                {
                    FillReportBlocks(ied);
                }
                fillImageIndex();
                // RunWorkerAsync throws if the worker is still running, so a second load during a
                // running fill skips the refill instead of failing.
                if (!bgConfig.IsBusy)
                {
                    bgConfig.RunWorkerAsync();
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Streams the XML once, front to back, and keeps parentNode as the current nesting point:
        /// a non-empty element named XmlNodeTag becomes the parent of what follows, and its end tag
        /// moves back up one level. Elements with other names are skipped, but their text still
        /// lands under the current parent.
        /// </summary>
        public void DeserializeTreeView(TreeView treeView, string fileName)
        {
            XmlTextReader oXmlReader = null;
            try
            {
                // BeginUpdate stops the TreeView from repainting on every added node; the finally
                // block always pairs it with EndUpdate, even when parsing throws.
                treeView.BeginUpdate();
                treeView.Nodes.Clear();

                //Read the xml file.
                oXmlReader = new XmlTextReader(fileName);
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file refers to.
                oXmlReader.XmlResolver = null;
                TreeNode parentNode = null;
                //Begin reading file.
                while (oXmlReader.Read())
                {
                    if (oXmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (oXmlReader.Name == XmlNodeTag)
                        {
                            TreeNode oTreeNode = new TreeNode();
                            // IsEmptyElement has to be read before the attribute loop, because
                            // MoveToAttribute moves the reader off the element node.
                            bool isEmptyElement = oXmlReader.IsEmptyElement;
                            int attributeCount = oXmlReader.AttributeCount;
                            //To store all the LEAF values for a LEAF node
                            if (attributeCount > 0)
                            {
                                LEAFTag leafTag = new LEAFTag();
                                for (int i = 0; i < attributeCount; i++)
                                {
                                    oXmlReader.MoveToAttribute(i);
                                    SetAttributeValue(oTreeNode, oXmlReader.Name, oXmlReader.Value, ref leafTag);
                                }
                                oTreeNode.Tag = leafTag;
                            }
                            if (parentNode != null)
                            {
                                parentNode.Nodes.Add(oTreeNode);
                            }
                            else
                            {
                                treeView.Nodes.Add(oTreeNode);
                            }
                            // An empty element such as <node ... /> raises no EndElement, so it
                            // must not become the parent, or the next end tag would climb one
                            // level too few.
                            if (!isEmptyElement)
                            {
                                parentNode = oTreeNode;
                            }
                        }
                    }
                    else if (oXmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        if (oXmlReader.Name == XmlNodeTag)
                        {
                            // Each matching end tag climbs one level; at a root node Parent is
                            // null, so the next element is added at the top of the tree.
                            parentNode = parentNode.Parent;
                        }
                    }
                    else if (oXmlReader.NodeType == XmlNodeType.XmlDeclaration)
                    {
                        //Ignore Xml Declaration                    
                    }
                    else if (oXmlReader.NodeType == XmlNodeType.None)
                    {
                        // The return still runs the finally block, so the tree update is closed
                        // and the reader is closed.
                        return;
                    }
                    else if (oXmlReader.NodeType == XmlNodeType.Text)
                    {
                        // Text content becomes a plain child node whose label is the text,
                        // attached under the element currently open.
                        parentNode.Nodes.Add(oXmlReader.Value);
                    }
                }
            }
            finally
            {
                treeView.EndUpdate();
                oXmlReader.Close();
            }
        }

        /// <summary>
        /// Maps one attribute name to the node or its LEAFTag; names that match no case are
        /// ignored. leafTag is passed by ref so that each assignment reaches the caller's variable
        /// before the caller stores it in Tag. int.Parse throws on a non-numeric image index, and
        /// that exception leaves DeserializeTreeView.
        /// </summary>
        private void SetAttributeValue(TreeNode node, string propertyName, string value, ref LEAFTag leafTag)
        {
            switch (propertyName)
            {
                case XmlNodeTextAtt:
                    node.Text = value;
                    break;
                case XmlNodeImageIndexAtt:
                    node.ImageIndex = int.Parse(value);
                    break;
                // To store all the LEAF values for a LEAF node
                case XmlNodeTypeVal:
                    leafTag.typeVal = value;
                    break;
                case XmlNodeLeafVal:
                    leafTag.leafVal = value;
                    break;

                case XmlNodeNameVal:
                    leafTag.nameVal = value;
                    break;

                case XmlNodeTagVal:
                    leafTag.tagVal = value;
                    break;
            }
        }

        /// <summary>
        /// Runs on the bgConfig worker thread, started at the end of loadTreeView.
        /// </summary>
        private void fillConfig()
        {
            _frmConfRpt.fillConfiguration();
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so the whole report-block dictionary
        /// replaces what was there. Any I/O or serialization error is swallowed, and the file may
        /// then be left partly written.
        /// </summary>
        public void saveRptConfig(string filename)
        {
            try
            {
                using (Stream stream = File.Open(filename, FileMode.Create))
                {
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    bFormatter.Serialize(stream, m_GlobalVars._ReportBlockCollection);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The binder checks every type named in the stream before it is created. A refused type
        /// makes Deserialize throw, and the catch then leaves m_GlobalVars._ReportBlockCollection
        /// as it was, because the assignment comes after Deserialize.
        /// </summary>
        public void loadRptConfig(string filename)
        {
            try
            {
                using (Stream stream = File.Open(filename, FileMode.Open))
                {
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    bFormatter.Binder = new ReportConfigBinder();
                    Object obj = bFormatter.Deserialize(stream);
                    m_GlobalVars._ReportBlockCollection = obj as Dictionary<int, ReportBlockItem>;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves each type name recorded in the stream and refuses any type that IsAllowed
        /// rejects, so deserialization can only create types from the list below.
        /// </summary>
        private sealed class ReportConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes GetType return null for an unknown type instead of throwing,
                // so unresolved and refused types both end in the same SerializationException.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Checks a type recursively. Arrays are judged by their element type, delegates are
            /// refused, and a generic type passes only if every type argument passes and its open
            /// definition passes too. Example: Dictionary&lt;int, ReportBlockItem&gt; checks int (a
            /// core primitive) and ReportBlockItem (the application assembly), then
            /// Dictionary&lt;,&gt; from System.Collections.Generic in the core library, so it is
            /// accepted.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (typeof(Delegate).IsAssignableFrom(type))
                {
                    return false;
                }
                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                        {
                            return false;
                        }
                    }
                    type = type.GetGenericTypeDefinition();
                }
                // Any type from the assembly that defines ReportBlockItem is accepted, including
                // types in it that are not serializable.
                if (type.Assembly == typeof(ReportBlockItem).Assembly)
                {
                    return true;
                }
                // For the core library, only primitives, enums, a few common value types, string,
                // the open Nullable<> and the two collection namespaces pass; anything else from
                // mscorlib is refused.
                return type.Assembly == typeof(object).Assembly
                    && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                        || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                        || type == typeof(Nullable<>)
                        || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections");
            }
        }

        /// <summary>
        /// Keeps EnableAutoRefresh and the watch timer in step with the "read from server" check
        /// box; both are set from a single chained assignment.
        /// </summary>
        public void setRefreshTimer()
        {
            if (chkBoxReadFromServer.Checked)
            {
                EnableAutoRefresh = tmrWatchWindowUpdate.Enabled = true;
            }
            else
            {
                EnableAutoRefresh = tmrWatchWindowUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// A header click (RowIndex -1) sorts the watch grid, and a click in column 5 of a data row
        /// removes that watch entry from the grid, from the saved leaves and from the named watch
        /// list.
        /// </summary>
        private void grdWatchWindow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //Sort columns if items in watch window
                if (e.RowIndex == -1)
                {
                    CustomGrid obj = sender as CustomGrid;
                    if (obj == null) return;

                    if (obj.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    {
                        return;
                    }
                    
                    // m_SrtOrd is shared by all columns, so the direction flips on every header
                    // click, even when the user clicks a different column from the last one.
                    if (m_SrtOrd == ListSortDirection.Descending)
                    {
                        m_SrtOrd = ListSortDirection.Ascending;
                    }
                    else
                    {
                        m_SrtOrd = ListSortDirection.Descending;
                    }

                    obj.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = m_SrtOrd == ListSortDirection.Descending
                        ? SortOrder.Descending : SortOrder.Ascending;
                    obj.Sort(obj.Columns[e.ColumnIndex], m_SrtOrd);
                    // After sorting, each tagged row writes its new position back into its LEAF,
                    // so _IEDDetailsWindWatchDispIndex follows the visible order.
                    for (int i = 0; i < obj.Rows.Count; i++)
                    {
                        if (obj.Rows[i].Tag != null)
                            (obj.Rows[i].Tag as LEAF)._IEDDetailsWindWatchDispIndex = i;
                    }
                }
                else if (e.ColumnIndex == 5 && e.RowIndex > -1)
                {
                    LEAF leaf = null;
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        leaf = grdWatchWindow.Rows[e.RowIndex].Tag as LEAF;
                        if (leaf != null)
                        {
                            // Clears the watch flag on the in-grid LEAF first; the matching LEAF
                            // in the saved leaf file is updated below.
                            leaf._IsAddToWatch = false;
                        }

                        m_Ied = null;
                        #region collId
                        // The IED is matched on both name and IP address, so two IEDs with the
                        // same name on different hosts stay apart.
                        foreach (IED ied in m_GlobalVars._61850ClientIEDColl)
                        {
                            if (leaf.IEDName.Equals(ied.Name) && ied.IPAddress.Equals(leaf.SrcIP))
                            {
                                m_Ied = ied;
                                break;
                            }
                        }
                        #endregion
                        if (m_Ied != null)
                        {
                            foreach (LogicalDevice ld in m_Ied)
                            {
                                if (ld.LDName == leaf.LDName)
                                {
                                    List<LEAF> lstLeaves = new List<LEAF>();
                                    // Loads the leaves of this logical device afresh from file and
                                    // finds the one with the same full path. If none matches,
                                    // ElementAt(0) throws, the catch below logs it, and the row is
                                    // still removed.
                                    lstLeaves.AddRange(m_GlobalVars.readLeavesFromFile(m_Ied.Name, m_Ied.ServerIndex, ld.LDName,m_Ied.IPAddress));
                                    IEnumerable<LEAF> results = from LEAF c in lstLeaves where c._fullLeafPath.Equals(leaf._fullLeafPath) select c;
                                    if (results != null)
                                    {
                                        results.ElementAt(0)._IEDDetailsWindWatchDispIndex = results.ElementAt(0)._IEDDetailsWindWatchDispIndex - 1;
                                        results.ElementAt(0)._IsAddToWatch = false;
                                    }
                                    
                                }
                            }
                        }
                        // -1 marks the leaf as no longer shown in the watch window.
                        leaf._IEDDetailsWindWatchDispIndex = -1;
                    }
                    catch (Exception ex)
                    {
                        m_GlobalVars._ApplicationLog.AddNewLog("IED detailsgrdWatchWindow_DeleteButtonPressed-", ex);
                    }
                    this.Cursor = Cursors.Default;
                    // The grid row is removed even when the lookup above failed and was logged.
                    grdWatchWindow.Rows.Remove(grdWatchWindow.Rows[e.RowIndex]);
                    int rowIndex = 0;


                    // Finds the first entry with the same full leaf path in the watch list named
                    // by cmbWatch.Text. If none matches, rowIndex ends equal to the list count,
                    // RemoveAt throws, and the outer catch swallows it.
                    foreach (LEAF watchData in m_GlobalVars.clntWatchCol[cmbWatch.Text])
                    {
                        if (watchData._fullLeafPath == leaf._fullLeafPath)
                        {
                            break;
                        }
                        rowIndex++;
                    }
                    m_GlobalVars.clntWatchCol[cmbWatch.Text].RemoveAt(rowIndex);
                }

            }
            catch 
            {
            }
        }

        /// <summary>
        /// Sends the current row's column 3 text, lower-cased, to the server for that leaf. The
        /// data name is the IED name followed by the LD name, and the server index comes from
        /// GetIEDServerIndex. A row with no LEAF tag sends nothing, and errors are written to the
        /// log.
        /// </summary>
        private void btnWriteSlctedValue2Servr_Click(object sender, EventArgs e)
        {
            try
            {
                LEAF leaf = new LEAF();
                DataGridViewRow dr = grdLeaves.CurrentRow;
                leaf = dr.Tag as LEAF;
                if (leaf == null)
                {
                    return;
                }

                LEAF leafObj = (LEAF)grdLeaves.Rows[(grdLeaves.CurrentRow.Index)].Tag;
                m_GlobalVars.m_RunTimeHelperInstnce.SetData(GetIEDServerIndex(), leafObj.IEDName + leafObj.LDName, leafObj.LeafName, grdLeaves.Rows[grdLeaves.CurrentRow.Index].Cells[3].Value.ToString().ToLower());
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opening an editable column 2 cell shows the command panel; read-only cells leave it as
        /// it is.
        /// </summary>
        private void grdLeaves_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        if (!grdLeaves.Rows[e.RowIndex].Cells[2].ReadOnly)
                        {
                            pnlCommand.Visible = true;
                        }
                    }
                    catch { }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnTrafficAnalysis_Click(object sender, EventArgs e)
        {
            frmTrafficAnalyser frmTrfc = new frmTrafficAnalyser("61850_Client", m_GlobalVars);
            frmTrfc.ShowDialog();
        }

        /// <summary>
        /// The OPC start option is kept as 1 or 0 in the shared settings rather than as a bool.
        /// </summary>
        private void chkOPCServer_CheckedChanged(object sender, EventArgs e)
        {
            if(chkOPCServer.Checked)
            {
                m_GlobalVars._StartWithOPCServer = 1;
            }           
            else
            {
                m_GlobalVars._StartWithOPCServer = 0;
            }
        }

        /// <summary>
        /// Locks the OPC check box while report scanning runs and loads its state from the shared
        /// flag. Setting Checked raises chkOPCServer_CheckedChanged, which writes the same value
        /// back.
        /// </summary>
        public void startstopClient()
        {
            if (m_GlobalVars.IsReportScanning)
            {
                chkOPCServer.Enabled = false;
            }
            else
            {
                chkOPCServer.Enabled = true;
            }
            if (m_GlobalVars._StartWithOPCServer == 1)
            {
                chkOPCServer.Checked = true;
            }
            else
            {
                chkOPCServer.Checked = false;
            }
        }

        /// <summary>
        /// The refresh-rate box is usable only while reading from the server is on; the timer then
        /// follows the same check box through setRefreshTimer.
        /// </summary>
        private void chkBoxReadFromServer_CheckedChanged(object sender, EventArgs e)
        {
            numtxtReshRate.Enabled = false;
            if (chkBoxReadFromServer.Checked)
            {
                numtxtReshRate.Enabled = true; 
            }
           
            setRefreshTimer();
        }

        /// <summary>
        /// m_GlobalVars.breakerCtrler lets only one command window open at a time: it is set when
        /// the window is shown, and while it stays true further clicks do nothing. Nothing happens
        /// when the tree is empty.
        /// </summary>
        private void btnCmdIssue_Click(object sender, EventArgs e)
        {
            try
            {
                if (trvIEDDetails.Nodes.Count == 0) return;
                if (!(m_GlobalVars.breakerCtrler))
                {
                    issueCmd = new frmIssueCmd(trvIEDDetails, m_GlobalVars,this);
                    issueCmd.TopMost = true;
                    m_GlobalVars.breakerCtrler = true;
                    issueCmd.Show();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Having a handler at all stops DataGridView from showing its default error dialog, so bad
        /// cell values are silently dropped.
        /// </summary>
        private void grdLeaves_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Finds the description text for a tree node from the last '.'-separated part of strLeaf,
        /// and tries three keys in order. First comes "LLN0" exactly. Next comes the part with
        /// trailing digits removed, so "XCBR1" gives "XCBR". Last comes the last four characters of
        /// that stripped part, so "Q0XCBR1" gives "Q0XCBR" and then "XCBR". If the stripped part is
        /// shorter than four characters, Substring throws and the catch leaves desc empty.
        /// </summary>
        private string getEnumDesc(string strLeaf,string tagValue)
        {
            string desc=string.Empty;
            
            try
            {
                // The enum table is refilled on every call, before any lookup.
                m_GlobalVars.refillEnumValues();
                const string pattern = @"\d+$";
                Regex rgx = new Regex(pattern);

                EnumHandler enumHndlr =null;
                string[] splttedValues = strLeaf.Split('.');
                int count = splttedValues.Length - 1;

                if (splttedValues[count].Equals("LLN0"))
                {
                    enumHndlr = m_GlobalVars.enumCollection["LLN0"];
                }
                else if (m_GlobalVars.enumCollection.ContainsKey(rgx.Replace(splttedValues[count],"")))
                {
                    enumHndlr = m_GlobalVars.enumCollection[rgx.Replace(splttedValues[count],"")];
                }
                else if (m_GlobalVars.enumCollection.ContainsKey(rgx.Replace(splttedValues[count], "").Substring(rgx.Replace(splttedValues[count], "").Length-4)))
                {
                    enumHndlr = m_GlobalVars.enumCollection[rgx.Replace(splttedValues[count], "").Substring(rgx.Replace(splttedValues[count], "").Length-4)];
                }
                
                if (enumHndlr != null )
                {
                    desc = enumHndlr.desc;
                }
                
            }
            catch { }

            // With no enum match, the node's tag decides the label: an exact IED tag gives "IED",
            // and a tag containing the LD tag gives "LogicalDevice".
            if (string.IsNullOrEmpty(desc))
            {
                if(tagValue == sIEDNodeTag)
                    desc = "IED";
                else if(tagValue.Contains(sLDNodeTag))
                    desc = "LogicalDevice";
            }

        
            return desc;
        }

        /// <summary>
        /// Reverse lookup: turns the display text strValue into its key, the inverse of
        /// getEnumValue. strLeaf is split on '$' and scanned from the last part down to the second,
        /// and the first part found in enumCollection is used. If that handler has no values, the
        /// handler of the part before it is used, but only when its enumSubID names the matched
        /// part. A missing handler there throws, and the catch gives an empty result.
        /// </summary>
        private string getEnumKey(string strLeaf, string strValue,string strType)
        {
            string translatedValue = string.Empty;
            try
            {
                EnumHandler enumHndlr = null;
                string lastKey = string.Empty;
                EnumHandler enumHndlr1 = null;
                string prevKey = string.Empty;
                string[] splttedValues = strLeaf.Split('$');
                for (int i = splttedValues.Length - 1; i != 0; i--)
                {
                    if (m_GlobalVars.enumCollection.ContainsKey(splttedValues[i]))
                    {
                        enumHndlr = m_GlobalVars.enumCollection[splttedValues[i]];
                        lastKey = splttedValues[i];
                        if (i == 0)
                        {
                            break;
                        }
                        // The part before the match is taken only when it is also a key in the
                        // collection.
                        if (m_GlobalVars.enumCollection.ContainsKey(splttedValues[i - 1]))
                        {
                            enumHndlr1 = m_GlobalVars.enumCollection[splttedValues[i - 1]];
                        }
                        prevKey = splttedValues[i - 1];
                        break;
                    }
                }
                // An empty string is returned when no entry's value equals strValue.
                if (enumHndlr != null)
                {
                    if (enumHndlr.enumValue.Count == 0)
                    {
                        if (enumHndlr1.enumSubID == lastKey)
                        {
                            foreach (KeyValuePair<string, string> lt in enumHndlr1.enumValue)
                            {
                                if (lt.Value == strValue)
                                {
                                    translatedValue = lt.Key.ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> lt in enumHndlr.enumValue)
                        {
                            if (lt.Value == strValue)
                            {
                                translatedValue = lt.Key.ToString();
                                break;
                            }
                        }
                    }
                }
                else if (strType == "bool")
                {
                    switch (strValue.ToLower())
                    {
                        case "true":
                            translatedValue = "1";
                            break;
                        case "false":
                            translatedValue = "0";
                            break;
                        default:
                            translatedValue = string.Empty;
                            break;
                    }
                }
            }
            catch { }
            return translatedValue;
        }

        /// <summary>
        /// Forward lookup: turns the key strValue into display text. It picks the handler just as
        /// getEnumKey does, but compares keys instead of values. Example: with an entry "1" mapped
        /// to "on", strValue "1" gives "on", while an unknown key gives an empty string.
        /// </summary>
        private string getEnumValue(string strLeaf, string strValue,string strType)
        {
            string translatedValue = string.Empty;
            try
            {
                EnumHandler enumHndlr = null;
                string lastKey = string.Empty;
                EnumHandler enumHndlr1 = null;
                string prevKey = string.Empty;
                string[] splttedValues = strLeaf.Split('$');
                for (int i = splttedValues.Length - 1; i != 0; i--)
                {
                    if (m_GlobalVars.enumCollection.ContainsKey(splttedValues[i]))
                    {
                        enumHndlr = m_GlobalVars.enumCollection[splttedValues[i]];
                        lastKey = splttedValues[i];
                        if (i == 0)
                        {
                            break;
                        }
                        if (m_GlobalVars.enumCollection.ContainsKey(splttedValues[i - 1]))
                        {
                            enumHndlr1 = m_GlobalVars.enumCollection[splttedValues[i - 1]];
                        }
                        prevKey = splttedValues[i - 1];
                        break;
                    }
                }
                if (enumHndlr != null)
                {
                    if (enumHndlr.enumValue.Count == 0)
                    {
                        if (enumHndlr1.enumSubID == lastKey)
                        {
                            foreach (KeyValuePair<string, string> lt in enumHndlr1.enumValue)
                            {
                                if (lt.Key == strValue)
                                {
                                    translatedValue = lt.Value.ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (KeyValuePair<string, string> lt in enumHndlr.enumValue)
                        {
                            if (lt.Key == strValue)
                            {
                                translatedValue = lt.Value.ToString();
                                break;
                            }
                        }
                    }
                }
                else if (strType.ToUpper() == "BOOL" || strType.ToUpper() == "RT_BOOL" || strType.ToUpper() == "BOOLEAN")
                {
                    switch (strValue.ToLower())
                    {
                        case "1":
                            translatedValue = "TRUE";
                            break;
                        case "0":
                            translatedValue = "FALSE";
                            break;
                        default:
                            translatedValue = string.Empty;
                            break;
                    }
                }
            }
            catch { }
            return translatedValue;
        }

        /// <summary>
        /// When a column 2 value is committed, its text is mapped to the numeric code stored in
        /// column 3. For example, "SBO-with-normal-security " is trimmed and upper-cased, matches
        /// "SBO-WITH-NORMAL-SECURITY", and writes "2". Text matching no case leaves column 3
        /// unchanged.
        /// </summary>
        private void grdLeaves_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)grdLeaves.Rows[e.RowIndex].Cells[2];
                    if (cell.Value != null)
                    {
                        LEAF leafObj = (LEAF)grdLeaves.Rows[e.RowIndex].Tag;

                        try
                        {
                            switch (grdLeaves.Rows[e.RowIndex].Cells[2].Value.ToString().Trim().ToUpper())
                            {
                                case "STATUS-ONLY":
                                case "OPEN":
                                case "FALSE":
                                    grdLeaves.Rows[e.RowIndex].Cells[3].Value = "0";
                                    break;

                                case "DIRECT-WITH-NORMAL-SECURITY":
                                case "ON":
                                case "CLOSE":
                                case "TRUE":
                                    grdLeaves.Rows[e.RowIndex].Cells[3].Value = "1";
                                    break;

                                case "SBO-WITH-NORMAL-SECURITY":
                                case "ON-BLOCKED":
                                    grdLeaves.Rows[e.RowIndex].Cells[3].Value = "2";
                                    break;

                                case "DIRECT-WITH-ENHANCED-SECURITY":
                                case "TEST":
                                    grdLeaves.Rows[e.RowIndex].Cells[3].Value = "3";
                                    break;
                                case "SBO-WITH-ENHANCED-SECURITY":
                                case "TEST-BLOCKED":
                                    grdLeaves.Rows[e.RowIndex].Cells[3].Value = "4";
                                    break;
                                case "OFF":
                                    grdLeaves.Rows[e.RowIndex].Cells[3].Value = "5";
                                    break;
                            }
                        }
                        catch { }
                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    LEAF leafObj = (LEAF)grdLeaves.Rows[e.RowIndex].Tag;
                }
            }
            catch { }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The grid reuses one combo editing control across cells, so the handler is removed before
        /// it is added; otherwise each edit would add one more subscription and the handler would
        /// run several times.
        /// </summary>
        private void grdLeaves_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (grdLeaves.CurrentCell.ColumnIndex == 2) //Desired Column
                {
                    if (e.Control is ComboBox)
                    {
                        // Kept in a field so that LastColumnComboSelectionChanged can set the
                        // combo's index later.
                        comboBox = e.Control as ComboBox;
                        comboBox.BackColor = Color.White;
                        e.CellStyle.BackColor = Color.White;
                        comboBox.SelectedIndexChanged -= new EventHandler(LastColumnComboSelectionChanged);
                        comboBox.SelectedIndexChanged += new EventHandler(LastColumnComboSelectionChanged);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs as the column 2 combo selection changes. It copies the shown combo text into column
        /// 3, then puts getEnumValue of that text, using the row's type from column 4, back into
        /// column 2. For "bool" rows, column 3 is then set to the number 1 or 0 from the TRUE/FALSE
        /// text.
        /// </summary>
        private void LastColumnComboSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                Point currentcell = grdLeaves.CurrentCellAddress;
                DataGridViewComboBoxEditingControl cb = sender as DataGridViewComboBoxEditingControl;

                DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)grdLeaves.Rows[currentcell.Y].Cells[3];
                cell.Value = cb.EditingControlFormattedValue.ToString();
                if (cell.Value != null)
                {
                    LEAF leafObj = (LEAF)grdLeaves.Rows[currentcell.Y].Tag;
                    grdLeaves.Rows[currentcell.Y].Cells[2].Value = getEnumValue(leafObj.LeafName, cell.Value.ToString(), grdLeaves.Rows[currentcell.Y].Cells[4].Value.ToString());
                    if (grdLeaves.Rows[currentcell.Y].Cells[4].Value.ToString().ToLower() == "bool")
                    {
                        if (grdLeaves.Rows[currentcell.Y].Cells[2].Value.ToString().ToLower() == "true")
                        {
                            grdLeaves.Rows[currentcell.Y].Cells[3].Value = 1;
                        }
                        else if (grdLeaves.Rows[currentcell.Y].Cells[2].Value.ToString().ToLower() == "false")
                        {
                            grdLeaves.Rows[currentcell.Y].Cells[3].Value = 0;
                        }
                    }
                    else if (string.IsNullOrEmpty(grdLeaves.Rows[currentcell.Y].Cells[3].Value.ToString()))
                    {
                        try
                        {
                            int intVal = 0;
                            if (comboBox != null && int.TryParse(grdLeaves.Rows[currentcell.Y].Cells[2].Value.ToString(), out intVal))
                            {
                                comboBox.SelectedIndex = Convert.ToInt32(grdLeaves.Rows[currentcell.Y].Cells[2].Value.ToString());
                            }
                        }
                        catch
                        {
                        }
                    }
                }


            }
            catch { }
        }

        /// <summary>
        /// Commits each change at once, so a combo choice raises CellValueChanged without the user
        /// first leaving the cell.
        /// </summary>
        private void grdLeaves_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (grdLeaves.IsCurrentCellDirty)
                {
                    grdLeaves.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch 
            {
            }
        }

        #region - BW Events -
        /// <summary>
        /// Runs expandCollapse on the worker thread.
        /// </summary>
        void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {            
                expandCollapse();
        }

        private void bgConfig_DoWork(object sender, DoWorkEventArgs e)
        {
            fillConfig();
        }

        /// <summary>
        /// The IED to fill comes in as the worker argument, so the caller must pass an IED to
        /// RunWorkerAsync or the cast throws.
        /// </summary>
        private void bgFillRptBlk_DoWork(object sender, DoWorkEventArgs e)
        {
            IED ied;
            ied = (IED)e.Argument;
            FillReportBlocks(ied);
        }
        #endregion

        /// <summary>
        /// Refreshes every tagged watch row from the server, one read per row, normalizes the value
        /// the same way fillGridList does and writes the value and its enum text into columns 3 and
        /// 2. The rows are listed and written on the UI thread; only the reads run on the worker.
        /// </summary>
        void bgWatchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            LEAF leaf = null;
            try
            {
                List<DataGridViewRow> rows = null;
                // WinForms controls may only be touched from the thread that created them, so the
                // row list is copied through Invoke before the loop.
                this.Invoke(new MethodInvoker(() => rows = grdWatchWindow.Rows.Cast<DataGridViewRow>().ToList()));
                foreach (DataGridViewRow dgvRow in rows)
                {
                    if (dgvRow.Tag != null)
                    {
                        leaf = dgvRow.Tag as LEAF;
                        
                        // Each row is read on its own, by the LEAF's own server index. The stored
                        // DefaultValue is overwritten even when the read returns an empty string.
                        string strValue = m_GlobalVars.m_RunTimeHelperInstnce.GetStructData(leaf.ServerIndex, leaf.IEDName + leaf.LDName, leaf.LeafName);
                        string shownValue = strValue;
                        leaf.DefaultValue = strValue;
                        string leafType = leaf.IEC61850_Type;
                        if (!string.IsNullOrEmpty(leaf.DefaultValue))
                        {

                            // Coded enums are shown in the "n(bb)" form: "2", "10" and "2(10)" all
                            // become "2(10)", and any value not listed becomes "0(00)".
                            if (leafType == "CODEDENUM")
                            {
                                switch (shownValue)
                                {
                                    case "0":
                                    case "00":
                                    case "0(00)":
                                        shownValue = "0(00)";
                                        break;
                                    case "1":
                                    case "01":
                                    case "1(01)":
                                        shownValue = "1(01)";
                                        break;
                                    case "2":
                                    case "10":
                                    case "2(10)":
                                        shownValue = "2(10)";
                                        break;
                                    case "3":
                                    case "11":
                                    case "3(11)":
                                        shownValue = "3(11)";
                                        break;
                                    default:
                                        shownValue = "0(00)";
                                        break;
                                }
                            }
                            if (leafType == "BOOL" || leafType == "RT_BOOL" || leafType == "BOOLEAN")
                            {
                                switch (shownValue.ToUpper())
                                {
                                    case "FALSE":
                                    case "0":
                                        shownValue = "0";
                                        break;
                                    case "TRUE":
                                    case "1":
                                        shownValue = "1";
                                        break;
                                }
                            }
                            this.Invoke(new MethodInvoker(() => dgvRow.Cells[3].Value = shownValue));
                        }
                        
                        string valueText = string.Empty;
                        // The enum text is looked up with the normalized value, so a coded enum
                        // entry must be keyed in the "n(bb)" form to be found.
                        EnumHandler enumHndlr = getEnumHandler(leaf.LeafName);
                        if (enumHndlr != null)
                        {
                            foreach (KeyValuePair<string, string> lt in enumHndlr.enumValue)
                            {
                                if (shownValue != null)
                                {
                                    if(lt.Key == shownValue)
                                    {
                                        valueText = lt.Value;
                                        break;
                                    }
                                }
                            }
                        }

                        if (leafType.ToUpper().Equals("BOOL") || leafType.ToUpper().Equals("RT_BOOL") || leafType.ToUpper().Equals("BOOLEAN"))
                        {
                            if (shownValue != null)
                            {
                                if (shownValue == "0")
                                {
                                    valueText = "FALSE";
                                }
                                else if (shownValue == "1")
                                {
                                    valueText = "TRUE";
                                }
                            }
                        }
                        else if (leafType.ToUpper().Equals("RT_BIT_STRING") || leafType.ToUpper().Equals("BIT_STRING"))
                        {
                            // Only bit strings exactly 13 characters long are passed through
                            // EncodeQualityBits; other lengths are shown as read.
                            if (shownValue != null && shownValue.Length == 13)
                            {
                                shownValue = FormattingBits.EncodeQualityBits(shownValue);
                            }
                        }

                        this.Invoke(new MethodInvoker(() =>
                        {
                            // Column 2 keeps its earlier text when no enum or boolean text was
                            // found.
                            if (!string.IsNullOrEmpty(valueText))
                            {
                                dgvRow.Cells[2].Value = valueText;
                            }

                            dgvRow.Cells[3].Value = shownValue;
                        }));
                        // Sleeps briefly between rows so the UI thread can work through the queued
                        // Invoke calls.
                        Thread.Sleep(1);

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes all leaf rows at once for the selected tree node, using one structure read
        /// whose '|'-separated values are taken in row order. If the number of values differs from
        /// the number of rows, nothing is updated. With no rows at all, the write button is hidden.
        /// </summary>
        private void fillGridList()
        {
            try
            {
                if (grdLeaves.Rows.Count > 0)
                {
                    LEAF leafObj = grdLeaves.Rows[0].Tag as LEAF;
                    // Builds the data name from the tree path: it takes the text after the first
                    // ')', removes the LD name, drops the next two characters and turns '\' path
                    // separators into '$'. Any step that fails, such as a path without ')', throws
                    // and is swallowed.
                    string[] subString = selectedTreeNodeFullPath.Split(')');
                    string selctNode = subString[1].Replace(leafObj.LDName, "");
                    selctNode = selctNode.Substring(2, selctNode.Length - 2).Replace("\\", "$");
                    string[] value = m_GlobalVars.m_RunTimeHelperInstnce.GetStructData(leafObj.ServerIndex, leafObj.IEDName + leafObj.LDName, selctNode).Split('|');
                    if (grdLeaves.RowCount != value.Length)
                    {
                        return;
                    }
                    int i = 0;
                    foreach (DataGridViewRow dgvRow in grdLeaves.Rows)
                    {
                        if (dgvRow.Tag != null)
                        {
                            leafObj = dgvRow.Tag as LEAF;

                            // The value is stored as the leaf's DefaultValue before it is
                            // normalized, so DefaultValue keeps the raw server text.
                            string shownValue = leafObj.DefaultValue = value[i]; 
                            string leafType = leafObj.IEC61850_Type;
                            if (!string.IsNullOrEmpty(leafObj.DefaultValue))
                            {

                                if (leafType == "CODEDENUM")
                                {
                                    switch (shownValue)
                                    {
                                        case "0":
                                        case "00":
                                        case "0(00)":
                                            shownValue = "0(00)";
                                            break;
                                        case "1":
                                        case "01":
                                        case "1(01)":
                                            shownValue = "1(01)";
                                            break;
                                        case "2":
                                        case "10":
                                        case "2(10)":
                                            shownValue = "2(10)";
                                            break;
                                        case "3":
                                        case "11":
                                        case "3(11)":
                                            shownValue = "3(11)";
                                            break;
                                        default:
                                            shownValue = "0(00)";
                                            break;
                                    }
                                }
                                if (leafType == "BOOL" || leafType == "RT_BOOL" || leafType == "BOOLEAN")
                                {
                                    switch (shownValue.ToUpper())
                                    {
                                        case "FALSE":
                                        case "0":
                                            shownValue = "0";
                                            break;
                                        case "TRUE":
                                        case "1":
                                            shownValue = "1";
                                            break;
                                    }
                                }
                                // Column 3 gets the normalized value here, and is written again at
                                // the end of the row after any bit-string encoding.
                                dgvRow.Cells[3].Value = shownValue;
                            }

                            string valueText = string.Empty;
                            EnumHandler enumHndlr = getEnumHandler(leafObj.LeafName);
                            if (enumHndlr != null)
                            {
                                foreach (KeyValuePair<string, string> lt in enumHndlr.enumValue)
                                {
                                    if (shownValue != null)
                                    {
                                        if (lt.Key == shownValue)
                                        {
                                            valueText = lt.Value;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (leafType.ToUpper().Equals("BOOL") || leafType.ToUpper().Equals("RT_BOOL") || leafType.ToUpper().Equals("BOOLEAN"))
                            {
                                if (shownValue != null)
                                {
                                    if (shownValue == "0")
                                    {
                                        valueText = "FALSE";
                                    }
                                    else if (shownValue == "1")
                                    {
                                        valueText = "TRUE";
                                    }
                                }
                            }
                            else if (leafType.ToUpper().Equals("RT_BIT_STRING") || leafType.ToUpper().Equals("BIT_STRING"))
                            {
                                if (shownValue != null && shownValue.Length == 13)
                                {
                                    shownValue = FormattingBits.EncodeQualityBits(shownValue);
                                }
                            }

                            if (!string.IsNullOrEmpty(valueText))
                            {
                                dgvRow.Cells[2].Value = valueText;
                            }

                            dgvRow.Cells[3].Value = shownValue;
                            Thread.Sleep(1);
                            // The value index moves only for tagged rows, while the count check
                            // above compares against all rows, so untagged rows shift later values
                            // up.
                            i += 1;
                        }
                    }
                }
                else
                {
                    btnWriteSlctedValue2Servr.Visible = false;
                }
            }
            catch
            {
            }
        }
        #endregion
    }
    #endregion
}
