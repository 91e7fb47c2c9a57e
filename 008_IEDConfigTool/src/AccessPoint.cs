/*
 * Models one access point of an IED as a tree of logical devices, each holding LN0 and LN nodes,
 * together with four lists of input variables and three network settings. Lookups start from
 * GetLDevice, which finds a device by its inst text. The collector methods walk every device in
 * list order. GOOSE and sampled value blocks are read only from the first LN0, while reports and
 * data sets also come from every LN. The Update methods replace list entries in place, and Clone
 * gives new lists only for the Boolean inputs and the logical devices.
 */
using System;
using System.Collections.Generic;

namespace IED_Config_Tool
{
    [Serializable]
    public class AccessPoint:ICloneable
    {
        private string _name;
        private string _desc;
        
        /// <summary>
        /// Each input kind has its own list, and the IsIEDMappedTo wrappers check one list at a
        /// time. Clone copies only this input list item by item.
        /// </summary>
        public List<VI> BooleanIEC61850Inputs = new List<VI>();
        /// <summary>
        /// Clone leaves this list, the next two and smvStream as MemberwiseClone set them, so a
        /// clone and its source share them.
        /// </summary>
        public List<VI> AnalogFloatIEC61850Inputs = new List<VI>();
        public List<VI> AnalogIntIEC61850Inputs = new List<VI>();
        public List<VI> SMVIEC61850Inputs = new List<VI>();
        public List<SMVStream> smvStream = new List<SMVStream>();
        /// <summary>
        /// When two devices share an inst, GetLDevice and the single-block lookups see only the
        /// first, while GetDONameCount and the collectors see both.
        /// </summary>
        public List<LDevice> LogicalDevices = new List<LDevice>();

        /// <summary>
        /// The network settings start empty rather than null and are read and written only through
        /// IPAddress, SubnetMask and Gateway.
        /// </summary>
        private string ipAddress = string.Empty;
        private string subnetMask = string.Empty;
        private string gateway = string.Empty;
     

        /// <summary>
        /// Leaves name and desc null, while the network settings still start empty.
        /// </summary>
        public AccessPoint()
        {
        }
        public AccessPoint(string name, string desc)
        {
            this.name = name;
            this.desc = desc;
        }
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

       
       

