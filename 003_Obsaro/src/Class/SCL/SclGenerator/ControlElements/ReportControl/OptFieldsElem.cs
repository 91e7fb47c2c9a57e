/*
 * Holds the optional-field flags of an IEC 61850 SCL report control, written by XmlSerializer as
 * string attributes in the SCL namespace. Each property reads and writes its own backing field
 * directly, with no validation, so any text a caller sets is emitted as the attribute value. A
 * flag left null produces no attribute, because XmlSerializer skips null string attributes.
 */
using System.Xml.Serialization;
namespace Obsaro.Class.SCL.SclGenerator.ControlElements.ReportControl
{
    [XmlTypeAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class OptFieldsElem
    {
        /// <summary>
        /// Sets every flag to "false" except bufOvfl, which is "true". subseqNo stays null, so a
        /// default instance writes eight attributes and leaves subseqNo out.
        /// </summary>
        public OptFieldsElem()
        {
            _seqNum = "false";
            _timeStamp = "false";
            _dataSet = "false";
            _reasonCode = "false";
            _dataRef = "false";
            _entryID = "false";
            _configRef = "false";
            _bufOvfl = "true";
            _subseqNo = null;
        }
        /// <summary>
        /// The parameters list reasonCode third and dataSet fourth, while the assignments go by
        /// field name. A caller passing arguments in attribute order would swap these two values.
        /// </summary>
        public OptFieldsElem(string _seqNumval,string _timeStampval,string _reasonCodeval,string _dataSetval,string _dataRefval,string _entryIDval,string _bufOvflval,string _configRefval,string _subseqNoval)
        {
            _seqNum = _seqNumval;
            _timeStamp = _timeStampval;
            _dataSet = _dataSetval;
            _reasonCode = _reasonCodeval;
            _dataRef = _dataRefval;
            _entryID = _entryIDval;
            _configRef = _configRefval;
            _bufOvfl = _bufOvflval;
            _subseqNo = _subseqNoval;
        }
        /// <summary>
        /// Same argument order as the nine-argument overload, but without a bufOvfl parameter.
        /// bufOvfl therefore stays null and is left out of the serialized element.
        /// </summary>
        public OptFieldsElem(string _seqNumval, string _timeStampval, string _reasonCodeval, string _dataSetval, string _dataRefval, string _entryIDval, string _configRefval, string _subseqNoval)
        {
            _seqNum = _seqNumval;
            _timeStamp = _timeStampval;
            _dataSet = _dataSetval;
            _reasonCode = _reasonCodeval;
            _dataRef = _dataRefval;
            _entryID = _entryIDval;
            _configRef = _configRefval;
            _subseqNo = _subseqNoval;
        }

        [XmlAttribute]
        public string seqNum
        {
            get { return _seqNum; }
            set { _seqNum = value; }
        }
        [XmlAttribute]
        public string timeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        [XmlAttribute]
        public string dataSet
        {
            get { return _dataSet; }
            set { _dataSet = value; }
        }
        [XmlAttribute]
        public string reasonCode
        {
            get { return _reasonCode; }
            set { _reasonCode = value; }
        }
        [XmlAttribute]
        public string dataRef
        {
            get { return _dataRef; }
            set { _dataRef = value; }
        }
        [XmlAttribute]
        public string entryID
        {
            get { return _entryID; }
            set { _entryID = value; }
        }
        [XmlAttribute]
        public string configRef
        {
            get { return _configRef; }
            set { _configRef = value; }
        }
        [XmlAttribute]
        public string bufOvfl
        {
            get { return _bufOvfl; }
            set { _bufOvfl = value; }
        }
        [XmlAttribute]
        public string subseqNo
        {
            get { return _subseqNo; }
            set { _subseqNo = value; }
        }

        #region Variables
        string _seqNum;
        string _timeStamp;
        string _dataSet;
        string _reasonCode;
        string _dataRef;
        string _entryID;
        string _configRef;
        string _bufOvfl;
        string _subseqNo;
        #endregion
    }
}
