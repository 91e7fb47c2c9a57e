/*
 * Marshals one SVCB description, 4-byte packed with ANSI strings: a 256-char reference and two
 * 130-char strings.
 */
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct SVCBINFO_Struct
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string SVCBRef;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
        public string SVID;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
        public string DataSet;

        /// <summary>
        /// From smpMod on, every field is a plain int except the 32-char mac_id text.
        /// </summary>
        public int smpMod;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mac_id;

        public int app_id;

        public int vlan_id;

        public int vlan_prior;

        public int noASDU;

        public int smpRate;

        public int confRev;
    }
}
