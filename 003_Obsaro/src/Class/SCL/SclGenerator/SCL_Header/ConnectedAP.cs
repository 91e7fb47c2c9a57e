using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.SCL_Header
{
    /// <summary>
    /// The ConnectedAP element of a SubNetwork: the IED's access point with its IP address, and one
    /// WELLANO entry (multicast address and timing) for every GOOSE control block of the IED.
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ConnectedAP
    {
        private string _iedName;
        private string _apName;
        private SubnetworkAddressElelemnt _address;
        private WellanoDetails[] _wellano;

        public ConnectedAP()
        {
        }

        public ConnectedAP(IED ied, GlobalVariables _GlobalVar)
        {
            _iedName = ied.Name;
            _apName = ied.AccessPointName;
            _address = new SubnetworkAddressElelemnt(ied);

            List<WellanoDetails> wellanos = new List<WellanoDetails>();
            foreach (LogicalDevice ld in ied)
            {
                foreach (GOCBINFO gocb in ld.GOCBs)
                    wellanos.Add(new WellanoDetails(ld.LDName, gocb));
            }
            if (wellanos.Count > 0)
                _wellano = wellanos.ToArray();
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
        public WellanoDetails[] GSE
        {
            get { return _wellano; }
            set { _wellano = value; }
        }
    }
}
