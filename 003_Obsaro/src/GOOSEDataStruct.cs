/*
 * Carries the fields of one GOOSE message as independent get/set properties; nothing here checks,
 * converts or links any value, so callers fill and read each field themselves.
 */
using System;

namespace Obsaro
{
    public class GOOSEDataStruct
    {
        

        public string GOID { get; set; }
        /// <summary>
        /// Set apart from GOID; no code here keeps this flag in step with whether GOID holds a
        /// value.
        /// </summary>
        public bool GOID_pres { get; set; }
        public uint confRev { get; set; }
        public string dataSetRef { get; set; }
        public string gcRef { get; set; }
        public bool needsCommissioning { get; set; }
        public int numDataEntries { get; set; }
        public uint stNum { get; set; }
        public uint sqNum { get; set; }
        public bool test { get; set; }
        public uint timeToLive { get; set; }
        public int vlan { get; set; }
        public int priority { get; set; }
        public string rem_mac { get; set; }        
        public string loc_mac { get; set; }
        public string msgTimeStamp { get; set; }
        public String data_in_string { get; set; }

        public string AppID { get; set; }
        
        public int goose_type { get; set; }
        public string srcIP { get; set; }

        public string multiCastAddress { get; set; }
    }
}
