/*
 * Carries the max and maxAttributes settings of a service entry as XML attributes in the SCL
 * namespace set by XmlType; an attribute left null is not written.
 */
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceWithMaxMaxAtr
    {
        string _max;
        string _maxAttrib;

        /// <summary>
        /// Needed by XmlSerializer, which creates the object before filling its properties.
        /// </summary>
        public ServiceWithMaxMaxAtr()
        { }

        [XmlAttribute]
        public string max
        {
            get
            {
                return _max;
            }
            set
            {
                this._max = value;
            }
        }

        [XmlAttribute]
        public string maxAttributes
        {
            get
            {
                return _maxAttrib;
            }
            set
            {
                this._maxAttrib = value;
            }
        }
    }
}
