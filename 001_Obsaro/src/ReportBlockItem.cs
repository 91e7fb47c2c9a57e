/*
 * Serializable record identifying one report control block: its RCB_INFO, server, domain and entry
 * indices, report type, and a runtime enable flag. Because of [Serializable], the private fields
 * are what binary serialization stores, so RCB_INFO must be serializable as well.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
namespace Obsaro
{
    [Serializable]
    public class ReportBlockItem
    {
        private bool _enbleRuntime;
        private RCB_INFO _rcbInf;
        private int _iServerIndex;
        private int _iDomainIndex;
        private int _iIndex;
        private int _iRptType;
        public bool EnbleRuntime
        {
            get { return _enbleRuntime; }
            set { _enbleRuntime = value; }
        }
        public RCB_INFO RCBInfo
        {
            get { return _rcbInf; }
            set { _rcbInf = value; }
        }
        public int ServerIndex
        {
            get { return _iServerIndex; }
            set { _iServerIndex = value; }
        }
        public int DomainIndex
        {
            get { return _iDomainIndex; }
            set { _iDomainIndex = value; }
        }
        public int Index
        {
            get { return _iIndex; }
            set { _iIndex = value; }
        }
        public int RptType
        {
            get { return _iRptType; }
            set { _iRptType = value; }
        }
        /// <summary>
        /// Leaves the indices and RptType at 0, EnbleRuntime false and RCBInfo null until the
        /// properties are set.
        /// </summary>
        public ReportBlockItem()
        { }
        /// <summary>
        /// EnbleRuntime is not a parameter, so it starts false and must be set afterwards.
        /// </summary>
        public ReportBlockItem(RCB_INFO rcbInf, int serverIndex, int domainIndex, int indx, int type)
        {
            _iDomainIndex = domainIndex;
            _iServerIndex = serverIndex;
            _rcbInf = rcbInf;
            _iIndex = indx;
            _iRptType = type;
        }
    }
}
