/*
 * Holds one ReportControl element for XmlSerializer. The parameterless constructor is there for
 * reading, and it leaves every field null. The building constructors copy the attribute strings
 * and turn intgPd into text. They then decode the TrigOpts and OptFlds bit strings of the RCB_INFO
 * into the child elements and build RptEnabled from the same block. The overload that takes a data
 * set first runs the one without, then sets datSet.
 */
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements.ReportControl
{
    /// <summary>
    /// One ReportControl element of a logical node, built from a report control block of the IED.
    /// The trigger options and optional fields come from the block's bit strings, in the order the
    /// report configuration uses: TrigOpts "reserved, dchg, qchg, dupd, period, gi" and OptFlds
    /// "reserved, seqNum, timeStamp, reasonCode, dataSet, dataRef, entryID, bufOvfl, configRef,
    /// subseqNo". A string of any other length leaves the element defaults.
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ReportControlElem
    {
        private string _name;
        private string _desc;
        private string _datSet;
        private string _intgPd;
        private string _rptID;
        private string _confRev;
        private string _buffered;
        private string _bufTime;
        private string _indexed;
        private TrgOpsElem _TrgOps;
        private OptFieldsElem _OptFields;
        private RptEnabledElem _RptEnabled;

        public ReportControlElem()
        {
        }

        /// <summary>
        /// The chained constructor runs first and does all the building, so only datSet is set
        /// here.
        /// </summary>
        public ReportControlElem(string nameval, string rptIDval, string datSetval, int intgPdval, string confRevval,
            string bufferedval, string bufTimeval, string indexedval, string descval, RCB_INFO rcb, GlobalVariables _GlobalVar)
            : this(nameval, rptIDval, intgPdval, confRevval, bufferedval, bufTimeval, indexedval, descval, rcb, _GlobalVar)
        {
            _datSet = datSetval;
        }

        /// <summary>
        /// Without a data set, the datSet attribute is left out.
        /// </summary>
        public ReportControlElem(string nameval, string rptIDval, int intgPdval, string confRevval,
            string bufferedval, string bufTimeval, string indexedval, string descval, RCB_INFO rcb, GlobalVariables _GlobalVar)
        {
            _name = nameval;
            _rptID = rptIDval;
            // The integer is stored as text because the attribute is a string; for example, 1000
            // becomes "1000".
            _intgPd = intgPdval.ToString();
            _confRev = confRevval;
            _buffered = bufferedval;
            _bufTime = bufTimeval;
            _indexed = indexedval;
            _desc = descval;

            // rcb must not be null, since its TrigOpts and OptFlds are read directly.
            CreateTrgOps(rcb.TrigOpts);
            CreateOptFields(rcb.OptFlds);
            _RptEnabled = new RptEnabledElem(null, null, rcb);
        }

        private void CreateTrgOps(string trgOps)
        {
            // Position 0 is skipped, and positions 1 to 5 are passed in string order. Any
            // character other than '0' counts as set. For example, "011001" sets positions 1, 2
            // and 5 and clears positions 3 and 4.
            if (trgOps != null && trgOps.Length == 6)
                _TrgOps = new TrgOpsElem(trgOps[1] != '0', trgOps[2] != '0', trgOps[3] != '0', trgOps[4] != '0', trgOps[5] != '0');
            else
                _TrgOps = new TrgOpsElem();
        }

        private void CreateOptFields(string optFlds)
        {
            // The same decoding, except that positions 1 to 9 are passed as the strings "true" or
            // "false".
            if (optFlds != null && optFlds.Length == 10)
                _OptFields = new OptFieldsElem(Flag(optFlds[1]), Flag(optFlds[2]), Flag(optFlds[3]), Flag(optFlds[4]),
                    Flag(optFlds[5]), Flag(optFlds[6]), Flag(optFlds[7]), Flag(optFlds[8]), Flag(optFlds[9]));
            else
                _OptFields = new OptFieldsElem();
        }

        /// <summary>
        /// Only '0' gives "false"; '1' and every other character give "true".
        /// </summary>
        private static string Flag(char bit)
        {
            return bit.Equals('0') ? "false" : "true";
        }

        [XmlAttribute]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAttribute]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        [XmlAttribute]
        public string datSet
        {
            get { return _datSet; }
            set { _datSet = value; }
        }

        [XmlAttribute]
        public string intgPd
        {
            get { return _intgPd; }
            set { _intgPd = value; }
        }

        [XmlAttribute]
        public string rptID
        {
            get { return _rptID; }
            set { _rptID = value; }
        }

        [XmlAttribute]
        public string confRev
        {
            get { return _confRev; }
            set { _confRev = value; }
        }

        [XmlAttribute]
        public string buffered
        {
            get { return _buffered; }
            set { _buffered = value; }
        }

        [XmlAttribute]
        public string bufTime
        {
            get { return _bufTime; }
            set { _bufTime = value; }
        }

        [XmlAttribute]
        public string indexed
        {
            get { return _indexed; }
            set { _indexed = value; }
        }

        [XmlElement]
        public TrgOpsElem TrgOps
        {
            get { return _TrgOps; }
            set { _TrgOps = value; }
        }

        [XmlElement]
        public OptFieldsElem OptFields
        {
            get { return _OptFields; }
            set { _OptFields = value; }
        }

        [XmlElement]
        public RptEnabledElem RptEnabled
        {
            get { return _RptEnabled; }
            set { _RptEnabled = value; }
        }
    }
}
