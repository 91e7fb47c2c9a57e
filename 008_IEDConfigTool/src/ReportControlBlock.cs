/*
 * Holds the settings of one report control block on top of the inherited ControlBlock members:
 * option flags for what a report carries, trigger flags, buffering, integrity period, buffer time
 * and instance count. The System.ComponentModel attributes make a PropertyGrid show the option and
 * trigger flags in two named categories and hide the buffering, timing and instance properties.
 * Clone is a single shallow copy, which is enough for the fields declared here because they are
 * all bools and ints.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace IED_Config_Tool
{
    [Serializable]
    public class ReportControlBlock : ControlBlock,ICloneable
    {
        /// <summary>
        /// Option flags start false, except buffOvf below.
        /// </summary>
        private bool seqno;
        private bool rptTmstp;
        private bool rsnincl;
        private bool dsname;
        private bool dataref;
        private bool configRef;
        private bool subseqno;
        private bool entryid;
       
        //Triggers
        private bool datachg;
        /// <summary>
        /// Trigger flags start false, except gi below, which starts true.
        /// </summary>
        private bool qltychg;
        private bool dataupdt;
        private bool integrity;

        //Options Fields
        private bool buffered;
        /// <summary>
        /// Integrity period and buffer time are plain ints that this class never checks for unit or
        /// range; both start at zero.
        /// </summary>
        private int intPrd;
        private int buufTime;
        private bool buffOvf = true;
        private bool gi = true;
        /// <summary>
        /// Starts at 1; the setter accepts any value, including zero or a negative number.
        /// </summary>
        private int noofInstances = 1;

        public ReportControlBlock() { }
        #region "Public Properties"
        /// <summary>
        /// Browsable(false) keeps this and the other hidden properties out of a PropertyGrid, while
        /// code can still set them.
        /// </summary>
        [Browsable(false)]
        public bool Buffered
        {
            get { return buffered; }
            set { buffered = value; }
        }
        [Browsable(false)]
        public int IntegrityPeriod
        {
            get { return intPrd; }
            set { intPrd = value; }
        }

        [Browsable(false)]
        public int BufferTime
        {
            get { return buufTime; }
            set { buufTime = value; }
        }

        /// <summary>
        /// Category groups the flag in the grid and DisplayName sets the label shown in place of
        /// the property name; the remaining flags follow the same pattern.
        /// </summary>
        [Category("Options Fields")]
        [DisplayName("Sequence Number")]
        public bool SeqNo
        {
            get { return seqno; }
            set { seqno = value; }
        }
        [Category("Options Fields")]

        [DisplayName("Report Timestamp")]
        public bool RptTmstp
        {
            get { return rptTmstp; }
            set { rptTmstp = value; }
        }
        [Category("Options Fields")]

        [DisplayName("Reason for inclusion")]
        public bool RsnIncl
        {
            get { return rsnincl; }
            set { rsnincl = value; }
        }
        [Category("Options Fields")]

        [DisplayName("Dataset Name")]
        public bool DSname
        {
            get { return dsname; }
            set { dsname = value; }
        }
        [Category("Options Fields")]

        [DisplayName("Data Reference")]
        public bool Dataref
        {
            get { return dataref; }
            set { dataref = value; }
        }

        [Category("Options Fields")]

        [DisplayName("Buffer Overflow")]
        public bool BufferOverflow
        {
            get { return buffOvf; }
            set { buffOvf = value; }
        }
        [Category("Options Fields")]

        [DisplayName("Entry ID")]
        public bool EntryID
        {
            get { return entryid; }
            set { entryid = value; }
        }
        [Category("Options Fields")]

        [DisplayName("Config Revision")]
        public bool ConfigRef
        {
            get { return configRef; }
            set { configRef = value; }
        }

        [Category("Trigger Fields")]
        [DisplayName("Data Change")]
        public bool Datachg
        {
            get { return datachg; }
            set { datachg = value; }
        }
        [Category("Trigger Fields")]

        [DisplayName("Quality Change")]
        public bool Qltychg
        {
            get { return qltychg; }
            set { qltychg = value; }
        }
        [Category("Trigger Fields")]

        [DisplayName("Data Update")]
        public bool Dataupdt
        {
            get { return dataupdt; }
            set { dataupdt = value; }
        }
        [Category("Trigger Fields")]

        [DisplayName("Integrity")]
        public bool Integrity
        {
            get { return integrity; }
            set { integrity = value; }
        }
        /// <summary>
        /// GI is listed with the triggers and, like BufferOverflow, starts true.
        /// </summary>
        [Category("Trigger Fields")]

        [DisplayName("General Interrogation(GI)")]
        public bool GI
        {
            get { return gi; }
            set { gi = value; }
        }
        [Browsable(false)]
        public int NoOfInstances
        {
            get { return noofInstances; }
            set { noofInstances = value; }
        }
        #endregion
        #region "ICloneable Members"

        /******************************************************************
    Name:Clone
    Desc:Returns the copy of ReportControlBlock object
    Output:ReportControlBlock type

*******************************************************************/
        public object Clone()
        {
            // MemberwiseClone copies every field at once, including those inherited from
            // ControlBlock; changing a flag or int on the copy does not affect the original.
            return (ReportControlBlock)this.MemberwiseClone();
        }

        #endregion
    
    }
}
