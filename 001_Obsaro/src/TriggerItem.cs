using System;

namespace Obsaro
{
    [Serializable]
    public class TriggerItem
    {
        /// <summary>
        /// The label is the third argument and the condition the fourth. All but tgrType are
        /// strings, so swapped arguments compile silently. There is no parameterless constructor,
        /// so instances come only from here or from deserialization.
        /// </summary>
        public TriggerItem(string tgrNode, string tgrChnl, string tgrLabl, string tgrCndtn, string tgrVal, int tgrType, string tgrActualType
            , string tgrScaleFactor, string tgrOffSet)
        {
            trgrNode = tgrNode;
            trgrChnl = tgrChnl;
            trgrCndtn = tgrCndtn;
            trgrVal = tgrVal;
            trgrLbl = tgrLabl;
            // Per the property's note, 0 means Min, 1 means Max and 2 means Value.
            trgrType = tgrType;
            trgrActTyp = tgrActualType;
            trgrScaleFactor = tgrScaleFactor;
            // The scale factor and offset are stored as the given text, unparsed.
            trgrOffset = tgrOffSet;
        }
        /// <summary>
        /// Gets and sets the triger node details with the IED, Group, Logical node and Data details.
        /// </summary>
        public string trgrNode { get; set; }
        /// <summary>
        /// Gets and sets the triger channel.
        /// </summary>
        public string trgrChnl { get; set; }
        /// <summary>
        /// Gets and sets the triger label details.
        /// </summary>
        public string trgrLbl { get; set; }
        /// <summary>
        /// Gets and sets the triger condition.
        /// </summary>
        public string trgrCndtn { get; set; }
        /// <summary>
        /// Gets and sets the trigger value.
        /// </summary>
        public string trgrVal { get; set; }
        /// <summary>
        /// Gets and sets the maximum value for the tigegr holds {1= Max, 0= Min, 2 = Value}.
        /// </summary>
        public int trgrType { get; set; }
        /// <summary>
        /// Gets and sets the Data type.
        /// </summary>
        public string trgrActTyp { get; set; }
        /// <summary>
        /// Gets and sets the Scale factor for the analog data.
        /// </summary>
        public string trgrScaleFactor { get; set; }
        /// <summary>
        /// Gets and sets the Offset value for the analog data.
        /// </summary>
        public string trgrOffset { get; set; }
    }
}
