/*
 * Builds an SCL-style XML configuration file from the in-memory IED collection and global
 * settings, then records the saved path in a recent-files list. CreateNewSCL writes a bare SCL
 * root to disk, reloads it as an XmlDocument and grows it in a fixed order: header and
 * communication, one IED element per collection entry with its datasets and control blocks,
 * optional GN/GP items, widget, trend and SV settings, type templates and a note. Most helpers
 * append to the last element with a given tag or XPath match, so each call lands under whatever
 * was created most recently. Per-type counters, raised while data items are named, decide which
 * type-template entries get written afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Linq;
using System.Data;
using System.Threading;

namespace Obsaro
{
    /// <summary>
    /// Keeps state between helper calls during a CreateNewSCL run. The type counters, the
    /// struct-level array and the current item index are instance fields that the dataset walk
    /// updates and the template step reads, so one run must go through one instance in order.
    /// </summary>
    class GSXFileCreator
    {
        public enum MergeOptions
        {
            UseLatest,
            AskMe
        }
        public static MergeOptions Options = MergeOptions.UseLatest;
        public static int FileNo = 1;

        private string sFileName;
        /// <summary>
        /// Per-type counters used to number generated DO names such as Boo000 or Flo003.
        /// CreateDataItemEntry raises them as items are written, and AddDataTypeTemplates later
        /// emits one PRVT1 DO entry per count. They start at zero on construction and CreateNewSCL
        /// does not reset them, so a second run on the same instance continues numbering where the
        /// first stopped.
        /// </summary>
        int iBooCnt = 0, iIntCnt = 0, iBStCnt = 0, iOriginatorCnt = 0, iAnalogCnt = 0, iTimeCnt = 0, iQualCnt = 0, iEnumCnt = 0, iBitPairCnt = 0, iCodedEnumCnt = 0, iVStCnt = 0, iOctetCnt = 0, iUinCnt = 0, iURecCnt = 0;
        List<string> datItemLst = new List<string>();

        /// <summary>
        /// Counters for up to eight levels of DO nesting inside the current dataset. GetDOs raises
        /// the entry for its depth and zeroes every deeper entry, and AddDataItem copies all eight
        /// into StructLevel0 to StructLevel7 of each item; for example, the second DO nested inside
        /// the first top-level DO gives 1,2,0,0,0,0,0,0.
        /// </summary>
        int[] iStructLevForGOOSE2 = new int[8];
        /// <summary>
        /// iCurStructLevel is the depth GetDOs is at, 0 for a DO directly in the dataset;
        /// iItemCount is the running item number inside one dataset, reset by AddDataSet and used
        /// for SlNo, ItemIndexInDataSet and MSgItemNo.
        /// </summary>
        int iCurStructLevel = 0, iItemCount = 0;
        /// <summary>
        /// Set from the IsGCX argument; when false, AddDataItem writes 0 for the assigned input and
        /// output counts instead of the DA's GN and GP counts.
        /// </summary>
        bool bIsGCX = false;
        XmlDocument oDocForWidgetConf;
        /// <summary>
        /// Widget and trend nodes selected by FetchWidgetTrendNode and copied into the new file by
        /// CreateNewSCL. Each list stays bound to the document it was selected from, and a list is
        /// only reassigned when its source document is non-null, so a null source keeps whatever an
        /// earlier run on this instance left.
        /// </summary>
        XmlNodeList m_NdLstForGooseWidgetConf, m_NdLstForRuntimeWidgetConf, m_NdLstForGooseTrendConf, m_NdLstForRuntimeTrendConf, m_NdLstForSVTrendConf;
        IEDs m_IEDColl;
        GlobalVariables m_GlobalVars;

        public GSXFileCreator()
        {
        }

        /// <summary>
        /// Stores the global settings; CreateNewSCL replaces this with its own GlbVar argument, so
        /// the value set here matters only to public members called before or without that method.
        /// </summary>
        public GSXFileCreator(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
        }

        /// <summary>
        /// Chooses a source for widget and trend settings and selects five node lists from it. When
        /// GStaticVars.sLoadedGCSFile names an existing file, that file is parsed five separate
        /// times, one XmlDocument per list; when the path is empty or the file is missing, the
        /// matching documents held in GlobalVariables are used instead. Any load or XPath error is
        /// logged, and lists not yet assigned keep their previous values.
        /// </summary>
        private void FetchWidgetTrendNode()
        {
            try
            {
                XmlDocument tempXmlDocForGooseWidget = null,
                                  tempXmlDocForRuntimeWidget = null,
                                  tempXmlDocForGooseTrend = null,
                                  tempXmlDocForRuntimeTrend = null,
                                  tempXmlDocForSVTrend = null;

                if (GStaticVars.sLoadedGCSFile.Length > 0)
                {

                    if (File.Exists(GStaticVars.sLoadedGCSFile))
                    {
                        tempXmlDocForGooseWidget = new XmlDocument();
                        tempXmlDocForGooseWidget.Load(GStaticVars.sLoadedGCSFile);

                        tempXmlDocForRuntimeWidget = new XmlDocument();
                        tempXmlDocForRuntimeWidget.Load(GStaticVars.sLoadedGCSFile);

                        tempXmlDocForGooseTrend = new XmlDocument();
                        tempXmlDocForGooseTrend.Load(GStaticVars.sLoadedGCSFile);

                        tempXmlDocForRuntimeTrend = new XmlDocument();
                        tempXmlDocForRuntimeTrend.Load(GStaticVars.sLoadedGCSFile);

                        tempXmlDocForSVTrend = new XmlDocument();
                        tempXmlDocForSVTrend.Load(GStaticVars.sLoadedGCSFile);
                    }
                    else
                    {
                        tempXmlDocForRuntimeWidget = m_GlobalVars.XmlDocForRuntimeWidget;
                        tempXmlDocForGooseWidget = m_GlobalVars.XmlDocForGooseWidget;

                        tempXmlDocForGooseTrend = m_GlobalVars.XmlDocForGooseTrend;
                        tempXmlDocForRuntimeTrend = m_GlobalVars.XmlDocForRuntimeTrend;
                        tempXmlDocForSVTrend = m_GlobalVars.XmlDocForSVTrend;
                    }
                }
                else
                {
                    tempXmlDocForRuntimeWidget = m_GlobalVars.XmlDocForRuntimeWidget;
                    tempXmlDocForGooseWidget = m_GlobalVars.XmlDocForGooseWidget;
                    tempXmlDocForGooseTrend = m_GlobalVars.XmlDocForGooseTrend;
                    tempXmlDocForRuntimeTrend = m_GlobalVars.XmlDocForRuntimeTrend;
                    tempXmlDocForSVTrend = m_GlobalVars.XmlDocForSVTrend;
                }
                // The queries use local-name() so they match whatever namespace the source uses,
                // and they read only the first IED; Private elements under any other IED are not
                // collected.
                if (tempXmlDocForGooseWidget != null)
                {
                    m_NdLstForGooseWidgetConf = tempXmlDocForGooseWidget.SelectNodes
                                                 (@"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@type='WidGetConf']/*[local-name()='GooseWidgetFile']");
                }

                if (tempXmlDocForRuntimeWidget != null)
                {
                    m_NdLstForRuntimeWidgetConf = tempXmlDocForRuntimeWidget.SelectNodes
                                                 (@"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@type='WidGetConf']/*[local-name()='RuntimeWidgetFile']");
                }

                if (tempXmlDocForGooseTrend != null)
                {
                    m_NdLstForGooseTrendConf = tempXmlDocForGooseTrend.SelectNodes
                                                (@"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@type='TrendConfig'] /*[local-name() = 'TrendType'][@type='GooseTrendConfig']");
                }

                if (tempXmlDocForRuntimeTrend != null)
                {
                    m_NdLstForRuntimeTrendConf = tempXmlDocForRuntimeTrend.SelectNodes
                                                (@"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@type='TrendConfig'] /*[local-name() = 'TrendType'][@type='RuntimeTrendConfig']");
                }

                if (tempXmlDocForSVTrend != null)
                {
                    // SV trend settings are read from the first SV element under the root rather
                    // than from an IED, which is the same place CreateNewSCL writes them back to.
                    m_NdLstForSVTrendConf = tempXmlDocForSVTrend.SelectNodes
                                                (@"/*[local-name()='SCL']/*[local-name()='SV'][1]
                                                        /*[local-name()='Private'][@type='TrendConfig'] /*[local-name() = 'TrendType'][@type='SVTrendConfig']");
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes the complete file to FileName and returns true, or logs the exception and returns
        /// false. IsGCX adds GN and GP settings and enables assigned counts; MergeStatus, like
        /// GStaticVars.LoadGoose, suppresses the IEDData Private; IsProject with a non-empty
        /// projectFileName makes that name the recent-files entry instead of FileName. Any existing
        /// file at FileName is deleted first and the document is saved only near the end, so a
        /// failure part-way leaves just the bare root on disk.
        /// </summary>
        public bool CreateNewSCL(string FileName, GlobalVariables GlbVar, bool IsGCX, bool MergeStatus, bool IsProject, string projectFileName)
        {
            try
            {

                // FetchWidgetTrendNode, AddNote, the GSEControl pass and the SV section all read
                // m_GlobalVars, so it is assigned before any of them runs.
                m_GlobalVars = GlbVar;
                m_IEDColl = GlbVar.IEDColl;

                this.bIsGCX = IsGCX;
                this.sFileName = FileName;
                this.datItemLst.Clear();
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    // Runs before the output file is deleted, so when sLoadedGCSFile equals
                    // FileName the widget and trend nodes are still read from the old content of
                    // that file.
                    this.FetchWidgetTrendNode();

                    FileInfo fInfo = new FileInfo(this.sFileName);
                    if (fInfo.Exists) fInfo.Delete();

                    XmlTextWriter writer = new XmlTextWriter(this.sFileName, Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    // The element name string also carries the namespace declarations, so the root
                    // written here declares the SCL default namespace and the xsi and esel
                    // prefixes; closing the writer ends the element, and loading the file gives
                    // xmlDoc that root as its document element.
                    writer.WriteStartElement("SCL xmlns=\"http://www.iec.ch/61850/2003/SCL\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.iec.ch/61850/2003/SCL SCL.xsd\" xmlns:esel=\"http://www.selinc.com/2006/61850\" ");
                    writer.Close();
                    xmlDoc.Load(this.sFileName);
                }
                catch (FileNotFoundException)
                {
                    // If the first attempt throws FileNotFoundException, the same root is written
                    // again from the start; any other exception reaches the outer catch and the
                    // method returns false.
                    XmlTextWriter writer = new XmlTextWriter(this.sFileName, Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    writer.WriteStartElement("SCL xmlns=\"http://www.iec.ch/61850/2003/SCL\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.iec.ch/61850/2003/SCL SCL.xsd\" xmlns:esel=\"http://www.selinc.com/2006/61850\" ");

                    writer.Close();
                    xmlDoc.Load(this.sFileName);
                }

                // Header, Communication and SubNetwork are each added once; because AddElement
                // appends to the last element with the parent tag, every ConnectedAP added later
                // goes into this single SubNetwork.
                this.AddElement(xmlDoc, "SCL", "Header"
                                                , "id", "GOOSE"
                                                , "nameStructure", "IEDName"
                                                , "version", "1.00"
                                                , "revision", ""
                                                , "toolID", "");
                this.AddElement(xmlDoc, "SCL", "Communication");
                this.AddElement(xmlDoc, "Communication", "SubNetwork", "name", "SubNetwork1", "type", "8-MMS");

                DataTable dtGooseMac = new DataTable();
                dtGooseMac.Columns.Add("IEDName");
                dtGooseMac.Columns.Add("LDeviceName");
                bool AddGssePropatFirst = false;
                // One pass per IED in collection order. Each pass first adds its ConnectedAP and
                // IED elements, so the helper calls that follow, which target ConnectedAP,
                // Address, IED or Server by tag, reach the ones just created for this IED.
                for (int i = 0; i < m_IEDColl.Count; i++)
                {
                    IED iedTemp = m_IEDColl[i];
                    this.AddElement(xmlDoc, "SubNetwork", "ConnectedAP", "iedName", iedTemp.Name, "apName", "S1");
                    this.AddElement(xmlDoc, "ConnectedAP", "Address");
                    // An empty IP address falls back to the loopback address; the subnet, gateway
                    // and selector parameters are written as fixed values for every IED.
                    this.AddElementWithVals(xmlDoc, "Address", "P", iedTemp.IPAddress.Length > 0 ? iedTemp.IPAddress : "127.0.0.1", "type", "IP");
                    this.AddElementWithVals(xmlDoc, "Address", "P", "0.0.0.0", "type", "IP-SUBNET");
                    this.AddElementWithVals(xmlDoc, "Address", "P", "0.0.0.0", "type", "IP-GATEWAY");
                    this.AddElementWithVals(xmlDoc, "Address", "P", "00 00", "type", "IOSI-TSEL");
                    this.AddElementWithVals(xmlDoc, "Address", "P", "00 00 00 00", "type", "OSI-PSEL");
                    this.AddElementWithVals(xmlDoc, "Address", "P", "00 00", "type", "OSI-SSEL");
                    // SourceMAC may be empty; AddElement then writes a fixed fallback MAC string
                    // instead of an empty attribute.
                    this.AddElement(xmlDoc, "SCL", "IED", "name", m_IEDColl[i].Name, "type", "IED.BREAKER", "manufacturer", "XYZ", "desc", "Remote Telemetry Unit"
                                                                    , "configVersion", "IED1.0", "SourceMAC", m_IEDColl[i].MACAddress);
                    // AddServicePart runs before the AccessPoint is added, so Services sits ahead
                    // of AccessPoint; AddPrivateAtFirst later inserts Private elements just before
                    // Services, which keeps them at the top of the IED.
                    this.AddServicePart(xmlDoc);
                    this.AddElement(xmlDoc, "IED", "AccessPoint", "name", "S1");
                    this.AddElement(xmlDoc, "AccessPoint", "Server", "desc", "IEC61850 Compliant Server data model");
                    this.AddElement(xmlDoc, "Server", "Authentication", "none", "true");

                    //GOOSE Basic Setting for Goose & GSSE
                    AddGssePropatFirst = false;
                    // Each logical device is handled in two passes: the first writes DataSet
                    // elements and GOOSE communication entries, the second writes GSEControl
                    // elements, which need the LDevice and LN0 that AddDataSet creates in the
                    // first pass.
                    for (int j = 0; j < iedTemp.Count; j++)
                    {
                        LogicalDevice LDTemp = iedTemp[j];
                        string strControlBlockRef = "";
                        int n = 0;
                        // First pass: only GOOSE datasets that have a control block get a DataSet
                        // element and a GOOSE communication entry.
                        for (int h = 0; h < LDTemp.Datasets.Count; h++)
                        {
                            DataSet datasetTemp = LDTemp.Datasets[h];
                            if (datasetTemp.ISGoose)
                            {
                                // A GOOSE dataset without a control block is skipped entirely: it
                                // gets no DataSet element, no data items and no GSE entry.
                                if (!datasetTemp.HasControlBlock) { continue; }
                                this.AddDataSet(xmlDoc, datasetTemp);
                                strControlBlockRef = datasetTemp.ControlBlockRef;
                                // Only the part after the last '$' is kept as cbName; for example
                                // 'LD0/LLN0$GO$gcb1' becomes 'gcb1'. A reference without '$' is
                                // used as it is.
                                if (strControlBlockRef.Contains("$"))
                                {
                                    strControlBlockRef = strControlBlockRef.Substring(strControlBlockRef.LastIndexOf("$") + 1);
                                }

                                string LDName = "";
                                // When the dataset has no LDName, ldInst falls back to its IED
                                // name, since IEDName is joined with the empty LDName.
                                if (datasetTemp.LDName == "")
                                    LDName = datasetTemp.IEDName + datasetTemp.LDName;
                                else
                                    LDName = datasetTemp.LDName;

                                // The GSE goes into the last ConnectedAP, the one added for the
                                // current IED. Its Address is now the last Address in the
                                // document, so the P elements that follow land inside it rather
                                // than in the ConnectedAP's own Address.
                                this.AddElement(xmlDoc, "ConnectedAP", "GSE", "ldInst", LDName, "cbName", strControlBlockRef);
                                this.AddElement(xmlDoc, "GSE", "Address");
                                // This path reselects the GOOSE just added, so its Private can be
                                // attached. It matches on iedName, ldInst and cbName.
                                string strPath = "/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']"
                                                                + "/*[local-name()='ConnectedAP'][@iedName='" + datasetTemp.IEDName + "']";
                                strPath = strPath + "/*[local-name()='GSE'][@ldInst='" + LDName + "']" +
                                                        "[@cbName='" + strControlBlockRef + "']";
                                this.AddElementWithVals(xmlDoc, "Address", "P", datasetTemp.DestMACAddress, "type", "MAC-Address");
                                this.AddElementWithVals(xmlDoc, "Address", "P", datasetTemp.GooseAPPID, "type", "APPID");
                                this.AddElementWithVals(xmlDoc, "Address", "P", datasetTemp.VLANID, "type", "VLAN-ID");
                                this.AddElementWithVals(xmlDoc, "Address", "P", datasetTemp.VLANPriority, "type", "VLAN-PRIORITY");
                                // MinTime and MaxTime carry the dataset's values as element text,
                                // with unit and multiplier attributes; AddElementWithVals sets
                                // that text, which AddElement cannot.
                                this.AddElementWithVals(xmlDoc, "GSE", "MinTime", datasetTemp.MinTime, "unit", "ms", "multiplier", "m");
                                this.AddElementWithVals(xmlDoc, "GSE", "MaxTime", datasetTemp.MaxTime, "unit", "ms", "multiplier", "m");
                                // The ConnectedAP filter uses the dataset's own IEDName, so the
                                // Private is placed only when that name equals the iedName of a
                                // ConnectedAP; otherwise AddPrivateMACAddress finds no match and
                                // adds nothing.
                                this.AddPrivateMACAddress(xmlDoc, strPath, "Private", "type", "SourceMACAddress", "value", datasetTemp.SourceMACAddress);

                            }
                            // Every third dataset that reaches this check, the loop lets the
                            // message pump run and sleeps 5 ms: n goes 0, 1, 2, and on the third
                            // check it is reset to 0, so the window keeps responding during long
                            // runs. Non-GOOSE datasets reach the check; GOOSE datasets skipped for
                            // lacking a control block do not.
                            if (n++ >= 2)
                            {
                                n = 0;
                                Application.DoEvents();
                                Thread.Sleep(5);
                            }
                        }

                        //SetGOSE Control Block
                        List<string> tempMacAddr = new List<string>();
                        for (int h = 0; h < LDTemp.Datasets.Count; h++)
                        {
                            DataSet datasetTemp = LDTemp.Datasets[h];
                            strControlBlockRef = datasetTemp.ControlBlockRef;
                            // Any dataset with a control block reference takes part here, GOOSE or
                            // not; datasets with an empty reference are skipped.
                            if (strControlBlockRef.Length == 0) { continue; }
                            string IEDName = datasetTemp.IEDName;
                            string LDName = datasetTemp.LDName;
                            // When the IED identifier has changed, the IED and LDevice names are
                            // normalised as AddDataSet does: an empty IEDName, or one equal to
                            // LDName, means LDName is the IED name and the LDevice inst is empty.
                            // For example IEDName 'RTU1' with LDName 'RTU1' targets IED 'RTU1'
                            // with inst ''.
                            if (datasetTemp.IEDIdentifierChanged)
                            {
                                if (string.IsNullOrEmpty(datasetTemp.IEDName) || datasetTemp.IEDName.Equals(datasetTemp.LDName))
                                {
                                    IEDName = datasetTemp.LDName;
                                    LDName = "";
                                }
                                else
                                {
                                    IEDName = datasetTemp.IEDName;
                                    LDName = datasetTemp.LDName;
                                }
                            }

                            try
                            {

                                // MACList maps the key ControlBlockRef + DataSetName +
                                // ApplicationID to the source MACs for that control block, and one
                                // GSEControl is written per MAC. If the lookup or a write throws,
                                // the error is logged and the loop moves on to the next dataset.
                                List<string> lsMacIDs = m_GlobalVars.MACList[datasetTemp.ControlBlockRef + datasetTemp.DataSetName + datasetTemp.ApplicationID];
                                for (int z = 0; z < lsMacIDs.Count; z++)
                                {
                                    if (!tempMacAddr.Contains(datasetTemp.ControlBlockRef + datasetTemp.DataSetName + datasetTemp.ApplicationID + lsMacIDs[z]))
                                    {
                                        // The GSEControl goes into LN0 of the matching LDevice; if
                                        // no such LDevice exists in the document, the path matches
                                        // nothing and AddElementByPath adds nothing without
                                        // logging.
                                        this.AddElementByPath(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']"
                                                                + "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LDName + "']"
                                                                + "/*[local-name()='LN0']",
                                                                "GSEControl", "name", strControlBlockRef, "datSet", datasetTemp.DataSetName, "appID", datasetTemp.ApplicationID, "confRev", datasetTemp.ConfigRev, "SourceMAC", lsMacIDs[z]);
                                        tempMacAddr.Add(datasetTemp.ControlBlockRef + datasetTemp.DataSetName + datasetTemp.ApplicationID + lsMacIDs[z]);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                            }
                        }

                    }
                    // AddGssePropatFirst is reset before each IED's logical devices, so every IED
                    // with GSSE datasets adds its own GSSEDATASETINFO Private, always under the
                    // first IED. AddGSSEMessage then appends to the last Private in the document,
                    // which at this point is the one just inserted.
                    if (iedTemp.GSSEDatasets.Count > 0)
                    {
                        if (!AddGssePropatFirst)
                        {
                            this.AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED']", "Private", "type", "GSSEDATASETINFO");
                        }
                        AddGssePropatFirst = true;

                        for (int j = 0; j < iedTemp.GSSEDatasets.Count; j++)
                        {
                            AddGSSEMessage(xmlDoc, iedTemp.GSSEDatasets[j]);
                        }
                    }

                }
                // GN and GP settings are written after every IED has been walked, so
                // SetGNGP_DOName has already stored the generated DO name on each item that
                // references a written data item.
                if (IsGCX) this.AddGNGP(xmlDoc, GlbVar.IEDColl.GNConfItems, GlbVar.IEDColl.GPConfItems);

                // Widget and trend nodes collected by FetchWidgetTrendNode are copied back under
                // the first IED. ImportNode with deep set to true copies each node and its subtree
                // into xmlDoc, which is required because the nodes belong to another XmlDocument.
                if (m_NdLstForGooseWidgetConf != null && m_NdLstForGooseWidgetConf.Count > 0)
                {
                    AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "WidGetConf");
                    XmlNode _nodeWidget = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='WidGetConf']");
                    if (_nodeWidget != null && m_NdLstForGooseWidgetConf.Count > 0)
                    {
                        foreach (XmlNode node in m_NdLstForGooseWidgetConf)
                        {
                            _nodeWidget.AppendChild(xmlDoc.ImportNode(node, true));
                        }
                    }
                }

                // When both widget lists are non-empty, this inserts a second WidGetConf Private,
                // but SelectSingleNode returns the first one in document order, so the runtime
                // widget nodes are appended to the same Private as the goose widget nodes.
                if (m_NdLstForRuntimeWidgetConf != null && m_NdLstForRuntimeWidgetConf.Count > 0)
                {
                    AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "WidGetConf");
                    XmlNode _nodeWidget = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='WidGetConf']");
                    if (_nodeWidget != null && m_NdLstForRuntimeWidgetConf.Count > 0)
                    {
                        foreach (XmlNode node in m_NdLstForRuntimeWidgetConf)
                        {
                            _nodeWidget.AppendChild(xmlDoc.ImportNode(node, true));
                        }
                    }
                }

                if (m_NdLstForGooseTrendConf != null && m_NdLstForGooseTrendConf.Count > 0)
                {
                    AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "TrendConfig");
                    XmlNode _nodeTrend = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='TrendConfig']");
                    if (_nodeTrend != null)
                    {
                        foreach (XmlNode node in m_NdLstForGooseTrendConf)
                        {
                            _nodeTrend.AppendChild(xmlDoc.ImportNode(node, true));
                        }
                    }

                }
                // As with the widgets, goose and runtime trend nodes both end up in the first
                // TrendConfig Private of the first IED.
                if (m_NdLstForRuntimeTrendConf != null && m_NdLstForRuntimeTrendConf.Count > 0)
                {
                    AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "TrendConfig");
                    XmlNode _nodeTrend = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='TrendConfig']");
                    if (_nodeTrend != null)
                    {
                        foreach (XmlNode node in m_NdLstForRuntimeTrendConf)
                        {
                            _nodeTrend.AppendChild(xmlDoc.ImportNode(node, true));
                        }
                    }
                }

                // The SV section is written only when SV datasets exist. If the document has no SV
                // element yet, one is appended as the last child of the root, because the root has
                // no Services child for AddPrivateAtFirst to insert before.
                if (m_GlobalVars._SVDatasetCollection.Count > 0)
                {
                    XmlNodeList _svList = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='SV'][1]");
                    if (_svList != null && _svList.Count == 0)
                    {
                        AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']", "SV", "type", "SVTrend");
                    }

                    // The SVConfig Private goes into the first SV element, and each SV dataset
                    // then adds one ConfigType record under it.
                    AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='SV'][1]", "Private", "type", "SVConfig");
                    XmlNode _nodeSV = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='SV'][1]/*[local-name()='Private'][@type='SVConfig']");
                    if (_nodeSV != null)
                    {
                        foreach (SVDataSet icd in m_GlobalVars._SVDatasetCollection)
                        {

                            string IEDName = "-";
                            string DsName = "-";
                            string smpSync = "Not Available";

                            // DatSet is split on '/': 'IED1/DS1' gives IEDName 'IED1' and DsName
                            // 'DS1'. Without a slash IEDName stays '-', and DsName stays '-'
                            // unless DatSet is empty, when it becomes ' - '. With more than one
                            // slash only the first two parts are used.
                            string[] data = icd.DatSet.Split(new[] { "/" }, StringSplitOptions.None);
                            if (data.Length > 1)
                            {
                                IEDName = data[0].ToString();
                                DsName = data[1].ToString();
                            }
                            else
                            {
                                IEDName = "-";
                                if (icd.DatSet == "")
                                {
                                    DsName = " - ";
                                }
                            }

                            // Adding 48 turns a numeric 0, 1 or 2 into the characters '0', '1' or
                            // '2'; the object keeps its numeric value.
                            char smpSynch = (char)(icd.SmpSynch + 48);
                            // Any value other than 0, 1 or 2 matches no case and leaves smpSync at
                            // 'Not Available'.
                            switch (smpSynch)
                            {
                                case '0':
                                    smpSync = "Not Available";
                                    break;
                                case '1':
                                    smpSync = "Local";
                                    break;
                                case '2':
                                    smpSync = "Global";
                                    break;
                            }

                            // LD is svID with its last two characters removed, so 'MU0101' becomes
                            // 'MU01'. An svID shorter than two characters makes Remove throw
                            // before the helper is entered, so the outer catch logs it and
                            // CreateNewSCL returns false without saving the document.
                            AddPrivateElementInaPath(xmlDoc, _nodeSV, "esel:ConfigType", "type", "SVConfig", "IEDName", IEDName, "LD", icd.svID.Remove(icd.svID.Length - 2), "SVID",
                               icd.svID, "DatasetName", DsName, "MACAddress", icd.SourceMACAdd, "VLANID", "-", "VLANPriority", "-", "SampleRate", icd.SmpRate.ToString(), "SampleLength", icd.SampleLength.ToString(),
                               "SampleSync", smpSync);

                            int i = 0;
                            // The ConfigType just written is found again by SVID and MACAddress so
                            // the channels can be nested under it; if two SV datasets share both
                            // values, the first match receives the channels of each. Channels are
                            // numbered from 0 in list order.
                            XmlNode _nodeSV2 = xmlDoc.SelectSingleNode(@"/*[local-name()='SCL']/*[local-name()='SV'][1]/*[local-name()='Private'][@type='SVConfig']/*[local-name()='ConfigType'][@SVID='" + icd.svID + "'][@MACAddress='" + icd.SourceMACAdd + "']");
                            foreach (SVChannels chItem in icd.channelList)
                            {
                                AddPrivateElementInaPath(xmlDoc, _nodeSV2, "esel:Channels", "ChannelIndex", i.ToString(), "DefaultLabel", chItem.selectedDefaultLabel, "ScaleFactor", chItem.selectedSmplScaleFactor.ToString(), "OffSet", chItem.selectedSmplOffSet.ToString());
                                i++;
                            }
                        }
                    }
                }

                // SV trend nodes follow the same pattern, creating the SV element only if the SV
                // dataset step did not already create one.
                if (m_NdLstForSVTrendConf != null && m_NdLstForSVTrendConf.Count > 0)
                {
                    XmlNodeList _svList = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='SV'][1]");
                    if (_svList != null && _svList.Count == 0)
                    {
                        AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']", "SV", "type", "SVTrend");
                    }

                    AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='SV'][1]", "Private", "type", "TrendConfig");
                    XmlNode _nodeTrend = xmlDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='SV'][1]/*[local-name()='Private'][@type='TrendConfig']");
                    if (_nodeTrend != null)
                    {
                        foreach (XmlNode node in m_NdLstForSVTrendConf)
                        {
                            _nodeTrend.AppendChild(xmlDoc.ImportNode(node, true));
                        }
                    }
                }

                // Writes or updates the active widget and trend file names; on a fresh document no
                // such Private exists yet, so a new one is inserted with all five names.
                this.AddActiveWidgetTrendName(xmlDoc, true, true);
                // Type templates must come after every dataset has been walked, because the loops
                // in AddDataTypeTemplates read the per-type counters that naming the data items
                // has just raised.
                this.AddDataTypeTemplates(xmlDoc);
                // The attribute name here is "GOOSEConfigVer" with the value "3", rather than a
                // "type" attribute.
                this.AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "GOOSEConfigVer", "3");

                this.AddNote(xmlDoc);

                // The IEDData Private is added only when GStaticVars.LoadGoose is false and the
                // call is not a merge.
                if (!GStaticVars.LoadGoose)
                {

                    if (!MergeStatus)
                    { this.AddIEDData(xmlDoc, this.sFileName); }
                }

                // The document is saved, reloaded and then cleaned: every DataSetInfo element
                // inside an IED's Private that has no child nodes is removed, and the result is
                // saved again.
                xmlDoc.Save(this.sFileName);
                xmlDoc.Load(this.sFileName);
                XmlNodeList nodes = xmlDoc.SelectNodes(@" /*[local-name()='SCL']/*[local-name()='IED']");
                // Both loops run from the last index down, so removing a node never shifts one
                // that is still to be visited.
                for (int i = nodes.Count - 1; i >= 0; i--)
                {
                    string ied_Name = nodes.Item(i).Attributes["name"].Value;
                    // The XPath filters on local name only, so it finds the esel:DataSetInfo
                    // records; a record that received no data items is dropped here.
                    XmlNodeList nodesDataSet = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + ied_Name + "']/*[local-name()='Private']/*[local-name()= 'DataSetInfo']");
                    for (int j = nodesDataSet.Count - 1; j >= 0; j--)
                    {
                        XmlNode node = nodesDataSet[j];
                        if (node.ChildNodes.Count == 0)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }
                }
                xmlDoc.Save(this.sFileName);

                string str = string.Empty;

                // The recorded path is projectFileName for a project save that supplies one,
                // otherwise the file just written.
                if (IsProject && !string.IsNullOrEmpty(projectFileName))
                {
                    str = projectFileName;
                }
                else
                {
                    str = this.sFileName;
                }

                bool fileExist = false;
                // RescentlyOpenFiles.txt holds one entry per line as path|timestamp. The text
                // before the first '|' is compared exactly and case-sensitively with str, and
                // lines without '|' are ignored. A match stops the scan and nothing is written;
                // otherwise a new line is appended, creating the file if it does not exist.
                FileInfo fileInfo = new FileInfo(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt");
                if (fileInfo.Exists)
                {
                    StreamReader read = new StreamReader(GStaticVars.AppDataPath
                           + "\\RescentlyOpenFiles.txt");
                    string line = read.ReadLine(); // Text is a string read from the file 
                    fileExist = false;
                    while (line != null)
                    {
                        if (line.Contains("|") && str == line.Substring(0, line.IndexOf("|")))
                        {
                            fileExist = true;
                            break;
                        }
                        line = read.ReadLine();
                        // The 2 ms pause per line makes the scan take at least 200 ms for a
                        // 100-line file.
                        Thread.Sleep(2);
                    }
                    read.Dispose();
                }

                if (!fileExist)
                {
                    FileInfo fInf = new FileInfo(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt");
                    StreamWriter sWrt;
                    if (!fInf.Exists)
                    {
                        sWrt = new StreamWriter(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt");
                    }
                    else
                    {
                        sWrt = fInf.AppendText();
                    }

                    // The timestamp uses month/day/year order and a 12-hour clock with an AM/PM
                    // marker.
                    sWrt.WriteLine(str + "|" + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt"));
                    sWrt.Flush();
                    fInf = null;
                    sWrt.Close();
                }

                // Clearing sLoadedGCSFile makes the next FetchWidgetTrendNode use the documents in
                // GlobalVariables unless a caller sets the path again. This is reached only on
                // success; after an exception the path is left as it was.
                GStaticVars.sLoadedGCSFile = "";
                return true;
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
                return false;
            }

        }

        private void AddIEDData(XmlDocument xmlDoc, string sFileName)
        {
            AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "IEDData");
            string path = "/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='IEDData']";
            XmlNode ndIedData = xmlDoc.SelectSingleNode(path);
            if (ndIedData != null)
            {
                Serializer serial = new Serializer(m_GlobalVars);
                string strRand = "";
                ndIedData.InnerText = strRand;

            }
        }

        private void AddReportData(XmlDocument xmlDoc)
        {
            AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "IEDData");
            string path = "/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='IEDData']";
            XmlNode ndIedData = xmlDoc.SelectSingleNode(path);
            List<LEAF> ldevLeaves = new List<LEAF>();
            IEnumerable<LEAF> leavesOfDataset = null;
            DataSet dtset = null;
            ArrayList arrDatasetRef = new ArrayList();
            if (ndIedData != null)
            {
                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    foreach (LogicalDevice ldev in ied)
                    {
                        ldevLeaves.AddRange(m_GlobalVars.readLeavesFromFile(ied.Name, ied.ServerIndex, ldev.LDName, ied.IPAddress));
                    }
                }

                foreach (IED ied in m_GlobalVars.IEDColl)
                {
                    foreach (LogicalDevice ldev in ied)
                    {
                        foreach (RCB_INFO rcbInf in ldev.BRCBs)
                        {
                            dtset = ldev.FindDataSetByRef(rcbInf.DataSetRef);
                            if (dtset != null)
                            {
                                if (!arrDatasetRef.Contains(rcbInf.DataSetRef))
                                {
                                    arrDatasetRef.Add(rcbInf.DataSetRef);
                                    leavesOfDataset = from lff in ldevLeaves.Cast<LEAF>() where dtset.Leaves.Any(dslf => lff.LeafName.Contains(dslf.LeafName)) select lff;
                                    AddReportTag(xmlDoc, ndIedData, rcbInf, true, ied.Name, ldev.LDName, leavesOfDataset, false);
                                }
                                else
                                {
                                    AddReportTag(xmlDoc, ndIedData, rcbInf, true, ied.Name, ldev.LDName, leavesOfDataset, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void AddReportTag(XmlDocument xmlDoc, XmlNode xmlParentNode, RCB_INFO rcbInf, bool IsBRCB, string IEDName, string LDName, IEnumerable<LEAF> leaves, bool LeavesAlreadyAdded)
        {
            this.AddPrivateElementInaPath(xmlDoc, xmlParentNode, "esel:ReportItems", "IED", IEDName, "LD", LDName, "IsBRCB", IsBRCB.ToString(), "RCBRef", rcbInf.RcbRef, "RptID", rcbInf.RptID, "BuffTm", rcbInf.BuffTm.ToString(), "IngPd", rcbInf.IngPd.ToString(), "Buffered"
                , rcbInf.Buffered.ToString(), "OptFlds", rcbInf.OptFlds, "ModifiedOptFlds", rcbInf.ModifiedOptFlds, "TrigOpts", rcbInf.TrigOpts, "ModifiedTrigOpts", rcbInf.ModifiedTrigOpts
                    , "Enable", rcbInf.Enable.ToString(), "ShowLiveData", rcbInf.ShowLiveData.ToString());
            if (!LeavesAlreadyAdded)
            {
                foreach (LEAF item in leaves)
                {
                    this.AddPrivateElementInaPath(xmlDoc, xmlParentNode.LastChild, "esel:LeafItems", "IED", IEDName, "LD", LDName, "Dataset", rcbInf.DataSetRef, "LeafName", item.LeafName, "Label", item.Label, "ShowLiveData", item._ShowLiveData.ToString());
                }
            }
        }

        /// <summary>
        /// The NoteContent Private is inserted before Services of the first IED and then found
        /// again by type to set its text; with no IED in the document nothing is inserted, the
        /// lookup returns null and no note is written.
        /// </summary>
        private void AddNote(XmlDocument xmlDoc)
        {
            AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "NoteContent");
            string path = "/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private'][@type='NoteContent']";
            XmlNode ndNoteData = xmlDoc.SelectSingleNode(path);
            if (ndNoteData != null)
            {
                ndNoteData.InnerText = m_GlobalVars.sNoteContent;
            }
        }

        /// <summary>
        /// Writes the active widget and trend file names into a Private identified by
        /// NodeType='ActiveWidgetTrendFileName' under the first IED. When that Private is missing,
        /// it is created with all five names whatever the flags say. When it exists, Widget updates
        /// the two widget names and Trend the three trend names, and only attributes already
        /// present are changed; a missing attribute is not added.
        /// </summary>
        public void AddActiveWidgetTrendName(XmlDocument XMLDoc, bool Widget, bool Trend)
        {
            try
            {
                XmlNode _nodeActiveWidget = XMLDoc.SelectSingleNode
                                                        (@"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@NodeType='ActiveWidgetTrendFileName']");
                if (_nodeActiveWidget == null)
                {
                    AddPrivateAtFirst(XMLDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "NodeType", "ActiveWidgetTrendFileName", "WidgetGooseFileName", m_GlobalVars._ActivateGooseWidgetFile,
                        "WidgetRuntimeFileName", m_GlobalVars._ActivateRuntimeWidgetFile, "TrendGooseFileName", m_GlobalVars._ActivateGooseTrendFile, "TrendRuntimeFileName", m_GlobalVars._ActivateRuntimeTrendFile, "TrendSVFileName", m_GlobalVars._ActivateSVTrendFile);
                }
                else
                {
                    if (Widget)
                    {
                        if (_nodeActiveWidget.Attributes["WidgetGooseFileName"] != null)
                        {
                            _nodeActiveWidget.Attributes["WidgetGooseFileName"].Value = m_GlobalVars._ActivateGooseWidgetFile;
                        }

                        if (_nodeActiveWidget.Attributes["WidgetRuntimeFileName"] != null)
                        {
                            _nodeActiveWidget.Attributes["WidgetRuntimeFileName"].Value = m_GlobalVars._ActivateRuntimeWidgetFile;
                        }

                    }
                    if (Trend)
                    {
                        if (_nodeActiveWidget.Attributes["TrendGooseFileName"] != null)
                        {
                            _nodeActiveWidget.Attributes["TrendGooseFileName"].Value = m_GlobalVars._ActivateGooseTrendFile;
                        }

                        if (_nodeActiveWidget.Attributes["TrendRuntimeFileName"] != null)
                        {
                            _nodeActiveWidget.Attributes["TrendRuntimeFileName"].Value = m_GlobalVars._ActivateRuntimeTrendFile;
                        }

                        if (_nodeActiveWidget.Attributes["TrendSVFileName"] != null)
                        {
                            _nodeActiveWidget.Attributes["TrendSVFileName"].Value = m_GlobalVars._ActivateSVTrendFile;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Replaces the Private whose NodeType is 'ActiveGooseTrendFile' when IsGoose is true, or
        /// 'ActiveRuntimeWidgetFile' otherwise, under the first IED with a new one carrying
        /// FileName. Only the first existing match is removed, so any further matches stay in
        /// place.
        /// </summary>
        public void AddActiveTrendName(XmlDocument XMLDoc, bool IsGoose, string FileName)
        {
            string NodeName = "ActiveGooseTrendFile";
            if (!IsGoose)
            { NodeName = "ActiveRuntimeWidgetFile"; }

            XmlNodeList Xnodelist = XMLDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@NodeType='" + NodeName + "']");

            if (Xnodelist != null && Xnodelist.Count > 0)
            {
                XmlNode nodeAlrdy = Xnodelist.Item(0).ParentNode;
                if (nodeAlrdy != null)
                {
                    nodeAlrdy.RemoveChild(Xnodelist.Item(0));
                }
            }

            AddPrivateAtFirst(XMLDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "NodeType", NodeName, "FileName", FileName);
        }
        /// <summary>
        /// Writes a fixed set of type templates plus one PRVT1 DO per generated data item name.
        /// Call order matters: each AddElement with parent 'LNodeType', 'DOType', 'DAType' or
        /// 'EnumType' appends to the last element with that tag, so every DO, DA, BDA or EnumVal
        /// must directly follow the type it belongs to.
        /// </summary>
        private void AddDataTypeTemplates(XmlDocument xmlDoc)
        {
            try
            {

                this.AddElement(xmlDoc, "SCL", "DataTypeTemplates");
                int i, j, k, l, m, n, o, p, q, r, s, t, u;
                // The LN0 DOs are added while LN0 is the only LNodeType; once PRVT1 is added,
                // every following DO with parent 'LNodeType' goes into PRVT1.
                this.AddElement(xmlDoc, "DataTypeTemplates", "LNodeType", "id", "LN0", "iedType", "iedType", "lnClass", "LLN0");
                this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Mod", "type", "modINC");
                this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Beh", "type", "behINS");
                this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Health", "type", "healthINS");
                this.AddElement(xmlDoc, "LNodeType", "DO", "name", "NamPlt", "type", "LPL_1");
                this.AddElement(xmlDoc, "LNodeType", "DO", "name", "TmDT", "type", "SPS_1");
                this.AddElement(xmlDoc, "LNodeType", "DO", "name", "ClkSetMan", "type", "SPS_1");
                this.AddElement(xmlDoc, "DataTypeTemplates", "LNodeType", "id", "PRVT1", "lnClass", "PRVT");
                //[15nov2017] support to int datatype for RGGIO
                for (i = 0; i < this.iIntCnt; i++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Int" + i.ToString("000"), "type", "Integer");
                }
                // iAnalogCnt drives both the Ana and the Flo loops; the Flo names match those
                // CreateDataItemEntry assigns to Float items.
                for (j = 0; j < this.iAnalogCnt; j++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Ana" + j.ToString("000"), "type", "AnalogVal");
                }

                for (k = 0; k < this.iAnalogCnt; k++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Flo" + k.ToString("000"), "type", "AnalogVal");
                }
                for (l = 0; l < this.iTimeCnt; l++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Utc" + l.ToString("000"), "type", "TimestampVal");
                }
                for (m = 0; m < this.iEnumCnt; m++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Enum" + m.ToString("000"), "type", "EnumsVal");
                }
                for (n = 0; n < this.iBooCnt; n++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Boo" + n.ToString("000"), "type", "BOOLEANVAL");
                }
                for (s = 0; s < this.iBStCnt; s++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Bst" + s.ToString("000"), "type", "BitstringVal");
                }
                for (o = 0; o < this.iCodedEnumCnt; o++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Bpa" + o.ToString("000"), "type", "CodedEnumVal");
                }
                for (p = 0; p < this.iVStCnt; p++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Vst" + p.ToString("000"), "type", "VisStringVal");
                }
                for (q = 0; q < this.iOctetCnt; q++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "OSt" + q.ToString("000"), "type", "OctetVal");
                }
                for (r = 0; r < this.iUinCnt; r++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "UIn" + r.ToString("000"), "type", "UnSignedIntVal");
                }
                for (t = 0; t < this.iQualCnt; t++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Qual" + t.ToString("000"), "type", "QualityVal");
                }
                for (u = 0; u < this.iOriginatorCnt; u++)
                {
                    this.AddElement(xmlDoc, "LNodeType", "DO", "name", "Originator" + u.ToString("000"), "type", "OriginatorVal");
                }

                // Each DOType is followed by its DA list. The daName written into each FCDA
                // appears as a DA of the DOType its PRVT1 DO references; for example Boo000 has
                // type BOOLEANVAL, whose DA list includes 'boo'.
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "Integer", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp");
                //[15nov2017] support to int datatype for RGGIO
                this.AddElement(xmlDoc, "DOType", "DA", "name", "int", "fc", "ST", "bType", "INT32", "dchg", "true");

                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "UnSignedIntVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "UIn", "fc", "ST", "bType", "INT8U", "dchg", "true");


                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "AnalogVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "ana", "fc", "ST", "bType", "Analog", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "flo", "fc", "ST", "bType", "Analog", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "TimestampVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "utc", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "EnumsVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "enum", "fc", "ST", "bType", "Enum", "type", "Health", "dchg",
                                 "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "BOOLEANVAL", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "boo", "fc", "ST", "bType", "BOOLEAN", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "QualityVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "qual", "fc", "ST", "bType", "Quality", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "OriginatorVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "originator", "fc", "ST", "bType", "Struct", "type", "Originator",
                                 "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "VectorVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "vector", "fc", "ST", "bType", "Struct", "type", "Vector_1",
                                 "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "UnitVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "unit", "fc", "ST", "bType", "Struct", "type", "Unit", "dchg",
                                 "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "BitstringVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "bst", "fc", "ST", "bType", "Bitstring", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "CodedEnumVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "bpa", "fc", "ST", "bType", "CodedEnum", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "VisStringVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "vst", "fc", "ST", "bType", "VisString64", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "OctetVal", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "OSt", "fc", "ST", "bType", "OCTET64", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "modINC", "cdc", "INC");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "ctlModel", "fc", "CF", "bType", "Enum", "type", "CtlModels");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "behINS", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "healthINS", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "stVal", "fc", "ST", "bType", "INT32", "dchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "q", "fc", "ST", "bType", "Quality", "qchg", "true");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "t", "fc", "ST", "bType", "Timestamp", "dchg", "true");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DOType", "id", "LPL_1", "cdc", "INS");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "vendor", "bType", "VisString255", "fc", "DC");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "swRev", "bType", "VisString255", "fc", "DC");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "d", "bType", "VisString255", "fc", "DC");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "configRev", "bType", "VisString255", "fc", "DC");
                this.AddElement(xmlDoc, "DOType", "DA", "name", "ldNs", "bType", "VisString255", "fc", "DC");
                // DAType and EnumType blocks follow the same rule: each BDA or EnumVal attaches to
                // the most recently added DAType or EnumType.
                this.AddElement(xmlDoc, "DataTypeTemplates", "DAType", "id", "Originator");
                this.AddElement(xmlDoc, "DAType", "BDA", "name", "orCat", "bType", "Enum", "type", "orCat");
                this.AddElement(xmlDoc, "DAType", "BDA", "name", "orIdent", "bType", "Octet64");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DAType", "id", "Vector_1");
                this.AddElement(xmlDoc, "DAType", "BDA", "name", "mag", "bType", "Struct", "type", "AnalogueValue");
                this.AddElement(xmlDoc, "DAType", "BDA", "name", "ang", "bType", "Struct", "type", "AnalogueValue");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DAType", "id", "AnalogueValue_1");
                this.AddElement(xmlDoc, "DAType", "BDA", "name", "f", "bType", "FLOAT32");
                this.AddElement(xmlDoc, "DataTypeTemplates", "DAType", "id", "Unit");
                this.AddElement(xmlDoc, "DAType", "BDA", "name", "siunit", "bType", "Enum", "type", "SIUNIT");
                this.AddElement(xmlDoc, "DAType", "BDA", "name", "multiplier", "bType", "Enum", "type", "Multiplier");
                this.AddElement(xmlDoc, "DataTypeTemplates", "EnumType", "id", "orCat");
                // EnumVal entries use AddElementWithVals, so the label becomes the element text
                // and ord an attribute.
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "not-supported", "ord", "0");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "bay-control", "ord", "1");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "station-control", "ord", "2");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "remote-control", "ord", "3");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "automatic-bay", "ord", "4");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "automatic-station", "ord", "5");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "automatic-remote", "ord", "6");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "maintenance", "ord", "7");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "process", "ord", "8");
                this.AddElement(xmlDoc, "DataTypeTemplates", "EnumType", "id", "Health");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "1", "ord", "1");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "2", "ord", "2");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "3", "ord", "3");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "4", "ord", "4");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "5", "ord", "5");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "6", "ord", "6");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "7", "ord", "7");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "8", "ord", "8");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "9", "ord", "9");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "10", "ord", "10");
                this.AddElement(xmlDoc, "DataTypeTemplates", "EnumType", "id", "SIUNIT");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "dimensionless ,none", "ord", "1");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "meter ,m ", "ord", "2");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "kilogram ,kg", "ord", "3");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "second ,s", "ord", "4");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "ampere ,A", "ord", "5");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "Kelvin ,K", "ord", "6");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "mole ,mol", "ord", "7");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "intensity ,candela", "ord", "8");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "degrees ,deg ", "ord", "9");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "radian ,rad", "ord", "10");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "steradian ,sr", "ord", "11");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "Gray (J/Kg) ,Gy", "ord", "21");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "becquerel (l/s) ,q ", "ord", "22");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "degrees Celsius ,°C", "ord", "23");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "sievert (J/kg) ,Sv ", "ord", "24");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "farad (C/V) ,F ", "ord", "25");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "coulomb (AS) ,C", "ord", "26");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "siemens (A/V) ,S ", "ord", "27");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "henry (Wb/A) ,H", "ord", "28");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "volt (W/A) ,V", "ord", "29");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "ohm (VA) ,? ", "ord", "30");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "joule (N m) ,J", "ord", "31");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "newton (kg m/s2) ,N", "ord", "32");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "hertz (1/s) ,Hz", "ord", "33");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "lux (lm/m2) ,lx", "ord", "34");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "lumen (cd sr) ,Lm", "ord", "35");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "weber (V s) ,Wb", "ord", "36");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "tesla (Wb/m2) ,T", "ord", "37");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "watt (J/s) ,W", "ord", "38");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "pascal (N/m2) ,Pa", "ord", "39");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "square meter (m2) ,m2", "ord", "41");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "cubic meter (m3) ,m3", "ord", "42");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "meters per second (m/s) ,ms–1", "ord", "43");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "meters per second2 (m/s2) ,ms–2 ", "ord", "44");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "cubic meters per second (m3/s) ,m3s–1", "ord", "45");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "meters/cubic meter (m/m3) ,m/m3 ", "ord", "46");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "kilogram meter (kg m) ,M ", "ord", "47");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "kilogram/cubic meter (kg/m3) ,kg/m3 ", "ord", "48");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "meter square/second (m2/s) ,m2/s ", "ord", "49");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "conductivity ,watt/meter Kelvin (W/m K) ", "ord", "50");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "joule/Kelvin (J/K) ,J/K ", "ord", "51");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "parts per million ,ppm ", "ord", "52");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "rotations per second (1/s) ,s–1 ", "ord", "53");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "radian per second (rad/s) ,rads–1 ", "ord", "54");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "volt ampere (VA) ,VA ", "ord", "61");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "watts (I2R) ,W ", "ord", "62");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "volt ampere reactive (VISin?) ,VAr ", "ord", "63");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "degrees ,? ", "ord", "64");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "(dimensionless) ,Cos? ", "ord", "65");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "volt seconds (Ws/A) ,Vs ", "ord", "66");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "volt square (W2/A2) ,V2 ", "ord", "67");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "amp second (As) ,As ", "ord", "68");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "amp square (A2) ,A2 ", "ord", "69");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "amp square second (A2s) ,A2t ", "ord", "70");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "volt ampere hours ,VAh ", "ord", "71");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "energy ,watt hours ", "ord", "72");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "volt ampere reactive hours ,VArh ", "ord", "73");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "volts per hertz ,V/Hz ", "ord", "74");
                this.AddElement(xmlDoc, "DataTypeTemplates", "EnumType", "id", "Multiplier");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-24", "ord", "-24");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-21", "ord", "-21");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-18", "ord", "-18");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-15", "ord", "-15");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-12", "ord", "-12");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-9", "ord", "-9");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-6", "ord", "-6");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-3", "ord", "-3");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-2", "ord", "-2");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "-1", "ord", "-1");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "0", "ord", "0");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "1", "ord", "1");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "2", "ord", "2");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "3", "ord", "3");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "6", "ord", "6");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "9", "ord", "9");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "12", "ord", "12");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "15", "ord", "15");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "18", "ord", "18");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "21", "ord", "21");
                this.AddElementWithVals(xmlDoc, "EnumType", "EnumVal", "24", "ord", "24");
            }
            catch (Exception ex)
            {
                // An exception stops the template list where it happened; elements added before it
                // stay in the document and CreateNewSCL carries on.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds a fixed Services block to the last IED element, the one CreateNewSCL has just
        /// created. This Services element is also the insertion point AddPrivateAtFirst uses to
        /// keep Private elements ahead of it.
        /// </summary>
        private void AddServicePart(XmlDocument xmlDoc)
        {
            try
            {
                AddElement(xmlDoc, "IED", "Services");
                AddElement(xmlDoc, "Services", "DynAssociation");
                AddElement(xmlDoc, "Services", "ConfDataSet", "max", "64", "maxAttributes", "128", "modify", "false");
                AddElement(xmlDoc, "Services", "GSESettings", "cbName", "Fix", "datSet", "Fix", "appID", "Dyn");
                AddElement(xmlDoc, "Services", "GOOSE", "max", "10");
                AddElement(xmlDoc, "Services", "FileHandling");
                AddElement(xmlDoc, "Services", "ConfLNs", "fixPrefix", "true", "fixLnInst", "true");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes one esel:Items record per GN item into a GNSettings Private, then the same for GP
        /// items into a GPSettings Private, both under the first IED. AddPrivateElement targets the
        /// last Private in the document, which is the one inserted just before each loop, because
        /// AddPrivateAtFirst places it directly before Services after any earlier Privates.
        /// </summary>
        private void AddGNGP(XmlDocument xmlDoc, GNConfigItemCollection GN, GPConfigItemCollection GP)
        {
            try
            {
                AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "GNSettings");
                for (int i = 0; i < GN.Count; i++)
                {
                    // DAName carries the DA's index in its dataset, and DOName the generated name
                    // that AddDataItem stored through SetGNGP_DOName.
                    this.AddPrivateElement(xmlDoc, "Private", "esel:Items", "Device", GN[i].DeviceName, "DeviceAddress"
                                            , GN[i].DeviceAddress, "PortNo", GN[i].Position, "DATASETNAME", GN[i].DataSetName, "DOName", GN[i].DoName, "DAName"
                                            , GN[i].Da.IndexInDataset.ToString(), "EXP", GN[i].Exp, "Label", GN[i].Label, "DefaultValue"
                                            , GN[i].Value, "DataItemName", GN[i].DataItemName.ToString(), "SLNo", GN[i].SlNo.ToString(), "ItemIndexInDataSet"
                                            , GN[i].ItemIndexInDataSet.ToString(), "ComplexExpStatus", GN[i].ComplexExpStatus, "ControlBlockRef"
                                            , GN[i].ControlBlockRef, "DatasetRef", GN[i].DatasetRef, "ApplicationID", GN[i].ApplicationID);
                }
                // The path has no [1], but AddPrivateAtFirst inserts into the first match, so this
                // Private also lands in the first IED.
                AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED']", "Private", "type", "GPSettings");
                for (int i = 0; i < GP.Count; i++)
                {
                    // GP items get an empty EXP and TrueValue and FalseValue attributes in place
                    // of the GN items' DefaultValue and ComplexExpStatus.
                    this.AddPrivateElement(xmlDoc, "Private", "esel:Items", "Device", GP[i].DeviceName, "DeviceAddress"
                                            , GP[i].DeviceAddress, "PortNo", GP[i].Position, "DATASETNAME", GP[i].DataSetName, "DOName", GP[i].DoName, "DAName"
                                            , GP[i].Da.IndexInDataset.ToString(), "EXP", "", "Label", GP[i].Label, "TrueValue", GP[i].TrueValue, "FalseValue", GP[i].FalseValue
                                            , "DataItemName", GP[i].DataItemName.ToString(), "SLNo", GP[i].SlNo.ToString(), "ItemIndexInDataSet"
                                            , GP[i].ItemIndexInDataSet.ToString(), "ControlBlockRef"
                                            , GP[i].ControlBlockRef, "DatasetRef", GP[i].DatasetRef, "ApplicationID", GP[i].ApplicationID);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the DataSet element for one dataset, its esel:DataSetInfo record, and one FCDA plus
        /// one esel:DataItemInfo per data item. The LDevice with its LN0 and PRVT LN is created on
        /// first use, so several datasets of one logical device share them.
        /// </summary>
        private void AddDataSet(XmlDocument xmlDoc, DataSet dataset)
        {
            try
            {

                // An empty IEDName, or one equal to LDName, means the dataset belongs to an IED
                // named after LDName with an LDevice whose inst is empty; for example IEDName ''
                // and LDName 'RTU1' targets IED 'RTU1', inst ''. CreateDataItemEntry applies the
                // same rule so its FCDA path finds this LDevice.
                string IEDName = dataset.IEDName;
                string LdInst = dataset.LDName;
                if (string.IsNullOrEmpty(IEDName) || IEDName.Equals(LdInst))
                {
                    IEDName = LdInst;
                    LdInst = "";
                }

                // If the IED element itself is absent, every path here matches nothing and the
                // helpers add nothing, yet the DataSetInfo record below is still written.
                XmlNodeList xnodelist = xmlDoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']" +
                        "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LdInst + "']");
                if (xnodelist.Count != 0)
                {
                    // An existing LDevice only gets the new DataSet appended to its LN0.
                    this.AddElementByPath(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']" +
                                       "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LdInst + "']/*[local-name()='LN0']"
                                       , "DataSet", "name", dataset.DataSetName);
                }
                else
                {
                    // A new LDevice gets an LN0 of type LN0 and one PRVT LN of type PRVT1 with
                    // inst 1; the FCDAs written later point at this LN through lnClass PRVT and
                    // lnInst 1.
                    this.AddElementByPath(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']" +
                                        "/*[local-name()='AccessPoint']/*[local-name()='Server']", "LDevice", "inst", LdInst);

                    this.AddElementByPath(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']" +
                                        "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LdInst + "']",
                                        "LN0", "lnClass", "LLN0", "lnType", "LN0", "inst", "", "desc", "Common Logical Node Information");
                    this.AddElementByPath(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']" +
                                        "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LdInst + "']",
                                        "LN", "lnType", "PRVT1", "lnClass", "PRVT", "inst", "1", "prefix", "", "desc", "Common Logical Node Information");

                    // The check looks for an existing DataSetInfo record inside any Private of the
                    // first IED, not for the Private itself; a DataSetInfo Private is added only
                    // when no record exists yet, which is the case when the first LDevice is
                    // created.
                    XmlNode DatasetInfoNode = xmlDoc.SelectSingleNode(@"/*[local-name()='SCL']/*[local-name()='IED'][1]/*[local-name()='Private']/*[local-name()= 'DataSetInfo']");
                    if (DatasetInfoNode == null)
                    {
                        this.AddPrivateAtFirst(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", "type", "DataSetInfo");
                    }

                    this.AddElementByPath(xmlDoc, "/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']" +
                                      "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + LdInst + "']/*[local-name()='LN0']"
                                      , "DataSet", "name", dataset.DataSetName);
                }

                // strIedname is IEDName without a leading 'IED_': 'IED_Relay1' gives 'Relay1'.
                // Names of three characters or fewer are kept as they are; 'IED_' alone becomes
                // empty, and since every string contains the empty string, Name is then DataSetRef
                // unchanged.
                string strIedname = "";
                if (dataset.IEDName.Length > 3)
                {
                    strIedname = dataset.IEDName.Substring(0, 4).Equals("IED_") ? dataset.IEDName.Remove(0, 4) : dataset.IEDName;
                }
                else
                {
                    strIedname = dataset.IEDName;
                }

                // isGOOSE is 0 when ISGoose is false; when ISGoose is true it is 1 if isGoose is
                // also true and 2 otherwise.
                int isgoose = 0;
                if (dataset.ISGoose)
                {
                    if (dataset.isGoose)
                    {
                        isgoose = 1;
                    }
                    else
                    {
                        isgoose = 2;
                    }
                }
                else
                {
                    isgoose = 0;
                }

                // Name is DataSetRef when it already contains strIedname, otherwise strIedname +
                // DataSetRef, so 'Relay1' and 'DS1' give 'Relay1DS1'. The record goes into the
                // last Private in the document, and each data item written below is nested in it
                // because it is then the last esel:DataSetInfo.
                this.AddPrivateElement(xmlDoc, "Private", "esel:DataSetInfo",
                                                "Name", (dataset.DataSetRef.Contains(strIedname)) ? dataset.DataSetRef : strIedname + dataset.DataSetRef,
                                                "StateChangeNo", dataset.StateChangeNo, "SeqNo", dataset.SeqNo.ToString(),
                                                "TestMode", dataset.TestMode ? "1" : "0", "ConfigRev", dataset.ConfigRev,
                                                "NeedComm", dataset.NeedCommissioning ? "1" : "0",
                                                "ShowLiveData", dataset.ShowLiveData ? "1" : "0", "GUID", ""
                                                , "MsgType", dataset.ISGoose ? "1" : "0"
                                                , "MinTime", dataset.MinTime,
                                                "MaxTime", dataset.MaxTime, "Multipler", dataset.Multipler,
                                                "IEDName", dataset.IEDName, "LDeviceName", dataset.LDName, "EnableGooseSim", dataset.EnableGooseSim ? "1" : "0"
                                                , "EnableSMVSim", dataset.EnableSmvSim ? "1" : "0", "SetInput", dataset.GNSelect ? "1" : "0", "SetOutput"
                                                , dataset.GPSelect ? "1" : "0", "SourceMACAdd"
                                                , dataset.SourceMACAddress, "isGOOSE", isgoose.ToString(), "DestMACAdd"
                                                , dataset.DestMACAddress, "SourceIPAdd", dataset.SrcIPAddress
                                                , "DestIPAdd", dataset.MulticastAddress, "CBRef"
                                                , dataset.ControlBlockRef
                        );

                XmlNodeList list = xmlDoc.GetElementsByTagName("DataSet");
                int count = list.Count;
                int iDODAIndex = 0;
                int daCnt = 0;
                int doCnt = 0;
                DA tempDA = null;
                // The item number and all struct-level counters restart for each dataset, so SlNo
                // starts at 0 in every dataset while the per-type counters keep running across
                // datasets.
                iItemCount = 0;
                for (int j = 0; j < 8; j++)
                {
                    iStructLevForGOOSE2[j] = 0;
                }
                iCurStructLevel = 0;
                // DADOIndex gives each direct DA and each DO a position in one sequence. Each step
                // emits the DA whose DADOIndex equals iDODAIndex, or else takes the next DO in
                // list order, using one index for the DO itself and letting GetDOs use those of
                // its contents. Example: DAs at 0 and 3 and one DO holding a DA at 2 give DA 0,
                // the DO with its DA, then DA 3. If an index matches no DA and no DO is left, the
                // index stops advancing and remaining steps add nothing.
                for (int i = 0; i < dataset.DAs.Count + dataset.DOs.Count; i++)
                {
                    IEnumerable<DA> res = from da in dataset.DAs.Cast<DA>() where da.DADOIndex == iDODAIndex select da;
                    if (res.Count() > 0)
                    {
                        tempDA = res.ElementAt(0);
                        this.CreateDataItemEntry(xmlDoc, dataset, tempDA, "", iItemCount);
                        iItemCount++;
                        daCnt++;
                        iDODAIndex++;
                    }
                    else if (dataset.DOs.Count > doCnt)
                    {
                        iDODAIndex++;
                        string DONames = "";
                        // DONames starts empty for each top-level DO, so the structure path
                        // recorded for its items begins with that DO's DOID.
                        this.GetDOs(xmlDoc, dataset, dataset.DOs[doCnt], ref iDODAIndex, ref DONames);
                        doCnt++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Walks one DO the way AddDataSet walks a dataset, emitting its DAs in DADOIndex order and
        /// recursing into inner DOs. iDODAIndex is shared by reference across the whole walk, and
        /// DONames carries the '|'-joined DOIDs from the top-level DO down to this one, which each
        /// data item receives as its structure path.
        /// </summary>
        private void GetDOs(XmlDocument xmlDoc, DataSet dataset, DO Do, ref int iDODAIndex, ref string DONames)
        {
            int daCnt = 0, doCnt = 0;
            DA tempDA = null;
            // Entering inner DO 'B' from 'A' turns DONames 'A' into 'A|B'.
            DONames = DONames + (DONames.Length == 0 ? Do.DOID : "|" + Do.DOID);

            // The counter for this depth is raised and every deeper one cleared, so a sibling
            // restarts numbering below it: after a top-level DO with two inner DOs the array reads
            // 1,2 then zeros, and the next top-level DO gives 2 then zeros. Depths of 8 or more
            // change no counter.
            if (iCurStructLevel < 8)
            {
                iStructLevForGOOSE2[iCurStructLevel]++;
            }
            if (iCurStructLevel < 7)
            {
                for (int j = iCurStructLevel + 1; j < 8; j++)
                {
                    iStructLevForGOOSE2[j] = 0;
                }
            }

            int iTempiDODAIndex = 0;
            for (int i = 0; i < Do.DAs.Count + Do.InnerDO.Count; i++)
            {
                iTempiDODAIndex = iDODAIndex;
                IEnumerable<DA> res = from da in Do.DAs.Cast<DA>() where da.DADOIndex == iTempiDODAIndex select da;
                if (res.Count() > 0)
                {
                    tempDA = res.ElementAt(0);
                    this.CreateDataItemEntry(xmlDoc, dataset, tempDA, DONames, iItemCount);
                    iItemCount++;
                    daCnt++;
                    iDODAIndex = iDODAIndex + 1;
                }
                else if (Do.InnerDO.Count > doCnt)
                {
                    iDODAIndex = iDODAIndex + 1;
                    // The depth is raised only for the recursive call and restored afterwards, and
                    // the inner DOID is cut off DONames again, so 'A|B' goes back to 'A' before
                    // the next sibling.
                    iCurStructLevel++;
                    this.GetDOs(xmlDoc, dataset, Do.InnerDO[doCnt], ref iDODAIndex, ref DONames);
                    iCurStructLevel--;
                    DONames = DONames.Remove(DONames.LastIndexOf("|"));
                    doCnt++;
                }
            }

        }

        /// <summary>
        /// Picks the generated DO name and DA name for a data item from its data type and raises
        /// that type's counter, so names are unique per type across every dataset of the run: the
        /// third Boolean item written becomes 'Boo002' with DA name 'boo'. Float items use
        /// iAnalogCnt. Types with no case get 'UnRec' names. The IED and LDevice names are then
        /// normalised as in AddDataSet before AddDataItem writes the entries.
        /// </summary>
        private void CreateDataItemEntry(XmlDocument xmlDoc, DataSet dataset, DA _da, string StructLevel, int ItemCnt)
        {

            string DOID, DAID;
            switch (_da.DataType)
            {
                case DA.DataTypes.Integer:
                    DOID = "Int" + this.iIntCnt.ToString("000"); //[15Nov2017] Unique IDENTIFIER FOR INT
                    DAID = "int";
                    XmlNodeList intDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iIntCnt++;
                    break;
                case DA.DataTypes.Boolean:
                    DOID = "Boo" + this.iBooCnt.ToString("000");
                    DAID = "boo";
                    XmlNodeList booDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iBooCnt++;
                    break;
                case DA.DataTypes.Bitstring:
                    DOID = "Bst" + this.iBStCnt.ToString("000");
                    DAID = "bst";
                    XmlNodeList bstDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iBStCnt++;
                    break;
                case DA.DataTypes.Originator:
                    DOID = "Originator" + this.iOriginatorCnt.ToString("000");
                    DAID = "originator";
                    XmlNodeList originatorDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iOriginatorCnt++;
                    break;
                case DA.DataTypes.Float:
                    DOID = "Flo" + this.iAnalogCnt.ToString("000");
                    DAID = "flo";
                    XmlNodeList floDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iAnalogCnt++;
                    break;
                case DA.DataTypes.UTCTimeStamp:
                    DOID = "Utc" + this.iTimeCnt.ToString("000");
                    DAID = "utc";
                    XmlNodeList timeDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iTimeCnt++;
                    break;
                case DA.DataTypes.Quality:
                    DOID = "Qual" + this.iQualCnt.ToString("000");
                    DAID = "qual";
                    XmlNodeList qualityDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iQualCnt++;
                    break;
                case DA.DataTypes.Enum:
                    DOID = "Enum" + this.iEnumCnt.ToString("000");
                    DAID = "enum";
                    XmlNodeList enumDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iEnumCnt++;
                    break;
                case DA.DataTypes.BitPair:
                    DOID = "Dna" + this.iBitPairCnt.ToString("000");
                    DAID = "dna";
                    XmlNodeList bitPairDataItems = xmlDoc.GetElementsByTagName("FCDA");
                    iBitPairCnt++;
                    break;
                case DA.DataTypes.CodedEnum:
                    DOID = "Bpa" + this.iCodedEnumCnt.ToString("000");
                    DAID = "bpa";
                    this.iCodedEnumCnt++;
                    break;
                case DA.DataTypes.VisibleString:
                    DOID = "Vst" + this.iVStCnt.ToString("000");
                    DAID = "vst";
                    this.iVStCnt++;
                    break;
                case DA.DataTypes.OctetString:
                    DOID = "OSt" + this.iOctetCnt.ToString("000");
                    DAID = "OSt";
                    this.iOctetCnt++;
                    break;
                case DA.DataTypes.UInt:
                    DOID = "UIn" + this.iUinCnt.ToString("000");
                    DAID = "UIn";
                    this.iUinCnt++;
                    break;
                default:
                    DOID = "UnRec" + this.iURecCnt.ToString("000");
                    DAID = "UnRec";
                    this.iURecCnt++;
                    break;
            }
            string IEDName = dataset.IEDName;
            string sLdevise = dataset.LDName;
            if (string.IsNullOrEmpty(IEDName) || IEDName.Equals(sLdevise))
            {
                IEDName = sLdevise;
                sLdevise = "";
            }
            AddDataItem(xmlDoc, DOID, DAID, _da, IEDName, sLdevise, dataset.DataSetName, StructLevel, ItemCnt);
        }

        /// <summary>
        /// Writes the FCDA into this dataset's DataSet element and the matching esel:DataItemInfo
        /// into the last esel:DataSetInfo record, which is the one AddDataSet has just created. The
        /// FCDA's doName and daName refer to the PRVT1 DO and DOType DA that AddDataTypeTemplates
        /// writes later from the same counters.
        /// </summary>
        private void AddDataItem(XmlDocument xmlDoc, string DOName, string DAName, DA da, string IEDName, string sLdevise, string DatasetName, string StructLevels, int ItemCnt)
        {
            try
            {
                string[] strSnos = new string[8];
                for (int i = 0; i < 8; i++)
                {
                    strSnos[i] = "0";
                }
                if (StructLevels != null && StructLevels != "")
                {
                    if (StructLevels.Contains("|"))
                    {
                        string[] strLevel = StructLevels.Split('|');
                        for (int i = 0; i < (strLevel.Length <= 8 ? strLevel.Length : 8); i++)
                        {
                            if (strLevel[i].Length > 0)
                            {
                                strSnos[i] = "1";
                            }
                        }
                    }
                    else
                    {
                        strSnos[0] = "1";
                    }

                }

                // The DataSet is located by IED name, LDevice inst and dataset name; if the same
                // LN0 holds several DataSets of that name, the last one receives the FCDA.
                this.AddElementByPath(xmlDoc, @"/*[local-name()='SCL']/*[local-name()='IED'][@name='" + IEDName + "']" +
                                       "/*[local-name()='AccessPoint']/*[local-name()='Server']/*[local-name()='LDevice'][@inst='" + sLdevise + "']" +
                                       "/*[local-name()='LN0']/*[local-name()='DataSet'][@name= '" + DatasetName + "']"
                                       , "FCDA", "ldInst", sLdevise, "prefix", "", "lnInst", "1", "lnClass", "PRVT", "doName",
                                        DOName, "daName", DAName, "fc", "ST");

                // A 15-character Bitstring default is passed through FormattingBits.DecodeBits;
                // other defaults are written as stored. Assigned input and output counts are
                // written only for GCX output, and negative counts become '0'. SlNo and
                // ItemIndexInDataSet equal ItemCnt and MSgItemNo is two more, so the third item,
                // ItemCnt 2, gets MSgItemNo 4. The StructLevel values are copied from
                // iStructLevForGOOSE2 as it stands for this item.
                this.AddPrivateElement(xmlDoc, "esel:DataSetInfo", "esel:DataItemInfo", "Name", DOName
                                                                    , "ShowLiveData", da.ShowLiveData ? "1" : "0"
                                                                    , "DefualtLabel", da.DefaultLabel
                                                                    , "DefualtValue", DAName == "bst" ? ((da.DefaultValue.Length == 15) ? FormattingBits.DecodeBits(da.DefaultValue) : da.DefaultValue) : da.DefaultValue
                                                                    , "SetInput", da.GNConfigured ? "1" : "0"
                                                                    , "SetOutput", da.GPConfigured ? "1" : "0"
                                                                    , "AssignedInputCnt", bIsGCX ? (da.GNCount >= 0 ? da.GNCount.ToString() : "0") : "0"
                                                                    , "AssignedOutputCnt", bIsGCX ? (da.GPCount >= 0 ? da.GPCount.ToString() : "0") : "0"
                                                                    , "SlNo", ItemCnt.ToString()
                                                                    , "MSgItemNo", (ItemCnt + 2).ToString()
                                                                    , "ItemIndexInDataSet", ItemCnt.ToString()
                                                                    , "DataITemName", da.Name, "StructLevel0", iStructLevForGOOSE2[0].ToString(), "StructLevel1", iStructLevForGOOSE2[1].ToString(),
                                                                    "StructLevel2", iStructLevForGOOSE2[2].ToString(), "StructLevel3", iStructLevForGOOSE2[3].ToString(),
                                                                    "StructLevel4", iStructLevForGOOSE2[4].ToString(), "StructLevel5", iStructLevForGOOSE2[5].ToString(),
                                                                    "StructLevel6", iStructLevForGOOSE2[6].ToString(), "StructLevel7", iStructLevForGOOSE2[7].ToString(), "SCLDetails", da.SCLDetails, "DOStructNames", StructLevels, "DataType", da.DataType.ToString());
                // Runs after the record is written, so the generated DO name is stored on GN and
                // GP items before AddGNGP writes them.
                SetGNGP_DOName(da, DOName);

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Stores DOName on every GN and GP item that FindByDA returns for this DA; a null result
        /// leaves that collection untouched.
        /// </summary>
        private void SetGNGP_DOName(DA da, string DOName)
        {
            GNConfigItem[] gnFound = m_GlobalVars.IEDColl.GNConfItems.FindByDA(da);
            if (gnFound != null)
            {
                for (int i = 0; i < gnFound.Length; i++)
                    gnFound[i].DoName = DOName;
            }

            GPConfigItem[] gpFound = m_GlobalVars.IEDColl.GPConfItems.FindByDA(da);
            if (gpFound != null)
            {
                for (int i = 0; i < gpFound.Length; i++)
                    gpFound[i].DoName = DOName;
            }
        }

        private void SetWidgetItems_DOName(DA da, string DOName)
        {
            if (oDocForWidgetConf != null)
            {
                XmlNode _nodeWidgetPos = oDocForWidgetConf.SelectSingleNode(@"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@type='WidGetConf']/*[local-name()='GooseWidgetFile']
                                                        /*[local-name()='WidgetPosition'][@DataItemNameForWidget='" + da.ControlBlockRef + "|" + da.DatasetRef + "|" + da.ApplicationID + "|" + da.IndexInDataset + "|" + da.Dataset.SourceMACAddress + "']");
            }
        }

        /// <summary>
        /// Appends to the last element in document order whose tag name equals ParentNode. Callers
        /// depend on this: each "IED", "ConnectedAP", "GOOSE" or "Address" call targets the one
        /// created most recently. If no such element exists, nothing is added and no error is
        /// raised.
        /// </summary>
        private void AddElement(XmlDocument xmlDoc, string ParentNode, string ElementName, params string[] Attributes)
        {
            try
            {
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName(ParentNode);
                if (xnodelist.Count == 0)
                {
                    return;
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.iec.ch/61850/2003/SCL");
                if (Attributes.Length > 0)
                {
                    // Attributes are name/value pairs. A missing or null value is caught and
                    // becomes empty, so an odd-length list gives its last name an empty value. An
                    // empty SourceMAC value is replaced by a fixed fallback string; other empty
                    // values stay empty.
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        string strValue = string.Empty;
                        try
                        {
                            strValue = Attributes.GetValue(i + 1).ToString();
                        }
                        catch
                        {

                        }

                        if (string.IsNullOrEmpty(strValue) && Attributes.GetValue(i).ToString() == "SourceMAC")
                        {
                            strValue = "AB-CD-EF-00-00-00";
                        }
                        else if (string.IsNullOrEmpty(strValue))
                        {
                            strValue = "";
                        }
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), strValue);
                    }
                }
                xnodelist.Item(xnodelist.Count - 1).AppendChild(Node);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Creates an element in the namespace bound to the esel prefix on the root and appends it
        /// to the last element whose qualified name equals ParentNode, so 'Private' matches only
        /// unprefixed Private elements and 'esel:DataSetInfo' only prefixed records. Unlike
        /// AddElement, a null attribute value or an odd-length list throws inside the loop, the
        /// element is not added and the error is logged.
        /// </summary>
        public void AddPrivateElement(XmlDocument xmlDoc, string ParentNode, string ElementName, params string[] Attributes)
        {
            try
            {
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName(ParentNode);
                if (xnodelist.Count == 0)
                {
                    return;
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.selinc.com/2006/61850");
                if (Attributes.Length > 0)
                {
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), Attributes.GetValue(i + 1).ToString());
                    }
                }
                xnodelist.Item(xnodelist.Count - 1).AppendChild(Node);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same as AddPrivateElement, except that the parent is the last node matched by the XPath
        /// ParentNodePath; no match adds nothing.
        /// </summary>
        public void AddPrivateElementInaPath(XmlDocument xmlDoc, string ParentNodePath, string ElementName, params string[] Attributes)
        {
            try
            {
                XmlNodeList xnodelist = xmlDoc.SelectNodes(ParentNodePath);
                if (xnodelist.Count == 0)
                {
                    return;
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.selinc.com/2006/61850");
                if (Attributes.Length > 0)
                {
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), Attributes.GetValue(i + 1).ToString());
                    }
                }
                xnodelist.Item(xnodelist.Count - 1).AppendChild(Node);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Appends to the given node directly; a null node, such as a failed SelectSingleNode
        /// result, adds nothing and logs nothing.
        /// </summary>
        public void AddPrivateElementInaPath(XmlDocument xmlDoc, XmlNode ParentNode, string ElementName, params string[] Attributes)
        {
            try
            {
                if (ParentNode == null)
                {
                    return;
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.selinc.com/2006/61850");
                if (Attributes.Length > 0)
                {
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), Attributes.GetValue(i + 1).ToString());
                    }
                }
                ParentNode.AppendChild(Node);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Like AddElement, but also sets the element text to Value, which is how P, MinTime,
        /// MaxTime and EnumVal carry their content. Attribute values are not guarded: a null value
        /// or an odd-length list throws, the element is not added and the error is logged.
        /// </summary>
        private void AddElementWithVals(XmlDocument xmlDoc, string ParentNode, string ElementName, string Value, params string[] Attributes)
        {
            try
            {
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName(ParentNode);
                if (xnodelist.Count == 0)
                {
                    return;
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.iec.ch/61850/2003/SCL");
                if (Attributes.Length > 0)
                {
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), Attributes.GetValue(i + 1).ToString());
                    }
                }
                Node.InnerText = Value;
                xnodelist.Item(xnodelist.Count - 1).AppendChild(Node);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Appends an SCL-namespace element to the last node matched by the XPath ParentPath; when
        /// nothing matches, nothing is added and nothing is logged. Callers build paths with
        /// local-name(), so no namespace manager is needed for the default namespace.
        /// </summary>
        private void AddElementByPath(XmlDocument xmlDoc, string ParentPath, string ElementName, params string[] Attributes)
        {
            try
            {
                XmlNodeList xnodelist = xmlDoc.SelectNodes(ParentPath);
                if (xnodelist.Count == 0)
                {
                    return;
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.iec.ch/61850/2003/SCL");
                if (Attributes.Length > 0)
                {
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), Attributes.GetValue(i + 1).ToString());
                    }
                }
                xnodelist.Item(xnodelist.Count - 1).AppendChild(Node);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void AddDatasetElementByPath(XmlDocument xmlDoc, string ParentPath, string ElementName, params string[] Attributes)
        {
            try
            {
                XmlNodeList xnodelist = xmlDoc.SelectNodes(ParentPath);
                if (xnodelist.Count == 0)
                {
                    return;
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.iec.ch/61850/2003/SCL");
                if (Attributes.Length > 0)
                {
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), Attributes.GetValue(i + 1).ToString());
                    }
                }
                XmlNodeList _LnNodes = xmlDoc.SelectNodes(ParentPath + "/*[local-name() = 'LN']");
                xnodelist.Item(0).InsertBefore(Node, _LnNodes[0]);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Places the element in the first node matched by ParentPath that has no Private child
        /// yet. This lets several GOOSE entries with the same ldInst and cbName each receive one
        /// Private. For example, with three matches where the first two already hold a Private, the
        /// third gets it.
        /// </summary>
        public void AddPrivateMACAddress(XmlDocument xmlDoc, string ParentPath, string ElementName, params string[] Attributes)
        {
            try
            {
                XmlNodeList _lstTempNodes = xmlDoc.SelectNodes(ParentPath);
                if (_lstTempNodes.Count == 0)
                {
                    return;
                }
                XmlNode _ndTempRes = null;
                string xmlexp = ParentPath + "/*[local-name()='Private']";
                XmlNodeList _lstTempRes = xmlDoc.SelectNodes(xmlexp);

                if (_lstTempRes.Count == 0)
                {
                    _ndTempRes = _lstTempNodes.Item(0);
                }
                else
                {
                    // When every match already holds a Private, lstcount equals the match count,
                    // Item returns null and the insertion throws; the catch logs it and nothing is
                    // added.
                    int lstcount = 0;
                    foreach (XmlNode xmlNode in _lstTempNodes)
                    {
                        bool privateNode = false;
                        foreach (XmlNode childNode in xmlNode.ChildNodes)
                        {
                            if (childNode.Name.Equals("Private"))
                            {
                                privateNode = true;
                                break;
                            }
                        }
                        if (!privateNode)
                        {
                            break;
                        }
                        lstcount++;
                    }
                    _ndTempRes = _lstTempNodes.Item(lstcount);
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.iec.ch/61850/2003/SCL");
                if (Attributes.Length > 0)
                {
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), Attributes.GetValue(i + 1).ToString());
                    }
                }
                // GSE elements have no Services child, so the reference node is null and
                // InsertBefore appends the Private as the last child, after MaxTime.
                XmlNodeList _LnNodes = xmlDoc.SelectNodes(ParentPath + "/*[local-name() = 'Services']");
                _ndTempRes.InsertBefore(Node, _LnNodes[0]);

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Inserts into the first node matched by ParentPath, just before the first Services
        /// element found under the matches. For an IED with Services this puts the new element
        /// after earlier Privates and ahead of Services, so Privates stay in creation order at the
        /// top; without Services the reference is null and the element is appended at the end, as
        /// for the SV element under the root. With no match, nothing is added.
        /// </summary>
        public void AddPrivateAtFirst(XmlDocument xmlDoc, string ParentPath, string ElementName, params string[] Attributes)
        {
            try
            {
                XmlNodeList xnodelist = xmlDoc.SelectNodes(ParentPath);
                if (xnodelist.Count == 0)
                {
                    return;
                }

                XmlElement Node = xmlDoc.CreateElement(ElementName, "http://www.iec.ch/61850/2003/SCL");
                if (Attributes.Length > 0)
                {
                    for (int i = 0; i < Attributes.Length; i += 2)
                    {
                        Node.SetAttribute(Attributes.GetValue(i).ToString(), Attributes.GetValue(i + 1).ToString());
                    }
                }
                XmlNodeList _LnNodes = xmlDoc.SelectNodes(ParentPath + "/*[local-name() = 'Services']");
                xnodelist.Item(0).InsertBefore(Node, _LnNodes[0]);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes one esel:GSSEDATASETINFO record for a GSSE dataset into the last Private, then
        /// one esel:GSSEDataItemInfo per DA into that record, since it is then the last one with
        /// that name. Items 0 to 31 are named DNA000 to DNA031 and later ones USt032, USt033 and so
        /// on, and each name is stored on matching GN and GP items. SlNo and MSgItemNo both come
        /// from the DA's IndexInDataset, and all struct levels are written as 0.
        /// </summary>
        private void AddGSSEMessage(XmlDocument xmlDoc, DataSet dataset)
        {
            string DaName = "";
            // Totalbit is the number of DAs in the dataset; TestMode appears twice in the pair
            // list, and the second SetAttribute writes the same value again.
            AddPrivateElement(xmlDoc, "Private", "esel:GSSEDATASETINFO", "ApplicationID", dataset.IEDName, "Totalbit", dataset.DAs.Count.ToString(),
                    "PhaseID", dataset.ApplicationID, "TestMode", dataset.TestMode.ToString(), "MACAddress", dataset.DestMACAddress, "VLANID", dataset.VLANID,
                    "Priority", dataset.VLANPriority, "ShowLiveData", dataset.ShowLiveData.ToString()
                , "TestMode", dataset.TestMode.ToString()
                );

            for (int i = 0; i < dataset.DAs.Count; i++)
            {
                DaName = (i < 32 ? ("DNA") : "USt") + i.ToString("000");
                AddPrivateElement(xmlDoc, "esel:GSSEDATASETINFO", "esel:GSSEDataItemInfo", "Name", DaName
                                                    , "ApplicationID", dataset.IEDName
                                                    , "ShowLiveData", dataset.DAs[i].ShowLiveData.ToString()
                                                    , "DefualtLabel", dataset.DAs[i].DefaultLabel
                                                    , "DefualtValue", dataset.DAs[i].DefaultValue
                                                    , "SetInput", dataset.DAs[i].GNConfigured.ToString()
                                                    , "SetOutput", dataset.DAs[i].GPConfigured.ToString()
                                                    , "AssignedInputCnt", dataset.DAs[i].GNCount >= 0 ? dataset.DAs[i].GNCount.ToString() : "0"
                                                    , "AssignedOutputCnt", dataset.DAs[i].GPCount >= 0 ? dataset.DAs[i].GPCount.ToString() : "0"
                                                    , "SlNo", dataset.DAs[i].IndexInDataset.ToString()
                                                    , "MSgItemNo", dataset.DAs[i].IndexInDataset.ToString()
                                                    , "DataITemName", "0"
                                                    , "StructLevel0", "0", "StructLevel1", "0",
                                                    "StructLevel2", "0", "StructLevel3", "0",
                                                    "StructLevel4", "0", "StructLevel5", "0",
                                                    "StructLevel6", "0", "StructLevel7", "0", "SCLDetails", dataset.DAs[i].SCLDetails);

                SetGNGP_DOName(dataset.DAs[i], DaName);

            }

        }
    }
}
