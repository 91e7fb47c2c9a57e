/*
 * Keeps a bounded log of report records in a list, dropping the oldest entry once 50,000 are held.
 * It raises IsBusy while adding, clearing or copying, so other code can check the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro
{
    [Serializable]
    public class ReportLogItems: List<RCB_INFO>
    {
        private bool m_IsInUse;
        private const int MAX_SIZE = 50000;
        public ReportLogItems(){}

        public bool IsBusy
        {
            get { return m_IsInUse; }
            set { m_IsInUse = value; }
        }
        public void AddItem(RCB_INFO reportInf)
        {
            try
            {
                m_IsInUse = true;
                // At the cap the head is removed first, so Count stays at 50,000. RemoveAt(0)
                // shifts every remaining entry down by one.
                if (this.Count >= MAX_SIZE)
                {
                    RemoveAt(0);
                }
                base.Add(reportInf);
                m_IsInUse = false;
            }
            catch(Exception)
            {
                // Any exception from the add is swallowed, and the flag is cleared so IsBusy does
                // not stay true.
                m_IsInUse = false;
            }
        }
        public void ClearAll()
        {
            m_IsInUse = true;
            System.Threading.Thread.Sleep(10);
            this.Clear();
            m_IsInUse = false;
        }

        public IEnumerable<RCB_INFO> CopyToArray()
        {
            m_IsInUse = true;
            System.Threading.Thread.Sleep(10);
            var copy = this.ToArray();
            m_IsInUse = false;
            return copy;
        }

        public RCB_INFO[] SearchItem(string[] PropertyNames, string[] Values, string[] Operator, string[] JoinCondition)
        {
            return null;
        }

    }
}
