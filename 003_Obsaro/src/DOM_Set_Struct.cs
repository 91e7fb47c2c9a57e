/*
 * Describes one domain for interop, 4-byte packed. It holds two 64-char names and three ints. Two
 * fields are managed arrays of RCBINFO_Struct, and the third collection is only a raw pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct DOM_Set_Struct
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string SrvrName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string domName;

        public int NoOfBRCBs;

        public int NoOfURCBs;

        public int NoOfGOCBs;

        public RCBINFO_Struct[] BRCBs;

        public RCBINFO_Struct[] URCBs;

        public IntPtr GOCBs;

    }
}
