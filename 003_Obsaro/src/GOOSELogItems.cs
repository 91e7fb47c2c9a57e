using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro
{
    /// <summary>
    /// Buffers captured event datasets in memory. When it holds MAX_SIZE items, they are appended
    /// to the log file in one binary block and the list is cleared.
    /// </summary>
    [Serializable()]
    public class GOOSELogItems : List<DataSet>
    {
        #region Fields
        private const int MAX_SIZE = 5000;
        /// <summary>
        /// Only a flag, not a lock. It is set around every operation so that other code can check
        /// IsBusy.
        /// </summary>
        bool m_IsInUse;
        private bool m_is_reset;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="GOOSELogItems"/> class.
        /// </summary>
        public GOOSELogItems()
        {  }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether the LogItems object is IsBusy.
        /// </summary>        
        public bool IsBusy
        {
            get
            {
                return m_IsInUse;
            }
            set
            {
                m_IsInUse = value;
            }
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Adds the specified item in the list of LogItems
        /// </summary>
        /// <param name="dataset">The item.</param>
        public void AddItem(DataSet dataset)
        {
            try
            {
                m_IsInUse = true;
                // The flush happens before the add, so the list never holds more than 5000 items.
                // The 5001st call writes 5000 items and then keeps only the new one.
                if (this.Count >= MAX_SIZE)
                {
                    try
                    {
                        // Set before the write and never cleared, so Reset stays true after the
                        // first flush, even if that write failed.
                        m_is_reset = true;

                        List<DataSet> list = this;

                        // Append mode adds one serialized list per flush. Reading the log back
                        // means deserializing one list after another until the stream ends.
                        System.IO.Stream stream = System.IO.File.Open(GlobalVariables.gooseLogPath, System.IO.FileMode.Append);
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        SerializeGooseLog sh = new SerializeGooseLog();
                        bFormatter.Serialize(stream, list);
                        stream.Flush();
                        stream.Close();

                        this.ClearAll();
                    }
                    catch { }
                }
                this.Add(dataset);
                m_IsInUse = false;
            }
            catch (Exception exc)
            {
                LogUtils.Instance.WriteToLog(exc.Message + "\t" + exc.StackTrace);

                m_IsInUse = false;
            }
        }

        /// <summary>
        /// <para>Clears the LogItemss.</para>
        /// </summary>
        public void ClearAll()
        {
            m_IsInUse = true;
            // The short pause gives other code time to see IsBusy before the list changes.
            System.Threading.Thread.Sleep(10);
                this.Clear();
            m_IsInUse = false;
        }

        /// <summary>
        /// Copies to the given list to an array and returns the array
        /// </summary>
        /// <returns>An array of DataSet objects</returns>
        public IEnumerable<DataSet> CopyToArray()
        {
            m_IsInUse = true;
            System.Threading.Thread.Sleep(10);
            IEnumerable<DataSet> arr = this.ToArray();
            m_IsInUse = false;
            return arr;
        }

        /// <summary>
        /// Searches the LogItems.
        /// </summary>
        /// <param name="PropertyNames">The property names.</param>
        /// <param name="Values">The values.</param>
        /// <param name="Operator">The operator.</param>
        /// <param name="JoinCondition">The join condition.</param>
        /// <returns>An array of LogItems</returns>
        public DataSet[] SearchItem(string[] PropertyNames, string[] Values, string[] Operator, string[] JoinCondition)
        {
            m_IsInUse = true;
            System.Threading.Thread.Sleep(10);
            LinqHelper linqHelper = new LinqHelper();
            System.Linq.Expressions.Expression<Func<DataSet, bool>> searchpredicate = linqHelper.GetLinqConditionForGoose(PropertyNames, Values, Operator, JoinCondition);

            // The search runs on a copy, so the buffer can still change while the predicate runs.
            List<DataSet> list = this.ToList();
            IEnumerable<DataSet> searchResult = list.Where(searchpredicate.Compile());
            m_IsInUse = false;
            // Where never returns null, so this always returns an array, and it can be empty.
            if (searchResult != null) return searchResult.ToArray();
            return null;
        }

        public bool Reset
        {
            get
            {
                return m_is_reset;
            }
        }
        #endregion
    }
}
