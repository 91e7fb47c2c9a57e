/*
 * Marshals a report header, 4-byte packed, mixing fixed ANSI buffers with ints. A time value is
 * embedded inline among them.
 */
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct REPORT_HEADER
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
        public string RptID;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string OptFlds;

        public int SqNum;

        /// <summary>
        /// TimeOfEntry is copied inline as two ints, adding 8 bytes here rather than a pointer.
        /// </summary>
        public MMS_BTIME6 TimeOfEntry;

        /// <summary>
        /// This buffer is 129 chars where RptID's is 130, so DatSetNa keeps at most 128 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string DatSetNa;

        public int BufOvfl;

        public int SubSeqNum;

        public int MoreSegmentsFollow;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EntryID;

        public int ConfRev;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Reason;
    }
}
