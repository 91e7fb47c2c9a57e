/*
 * Tears down and rebuilds the substation window's data. ClearAllMessages empties the tree view,
 * the dataset grid and the global collections, and it uses ClearIEDContnents and ClearInnerDAs to
 * walk every IED, logical device, dataset and nested DO before the IED collection itself is
 * cleared. refillDataSet has parseXMLFile load the IED's saved tree XML into the shared fields
 * dtSetStruct and do_daStruct. It then matches each DataSet held in a grid row by name and writes
 * SCLDetails onto its DAs and DOs in leaf order. parseXMLFile must run first, because
 * refillSCLDetails reads only those fields. refillConfigurations passes each grid row's DataSet to
 * SetLiveDataToItems and then to deleteGNGPSettings.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using System.Drawing.Drawing2D;
#endregion

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        #region EVENTS
        #region < METHODS >

        #region PUBLIC METHODS
        /// <summary>
        /// Resets the window to an empty state. The UI controls are emptied first, then the global
        /// collections. Any exception stops the remaining steps and is only written to the
        /// application log.
        /// </summary>
        public void ClearAllMessages()
        {
            try
            {
                tlstvDataItems.Refresh();
                // The grid selection and the tree selection are cleared before the rows and nodes
                // they point at are removed.
                syncGrdDataset.Selections.Clear();
                tlstvDataItems.SelectedNode = null;
                syncGrdDataset.RowCount = 1;
                syncGrdDataset.Refresh();
                tlstvDataItems.Nodes.Clear();
                tlstvDataItems.RefreshControl();
                 
                m_GlobalVars.IEDColl.GNConfItems.Clear();
                m_GlobalVars.IEDColl.GPConfItems.Clear();
                
                m_GlobalVars.m_LiveDataItems.Clear();
                
                m_GlobalVars.IEDColl.GPAvailable.Clear();
                m_GlobalVars.IEDColl.GNAvailable.Clear();

                // ClearIEDContnents reaches datasets only through the IEDs in IEDColl, so it has
                // to run before IEDColl.Clear below.
                ClearIEDContnents();

                chkEnableMMS.Checked = false;

                m_GlobalVars.IEDColl.Clear();
                ckbRecvNewItem.Checked = false;

                m_GlobalVars.MACList.Clear();

            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Clear all messages", Ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Empties every IED in IEDColl from the inside out: each dataset's DAs and DOs, then the
        /// dataset list, then each device, then the IED. Each loop always takes the item at index
        /// 0, so it ends only because every pass removes that item. The first exception aborts the
        /// whole teardown, leaving the rest in place, and is logged.
        /// </summary>
        private void ClearIEDContnents()
        {
            try
            {
                IED ied = null;
                LogicalDevice lDevice = null;
                while (m_GlobalVars.IEDColl.Count > 0)
                {
                    ied = m_GlobalVars.IEDColl[0];
                    while (ied.Count > 0)
                    {
                        lDevice = ied[0];

                        lDevice.URCBs.Clear();
                        lDevice.BRCBs.Clear();

                        foreach (DataSet ds in lDevice.Datasets)
                        {
                            ds.DAs.Clear();
                            // Nested DOs are emptied recursively through ClearInnerDAs. This
                            // happens only when a DO actually has inner DOs.
                            foreach (DO d in ds.DOs)
                            {
                                d.DAs.Clear();
                                if (d.InnerDO.Count > 0)
                                {
                                    ClearInnerDAs(d);
                                }
                            }
                            // The lists are cleared after their foreach loops, not inside them,
                            // because changing a collection while it is being enumerated would
                            // throw.
                            ds.DOs.Clear();

                           // Each dataset is also dropped from the global _DatasetCollection, and
                           // only if it is present there.
                           if (m_GlobalVars._DatasetCollection.Contains(ds))
                           {    
                                m_GlobalVars._DatasetCollection.Remove(ds);
                           }
                            
                            
                        }
                        
                        lDevice.Datasets.Clear();
                        ied.Remove(lDevice);
                    }
                    m_GlobalVars.IEDColl.RemoveIED(ied);
                }
                
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Clear IED content", Ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Depth-first emptying of a DO tree: every child's DAs are cleared and its own children
        /// handled before the child list itself is cleared. An exception in a nested call is caught
        /// at that level, so the parent's loop carries on.
        /// </summary>
        private void ClearInnerDAs(DO parentDO)
        {
            try
            {
                parentDO.DAs.Clear();

                foreach (DO d in parentDO.InnerDO)
                {
                    d.DAs.Clear();
                    if (d.InnerDO.Count > 0)
                    {
                        ClearInnerDAs(d);
                    }
                }

                parentDO.InnerDO.Clear();
            }
            catch (Exception Ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Clear inner DAs", Ex.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// Rebuilds SCLDetails for every dataset shown in the grid from the IED's tree XML. Grid
        /// rows run from 1 to RowCount inclusive, and rows with no tag are skipped. Errors while
        /// loading or parsing the XML are not caught here and reach the caller before any row is
        /// touched.
        /// </summary>
        public void refillDataSet(IED ied)
        {
            string iedName = ied.Name;
            string serverIndex = ied.ServerIndex.ToString();
            parseXMLFile(iedName, serverIndex);
            int i;
            DataSet dtSet;
            for (i = 1; i <= syncGrdDataset.RowCount; i++)
            {
                if (syncGrdDataset[i, 0].Tag != null)
                {
                    // A tag that is not a DataSet yields null. The resulting exception inside
                    // refillSCLDetails is absorbed by its empty catch.
                    dtSet = syncGrdDataset[i, 0].Tag as DataSet;
                    refillSCLDetails(ref dtSet, ied);
                    syncGrdDataset[i, 0].Tag = dtSet;
                }
            }
        }
        /// <summary>
        /// Fills the shared dtSetStruct and do_daStruct fields from the file named
        /// "&lt;iedName&gt;-&lt;serverIndex&gt;-Tree.xml" under the IEC61850 folder of the app data
        /// path. All DO and DA entries of every LD are collected in a first pass. This lets the
        /// second pass resolve each dataset leaf against the complete lists. A missing Name, Tag,
        /// IED, LD or Leaf attribute throws.
        /// </summary>
        private void parseXMLFile(string iedName, string serverIndex)
        {
            dtSetStruct = new DataStruct();
            do_daStruct = new DO_DAStruct();
            dtSetStruct.dtSetLst = new List<DATASETStruct>();
            do_daStruct.doLst = new List<XMLDO>();
            do_daStruct.daLst = new List<XMLDA>();
            
            XmlDocument treeDoc = new XmlDocument();
            // Without a resolver, the loader does not fetch external resources that the file
            // refers to.
            treeDoc.XmlResolver = null;
            treeDoc.Load(GStaticVars.AppDataPath + "\\IEC61850\\" + iedName + "-"+serverIndex +"-Tree.xml");
            string strItem;
            // local-name() matches elements regardless of any namespace prefix in the file.
            strItem = "/*[local-name()='IED'][@Name = '" + iedName + "']/*[local-name()='LD']";
            XmlNodeList nlist;
            XmlNodeList nlistDO;
            XmlNodeList nlistDA;
            XmlNodeList nlistDtSet;
            nlist = treeDoc.SelectNodes(strItem);
            // k numbers leaves across all datasets of all LDs without restarting. For example, a
            // first dataset with 3 leaves uses 0 to 2, and the next starts at 3.
            int k = 0;
            foreach (XmlNode ld in nlist)
            {
                string ldName = ld.Attributes["Name"].Value;
                strItem = "/*[local-name()='IED'][@Name = '" + iedName + "']/*[local-name()='LD'][@Name = '" + ldName + "']/*[local-name()='LN']/*[local-name()='FC']/*[local-name()='DO']";
                nlistDO = treeDoc.SelectNodes(strItem);
                if (nlistDO.Count > 0)
                {
                    foreach (XmlNode xn in nlistDO)
                    {
                        XmlNode nodeDO = xn;
                        do_daStruct.doLst.Add(fillDOList(ref nodeDO));
                    }
                }

                strItem = "/*[local-name()='IED'][@Name = '" + iedName + "']/*[local-name()='LD'][@Name = '" + ldName + "']/*[local-name()='LN']/*[local-name()='FC']/*[local-name()='XMLDA']";
                nlistDA = treeDoc.SelectNodes(strItem);
                if (nlistDA.Count > 0)
                {
                    foreach (XmlNode xn in nlistDA)
                    {
                        XmlNode nodeDA = xn;
                        do_daStruct.daLst.Add(fillDAList(ref nodeDA));
                    }
                }
            }

            foreach (XmlNode nodeLd in nlist)
            {
                string ldName = nodeLd.Attributes["Name"].Value;
                strItem = "/*[local-name()='IED'][@Name = '" + iedName + "']/*[local-name()='LD'][@Name = '" + ldName + "']/*[local-name()='Datasets']/*[local-name()='DATASET']";
                nlistDtSet = treeDoc.SelectNodes(strItem);
                if (nlistDtSet.Count > 0)
                {
                    foreach (XmlNode nodeDtSet in nlistDtSet)
                    {
                        DATASETStruct dtSt = new DATASETStruct();

                        dtSt.iedName = iedName;
                        dtSt.ldName = ldName;
                        dtSt.dtSetName = nodeDtSet.Attributes["Name"].Value;

                        dtSt.leafLst = new List<LEAFStruct>();
                        if (nodeDtSet.ChildNodes.Count > 0)
                        {
                            foreach (XmlNode xnLeaf in nodeDtSet.ChildNodes)
                            {
                                LEAFStruct lfStrct = new LEAFStruct();
                                lfStrct.leafName = xnLeaf.Attributes["Name"].Value;
                                lfStrct.leafTag = xnLeaf.Attributes["Tag"].Value;
                                lfStrct.leafIndex = k;
                                // These two fields carry getDOStruct's result, so they are reset
                                // before every leaf. Otherwise a match from the previous leaf
                                // would be reused.
                                xmlItemFound = false;
                                refXMLDO = null;
                                foreach (XMLDO doLst in do_daStruct.doLst)
                                {
                                    getDOStruct(doLst, lfStrct.leafName);
                                    if (xmlItemFound == true)
                                    {
                                        lfStrct.doStrct = refXMLDO;
                                        break;
                                    }
                                }
                                // A leaf with no matching DO is looked up among the top-level DA
                                // entries only. A leaf that matches neither keeps both doStrct and
                                // daStrct null.
                                if (xmlItemFound == false)
                                {
                                    foreach (XMLDA daLst in do_daStruct.daLst)
                                    {
                                        if (daLst.LeafName == lfStrct.leafName)
                                        {
                                            lfStrct.daStrct = daLst;
                                            break;
                                        }
                                    }
                                }
                                dtSt.leafLst.Add(lfStrct);
                                k++;
                            }
                        }
                        dtSetStruct.dtSetLst.Add(dtSt);
                    }
                }
            }//end ld
        }
        /// <summary>
        /// Depth-first search over a DO and its nested DOLst for the first entry whose LeafName
        /// equals leafName. The node itself is checked before its children. The result goes into
        /// refXMLDO and xmlItemFound rather than a return value, and the flag stops every enclosing
        /// loop once it is set.
        /// </summary>
        private void getDOStruct(XMLDO _do, string leafName)
        {
            if (_do.LeafName == leafName)
            {
                refXMLDO = _do;
                xmlItemFound = true;
            }
            if (xmlItemFound == false)
            {
                foreach (XMLDO item_do in _do.DOLst)
                {
                    getDOStruct(item_do, leafName);
                    if (xmlItemFound == true)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the IED, LD, Name and Tag attributes of one node into a new XMLDA.
        /// </summary>
        private XMLDA fillDAList(ref XmlNode DANode)
        {
            XMLDA da = new XMLDA();
            da.IEDName = DANode.Attributes["IED"].Value;
            da.LDName = DANode.Attributes["LD"].Value;
            da.DAName = DANode.Attributes["Name"].Value;
            da.DATag = DANode.Attributes["Tag"].Value;
            return da;
        }
        /// <summary>
        /// Builds an XMLDO from the node's attributes and recurses into its children. Child
        /// elements named "DO" become nested DOLst entries and those named "DA" become DALst
        /// entries, in document order. Children with other names are ignored.
        /// </summary>
        private XMLDO fillDOList(ref XmlNode DONode)
        {
            XMLDO dO = new XMLDO();
            dO.DOLst = new List<XMLDO>();
            dO.DALst = new List<XMLDA>();
            dO.IEDName = DONode.Attributes["IED"].Value;
            dO.LDName = DONode.Attributes["LD"].Value;
            dO.DOName = DONode.Attributes["Name"].Value;
            dO.DOTag = DONode.Attributes["Tag"].Value;
            dO.LeafName = DONode.Attributes["Leaf"].Value;
            foreach (XmlNode xn in DONode.ChildNodes)
            {
                XmlNode node = xn;
                if (xn.Name == "DO")
                {
                    dO.DOLst.Add(fillDOList(ref node));
                }
                else if (xn.Name == "DA")
                {
                    dO.DALst.Add(fillDAList(ref node));
                }
            }
            return dO;
        }

        /// <summary>
        /// Copies SCLDetails into one grid dataset from the parsed dataset of the same name. DAs
        /// and DOs are each matched to leaves by position within their own kind. Any exception ends
        /// the work silently, so items not yet reached keep their previous SCLDetails.
        /// </summary>
        private void refillSCLDetails(ref DataSet DtSet, IED ied)
        {
            try
            {
                foreach (DATASETStruct dtSetStc in dtSetStruct.dtSetLst)
                {
                    if (dtSetStc.dtSetName == DtSet.DataSetName)
                    {
                        int i = 0;
                        // Each DA takes the next leaf without a DO structure, starting after the
                        // one used last. For leaves [A as DA, B as DO, C as DA], da0 gets A and i
                        // becomes 1. Then da1 skips B and gets C. Leaves that matched nothing also
                        // count as DA leaves here, and DAs beyond the available leaves are left
                        // unchanged.
                        foreach (DA da in DtSet.DAs)
                        {
                            for (int j = i; j < dtSetStc.leafLst.Count; j++)
                            {
                                if (dtSetStc.leafLst[j].doStrct == null)
                                {
                                    da.SCLDetails = dtSetStc.leafLst[j].leafName;
                                    i = j + 1;
                                    break;
                                    
                                }
                            }
                        }

                        if (DtSet.DOs.Count > 0)
                        {
                            List<DO> doLst = DtSet.DOs;
                            // fillDOItem is called once for each DO leaf, and each call writes
                            // the DO in the same position among the dataset's DOs from that leaf.
                            int doIndex = 0;
                            for (int x = 0; x < dtSetStc.leafLst.Count; x++)
                            {
                                if (dtSetStc.leafLst[x].doStrct != null)
                                {
                                    // DO leaves beyond the dataset's DO count are skipped, but
                                    // doIndex still advances.
                                    if (doIndex < doLst.Count)
                                    {
                                        List<DO> oneDO = new List<DO> { doLst[doIndex] };
                                        fillDOItem(ref oneDO, DtSet.DataSetName, dtSetStc.leafLst[x].doStrct);
                                    }
                                    doIndex++;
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

        /// <summary>
        /// Writes DATag values from leafDO onto a DO's own DAs, pairing them by position with
        /// DALst. Nested DOs are handed to fillInnerDOItem with the DOLst entry at the same
        /// position. If leafDO has fewer entries than the DO, the index error is absorbed by the
        /// empty catch and the rest of this DO, including its inner DOs, is left unchanged.
        /// </summary>
        private void fillDOItem(ref List<DO> DOs, string baseDtSetName, XMLDO leafDO)
        {
            try
            {
                int leafIndex = 0;
                foreach (DO d in DOs)
                {
                    int j = 0;
                    foreach (DA da in d.DAs)
                    {
                        da.SCLDetails = leafDO.DALst[j].DATag;
                        j++;
                    }
                    int k = 0;
                    foreach (DO innerdo in d.InnerDO)
                    {
                        DO id = innerdo;
                        fillInnerDOItem(ref id, baseDtSetName, leafDO.DOLst[k]);
                        k++;
                    }
                    leafIndex++;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same positional pairing as fillDOItem, applied recursively to one nested DO. Because
        /// every level has its own catch, a length mismatch deep in the tree stops only that level,
        /// and its parent moves on to its next inner DO.
        /// </summary>
        private void fillInnerDOItem(ref DO _dO, string baseDtSetName, XMLDO leafDO)
        {
            try
            {
                int leafIndex = 0;
                int j = 0;
                foreach (DA da in _dO.DAs)
                {
                    da.SCLDetails = leafDO.DALst[j].DATag;
                    j++;
                }

                foreach (DO innerDO in _dO.InnerDO)
                {
                    DO d = innerDO;
                    fillInnerDOItem(ref d, baseDtSetName, leafDO.DOLst[leafIndex]);
                    leafIndex++;
                }

            }
            catch
            {

            }
        }


        /// <summary>
        /// Visits the same grid rows as refillDataSet. For each DataSet, live data is applied from
        /// m_LiveDataItems before deleteGNGPSettings is called on it. A tag that is not a DataSet
        /// would throw here, since this method has no catch.
        /// </summary>
        public void refillConfigurations()
        {
            for (int i = 1; i <= syncGrdDataset.RowCount; i++)
            {
                if (syncGrdDataset[i, 0].Tag != null)
                {
                    DataSet dtSet = syncGrdDataset[i, 0].Tag as DataSet;
                    dtSet.SetLiveDataToItems(dtSet.ShowLiveData, m_GlobalVars.m_LiveDataItems,m_GlobalVars);
                    deleteGNGPSettings(dtSet);
                }
            }
        }

        #endregion
        #endregion       

        #endregion
    }
}
