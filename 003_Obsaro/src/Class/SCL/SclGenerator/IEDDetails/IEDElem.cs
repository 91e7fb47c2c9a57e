/*
 * Builds the IED element of an SCL document, ready for XML serialization, from an IED object. The
 * constructor copies the IED name into the name attribute and derives the type attribute from it.
 * It also sets a fixed description and config version, creates one access point, and then builds
 * the services element from that access point array. The properties expose the fields as XML
 * attributes and child elements. The parameterless constructor lets XmlSerializer create instances
 * when reading.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.IEDDetails.Service;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails
{
    /// <summary>
    /// Puts the type in the SCL namespace, so its serialized elements match the SCL schema.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class IedElem
    {
        string _iedname;
        string _type;
        string _manufacturer;
        string _desc;
        string _configVersion;
        ServiceElem _services = null;
        AccessPointElem [] _accessPoint;
        /// <summary>
        /// Private, with no public property, so XmlSerializer never writes it; it only carries the
        /// source IED from the constructor into the two Create methods.
        /// </summary>
        IED _actIED = null;


        /// <summary>
        /// 13 - Attribute IED name
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string name
        {
            get { return _iedname; }
            set { _iedname = value; }
        }

        /// <summary>
        /// 14 - Attribute IED type
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 12 - Attribute IED Manufacture
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        /// <summary>
        /// 10 - Attribute Description of IED
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        /// <summary>
        /// 11 - attribute Config Version
        /// </summary>
        [XmlAttribute(DataType = "normalizedString")]
        public string configVersion
        {
            get { return _configVersion; }
            set { _configVersion = value; }
        }

        /// <summary>
        /// 18 - Element services
        /// </summary>
        [XmlElement(IsNullable = false)]
        public ServiceElem Services
        {
            // Because IsNullable is false, a null Services is left out of the output instead of
            // being written as a nil element.
            get { return _services; }
            set { _services = value; }
        }

        /// <summary>
        /// 19 - Element Access Point
        /// </summary>
        [XmlElement()]
        public AccessPointElem[] AccessPoint
        {
            get { return _accessPoint; }
            set { _accessPoint = value; }
        }


        /// <summary>
        /// XmlSerializer needs this to build instances when deserializing; every field stays at its
        /// default, so Services and AccessPoint start null.
        /// </summary>
        public IedElem()
        {
        }
        

        public IedElem(IED ied,DataTypeTemplate datatypeTemplate,GlobalVariables _GlobalVar)
        {
            _iedname = ied.Name;
            // Example: an IED named "P1" gets the type "P1_TYPE".
            _type = ied.Name + "_TYPE";
            _manufacturer = "";
            _desc = "Generated using Obsaro 61850 TesT v3";
            _configVersion = "1.0";
            _actIED = ied;
            // Access points must be built before the service list, because CreateServiceList
            // passes _accessPoint to ServiceElem; swapping the two calls would hand it null.
            this.CreateAccessPoints(datatypeTemplate,_GlobalVar);
            this.CreateServiceList(datatypeTemplate);
            
        }    


        private void CreateAccessPoints(DataTypeTemplate datatypeTemplate,GlobalVariables _GlobalVar)
        {
            // The array always has length one, so the serialized IED carries exactly one
            // AccessPoint element.
            _accessPoint = new AccessPointElem[1];
            _accessPoint[0] = new AccessPointElem(_actIED, datatypeTemplate, _GlobalVar);
        }

        private void CreateServiceList(DataTypeTemplate datatypeTemplate)
        {
            _services = new ServiceElem(_actIED, datatypeTemplate,_accessPoint);
        }

    }
    
}
