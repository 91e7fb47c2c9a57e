using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.SCL_Header
{
    /// <summary>
    /// The ConnectedAP element of a SubNetwork: the IED's access point with its IP address, and one
    /// GOOSE entry (multicast address and timing) for every GOOSE control block of the IED.
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ConnectedAP
    {
        private string _iedName;
        private string _apName;
        private SubnetworkAddressElelemnt _address;
        private GooseDetails[] _goose;

        public ConnectedAP()
        {
        }

        public ConnectedAP(IED ied, GlobalVariables _GlobalVar)
        {
            _iedName = ied.Name;
            _apName = ied.AccessPointName;
            _address = new SubnetworkAddressElelemnt(ied);

            List<GooseDetails> gooses = new List<GooseDetails>();
            foreach (LogicalDevice ld in ied)
            {
                foreach (GOCBINFO gocb in ld.GOCBs)
                    gooses.Add(new GooseDetails(ld.LDName, gocb));
            }
            if (gooses.Count > 0)
                _goose = gooses.ToArray();
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string iedName
        {
            get { return _iedName; }
            set { _iedName = value; }
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string apName
        {
            get { return _apName; }
            set { _apName = value; }
        }

        [XmlElement(IsNullable = false)]
        public SubnetworkAddressElelemnt Address
        {
            get { return _address; }
            set { _address = value; }
        }

        [XmlElement(IsNullable = false)]
        public GooseDetails[] GSE
        {
            get { return _goose; }
            set { _goose = value; }
        }
    }
}
