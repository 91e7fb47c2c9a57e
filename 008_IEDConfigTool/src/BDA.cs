/*
 * Holds one basic data attribute of a data attribute type: its name, type, basic type, the DAType
 * that describes it when its bType is "Struct", and its mapping state.
 */
using System;

namespace IED_Config_Tool
{
   [Serializable]
    public class BDA:ICloneable
    {
        private DAType _DaType;
        private bool isMapped;
      
        /// <summary>
        /// Typed as object, so any reader must cast it back to the type that was stored.
        /// </summary>
        private object mappedItem;

        /// <summary>
        /// Leaves daType and MappedItem null, while the string fields start empty.
        /// </summary>
        public BDA()
        {
        }
        private string strdevice = "";
        private string strName = "";
        private string strType = "";
        private string btype = "";
        public BDA(string name, string type, string btype)
        {
            this.name = name;
            this.type = type;
            this.bType = btype;
        }
        public string DataSetDeviceName
        {
            get { return strdevice; }
            set { strdevice = value; }
        }
        public string name
        {
            get { return strName; }
            set { strName = value; }
        }
        public string type
        {
            get { return strType; }
            set { strType = value; }
        }
        public string bType
        {
            get { return btype; }
            set { btype = value; }
        }
        public DAType daType
        {

            get { return this._DaType; }
            set { this._DaType = value; }

        }
        private string strMapPath = "";
        public string MapPath
        {
            get { return this.strMapPath; }
            set { this.strMapPath = value; }
        }
        public bool IsMapped
        {
            get { return this.isMapped; }
            set { this.isMapped = value; }
        }
        private string path = "";
        public string Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        public object MappedItem
        {
            get { return this.mappedItem; }
            set { this.mappedItem = value; }
        }

        /// <summary>
        /// Shallow copy: the clone shares daType and MappedItem with the source, so changes inside
        /// either object show in both.
        /// </summary>
        public object Clone()
        {
            return (BDA)this.MemberwiseClone();
        }
    }
}
