/*
 * Holds one data object of a logical node type, pairing a name, type string and path with the
 * DOType that describes its contents, and gives its clone a separate copy of that DOType.
 */
using System;

namespace IED_Config_Tool
{
   [Serializable]
    public class DO : ICloneable
    {
        private DOType _doType;
        private string strname = "";
        private string strType = "";
        private string path = "";
        public DO() { }
        public DO(string Name, string Type, DOType doType,string strPath)
        {
            this.name = Name;
            this.type = Type;
            this.doType = doType;
            this.Path = strPath;
        }

        public string name
        {
            get { return strname; }
            set { strname = value; }

        }
        public string type
        {
            get { return strType; }
            set { strType = value; }
        }
        public DOType doType
        {
            get { return _doType; }
            set { _doType = value; }
        }
        public string Path
        {
            get { return path; }
            set { path = value; }

        }
        /// <summary>
        /// MemberwiseClone copies the strings, then doType is replaced with its own Clone, so
        /// changes to the copy's type tree do not reach the original; doType must be set, because a
        /// null value throws on the Clone call.
        /// </summary>
        public object Clone()
        {
            DO objDO = (DO)MemberwiseClone();
            DOType objDoType = (DOType)doType.Clone();
            objDO.doType = objDoType;
            return objDO;
        }
    }
               
}
