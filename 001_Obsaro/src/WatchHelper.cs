using System;

namespace Obsaro
{
    /// <summary>
    /// Serializable lets the runtime serializers store watch items. All five auto-property backing
    /// fields are written out.
    /// </summary>
    [Serializable]
    public class WatchHelper
    {
        #region public

        /// <summary>
        /// Gets and sets the index of the watch item, typically contains Group>LD>IED
        /// </summary>
        public int itemIndex { get; set; }

        /// <summary>
        /// Gets and sets the IED name
        /// </summary>
        public string itemName { get; set; }

        /// <summary>
        /// Gets and sets the Logical node name
        /// </summary>
        public string itemDesp { get; set; }

        /// <summary>
        /// Gets and sets the Data attribute name
        /// </summary>
        public string itemValue { get; set; }

        /// <summary>
        /// Gets and sets the Data attribute type
        /// </summary>
        public string itemDataType { get; set; }
        #endregion

    }
}
