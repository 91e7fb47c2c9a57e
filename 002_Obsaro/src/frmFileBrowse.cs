/*
 * Handles part of the file-browse window's behaviour: it sorts the file list by a clicked column,
 * moves one shared load panel and its buttons between the browse, recent and FTP tabs, and locks
 * the filter boxes while pattern search is on. It also prepares SCL XML files. Each file is read
 * with external resolution turned off; the code detects the edition and sets the standard check
 * boxes from the root version. Before use, a cleaned copy of the file is written to the temp
 * folder. That pass also stores the file's enum definitions in m_GlobalVar.EnumCollections for
 * other code to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Data.SqlClient;
using System.ServiceProcess;
using Obsaro.Class;


namespace Obsaro
{
    public partial class frmFileBrowse : Form
    {
        private void lstFiles_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                //sorting column       
                ListView listView = sender as ListView;
                // Any order other than Ascending becomes Ascending, so the first click on a fresh
                // list sorts ascending and later clicks alternate, whichever column is clicked.
                if (_listOrder != System.Windows.Forms.SortOrder.Ascending)
                {
                    // Sort the items in the list in ascending order.
                    _listOrder = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    _listOrder = System.Windows.Forms.SortOrder.Descending;
                }
                // Column 1 compares as numbers and columns 0, 2, 3 and 4 as text. A click on any
                // higher column keeps the previous comparer, which re-sorts by that comparer's own
                // column and order.
                if (e.Column == 0 || e.Column == 2 || e.Column == 3)
                {
                    _ListViewItemComparer = new ListViewItemComparer(ListViewItemComparer.ColValueType.AlphaNumeric, _listOrder, e.Column);
                }
                else if (e.Column == 1)
                {
                    _ListViewItemComparer = new ListViewItemComparer(ListViewItemComparer.ColValueType.Numeric, _listOrder, e.Column);
                }
                else if (e.Column == 4)
                {
                    _ListViewItemComparer = new ListViewItemComparer(ListViewItemComparer.ColValueType.AlphaNumeric, _listOrder, e.Column);
                }
                // Assigning the sorter alone is followed by an explicit Sort call so the rows are
                // reordered at once.
                listView.ListViewItemSorter = _ListViewItemComparer;
                listView.Sort();
            }
            catch (Exception ex)
            {
                // A failed sort is only logged; the list keeps its current order.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-lstFiles_ColumnClick", ex);
            }


        }

        private void tabFileBrws_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // panelLoad is a single control that can have one parent only, so it is moved into
                // whichever tab is being shown.
                if (tabFileBrws.SelectedTab == tbBrowseFiles)
                {
                    // The Contains check keeps the panel from being removed and added again when
                    // the browse tab is re-selected.
                    if (!tableLayoutPanel5.Controls.Contains(panelLoad))
                    {
                        tbRescentFile.Controls.Remove(panelLoad);
                        tableLayoutPanel5.Controls.Add(panelLoad);
                    }
                    label1.Visible = true;
                    chkLookInSubFold.Visible = true;
                    // Merge is enabled only when exactly two files are selected and both show
                    // "gsx2" in column 2, compared case-insensitively.
                    if (this.lstFiles.SelectedItems.Count == 2)
                    {
                        if ((from i in this.lstFiles.SelectedItems.Cast<ListViewItem>()
                             where i.SubItems[2].Text.ToLower().Equals("gsx2")
                             select i).Count() == 2)
                        {
                            btnMerge.Enabled = true;
                        }
                    }
                }
                else if (tabFileBrws.SelectedTab == tbRescentFile)
                {
                    // The recent list is cleared and rebuilt each time its tab is shown, so it
                    // reflects the current history.
                    this.lstRecentlyOpenedFiles.Items.Clear();
                    FillRecentlyOpenfiles();
                    chkLookInSubFold.Visible = false;
                    if (!tbRescentFile.Controls.Contains(panelLoad))
                    {
                        tableLayoutPanel5.Controls.Remove(panelLoad);
                        // In the recent tab the panel is docked to the top because it is added
                        // straight to the tab page rather than to the layout table.
                        this.panelLoad.Dock = DockStyle.Top;
                        tbRescentFile.Controls.Add(panelLoad);
                    }
                    label1.Visible = false;
                    btnMerge.Enabled = false;
                }

                if (tabFileBrws.SelectedTab == this.tabPageFTP)
                {
                    this.btnFileBrowseOpenFile.Visible = false;
                    this.btnMerge.Visible = false;
                    // The label's normal text is kept in its Tag so that leaving the FTP tab can
                    // restore it after remoteFile was shown.
                    this.label4.Tag = this.label4.Text;
                    this.label4.Text = remoteFile;
                }
                else
                {
                    this.btnFileBrowseOpenFile.Visible = true;
                    this.btnMerge.Visible = true;
                    // Restores the text saved in Tag when the FTP tab was shown.
                    this.label4.Text = this.label4.Tag.ToString();
                }
            }
            catch (Exception ex)
            {
                // Errors here go to LogUtils, while the column-click handler writes to the
                // application log.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void chbSrchPtrn_CheckedChanged(object sender, EventArgs e)
        {
            // All seven filter boxes are disabled while pattern search is on and enabled again
            // when it is off.
            this.ckbSubMsgs.Enabled = !this.chbSrchPtrn.Checked;
            this.ckbTestConf.Enabled = !this.chbSrchPtrn.Checked;
            this.ckbscd.Enabled = !this.chbSrchPtrn.Checked;
            this.ckbICD.Enabled = !this.chbSrchPtrn.Checked;
            this.ckbCID.Enabled = !this.chbSrchPtrn.Checked;
            this.ckbiid.Enabled = !this.chbSrchPtrn.Checked;
            this.ckbsed.Enabled = !this.chbSrchPtrn.Checked;

            if (!this.chbSrchPtrn.Checked)
            {
                // Turning pattern search off triggers a refresh through the button handler with
                // null arguments.
                this.btnRefresh_Click(null, null);
            }
        }

        private void frmFileBrowse_Activated(object sender, EventArgs e)
        {
            // Repaints the tab strip whenever the window regains focus.
            tabFileBrws.Invalidate();
        }
        //CHECK FOR THE SCHEMA EDITION BY TAG DETAILS

        private string checkForSchemaEdition(string strFilePath)
        {
            // Returns an empty string when no DOType in the first DataTypeTemplates has cdc INS or
            // ENS.
            string edition = "";
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            xmldoc.XmlResolver = null;
            // Load errors such as a missing file or malformed XML are not caught here and reach
            // the caller.
            xmldoc.Load(strFilePath);

            // local-name() matches elements whatever their namespace or prefix.
            XmlNodeList nodelist2007 = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='DOType'][@cdc='INS']");
            if (nodelist2007.Count > 0)
            {
                edition = "Edition1";
            }

            // The ENS test runs after the INS test, so a file with both kinds of DOType returns
            // "Edition2".
            nodelist2007 = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                    /*[local-name()='DOType'][@cdc='ENS']");
            if (nodelist2007.Count > 0)
            {
                edition = "Edition2";
            }
            return edition;
        }

        private string fileCorrection(string lFilePath)
        {
            //temporary file path
            string strTmpFilePath = Path.GetTempPath() + Path.GetFileName(lFilePath);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;

            xmldoc.Load(lFilePath);

            XmlNodeList nodelist;
            nodelist = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='LNodeType']");
            for (int i = 0; i < nodelist.Count; i++)
            {
                // ChildNodes counts every child node, including text and comments, so only types
                // with no content at all are removed.
                if (nodelist[i].ChildNodes.Count == 0)
                {
                    nodelist[i].ParentNode.RemoveChild(nodelist[i]);
                }
            }

            nodelist = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='DOType']");
            for (int i = 0; i < nodelist.Count; i++)
            {
                if (nodelist[i].ChildNodes.Count == 0)
                {
                    nodelist[i].ParentNode.RemoveChild(nodelist[i]);
                }
            }

            nodelist = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='DAType']");
            for (int i = 0; i < nodelist.Count; i++)
            {
                if (nodelist[i].ChildNodes.Count == 0)
                {
                    nodelist[i].ParentNode.RemoveChild(nodelist[i]);
                }
            }

            nodelist = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='EnumType']");
            for (int i = 0; i < nodelist.Count; i++)
            {
                if (nodelist[i].ChildNodes.Count == 0)
                {
                    nodelist[i].ParentNode.RemoveChild(nodelist[i]);
                }
            }

            // EnumTypes are selected again after the removal above, so only the remaining ones are
            // collected.
            nodelist = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='DataTypeTemplates'][1]
                                                        /*[local-name()='EnumType']");
            List<Class.SCL.SclGenerator.DataTemplate.EnumType> enumtypeCollections = new List<Obsaro.Class.SCL.SclGenerator.DataTemplate.EnumType>();

            for (int i = 0; i < nodelist.Count; i++)
            {
                Class.SCL.SclGenerator.DataTemplate.EnumType enumtypeitem = new Class.SCL.SclGenerator.DataTemplate.EnumType();
                List<Class.SCL.SclGenerator.DataTemplate.EnumItem> lstEnumItem = new List<Obsaro.Class.SCL.SclGenerator.DataTemplate.EnumItem>();
                for (int j = 0; j < nodelist[i].ChildNodes.Count; j++)
                {
                    Class.SCL.SclGenerator.DataTemplate.EnumItem enumItem = new Class.SCL.SclGenerator.DataTemplate.EnumItem();
                    // Child nodes with a null Attributes collection, such as text or comments, are
                    // skipped.
                    if (nodelist[i].ChildNodes[j].Attributes != null)
                    {
                        // The first attribute is read as ord whatever its name, and the element
                        // text becomes the value.
                        enumItem.ord = nodelist[i].ChildNodes[j].Attributes[0].Value;
                        enumItem.Value = nodelist[i].ChildNodes[j].InnerText;
                        lstEnumItem.Add(enumItem);

                    }

                }
                // The EnumType's first attribute is used as its id.
                enumtypeitem.id = nodelist[i].Attributes[0].Value;
                enumtypeitem.EnumVal = lstEnumItem;
                enumtypeCollections.Add(enumtypeitem);
            }
            // The whole global collection is replaced with the enums of this file.
            m_GlobalVar.EnumCollections = enumtypeCollections;

            nodelist = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']");
            for (int nSubNWIndex = 0; nSubNWIndex < nodelist.Count; nSubNWIndex++)
            {
                XmlNodeList nlChildNWNode = nodelist[nSubNWIndex].ChildNodes;

                for (int i = 0; i < nlChildNWNode.Count; i++)
                {
                    // Only direct ConnectedAP children of each SubNetwork and direct GOOSE children
                    // of each ConnectedAP are checked; names are compared with their prefix, so a
                    // prefixed element would not match.
                    if (nlChildNWNode[i].Name == "ConnectedAP")
                    {                       

                        // GSE elements are matched by their full name, so only unprefixed GSE
                        // children of a ConnectedAP are processed.
                        XmlNodeList nlGooseNode = nlChildNWNode[i].ChildNodes;

                        for (int j = 0; j < nlGooseNode.Count; j++)
                        {
                            if (nlGooseNode[j].Name == "GSE")
                            {
                               XmlNodeList nlGooseChildNode =  nlGooseNode[j].ChildNodes;

                               bool blMinTime = false;
                               bool blMaxTime = false;

                               for (int k = 0; k < nlGooseChildNode.Count; k++)
                               {
                                   if (nlGooseChildNode[k].Name == "MinTime")
                                   {
                                       blMinTime = true;
                                   }
                                   if (nlGooseChildNode[k].Name == "MaxTime" )
                                   {
                                       blMaxTime = true;
                                   }
                                   // An existing MinTime or MaxTime with no attributes gets unit
                                   // "s" and multiplier "m", meaning milliseconds. If it already
                                   // has any attribute it is left unchanged.
                                   if (nlGooseChildNode[k].Name == "MinTime" || nlGooseChildNode[k].Name == "MaxTime")
                                   {
                                       if (nlGooseChildNode[k].Attributes.Count == 0)
                                       {
                                           XmlAttribute xmlAttrUnit = xmldoc.CreateAttribute("unit");
                                           xmlAttrUnit.Value = "s";

                                           nlGooseChildNode[k].Attributes.Append(xmlAttrUnit);

                                           xmlAttrUnit = xmldoc.CreateAttribute("multiplier");
                                           xmlAttrUnit.Value = "m";

                                           nlGooseChildNode[k].Attributes.Append(xmlAttrUnit);
                                       }
                                   }
                               }

                               // A GOOSE without MinTime gets one of 10 ms, and one without MaxTime
                               // gets 2000 ms, created in the namespace of the surrounding document.
                               if (blMinTime == false)
                               {
                                   // The element is created in the root's namespace so that, when
                                   // saved, it stays in the SCL namespace and is not written with
                                   // an empty xmlns.
                                   XmlElement xmlNode = xmldoc.CreateElement("MinTime", xmldoc.DocumentElement.NamespaceURI);

                                   xmlNode.SetAttribute("unit", "s");
                                   xmlNode.SetAttribute("multiplier", "m");

                                   // Missing values default to a MinTime of 10 ms and, below, a
                                   // MaxTime of 2000 ms.
                                   xmlNode.InnerText = "10";                                   

                                   nlGooseNode[j].AppendChild(xmlNode);
                               }
                               if (blMaxTime == false)
                               {
                                   XmlElement xmlNode = xmldoc.CreateElement("MaxTime", xmldoc.DocumentElement.NamespaceURI);

                                   xmlNode.SetAttribute("unit", "s");
                                   xmlNode.SetAttribute("multiplier", "m");

                                   xmlNode.InnerText = "2000";
                                   


                                   if (blMaxTime == false)
                                   {
                                       nlGooseNode[j].AppendChild(xmlNode);
                                   }
                               }
                               
                            }
                        }
                    }
                }              
            }
            // The document is saved and then reloaded from the temp copy, so the SubNetwork pass
            // below works on the saved form.
            xmldoc.Save(strTmpFilePath);
            xmldoc.Load(strTmpFilePath);

            //Removing the subnetwork which has no ConnectedAP

            nodelist = xmldoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']");
            // The SubNetworks are visited from last to first.
            for (int nSubNWIndex = nodelist.Count - 1; nSubNWIndex > 0; nSubNWIndex--)
            {
                // A SubNetwork with no child nodes at all is removed at once.
                if (nodelist[nSubNWIndex].ChildNodes.Count == 0)
                {                    
                        nodelist[nSubNWIndex].ParentNode.RemoveChild(nodelist[nSubNWIndex]);
                    
                }
                else
                {
                    bool blConnectedAP = false;
                    // Otherwise it is kept only if at least one direct child is named ConnectedAP;
                    // the search stops at the first one.
                    foreach (XmlNode tempNode in nodelist[nSubNWIndex].ChildNodes)
                    {
                        if (tempNode.Name == "ConnectedAP")
                        {                           
                            blConnectedAP = true;
                            break;
                        }
                    }
                    if (blConnectedAP == false)
                    {
                        nodelist[nSubNWIndex].ParentNode.RemoveChild(nodelist[nSubNWIndex]);
                    }
                }

            }
            // Returns the temp path; callers open this cleaned copy in place of the original.
            xmldoc.Save(strTmpFilePath);

            xmldoc = null;

            return strTmpFilePath;
        }

        /// <summary>
        /// Builds a name as instName + "_" + instIndex, stepping the index up until the result is
        /// not in instCollection. For example, with "LD" and a collection of {"LD_1", "LD_2"},
        /// starting at 1 gives "LD_3". The collection is not changed, so the caller must add the
        /// result to keep later names unique. Each taken suffix costs one more level of recursion.
        /// </summary>
        private string newInstName(string instName, ref List<string> instCollection, int instIndex)
        {
            string strInstName = "";
            // With an empty collection the first candidate is returned without any lookup.
            if (instCollection.Count == 0)
            {
                strInstName = instName + "_" + instIndex;
            }
            else if (instCollection.Contains(instName + "_" + instIndex))
            {
                strInstName = newInstName(instName, ref instCollection, instIndex + 1);
            }
            else
            {
                strInstName = instName + "_" + instIndex;
            }

            return strInstName;
        }

        //New version of schema for validation w.r.t standard version
        private void versionValidation(string lFilePath)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            // The root element must be SCL, because the code below reads nodelist[0] directly.
            xmldoc.Load(lFilePath);
            XmlNodeList nodelist = null;
            nodelist = xmldoc.SelectNodes("/*[local-name()='SCL']");
            if (nodelist[0].Attributes["version"] != null)
            {
                // Only a version of exactly "2007" selects ckbStd2. Any other value, or a missing
                // version attribute, selects ckbStd1. Neither box is unchecked here.
                if (nodelist[0].Attributes["version"].Value == "2007")
                    ckbStd2.Checked = true;
                else
                    ckbStd1.Checked = true;
            }
            else
            {
                ckbStd1.Checked = true;
            }
        }

    }
}
