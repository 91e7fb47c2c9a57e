/*
 * Marshals one leaf node, 4-byte packed with ANSI strings. It holds four inline name and type
 * buffers, an encoded-data length and pointer, an int, and a trailing 256-char LDName.
 */
using System;
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct LEAFNOD_Struct
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string IEC61850type;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string SCADAtype;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DrvrName;

        public int ASN1len;

        /// <summary>
        /// ASN1Data crosses as a bare address, so the memory it points to is not copied by the
        /// marshaler.
        /// </summary>
        public IntPtr ASN1Data;

        public int Insert;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string LDName;
    }
}
