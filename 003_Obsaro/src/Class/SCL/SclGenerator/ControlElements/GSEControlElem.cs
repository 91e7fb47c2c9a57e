using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements
{
    /// <summary>
    /// One GSEControl element (a GOOSE control block) of a logical node. Every value is written
    /// as an attribute; a null value is left out. MultiCastAddress carries the multicast address of
    /// the control block's data set, which the simulation step reads back from this attribute.
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class GSEControlElem
    {
        private string _name;
        private string _desc;
        private string _datSet;
        private string _confRev;
        private string _appID;
        private string _type;
        private bool _fixedOffs;
        private string _multiCastAddress;

        public GSEControlElem()
        {
        }

        public GSEControlElem(string nameval, string datSetval, string appIDval, string confRevval,
            string typeval, bool fixedOffsval, string descval, string multiCastAddressval)
        {
            _name = nameval;
            _datSet = datSetval;
            _appID = appIDval;
            _confRev = confRevval;
            // An empty type is left out, so the reader takes the default type.
            _type = string.IsNullOrEmpty(typeval) ? null : typeval;
            _fixedOffs = fixedOffsval;
            _desc = descval;
            _multiCastAddress = multiCastAddressval;
        }

        [XmlAttribute]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAttribute]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        [XmlAttribute]
        public string datSet
        {
            get { return _datSet; }
            set { _datSet = value; }
        }

        [XmlAttribute]
        public string confRev
        {
            get { return _confRev; }
            set { _confRev = value; }
        }

        [XmlAttribute]
        public string appID
        {
            get { return _appID; }
            set { _appID = value; }
        }

        [XmlAttribute]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlAttribute]
        public bool fixedOffs
        {
            get { return _fixedOffs; }
            set { _fixedOffs = value; }
        }

        [XmlAttribute]
        public string MultiCastAddress
        {
            get { return _multiCastAddress; }
            set { _multiCastAddress = value; }
        }
    }
}
