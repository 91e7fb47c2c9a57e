// LEAF: one IEC 61850 data-attribute leaf of a logical device, as the IED tree files and the
// native client describe it; written from its callers (IEDCapabilityHelper, GlobalVariables,
// runtimeconfighelper, PopulateLeaves, the SCL generator and the live-data forms).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Obsaro
{
    [Serializable]
    public class LEAF : ICloneable
    {
        #region Identity
        public string LeafName { get; set; }
        public string IEC61850_Type { get; set; }
        public string SCADA_Type { get; set; }
        public string IEDName { get; set; }
        public string LDName { get; set; }
        public string Label { get; set; }
        public string SCLDetails { get; set; }
        public string DefaultValue { get; set; }
        public string Tag { get; set; }
        public string Length { get; set; }
        public int ServerIndex { get; set; }
        public string SrcIP { get; set; }
        #endregion

        #region Path
        public string _leafNameWithOutFc = "";
        public string _fullLeafPath = "";
        public string _fcVal = "";
        public string _lnClass = "";
        public string _lnInst = "";
        public string _lnPrifix = "";
        public string _ldInst = "";
        public string _AcInst = "";
        public string _itemName = "";
        /// <summary>
        /// The DAs made from this leaf; report values that arrive for it are copied to each.
        /// </summary>
        public List<DA> _parentDAForRptItem = new List<DA>();
        #endregion

        #region Live data
        public DateTime _TimeStamp;
        public DateTime _ArrivalTime;
        public DateTime _BufferTime;
        public bool _integrityData;
        public bool _datachangeCheck;
        public bool _readyToPlot;
        /// <summary>
        /// Handle of this leaf in the native client.
        /// </summary>
        public IntPtr _DllPntr = IntPtr.Zero;
        public int _iOperationMode;
        #endregion

        #region Display and configuration
        public int _IEDDetailsWindDispIndex = -1;
        public int _IEDDetailsWindWatchDispIndex = -1;
        public int _RuntimeLiveDataDispIndex = -1;
        public int _RuntimeLiveDataWatchDispIndex = -1;
        public bool _ShowLiveData;
        public bool _IsAddToWatch;
        public bool _bConfiguredTrend;
        public bool _bConfiguredWidget;
        public bool _bConfiguredUML;
        public bool _bConfigureComtrade;
        public bool _EnableComTradeLog;
        public bool _isUserDefined;
        #endregion

        public LEAF()
        {
        }

        /// <summary>
        /// Sets the leaf as the IED tree file or the native client names it.
        /// </summary>
        public void AddLEAFValues(string Name, string IEC61850type, string SCADAtype, string DrvrName, string srcIP)
        {
            LeafName = Name;
            IEC61850_Type = IEC61850type;
            SCADA_Type = SCADAtype;
            Label = DrvrName;
            SrcIP = srcIP;
        }

        /// <summary>
        /// Sets a dataset leaf: FullPath is the dotted path ("LD0.XCBR1.ST.Pos"), SclDetails the
        /// SCL description and LDName the logical device.
        /// </summary>
        public void AddLEAFValues(string Name, string IEC61850type, string SCADAtype, string DrvrName, string FullPath, string SclDetails, string LDName)
        {
            AddLEAFValues(Name, IEC61850type, SCADAtype, DrvrName, FullPath, SclDetails, LDName, "");
        }

        public void AddLEAFValues(string Name, string IEC61850type, string SCADAtype, string DrvrName, string FullPath, string SclDetails, string LDName, string srcIP)
        {
            AddLEAFValues(Name, IEC61850type, SCADAtype, DrvrName, srcIP);
            Tag = FullPath;
            SCLDetails = SclDetails;
            this.LDName = LDName;
        }

        /// <summary>
        /// Sets a leaf of the logical device LD, taking its IED, LD name and server index.
        /// </summary>
        public void AddLEAFValues(LogicalDevice LD, string Name, string IEC61850type, string SCADAtype, string DrvrName)
        {
            AddLEAFValues(LD, Name, IEC61850type, SCADAtype, DrvrName, "");
        }

        public void AddLEAFValues(LogicalDevice LD, string Name, string IEC61850type, string SCADAtype, string DrvrName, string srcIP)
        {
            AddLEAFValues(Name, IEC61850type, SCADAtype, DrvrName, srcIP);
            IEDName = LD.IEDName;
            LDName = LD.LDName;
            ServerIndex = LD.ServerIndex;
        }

        /// <summary>
        /// A copy of the leaf. The DAs in _parentDAForRptItem are shared, not copied.
        /// </summary>
        public object Clone()
        {
            LEAF leaf = (LEAF)MemberwiseClone();
            leaf._parentDAForRptItem = new List<DA>(_parentDAForRptItem);
            return leaf;
        }
    }

    /// <summary>
    /// Turns the GCHandle that was handed to the native client as an object address back into the
    /// object.
    /// </summary>
    public class Converter<T> where T : class
    {
        public T ConvertFromIntPtr(IntPtr ObjAddress)
        {
            return GCHandle.FromIntPtr(ObjAddress).Target as T;
        }
    }
}
