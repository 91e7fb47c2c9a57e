/*
 * Models a subnetwork entry for XML serialization: name and type become attributes, Text becomes a
 * child element that defaults to "SubNetwork", and ConnectedAP becomes one element per array
 * entry. The parameterized constructor builds one ConnectedAP for each IED, in input order, and
 * passes the same global variables object to each.
 */
namespace Obsaro.Class.SCL.SclGenerator.SCL_Header
{
    using System.Xml.Serialization;

    [XmlType]
    public class SubNetworkElem
    {
        private string _name;
        private string _type;
        private ConnectedAP[] _connAp;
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

        [XmlAttribute(DataType = "normalizedString")]
        public string type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }


        [XmlElement(DataType = "normalizedString")]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        private string _text = "SubNetwork";

        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and it leaves ConnectedAP null.
        /// </summary>
        public SubNetworkElem()
        {

        }

        public SubNetworkElem(string name, string type, IED[] ieds, GlobalVariables _GlobalVar)
        {
            _text = "SubNetwork";
            _type = type;
            _name = name;
            // The array matches ieds in length, so a null ieds throws here and an empty one gives
            // no ConnectedAP elements.
            _connAp = new ConnectedAP[ieds.Length];
            int i = 0;
            foreach (IED ied in ieds)
                _connAp[i++] = new ConnectedAP(ied, _GlobalVar);
        }

        [XmlElement]
        public ConnectedAP[] ConnectedAP 
        {
            get { return _connAp; }
            set { _connAp = value; }
        }
    }
}
