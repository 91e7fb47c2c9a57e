/*
 * Holds a sampled-value control block: the inherited ControlBlock members that the constructor
 * sets, plus MAC addresses, an SMV identifier, VLAN settings and min and max times. LDevice stores
 * these blocks only in the first LN0 and finds them by name.
 */
using System;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    [Serializable]
    public class SMVControl : ControlBlock,ICloneable 
    {

        #region "Fields"
        /// <summary>
        /// Both MAC strings start with the same hyphen-separated default, and no setter checks the
        /// format of a new value.
        /// </summary>
        string strMAC ="FF-FF-FF-FF-FF-FF";
        string strMACRemote = "FF-FF-FF-FF-FF-FF";
        string strSMVId = "";
        string strVLANID ="";
        string strVLANPRIORITY ="";
        int maxtime;
        int mintime;
        #endregion
        public SMVControl() { }
        /// <summary>
        /// Fills the inherited members; CBOrginalName starts equal to smvName, so it matches name
        /// until one of the two is changed.
        /// </summary>
        public SMVControl(string smvName, string smvID, string datatset, string Desc, string ConfRev, string LDevice)
        {
            name = smvName;
            DataSetName = datatset;
            ID = smvID;
            desc = Desc;
            confRev = ConfRev;
            CBLDeviceName = LDevice;
            CBOrginalName = smvName;
        }

        #region "Public Properties"
        public string MACAddress
        {
            get { return strMAC; }
            set { strMAC = value; }
        }


        public string RemoteMacAddress
        {
            get { return strMACRemote; }
            set { strMACRemote = value; }
        }
       
        public string SMVIDComm
        {
            get { return strSMVId; }
            set { strSMVId = value; }
        }
        public string VLANID
        {
            get { return strVLANID; }
            set { strVLANID = value; }
        }
        public string VLANPRIORITY
        {
            get { return strVLANPRIORITY; }
            set { strVLANPRIORITY = value; }
        }
        public int MaxTime
        {
            get { return maxtime; }
            set { maxtime = value; }
        }

        public int MinTime
        {
            get { return mintime; }
            set { mintime = value; }
        }
        #endregion
        /*
         * Clone has been implemented to create copy 
         * */
        public object Clone()
        {
            // MemberwiseClone is enough for the strings and ints declared here, since strings are
            // immutable and ints are copied by value.
            return (SMVControl)this.MemberwiseClone();
        }
    }
}
