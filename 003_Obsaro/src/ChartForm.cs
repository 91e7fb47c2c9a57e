/*
 * Two serializable data holders with public get/set properties and no logic: one carries four
 * strings per tag, the other an index plus four strings for a watched item.
 */
namespace Obsaro
{
    /// <summary>
    /// Class used for LEAF tags.
    /// </summary>
    [System.SerializableAttribute()]
    public class LEAFTag
    {
        public string typeVal { get; set; }
        public string leafVal { get; set; }
        public string nameVal { get; set; }
        public string tagVal { get; set; }
    }

    [System.SerializableAttribute()]
    public class WatchHelper
    {
        /// <summary>
        /// No range is checked here, so any int, including a negative one, is stored as given.
        /// </summary>
        public int itemIndex { get; set; }
        public string itemName { get; set; }
        public string itemDesp { get; set; }
        public string itemValue { get; set; }
        public string itemDataType { get; set; }
    }
}
