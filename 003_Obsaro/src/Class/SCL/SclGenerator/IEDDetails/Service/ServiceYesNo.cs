using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    /// <summary>
    /// A service that is either offered or not: the element is written empty when the service is
    /// offered, and left out (null) when it is not.
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceYesNo
    {
        public ServiceYesNo()
        {
        }
    }
}
