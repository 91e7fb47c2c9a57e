/*
 * Keeps LiveDataItem objects in a list where each item's ItemIndex tracks its position. Add
 * rejects any item whose DA FindByDA already matches, and the removal methods decrement ItemIndex
 * for every later item to keep positions in step. FindByDA runs a series of progressively looser
 * match rules, which differ for GOOSE data sets and other data sets, and returns the first item of
 * the first rule that matches. GetLastTimeStamp uses the same lookup to read an item's last-change
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Obsaro
{
    [Serializable()]
    public class LiveDataItems : System.Collections.CollectionBase
    {
        public LiveDataItems() : base()
        {
        }

        public bool Add(LiveDataItem LiveData)
        {
            // The duplicate test uses FindByDA's loose rules, so an item whose DatasetRef carries
            // an IED-name prefix also counts as present; in that case the list is unchanged and
            // false is returned.
            if (FindByDA(LiveData.Da) == null)
            {
                // The count before insertion is the new position, so adding to a list of 3 items
                // gives ItemIndex 3.
                LiveData.ItemIndex = List.Count;
                List.Add(LiveData);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Returns 0 after removal and -1 when the item is not in the list.
        /// </summary>
        public int Remove(LiveDataItem LiveData)
        {
            if (List.Contains(LiveData))
            {
                // Takes the position from the stored ItemIndex rather than searching, so the shift
                // below is correct only while ItemIndex matches the list position.
                int Index = LiveData.ItemIndex;
                List.Remove(LiveData);
                // Example: removing ItemIndex 1 from 4 items leaves 3; the former items 2 and 3,
                // now at positions 1 and 2, drop to ItemIndex 1 and 2. Removing the last item
                // makes Index equal Count, so no shift happens.
                if (Index < List.Count)
                {
                    for (int iIndex = Index; iIndex < List.Count; iIndex++)
                    {
                        (List[iIndex] as LiveDataItem).ItemIndex -= 1;
                    }
                }
                return 0;
            }
            else
                return -1;//No item found
        }

        public int RemoveByDA(DA da)
        {
            LiveDataItem item = FindByDA(da);
            if (item != null)
            {
                int Index = item.ItemIndex;
                List.Remove(item);
                // Unlike Remove, this also skips the shift when the stored ItemIndex is negative.
                if (Index < List.Count && Index > -1)
                {
                    for (int iIndex = Index; iIndex < List.Count; iIndex++)
                    {
                        (List[iIndex] as LiveDataItem).ItemIndex -= 1;
                    }
                }
                return 0;
            }
            else
                return -1;//No item found
        }
        /// <summary>
        /// Needs da, da.Dataset and every stored item's Da and Dataset to be non-null, because each
        /// rule dereferences them.
        /// </summary>
        public LiveDataItem FindByDA(DA da)
        {
            if (da.Dataset.isGoose)
            {
                IEnumerable<LiveDataItem> query = from itm in List.Cast<LiveDataItem>()
                                                  where
                                                  itm.Da.ControlBlockRef == da.ControlBlockRef &&
                                                  itm.Da.ApplicationID == da.ApplicationID &&
                                                  itm.Da.DatasetRef == da.DatasetRef &&
                                                  itm.Da.DADOIndex == da.DADOIndex
                                                  && itm.Da.Dataset.SourceMACAddress == da.Dataset.SourceMACAddress
                                                  select itm;
                // Each pass returns the first match in list order; Count and ElementAt each run
                // the query again.
                if (query.Count() > 0)
                    return query.ElementAt(0);

                // Second GOOSE pass: the stored DatasetRef must equal IEDName concatenated with
                // the probe's DatasetRef, so IEDName "A" and DatasetRef "B" match a stored "AB".
                query = from itm in List.Cast<LiveDataItem>()
                        where
                        itm.Da.ControlBlockRef == da.ControlBlockRef &&
                        itm.Da.ApplicationID == da.ApplicationID &&
                        itm.Da.DatasetRef == da.Dataset.IEDName + da.DatasetRef &&
                        itm.Da.DADOIndex == da.DADOIndex
                         && itm.Da.Dataset.SourceMACAddress == da.Dataset.SourceMACAddress
                        select itm;
                if (query.Count() > 0)
                    return query.ElementAt(0);

                // Third GOOSE pass drops the source MAC check and keeps the prefixed DatasetRef
                // rule.
                query = from itm in List.Cast<LiveDataItem>()
                        where
                        itm.Da.ControlBlockRef == da.ControlBlockRef &&
                        itm.Da.ApplicationID == da.ApplicationID &&
                        itm.Da.DatasetRef == da.Dataset.IEDName + da.DatasetRef &&
                        itm.Da.DADOIndex == da.DADOIndex
                        select itm;
                if (query.Count() > 0)
                    return query.ElementAt(0);
            }
            else
            {
                // Non-GOOSE passes also require the source IP address to match, except for the
                // last pass.
                IEnumerable<LiveDataItem> query = from itm in List.Cast<LiveDataItem>()
                                                  where
                                                  itm.Da.ControlBlockRef == da.ControlBlockRef &&
                                                  itm.Da.ApplicationID == da.ApplicationID &&
                                                  itm.Da.Dataset.SrcIPAddress == da.Dataset.SrcIPAddress &&
                                                  itm.Da.DatasetRef == da.DatasetRef &&
                                                  itm.Da.DADOIndex == da.DADOIndex
                                                  && itm.Da.Dataset.SourceMACAddress == da.Dataset.SourceMACAddress
                                                  select itm;
                if (query.Count() > 0)
                    return query.ElementAt(0);
                query = from itm in List.Cast<LiveDataItem>()
                        where
                        itm.Da.ControlBlockRef == da.ControlBlockRef &&
                        itm.Da.ApplicationID == da.ApplicationID &&
                        itm.Da.Dataset.SrcIPAddress == da.Dataset.SrcIPAddress &&
                        itm.Da.DatasetRef == da.Dataset.IEDName + da.DatasetRef &&
                        itm.Da.DADOIndex == da.DADOIndex
                        && itm.Da.Dataset.SourceMACAddress == da.Dataset.SourceMACAddress
                        select itm;
                if (query.Count() > 0)
                    return query.ElementAt(0);


                query = from itm in List.Cast<LiveDataItem>()
                        where
                        itm.Da.ControlBlockRef == da.ControlBlockRef &&
                        itm.Da.ApplicationID == da.ApplicationID &&
                        itm.Da.Dataset.SrcIPAddress == da.Dataset.SrcIPAddress &&
                        itm.Da.DatasetRef == da.Dataset.IEDName + da.DatasetRef &&
                        itm.Da.DADOIndex == da.DADOIndex
                        select itm;
                if (query.Count() > 0)
                    return query.ElementAt(0);


                // Last pass ignores the IP address but keeps the MAC; on a match, the found item's
                // Dataset takes the probe's IP, so the next lookup with that IP matches in the
                // first pass.
                query = from itm in List.Cast<LiveDataItem>()
                        where
                        itm.Da.ControlBlockRef == da.ControlBlockRef &&
                        itm.Da.ApplicationID == da.ApplicationID &&
                        itm.Da.DatasetRef == da.DatasetRef &&
                        itm.Da.DADOIndex == da.DADOIndex
                         && itm.Da.Dataset.SourceMACAddress == da.Dataset.SourceMACAddress
                        select itm;

                if (query.Count() > 0)
                {
                    LiveDataItem item = query.ElementAt(0);
                    item.Da.Dataset.SrcIPAddress = da.Dataset.SrcIPAddress;
                    return item;
                }
            }
            // Null when no pass matches, for either branch.
            return null;
        }
        /// <summary>
        /// Uses List.Contains, which compares the object itself, unlike Add's DA-based matching.
        /// </summary>
        public bool Contain(LiveDataItem LiveData)
        {
            if (List.Contains(LiveData))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Removes by list position but shifts later items starting from the removed item's stored
        /// ItemIndex; it returns 0 in every case that does not throw, and an out-of-range Index
        /// throws from the underlying list.
        /// </summary>
        public int DeleteAt(int Index)
        {
            LiveDataItem item = List[Index] as LiveDataItem;
            if (item != null)
            {
                int index = item.ItemIndex;
                List.RemoveAt(Index);
                if (index < List.Count)
                {
                    for (int iIndex = index; iIndex < List.Count; iIndex++)
                    {
                        (List[iIndex] as LiveDataItem).ItemIndex -= 1;
                    }
                }

            }
            return 0;
        }
        /// <summary>
        /// The setter replaces an element without the duplicate check and without setting its
        /// ItemIndex.
        /// </summary>
        public LiveDataItem this[int Index]
        {
            get
            {
                return List[Index] as LiveDataItem;
            }
            set
            {
                List[Index] = value;
            }
        }
        /// <summary>
        /// Falls back to DateTime.Now when no item matches or when its TimeofLastChange cannot be
        /// parsed; parse errors are logged and swallowed rather than thrown.
        /// </summary>
        public DateTime GetLastTimeStamp(DA _da)
        {

            DateTime _lastTime = DateTime.Now;
            LiveDataItem item = FindByDA(_da);

            if (item != null)
            {
                try
                {
                    // DateTime.Parse uses the current culture, so the stored text has to be in a
                    // format that culture accepts.
                    _lastTime = DateTime.Parse(item.TimeofLastChange);
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }

                return _lastTime;
            }
            return _lastTime;


        }

    }
}
