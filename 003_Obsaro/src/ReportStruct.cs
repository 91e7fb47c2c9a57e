/*
 * Carries one report from the native client library: the device index plus report, dataset,
 * sequence, entry and reason fields, all but the index held as strings.
 */
using System;

namespace Obsaro
{
    [Serializable]
    public class ReportStruct
    {
        public int iedIndx {get;set;}

        public string domName {get;set;}

        public string rptName {get;set;}

        public string RptID {get;set;}

        public string gReportStringDataBuff {get;set;}

        public string SqNum {get;set;}

        public string TimeOfEntry {get;set;}

        public string BufOvfl {get;set;}

        public string ConfRev {get;set;}

        public string DatSetName {get;set;}

        public string EntryID {get;set;}

        public string reason { get; set; }

    }
}
