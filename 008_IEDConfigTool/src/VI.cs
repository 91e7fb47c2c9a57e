/*
 * Represents one data value with its mapping details: the local name and types, the current and
 * mapped values, and the IED, GOOSE, dataset, logical device, access point and MAC address named
 * in the mapping. The same type fills the value lists of ControlBlock and SMVStream. Clone makes a
 * shallow copy for duplicating an entry.
 */
using System;

namespace IED_Config_Tool
{
    [Serializable]
    public class VI:ICloneable
    {

        /// <summary>
        /// Both values are typed object so they can hold any data type, and callers must cast them
        /// when reading.
        /// </summary>
        object ovalue, omapvalue;
        string name = "";
        string strType="";
        string strbType = "";
        string strPath="";
        /// <summary>
        /// The mapped MAC starts as the all-ones broadcast address and the other mapping strings
        /// start empty, while the two access point strings start as null.
        /// </summary>
        string strMAc="FF-FF-FF-FF-FF-FF";
        string strMappedIED="";
        string strMappedGOOSE="";
        string strMappedDataSet="";
        string strMappedLDevice = "";
        /// <summary>
        /// IsMapped defaults to false and is not changed by setting the other Mapped properties.
        /// </summary>
        bool isMapped;
        GSEControl cb;
        bool _selected;
        string strMappedAP;
        string strAccesspoint;

        #region Constructor

        public VI()
        { 
        }

        /// <summary>
        /// Sets only the name and bType; every other field keeps its default.
        /// </summary>
        public VI(string name, string bType)
        {
            this.bType = bType;
            Name = name;
            
        }
        #endregion



        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public string type
        {
            set { strType = value; }
            get { return strType; }
        }

        public string bType
        {
            set { strbType = value; }
            get { return strbType; }
        }

        public object Value
        {
            set { ovalue = value; }
            get { return ovalue; }
        }

        public object MappedValue
        {
            set { omapvalue = value; }
            get { return omapvalue; }
        }

        public bool IsMapped
        {
            set { isMapped = value; }
            get { return isMapped; }
        }

        public string MappedPath
        {
            set { strPath = value; }
            get { return strPath; }
        }

        public string MappedMACAddress
        {
            set { strMAc = value; }
            get { return strMAc; }
        }

        public GSEControl CB
        {
            set { cb = value; }
            get { return cb; }
        }

        public string MappedIED
        {
            set { strMappedIED = value; }
            get { return strMappedIED; }
        }

        public string MappedGOOSE
        {
            set { strMappedGOOSE = value; }
            get { return strMappedGOOSE; }
        }

        public string MappedDataSet
        {
            set { strMappedDataSet = value; }
            get { return strMappedDataSet; }
        }

        public string MappedLDevice
        {
            set { strMappedLDevice = value; }
            get { return strMappedLDevice; }
        }

        public bool Selected
        {
            set { _selected = value; }
            get { return _selected; }
        }

        public string MappedAccesspoint
        {
            set { strMappedAP = value; }
            get { return strMappedAP; }
        }

        public string Accesspoint
        {
            set { strAccesspoint = value; }
            get { return strAccesspoint; }
        }


        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone shares the object values and the GSEControl in CB with the original;
            // only value-typed fields and string references are copied.
            return this.MemberwiseClone() as VI;
        }

        #endregion
    }
}
