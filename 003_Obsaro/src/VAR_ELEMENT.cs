/*
 * Internal interop record for one variable, 4-byte packed with ANSI strings. It combines fixed
 * name buffers, several raw pointers, and inline PROC_LEAF and VALUE structs, so its size depends
 * on theirs.
 */
using System;
using System.Runtime.InteropServices;

namespace Obsaro
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    internal struct VAR_ELEMENT
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string drvrName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string IEC61850type;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string SCADAtype;

        public System.IntPtr data;

        /// <summary>
        /// The tag, value and preValue fields are embedded by value, so their full layouts are part
        /// of this struct.
        /// </summary>
        public PROC_LEAF tag;

        public VALUE value;

        public System.IntPtr usrPtr;

        public System.IntPtr quality;

        public System.IntPtr timeStamp;

        public VALUE preValue;

        public int type_id;

        public IntPtr runtype;

        public int asn1len;

        public IntPtr asn1data;

        public int mapDone;

        public int rt_out;

        public int valueChange;

        /// <summary>
        /// The two doubles here align on 4-byte rather than 8-byte boundaries because of Pack = 4.
        /// </summary>
        public double lastUpdateTime;

        public double lastBufferUpdTime;

        public int bufferCounter;
    }
}
