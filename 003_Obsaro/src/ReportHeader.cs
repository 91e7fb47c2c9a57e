// ReportHeader, moved here from Evtavan/DataTypes.cs (a copy of the data model, out of the build) into namespace Obsaro, where its users are.
using System;

namespace Obsaro
{
    /// <summary>
    /// interface for ReportHeader - values from report
    /// </summary>
    [Serializable]
    public class ReportHeader : ICloneable
    {
        private string _OptFlds;
        private string _Reason;
        private DateTime _buffredTime;
        private DateTime _arraivalTime;
        private int _Ms;
        private int _Day;

        public DateTime ArraivalTime
        {
            set { _arraivalTime = value; }
            get { return _arraivalTime; }      
        }

        /// <summary>
        /// report ID
        /// </summary>
        public string RptID
        {
            get { return _RptID; }
            set { _RptID = value; }
        }

        /// <summary>
        /// optional field
        /// </summary>
        public string OptFlds
        {
            get { return _OptFlds; }
            set { _OptFlds = value; }
        }

        /// <summary>
        /// seq number
        /// </summary>
        public int SqNum
        {
            get { return _SqNum; }
            set { _SqNum = value; }
        }

        /// <summary>
        /// data set ref
        /// </summary>
        public string DatSetNa
        {
            get { return _DatSetNa; }
            set { _DatSetNa = value; }
        }

        /// <summary>
        /// for reporting application
        /// </summary>
        public int BufOvfl
        {
            get { return _BufOvfl; }
            set { _BufOvfl = value; }
        }

        /// <summary>
        /// new field added to support edition 2.1  Not in 61850-8-1d2
        /// </summary>
        public int SubSeqNum
        {
            get { return _SubSeqNum; }
            set { _SubSeqNum = value; }
        }

        /// <summary>
        /// new field added to support edition 2.1 Not in 61850-8-1d2
        /// </summary>
        public int MoreSegmentsFollow
        {
            get { return _MoreSegmentsFollow; }
            set { _MoreSegmentsFollow = value; }
        }

        public string EntryID
        {
            get { return _EntryID; }
            set { _EntryID = value; }
        }

        public int ConfRev
        {
            get { return _ConfRev; }
            set { _ConfRev = value; }
        }

        /// <summary>
        /// comma delimited string in readable form
        /// from DLL this is a value between 0-511 with each bit acting as a flag
        /// </summary>
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }

        /// <summary>
        /// added for 5.2.9 as all values are now sent as a chunk, this is the ms value
        /// for various timestamps
        /// </summary>
        public int Ms
        {
            get { return _Ms; }
            set { _Ms = value; }
        }

        /// <summary>
        /// see above, but days!
        /// </summary>
        public int Day
        {
            get { return _Day; }
            set { _Day = value; }
        }

        #region initialized variables

        private string _RptID = "";
        /// <summary>
        /// -9999 marks a numeric header field that has not been set.
        /// </summary>
        private int _SqNum = -9999;
        private string _DatSetNa = "";
        private int _BufOvfl = -9999;
        private int _SubSeqNum = -9999;
        private int _MoreSegmentsFollow = -9999;
        private string _EntryID = "";
        private int _ConfRev = -9999;

        #endregion

        /// <summary>
        /// new for 4.4.79.12 - need to track all new optional values returned in header of message
        /// </summary>
        public ReportHeader(string _rptID, string _optFlds, int _sqNum,
            string _datSetNa, int _bufOvfl, int _subSeqNum, int _moreSegmentsFollow,
            string _entryID, int _confRev, string _reason, int _ms, int _day)
        {
            _RptID = _rptID;
            _OptFlds = _optFlds;
            _SqNum = _sqNum;
            _DatSetNa = _datSetNa;
            _BufOvfl = _bufOvfl;
            _SubSeqNum = _subSeqNum;
            _MoreSegmentsFollow = _moreSegmentsFollow;
            _EntryID = _entryID;
            _ConfRev = _confRev;
            _Reason = setReason(_reason);
            _Ms = _ms;
            _Day = _day;
            // The buffered time counts days from 1 Jan 1984 plus milliseconds. Example: Day 1, Ms
            // 1500 gives 2 Jan 1984 00:00:01.5.
            _buffredTime = new DateTime(1984, 1, 1).AddDays(_Day);
            _buffredTime = _buffredTime.AddMilliseconds(_Ms);
            // Arrival time is the local time at construction, so the clone restores it afterwards.
            _arraivalTime = DateTime.Now;
        }

        /// <summary>
        /// A header from the native report header; the buffered time is its TimeOfEntry.
        /// </summary>
        public ReportHeader(REPORT_HEADER rptHeader)
            : this(rptHeader.RptID, rptHeader.OptFlds, rptHeader.SqNum, rptHeader.DatSetNa, rptHeader.BufOvfl,
                  rptHeader.SubSeqNum, rptHeader.MoreSegmentsFollow, rptHeader.EntryID, rptHeader.ConfRev,
                  rptHeader.Reason, rptHeader.TimeOfEntry.ms, rptHeader.TimeOfEntry.day)
        {
        }

        /// <summary>
        /// Turns a '|' separated list into ", " separated text and drops blank or whitespace-only
        /// pieces. Example: "a| |b|" gives "a, b". A null input throws.
        /// </summary>
        private string setReason(string strReason)
        {
            string sText = "";
            string[] arText = strReason.Split('|');
            foreach (string txt in arText)
            {
                if (txt.Trim() != "")
                {
                    if (sText == "")
                        sText = txt.Trim();
                    else
                        sText = sText + ", " + txt.Trim();
                }
            }
            return sText;
        }

        public object Clone()
        {
            // The already formatted reason contains no '|' and passes through unchanged.
            // ArraivalTime is copied after the constructor has set it to now.
            return new ReportHeader(_RptID, _OptFlds, _SqNum, _DatSetNa, _BufOvfl, _SubSeqNum, _MoreSegmentsFollow, _EntryID, _ConfRev, _Reason, _Ms, _Day) { ArraivalTime = _arraivalTime};
        }
    }
}
