/*
 * Two 4-byte ints, ms then day, making an 8-byte marshaled value.
 */
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct MMS_BTIME6
    {
        public int ms;

        public int day;
    }
}
