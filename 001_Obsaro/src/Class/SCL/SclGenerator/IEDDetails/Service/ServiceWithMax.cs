/*
 * Holds a single max value that is serialized as an XML attribute in the SCL namespace, and starts
 * as "20" until set.
 */
namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
using System.Xml.Serialization;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.iec.ch/61850/2003/SCL")]
public class ServiceWithMax
{

    private string _max;

    public ServiceWithMax()
    {
        // The default is stored as text, and the setter accepts any string, including null.
        _max = "20";
    }

    [XmlAttribute]
    public string max
    {
        get
        {
            return _max;
        }
        set
        {
                _max = value;
        }
    }
}
}
