/*
 * Marshals a single name into an inline 64-char ANSI buffer, so at most 63 characters survive.
 */
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct DOMAIN_INFO_Struct
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sName;
    }
}
