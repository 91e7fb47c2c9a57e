/*
 * Holds the configuration of one IED: identity strings, network and OSI selector settings, FTP
 * credentials, file path and contents, saved tree and scroll state, and the tree of logical
 * devices. The property attributes set how a PropertyGrid shows each value: its category, its
 * label, whether it is read-only, and whether it appears at all. The query methods walk
 * LogicalDevices, then LN0s[0] and each entry in LNs, and collect GOOSE, report and sampled-value
 * control blocks and data sets into new lists. The update methods find an entry by its original
 * name and replace it in place; UpdateDataset also re-points control blocks that referenced the
 * old data set. Clone gives the copy its own logical device list but shares every other reference
 * with the source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;

namespace IED_Config_Tool
{
    /// <summary>
    /// Binary serialization writes every field not marked NonSerialized, so the lists,
    /// dictionaries, scroll points and FTP fields are saved along with the identity strings.
    /// </summary>
    [Serializable]
    public class IED : ICloneable
    {
        private string strFilePath;
        /// <summary>
        /// The default value is Local, the first enum member, because the parameterless constructor
        /// never sets this field.
        /// </summary>
        private IEDType iedtype;

        /// <summary>
        /// Most string fields start as empty strings, so the getters return "" and not null until a
        /// value is assigned.
        /// </summary>
        private String strIED = "";
        private string strIEDOrginal = "";
        private string strPath = "";
        private string strmanufacturer = "";
        private string iedContents = "";
        private TimeSpan tmsUTC;
        /// <summary>
        /// The IP address, subnet mask and gateway fields have no initializer, so they stay null
        /// until set, unlike the other string fields.
        /// </summary>
        private string ipaddress;
        private string subnetmask;
        private string gateway;
        /// <summary>
        /// These are the OSI selector defaults; the property setters keep them when handed a blank
        /// string.
        /// </summary>
        private string ositsel = "0001";
        private string osipsel = "00000001";
        private string osissel = "0001";
        private string _modelno = "";
        private string _stationID = "";
        private string _deviceID = "";
        private string _Firmware = "";
        private string _SerialNumber = "";
        private string _accPoint = "";
        private string strtype = "";
        private string strdesc = "";
        private string strconfigVersion = "";
        /// <summary>
        /// Each IED starts with its own StartUp instance. StartUpSettings can replace it with
        /// another object.
        /// </summary>
        private StartUp startUpcfGValues = new StartUp();
        private string strftpusername = "";
        private string strpassword = "";
        private string strFileName = "";
        /// <summary>
        /// These public lists are created empty, so callers can add to them at once. Clone copies
        /// only LogicalDevices; the copy and the source share this list, smvStream and
        /// AccessPoints.
        /// </summary>
        public List<VI> MappedIEC61850Inputs = new List<VI>();
        public List<LDevice> LogicalDevices = new List<LDevice>();

        /// <summary>
        /// These tree-state maps are saved with the IED because they are not marked NonSerialized.
        /// Clone shares them between the copy and the source.
        /// </summary>
        public Dictionary<string, bool> SampledValueTreeState = new Dictionary<string, bool>();
        public Dictionary<string, bool> SampledValueVirtualTreeState = new Dictionary<string, bool>();

        private Point points;
        private Point pointsv;

        public List<SMVStream> smvStream = new List<SMVStream>();

        public List<AccessPoint> AccessPoints = new List<AccessPoint>();

        private bool isSubscriber;
        private bool isPublisher;

        /// <summary>
        /// Deserialization does not run field initializers, so this TreeNode and IEDNodeSMV are
        /// null on a deserialized IED until they are assigned again.
        /// </summary>
        [NonSerialized]
        public TreeNode IEDNodeGOOSE = new TreeNode();

        [NonSerialized]
        public TreeNode IEDNodeSMV = new TreeNode();

        public enum IEDType
        {
            Local,Remote,Unknown
        }

        

        
        
        public IED()
        {
        }
        ~IED()
        {

        }

        /// <summary>
        /// The name and type go through the properties. IEDOrginalName stays "" until set
        /// separately.
        /// </summary>
        public IED(string iedName, IEDType iedType)
        {
           
            IEDName = iedName;
            Type = iedType;
        }

        /// <summary>
        /// ReadOnly(true) makes the grid show the name without letting the user edit it. The setter
        /// still works from code.
        /// </summary>
        [CategoryAttribute("IED Properties")]
        [ReadOnlyAttribute(true)]
        [DisplayName("IED Inst Name")]
        public string IEDName
        {
            get {return strIED; }
            set { strIED = value; }
        }

        [CategoryAttribute("IED Properties")]
        [ReadOnlyAttribute(true)]
        [DisplayName("IEDOrginalName")]
        public string IEDOrginalName
        {
            get { return strIEDOrginal; }
            set { strIEDOrginal = value; }
        }

        [CategoryAttribute("IED Properties")]
        [ReadOnlyAttribute(true)]
        [DisplayName("Manufacturer")]
        public string manufacturer
        {
            get { return strmanufacturer; }
            set { strmanufacturer = value; }
        }

        [CategoryAttribute("IED Properties")]
        [ReadOnlyAttribute(true)]
        [DisplayName("Type")]
        public string type
        {
            get { return strtype; }
            set { strtype = value; }
        }

        [CategoryAttribute("IED Properties")]
        [ReadOnlyAttribute(true)]
        [DisplayName("Description")]
        public string desc
        {
            get { return strdesc; }
            set { strdesc = value; }
        }

        [CategoryAttribute("IED Properties")]
        [ReadOnlyAttribute(true)]
        [DisplayName("ConfigVersion")]
        public string configVersion
        {
            get { return strconfigVersion; }
            set { strconfigVersion = value; }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("Station ID")]
        [ReadOnly(true)]
        public string StationID
        {
            get { return _stationID; }
            set { _stationID = value; }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("Device ID")]
        [ReadOnly(true)]
        public string DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("Serial Number")]
        [ReadOnly(true)]
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("Model Number")]
        [ReadOnly(true)]
        public string ModelNumber
        {
            get { return _modelno; }
            set { _modelno = value; }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("Firmware")]
        [ReadOnly(true)]
        public string Firmware
        {
            get { return _Firmware; }
            set { _Firmware = value; }
        }

        /// <summary>
        /// Browsable(false) hides the UTC offset from the grid, so the Category, ReadOnly and
        /// DisplayName attributes here have no visible effect.
        /// </summary>
        [CategoryAttribute("IED Properties")]
        [ReadOnlyAttribute(true)]
        [DisplayName("UTCOffset")]
        [Browsable(false)]
        public TimeSpan UTCOffset
        {
            get { return tmsUTC; }
            set { tmsUTC = value; }
        }

        /// <summary>
        /// The network fields have no ReadOnly attribute, so they are the ones a user can edit in
        /// the grid.
        /// </summary>
        [CategoryAttribute("IED Properties")]
        [DisplayName("IP Address")]
        public string IPAddress
        {
            get {return ipaddress;}
            set { ipaddress = value;}
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("SubNetMask")]
        public string SubNetMask
        {
            get { return subnetmask; }
            set { subnetmask = value; }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("GateWay")]
        public string GateWay
        {
            get { return gateway ; }
            set { gateway = value; }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("OSI-TSEL")]
        [Browsable(false)]
        public string OSITSEL
        {
            get { return ositsel; }
            set 
            {
                // A blank or all-whitespace value is ignored, so the previous selector stays. For
                // example, assigning "  " leaves "0001" in place.
                if (value.Trim() == "") return;
                ositsel = value; 
            }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("OSI-PSEL")]
        [Browsable(false)]
        public string OSIPSEL
        {
            get { return osipsel; }
            set {
                // Same blank-value rule as OSITSEL: the default or the last non-blank value is
                // kept.
                if (value.Trim() == "") return;
                osipsel = value; 
            }
        }

        [CategoryAttribute("IED Properties")]
        [DisplayName("OSI-SSEL")]
        [Browsable(false)]
        public string OSISSEL
        {
            get { return osissel; }
            set {
                // Same blank-value rule as the other two selectors.
                if (value.Trim() == "") return;
                osissel = value;
            }
        }

        [Browsable(false)]
        public IEDType Type
        {
            get { return iedtype; }
            set { iedtype = value;}
        }

        /// <summary>
        /// This property is backed by strPath, not strFilePath.
        /// </summary>
        [Browsable(false)]
        public String IEDFilePath
        {
            get { return strPath; }
            set { strPath = value; }
        }

        [Browsable(false)]
        public StartUp StartUpSettings
        {
            get { return startUpcfGValues; }
            set { startUpcfGValues = value; }
        }

        [Browsable(false)]
        public String FtpUserName
        {
            get { return strftpusername; }
            set { strftpusername = value; }
        }

        [Browsable(false)]
        public String FtpPassword
        {
            get { return strpassword; }
            set { strpassword = value; }
        }

        [Browsable(false)]
        public String IEDFileName
        {
            get { return strFileName; }
            set { strFileName = value; }
        }

        /// <summary>
        /// Stores a grid scroll position along with the IED; the class does not read it itself.
        /// </summary>
        [Browsable(false)]
        public Point SampledValueScrollBarPosition
        {
            get { return points; }
            set { points = value; }
        }

        [Browsable(false)]
        public Point SampledValueVirtualScrollBarPosition
        {
            get { return pointsv; }
            set { pointsv = value; }
        }

        [Browsable(false)]
        public bool IsSubscriber
        {
            get { return isSubscriber; }
            set { isSubscriber = value; }
        }
        [Browsable(false)]
        public bool IsPublisher
        {
            get { return isPublisher; }
            set { isPublisher = value; }
        }

        [Browsable(false)]
        public String IEDFileContents
        {
            get { return iedContents; }
            set { iedContents = value; }
        }
        [Browsable(false)]
        public String AccessPoint
        {
            get {return _accPoint;}
            set { _accPoint = value; }
        }

        /// <summary>
        /// Returns the inst of each logical device in list order, keeping duplicates. The result is
        /// an empty list when there are no devices.
        /// </summary>
        public List<string> GetListOfLDeviceNames()
        {
            List<string> listOfLDName = new List<string>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                listOfLDName.Add(LogicalDevices[i].inst);
            }
            return listOfLDName;
        }

        /// <summary>
        /// Compares inst with ordinal, case-sensitive equality and returns the first match, or null
        /// when none matches. Several other methods use this lookup and stop quietly when it
        /// returns null.
        /// </summary>
        public LDevice GetLDevice(string LDName)
        {
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].inst == LDName)
                    return LogicalDevices[i];
            }

            return null;
        }

        /// <summary>
        /// Only the first LN0 of each logical device is read; further LN0 entries and the ordinary
        /// LNs are not searched. The new list holds the same block instances, so changing a block
        /// through the result changes it in the IED.
        /// </summary>
        public List<GSEControl> GetAllGSEControlBlocks()
        {
            List<GSEControl> controlBlocks = new List<GSEControl>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                // A logical device with no LN0 adds nothing, so indexing LN0s[0] is never reached
                // for it.
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].GooseControlBlock.Count; j++)
                    {
                        controlBlocks.Add(LogicalDevices[i].LN0s[0].GooseControlBlock[j]);
                    }
                }
            }

            return controlBlocks;
        }

        /// <summary>
        /// Order per device: LN0s[0] reports first, then each LN's reports in list order. For
        /// example, a device with two LLN0 reports and LNs holding one report each yields LLN0 #1,
        /// LLN0 #2, LN1, LN2, and then the next device follows.
        /// </summary>
        public List<ReportControlBlock> GetAllReportControlBlocks()
        {
            List<ReportControlBlock> controlBlocks = new List<ReportControlBlock>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].Reports.Count; j++)
                    {
                        controlBlocks.Add(LogicalDevices[i].LN0s[0].Reports[j]);
                    }
                }

                for (int j = 0; j < LogicalDevices[i].LNs.Count; j++)
                {
                    for (int k = 0; k < LogicalDevices[i].LNs[j].Reports.Count; k++)
                    {
                        controlBlocks.Add(LogicalDevices[i].LNs[j].Reports[k]);
                    }
                }
            }

            return controlBlocks;
        }

        /// <summary>
        /// Same walk and order as the overload without a flag, keeping only reports whose Buffered
        /// flag equals the argument; passing false gives the unbuffered ones.
        /// </summary>
        public List<ReportControlBlock> GetAllReportControlBlocks(bool Buffered)
        {
            List<ReportControlBlock> controlBlocks = new List<ReportControlBlock>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].Reports.Count; j++)
                    {
                        if (LogicalDevices[i].LN0s[0].Reports[j].Buffered == Buffered)
                        {
                            controlBlocks.Add(LogicalDevices[i].LN0s[0].Reports[j]);
                        }
                    }
                }

                for (int j = 0; j < LogicalDevices[i].LNs.Count; j++)
                {
                    for (int k = 0; k < LogicalDevices[i].LNs[j].Reports.Count; k++)
                    {
                        if (LogicalDevices[i].LNs[j].Reports[k].Buffered == Buffered)
                        {
                            controlBlocks.Add(LogicalDevices[i].LNs[j].Reports[k]);
                        }
                    }
                }
            }

            return controlBlocks;
        }

        /// <summary>
        /// Like the GOOSE query, only LN0s[0] is read, so sampled-value control blocks held
        /// elsewhere are not collected.
        /// </summary>
        public List<SMVControl> GetAllSMVControlBlocks()
        {
            List<SMVControl> controlBlocks = new List<SMVControl>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].SampledValueControl.Count; j++)
                    {
                        controlBlocks.Add(LogicalDevices[i].LN0s[0].SampledValueControl[j]);
                    }
                }
            }

            return controlBlocks;
        }

        /// <summary>
        /// Collects the LN0s[0] data sets, then those of each LN, for each device in turn. The data
        /// set objects are not copied.
        /// </summary>
        public List<DataSet> GetAllDataSets()
        {
            List<DataSet> dataSets = new List<DataSet>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].DataSets.Count; j++)
                        dataSets.Add(LogicalDevices[i].LN0s[0].DataSets[j]);
                }

                for (int j = 0; j < LogicalDevices[i].LNs.Count; j++)
                {
                    for (int k = 0; k < LogicalDevices[i].LNs[j].DataSets.Count; k++)
                        dataSets.Add(LogicalDevices[i].LNs[j].DataSets[k]);
                }
            }
            return dataSets;
        }

        /// <summary>
        /// Matches on CBOrginalName, not on a current display name, so a renamed block is still
        /// found by the name it had originally. Returns null when the device, its LN0 or the block
        /// is missing.
        /// </summary>
        public GSEControl GetGSEControl(string gooseCBName, string LogicalDevice)
        {
            LDevice localLDevice = GetLDevice(LogicalDevice); 
            if (localLDevice != null)
            {
                if (localLDevice.LN0s.Count > 0)
                {
                    for (int i = 0; i < localLDevice.LN0s[0].GooseControlBlock.Count; i++)
                    {
                        if (localLDevice.LN0s[0].GooseControlBlock[i].CBOrginalName == gooseCBName)
                            return localLDevice.LN0s[0].GooseControlBlock[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike UpdateReport and UpdateDataset there is no break here. Every GOOSE block in
        /// LN0s[0] with that original name is replaced by the same NewGOOSE instance. Nothing happens
        /// when the logical device or LN0 is missing.
        /// </summary>
        public void UpdateGSEControl(string gooseCBName, string LogicalDevice, GSEControl NewGOOSE)
        {
            LDevice localLDevice = GetLDevice(LogicalDevice);
            if (localLDevice != null)
            {
                if (localLDevice.LN0s.Count > 0)
                {
                    for (int i = 0; i < localLDevice.LN0s[0].GooseControlBlock.Count; i++)
                    {
                        if (localLDevice.LN0s[0].GooseControlBlock[i].CBOrginalName == gooseCBName)
                        {
                            localLDevice.LN0s[0].GooseControlBlock[i] = NewGOOSE;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The literal "LLN0" sends the update to LN0s[0]; any other name is resolved through
        /// GetLogicalNode.
        /// </summary>
        public void UpdateDataset(string DsName, string LogicalDevice, string LN, DataSet NewDs)
        {
            LDevice localLDevice = GetLDevice(LogicalDevice);
            if (localLDevice != null)
            {
                if (LN == "LLN0")
                {
                    if (localLDevice.LN0s.Count > 0)
                    {
                        // Only the first data set with this original name is replaced, because of
                        // the break.
                        for (int i = 0; i < localLDevice.LN0s[0].DataSets.Count; i++)
                        {
                            if (localLDevice.LN0s[0].DataSets[i].OrginalName == DsName)
                            {
                                localLDevice.LN0s[0].DataSets[i] = NewDs;
                                break;
                            }
                        }

                        // Every LN0 GOOSE block whose DataSetRef has the same original name is
                        // re-pointed to NewDs, so the block and the stored list share one
                        // instance. Only blocks in LN0s[0] are visited here.
                        for (int i = 0; i < localLDevice.LN0s[0].GooseControlBlock.Count; i++)
                        {
                            if (localLDevice.LN0s[0].GooseControlBlock[i].DataSetRef != null)
                            {
                                if (localLDevice.LN0s[0].GooseControlBlock[i].DataSetRef.OrginalName == DsName)
                                {
                                    localLDevice.LN0s[0].GooseControlBlock[i].DataSetRef = NewDs;
                                }
                            }
                        }

                        // LN0 reports are re-pointed the same way. Matching uses the old
                        // reference's OrginalName, so a later call must pass NewDs's original name
                        // to find it again.
                        for (int i = 0; i < localLDevice.LN0s[0].Reports.Count; i++)
                        {
                            if (localLDevice.LN0s[0].Reports[i].DataSetRef != null)
                            {
                                if (localLDevice.LN0s[0].Reports[i].DataSetRef.OrginalName == DsName)
                                {
                                    localLDevice.LN0s[0].Reports[i].DataSetRef = NewDs;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A null result, for example from a name that matches no node, leaves
                    // everything unchanged.
                    LN localln = localLDevice.GetLogicalNode(LN);
                    if (localln != null)
                    {
                        if (localln.DataSets != null)
                        {
                            for (int i = 0; i < localln.DataSets.Count; i++)
                            {
                                if (localln.DataSets[i].OrginalName == DsName)
                                {
                                    localln.DataSets[i] = NewDs;
                                    break;
                                }
                            }

                            // In this branch only this LN's reports are re-pointed; GOOSE blocks
                            // live in LN0s[0] and are not visited.
                            for (int i = 0; i < localln.Reports.Count; i++)
                            {
                                if (localln.Reports[i].DataSetRef != null)
                                {
                                    if (localln.Reports[i].DataSetRef.OrginalName == DsName)
                                    {
                                        localln.Reports[i].DataSetRef = NewDs;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces only the first report whose CBOrginalName matches, in LN0s[0] when LN is "LLN0"
        /// and otherwise in the named node. A missing device, LN0 or node makes the call do
        /// nothing.
        /// </summary>
        public void UpdateReport(string RptName, string LogicalDevice, string LN, ReportControlBlock NewRpt)
        {
            LDevice localLDevice = GetLDevice(LogicalDevice);
            if (localLDevice != null)
            {
                if (LN == "LLN0")
                {
                    if (localLDevice.LN0s.Count > 0)
                    {
                        for (int i = 0; i < localLDevice.LN0s[0].Reports.Count; i++)
                        {
                            if (localLDevice.LN0s[0].Reports[i].CBOrginalName == RptName)
                            {
                                localLDevice.LN0s[0].Reports[i] = NewRpt;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    LN localln = localLDevice.GetLogicalNode(LN);
                    if (localln != null)
                    {
                        if (localln.Reports != null)
                        {
                            for (int i = 0; i < localln.Reports.Count; i++)
                            {
                                if (localln.Reports[i].CBOrginalName == RptName)
                                {
                                    localln.Reports[i] = NewRpt;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each LDevice is cloned by its own Clone and collected before MemberwiseClone runs. The
        /// copy then gets that new list, so it shares none of the LDevice objects with the source.
        /// </summary>
        public object Clone()
        {
            List<LDevice> localLD = new List<LDevice>();
            foreach (LDevice param in this.LogicalDevices)
            {
                localLD.Add((LDevice)param.Clone());
            }

            // MemberwiseClone copies each field as it is: the strings, StartUp, the other lists,
            // the dictionaries and both TreeNodes remain shared with the source. Only
            // LogicalDevices is replaced below.
            IED copy = (IED)this.MemberwiseClone();
            copy.LogicalDevices = localLD;
            return copy;

        }
    }
}
