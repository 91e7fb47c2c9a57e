/*
 * Represents an ordinary logical node with prefix, class, instance, type id and description. It
 * owns its data sets and report control blocks and keeps a reference to its LNodeType.
 */
using System;
using System.Collections.Generic;

namespace IED_Config_Tool
{
    [Serializable]
   public class LN:ICloneable
    {
        /// <summary>
        /// Public lists that LDevice searches and edits directly whenever a node other than "LLN0"
        /// is named.
        /// </summary>
        public List<DataSet> DataSets = new List<DataSet>();
        public List<ReportControlBlock> Reports = new List<ReportControlBlock>();
        private LNodeType _LNType;
        string strlnClass = "";
        string strlnType = "";
        string strinst = "";
        string strprefix = "";
        string strdesc = "";
        public LN() { }
        public LN(string name, string type, string btype, DAType datype, string strfc)
        {
        }
        #region Public Properties
        public string lnClass
        {
            get { return strlnClass; }
            set { strlnClass = value; }
        }
        public string lnType
        {
            get { return strlnType; }
            set { strlnType = value; }
        }
        public string inst
        {
            get { return strinst; }
            set { strinst = value; }
        }
        public string prefix
        {
            get { return strprefix; }
            set { strprefix = value; }
        }
        public string desc
        {
            get { return strdesc; }
            set { strdesc = value; }
        }
        public LNodeType LNType
        {
            get { return _LNType; }
            set { _LNType = value; }
        }
        #endregion
        /// <summary>
        /// Each data set and report block is cloned into a fresh list, but LNType stays the
        /// reference copied by MemberwiseClone, so the copy and the original point to the same
        /// LNodeType.
        /// </summary>
        public object Clone()
        {
            LN objLN = (LN)MemberwiseClone();
            List<DataSet> lstDataSet = new List<DataSet>();
            List<ReportControlBlock> lstReport = new List<ReportControlBlock>();
            foreach (DataSet obj in DataSets)
            {
               lstDataSet.Add((DataSet)obj.Clone());
            }
            foreach (ReportControlBlock obj in Reports)
            {
                lstReport.Add((ReportControlBlock)obj.Clone());
            }
            objLN.DataSets = lstDataSet;
            objLN.Reports = lstReport;
            return objLN;
        }
    }
}
