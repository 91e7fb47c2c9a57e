/*
 * Marshals one RCB description, 4-byte packed with ANSI strings. Each inline buffer, from 256 down
 * to 8 chars, keeps one character fewer than its size.
 */
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct RCBINFO_Struct
    {
        /// <summary>
        /// ReportEnabled and Buffered are ints rather than bool, so each crosses as a plain 4-byte
        /// value.
        /// </summary>
        public int ReportEnabled;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RCBRef;

        public int Buffered;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
        public string RptID;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
        public string DataSet;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string OptFlds;

        /// <summary>
        /// TrigOpts and Enable use 8-char buffers, so each keeps at most 7 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string TrigOpts;

        public int BuffTm;

        public int IngPd;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string Enable;
    }
}
