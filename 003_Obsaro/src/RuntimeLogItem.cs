using System;
using System.Linq;

namespace Obsaro
{
    /// <summary>
    /// Holds the properties associated to a logged item (or report)
    /// </summary>
    [Serializable]
    public class RuntimeLogItem
    {
        private LEAF _Valueleaf;

        private String _ItemVal = String.Empty;

        private String _TimestampVal = String.Empty;

        private String _QualityVal = String.Empty;

        private DateTime _dtRecievedTime;

        private String _IpAddress;

        /// <summary>
        /// Constructs a RuntimeLogItem with LEAF, QUALITY, TIMESTAMP, and RECEIPT
        /// </summary>
        /// <param name="ValItem">LEAF</param>
        /// <param name="QualVal">QUALITY</param>
        /// <param name="TimeItemVal">TIMESTAMP</param>
        /// <param name="RecTime">RECEIPT</param>
        public RuntimeLogItem(LEAF ValItem, String QualVal, String TimeItemVal, DateTime RecTime)
        {
            _Valueleaf = ValItem;
            // The value is copied from the leaf when the item is built. Later changes to the
            // leaf's DefaultValue do not show up in ItemValue.
            _ItemVal = ValItem.DefaultValue;
            _QualityVal = QualVal;
            _TimestampVal = TimeItemVal;
            _dtRecievedTime = RecTime;
        }

        /// <summary>
        /// Holds the IED's name
        /// </summary>
        public String IEDName
        {
            // These name properties read the leaf on every call, so they follow changes to the
            // leaf. A null leaf passed to the constructor throws there first.
            get { return _Valueleaf.IEDName; }
        }

        /// <summary>
        /// Holds the LD Name
        /// </summary>
        public String LDName
        {
            get { return _Valueleaf.LDName; }
        }

        /// <summary>
        /// Holds the leaf passed to .ctor
        /// </summary>
        public String LeafName
        {
            // '$' separators in the leaf name are shown as '.'. For example, "ST$Pos$stVal"
            // becomes "ST.Pos.stVal".
            get { return _Valueleaf.LeafName.Replace('$', '.'); }
        }

        public String DataType
        {
            // Every "RT_" in the type name is removed, not only a leading one.
            get { return _Valueleaf.IEC61850_Type.Replace("RT_",""); }
        }

        /// <summary>
        /// Holds the leaf's value passed to .ctor
        /// </summary>
        public String ItemValue
        {
            get { return _ItemVal; }
            set { _ItemVal = value; }
        }

        /// <summary>
        /// Holds the timestamp from the file that is being read
        /// </summary>
        public String TimeStamp
        {
            get { return _TimestampVal; }
            set { _TimestampVal = value; }
        }

        /// <summary>
        /// Holds a value that indicates the quality or trustworthyness
        /// </summary>
        public String Quality
        {
            get { return _QualityVal; }
            set { _QualityVal = value; }
        }

        /// <summary>
        /// Holds the IP Address
        /// </summary>
        public String IpAddress
        {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }

        /// <summary>
        /// Holds the leaf passed into the constructor
        /// </summary>
        public LEAF ValueItem
        {
            get { return _Valueleaf; }
        }

        /// <summary>
        /// Holds the time this runtime item was received
        /// </summary>
        public DateTime RecviedTime
        {
            // This is the time passed to the constructor, not the device timestamp, which is held
            // as text in TimeStamp.
            get { return _dtRecievedTime; }
        }
    }
}
