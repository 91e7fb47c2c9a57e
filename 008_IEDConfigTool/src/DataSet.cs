/*
 * Holds one SCL data set's naming fields and its FCDA list. Clone gives a copy whose Items list is
 * separate from the original's, so editing the copy's items does not change the original's. The
 * name and location fields are immutable strings, so sharing them between copies is harmless.
 */
using System;
using System.Collections.Generic;

namespace IED_Config_Tool
{
    /// <summary>
    /// One SCL DataSet of a logical node: its names, the logical node it sits in and its FCDA
    /// items in file order.
    /// </summary>
    [Serializable]
    public class DataSet : ICloneable
    {
        private string strName = "";
        private string strLDevice = "";
        private string strOrginalName = "";
        private string strDesc = "";
        private string strlnClass = "";
        private string strlninst = "";
        private string strprefix = "";
        /// <summary>
        /// A public field, not a property, so Clone can replace it on the copy after
        /// MemberwiseClone.
        /// </summary>
        public List<FCDA> Items = new List<FCDA>();

        public DataSet()
        {
        }

        public string DataSetName
        {
            get { return strName; }
            set { strName = value; }
        }

        public string DataSetLDeviceName
        {
            get { return strLDevice; }
            set { strLDevice = value; }
        }

        public string OrginalName
        {
            get { return strOrginalName; }
            set { strOrginalName = value; }
        }

        public string Description
        {
            get { return strDesc; }
            set { strDesc = value; }
        }

        public string lnClass
        {
            get { return strlnClass; }
            set { strlnClass = value; }
        }

        public string lninst
        {
            get { return strlninst; }
            set { strlninst = value; }
        }

        public string prefix
        {
            get { return strprefix; }
            set { strprefix = value; }
        }

        public object Clone()
        {
            DataSet instance = (DataSet)this.MemberwiseClone();
            List<FCDA> temp = new List<FCDA>();
            foreach (FCDA obj in this.Items)
            {
                temp.Add((FCDA)obj.Clone());
            }
            // MemberwiseClone left the copy pointing at this object's own list. Without this
            // replacement, adding or removing an item in either object would show up in both.
            instance.Items = temp;
            return instance;
        }
    }
}
