/*
 * Pairs an unsigned count with a raw pointer, which the marshaler copies only as an address.
 */
using System;
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct DOMAIN_NAME_Struct
    {
        public uint iNoOfDoms;
        public IntPtr Domains;
    }
}
