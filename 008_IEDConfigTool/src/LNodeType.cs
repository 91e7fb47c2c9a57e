/*
 * Describes a logical node type by id and class with its list of data objects. It collects the
 * distinct function constraints used anywhere beneath them by walking each DO's DOType and
 * recursing into nested SDOs.
 */
using System;
using System.Collections.Generic;

namespace IED_Config_Tool
{
    [Serializable]
   public class LNodeType:ICloneable
    {
        private string strlnClass = "";
        private string strid = "";
        public List<DO> DOItems = new List<DO>();
        public LNodeType() { }
        public LNodeType(string Id, string LNClass)
        {
            this.id = Id;
            this.lnClass = LNClass;
        }
        public string lnClass
        {
            get { return strlnClass; }
            set { strlnClass = value; }
        }
        public string id
        {
            get { return strid; }
            set { strid = value; }
        }

        //Returns all the function constraints (FCs) names of the logical node
        public List<string> GetAllFCNames()
        {
            // Each DA adds its fc once, in order of first appearance. For a DO with DAs of fc "ST"
            // and "MX" plus an SDO whose DA has "ST", the result is ["ST", "MX"]. Items are
            // matched by exact runtime type name, and any other type is skipped.
            List<string> strNames = new List<string>();
            foreach (DO dob in DOItems)
            {
                foreach(Object obj in dob.doType.DAItems)
                {
                    if (obj.GetType().Name == "DA")
                    {
                        if (!strNames.Contains(((DA)obj).fc))
                            strNames.Add(((DA)obj).fc);
                    }
                    else if (obj.GetType().Name == "SDO")
                        GetFCFromSDO(ref strNames, (SDO)obj);
                }
            }
            return strNames;
        }
        //getting and adding all the Fcs of the composite data type SDO to list,fcs
        private void GetFCFromSDO(ref List<string> fcs, SDO sdo)
        {
            // Recursion through each sdo.doType flattens SDO nesting of any depth into the same
            // list; a null doType reached here throws.
            foreach (Object obj in sdo.doType.DAItems)
            {
                if (obj.GetType().Name == "DA")
                {
                    if (!fcs.Contains(((DA)obj).fc))
                        fcs.Add(((DA)obj).fc);
                }
                else if (obj.GetType().Name == "SDO")
                    GetFCFromSDO(ref fcs, (SDO)obj);
            }
        }
        
        /// <summary>
        /// Each DO is cloned, and that clones its DOType in turn, so the copy gets its own data
        /// object tree.
        /// </summary>
        public object Clone()
        {
            LNodeType objLNType = (LNodeType)MemberwiseClone();
            List<DO> lstDO = new List<DO>();
            foreach (DO dob in DOItems)
            {
                lstDO.Add((DO)dob.Clone());
            }
            objLNType.DOItems = lstDO;
            return objLNType;
        }
    }
}
