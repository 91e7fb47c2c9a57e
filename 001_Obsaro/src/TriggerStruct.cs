using System;
using System.Collections.Generic;

namespace Obsaro
{
    [Serializable]
    public class TriggerStruct
    {
        /// <summary>
        /// itemLst is not created here and stays null. Callers must assign a list before adding
        /// trigger items.
        /// </summary>
        public TriggerStruct()
        {

        }
        /// <summary>
        /// Gets and sets the list of trigger items.
        /// </summary>
        public List<TriggerItem> itemLst { get; set; }

        /// <summary>
        /// Gets and sets the Trigger type.  0 - And or 1- Or.
        /// </summary>
        public int trgrType { get; set; }
        /// <summary>
        /// Gets and sets the Pre Event duration.
        /// </summary>
        public int trgrPre { get; set; }
        /// <summary>
        /// Gets and sets the Post event duration.
        /// </summary>
        public int trgrPost { get; set; }

    }
}