        /// <summary>
        /// Counts the DO items whose name starts with DONameStartsWith in the node named LN, in
        /// every device whose inst equals LogicalDevice. An LN0 is named lnClass+inst and any other
        /// node prefix+lnClass+inst, so with an empty prefix, lnClass "PTOC" and inst "1" the node
        /// matches LN "PTOC1". An empty DONameStartsWith counts every DO item. Matches in several
        /// devices with the same inst, or in both node lists, all add to the count.
        /// </summary>
        public int GetDONameCount(string LogicalDevice,string DONameStartsWith,string LN)
        {
            int count = 0;
            for(int i=0;i<LogicalDevices.Count;i++)
            {
                if (LogicalDevices[i].inst == LogicalDevice)
                {
                    //  Logical Node 0 processing
                    for (int j = 0; j < LogicalDevices[i].LN0s.Count; j++)
                    {
                        // LN0 names carry no prefix: lnClass "LLN0" with an empty inst gives
                        // "LLN0".
                        if (LN == LogicalDevices[i].LN0s[j].lnClass + LogicalDevices[i].LN0s[j].inst)
                        {
                            for (int k = 0; k < LogicalDevices[i].LN0s[j].LNType.DOItems.Count; k++)
                            {
                                if (LogicalDevices[i].LN0s[j].LNType.DOItems[k].name.StartsWith(DONameStartsWith))
                                {
                                    count++;
                                }
                            }
                        }
                    }

                    //  Logical Node processing
                    for (int j = 0; j < LogicalDevices[i].LNs.Count; j++)
                    {
                        if (LN == LogicalDevices[i].LNs[j].prefix + LogicalDevices[i].LNs[j].lnClass + LogicalDevices[i].LNs[j].inst)
                        {
                            for (int k = 0; k < LogicalDevices[i].LNs[j].LNType.DOItems.Count; k++)
                            {
                                if (LogicalDevices[i].LNs[j].LNType.DOItems[k].name.StartsWith(DONameStartsWith))
                                {
                                    count++;
                                }
                            }
                        }
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// Returns the inst values in device order, and a repeated inst appears as often as it
        /// occurs.
        /// </summary>
        public List<string> GetListOfLDeviceNames()
        {
            List<string> arrLDeviceNames = new List<string>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                arrLDeviceNames.Add(LogicalDevices[i].inst);
            }
            return arrLDeviceNames;
        }
        /// <summary>
        /// Linear search by exact, case-sensitive inst. The first match wins and the result is null
        /// when nothing matches. Every caller in this class turns that null into a null result or
        /// no change.
        /// </summary>
        public LDevice GetLDevice(string LDName)
        {
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].inst == LDName)
                {
                    return LogicalDevices[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Resolves only the device here and leaves the search by data set name and node name to
        /// LDevice.GetDataSet. An unknown device gives null.
        /// </summary>
        public DataSet GetDataSet(string Ldevice, string datasetname,string LNName)
        {
            LDevice LD = GetLDevice(Ldevice);
            DataSet ds = null;
            if (LD != null)
            {
                return LD.GetDataSet(datasetname,LNName);
                
            }
            return ds;

        }
        /// <summary>
        /// Only LN0s[0] of each device is read, so blocks on any later LN0 entries are left out,
        /// and a device with no LN0 adds nothing. The list is new, but its items are the live
        /// blocks, not copies.
        /// </summary>
        public List<GSEControl> GetAllGSEControlBlocks()
        {
            List<GSEControl> listGOOSE = new List<GSEControl>();
            
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                // This guard is needed because LN0s[0] throws on a device with no LN0.
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].GooseControlBlock.Count; j++)
                    {
                        listGOOSE.Add(LogicalDevices[i].LN0s[0].GooseControlBlock[j]);
                        
                    }
                }
            }
            return listGOOSE;

        }
        /// <summary>
        /// Gathers exactly the same blocks, in the same order, as GetAllGSEControlBlocks.
        /// </summary>
        public List<GSEControl> GetAllGOOSEPublisherControlBlocks()
        {
            List<GSEControl> listGOOSE = new List<GSEControl>();

            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].GooseControlBlock.Count; j++)
                    {
                        listGOOSE.Add(LogicalDevices[i].LN0s[0].GooseControlBlock[j]);

                    }
                }
            }
            return listGOOSE;

        }


        /// <summary>
        /// Results come device by device: the reports of LN0s[0] first, then each LN's reports in
        /// list order. Unlike the GOOSE collectors, this method walks the LNs even when a device
        /// has no LN0.
        /// </summary>
        public List<ReportControlBlock> GetAllReportControlBlocks()
        {
            List<ReportControlBlock> listRprt = new List<ReportControlBlock>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                //  LN0 Processing
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].Reports.Count; j++)
                    {
                        listRprt.Add(LogicalDevices[i].LN0s[0].Reports[j]);
                    }
                }
                //  LNs Processing
                for (int k = 0; k < LogicalDevices[i].LNs.Count; k++)
                {
                    for (int l = 0; l < LogicalDevices[i].LNs[k].Reports.Count; l++)
                    {
                        listRprt.Add(LogicalDevices[i].LNs[k].Reports[l]);
                    }
                }

            }
            return listRprt;
        }
        /// <summary>
        /// Walks the same nodes as GetAllReportControlBlocks() and returns the same reports.
        /// </summary>
        public List<ReportControlBlock> GetAllPublisherReportControlBlocks()
        {
            List<ReportControlBlock> listRprt = new List<ReportControlBlock>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                //  LN0 Processing
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].Reports.Count; j++)
                    {
                        listRprt.Add(LogicalDevices[i].LN0s[0].Reports[j]);
                    }
                }
                //  LNs Processing
                for (int k = 0; k < LogicalDevices[i].LNs.Count; k++)
                {
                    for (int l = 0; l < LogicalDevices[i].LNs[k].Reports.Count; l++)
                    {
                        listRprt.Add(LogicalDevices[i].LNs[k].Reports[l]);
                    }
                }

            }
            return listRprt;
        }

        /// <summary>
        /// Keeps only the reports whose Buffered flag equals the argument, so a call with true and
        /// a call with false split the full set between them.
        /// </summary>
        public List<ReportControlBlock> GetAllReportControlBlocks(bool Buffered)
        {
            List<ReportControlBlock> listRprt = new List<ReportControlBlock>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                //  LN0 Processing
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].Reports.Count; j++)
                    {
                        if (LogicalDevices[i].LN0s[0].Reports[j].Buffered == Buffered)
                        {
                            listRprt.Add(LogicalDevices[i].LN0s[0].Reports[j]);
                        }
                    }
                }
                //  LNs Processing
                for (int k = 0; k < LogicalDevices[i].LNs.Count; k++)
                {
                    for (int l = 0; l < LogicalDevices[i].LNs[k].Reports.Count; l++)
                    {
                        if (LogicalDevices[i].LNs[k].Reports[l].Buffered == Buffered)
                        {
                            listRprt.Add(LogicalDevices[i].LNs[k].Reports[l]);
                        }
                    }
                }

            }
            return listRprt;
        }

        /// <summary>
        /// Matches on the end of the block name: frequency "_A" picks "SV1_A" but not "SV1_B". An
        /// empty frequency returns every block. Only LN0s[0] is searched.
        /// </summary>
        public List<SMVControl> GetSmvControls(string frequency)
        {
            List<SMVControl> listSmv = new List<SMVControl>();

            for (int i = 0; i < LogicalDevices.Count;i++ )
            {
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].SampledValueControl.Count; j++)
                    {
                        if (LogicalDevices[i].LN0s[0].SampledValueControl[j].name.EndsWith(frequency))
                        {
                            listSmv.Add(LogicalDevices[i].LN0s[0].SampledValueControl[j]);

                        }
                    }
                }

            }
            return listSmv;

        }

        /// <summary>
        /// Same walk as GetSmvControls, without the name filter.
        /// </summary>
        public List<SMVControl> GetAllSMVControlBlocks()
        {
            List<SMVControl> listSmv = new List<SMVControl>();

            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].SampledValueControl.Count; j++)
                    {                        
                            listSmv.Add(LogicalDevices[i].LN0s[0].SampledValueControl[j]);                        
                    }
                }

            }
            return listSmv;

        }
        /// <summary>
        /// Returns the same blocks as GetAllSMVControlBlocks.
        /// </summary>
        public List<SMVControl> GetAllPublisherSMVControlBlocks()
        {
            List<SMVControl> listSmv = new List<SMVControl>();

            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].SampledValueControl.Count; j++)
                    {
                        listSmv.Add(LogicalDevices[i].LN0s[0].SampledValueControl[j]);
                    }
                }

            }
            return listSmv;

        }

        /// <summary>
        /// Collects data sets from LN0s[0] and from every LN of each device, in the same order as
        /// the report collectors. The returned items are the live objects.
        /// </summary>
        public List<DataSet> GetAllDataSets()
        {
            List<DataSet> listDs = new List<DataSet>();
            for (int i = 0; i < LogicalDevices.Count; i++)
            {
                //  LN0 Processing
                if (LogicalDevices[i].LN0s.Count > 0)
                {
                    for (int j = 0; j < LogicalDevices[i].LN0s[0].DataSets.Count; j++)
                    {
                        listDs.Add(LogicalDevices[i].LN0s[0].DataSets[j]);
                    }
                }
                //  LNs Processing
                for (int k = 0; k < LogicalDevices[i].LNs.Count; k++)
                {
                    for (int l = 0; l < LogicalDevices[i].LNs[k].DataSets.Count; l++)
                    {
                        listDs.Add(LogicalDevices[i].LNs[k].DataSets[l]);
                    }
                }
            }
            return listDs;
        }

        /// <summary>
        /// The block name comes first and the device inst second. Returns the first block in
        /// LN0s[0] with that name, or null when the device, its LN0 or the name is missing.
        /// </summary>
        public GSEControl GetGSEControl(string gooseCBName,string LogicalDevice)
        {
            LDevice LDC = GetLDevice(LogicalDevice);
            if (LDC != null )
            {
                if (LDC.LN0s.Count > 0)
                {
                    for (int i = 0; i < LDC.LN0s[0].GooseControlBlock.Count; i++)
                    {
                        if (LDC.LN0s[0].GooseControlBlock[i].name == gooseCBName)
                        {
                            return LDC.LN0s[0].GooseControlBlock[i];
                        }
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// The report name is passed in gooseCBName. The search inside the device, including the
        /// role of LN, is left to LDevice.GetReportControlBlock.
        /// </summary>
        public ReportControlBlock GetReportControl(string gooseCBName, string LogicalDevice,string LN)
        {
            LDevice LDC = GetLDevice(LogicalDevice);
            if (LDC != null)
            {
                return LDC.GetReportControlBlock(gooseCBName,LN);
                
            }
            return null;

        }
        /// <summary>
        /// Mirrors GetGSEControl for the sampled value blocks in LN0s[0].
        /// </summary>
        public SMVControl GetSMVControl(string smvCBName, string LogicalDevice)
        {
            LDevice LDC = GetLDevice(LogicalDevice);
            if (LDC != null)
            {
                if (LDC.LN0s.Count > 0)
                {
                    for (int i = 0; i < LDC.LN0s[0].SampledValueControl.Count; i++)
                    {
                        if (LDC.LN0s[0].SampledValueControl[i].name == smvCBName)
                        {
                            return LDC.LN0s[0].SampledValueControl[i];
                        }
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// Replaces every block with this name, not only the first. If NewGOOSE has a different name,
        /// the block is renamed in place. Nothing happens when the LDevice or the name is not
        /// found.
        /// </summary>
        public void UpdateGSEControl(string gooseCBName, string LogicalDevice,GSEControl NewGOOSE)
        {
            LDevice LDC = GetLDevice(LogicalDevice);
            if (LDC != null)
            {
                if (LDC.LN0s.Count > 0)
                {
                    for (int i = 0; i < LDC.LN0s[0].GooseControlBlock.Count; i++)
                    {
                        if (LDC.LN0s[0].GooseControlBlock[i].name == gooseCBName)
                        {
                            LDC.LN0s[0].GooseControlBlock[i] = NewGOOSE;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Like UpdateGSEControl, this replaces every block named gooseCBName in LN0s[0], not only
        /// the first. An unknown device or name leaves everything unchanged.
        /// </summary>
        public void UpdateSMVControl(string gooseCBName, string LogicalDevice, SMVControl NewSmv)
        {
            LDevice LDC = GetLDevice(LogicalDevice);
            if (LDC != null)
            {
                if (LDC.LN0s.Count > 0)
                {
                    for (int i = 0; i < LDC.LN0s[0].SampledValueControl.Count; i++)
                    {
                        if (LDC.LN0s[0].SampledValueControl[i].name == gooseCBName)
                        {
                            LDC.LN0s[0].SampledValueControl[i] = NewSmv;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// The node name "LLN0" selects LN0s[0], and any other name goes through
        /// LDevice.GetLogicalNode. Unlike the GOOSE and SMV updates, only the first data set named
        /// DsName is replaced.
        /// </summary>
        public void UpdateDataset(string DsName, string LogicalDevice, string LN, DataSet NewDs)
        {
            LDevice LDC = GetLDevice(LogicalDevice);
            if (LDC != null)
            {
                if (LN == "LLN0")
                {
                    if (LDC.LN0s.Count > 0)
                    {
                        for (int i = 0; i < LDC.LN0s[0].DataSets.Count; i++)
                        {
                            if (LDC.LN0s[0].DataSets[i].DataSetName == DsName)
                            {
                                // Returning here stops at the first match, so a second data set
                                // with the same name keeps its old object.
                                LDC.LN0s[0].DataSets[i] = NewDs;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    LN LNew = LDC.GetLogicalNode(LN);
                    if (LNew != null)
                    {
                        // A null DataSets list is handled like an empty one, and nothing is
                        // replaced.
                        if (LNew.DataSets != null)
                        {
                            for (int i = 0; i < LNew.DataSets.Count; i++)
                            {
                                if (LNew.DataSets[i].DataSetName == DsName)
                                {
                                    LNew.DataSets[i] = NewDs;
                                    return;
                                }
                            }
                        }

                    }
                }
            }

        }
          /// <summary>
          /// Uses the same "LLN0" rule and first-match-only replacement as UpdateDataset, matching
          /// on the report's name.
          /// </summary>
          public void UpdateReport(string RptName, string LogicalDevice, string LN, ReportControlBlock NewRpt)
        {
            LDevice LDC = GetLDevice(LogicalDevice);
            if (LDC != null)
            {
                if (LN == "LLN0")
                {
                    if (LDC.LN0s.Count > 0)
                    {
                        for (int i = 0; i < LDC.LN0s[0].Reports.Count; i++)
                        {
                            if (LDC.LN0s[0].Reports[i].name == RptName)
                            {
                                LDC.LN0s[0].Reports[i] = NewRpt;
                                return;
                            }
                        }
                    }        
                }
                else
                {
                    LN LNew = LDC.GetLogicalNode(LN);
                    if (LNew != null)
                    {
                        if (LNew.Reports != null)
                        {
                            for (int i = 0; i < LNew.Reports.Count; i++)
                            {
                                if (LNew.Reports[i].name == RptName)
                                {
                                    LNew.Reports[i] = NewRpt;
                                    return;
                                }
                            }
                        }

                    }

                }
            }        

        }

          /// <summary>
          /// Returns true when any Boolean input is mapped to remoteIEDName. The three wrappers
          /// below do the same for their own lists.
          /// </summary>
          public bool IsIEDMappedToBooleanIEC61850Inputs(string remoteIEDName)
          {
              return IsIEDMappedToIEC61850Inputs(BooleanIEC61850Inputs, remoteIEDName);
          }

          public bool IsIEDMappedToAnalogFloatIEC61850Inputs(string remoteIEDName)
          {
              return IsIEDMappedToIEC61850Inputs(AnalogFloatIEC61850Inputs, remoteIEDName);
          }

          public bool IsIEDMappedToAnalogIntIEC61850Inputs(string remoteIEDName)
          {
              return IsIEDMappedToIEC61850Inputs(AnalogIntIEC61850Inputs, remoteIEDName);
          }

          public bool IsIEDMappedToSMVIEC61850Inputs(string remoteIEDName)
          {
              return IsIEDMappedToIEC61850Inputs(SMVIEC61850Inputs, remoteIEDName);
          }

          /// <summary>
          /// An input counts only when IsMapped is set and its MappedIED matches exactly. An input
          /// that still names the IED but is flagged unmapped does not count. A null list gives
          /// false.
          /// </summary>
          private bool IsIEDMappedToIEC61850Inputs(List<VI> inputs, string remoteIEDName)
          {
              if (inputs != null)
              {
                  foreach (VI input in inputs)
                  {
                      if (input.IsMapped && input.MappedIED == remoteIEDName)
                          return true;
                  }
              }
              return false;
          }

          public string IPAddress
          {
              get { return this.ipAddress; }
              set { this.ipAddress = value; }
          }

          public string SubnetMask
          {
              get { return this.subnetMask; }
              set { this.subnetMask = value; }
          }

          public string Gateway
          {
              get { return this.gateway; }
              set { this.gateway = value; }
          }

          /// <summary>
          /// MemberwiseClone copies name, desc and the network strings and leaves every list
          /// shared. Only BooleanIEC61850Inputs and LogicalDevices are then given new lists of
          /// cloned items. Edits on the clone to the other three input lists or to smvStream also
          /// show in the source.
          /// </summary>
          public object Clone()
          {
              AccessPoint cloneAP = (AccessPoint)this.MemberwiseClone();

              //Clone BooleanIEC61850Inputs
              List<VI> clonedBooleanInput = new List<VI>(); 
              foreach (VI vi in this.BooleanIEC61850Inputs)
              {
                  clonedBooleanInput.Add((VI)vi.Clone());
              }

              //Clone LogicalDevice
              List<LDevice> clonedLDeviceList = new List<LDevice>(); 
              foreach (LDevice lDevice in this.LogicalDevices)
              {
                  clonedLDeviceList.Add((LDevice)lDevice.Clone());
              }
              cloneAP.BooleanIEC61850Inputs = clonedBooleanInput;
              cloneAP.LogicalDevices = clonedLDeviceList;
              
              return cloneAP;

          }
    }
}
