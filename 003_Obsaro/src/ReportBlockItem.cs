/*
 * Serializable record that pairs an RCB_INFO with integer server, domain and position indexes, a
 * report type number and a runtime flag. The properties only read and write the matching fields.
 */
namespace Obsaro
{
    using System;

    [Serializable]
    public class ReportBlockItem
    {
        private bool _enbleRuntime;
        public bool EnbleRuntime
        {
            get { return _enbleRuntime; }
            set { _enbleRuntime = value; }
        }
        private RCB_INFO _rcbInf;
        public RCB_INFO RCBInfo
        {
            get { return _rcbInf; }
            set { _rcbInf = value; }
        }
        private int _iServerIndex;
        public int ServerIndex
        {
            get { return _iServerIndex; }
            set { _iServerIndex = value; }
        }
        private int _iDomainIndex;
        public int DomainIndex
        {
            get { return _iDomainIndex; }
            set { _iDomainIndex = value; }
        }
        private int _iIndex;
        public int Index
        {
            get { return _iIndex; }
            set { _iIndex = value; }
        }
        private int _iRptType;
        public int RptType
        {
            get { return _iRptType; }
            set { _iRptType = value; }
        }

        /// <summary>
        /// Leaves the indexes and RptType at zero, EnbleRuntime false and RCBInfo at its type's
        /// default, so callers must fill them through the properties.
        /// </summary>
        public ReportBlockItem()
        {

        }

        /// <summary>
        /// Parameters come in the order rcbInf, serverIndex, domainIndex, indx, type, and each
        /// lands in its matching field regardless of assignment order. EnbleRuntime is not a
        /// parameter and stays false.
        /// </summary>
        public ReportBlockItem(RCB_INFO rcbInf , int serverIndex, int domainIndex, int indx, int type)
        {
            _iDomainIndex = domainIndex;
            _iServerIndex = serverIndex;
            _rcbInf = rcbInf;
            _iIndex = indx;
            _iRptType = type;
        }
    }
}
