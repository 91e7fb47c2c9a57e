/*
 * Fields sit side by side rather than overlapping, and bool dig marshals by default as a 4-byte
 * Win32 BOOL.
 */
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct VAL
    {
        public bool dig;

        public short ana;

        public float flt;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
        public string str;

        public int longana;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string longanaVal;
    }
}
