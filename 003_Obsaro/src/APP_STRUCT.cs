/*
 * Marshals to unmanaged code sequentially, 4-byte packed, with ANSI strings; field order and the
 * two 130-char inline buffers fix the byte layout, so reordering changes it.
 */
using System;
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct APP_STRUCT
    {
        public int cmd;

        public int srvrInd;

        public int domInd;

        public IntPtr appPtr;

        public IntPtr dllPtr;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
        public string domName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
        public string varName;

        public int varInd;
    }
}
