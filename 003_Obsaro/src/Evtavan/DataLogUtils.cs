using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace Evtavan
{
    /// <summary>
    /// An item in the Live Data Items
    /// </summary>
    [Serializable]
    public class LiveDataItem
    {
        private int iItemNo = 0;
        private int iStateNo = 0;
        private int iSequenceNo = 0;
        private int iMSgItemNo = 0;
        private int iIsNew = 0;
        private int iItemIndex = 0;
        private DA _DA;
        private string sLiveDataValue = string.Empty;
        private string sTimeStamp = string.Empty;
        private string sQuality = string.Empty;
        private string sTimeofLastChange = string.Empty;
        private string sTimeLastRecieved = string.Empty;

        public DA Da { get => _DA; set => _DA = value; }
        public int ItemNo { get => iItemNo; set => iItemNo = value; }
        public int ItemIndex { get => iItemIndex; set => iItemIndex = value; }
        public string LiveDataValue { get => sLiveDataValue; set => sLiveDataValue = value; }
        public string TimeStamp { get => sTimeStamp; set => sTimeStamp = value; }
        public string Quality { get => sQuality; set => sQuality = value; }
        public string TimeofLastChange { get => sTimeofLastChange; set => sTimeofLastChange = value; }
        public int StateNo { get => iStateNo; set => iStateNo = value; }
        public int SequenceNo { get => iSequenceNo; set => iSequenceNo = value; }
        public string TimeLastRecieved { get => sTimeLastRecieved; set => sTimeLastRecieved = value; }
        public int MSgItemNo { get => iMSgItemNo; set => iMSgItemNo = value; }
        public int IsNew { get => iIsNew; set => iIsNew = value; }


        /// <summary>
        /// Create an instance of LiveDataItem
        /// </summary>
        /// <param name="DA">The Data Attribute</param>
        /// <param name="ParentColl">The Live Data Collection</param>
        public LiveDataItem(DA DA, LiveDataItems ParentColl)
        {
            Da = DA;
            IsNew = 1;

        }

        public LiveDataItem(DA DA)
        {
            Da = DA;
            IsNew = 1;

        }

    }
    /// <summary>
    /// A collection for LiveDataValues
    /// </summary>
    [Serializable]
    public class LiveDataItems : System.Collections.CollectionBase
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public LiveDataItems()
        {
        }


        /// <summary>
        /// Adding a new LivedataItem to this collection
        /// </summary>
        /// <param name="LiveData"></param>
        /// <returns></returns>
        public bool Add(LiveDataItem LiveData)
        {
            // Duplicates are rejected by DA identity (control block, application ID, dataset and
            // index), not by object reference; ItemIndex is set to the position the item takes at
            // the end.
            if (FindByDA(LiveData.Da) == null)
            {
                LiveData.ItemIndex = List.Count;
                List.Add(LiveData);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Remove Live Data from the collection
        /// </summary>
        /// <param name="LiveData"></param>
        /// <returns></returns>
        public int Remove(LiveDataItem LiveData)
        {
            if (List.Contains(LiveData) == true)
            {
                // Items after the removed one shift down by one slot, so their ItemIndex is
                // decremented to keep ItemIndex equal to list position.
                int iDeletedIndex = LiveData.ItemIndex;
                List.Remove(LiveData);
                // The loop starts at the old index, so the item that moved into the deleted
                // slot is renumbered too; if the last item was removed nothing is renumbered.
                if (iDeletedIndex < List.Count)
                {
                    for (int iItemCnt = iDeletedIndex; iItemCnt < List.Count; iItemCnt++)
                    {
                        (List[iItemCnt] as LiveDataItem).ItemIndex -= 1;
                    }
                }

                return 0;
            }
            else
                return -1;
        }


        /// <summary>
        /// Remove Live Data from the collection based on a DA reference
        /// </summary>
        /// <param name="da">The data attribute to remove</param>
        /// <returns></returns>
        public int RemoveByDA(DA da)
        {
            LiveDataItem LiveData = FindByDA(da);
            if (LiveData != null)
            {
                int iDeletedIndex = LiveData.ItemIndex;
                List.Remove(LiveData);
                if (iDeletedIndex < List.Count)
                {
                    for (int iItemCnt = iDeletedIndex; iItemCnt < List.Count; iItemCnt++)
                    {
                        (List[iItemCnt] as LiveDataItem).ItemIndex -= 1;
                    }
                }

                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Find an item in the collection based on the data attribute
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        public LiveDataItem FindByDA(DA da)
        {
            // First match is on the exact dataset reference; a null da or an item with a null Da
            // throws here.
            var n = this.Cast<LiveDataItem>().Where(itm => itm.Da.ControlBlockRef == da.ControlBlockRef &&
             itm.Da.ApplicationID == da.ApplicationID && itm.Da.DatasetRef == da.DatasetRef && itm.Da.DADOIndex == da.DADOIndex);
            if (n.Count() > 0)
                return n.ElementAt(0);

            // Second pass accepts a stored item whose DatasetRef is the IED name prefixed to da's
            // DatasetRef, e.g. IED "P1" and "LLN0$DS" matches stored "P1LLN0$DS". Requires
            // da.Dataset to be non-null.
            n = this.Cast<LiveDataItem>().Where(itm => itm.Da.ControlBlockRef == da.ControlBlockRef &&
             itm.Da.ApplicationID == da.ApplicationID && itm.Da.DatasetRef == da.Dataset.IEDName+ da.DatasetRef && itm.Da.DADOIndex == da.DADOIndex);
            if (n.Count() > 0)
                return n.ElementAt(0);

            return null;
        }

        /// <summary>
        /// Check if an item exists in the collection
        /// </summary>
        /// <param name="LiveData"></param>
        /// <returns></returns>
        public bool Contain(LiveDataItem LiveData)
        {
            if (List.Contains(LiveData) == true)
                return true;
            else return false;
        }

        /// <summary>
        /// Delete based on index
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public int DeleteAt(int Index)
        {
            // An out-of-range Index throws from the underlying list before any check.
            LiveDataItem LiveData = List[Index] as LiveDataItem;
            if (LiveData != null)
            {
                int iDeletedIndex = LiveData.ItemIndex;
                List.RemoveAt(Index);
                if (iDeletedIndex < List.Count)
                {
                    // As in Remove, this loop starts at the deleted index itself, so the item
                    // that moved into that slot is renumbered too.
                    for (int iItemCnt = iDeletedIndex; iItemCnt < List.Count; iItemCnt++)
                    {
                        (List[iItemCnt] as LiveDataItem).ItemIndex -= 1;
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// The Default Property for the collection. Returns LiveData based on an index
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


        public DateTime GetLastTimeStamp(DA _da)
        {
            // Falls back to the current time when the item is not found or TimeofLastChange does
            // not parse; parsing uses the current culture.
            DateTime dtTemp = DateTime.Now;
            LiveDataItem _ldi = this.FindByDA(_da);
            if (_ldi != null)
            {
                try
                {
                    dtTemp = DateTime.Parse(_ldi.TimeofLastChange);
                }
                catch (Exception) { }
                return dtTemp;
            }
            return dtTemp;
        }
    }
}
