/*
 * Holds one GOOSE trigger condition as a serializable record; the constructor copies each of its
 * eight arguments into the matching property, and every property stays settable afterwards.
 */
using System;

namespace Obsaro
{
    [Serializable]
    public class GOOSETriggerItem
    {
        /// <summary>
        /// Arguments are stored as given, without checks, so null strings and any integer values
        /// pass through unchanged.
        /// </summary>
        public GOOSETriggerItem(string srcMAC, string gooseRef, string dSetRef, int Pos1
            , int Pos2, int tgrCndtn, int dataType, string dataVal)
        {
            trgrSrcMAC = srcMAC;
            trgrGOOSERef = gooseRef;
            trgrDSetRef = dSetRef;
            trgrPos1 = Pos1;
            trgrPos2 = Pos2;
            trgrCndtn = tgrCndtn;
            trgrDataType = dataType;
            trgrDataVal = dataVal;
        }

        public string trgrSrcMAC { get; set; }
        public string trgrGOOSERef { get; set; }
        public string trgrDSetRef { get; set; }
        public int trgrPos1 { get; set; }
        public int trgrPos2 { get; set; }
        public int trgrCndtn { get; set; }
        public int trgrDataType { get; set; }
        public string trgrDataVal { get; set; }
    }
}
