/*
 * Holds five values that XmlSerializer writes as attributes of an element in the SCL namespace
 * named by XmlType. Each value is a plain string stored in a private field, with no checks or
 * conversion. Whatever text is set, even for the boolean and unsigned-integer attributes listed in
 * the schema comment, is written exactly as given. A property left null is omitted from the
 * output.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.IEDDetails.DataTypes;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    //<xs:attribute name="cbName" type="IdNameType" use="required" />
    //<xs:attribute name="datSet" type="IdNameType" use="required" />
    //<xs:attribute name="logEna" type="xs:boolean" use="required" />
    //<xs:attribute name="trgOps" type="xs:unsignedInt" use="required" />
    //<xs:attribute name="intgPd" type="xs:unsignedInt" use="required" /> 
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceLogSettings
    {
        #region Class Constructor
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// deserializing.
        /// </summary>
        public ServiceLogSettings()
        {

        }
        #endregion
        #region cbName - private member
        private string _cbName;
        #endregion
        #region cbName - Attribute Property
        /// <summary>
        /// No name is given, so the XML attribute takes the property name exactly, and renaming the
        /// property changes the serialized attribute.
        /// </summary>
        [XmlAttribute()]
        public string cbName
        {
            get { return this._cbName; }
            set { this._cbName = value; }
        }
        #endregion
        #region datSet - private member
        private string _datSet;
        #endregion
        #region datSet - Attribute Property
        [XmlAttribute()]
        public string datSet
        {
            get { return this._datSet; }
            set { this._datSet = value; }
        }
        #endregion
        #region logEna - private member
        private string _logEna;
        #endregion
        #region logEna - Attribute Property
        /// <summary>
        /// This is kept as text, so the serializer reads and writes any string here, such as "true"
        /// or "1", without converting it to a boolean.
        /// </summary>
        [XmlAttribute()]
        public string logEna
        {
            get { return this._logEna; }
            set { this._logEna = value; }
        }
        #endregion
        #region trgOps - private member
        private string _trgOps;
        #endregion
        #region trgOps - Attribute Property
        /// <summary>
        /// As with logEna, the unsigned integer is stored and written only as its text.
        /// </summary>
        [XmlAttribute()]
        public string trgOps
        {
            get { return this._trgOps; }
            set { this._trgOps = value; }
        }
        #endregion
        #region intgPd - private member
        private string _intgPd;
        #endregion
        #region intgPd - Attribute Property
        [XmlAttribute()]
        public string intgPd
        {
            get { return this._intgPd; }
            set { this._intgPd = value; }
        }
        #endregion
    }   
}
