/*
 * Byte-packed pieces of the detailed configuration messages, marshalled field by field with no
 * padding. Names and labels are fixed 4-byte arrays, and counts and flags are 16-bit values.
 */
using System;
using System.Runtime.InteropServices;

namespace F6InterComm
{
    /// <summary>
    /// Two bytes; FCommandInputReportState writes it for both of its counts.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct DetailedConfigurationCommandCount
    {
        [CLSCompliant(false)]
        public ushort Count;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct DetailedConfigurationTrailerCommand
    {
        [CLSCompliant(false)]
        public ushort IsTimerMacro;
        [CLSCompliant(false)]
        public ushort DummyData;
    }

    /// <summary>
    /// Packed to 14 bytes: a 4-byte name, a 4-byte range and three 2-byte flags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct DetailedSourceConfigurationCommand
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public byte[] SourceName;
        [CLSCompliant(false)]
        public uint SourceRange;
        [CLSCompliant(false)]
        public ushort AcOrDc;
        [CLSCompliant(false)]
        public ushort UseBaseFrequency;
        [CLSCompliant(false)]
        public ushort IsPreset;
    }

    /// <summary>
    /// Packed to 12 bytes: a 4-byte name followed by two 32-bit values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct DetailedSourceConfigurationResponse
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public byte[] SourceName;
        [CLSCompliant(false)]
        public uint SourceRange;
        [CLSCompliant(false)]
        public uint SourceResolution;
    }

    /// <summary>
    /// Packed to 8 bytes: a 4-byte timer name followed by two 16-bit fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct DetailedTimerConfigurationCommand
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public byte[] TimerName;
        [CLSCompliant(false)]
        public ushort TimerEnableAtStateNumber;
        [CLSCompliant(false)]
        public ushort TimerSenseContact;
    }
}
