/*
 * Models a logical device as a list of LN0 entries and a list of LN entries, with lookups,
 * duplicate checks and removals for data sets, report, GOOSE and sampled-value control blocks.
 * Only the first LN0 is ever read: GOOSE and sampled-value blocks live only there. Data sets and
 * reports are found either in that LN0, when the caller passes the literal name "LLN0", or in the
 * LN that GetLogicalNode finds by its concatenated name. A miss returns null or false instead of
 * throwing, and Clone copies both node lists element by element.
 */
using System;
using System.Collections.Generic;

namespace IED_Config_Tool
{
    [Serializable]
    public class LDevice:ICloneable
    {
        #region Fields
        /// <summary>
        /// Public and mutable, so callers fill these lists directly; every method below reads only
        /// index 0 of LN0s.
        /// </summary>
        public List<LN0> LN0s = new List<LN0>();
        public List<LN> LNs = new List<LN>();
        private string strinst = "";
        private string strdesc = "";
        #endregion
        public LDevice() { }
        public LDevice(string Inst, string Desc)
        {
            this.inst = Inst;
            this.desc = Desc;
        }
        #region "Public Properties"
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
        #endregion
        #region "Public Functions"
        /* Returns the name of the logical nodes in the logical Device */
        public List<string> GetLogicalNodeNames()
        {
            // Builds names in list order: first the first LN0 as lnClass plus inst, then each LN
            // as prefix plus lnClass plus inst, with no separator. For example, prefix "Q0", class
            // "XCBR" and inst "1" give "Q0XCBR1". An empty LN0s yields only the LN names.
            List<string> lstNames = new List<string>();
            if (LN0s.Count>0)
                lstNames.Add(LN0s[0].lnClass + LN0s[0].inst);
            for (int i = 0; i < LNs.Count; i++)
            {
                    lstNames.Add(LNs[i].prefix + LNs[i].lnClass + LNs[i].inst);
            }
            return lstNames;
        }

