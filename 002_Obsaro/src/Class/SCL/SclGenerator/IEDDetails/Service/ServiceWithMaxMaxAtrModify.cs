/*
 * Carries three optional string values that XmlSerializer reads and writes as the max,
 * maxAttributes and modify attributes of an element in the SCL namespace.
 */
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceWithMaxMaxAtrModify
    {
        private string _max;
        private string _maxAttrib;
        private string _modify;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, and a property left null is
        /// not written out as an attribute.
        /// </summary>
        public ServiceWithMaxMaxAtrModify()
        { }

        [XmlAttribute]
        public string max
        {
            get { return this._max; }
            set { this._max = value; }
        }
        [XmlAttribute]
        public string maxAttributes
        {
            get { return this._maxAttrib; }
            set { this._maxAttrib = value; }
        }
        [XmlAttribute]
        public string modify
        {
            get { return this._modify; }
            set { this._modify = value; }
        }
    }
}
