using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Obsaro
{
    /// <summary>
    /// Holds a collection of RuntimeLogItem (from GlobalVariables)
    /// <remarks>
    /// Whenever this collection gets too big, there is a memory issue that
    /// won't go away even after clearing the collection.<para/>
    /// For now, this class will be limited to 5000 results. This can be
    /// manipulated to see if other memory errors occur.
    /// </remarks>
    /// </summary>
    [Serializable]
    public class RuntimeLogItems : List<Obsaro.RuntimeLogItem>
    {
        #region Private Variables

        /// <summary>
        /// This is the number of items kept in memory. Reaching it triggers writing the list to the
        /// polling log file and then clearing it.
        /// </summary>
        private const Int32 MAX_SIZE = 5000;

        private GlobalVariables _GlobalVars;

        /// <summary>
        /// This is only a flag that readers can check. It does not lock anything, and every method
        /// below sets and clears it while holding the list's SyncRoot lock.
        /// </summary>
        private Boolean m_IsInUse;

        private Boolean m_is_reset;
        #endregion

        #region Constructors

        public RuntimeLogItems(GlobalVariables GlobalVars)
        {
            _GlobalVars = GlobalVars;
        }
        #endregion

        #region Public Methods/Properties

        /// <summary>
        /// Tells us if this collection is currently busy
        /// </summary>
        public Boolean IsBusy
        {
            get { return m_IsInUse; }
            set { m_IsInUse = value; }
        }

        /// <summary>
        /// Adds an item to the runtime log collection
        /// </summary>
        public void AddItem(RuntimeLogItem LoggedLeaf)
        {
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
            try
            {
                m_IsInUse = true;

                // When the cap is reached, the whole list is appended to the log file as one
                // BinaryFormatter graph. The file therefore holds a run of separate graphs, each
                // of up to 5000 items, and has to be read back one graph at a time.
                if (Count >= MAX_SIZE)
                {
                    try
                    {
                        List<Obsaro.RuntimeLogItem> tempList = this;

                        Stream logStream = File.Open(GlobalVariables.pollingLogPath, FileMode.Append);
                        BinaryFormatter bFormat = new BinaryFormatter();

                        new SerializeRuntimeLog();

                        bFormat.Serialize(logStream, tempList);

                        logStream.Flush();
                        logStream.Close();

                        // Reset stays true from the first flush onward. Nothing in this class ever
                        // sets it back to false.
                        m_is_reset = true;
                        // ClearAll runs only after a successful write. If the file write throws,
                        // the list is kept and grows past the cap.
                        this.ClearAll();
                    }
                    catch { }
                }

                // The IP address is taken from the device collection by the item's IEDName when
                // the item is added. If no device is found, IpAddress keeps whatever value it
                // already had.
                IED Dev = _GlobalVars.IEDColl[LoggedLeaf.IEDName];
                if (Dev != null)
                {
                    LoggedLeaf.IpAddress = Dev.IPAddress;
                }
                Add(LoggedLeaf);
                m_IsInUse = false;
            }
            catch (Exception e)
            {
                LogUtils.Instance.WriteToLog(e.Message + "\t" + e.StackTrace);
                // Any failure is logged and the item is dropped, while IsBusy is cleared so later
                // calls are not blocked.
                m_IsInUse = false;
            }
            }
        }

        /// <summary>
        /// Clears all the logged items from the runtime values log
        /// </summary>
        public void ClearAll()
        {
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
            m_IsInUse = true;
            Clear();
            m_IsInUse = false;
            }
        }

        /// <summary>
        /// Will return an array rather than a list holding this collection
        /// </summary>
        public IEnumerable<RuntimeLogItem> CopyToArray()
        {
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
            m_IsInUse = true;
            // The short sleep gives a writer time to see IsBusy before the copy is taken. The lock
            // keeps AddItem and ClearAll out until the copy is done.
            Thread.Sleep(10);
            IEnumerable<RuntimeLogItem> ret = this.ToArray();
            m_IsInUse = false;
            return ret;
            }
        }

        /// <summary>
        /// Searches the collection in the arrays passed into the method
        /// </summary>
        public RuntimeLogItem[] SearchItem(String[] PropertyNames, String[] Values, String[] Operator, String[] JoinCondition)
        {
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
            m_IsInUse = true;

            LinqHelper lHelper = new LinqHelper();

            Expression<Func<RuntimeLogItem, bool>> lCondition = lHelper.GetLinqConditionForRunTime(PropertyNames, Values, Operator, JoinCondition);

            // The query runs against a snapshot list, so later additions do not affect the result.
            List<RuntimeLogItem> myList = this.ToList();

            // The expression is compiled on every search.
            IEnumerable<RuntimeLogItem> queryResult = myList.Where(lCondition.Compile());

            m_IsInUse = false;

            // Where never returns null, so the result is always an array, which is empty when
            // nothing matches.
            if (queryResult != null)
                return queryResult.ToArray();
            return null;
            }
        }

        public Boolean Reset
        {
            get { return m_is_reset; }
        }
        #endregion
    }
}
