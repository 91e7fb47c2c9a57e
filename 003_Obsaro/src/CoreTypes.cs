// Small data classes of the core that the code uses and no file declares, written from their
// callers: access points, destination MACs, report values for the runtime queue, the enum
// table read from MapFile.xml, and the main window's tab and write-mode numbers.
using System;
using System.Collections.Generic;

namespace Obsaro
{
    /// <summary>
    /// An access point of an IED and its IP address (GlobalVariables.accessPointLst).
    /// </summary>
    [Serializable]
    public class accessPointStrct
    {
        public string iedName;
        public string accessPoint;
        public string ipAddress;
    }

    /// <summary>
    /// The destination MAC address set for a GOOSE control block (GlobalVariables.destMACStructLst).
    /// </summary>
    [Serializable]
    public class destMACStruct
    {
        public string gocbRef;
        public string destMAC;
    }

    /// <summary>
    /// The value, quality and time leaves of one report entry, queued by RuntimeConfigHelper.
    /// </summary>
    public class RunTimeReportData
    {
        public LEAF objValueLeaf;
        public LEAF objQualityLeaf;
        public LEAF objTimeLeaf;
        public int objReportIdentifier;

        public RunTimeReportData(LEAF ValueLeaf, LEAF QualityLeaf, LEAF TimeLeaf, int ReportIdentifier)
        {
            objValueLeaf = ValueLeaf;
            objQualityLeaf = QualityLeaf;
            objTimeLeaf = TimeLeaf;
            objReportIdentifier = ReportIdentifier;
        }
    }

    /// <summary>
    /// One enum type of MapFile.xml: its id, sub id, description and its values keyed by ord.
    /// </summary>
    [Serializable]
    public class EnumHandler : ICloneable
    {
        public string enumID;
        public string enumSubID;
        public Dictionary<string, string> enumValue;
        public string desc;

        public EnumHandler(string enumID, string enumSubID, Dictionary<string, string> enumValue, string desc)
        {
            this.enumID = enumID;
            this.enumSubID = enumSubID;
            this.enumValue = enumValue;
            this.desc = desc;
        }

        public object Clone()
        {
            return new EnumHandler(enumID, enumSubID, new Dictionary<string, string>(enumValue), desc);
        }
    }

    /// <summary>
    /// The tabs of the main window's tab control, in their order.
    /// </summary>
    public enum MDITabs
    {
        FileMngr = 0,
        GOOSEMsg = 1,
        _61850Client = 2,
        LiveData = 3,
        Logs = 4,
        Comtrade = 5,
        Preference = 6,
        F6Inst = 7,
        Help = 8,
        Scan = 9
    }

    /// <summary>
    /// How a value is written to an IED (LEAF._iOperationMode).
    /// </summary>
    public enum DataOperationMode
    {
        Setting = 1,
        Operate = 2
    }
}
