/*
 * Builds an IED's access point element for XML output. The IED constructor copies AccessPointName
 * into the name attribute, then builds the single Server child element from the IED, the type
 * template and the global variables. The parameterless constructor leaves both members unset for
 * XmlSerializer.
 */
using Obsaro.Class.SCL.SclGenerator.DataModel.IEC61850;
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails
{
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class AccessPointElem
    {
        private string _name;
        private IED _actIED;
        private ServerElem _servers;

        [XmlAttribute(DataType = "normalizedString")]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }

        }

        [XmlElement()]
        public ServerElem Server
        {

            get
            {
                return _servers;
            }
            set
            {
                _servers = value;
            }
        }



        public AccessPointElem()
        {
        }
        public AccessPointElem(IED actIED, DataTemplate.DataTypeTemplate datatypeTemplate, GlobalVariables _GlobalVar)
        {
            // _actIED must be set first, because CreateServerNode passes it to the ServerElem
            // constructor; on an object made with the parameterless constructor, it passes null.
            _actIED = actIED;
            _name = _actIED.AccessPointName;
            CreateServerNode(datatypeTemplate, _GlobalVar);

        }

        public void CreateServerNode(DataTemplate.DataTypeTemplate datatypeTemplate, GlobalVariables _GlobalVar)
        {
            // Each call replaces any earlier Server element.
            _servers = new ServerElem("IEC61850 Compliant Server data model", _actIED, datatypeTemplate, _GlobalVar);
        }
    }
}
