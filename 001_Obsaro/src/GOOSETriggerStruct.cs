using System;
using System.Collections.Generic;

namespace Obsaro
{
    [Serializable]
    public class GOOSETriggerStruct
    {
        /// <summary>
        /// itemLst is not created here and stays null until a caller assigns a list.
        /// </summary>
        public GOOSETriggerStruct()
        {

        }
        /// <summary>
        /// Gets and sets the list of trigger items.
        /// </summary>
        public List<GOOSETriggerItem> itemLst { get; set; }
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
