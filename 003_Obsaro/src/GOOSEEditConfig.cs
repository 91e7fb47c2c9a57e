/*
 * A plain managed struct with no layout attributes. Every setting, including AppID, VLAN values
 * and timings, is held as a string.
 */
using System;

namespace Obsaro
{
    public struct GOOSEEditConfig
    {
        public Boolean isGOOSE;
        public String IEDName;
        public String LDName;
        public String GCRef;
        public String GSEID;
        public String DSRef;
        public String SourceIP;
        public String DestIP;
        public String AppID;
        public String VLANID;
        public String VLANPriority;
        public String MinTime;
        public String MaxTime;
    }
}
