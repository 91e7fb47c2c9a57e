/*
 * Holds one watch entry for serialization: an integer index and four strings. It is created empty
 * and filled through setters, so the index starts at 0 and the strings at null.
 */
using System;

namespace Obsaro
{
    [Serializable]
    public class WatchHelper
    {
        #region Constructors

        public WatchHelper()
        {
        }

        #endregion

        #region Public Properties

        public int itemIndex { get; set; }
        public string itemName { get; set; }
        public string itemDesp { get; set; }
        public string itemValue { get; set; }
        public string itemDataType { get; set; }

        #endregion
    }
}
