/*
 * Hosts two embedded forms as tabs of a Syncfusion tab control: the widget configuration form on
 * tab 0 and the annunciator panel on tab 1. Selecting the panel tab redraws its widgets and starts
 * a background thread that drains report entries from the queue in GlobalVariables. That thread
 * parses each entry into leaf values, matched by dataset name against ReportLEAFStructLst, and
 * forwards each resulting leaf to the panel. Selecting another tab clears the shared run flag and
 * aborts that thread. The remaining public methods pass calls straight through to one of the two
 * embedded forms.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;

namespace Obsaro
{
    [Serializable()]
    public partial class frmAnnunciatorContainer : Form
    {
        GlobalVariables m_GlobalVars = null;
        public frmAnnuaciationPanel m_AnnunciatorPanel = null;
        public frmWidgetConf _frmWidgetConf = null;
        /// <summary>
        /// Reader thread running LookForLeaves; a new one is created each time the panel tab is
        /// selected.
        /// </summary>
        Thread thLEAFThread = null;
        /// <summary>
        /// Run flag polled by LookForLeaves; set before the thread starts and cleared to end its
        /// loop.
        /// </summary>
        bool m_bCanUpdateValue = false;

        /// <summary>
        /// True only while tab index 0, the configuration tab hosting _frmWidgetConf, is selected.
        /// </summary>
        public bool IsGooseSelected
        {
            get
            {
                if (tbWindgetConf.SelectedIndex == 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// InitializeComponent must run first because the tab pages it creates receive the embedded
        /// forms. SetCultureInfo comes last because it also calls into _frmWidgetConf.
        /// </summary>
        public frmAnnunciatorContainer(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            ThemeHelper objthm = new ThemeHelper();
            GStaticVars.SetTheme(this);
            m_AnnunciatorPanel = new frmAnnuaciationPanel(m_GlobalVars,true);
            // A Form must have TopLevel false before WinForms lets it be added to another
            // control's Controls collection.
            m_AnnunciatorPanel.TopLevel = false;
            m_AnnunciatorPanel.Dock = DockStyle.Fill;
            m_AnnunciatorPanel.FormBorderStyle = FormBorderStyle.None;
            // TabPages[1] is the panel tab, because the designer adds tabAnnunciatorConfig first
            // and tabAnnunciatorPanel second.
            tbWindgetConf.TabPages[1].Controls.Add(m_AnnunciatorPanel);
            m_AnnunciatorPanel.Show();

            _frmWidgetConf = new frmWidgetConf(m_GlobalVars, true);
            _frmWidgetConf.TopLevel = false;
            _frmWidgetConf.FormBorderStyle = FormBorderStyle.None;
            _frmWidgetConf.Dock = DockStyle.Fill;
            _frmWidgetConf.Show();
            tbWindgetConf.TabPages[0].Controls.Add(_frmWidgetConf);

            SetCultureInfo();
        }
        private void stratUpdateThread()
        {
            // The flag is set before Start so the new thread's loop does not exit on its first
            // check.
            m_bCanUpdateValue = true;
            thLEAFThread = new Thread(LookForLeaves);
            thLEAFThread.Start();
        }
        /// <summary>
        /// Loops until m_bCanUpdateValue is cleared, draining every queued report on each pass.
        /// Null reports and null leaves are skipped. Any exception ends the loop silently, and the
        /// thread with it.
        /// </summary>
        private void LookForLeaves()
        {
            try
            {
                while (m_bCanUpdateValue)
                {
                    while (m_GlobalVars.ReportAnnunciatorQueue.Count > 0)
                    {
                        ReportStruct objectValue = m_GlobalVars.ReportAnnunciatorQueue.Dequeue();
                        if (objectValue != null)
                        {
                            List<LEAF> lst = fillReportLeaf(objectValue);
                            foreach (LEAF leaf in lst)
                            {
                                if (leaf != null)
                                {
                                    DataSetItemValueChange(leaf);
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
        /// Splits the report buffer into lines. Each line holds a leaf index, a report name and an
        /// optional third field of '|' separated values. For "3,rptA,1|0|5" the index is 3 and the
        /// items are ["1","0","5"]. For "3,7" there are only two fields, so the second field is
        /// used as the data and the items are ["7"].
        /// </summary>
        private List<LEAF> fillReportLeaf(ReportStruct objectValue)
        {
            List<LEAF> lstLEAF = new List<LEAF>();
            LEAF leaf = null;
            try
            {
                //the string with different Leaf values are splited by '\n'
                string[] sArray = objectValue.gReportStringDataBuff.Split(new string[] { "\n" }, StringSplitOptions.None);
                foreach (string sLine in sArray)
                {
                    //extrace the LEAF sequence number (index of the dataset leaves)
                    //the '|' as divider to split the Leaf values
                    int iLEAFseq = int.Parse(sLine.Split(',')[0]);
                    string sSelectedReportToConnect = sLine.Split(',')[1];
                    string[] sDataItem;
                    if (sLine.Split(',').Length > 2)
                    {
                        string sReportData = sLine.Split(',')[2];
                        sDataItem = sReportData.Split('|');
                    }
                    else
                    {
                        string sReportData = sLine.Split(',')[1];
                        sDataItem = sReportData.Split(new char[] { '|' });
                    }
                    // Only entries whose dtSetName equals the report's DatSetName are used, and
                    // the leaf is taken by index from that entry's dataset.
                    foreach (RptLEAFStruct rstrLeaf in m_GlobalVars.ReportLEAFStructLst)
                    {
                        if (rstrLeaf.dtSetName != objectValue.DatSetName)
                        {
                            continue;
                        }
                        LEAF parentLeaf = rstrLeaf.rptDataset.Leaves[iLEAFseq];
                        leaf = parentLeaf;
                        // Datasets with neither DAs nor DOs are skipped.
                        if ((rstrLeaf.rptDataset.Leaves.Count <= iLEAFseq) ||(rstrLeaf.rptDataset.DAs.Count + rstrLeaf.rptDataset.DOs.Count == 0))
                            continue;
                        
                        bool bIsFoundDA = false;
                        foreach (DA da in rstrLeaf.rptDataset.DAs)
                        {
                            // A direct DA match only needs the first value, trimmed.
                            if (da.SclLeaf.LeafName == rstrLeaf.rptLEAF.LeafName)
                            {
                                leaf.DefaultValue = sDataItem[0].Trim();
                                bIsFoundDA = true;
                                break;
                            }
                        }
                        if(!bIsFoundDA)
                        {
                            for (int i1 = 0; i1 < rstrLeaf.rptDataset.DOs.Count; i1++)
                            {
                                DO _do = rstrLeaf.rptDataset.DOs[i1];
                                // Otherwise the first DO whose leaf name appears inside the leaf's
                                // name is walked from value 0 by findNextDaEx.
                                if (leaf.LeafName.Contains(_do.SclLeaf.LeafName))
                                {
                                    int itemIndex = 0;
                                    findNextDaEx(ref _do, sDataItem, ref itemIndex, ref leaf);
                                    bIsFoundDA = true;
                                    break;
                                }
                            }
                        }
                    }
                    // A leaf is added once per line. If nothing matched on the first line, it is
                    // null, and LookForLeaves skips null leaves.
                    lstLEAF.Add(leaf);
                }
            }
            catch
            {
            }
            return lstLEAF;
        }

        /// <summary>
        /// Walks a DO tree and hands out the report values in order, giving each visited DA the
        /// value at itemIndex. Because itemIndex is passed by ref, values consumed inside nested
        /// DOs are not reused by the caller. When a DA's leaf name equals refLEAF's name, refLEAF
        /// gets that value too. The method always returns true.
        /// </summary>
        private bool findNextDaEx(ref DO _do, string[] dataItem, ref int itemIndex, ref LEAF refLEAF)
        {
            if (_do.DAs.Count > 0 && _do.InnerDO.Count > 0)
            {
                // When the DO has both DAs and inner DOs, the one with the smaller DADOIndex
                // consumes values first.
                if (_do.DAs[0].DADOIndex < _do.InnerDO[0].DADOIndex)
                {
                    bool isFound = false;
                    // In this branch all DAs take values with no early break, so itemIndex moves
                    // past every DA. Inner DOs are visited only if no DA matched.
                    foreach (DA da in _do.DAs)
                    {
                        da.DefaultValue = dataItem[itemIndex];
                        if (da.SclLeaf.LeafName == refLEAF.LeafName)
                        {
                            refLEAF.DefaultValue = dataItem[itemIndex];
                            isFound = true;
                        }
                        itemIndex = itemIndex + 1;
                    }
                    if (!isFound)
                    {
                        for(int i=0;i< _do.InnerDO.Count; i++)
                        {
                            DO iDO = _do.InnerDO[i];
                            findNextDaEx(ref iDO, dataItem, ref itemIndex, ref refLEAF);
                        }
                    }
                }
                else
                {
                    // Here the inner DOs consume values first, then the DAs. A match breaks
                    // without advancing itemIndex.
                    for (int i = 0; i < _do.InnerDO.Count; i++)
                    {
                        DO iDO = _do.InnerDO[i];
                        findNextDaEx(ref iDO, dataItem, ref itemIndex, ref refLEAF);
                    }
                    foreach (DA da in _do.DAs)
                    {
                        da.DefaultValue = dataItem[itemIndex];
                        if (da.SclLeaf.LeafName == refLEAF.LeafName)
                        {
                            refLEAF.DefaultValue = dataItem[itemIndex];
                            break;
                        }
                        itemIndex = itemIndex + 1;
                    }
                }
            }
            else
            {
                // Example: DAs stVal and q, items ["1","0000"], target leaf q. stVal gets "1",
                // itemIndex becomes 1, then q gets "0000", matches, and the loop stops.
                bool isFound = false;
                foreach (DA da in _do.DAs)
                {
                    da.DefaultValue = dataItem[itemIndex];
                    if (da.SclLeaf.LeafName == refLEAF.LeafName)
                    {
                        refLEAF.DefaultValue = dataItem[itemIndex];
                        isFound = true;
                        break;
                    }
                    itemIndex = itemIndex + 1;
                }
                if (!isFound)
                {
                    for (int i = 0; i < _do.InnerDO.Count; i++)
                    {
                        DO iDO = _do.InnerDO[i];                        
                        findNextDaEx(ref iDO, dataItem, ref itemIndex, ref refLEAF);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The flag is cleared first so the loop can also end on its own. Exceptions from Abort are
        /// logged, not rethrown.
        /// </summary>
        public void StopUpdateTrend()
        {
            try
            {
                m_bCanUpdateValue = false;
                if (thLEAFThread != null)// abort the update thread
                    thLEAFThread.Abort();
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// These three methods only forward the call to the matching embedded form.
        /// </summary>
        public void ClearAll()
        {
            _frmWidgetConf.ClearAll();
        }
        public void WidgetTypeSetting(bool lValue)
        {
            m_AnnunciatorPanel.WidgetTypeSetting(lValue);
        }
        public void DrawWidgets(bool fileload)
        {
            m_AnnunciatorPanel.DrawWidgets(fileload);
        }

        /// <summary>
        /// Looks up the resource base name for "frmWidgetConf" and resolves it in the assembly
        /// containing frmParent. On any failure the error is logged, and the designer texts stay on
        /// the tabs.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                string xmlPath = GStaticVars.GetLanguageResourceFile("frmWidgetConf");
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(xmlPath,
                        typeof(frmParent).Assembly);
                tabAnnunciatorConfig.Text = rm.GetString("String47");//"Annunciator Configuration";
                tabAnnunciatorPanel.Text = rm.GetString("String46");// "     Annunciator Panel     ";
                _frmWidgetConf.SetCultureInfo();
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }
        /// <summary>
        /// Both overloads drop the update when no panel exists.
        /// </summary>
        public void DataSetItemValueChange(DA _da)
        {
            if (m_AnnunciatorPanel != null)
            {
                m_AnnunciatorPanel.DataSetItemValueChange(_da);
            }
        }
        public void DataSetItemValueChange(LEAF _leaf)
        {
            if (m_AnnunciatorPanel != null)
            {
                m_AnnunciatorPanel.DataSetItemValueChange(_leaf);
            }
        }
        private void frmWidgetConfigContainer_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forwards a source MAC address change to the panel when one exists.
        /// </summary>
        internal void refillSourceMACAddress(string newSourceMAC,string oldSourceMACAddress)
        {
            if (m_AnnunciatorPanel != null)
            {
                
                m_AnnunciatorPanel.refillSourceMACAddress(newSourceMAC, oldSourceMACAddress);
            }
        }

        /// <summary>
        /// Index 1 is the panel tab: each time it is selected the active layout is drawn and a new
        /// reader thread starts; the thread is stopped when any other tab is selected.
        /// </summary>
        private void tbWindgetConf_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbWindgetConf.SelectedIndex == 1)
            {
                // Widgets are drawn before the reader starts, so incoming leaf updates reach the
                // freshly drawn layout.
                DrawWidgets(true);
                stratUpdateThread();
            }
            else
            {
                m_bCanUpdateValue = false;
                StopUpdateTrend();
            }
        }
    }
}
