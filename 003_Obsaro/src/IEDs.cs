/*
 * Keeps the collection of IED objects and offers lookups, adds and removals of IEDs by name,
 * access point, IP or MAC address. It also offers dataset searches that walk every IED, then every
 * LogicalDevice in it, then that device's Datasets, to find, replace, re-flag or delete a DataSet.
 * Most dataset searches share one loose match: the stored ApplicationID and ControlBlockRef must
 * contain the given values, and the given DataSet reference must contain the stored one. Some
 * overloads retry with that last test reversed or add a source MAC test. The LINQ queries are
 * deferred, so every Count, ElementAt or foreach re-runs them against the current contents. The
 * GN/GP lists and config collections are only held alongside the IEDs for callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

///***********************************************************************///
///This class contains the List of all IEDs that are currently connected to//
///the PC(though discovery).                                               //
///***********************************************************************///
namespace Obsaro
{
    /// <summary>
    /// Derives from CollectionBase. List is the IList view whose changes pass through the base
    /// class's On* hooks, while InnerList is the raw ArrayList. Entries are stored as object and
    /// cast back to IED, so every entry is expected to be an IED. The Serializable attribute lets
    /// runtime serialization accept the type.
    /// </summary>
    [Serializable]
    public class IEDs : System.Collections.CollectionBase
    {

        /// <summary>
        /// These four properties are plain get/set wrappers over the private fields. A setter
        /// replaces the reference, so a caller still holding the previous list keeps working on the
        /// previous object.
        /// </summary>
        public List<DA> GNAvailable
        {
            set { this._GNAvailable = value; }
            get { return this._GNAvailable; }
        }

        public List<DA> GPAvailable
        {
            set { this._GPAvailable = value; }
            get { return this._GPAvailable; }
        }

        public GNConfigItemCollection GNConfItems
        {
            set { this._GNConfItems = value; }
            get { return this._GNConfItems; }
        }
        public GPConfigItemCollection GPConfItems
        {
            set { this._GPConfItems = value; }
            get { return this._GPConfItems; }
        }

        /// <summary>
        /// A capacity of 100 only pre-sizes the backing arrays; the lists still grow past it.
        /// </summary>
        private List<DA> _GNAvailable = new List<DA>(100);
        private List<DA> _GPAvailable = new List<DA>(100);
        private GNConfigItemCollection _GNConfItems = new GNConfigItemCollection();
        private GPConfigItemCollection _GPConfItems = new GPConfigItemCollection();
        private GOCBINFO _GoCBInfo;
        
        /// <summary>
        /// Gets the specified IED by the list index.
        /// </summary>
        /// <param name="Index">   The list index. </param>
        /// <value>   The indexed item. </value>
        public IED this[int Index]
        {
            // Out-of-range indexes give null instead of an exception. For example, with 3 entries
            // both this[3] and this[-1] return null.
            get
            {
                if (Index < 0)
                    return null;
                if (List.Count > Index)
                    return List[Index] as IED;
                return null;
            }
            // Writes to an index outside 0..Count-1 are ignored, so the setter can only replace an
            // existing entry and never appends.
            set
            {
                if (Index >= 0 && List.Count > Index)
                    List[Index] = value;
            }
        }

        /// <summary>
        /// Constructor for IEDList
        /// </summary>
        public IEDs()
        {
            // Each new instance gets its own empty lists and collections, so two IEDs collections
            // share them only if a caller assigns the same object to both.
            GNAvailable = new List<DA>(100);
            GPAvailable = new List<DA>(100);
            GNConfItems = new GNConfigItemCollection();
            GPConfItems = new GPConfigItemCollection();
        }

        /// <summary>
        /// This will find the IED with the specified name and return it.
        /// </summary>
        /// <param name="IEDName">   Name of the IED. </param>
        /// <value>   The IED list item. </value>
        public IED this[string IEDName]
        {
            get
            {
                // Names are compared ignoring case under the current culture, and the first hit in
                // list order wins. The typed range variable casts each entry to IED.
                var item = from IED ied in List where ied.Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase) select ied;
                // Count() runs the query once and ElementAt(0) runs it again from the start. The
                // result is null when no name matches.
                if (item.Count() == 0)
                    return null;
                return item.ElementAt(0);
            }
        }

