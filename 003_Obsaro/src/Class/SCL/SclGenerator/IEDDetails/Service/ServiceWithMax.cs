/*
 * Serializes a service capability with a max attribute, which the parameterless constructor sets
 * to the string "20".
 */
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceWithMax
    {
        private string _max;
        public ServiceWithMax()
        {
            _max = "20";
        }

        [XmlAttribute]
        public string max
        {
            get { return _max; }
            set { _max = value; }
        }
    }
}
