/*
 * Holds the in-memory state of one logical device of an IED. That state covers its IED, server and
 * domain names and indexes, counts of variables, control blocks and datasets, and lists of leaves,
 * buffered and unbuffered report control blocks, GOOSE control blocks and datasets, plus display
 * and report flags. The constructor stores the identity and counts, creates empty lists and sets
 * LDName to the domain name; callers fill the lists afterwards. The Find methods search Datasets
 * case-insensitively and return the first match or null. Clone rebuilds a device through the
 * constructor and gives it new lists filled with each element's Clone result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.IED.IED_Communication;
using Obsaro.IED;
using Obsaro.IED.IED_Files;

namespace Evtavan
{
    [Serializable()]
    public class LogicalDevice : ICloneable
    {
        private string sServerName;
        private string sDomainName;
        private string sLDName;
        /// <summary>
        /// These counts are set by the constructor or their setters and are not recomputed from the
        /// lists anywhere in this class, so they can differ from the actual list lengths.
        /// </summary>
        private int iNoOfVars, iNoOfBRCBs, iNoOfURCBs, iNoOfGOCBs, iNoOfDataSets;
        private string sIEDName;

        private int iDomainIndex;
        private int iServerIndex;
        private bool bIsDisplayed;
        private bool bHasConfiguration;
        private bool bHasGooseDataset;
        /// <summary>
        /// The five lists are public fields, so callers add to them directly; Clone swaps them out
        /// through its object initializer.
        /// </summary>
        public List<LEAF> Leaves;

        public List<RCB_INFO> BRCBs;
        public List<RCB_INFO> URCBs;
        public List<GOCBINFO> GOCBs;

        public List<DataSet> Datasets;
        private bool bIsAllBRCBEnabled;
        private bool bIsAllURCBEnabled;
        private bool bIsAllBRCBShowLiveData;
        private bool bIsAllURCBShowLiveData;
        private bool bReportEnabled;
        private bool bIsReportShowLiveData;
        /// <summary>
        /// Every new device starts as New; Clone copies the current status across.
        /// </summary>
        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;

        /// <summary> /// Constructor for Logical Device to be used during configurtion only /// </summary>
        /// <param name="IEDName"></param> /// <param name="DomainName"></param> /// <param name="NoOfDataSets"></param>
        /// <param name="NoOfVars"></param> /// <param name="NoOfBRCBs"></param> /// <param name="NoOfURCBs"></param>
        /// <param name="NoOfGOCBs"></param> /// <param name="ServerName"></param> /// <param name="ServerIndex"></param>
        /// <param name="DomainIndex"></param> /// <param name="HasConfigured"></param>
        public LogicalDevice(string IEDName, string DomainName, int NoOfDataSets, int NoOfVars, int NoOfBRCBs, int NoOfURCBs, int NoOfGOCBs, string ServerName, int ServerIndex, int DomainIndex, bool HasConfigured)
        {
            this.iNoOfVars = NoOfVars;
            this.iNoOfBRCBs = NoOfBRCBs;
            this.iNoOfURCBs = NoOfURCBs;
            this.iNoOfGOCBs = NoOfGOCBs;
            this.iNoOfDataSets = NoOfDataSets;
            // All lists start empty rather than null, so the Find methods and Clone can enumerate
            // them right after construction.
            this.Datasets = new List<DataSet>();
            this.Leaves = new List<LEAF>();
            this.BRCBs = new List<RCB_INFO>();
            this.URCBs = new List<RCB_INFO>();
            this.GOCBs = new List<GOCBINFO>();
            this.DomainName = DomainName;
            this.IEDName = IEDName;
            this.ServerName = ServerName;
            this.iDomainIndex = DomainIndex;
            this.iServerIndex = ServerIndex;
            this.bHasConfiguration = HasConfigured;
            // LDName starts equal to the domain name and can be changed later through its setter.
            this.LDName = DomainName;
        }

        public bool AllReportEnabled { get => bReportEnabled; set => bReportEnabled = value; }
        public bool AllReportShowLiveData { get => bIsReportShowLiveData; set => bIsReportShowLiveData = value; }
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

        public IEDs.CompareStatuses CompareStatus { get => _CompareStatus;  set => _CompareStatus = value; }


        public int DomainIndex { get { return iDomainIndex; } set { this.iDomainIndex = value;} }
        /// <summary>
        /// Unlike DomainIndex, ServerIndex has no setter; only the constructor assigns it.
        /// </summary>
        public int ServerIndex { get { return iServerIndex; } }       

        public bool IsDisplayed { get { return bIsDisplayed; } set { bIsDisplayed = value; } }
        public string LDName { get { return sLDName; } set { this.sLDName = value; } }

        public string ServerName
        {
            get { return sServerName; }
            set
            {
                this.sServerName = value;
            }
        }

        public string IEDName { get { return sIEDName; } set { sIEDName = value; } }
        public string DomainName { get { return sDomainName; } set { sDomainName = value; } }

        public int NoOfVars { get { return iNoOfVars; } set { iNoOfVars = value; } }
        public int NoOfBRCBs { get { return iNoOfBRCBs; } set { iNoOfBRCBs = value; } }
        public int NoOfURCBs { get { return iNoOfURCBs; } set { iNoOfURCBs = value; } }
        public int NoOfGOCBs { get { return iNoOfGOCBs; } set { iNoOfGOCBs = value; } }

        public int NoOfDataSets { get { return iNoOfDataSets; } set { iNoOfDataSets = value; } }

        /// <summary>
        /// Read-only and fixed at construction, so Clone has to pass it back through the
        /// constructor to keep it.
        /// </summary>
        public bool HasCongifuration { get { return bHasConfiguration; } }

        public bool HasGooseDataset { get { return bHasGooseDataset; } set { bHasGooseDataset = value; } }

        /// <summary>
        /// Search the current device for a dataset with the specified control block reference, dataset reference and application ID
        /// </summary>
        /// <param name="ControlBlockRef"></param>
        /// <param name="DatasetRef"></param>
        /// <param name="ApplicationID"></param>
        /// <returns></returns>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID)
        {
            // All three fields must match, compared with CurrentCultureIgnoreCase; each dataset's
            // ApplicationID, ControlBlockRef and DataSetRef are called through Equals, so they
            // must be non-null. The Cast on a List<DataSet> changes nothing.
            var found = Datasets.Cast<DataSet>().Where(dtset => dtset.ApplicationID.Equals(ApplicationID, StringComparison.CurrentCultureIgnoreCase)
                && dtset.ControlBlockRef.Equals(ControlBlockRef, StringComparison.CurrentCultureIgnoreCase)
                && dtset.DataSetRef.Equals(DatasetRef, StringComparison.CurrentCultureIgnoreCase));
            // The filter is lazy: Count() runs it over the whole list, then ElementAt(0) runs it
            // again up to the first hit. The result is the earliest match in list order, or null
            // when nothing matches.
            if (found.Count() > 0)
                return found.ElementAt(0);
            else
                return null;
        }

        /// <summary>
        /// Find the dataset with a specific name
        /// </summary>
        public DataSet FindDataSetByName(string DatasetName)
        {
            // Example: a search for "ds1" returns the first dataset named "DS1" or "ds1", since
            // case is ignored; DataSetName must be non-null on every dataset that is checked.
            var found = Datasets.Cast<DataSet>().Where(dtset => dtset.DataSetName.Equals(DatasetName, StringComparison.CurrentCultureIgnoreCase));
            if (found.Count() > 0)
                return found.ElementAt(0);
            else
                return null;
        }

        /// <summary>
        /// Find the dataset with a specific reference
        /// </summary>
        public DataSet FindDataSetByRef(string DatasetRef)
        {
            // Same first-match-or-null rule as the other Find methods, keyed only on DataSetRef.
            var found = Datasets.Cast<DataSet>().Where(dtset => dtset.DataSetRef.Equals(DatasetRef, StringComparison.CurrentCultureIgnoreCase));
            if (found.Count() > 0)
                return found.ElementAt(0);
            else
                return null;
        }

        public object Clone()
        {
            // The constructor rebuilds the identity, the counts and HasCongifuration, and gives
            // the copy fresh empty lists; the initializer below then replaces those lists and
            // copies the flags.
            LogicalDevice temp_dev = new LogicalDevice(IEDName, DomainName, NoOfDataSets, NoOfVars, NoOfBRCBs, NoOfURCBs, NoOfGOCBs, ServerName, ServerIndex, DomainIndex, HasCongifuration)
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

            return temp_dev;
        }
    }

}

