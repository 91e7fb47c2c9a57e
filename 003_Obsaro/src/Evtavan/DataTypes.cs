/*
 * Holds two runtime data types used on the communication side. RCB_INFO keeps the settings of one
 * report control block, with a second copy of its option and trigger strings that starts equal to
 * the originals, and it can deep-copy itself along with its header and dataset. IEDs is a list of
 * IED objects that drops duplicate names on add and removes entries by name, with an IED_ prefix
 * fallback. It searches datasets by walking each IED, then that IED's logical devices, then each
 * device's datasets. Most dataset lookups match by substring containment rather than equality and
 * return the first hit in list order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ObsaroLM;
using ObsaroLM.LicenseClient;
using Obsaro.Class.SCL.SclGenerator.ControlElements.ReportControl;
using System.Windows.Forms;
using Obsaro.Data.Connection.IED;
using System.Data;
using System.Data.OleDb;
using System.Runtime.Serialization.Formatters.Binary;
using Evtavan.IED_Configurator;
using System.IO;

namespace Evtavan
{
    /// <summary>
    /// interface for Report Control Block Informaiton
    /// </summary>
    [Serializable]
    public class RCB_INFO : ICloneable
    {
        private int _iBuffTm;
        private int _iIngPd;
        private int _iBuffered;
        private string _sOptFlds;
        private string _sTrigOpts;
        /// <summary>
        /// Working copies of OptFlds and TrigOpts. The constructor seeds them with the same
        /// strings, so the two pairs agree until ModifiedOptFlds or ModifiedTrigOpts is set.
        /// </summary>
        private string _sModifiedOptFlds;
        private string _sModifiedTrigOpts;
        private bool _bEnable;
        private string _sRcbRef;
        private string _sRcbRefFromDll;
        private string _sRptID;
        private string _sDataSetRef;
        private bool _bShowLiveData;
        private int _iIndexed;
        private string _desc;
        /// <summary>
        /// ConfigRev starts at "0" and IndexInShowLiveData at -1. The constructor sets neither of
        /// them, nor Description, Indexed, ShowLiveData, Header or Datset.
        /// </summary>
        private string _sConfigRev = "0";
        private ReportHeader _reportHeader;
        private int _iShowLiveDataIndex = -1;
        private DataSet _dataset;

        /// <summary>
        /// rcbRefFromDll is stored apart from RcbRef, and each option string is copied into both
        /// its original and its modified field.
        /// </summary>
        public RCB_INFO(int BuffTm, int IngPd, int Buffered, string OptFlds, string TrigOpts, bool Enable, string RcbRef, string RptID, string DataSet, string rcbRefFromDll)
        {
            _iBuffTm = BuffTm;
            _iIngPd = IngPd;
            _iBuffered = Buffered;
            _sOptFlds = OptFlds;
            _sModifiedOptFlds = OptFlds;
            _sTrigOpts = TrigOpts;
            _sModifiedTrigOpts = TrigOpts;
            _bEnable = Enable;
            _sRcbRef = RcbRef;
            _sRptID = RptID;
            _sDataSetRef = DataSet;
            _sRcbRefFromDll = rcbRefFromDll;
        }

        public DataSet Datset
        {
            set { _dataset = value; }
            get { return _dataset; }
        }

        public ReportHeader Header
        {
            set { _reportHeader = value; }
            get { return _reportHeader; }
        }

        public bool ShowLiveData
        {
            set { _bShowLiveData = value; }
            get { return _bShowLiveData; }
        }

        public int BuffTm
        {
            set { _iBuffTm = value; }
            get { return _iBuffTm; }
        }

        public int IngPd
        {
            set { _iIngPd = value; }
            get { return _iIngPd; }
        }

        public int Buffered
        {
            set { _iBuffered = value; }
            get { return _iBuffered; }
        }

        public string OptFlds
        {
            set { _sOptFlds = value; }
            get { return _sOptFlds; }
        }

        public string TrigOpts
        {
            set { _sTrigOpts = value; }
            get { return _sTrigOpts; }
        }

        public string ModifiedOptFlds
        {
            set { _sModifiedOptFlds = value; }
            get { return _sModifiedOptFlds; }
        }

        public string ModifiedTrigOpts
        {
            set { _sModifiedTrigOpts = value; }
            get { return _sModifiedTrigOpts; }
        }

        public bool Enable
        {
            set { _bEnable = value; }
            get { return _bEnable; }
        }

        public string RcbRef
        {
            set { _sRcbRef = value; }
            get { return _sRcbRef; }
        }

        public string RcbRefFromDll
        {
            set { _sRcbRefFromDll = value; }
            get { return _sRcbRefFromDll; }
        }

        public string RptID
        {
            set { _sRptID = value; }
            get { return _sRptID; }
        }

        public string DataSetRef
        {
            set { _sDataSetRef = value; }
            get { return _sDataSetRef; }
        }

        public string ConfigRev
        {
            set { _sConfigRev = value; }
            get { return _sConfigRev; }
        }

        public int Indexed
        {
            set { _iIndexed = value; }
            get { return _iIndexed; }
        }

        public string Description
        {
            set { _desc = value; }
            get { return _desc; }
        }

        public int IndexInShowLiveData
        {
            set { _iShowLiveDataIndex = value; }
            get { return _iShowLiveDataIndex; }
        }

        /// <summary>
        /// Returns a deep copy: value fields and strings are copied across, the header goes through
        /// ReportHeader.Clone, and the dataset goes through a serialize and deserialize round trip,
        /// so the copy gets its own dataset object graph. A null header or dataset stays null in
        /// the copy.
        /// </summary>
        public object Clone()
        {
            RCB_INFO _rcbInfo = new RCB_INFO(_iBuffTm, _iIngPd, _iBuffered, _sOptFlds, _sTrigOpts, _bEnable, _sRcbRef, _sRptID, _sDataSetRef, _sRcbRefFromDll);
            _rcbInfo.Description = _desc;
            _rcbInfo.Indexed = _iIndexed;
            _rcbInfo.ConfigRev = _sConfigRev;
            _rcbInfo.IndexInShowLiveData = _iShowLiveDataIndex;
            // Needed because the constructor seeds the modified strings from the original OptFlds
            // and TrigOpts; these lines carry over any edited values instead.
            _rcbInfo.ModifiedOptFlds = _sModifiedOptFlds;
            _rcbInfo.ModifiedTrigOpts = _sModifiedTrigOpts;
            _rcbInfo.ShowLiveData = _bShowLiveData;
            if (_reportHeader != null)
            {
                _rcbInfo.Header = (ReportHeader)_reportHeader.Clone();
            }

            if (_dataset != null)
            {
                _rcbInfo.Datset = CloneForLogging(_dataset);
            }
            return _rcbInfo;
        }

        /// <summary>
        /// Deep-copies the dataset by writing it to a memory stream with BinaryFormatter and
        /// reading it back, after rewinding the stream to position 0. Every object reachable from
        /// the dataset must be serializable, or Serialize throws.
        /// </summary>
        private DataSet CloneForLogging(DataSet daSet)
        {
            using (MemoryStream _stream = new MemoryStream())
            {
                BinaryFormatter _formatter = new BinaryFormatter();
                _formatter.Serialize(_stream,daSet);
                _stream.Position = 0;
                return (DataSet)_formatter.Deserialize(_stream);
            }
        }
    }

    /// <summary>
    /// Type Safe collection for IED - names - we want to know all IEDs configured in system on the communciation side.
    /// </summary>
    [Serializable]
    public class IEDs : CollectionBase
    {
        /// <summary>
        /// 100 is only the starting capacity; the lists grow past it as needed. The constructor
        /// replaces both lists with new empty ones.
        /// </summary>
        private System.Collections.Generic.List<DA> _GNAvailable = new System.Collections.Generic.List<DA>(100);
        private System.Collections.Generic.List<DA> _GPAvailable = new System.Collections.Generic.List<DA>(100);

        public System.Collections.Generic.List<DA> GNAvailable
        {
            set { _GNAvailable = value; }
            get { return _GNAvailable; }
        }

        public System.Collections.Generic.List<DA> GPAvailable
        {
            set { _GPAvailable = value; }
            get { return _GPAvailable; }
        }

        private GNConfigItemCollection _GNConfItems = new GNConfigItemCollection();
        private GPConfigItemCollection _GPConfItems = new GPConfigItemCollection();
        private GOCBINFO _GoCBInfo = null;

        public GNConfigItemCollection GNConfItems
        {
            set { _GNConfItems = value; }
            get { return _GNConfItems; }
        }

        public GPConfigItemCollection GPConfItems
        {
            set { _GPConfItems = value; }
            get { return _GPConfItems; }
        }

        /// <summary>
        /// class constructor
        /// </summary>
        public IEDs()
        {
            GNAvailable = new System.Collections.Generic.List<DA>(100);
            GPAvailable = new System.Collections.Generic.List<DA>(100);
            GNConfItems = new GNConfigItemCollection();
            GPConfItems = new GPConfigItemCollection();
        }

        /// <summary>
        /// Out-of-range indexes never throw here. The getter returns null for a negative index or
        /// one at or past Count, and the setter quietly ignores such indexes.
        /// </summary>
        public IED this[int Index]
        {
            get
            {
                if (Index < 0)
                    return null;
                if (this.List.Count > Index)
                    return this.List[Index] as IED;
                else
                    return null;
            }
            set
            {
                if (Index >= 0)
                    if (this.List.Count > Index)
                    {
                        this.List[Index] = value;
                    }
            }
        }

        /// <summary>
        /// Looks up by IED name, ignoring case under the current culture. It returns the first
        /// match in list order, or null when none matches; there is no setter.
        /// </summary>
        public IED this[string IEDName]
        {
            get
            {
                var _result = from IED ied in this.List
                              where ied.Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase)
                              select ied;
                if (_result.Count() == 0)
                    return null;
                else
                    return _result.ElementAt(0);
            }
        }

        /// <summary>
        /// Copies the current entries into a new array, so later adds or removes on the collection
        /// do not change it.
        /// </summary>
        public IED[] GetAllIEDs()
        {
            return this.InnerList.Cast<IED>().ToArray();
        }

        /// <summary>
        /// Adds an IED unless one with the same name and access point is already present
        /// </summary>
        /// <param name="Item"></param>
        public void AddIED(IED Item)
        {
            // Skips an item already in the list, as judged by Contains, which compares using the
            // IED's Equals.
            if (this.List.Contains(Item))
                return;

            // Also treats two IEDs as the same when their Name followed by AccessPointName match
            // ignoring case, e.g. "Ied1"+"AP1" and "IED1"+"ap1". A duplicate is dropped without
            // notice.
            for (int i = 0; i < this.List.Count; i++)
            {
                string strName, strItemName;
                strName = (this.List[i] as IED).Name + (this.List[i] as IED).AccessPointName;
                strItemName = Item.Name + Item.AccessPointName;
                if (strName.Equals(strItemName, StringComparison.CurrentCultureIgnoreCase))
                    return;
            }

            this.List.Add(Item);
        }

        /// <summary>
        /// Removes the exact item when present; otherwise removes the first entry with the same
        /// name, ignoring case, whatever its access point. At most one entry is removed.
        /// </summary>
        public void RemoveIED(IED Item)
        {
            if (List.Contains(Item))
                List.Remove(Item);
            else
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if ((List[i] as IED).Name.Equals(Item.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        List.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes up to two entries. First it removes the entry whose name equals IEDName ignoring
        /// case. Then, if IEDName starts with "IED_" and has more characters after it, it removes
        /// the first entry named by the rest. Example: "IED_Bay1" removes "IED_Bay1" and also
        /// "Bay1". The prefix test itself is case-sensitive.
        /// </summary>
        public void RemoveIED(string IEDName)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if ((List[i] as IED).Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                {
                    List.RemoveAt(i);
                    break;
                }
            }

            if (IEDName.Length > 4 && IEDName.Substring(0, 4) == "IED_")
            {
                IEDName = IEDName.Substring(4, IEDName.Length - 4);
                for (int i = 0; i < List.Count; i++)
                {
                    if ((List[i] as IED).Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        List.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Works like the single-name overload, but the first pass also accepts an entry named
        /// IEDName followed by LDName, e.g. "IED_A" with "LD0" matches "IED_ALD0". The prefix pass
        /// uses IEDName alone, without LDName.
        /// </summary>
        public void RemoveIED(string IEDName, string LDName)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if ((List[i] as IED).Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                {
                    List.RemoveAt(i);
                    break;
                }
                else if ((List[i] as IED).Name.Equals(IEDName + LDName, StringComparison.CurrentCultureIgnoreCase))
                {
                    List.RemoveAt(i);
                    break;
                }
            }

            if (IEDName.Length > 4 && IEDName.Substring(0, 4) == "IED_")
            {
                IEDName = IEDName.Substring(4, IEDName.Length - 4);
                for (int i = 0; i < List.Count; i++)
                {
                    if ((List[i] as IED).Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        List.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        public void ClearAll()
        {
            this.List.Clear();
        }

        /// <summary>
        /// Uses the same case-insensitive name rule as the string indexer.
        /// </summary>
        public bool ContainIED(string IEDName)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if ((List[i] as IED).Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// check is simulation is on for this ied
        /// </summary>
        /// <param name="_ied"></param>
        public bool CheckPCSimulation (IED _ied)
        {
            // Defaults to false when no IED of that name is listed. Names are compared with ==,
            // which is case-sensitive, unlike the other name lookups here; the first match
            // decides.
            bool _status = false;
            foreach (IED _iedlocal in List)
            {
                if (_iedlocal.Name == _ied.Name)
                {
                   _status =  _iedlocal.EnablePCSimulation;
                   break;
                }
            }
            return _status;
        }

        /// <summary>
        /// Enable PC Simulation
        /// </summary>
        public void EnablePCSimulation(DataSet _dtSet, bool Value)
        {
            // Flags the first IED whose logical devices hold a dataset matching _dtSet and stops
            // there; when nothing matches, no IED is changed.
            bool _result = false;
            foreach (IED _ied in List)
            {
                foreach (LogicalDevice ld in _ied)
                {
                    // The stored ApplicationID and ControlBlockRef must contain the given ones as
                    // substrings, while the given DataSetRef must contain the stored one, so
                    // containment runs the other way for that key. IEDName must match exactly.
                    // Example: a stored ApplicationID "AB12" matches a search for "B1".
                    var _result_local = from DataSet dtset in ld.Datasets.Cast<DataSet>()
                                        where dtset.ApplicationID.Contains(_dtSet.ApplicationID) &&
                                              dtset.ControlBlockRef.Contains(_dtSet.ControlBlockRef) &&
                                              _dtSet.DataSetRef.Contains(dtset.DataSetRef) &&
                                              dtset.IEDName == _dtSet.IEDName
                                        select dtset;

                    if (_result_local.Count() > 0)
                    {
                        _ied.EnablePCSimulation = Value;
                        _result= true;
                        break;
                    }
                }
                // _result carries the inner break out of the IED loop.
                if (_result)
                    break;
            }
        }

        /// <param name="ControlBlockRef"></param>
        /// <param name="DatasetRef"></param>
        /// <param name="ApplicationID"></param>
        /// <returns></returns>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID)
        {
            // Searches IEDs in list order and each IED's logical devices in enumeration order. It
            // returns the first dataset that passes the three containment tests used in
            // EnablePCSimulation, without the IEDName test, or null if none does.
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    var _result = from DataSet dtset in ld.Datasets.Cast<DataSet>()
                                 where dtset.ApplicationID.Contains(ApplicationID) &&
                                       dtset.ControlBlockRef.Contains(ControlBlockRef) &&
                                       DatasetRef.Contains(dtset.DataSetRef) 
                                       select dtset;

                    if (_result.Count() > 0)
                    {
                        return _result.ElementAt(0);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Applies the same three containment tests as the three-argument overload and returns the
        /// first hit, or null.
        /// </summary>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID, string SourceMACAddress)
        {
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    var _result = from DataSet dtset in ld.Datasets.Cast<DataSet>()
                                  where dtset.ApplicationID.Contains(ApplicationID) &&
                                        dtset.ControlBlockRef.Contains(ControlBlockRef) &&
                                        DatasetRef.Contains(dtset.DataSetRef)
                                  select dtset;

                    if (_result.Count() > 0)
                    {
                        return _result.ElementAt(0);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// find the dataset and keep track of which IED and logical device it is in
        /// </summary>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID, string IEDName, string LDName)
        {
            // Adds exact IEDName and LDName equality to the three containment tests, which narrows
            // the hit to one IED and logical device.
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    var _result = from DataSet dtset in ld.Datasets.Cast<DataSet>()
                                  where dtset.ApplicationID.Contains(ApplicationID) &&
                                        dtset.ControlBlockRef.Contains(ControlBlockRef) &&
                                        DatasetRef.Contains(dtset.DataSetRef) &&
                                        dtset.IEDName == IEDName &&
                                        dtset.LDName == LDName
                                  select dtset;

                    if (_result.Count() > 0)
                    {
                        return _result.ElementAt(0);
                    }
                }
            }
            return null;
        }

        public void SetDataSet(DataSet _DataSet)
        {
            //UND-31   For Discrete Value not updating On Download
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    // The containment query only decides whether this logical device is a
                    // candidate; the replacement below needs exact equality on all three keys.
                    var _result = from DataSet dtset in ld.Datasets.Cast<DataSet>()
                                  where dtset.ApplicationID.Contains(_DataSet.ApplicationID) &&
                                        dtset.ControlBlockRef.Contains(_DataSet.ControlBlockRef) &&
                                        _DataSet.DataSetRef.Contains(dtset.DataSetRef)
                                  select dtset;

                    if (_result.Count() > 0)
                    {
                        // Replaces the first dataset slot in this device whose ApplicationID,
                        // ControlBlockRef and DataSetRef all equal the given ones. The outer loops
                        // go on over every other device and IED, so each device holding such a
                        // slot gets its own replacement. If the containment test passed but no
                        // slot matches exactly, nothing is replaced.
                        for (int i = 0; i < ld.Datasets.Count; i++)
                        {
                            if (ld.Datasets[i].ApplicationID == _DataSet.ApplicationID &&
                                ld.Datasets[i].ControlBlockRef == _DataSet.ControlBlockRef &&
                                ld.Datasets[i].DataSetRef == _DataSet.DataSetRef)
                            {
                                ld.Datasets[i] = _DataSet;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Find the GSSE dataset for importing
        /// </summary>
        /// <param name="GSEIED"></param>
        /// <returns></returns>
        public DataSet FindGSSEDataSet(string GSEIED)
        {
            foreach (IED ied in List)
            {
                // Searches each IED's GSSEDatasets, not its logical devices, for an ApplicationID
                // equal to GSEIED ignoring case under the invariant culture. Datasets flagged as
                // GOOSE are skipped.
                var _result = from DataSet dtset in ied.GSSEDatasets.Cast<DataSet>()
                              where dtset.ApplicationID.Equals(GSEIED, StringComparison.InvariantCultureIgnoreCase) && !dtset.ISGoose
                              select dtset;
                if (_result.Count() > 0)
                    return _result.ElementAt(0);
            }
            return null;
        }

        public LogicalDevice FindLogicalDeviceOfDataSet(DataSet dataset)
        {
            foreach (IED _ied in List)
            {
                // Returns the first logical device, in IED order, whose Datasets collection
                // reports that it contains the given dataset, or null.
                var _result = from LogicalDevice _ld in _ied.Cast<LogicalDevice>()
                              where _ld.Datasets.Contains(dataset)
                              select _ld;

                if (_result != null && _result.Count() > 0)
                    return _result.ElementAt(0);
            }
            return null;
        }

        /// <summary>
        /// Delete a dataset
        /// </summary>
        public void DeleteDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID, string IEDName)
        {
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    var _result = from DataSet dtset in ld.Datasets.Cast<DataSet>()
                                  where dtset.ApplicationID.Contains(ApplicationID) &&
                                        dtset.ControlBlockRef.Contains(ControlBlockRef) &&
                                        DatasetRef.Contains(dtset.DataSetRef) &&
                                        dtset.IEDName == IEDName
                                  select dtset;

                    // Removes at most one dataset per logical device, but still visits every
                    // device of every IED. The query reads ld.Datasets lazily, so the break right
                    // after Remove stops the enumeration from going on over the collection it has
                    // just changed.
                    foreach (DataSet ds in _result)
                    {
                        ld.Datasets.Remove(ds);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the IED holding the first dataset that passes the same tests as DeleteDataSet,
        /// or null. The _iStop flag ends both loops once a match is found.
        /// </summary>
        public IED getIED(string ControlBlockRef, string DatasetRef, string ApplicationID, string IEDName)
        {
            IED ied1 = null;

            bool _iStop = false;
            foreach (IED _ied in List)
            {
                foreach (LogicalDevice ld in _ied)
                {
                    var _result = from DataSet dtset in ld.Datasets.Cast<DataSet>()
                                  where dtset.ApplicationID.Contains(ApplicationID) &&
                                        dtset.ControlBlockRef.Contains(ControlBlockRef) &&
                                        DatasetRef.Contains(dtset.DataSetRef) &&
                                        dtset.IEDName == IEDName
                                  select dtset;

                    if (_result.Count() > 0)
                    {
                        ied1 = (IED)_ied;
                        _iStop = true;
                        break;
                    }
                }

                if (_iStop)
                    break;
            }
            return ied1;
        }

        public enum CompareStatuses
        {
            OK, Warning, Error, ErrorInItem, NewDataset, NotFound, CountMismatch, TypeMismatch, New
        };

        /// <summary>
        /// Deletes the LogicalDevice from the IED that holds it
        /// </summary>
        /// <param name="LD"></param>
        /// <returns></returns>
        public bool DeleteLOgicalDevice(LogicalDevice LD)
        {
            // Picks the IEDs whose indexer by LD.DomainName gives a non-null result, then removes
            // LD from the first of them. Returns false when no IED has that domain name.
            var _result = from IED _ied in List.Cast<IED>()
                          where _ied[LD.DomainName] != null
                          select _ied;

            if (_result != null && _result.Count() > 0)
            {
                _result.ElementAt(0).Remove(LD);
                return true;
            }
            return false;
        }
    }
}
