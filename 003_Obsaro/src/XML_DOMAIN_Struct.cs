/*
 * Marshals a domain summary, 4-byte packed with ANSI strings. It holds names and indices, then six
 * counts, then six raw pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace Obsaro
{
    [Serializable]
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct XML_DOMAIN_Struct
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string SrvrName;

        public int ServerIndex;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string domName;

        public int DomainIndex;

        public int NoOfVars;

        public int NoOfBRCBs;

        public int NoOfURCBs;

        public int NoOfGOCBs;

        public int NoOfSVCBs;


        public int NoOfDataSets;

        /// <summary>
        /// Both marshaling and [Serializable] copy these pointers only as address values, not the
        /// memory behind them.
        /// </summary>
        public IntPtr DatSets;

        public IntPtr Leaves;

        public IntPtr BRCBs;

        public IntPtr URCBs;

        public IntPtr GOCBs;

        public IntPtr SVCBs;
    }
}
