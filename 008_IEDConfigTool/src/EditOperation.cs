/*
 * Records one user edit for undo and redo: the edit kind, the tree nodes and names or paths
 * involved, and snapshots of edited VI, GOOSE, data set and report objects or whole lists of them.
 * Callers fill only the properties that fit EditType, and the rest keep their defaults of null or
 * empty strings. EditTracking keeps these records on its Undo and Redo stacks. Clone lets a record
 * be stored apart from objects that are still being edited.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    /// <summary>
    /// Every property is a plain get/set pass-through with no checks, so any value, null included,
    /// is accepted. Callers must read back only what they set for the current EditType.
    /// </summary>
    class EditOperation : ICloneable
    {
        /// <summary>
        /// Values run 0 to 7 in declared order, because only RenameIED is given a number and each
        /// later member counts up by one from it.
        /// </summary>
        public enum Operation
        {
            RenameIED = 0,
            MappingChanged,
            DatsetEdit,
            GooseEdit,
            ReportEdit,
            GooseAddRemove,
            DataSetAddRemove,
            ReportAddRemove
        };

        #region PRIVATE_VARIABLES
        /// <summary>
        /// Clone never copies these node references, so a cloned record still points at the same
        /// live tree nodes.
        /// </summary>
        private TreeNode nodesource = null, nodedestination = null, nodeRename = null;
        private string oldname = "", newname = "", strDestinationPath = "", strsourcePath = "";
        private string _Subscriber = "", _ViName = "";
        private string strAction = "";
        private VI _vi = null;
        /// <summary>
        /// Unlike the list fields below, this starts as an empty ArrayList rather than null, and
        /// Clone shares it between the original and the copy.
        /// </summary>
        private System.Collections.ArrayList _NodesPublished = new System.Collections.ArrayList();
        private DataSet datasetClone = null;
        private string _IEDName = "", _LDevice = "", ln = "";
        private GSEControl gooseClone = null;
        private ReportControlBlock rptClone = null;
        private List<VI> viClone = null;
        /// <summary>
        /// Left unset, this holds the enum default 0, which is RenameIED.
        /// </summary>
        private Operation operation;
        /// <summary>
        /// These three lists start null. Clone leaves a null list null in the copy and builds a new
        /// list only when one is present.
        /// </summary>
        private List<GSEControl> gooseList = null;
        private List<DataSet> _DataSetList = null;
        private List<ReportControlBlock> _Reports = null;
        #endregion
        #region PROPERTIES
        public Operation EditType
        {
            get { return operation; }
            set { operation = value; }
        }
        public string OldName
        {
            get { return oldname; }
            set { oldname = value; }
        }
        public string NewName
        {
            get { return newname; }
            set { newname = value; }
        }
        public TreeNode NodeSource
        {
            get { return nodesource; }
            set { nodesource = value; }
        }
        public TreeNode NodeDestination
        {
            get { return nodedestination; }
            set { nodedestination = value; }
        }
        public TreeNode NodeToRename
        {
            get { return nodeRename; }
            set { nodeRename = value; }
        }
        public string SourcePath
        {
            get { return strsourcePath; }
            set { strsourcePath = value; }
        }
        public string DestinationPath
        {
            get { return strDestinationPath; }
            set { strDestinationPath = value; }
        }
        public System.Collections.ArrayList NodesPublished
        {
            get { return _NodesPublished; }
            set { _NodesPublished = value; }
        }
        public string Subscriber
        {
            get { return _Subscriber; }
            set { _Subscriber = value; }
        }
        public string ViName
        {
            get { return _ViName; }
            set { _ViName = value; }
        }
        public VI vi
        {
            get { return _vi; }
            set { _vi = value; }
        }
        public DataSet DataSetEdited
        {
            get { return datasetClone; }
            set { datasetClone = value; }
        }
        public GSEControl GOOSEEdited
        {
            get { return gooseClone; }
            set { gooseClone = value; }
        }
        public ReportControlBlock RptEdited
        {
            get { return rptClone; }
            set { rptClone = value; }
        }
        public List<VI> VIEdited
        {
            get { return viClone; }
            set { viClone = value; }
        }
        public string IEDName
        {
            get { return _IEDName; }
            set { _IEDName = value; }
        }
        public string LDevice
        {
            get { return _LDevice; }
            set { _LDevice = value; }
        }
        public List<GSEControl> GOOSEList
        {
            get { return gooseList; }
            set { gooseList = value; }
        }
        public List<DataSet> DataSetList
        {
            get { return _DataSetList; }
            set { _DataSetList = value; }
        }
        public List<ReportControlBlock> ReportsList
        {
            get { return this._Reports; }
            set { this._Reports = value; }
        }
        public string LN
        {
            get { return ln; }
            set { ln = value; }
        }
        public string Action
        {
            get { return strAction; }
            set { strAction = value; }
        }
        #endregion
        /// <summary>
        /// Deep copies the edited VI list, the GOOSE, data set and report clones and the three lists,
        /// so a stored snapshot is not changed by later edits to the live objects. Tree nodes, vi,
        /// NodesPublished and strings stay shared through MemberwiseClone.
        /// </summary>
        public object Clone()
        {
            // The VI list is built before MemberwiseClone so it is ready to replace the shared
            // reference. A null VIEdited yields null, and an empty one yields an empty list.
            List<VI> clone = null;
            if (this.VIEdited != null)
            {
                clone = new List<VI>();
                foreach (VI obj in this.VIEdited)
                {
                    clone.Add((VI)obj.Clone());
                }
            }
            // MemberwiseClone copies every field by reference, so each snapshot field must be
            // overwritten below or the copy would share it with this record.
            EditOperation copy = (EditOperation)this.MemberwiseClone();
            copy.VIEdited = clone;
            if (this.GOOSEEdited != null)
            {
                copy.GOOSEEdited = (GSEControl)this.GOOSEEdited.Clone();
            }
            if (this.DataSetEdited != null)
            {
                copy.DataSetEdited = (DataSet)this.DataSetEdited.Clone();
            }
            if (this.RptEdited != null)
            {
                copy.RptEdited = (ReportControlBlock)this.RptEdited.Clone();
            }
            // The same null-checked rebuild is done for each of the three lists. For example, with
            // two GOOSE controls in GOOSEList, the copy gets a new list holding two new objects,
            // each made by GSEControl.Clone.
            List<GSEControl> temp = null;
            if (this.GOOSEList != null)
            {
                temp = new List<GSEControl>();
                foreach (GSEControl goose in this.GOOSEList)
                {
                    temp.Add((GSEControl)goose.Clone());
                }
                copy.GOOSEList = temp;
            }
            List<DataSet> ds = null;
            if (this.DataSetList != null)
            {
                ds = new List<DataSet>();
                foreach (DataSet d in this.DataSetList)
                {
                    ds.Add((DataSet)d.Clone());
                }
                copy.DataSetList = ds;
            }
            List<ReportControlBlock> rptcntrl = null;
            if (this.ReportsList != null)
            {
                rptcntrl = new List<ReportControlBlock>();
                foreach (ReportControlBlock d in this.ReportsList)
                {
                    rptcntrl.Add((ReportControlBlock)d.Clone());
                }
                copy.ReportsList = rptcntrl;
            }
            return copy;
        }
    }
}
