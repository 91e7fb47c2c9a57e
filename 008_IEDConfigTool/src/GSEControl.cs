/*
 * Extends ControlBlock with the network addressing and timing of a GOOSE control block. Defaults
 * are filled in so a new block can be used before any editing. The parameterised constructor
 * copies names, revision and device into the base properties, and Clone makes a shallow copy for
 * duplicating a block.
 */
using System;

namespace IED_Config_Tool
{
     [Serializable]
    public class GSEControl : ControlBlock, ICloneable
    {
        string strType = "";
        /// <summary>
        /// The destination and remote MAC addresses are hyphen-separated hex strings, and the
        /// APPID, VLAN ID and priority are also held as text rather than numbers.
        /// </summary>
        string strMAC = "01-0C-CD-01-00-00";
        string strMACRemote = "FF-FF-FF-FF-FF-FF";
        string strAppId = "0000";
        string strSrcIP ="";
        string strVLANID = "000";
        string strVLANPRIORITY = "4";
        /// <summary>
        /// Max and min times default to 12000 and 10 and are exposed through MaxTime and MinTime
        /// with no range check.
        /// </summary>
        int maxtime=12000;
        int mintime = 10;
        

        public GSEControl()
        {
        }
        public GSEControl(string gooseName,string appID,string datatset,string Desc,string ConfRev,string LDevice)
        { 
            name = gooseName;
            DataSetName = datatset;
            ID = appID;
            desc = Desc;
            confRev = ConfRev;
            CBLDeviceName = LDevice;
            // Setting CBOrginalName to the same name records the starting name, which stays fixed
            // while name may later be changed in the grid.
            CBOrginalName = gooseName;

        }
        public string Type
        {
            set { strType = value; }
            get { return strType; }
        }

        public string destIP
        {
            set;
            get;
        }

        public bool isRGOOSE
        {
            set;
            get;
        }

        public string MACAddress
        {
            set { strMAC = value; }
            get { return strMAC; }
        }
        public string RemoteMacAddress
        {
            set { strMACRemote = value; }
            get { return strMACRemote; }
        }
        public string APPIDComm
        {
            set { strAppId = value; }
            get { return strAppId; }
        }
        public string SrcIP
        {
            set { strSrcIP = value; }
            get { return strSrcIP; }
        }
        public string VLANID
        {
            set { strVLANID = value; }
            get { return strVLANID; }
        }
        public string VLANPRIORITY
        {
            set { strVLANPRIORITY = value; }
            get { return strVLANPRIORITY; }
        }
        public int MaxTime
        {
            set { maxtime = value; }
            get { return maxtime; }
        }
        public int MinTime
        {
            set { mintime = value; }
            get { return mintime; }
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies value fields and string references, but reference fields such as
        /// DataSetRef and the base class's value list are shared between the clone and the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone() as GSEControl;
        }

        #endregion
    }


    
}
