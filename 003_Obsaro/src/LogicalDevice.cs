/*
 * Models one logical device: identity strings, server and domain indices, declared counts of
 * variables, data sets and control blocks, and lists of LEAF, RCB_INFO, GOCBINFO and DataSet
 * objects. The constructor takes the counts and identity, starts every list empty, and copies the
 * domain name into LDName. Callers then fill the lists directly, since they are public fields. The
 * declared counts and the list lengths are stored apart, and nothing here ties them together. The
 * three Find methods search Datasets with culture-aware, case-insensitive matching, and Clone
 * builds copies of the data set and control block lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro
{
    /// <summary>
    /// Marked Serializable, so runtime serialization writes every instance field, private ones
    /// included, and each element type held in the lists must be serializable too for that to
    /// succeed.
    /// </summary>
    [Serializable()]
    public class LogicalDevice : ICloneable
    {
        private string sServerName = "";
        private bool bIsDisplayed = false;
        private string sDomainName = "";
        private string sLDName = "";
        /// <summary>
        /// These five counts change only through the constructor or their setters; adding to or
        /// removing from a list does not update them. For example, a device built with NoOfDataSets
        /// 3 starts with zero items in Datasets while NoOfDataSets still reads 3.
        /// </summary>
        private int iNoOfVars = 0;
        private int iNoOfBRCBs = 0;
        private int iNoOfURCBs = 0;
        private int iNoOfGOCBs = 0;
        private int iNoOfDataSets = 0;
        private string sIEDName = "";
        public List<LEAF> Leaves;
        /// <summary>
        /// Readable only through HasCongifuration and settable only through the constructor.
        /// </summary>
        private bool bHasConfiguration = false;
        public List<RCB_INFO> BRCBs;
        public List<RCB_INFO> URCBs;
        public List<GOCBINFO> GOCBs;
        public List<DataSet> Datasets;
        /// <summary>
        /// DomainIndex may be changed later, but the server index has no setter and keeps the
        /// constructor value.
        /// </summary>
        private int iDomainIndex = 0;
        private int iServerIndex = 0;
        /// <summary>
        /// Set only through its property; nothing in this class derives it from the contents of
        /// Datasets.
        /// </summary>
        private bool bHasGooseDataset = false;

        // Report Driver.
        private bool bIsAllBRCBEnabled;
        /// <summary>
        /// These report flags are plain stored values; setting the BRCB or URCB ones does not touch
        /// the RCB_INFO entries in BRCBs or URCBs.
        /// </summary>
        private bool bIsAllURCBEnabled;
        private bool bIsAllBRCBShowLiveData;
        private bool bIsAllURCBShowLiveData;
        private bool bReportEnabled;
        private bool bIsReportShowLiveData;
        /// <summary>
        /// Each instance starts with IEDs.CompareStatuses.New until a caller assigns CompareStatus.
        /// </summary>
        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;
        public LogicalDevice(string IEDName, string DomainName, int NoOfDataSets, int NoOfVars, int NoOfBRCBs, int NoOfURCBs, 
                             int NoOfGOCBs, string ServerName, int ServerIndex, int DomainIndex, bool HasConfigured)
        {
            this.iNoOfVars = NoOfVars;
            this.iNoOfBRCBs = NoOfBRCBs;
            this.iNoOfURCBs = NoOfURCBs;
            this.iNoOfGOCBs = NoOfGOCBs;
            this.iNoOfDataSets = NoOfDataSets;
            Datasets = new List<DataSet>();
            Leaves = new List<LEAF>();
            BRCBs = new List<RCB_INFO>();
            URCBs = new List<RCB_INFO>();
            GOCBs = new List<GOCBINFO>();
            this.DomainName = DomainName;
            this.IEDName = IEDName;
            this.ServerName = ServerName;
            this.iDomainIndex = DomainIndex;
            this.iServerIndex = ServerIndex;
            this.bHasConfiguration = HasConfigured;
            // LDName is seeded from the property set just above, so right after construction it
            // equals DomainName; later changes to either one do not affect the other.
            this.LDName = this.DomainName;
        }

        #region properties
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
        /// Auto-property that no constructor sets, so it stays null until assigned.
        /// </summary>
        public string LoadingSource
        {
            get;
            set;
        }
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
            get
            {
                return _CompareStatus;
            }
            set
            {
                _CompareStatus = value;
            }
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
        public String FileName
        {
            set;
            get;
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
            // Stores the value only; LDName keeps whatever it held before.
            set {
                
                  sDomainName = value;
                }
        }
        public int NoOfVars
        {
            get { return iNoOfVars; }
            set { iNoOfVars = value; }
        }
        public int NoOfBRCBs
        {
            get { return iNoOfBRCBs; }
            set
            {
                iNoOfBRCBs = value;
            }
        }
        public int NoOfURCBs
        {
            get { return iNoOfURCBs; }
            set
            {
                iNoOfURCBs = value;
            }
        }
        public int NoOfGOCBs
        {
            get { return iNoOfGOCBs; }
            set
            {
                iNoOfGOCBs = value;
            }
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
            get
            {
                return bHasGooseDataset;
            }
            set
            {
                bHasGooseDataset = value;
            }
        }
        #endregion

        /// <summary>
        /// Returns the first data set, in list order, whose ApplicationID, ControlBlockRef and
        /// DataSetRef all equal the arguments, ignoring case under the current culture, or null if
        /// none does. Example: arguments ("gocb1", "ds1", "0001") match an entry holding "GoCB1",
        /// "DS1", "0001", and a later entry with the same three values is never returned.
        /// </summary>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID)
        {
            var datasetLst = from DataSet dtset in Datasets
                             where dtset.ApplicationID.Equals(ApplicationID, StringComparison.CurrentCultureIgnoreCase) && dtset.ControlBlockRef.Equals(ControlBlockRef, StringComparison.CurrentCultureIgnoreCase) &&
                             dtset.DataSetRef.Equals(DatasetRef, StringComparison.CurrentCultureIgnoreCase)
                             select dtset;

            // Count runs the query to its end and ElementAt(0) runs it again from the start, so a
            // successful lookup walks Datasets twice.
            if (datasetLst.Count() > 0)
            {
                return datasetLst.ElementAt(0);
            }
            return null;
        }

        /// <summary>
        /// Same first-match-or-null rule as FindDataSet, but compares DataSetName alone.
        /// </summary>
        public DataSet FindDataSetByName(string DatasetName)
        {
            var datasetLst = from DataSet dtset in Datasets
                            where dtset.DataSetName.Equals(DatasetName, StringComparison.CurrentCultureIgnoreCase)
                             select dtset;

            if (datasetLst.Count() > 0)
            {
                return datasetLst.ElementAt(0);
            }
            return null;
        }

        /// <summary>
        /// Same first-match-or-null rule, comparing DataSetRef alone; if several data sets share a
        /// reference, the earliest in the list wins.
        /// </summary>
        public DataSet FindDataSetByRef(string DatasetRef)
        {
            var datasetLst = from DataSet dtset in Datasets
                             where dtset.DataSetRef.Equals(DatasetRef, StringComparison.CurrentCultureIgnoreCase)
                             select dtset;

            if (datasetLst.Count() > 0)
            {
                return datasetLst.ElementAt(0);
            }
            return null;
        }

        /// <summary>
        /// The constructor call carries identity, counts, indices and the configuration flag, and
        /// the initializer then sets what it cannot. LDName is assigned again because the
        /// constructor resets it to DomainName. The four empty lists are replaced by new lists of
        /// each element's Clone result, so adding or removing items on the copy leaves the source's
        /// lists unchanged. Each cast throws InvalidCastException if an element's Clone returns
        /// another type.
        /// </summary>
        public object Clone()
        {
            // LoadingSource, FileName and Leaves are not copied: the clone has null for the first
            // two and an empty Leaves list.
            return new LogicalDevice(IEDName, DomainName, NoOfDataSets, NoOfVars, NoOfBRCBs, NoOfURCBs, NoOfGOCBs, 
                ServerName, ServerIndex, DomainIndex, HasCongifuration)
            {
                LDName = LDName,
                Datasets = Datasets.Select(f => (DataSet)f.Clone()).ToList(),
                BRCBs = BRCBs.Select(f => (RCB_INFO)f.Clone()).ToList(),
                URCBs = URCBs.Select(f => (RCB_INFO)f.Clone()).ToList(),
                GOCBs = GOCBs.Select(f => (GOCBINFO)f.Clone()).ToList(),
                HasGooseDataset = HasGooseDataset,
                AllReportEnabled = AllReportEnabled,
                AllReportShowLiveData = AllReportShowLiveData,
                CompareStatus = CompareStatus,
                IsAllBRCBEnabled = IsAllBRCBEnabled,
                IsAllBRCBShowLiveData = IsAllBRCBShowLiveData,
                IsAllURCBEnabled = IsAllURCBEnabled,
                IsAllURCBShowLiveData = IsAllURCBShowLiveData,
                IsDisplayed = IsDisplayed,
            };
        }
    }
}
