/*
 * Represents the LLN0 node of a logical device: besides class, type, instance and description, it
 * owns the data sets, report blocks, GOOSE blocks and sampled-value blocks that LDevice reads from
 * its first LN0. Clone copies all four lists element by element.
 */
using System;
using System.Collections.Generic;

namespace IED_Config_Tool
{
    [Serializable]
   public class LN0:ICloneable
    {
        public List<DataSet> DataSets = new List<DataSet>();
        public List<ReportControlBlock> Reports = new List<ReportControlBlock>();
        /// <summary>
        /// Only LN0 carries GOOSE and sampled-value control blocks; LN has no such lists.
        /// </summary>
        public List<GSEControl> GooseControlBlock = new List<GSEControl>();
        public List<SMVControl> SampledValueControl = new List<SMVControl>();
        private LNodeType _LNType;
        string strlnClass = "";
        string strlnType = "";
        string strinst = "";
        string strdesc = "";
        public LN0() { }
        /// <summary>
        /// No prefix is taken, which matches how LDevice.GetLogicalNodeNames names this node from
        /// lnClass plus inst alone.
        /// </summary>
        public LN0(string LnClass, string LnType,string Inst,string Desc)
        {
            this.lnClass = LnClass;
            this.lnType = LnType;
            this.inst = Inst;
            this.desc = Desc;
        }
        #region "Public Properties"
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
        /// Builds new lists from each element's Clone for all four collections, so the copy can be
        /// edited on its own; LNType is not cloned and stays shared with the original.
        /// </summary>
        public object Clone()
        {
            LN0 objLN0 = (LN0)MemberwiseClone();
            List<DataSet> lstDataSet = new List<DataSet>();
            List<GSEControl> lstGCB = new List<GSEControl>();
            List<ReportControlBlock> lstReport=new List<ReportControlBlock>();
            List<SMVControl> lstSMV = new List<SMVControl>();
            foreach (DataSet obj in DataSets)
            {
                lstDataSet.Add((DataSet)obj.Clone());
            }
            foreach (GSEControl obj in GooseControlBlock)
            {
                lstGCB.Add((GSEControl)obj.Clone());
            }
            foreach (ReportControlBlock obj in Reports)
            {
                lstReport.Add((ReportControlBlock)obj.Clone());
            }

            foreach (SMVControl obj in SampledValueControl)
            {
                lstSMV.Add((SMVControl)obj.Clone());
            }
            objLN0.DataSets = lstDataSet;
            objLN0.GooseControlBlock = lstGCB;
            objLN0.Reports = lstReport;
            objLN0.SampledValueControl = lstSMV;
            return objLN0;
            
        }
    }
}
