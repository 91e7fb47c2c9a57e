/*
 * Describes a sub data object nested in a DOType, with a name, type string, path and its own
 * DOType, which LNodeType walks recursively when it collects function constraints.
 */
using System;

namespace IED_Config_Tool
{
    [Serializable]
   public class SDO:ICloneable 
    {
        private DOType _DoType;
        private string strName = "";
        private string strType = "";
        private string path = "";
        public SDO() { }
        public SDO(string name, string type)
        {
            this.name = name;
            this.type = type;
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

        public DOType doType
        {
            get { return _DoType; }
            set { _DoType = value; }
        }
        public String Path
        {
            get { return path; }
            set { path = value; }
        }
        /// <summary>
        /// Shallow copy only: the clone shares doType with the original, whereas DO.Clone clones
        /// its DOType.
        /// </summary>
        public Object Clone()
        {
            return (SDO)this.MemberwiseClone();
        }
       
    }

}
