/*
 * Holds one logical device's names and indexes, the expected numbers of variables, BRCBs, URCBs,
 * GOCBs and datasets, and the lists that hold those items, along with display and comparison
 * flags. The constructor creates every list empty, and callers fill those public lists directly.
 * The three Find methods search Datasets by reference, name or a reference triple.
 * FreeAllocatedMemoryForLeaf releases unmanaged memory held by the leaves. Clone builds an
 * independent copy whose lists are rebuilt from clones of their elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obsaro
{
    [Serializable]
    public class LogicalDevice : ICloneable
    {
        #region Parameters
        private string sServerName;
        private string sDomainName;
        private string sLDName;
        /// <summary>
        /// The NoOf counts are stored exactly as passed to the constructor and nothing here updates
        /// them when items are added to the lists, so they can differ from the actual list sizes.
        /// </summary>
        private int iNoOfVars;
        private int iNoOfBRCBs;
        private int iNoOfURCBs;
        private int iNoOfGOCBs;
        private int iNoOfDataSets;
        private string sIEDName;
        private int iDomainIndex;
        private int iServerIndex;
        private bool bIsDisplayed = false;
        /// <summary>
        /// Set only by the constructor and exposed read-only through HasCongifuration, so it cannot
        /// change after construction.
        /// </summary>
        private bool bHasConfiguration;
        private bool bHasGooseDataset;
        /// <summary>
        /// The five lists are public fields: the constructor creates them empty, callers add items
        /// directly, and Clone replaces them with new lists.
        /// </summary>
        public List<LEAF> Leaves;
        public List<RCB_INFO> BRCBs;
        public List<RCB_INFO> URCBs;
        public List<GOCBINFO> GOCBs;
        public List<DataSet> Datasets;
        private bool bIsAllBRCBEnabled = false;
        private bool bIsAllURCBEnabled = false;
        private bool bIsAllBRCBShowLiveData = false;
        private bool bIsAllURCBShowLiveData = false;
        /// <summary>
        /// Every new instance starts as New; only the setter or Clone changes it.
        /// </summary>
        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;
        private bool bReportEnabled = false;
        private bool bIsReportShowLiveData = false;
        #endregion
        #region Constructor
        /// <summary>
        /// LDName starts equal to DomainName and HasGooseDataset starts false. ServerIndex and the
        /// configuration flag can be set only here, because their properties have no setter.
        /// </summary>
        public LogicalDevice(string IEDName, string DomainName, int NoOfDataSets, int NoOfVars, int NoOfBRCBs, int NoOfURCBs, int NoOfGOCBs, string ServerName, int ServerIndex, int DomainIndex, bool HasConfigured)
        {
            iNoOfVars = NoOfVars;
            iNoOfBRCBs = NoOfBRCBs;
            iNoOfURCBs = NoOfURCBs;
            iNoOfGOCBs = NoOfGOCBs;
            iNoOfDataSets = NoOfDataSets;
            Datasets = new List<DataSet>();
            Leaves = new List<LEAF>();
            BRCBs = new List<RCB_INFO>();
            URCBs = new List<RCB_INFO>();
            GOCBs = new List<GOCBINFO>();
            this.DomainName = DomainName;
            this.IEDName = IEDName;
            this.ServerName = ServerName;
            iDomainIndex = DomainIndex;
            iServerIndex = ServerIndex;
            bHasConfiguration = HasConfigured;
            LDName = DomainName;
        } 
        #endregion

        #region Properties
        public bool AllReportEnabled 
        { 
            get { return bReportEnabled; } 
            set { bReportEnabled = value; }
        }

        public bool AllReportShowLiveData
        {
            get { return bIsReportShowLiveData; }
            set { bIsReportShowLiveData = value; }
        }

        /// <summary>
        /// Clone does not copy this property, so a cloned device starts with it null.
        /// </summary>
        public string LoadingSource { get; set; }	
        public bool IsAllBRCBEnabled 
        {
            get { return bIsAllBRCBEnabled; } 
            set { bIsAllBRCBEnabled = value; }
        }
        public bool IsAllURCBEnabled
        {
            get { return bIsAllURCBEnabled; } 
            set { bIsAllURCBEnabled = value; }
        }
        public bool IsAllBRCBShowLiveData
        {
            get { return bIsAllBRCBShowLiveData; }
            set { bIsAllBRCBShowLiveData = value; }
        }
        public bool IsAllURCBShowLiveData
        {
            get { return bIsAllURCBShowLiveData; }
            set { bIsAllURCBShowLiveData = value; }
        }
        public IEDs.CompareStatuses CompareStatus
        {
            get { return _CompareStatus; }
            set { _CompareStatus = value; }
        }
        public int DomainIndex
        {
            get { return iDomainIndex; }
            set { iDomainIndex = value; }
        }
        public int ServerIndex
        {
            get { return iServerIndex; }
        }
        public bool IsDisplayed
        {
            get { return bIsDisplayed; }
            set { bIsDisplayed = value; }
        }

        public string LDName
        {
            get { return sLDName; }
            set { sLDName = value; }
        }
        public string ServerName
        {
            get { return sServerName; }
            set { sServerName = value; }
        }
        public string IEDName
        {
            get { return sIEDName; }
            set { sIEDName = value; }
        }
        public string DomainName
        {
            get { return sDomainName; }
            set { sDomainName = value; }
        }
        public int NoOfVars
        {
            get { return iNoOfVars; }
            set { iNoOfVars = value; }
        }
        public int NoOfBRCBs
        {
            get { return iNoOfBRCBs; }
            set { iNoOfBRCBs = value; }
        }
        public int NoOfURCBs
        {
            get { return iNoOfURCBs; }
            set { iNoOfURCBs = value; }
        }
        public int NoOfGOCBs
        {
            get { return iNoOfGOCBs; }
            set { iNoOfGOCBs = value; }
        }
        public int NoOfDataSets
        {
            get { return iNoOfDataSets; }
            set { iNoOfDataSets = value; }
        }
        public bool HasCongifuration
        {
            get { return bHasConfiguration; }
        }
        public bool HasGooseDataset
        {
            get { return bHasGooseDataset; }
            set { bHasGooseDataset = value; }
        } 
        #endregion
        #region Public Members
        /// <summary>
        /// Returns the first dataset whose ApplicationID, ControlBlockRef and DataSetRef all match,
        /// each compared case-insensitively under the current culture, so a stored "LD0/DS1"
        /// matches a request for "ld0/ds1". The whole list is filtered into an array before the
        /// first element is taken, so with duplicates the earliest in list order wins. Returns null
        /// when nothing matches.
        /// </summary>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID)
        {
            DataSet[] _dtset = (from DataSet dtset in Datasets
                                where dtset.ApplicationID.Equals(ApplicationID, StringComparison.CurrentCultureIgnoreCase) && dtset.ControlBlockRef.Equals(ControlBlockRef, StringComparison.CurrentCultureIgnoreCase)
                                && dtset.DataSetRef.Equals(DatasetRef, StringComparison.CurrentCultureIgnoreCase)
                                select dtset).ToArray();
            if (_dtset.Count() > 0)
            {
                return _dtset.ElementAt(0);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Same first-match lookup, on DataSetName alone; returns null when no dataset has that
        /// name.
        /// </summary>
        public DataSet FindDataSetByName(string DatasetName)
        {
            DataSet[] _dtset = (from DataSet dtset in Datasets
                                where dtset.DataSetName.Equals(DatasetName, StringComparison.CurrentCultureIgnoreCase)
                                select dtset).ToArray();
            if (_dtset.Count() > 0)
            {
                return _dtset.ElementAt(0);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Same lookup on DataSetRef alone, ignoring control block and application ID, so two
        /// datasets that share a reference under different control blocks yield the one added
        /// first.
        /// </summary>
        public DataSet FindDataSetByRef(string DatasetRef)
        {
            DataSet[] _dtset = (from DataSet dtset in Datasets
                                where dtset.DataSetRef.Equals(DatasetRef, StringComparison.CurrentCultureIgnoreCase)
                                select dtset).ToArray();
            if (_dtset.Count() > 0)
            {
                return _dtset.ElementAt(0);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Releases the unmanaged block each leaf points to with Marshal.FreeHGlobal and skips
        /// leaves whose pointer is IntPtr.Zero. The leaves stay in the list. An exception ends the
        /// loop and is written to the log instead of reaching the caller, so leaves after the
        /// failing one are not freed.
        /// </summary>
        public void FreeAllocatedMemoryForLeaf() 
        {

            try
            {
                if (Leaves.Count > 0)
                {
                    foreach (LEAF ld in Leaves)
                    {
                        if (ld._DllPntr != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(ld._DllPntr);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Passes the constructor arguments first, then lets the object initializer overwrite
        /// values. Because the initializer runs after the constructor, LDName replaces the
        /// DomainName default, so a renamed device keeps its name. Each list is rebuilt from its
        /// elements' own Clone results, so adding to or removing from the copy's lists leaves the
        /// original's lists unchanged.
        /// </summary>
        public object Clone()
        {
            LogicalDevice _SelIED = new LogicalDevice(this.IEDName, this.DomainName, this.NoOfDataSets, this.NoOfVars, this.NoOfBRCBs, this.NoOfURCBs, this.NoOfGOCBs,
                                               this.ServerName, this.ServerIndex, this.DomainIndex, this.HasCongifuration) 
            {
                LDName = this.LDName,
                Datasets = Datasets.Select(f => (DataSet)f.Clone()).ToList(),
                BRCBs = BRCBs.Select(f => (RCB_INFO)f.Clone()).ToList(),
                URCBs = URCBs.Select(f => (RCB_INFO)f.Clone()).ToList(),
                GOCBs = GOCBs.Select(f => (GOCBINFO)f.Clone()).ToList(),
                Leaves = Leaves.Select(f => (LEAF)f.Clone()).ToList(),
                HasGooseDataset = this.HasGooseDataset,
                AllReportEnabled = this.AllReportEnabled,
                AllReportShowLiveData = this.AllReportShowLiveData,
                CompareStatus = this.CompareStatus,
                IsAllBRCBEnabled = this.IsAllBRCBEnabled,
                IsAllBRCBShowLiveData = this.IsAllBRCBShowLiveData,
                IsAllURCBEnabled = this.IsAllURCBEnabled,
                IsAllURCBShowLiveData = this.IsAllURCBShowLiveData,
                IsDisplayed = this.IsDisplayed
            };

            return _SelIED;
        }
    }
}
