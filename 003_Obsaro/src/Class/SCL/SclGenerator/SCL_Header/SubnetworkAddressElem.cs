/*
 * Builds SCL address content as arrays of P elements, and CommunicationNode holds an array of
 * subnetworks. One constructor fills an access-point address from an IED, and another fills a
 * GOOSE address from a control-block record. Each call to a setter replaces the whole P array
 * rather than appending to it.
 */
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro.Class.SCL.SclGenerator.SCL_Header {
    [System.Xml.Serialization.XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class SubnetworkAddressElelemnt {
        PElement[] _ps;

        [System.Xml.Serialization.XmlElement(Namespace = "http://www.iec.ch/61850/2003/SCL", IsNullable = false)]
        public PElement[] P {
            get { return _ps; }
            set { _ps = value; }
        }
        
        public SubnetworkAddressElelemnt(IED ied) {
            SetConnectedAPAddress(ied);
        }

        public SubnetworkAddressElelemnt(GOCBINFO cb) {
            SetGOOSEAddress(cb);
        }

        public SubnetworkAddressElelemnt() { }

        /// <summary>
        /// Writes six P entries: the IED's IP address plus fixed subnet mask, gateway and OSI
        /// selector values. A null or empty IPAddress is replaced by loopback on the passed IED
        /// itself, so the caller's object changes, not just the output.
        /// </summary>
        public void SetConnectedAPAddress(IED ied) {
            _ps = new PElement[6];
            
            if (string.IsNullOrEmpty(ied.IPAddress))
            {
                ied.IPAddress = "127.0.0.1";
            }
            _ps[0] = new PElement(PTypeEnum.IP, ied.IPAddress);
            _ps[1] = new PElement(PTypeEnum.IP_SUBNET, "255.255.255.0");
            _ps[2] = new PElement(PTypeEnum.IP_GATEWAY, "10.10.0.100");        
            _ps[3] = new PElement(PTypeEnum.OSI_TSEL, "0001");
            _ps[4] = new PElement(PTypeEnum.OSI_PSEL, "00000001");
            _ps[5] = new PElement(PTypeEnum.OSI_SSEL, "0001");
        }

        public void SetGOOSEAddress(GOCBINFO cb)
        {
            // A null record leaves the existing P array untouched, so after the GOCBINFO
            // constructor P stays null.
            if (cb == null)
            {
                return;
            }
            _ps = new PElement[4];
            _ps[0] = new PElement(PTypeEnum.MAC_Address, cb.MACAddress);
            _ps[1] = new PElement(PTypeEnum.APPID, cb.AppID);
            _ps[2] = new PElement(PTypeEnum.VLAN_ID, cb.VLANID);
            _ps[3] = new PElement(PTypeEnum.VLAN_PRIORITY, cb.VLANPriority);
        }
    }

    public class CommunicationNode : DataTypeAttributeBase {
        SubNetworkElem[] _subnetworks;
        public CommunicationNode() { }        
        public CommunicationNode(SubNetworkElem[] subNetwrks) {
            _subnetworks = subNetwrks;
        }

        /// <summary>
        /// Each array item becomes its own SubNetwork element, and a null array is simply not
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Namespace = "http://www.iec.ch/61850/2003/SCL", IsNullable = false)]
        public SubNetworkElem[] SubNetwork {
            get { return _subnetworks; }
            set { _subnetworks = value; }
        }

    }
}