        /// <summary>
        /// Searches LNs only and returns the first node whose concatenated prefix, lnClass and inst
        /// equals Name exactly, or null. The LN0 is never matched here, which is why the methods
        /// below test for "LLN0" separately.
        /// </summary>
        public LN GetLogicalNode(string Name)
        {
            for (int i = 0; i < LNs.Count; i++)
            {
                if ((LNs[i].prefix + LNs[i].lnClass + LNs[i].inst) == Name)
                    return LNs[i];
            }
            return null;
        }
        /// <summary>
        /// Returns the first GOOSE control block in the first LN0 with a matching name, or null
        /// when there is no LN0 or no match.
        /// </summary>
        public GSEControl GetGooseControlBlock(string GOOSEName)
        {
            if (LN0s.Count > 0)
            {
                for (int i = 0; i < LN0s[0].GooseControlBlock.Count; i++)
                {
                    if (LN0s[0].GooseControlBlock[i].name == GOOSEName)
                        return LN0s[0].GooseControlBlock[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Same search as for GOOSE blocks, applied to the first LN0's sampled-value list.
        /// </summary>
        public SMVControl GetSMVControlBlock(string smvName)
        {
            if (LN0s.Count > 0)
            {
                for (int i = 0; i < LN0s[0].SampledValueControl.Count; i++)
                {
                    if (LN0s[0].SampledValueControl[i].name == smvName)
                        return LN0s[0].SampledValueControl[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes entries with the given name from the first LN0's GOOSE list; with no LN0 or no
        /// match the list is unchanged and nothing is reported.
        /// </summary>
        public void RemoveGSEControlBlock(string gooseName)
        {
            if (LN0s.Count > 0)
            {
                for (int i = 0; i < LN0s[0].GooseControlBlock.Count; i++)
                {
                    if (LN0s[0].GooseControlBlock[i].name == gooseName)
                    {
                        LN0s[0].GooseControlBlock.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// Same removal as for GOOSE blocks, applied to the first LN0's sampled-value list.
        /// </summary>
        public void RemoveSMVControlBlock(string smvName)
        {
            if (LN0s.Count > 0)
            {
                for (int i = 0; i < LN0s[0].SampledValueControl.Count; i++)
                {
                    if (LN0s[0].SampledValueControl[i].name == smvName)
                    {
                        LN0s[0].SampledValueControl.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Routes by node name: "LLN0" selects the first LN0, and any other name goes through
        /// GetLogicalNode. Only the first data set with a matching DataSetName is removed, and the
        /// break ends the loop right after RemoveAt. An unknown node name is ignored.
        /// </summary>
        public void RemoveDataSet(string DataSetName, string LNName)
        {
            if (LNName == "LLN0")
            {
                if (LN0s.Count > 0)
                {
                    for (int i = 0; i < LN0s[0].DataSets.Count; i++)
                    {
                        if (LN0s[0].DataSets[i].DataSetName == DataSetName)
                        {
                            LN0s[0].DataSets.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else
            {
                LN objLN = GetLogicalNode(LNName);
                if (objLN != null)
                {
                    for (int i = 0; i < objLN.DataSets.Count; i++)
                    {
                        if (objLN.DataSets[i].DataSetName == DataSetName)
                        {
                            objLN.DataSets.RemoveAt(i);
                            break;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same routing as RemoveDataSet but matches the block's name and returns true
        /// once one block is removed. False means the node was not found, LN0s was empty, or no
        /// name matched.
        /// </summary>
        public bool RemoveReportControlBlock(string ReportCBName, string LNName)
        {
            if (LNName == "LLN0")
            {
                if (LN0s.Count > 0)
                {
                    for (int i = 0; i < LN0s[0].Reports.Count; i++)
                    {
                        if (LN0s[0].Reports[i].name == ReportCBName)
                        {
                            LN0s[0].Reports.RemoveAt(i);
                            return true;
                        }
                    }
                }
            }
            else
            {
                LN objLN = GetLogicalNode(LNName);
                if (objLN != null)
                {
                    for (int i = 0; i < objLN.Reports.Count; i++)
                    {
                        if (objLN.Reports[i].name == ReportCBName)
                        {
                            objLN.Reports.RemoveAt(i);
                            return true;
                        }
                    }
                }

            }
            return false;
        }


        /// <summary>
        /// Returns the first data set named datasetname in the node chosen by the "LLN0" rule, or
        /// null.
        /// </summary>
        public DataSet GetDataSet(string datasetname,string LNName)
        {
            if (LNName == "LLN0")
            {
                if (LN0s.Count > 0)
                {
                    for (int i = 0; i < LN0s[0].DataSets.Count; i++)
                    {
                        if (LN0s[0].DataSets[i].DataSetName == datasetname)
                            return LN0s[0].DataSets[i];
                    }
                }
            }
            else
            {
                LN  objLN = GetLogicalNode(LNName);
                if (objLN != null)
                {
                    for (int i = 0; i < objLN.DataSets.Count; i++)
                    {
                        if (objLN.DataSets[i].DataSetName == datasetname)
                            return objLN.DataSets[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Compares CBOrginalName here, while the removal and duplicate checks compare name, so a
        /// block whose two names differ is found here only by CBOrginalName.
        /// </summary>
        public ReportControlBlock GetReportControlBlock(string reportControlBlockName, string LNName)
        {
            if (LNName == "LLN0")
            {
                if (LN0s.Count > 0)
                {
                    for (int i = 0; i < LN0s[0].Reports.Count; i++)
                    {
                        if (LN0s[0].Reports[i].CBOrginalName == reportControlBlockName)
                            return LN0s[0].Reports[i];
                    }
                }
            }
            else
            {
                LN objLN = GetLogicalNode(LNName);
                if (objLN != null)
                {
                    for (int i = 0; i < objLN.Reports.Count; i++)
                    {
                        if (objLN.Reports[i].CBOrginalName == reportControlBlockName)
                            return objLN.Reports[i];
                    }
                }
            }
            return null;

        }


        /// <summary>
        /// True when the first LN0 already has a GOOSE block with this name, which is the same as
        /// GetGooseControlBlock returning non-null.
        /// </summary>
        public bool IsDuplicateGoose(string GooseName)
        {
            if (LN0s.Count > 0)
            {
                for (int i = 0; i < LN0s[0].GooseControlBlock.Count; i++)
                {
                    if (LN0s[0].GooseControlBlock[i].name == GooseName)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks report names only within the one node chosen by the "LLN0" rule; an unknown
        /// LNName returns false.
        /// </summary>
        public bool IsDuplicateReportControlBlock(string ReportCBName, string LNName)
        {
            if (LNName == "LLN0")
            {
                if (LN0s.Count > 0)
                {
                    for (int i = 0; i < LN0s[0].Reports.Count; i++)
                    {
                        if (LN0s[0].Reports[i].name == ReportCBName)
                            return true;
                    }
                }
            }
            else
            {
                LN objLN = GetLogicalNode(LNName);
                if (objLN != null)
                {
                    for (int i = 0; i < objLN.Reports.Count; i++)
                    {
                        if (objLN.Reports[i].name == ReportCBName)
                            return true;
                    }
                }

            }
            return false;
        }


        /// <summary>
        /// Checks data set names per node in the same way, so the same name can return false for
        /// each of two different nodes.
        /// </summary>
        public bool IsDuplicateDataSet(string DSName, string LNName)
        {
            if (LNName == "LLN0")
            {
                if (LN0s.Count > 0)
                {
                    for (int i = 0; i < LN0s[0].DataSets.Count; i++)
                    {
                        if (LN0s[0].DataSets[i].DataSetName == DSName)
                            return true;
                    }
                }
            }
            else
            {
                LN objLN = GetLogicalNode(LNName);
                if (objLN != null)
                {
                    for (int i = 0; i < objLN.DataSets.Count; i++)
                    {
                        if (objLN.DataSets[i].DataSetName == DSName)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// MemberwiseClone copies the strings, then both node lists are rebuilt from each element's
        /// Clone, so the copy owns separate LN0 and LN objects.
        /// </summary>
        public object Clone()
        {
            LDevice objLDevice = (LDevice)MemberwiseClone();
            List<LN0> lstLN0= new List<LN0>();
            List<LN> lstLN = new List<LN>();
            foreach (LN0 obj in LN0s)
                lstLN0.Add((LN0)obj.Clone());
            foreach (LN obj in LNs)
                lstLN.Add((LN)obj.Clone());
            objLDevice.LN0s = lstLN0;
            objLDevice.LNs = lstLN;
            return objLDevice;
        }
        

       
        #endregion
     }
}
