/*
 * Byte-packed layouts for the AIM recording commands and their replies, used to marshal data to
 * and from the instrument with no padding between fields. Each command consists of a single
 * command byte. Each reply begins with an error byte followed by the command byte.
 */
using System;
using System.Runtime.InteropServices;

namespace F6InterComm
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct F6xAimAbortRecordingCommand
    {
        public byte Command;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct F6xAimAbortRecordingResponse
    {
        public byte Error;
        public byte Command;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct F6xAimGetResultsCommand
    {
        public byte Command;
    }

    /// <summary>
    /// One sample frame: a 16-bit word of logic input bits followed by 20 16-bit analog values, 42
    /// bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct F6xAimGetResultsFrame
    {
        [CLSCompliant(false)]
        public ushort LogicInputBits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
        public ushort[] AnalogValues;
    }

    /// <summary>
    /// Packed to 18 bytes, with the 32-bit sample number starting at byte 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct F6xAimGetResultsResponse
    {
        public byte Error;					// GetResults
        public byte Command;				// GetResults
        [CLSCompliant(false)]
        public ushort Hour;					// GetResults
        [CLSCompliant(false)]
        public ushort MinutesAndSeconds;	// GetResults
        [CLSCompliant(false)]
        public uint SampleNumber;			// GetResults
        [CLSCompliant(false)]
        public ushort ResponseError;		// GetResults
        [CLSCompliant(false)]
        public ushort MoreDataPending;		// GetResults
        [CLSCompliant(false)]
        public ushort NumberOfFrames;
        [CLSCompliant(false)]
        public ushort FrameSize;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct F6xAimGetSourceInfoCommand
    {
        public byte Command;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct F6xAimGetSourceInfoResponse
    {
        public byte Error;
        public byte Command;
    }
}
