/*
 * Describes one data set: a 256-char name, two ints, and a Leaves pointer passed only as an
 * address.
 */
using System;
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct XML_DATSET_Struct
    {


        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DataSetName;

        public int NoOfDv;

        public int DataSetIndex;

        public IntPtr Leaves;


    }
}