        /// <summary>
        /// Numbered from OK = 0 upward, so Warning is 1, Error is 2 and New is 8.
        /// </summary>
        public enum CompareStatuses : int
        {
            OK = 0,
            Warning,
            Error,
            ErrorInItem,
            NewDataset,
            NotFound,
            CountMismatch,
            TypeMismatch,
            New
        }

        /// <summary>
        /// Returns all IEDs in the IEDList
        /// </summary>
        /// <returns>   All ied's. </returns>
        public IED[] GetAllIEDs()
        {
            // Reads InnerList directly and returns a new array. Adds or removals made later do not
            // change an array already handed out.
            return InnerList.Cast<IED>().ToArray();
        }

        /// <summary>
        /// This method will add the specified IED to the list.
        /// </summary>
        /// <param name="Item">   The IED to add. </param>
        public void AddIED(IED Item, string accessPnt)
        {
            // Contains uses the entries' Equals, so the same object is never added twice.
            if (List.Contains(Item))
                return;

            // A second entry is also rejected when its Name followed by its AccessPointName equals
            // the new item's pair, ignoring case. For example, Name "P1" with access point "S1"
            // gives the key "P1S1". A rejected item is dropped without any signal to the caller.
            for (int i = 0; i < List.Count; i++)
            {
                string IEDName = (List[i] as IED).Name + (List[i] as IED).AccessPointName;
                if (IEDName.Equals(Item.Name + Item.AccessPointName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }
            }
            // Appended only after both checks pass, so lookups that take the first match favour
            // earlier entries.
            List.Add(Item);
        }

        /// <summary>
        /// This method will remove the specified IED from the list.
        /// </summary>
        /// <param name="Item">   The IED to remove. </param>
        public void RemoveIED(IED Item)
        {
            // Removes the object itself when present. Only when it is absent does the method fall
            // back to the first entry with the same name, ignoring case, so at most one entry goes
            // per call.
            if (List.Contains(Item))
            {
                List.Remove(Item);
                return;
            }
            for (int i = 0; i < List.Count; i++)
            {
                if ((List[i] as IED).Name.Equals(Item.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    List.RemoveAt(i);
                    return;
                }
            }
        }
        /// <summary>
        /// A first pass removes at most one entry by name. For names starting with "IED_", a second
        /// pass may remove another, so one call can remove two entries.
        /// </summary>
        public void RemoveIED(string IEDName, string LDName, string ipAddress, string macAddress)
        {
            for (int i = 0; i < List.Count; i++)
            {
                // A name match counts only if the entry has no MAC address or its MAC equals
                // macAddress, ignoring case. An entry with a different MAC is skipped via
                // continue, which also skips the IEDName+LDName test for that same entry.
                if ((List[i] as IED).Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!string.IsNullOrEmpty((List[i] as IED).MACAddress))
                    {
                        if (!(List[i] as IED).MACAddress.Equals(macAddress, StringComparison.CurrentCultureIgnoreCase))
                        {
                            continue;
                        }
                    }
                    List.RemoveAt(i);
                    break;
                }
                // The second accepted form is the entry name being IEDName immediately followed by
                // LDName. For example, "Bay1" and "LD0" match an entry named "Bay1LD0". The same
                // MAC rule applies.
                if ((List[i] as IED).Name.Equals(IEDName + LDName, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!string.IsNullOrEmpty((List[i] as IED).MACAddress))
                    {
                        if (!(List[i] as IED).MACAddress.Equals(macAddress, StringComparison.CurrentCultureIgnoreCase))
                        {
                            continue;
                        }
                    }
                    List.RemoveAt(i);
                    break;
                }
            }

            // Names longer than four characters that begin with the case-sensitive prefix "IED_"
            // lose the prefix, so "IED_Bay1" becomes "Bay1". The first entry with that name and an
            // IP equal to ipAddress is then removed. This runs whether or not the first pass
            // removed anything.
            if (IEDName.Length > 4 && IEDName.Substring(0, 4) == "IED_")
            {
                IEDName = IEDName.Substring(4, IEDName.Length - 4);
                for (int i = 0; i < List.Count; i++)
                {
                    if ((List[i] as IED).Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase)
                        && (List[i] as IED).IPAddress.Equals(ipAddress, StringComparison.CurrentCultureIgnoreCase))
                    {
                        List.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        public void RemoveIED(string IEDName)
        {
            for (int i = 0; i < List.Count; i++)
            {
                // The key is the entry's Name with its IPAddress appended. The argument must
                // therefore be the name directly followed by the IP text, not a bare name.
                string name = (List[i] as IED).Name + (List[i] as IED).IPAddress;
                if (name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                {
                    List.RemoveAt(i);
                    break;
                }
            }

            // Same prefix rule as above. After "IED_" is stripped, the remainder is still compared
            // with Name+IPAddress.
            if (IEDName.Length > 4 && IEDName.Substring(0, 4) == "IED_")
            {
                IEDName = IEDName.Substring(4, IEDName.Length - 4);
                for (int i = 0; i < List.Count; i++)
                {
                    string name = (List[i] as IED).Name + (List[i] as IED).IPAddress;
                    if (name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        List.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        public void RemoveIEDwithIP(string IEDName,string IPAddress)
        {
            for (int i = 0; i < List.Count; i++)
            {
                // The first pass needs both the name and the IP to match, ignoring case.
                if ((List[i] as IED).Name.Equals(IEDName, StringComparison.CurrentCultureIgnoreCase) && (List[i] as IED).IPAddress.Equals(IPAddress, StringComparison.CurrentCultureIgnoreCase))
                {
                    List.RemoveAt(i);
                    break;
                }
            }

            // The "IED_" pass that follows matches the stripped name alone and ignores the IP.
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
        /// This method will remove all IED devices from the list.
        /// </summary>
        public void ClearAll()
        {
            // Clears through List, so CollectionBase's clear hooks run. The GN/GP lists and config
            // collections are left as they are.
            List.Clear();
        }

        /// <summary>
        /// Check whether the specified IED exists in the collection
        /// </summary>
        /// <param name="IEDName">   Name of the IED. </param>
        /// <returns>   true if it succeeds, false if it fails. </returns>
        public bool ContainIED(string IEDName)
        {
            // A case-insensitive name test only. Access point, IP and MAC are not considered, so
            // any entry of that name counts.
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
        /// Looks up by exact, case-sensitive name equality, unlike most lookups here. Returns the
        /// first match's EnablePCSimulation flag, or false when no entry has that name.
        /// </summary>
        public bool CheckPCSimulation(IED _ied)
        {
            bool IsPCSimulationOn = false;
            foreach (IED ied in List)
            {
                if (ied.Name == _ied.Name)
                {
                    IsPCSimulationOn = ied.EnablePCSimulation;
                    break;
                }
            }
            return IsPCSimulationOn;
        }

        /// <summary>
        /// Walks the IEDs and their logical devices until one holds a dataset matching _dtSet. It
        /// then sets EnablePCSimulation on that whole IED and stops; nothing changes if no match is
        /// found.
        /// </summary>
        public void EnablePCSimulation(DataSet _dtSet,bool Value)
        {
            IEnumerable<DataSet> ds;
            bool found = false;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    // When the given dataset carries a source MAC, the stored MAC must also be
                    // exactly equal. A null or empty MAC drops that test.
                    if(!string.IsNullOrEmpty(_dtSet.SourceMACAddress ))
                        ds = from DataSet dtset in ld.Datasets where dtset.ApplicationID.Contains(_dtSet.ApplicationID )
                             && dtset.ControlBlockRef.Contains(_dtSet.ControlBlockRef) && _dtSet.DataSetRef.Contains(dtset.DataSetRef) && dtset.SourceMACAddress == _dtSet.SourceMACAddress select dtset;
                    else
                        ds = from DataSet dtset in ld.Datasets
                             where dtset.ApplicationID.Contains(_dtSet.ApplicationID) && dtset.ControlBlockRef.Contains(_dtSet.ControlBlockRef)
                                 && _dtSet.DataSetRef.Contains(dtset.DataSetRef)
                             select dtset;
                    // Count() forces the deferred query. found carries the stop out of the inner
                    // loop so the outer loop breaks as well.
                    if (ds.Count() > 0)
                    {
                        ied.EnablePCSimulation = Value;
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
        }

        /// <summary>
        /// Searches the logical devices in list order. The first try needs the stored ApplicationID
        /// and ControlBlockRef to contain the arguments and DatasetRef to contain the stored
        /// reference, so argument "XDS1Y" matches stored "DS1".
        /// </summary>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef,string ApplicationID)
        {
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    datasets = from DataSet dtset in ld.Datasets
                               where dtset.ApplicationID.Contains(ApplicationID)
                                   && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                   && DatasetRef.Contains(dtset.DataSetRef)
                               select dtset;

                    // If nothing matches, it retries with the reference test reversed, so argument
                    // "DS1" matches stored "XDS1Y".
                    if (datasets.Count() == 0)
                    {
                        datasets = from DataSet dtset in ld.Datasets
                                   where dtset.ApplicationID.Contains(ApplicationID)
                                       && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                       && dtset.DataSetRef.Contains(DatasetRef)
                                   select dtset;
                    }
                    DataSet _tempDataSet = null;
                    // The first logical device with any match ends the search. If all of that
                    // device's matches are empty, null is returned without looking at later
                    // devices.
                    if (datasets.Count() > 0)
                    {
                        foreach (DataSet _ds in datasets)
                        {
                            // Only a dataset with at least one DA or DO is accepted, and the first
                            // non-empty match wins.
                            if (_ds.DAs.Count + _ds.DOs.Count > 0)
                            {
                                _tempDataSet = _ds;
                                break;
                            }
                        }
                        // This changes the shared object: DataSetName becomes the text between the
                        // first and second '$' of DataSetRef, so "A$B$C" gives "B". Without a '$'
                        // the name is kept, and a reference whose only '$' is last, such as "A$",
                        // gives an empty name.
                        if (_tempDataSet != null)
                            _tempDataSet.DataSetName = _tempDataSet.DataSetRef.Contains('$') ? _tempDataSet.DataSetRef.Split('$')[1] : _tempDataSet.DataSetName;
                        return _tempDataSet;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the SCLDetails of the DA whose IndexInDataset, as text, equals itemIndex.
        /// Devices are tried in turn using each device's first matching dataset, and string.Empty
        /// is returned when none is found.
        /// </summary>
        public string getSCLDetails(string ControlBlockRef, string DatasetRef, string ApplicationID,string itemIndex)
        {
            string _sclString = string.Empty;
            bool found = false;
            // The try covers the whole search. Any exception ends it, and the method returns
            // whatever _sclString holds at that point, normally string.Empty.
            try
            {
                foreach (IED ied in List)
                {
                    foreach (LogicalDevice ld in ied)
                    {
                        IEnumerable<DataSet> datasets = from DataSet dtset in ld.Datasets
                                                        where dtset.ApplicationID.Contains(ApplicationID)
                                                            && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                                            && DatasetRef.Contains(dtset.DataSetRef)
                                                        select dtset;
                        // Only the first match in each device is examined, and only if it has DAs.
                        // If itemIndex is not among them, the search moves on to the next device.
                        if (datasets.Count() > 0 && datasets.ElementAt(0).DAs.Count > 0)
                        {
                            foreach (DA _da in datasets.ElementAt(0).DAs)
                            {
                                // Compared as strings, so itemIndex must be formatted exactly as
                                // IndexInDataset.ToString() gives it, e.g. "3" rather than "03".
                                if (_da.IndexInDataset.ToString() == itemIndex)
                                {
                                    _sclString = _da.SCLDetails;
                                    found = true;
                                    break;
                                }
                            }
                        }
                        if (found)
                            break;
                    }
                    if (found)
                        break;
                }
            }
            catch { }
            return _sclString;
        }

        /// <summary>
        /// Visits every logical device of every IED without stopping early. In each device it
        /// changes the SourceMACAddress of at most one dataset: the first that matches the
        /// references and whose upper-cased stored MAC is a substring of oldMACAddress.
        /// </summary>
        public void updateMACAddress(string ControlBlockRef, string DatasetRef, string ApplicationID, string oldMACAddress, string newMACAddress)
        {
            DataSet _dtSet = null;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    // Only the stored MAC is upper-cased, so oldMACAddress has to be given in
                    // upper case for hexadecimal letters to match.
                    _dtSet = (from DataSet dtset in ld.Datasets where dtset.ApplicationID.Contains(ApplicationID) && dtset.ControlBlockRef.Contains(ControlBlockRef) && DatasetRef.Contains(dtset.DataSetRef) && oldMACAddress.Contains(dtset.SourceMACAddress.ToUpper()) select dtset).FirstOrDefault();
                    if (_dtSet != null)
                    {
                        _dtSet.SourceMACAddress = newMACAddress;
                    }

                }
            }
        }

        /// <summary>
        /// Works like the three-argument FindDataSet. When SourceMACAddress is given, it adds a
        /// test that the upper-cased stored MAC appears within SourceMACAddress, in both the first
        /// try and the reversed-reference retry.
        /// </summary>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID,string SourceMACAddress)
        {
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    if (!string.IsNullOrEmpty(SourceMACAddress))
                    {
                        datasets = from DataSet dtset in ld.Datasets
                                   where dtset.ApplicationID.Contains(ApplicationID)
                                       && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                       && DatasetRef.Contains(dtset.DataSetRef) && SourceMACAddress.Contains(dtset.SourceMACAddress.ToUpper())
                                   select dtset;

                        if (datasets.Count() == 0)
                        {
                            datasets = from DataSet dtset in ld.Datasets
                                       where dtset.ApplicationID.Contains(ApplicationID)
                                           && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                           && dtset.DataSetRef.Contains(DatasetRef) && SourceMACAddress.Contains(dtset.SourceMACAddress.ToUpper())
                                       select dtset;
                        }
                    }
                    else
                    {
                        // Without a MAC this branch behaves exactly like the three-argument
                        // overload.
                        datasets = from DataSet dtset in ld.Datasets
                                   where dtset.ApplicationID.Contains(ApplicationID)
                                       && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                       && DatasetRef.Contains(dtset.DataSetRef)
                                   select dtset;

                        if (datasets.Count() == 0)
                        {
                            datasets = from DataSet dtset in ld.Datasets
                                       where dtset.ApplicationID.Contains(ApplicationID)
                                           && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                           && dtset.DataSetRef.Contains(DatasetRef)
                                       select dtset;
                        }
                    }
                    // Same accept, stop and DataSetName rules as the other FindDataSet overloads.
                    DataSet _tempDataSet = null;
                    if (datasets.Count() > 0)
                    {
                        foreach (DataSet _ds in datasets)
                        {
                            if (_ds.DAs.Count + _ds.DOs.Count > 0)
                            {
                                _tempDataSet = _ds;
                                break;
                            }
                        }
                        if (_tempDataSet != null)
                            _tempDataSet.DataSetName = _tempDataSet.DataSetRef.Contains('$') ? _tempDataSet.DataSetRef.Split('$')[1] : _tempDataSet.DataSetName;
                        return _tempDataSet;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// With SrcMACAddress set, the stored MAC must be non-empty and equal to it exactly,
        /// case-sensitive. There is no retry with the reference test reversed.
        /// </summary>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID,string IEDName,string LDName,string SrcMACAddress)
        {
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    if (!string.IsNullOrEmpty(SrcMACAddress))
                    {
                        datasets = from DataSet dtset in ld.Datasets
                                   where dtset.ApplicationID.Contains(ApplicationID)
                                       && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                       && DatasetRef.Contains(dtset.DataSetRef) && !string.IsNullOrEmpty(dtset.SourceMACAddress) && dtset.SourceMACAddress == SrcMACAddress
                                   select dtset;
                    }
                    else
                    {
                        datasets = from DataSet dtset in ld.Datasets
                                   where dtset.ApplicationID.Contains(ApplicationID)
                                       && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                       && DatasetRef.Contains(dtset.DataSetRef)
                                   select dtset;
                    }
                    // Same accept, stop and DataSetName rules as the other FindDataSet overloads.
                    DataSet _tempDataSet = null;
                    if (datasets.Count() > 0)
                    {
                        foreach (DataSet _ds in datasets)
                        {
                            if (_ds.DAs.Count + _ds.DOs.Count > 0)
                            {
                                _tempDataSet = _ds;
                                break;
                            }
                        }
                        if (_tempDataSet != null)
                            _tempDataSet.DataSetName = _tempDataSet.DataSetRef.Contains('$') ? _tempDataSet.DataSetRef.Split('$')[1] : _tempDataSet.DataSetName;
                        return _tempDataSet;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A single-pass loose match with no reversed retry and no MAC test. The accept and naming
        /// rules match the other FindDataSet overloads.
        /// </summary>
        public DataSet FindDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID, string IEDName, string LDName)
        {
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    datasets = from DataSet dtset in ld.Datasets
                               where dtset.ApplicationID.Contains(ApplicationID)
                                   && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                   && DatasetRef.Contains(dtset.DataSetRef)
                               select dtset;
                    DataSet _tempDataSet = null;
                    if (datasets.Count() > 0)
                    {
                        foreach (DataSet _ds in datasets)
                        {
                            if (_ds.DAs.Count + _ds.DOs.Count > 0)
                            {
                                _tempDataSet = _ds;
                                break;
                            }
                        }
                        if (_tempDataSet != null)
                            _tempDataSet.DataSetName = _tempDataSet.DataSetRef.Contains('$') ? _tempDataSet.DataSetRef.Split('$')[1] : _tempDataSet.DataSetName;
                        return _tempDataSet;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every loose match from the first logical device that has any, as a new List.
        /// Datasets with no DAs or DOs are included and DataSetName is not touched. Returns null
        /// rather than an empty list when nothing matches.
        /// </summary>
        public List<DataSet> FindDataSetColl(string ControlBlockRef, string DatasetRef, string ApplicationID, string IEDName, string LDName)
        {
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    datasets = from DataSet dtset in ld.Datasets
                               where dtset.ApplicationID.Contains(ApplicationID)
                                   && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                   && DatasetRef.Contains(dtset.DataSetRef)
                               select dtset;
                    if (datasets.Count() > 0)
                    {
                        return datasets.ToList<DataSet>();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// In each logical device of every IED that has a loose match, replaces the first dataset
        /// whose ApplicationID, ControlBlockRef and DataSetRef are exactly equal (ordinal,
        /// case-sensitive) with _DataSet. The loose query only gates the scan, so a device with a
        /// loose match but no exact match is left unchanged. Because the walk does not stop, the
        /// same object can end up in several devices.
        /// </summary>
        public void SetDataSet(DataSet _DataSet)
        {
             IEnumerable<DataSet> datasets;
             foreach (IED ied in List)
             {
                 foreach (LogicalDevice ld in ied)
                 {
                     datasets = from DataSet dtset in ld.Datasets
                                where dtset.ApplicationID.Contains(_DataSet.ApplicationID)
                                    && dtset.ControlBlockRef.Contains(_DataSet.ControlBlockRef)
                                    && _DataSet.DataSetRef.Contains(dtset.DataSetRef)
                                select dtset;
                     if (datasets.Count() > 0)
                     {
                         for (int i = 0; i < ld.Datasets.Count; i++)
                         {  
                             if(ld.Datasets[i].ApplicationID == _DataSet.ApplicationID &&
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
        /// With a source MAC, replacement also needs the stored MAC to equal it or start with the
        /// fixed "AB-CD-EF" prefix, and every such exact match in the device is replaced. Without a
        /// MAC, only the first exact match in each device is replaced.
        /// </summary>
        public void SetDataSet(DataSet _DataSet,bool testModeVal)
        {
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    if (!string.IsNullOrEmpty(_DataSet.SourceMACAddress))
                    {
                        datasets = from DataSet dtset in ld.Datasets
                                   where dtset.ApplicationID.Contains(_DataSet.ApplicationID)
                                       && dtset.ControlBlockRef.Contains(_DataSet.ControlBlockRef)
                                       && _DataSet.DataSetRef.Contains(dtset.DataSetRef) && (dtset.SourceMACAddress == _DataSet.SourceMACAddress || dtset.SourceMACAddress.StartsWith("AB-CD-EF"))
                                   select dtset;
                    }
                    else
                    {
                        datasets = from DataSet dtset in ld.Datasets
                                   where dtset.ApplicationID.Contains(_DataSet.ApplicationID)
                                       && dtset.ControlBlockRef.Contains(_DataSet.ControlBlockRef)
                                       && _DataSet.DataSetRef.Contains(dtset.DataSetRef)
                                   select dtset;
                    }
                    if (datasets.Count() > 0)
                    {
                        for (int i = 0; i < ld.Datasets.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(_DataSet.SourceMACAddress))
                            {
                                if (ld.Datasets[i].ApplicationID == _DataSet.ApplicationID &&
                               ld.Datasets[i].ControlBlockRef == _DataSet.ControlBlockRef &&
                               ld.Datasets[i].DataSetRef == _DataSet.DataSetRef && (ld.Datasets[i].SourceMACAddress == _DataSet.SourceMACAddress || ld.Datasets[i].SourceMACAddress.StartsWith("AB-CD-EF")))
                                {
                                    // TestMode is set on the incoming object itself before it is
                                    // stored, so the caller's instance carries the new value too.
                                    _DataSet.TestMode = testModeVal;
                                    ld.Datasets[i] = _DataSet;
                                }
                            }
                            else
                            {
                                if (ld.Datasets[i].ApplicationID == _DataSet.ApplicationID &&
                                 ld.Datasets[i].ControlBlockRef == _DataSet.ControlBlockRef &&
                                 ld.Datasets[i].DataSetRef == _DataSet.DataSetRef)
                                {
                                    _DataSet.TestMode = testModeVal;
                                    ld.Datasets[i] = _DataSet;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches each IED's GSSEDatasets, not its logical devices, for an ApplicationID equal to
        /// GSEIED (ignoring case, invariant culture) with ISGoose false. Returns the first in list
        /// order, or null.
        /// </summary>
        public DataSet FindGSSEDataSet(string GSEIED)
        {
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                datasets = from DataSet dtset in ied.GSSEDatasets where dtset.ApplicationID.Equals(GSEIED, StringComparison.InvariantCultureIgnoreCase) && dtset.ISGoose == false select dtset;
                if (datasets.Count() > 0)
                {
                    return datasets.ElementAt(0);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first logical device, in IED order, whose Datasets collection reports that
        /// it contains dataset; null if none.
        /// </summary>
        public LogicalDevice FindLogicalDeviceOfDataSet(DataSet dataset)
        {
            IEnumerable<LogicalDevice> lds;
            foreach (IED ied in List)
            {
                lds = from LogicalDevice _ld in ied where _ld.Datasets.Contains(dataset) select _ld;
                if (lds != null && lds.Count() > 0)
                {
                    return lds.ElementAt(0);
                }
            }
            return null;
        }

        /// <summary>
        /// Removes dataset from the first logical device that holds it, and from
        /// globalvars._DatasetCollection when present, then returns true. Otherwise it returns
        /// false and changes nothing.
        /// </summary>
        public bool DeleteDataSet(DataSet dataset, GlobalVariables globalvars)
        {
            IEnumerable<LogicalDevice> lds;
            foreach (IED ied in List)
            {
                lds = from LogicalDevice _ld in ied where _ld.Datasets.Contains(dataset) select _ld;
                if (lds != null && lds.Count() > 0)
                {
                    // Each ElementAt(0) re-runs the deferred query, so the counter update,
                    // DeleteNativeLeaves and the removal must all happen while the dataset is
                    // still in the device. After the Remove, the query would find a different
                    // device or none, and ElementAt(0) would throw.
                    lds.ElementAt(0).NoOfDataSets -= 1;
                    dataset.DeleteNativeLeaves(lds.ElementAt(0));
                    lds.ElementAt(0).Datasets.Remove(dataset);
                    if (globalvars._DatasetCollection.Contains(dataset))
                    {
                        globalvars._DatasetCollection.Remove(dataset);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This methods will delete a particular dataset from the IED collection
        /// </summary>
        /// <param name="ControlBlockRef">ControlBlock Reference</param>
        /// <param name="DatasetRef">DataSet Reference</param>
        /// <param name="ApplicationID">Application ID of the IED</param>
        public void DeleteDataSet(string ControlBlockRef, string DatasetRef, string ApplicationID, string IEDName)
        {
            // Removes every loose match from every logical device of every IED, not only from the
            // first device that has one.
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    datasets = from DataSet dtset in ld.Datasets
                               where dtset.ApplicationID.Contains(ApplicationID)
                                   && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                   && DatasetRef.Contains(dtset.DataSetRef)
                               select dtset;

                    // The i-- and i++ cancel, so i stays 0. Because Count() and ElementAt re-run
                    // the query over the shrinking ld.Datasets, each pass removes the current
                    // first match; two matches take two passes.
                    for (int i = 0; i < datasets.Count(); i--, i++)
                    {
                        DataSet dt = datasets.ElementAt(i);
                        ld.Datasets.Remove(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first IED that has a logical device with a loose match, or null when none.
        /// </summary>
        public IED getIED(string ControlBlockRef, string DatasetRef, string ApplicationID, string IEDName)
        {
            IED _ied = null;
            IEnumerable<DataSet> datasets;
            bool found = false;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    datasets = from DataSet dtset in ld.Datasets
                               where dtset.ApplicationID.Contains(ApplicationID)
                                   && dtset.ControlBlockRef.Contains(ControlBlockRef)
                                   && DatasetRef.Contains(dtset.DataSetRef)
                               select dtset;
                    if (datasets.Count() > 0)
                    {
                        _ied = ied;
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
            return _ied;
        }
        
        public bool DeleteLOgicalDevice(LogicalDevice LD)
        {
            // Keeps the IEDs whose own indexer gives a non-null result for LD.DomainName.
            var eL = from IED _ied in List where _ied[LD.DomainName] != null select _ied;
            if (eL != null && eL.Count() > 0)
            {
                // Removes the passed LD object from the first such IED and returns true, or
                // returns false when no IED qualifies.
                eL.ElementAt(0).Remove(LD);
                return true;
            }
            return false;
        }

        /// <summary>
        /// For every loose match in every logical device, finds the DA at _DA.IndexInDataset and
        /// copies only its ShowLiveData flag; values and other fields stay as they are.
        /// </summary>
        public void UpdateLiveDataInIEDColl(DataSet _DataSet,DA _DA)
        {
            IEnumerable<DataSet> datasets;
            foreach (IED ied in List)
            {
                foreach (LogicalDevice ld in ied)
                {
                    datasets = from DataSet dtset in ld.Datasets
                               where dtset.ApplicationID.Contains(_DataSet.ApplicationID)
                                   && dtset.ControlBlockRef.Contains(_DataSet.ControlBlockRef)
                                   && _DataSet.DataSetRef.Contains(dtset.DataSetRef)
                               select dtset;
                    if (datasets.Count() > 0)
                    {
                        // Count() and ElementAt(i) each re-run the query, which gives the same
                        // sequence here because the loop changes no dataset membership.
                        for (int i = 0; i < datasets.Count(); i++)
                        {
                            DA _tempDA = datasets.ElementAt(i).FindDA(_DA.IndexInDataset);
                            _tempDA.ShowLiveData = _DA.ShowLiveData;
                        }
                    }
                }
            }
        }
    }
}
