/*
 * Packed 14-byte command for one source: a four-byte name at offset 0, range at 4, the 16-bit
 * AcOrDc word at 8 and the amplitude at 10.
 */
using System;

namespace F6InterComm
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct TransientDetailedSourceConfigurationCommand
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] SourceName;
		[CLSCompliant(false)]
		public uint SourceRange;
		[CLSCompliant(false)]
		public ushort AcOrDc;
		[CLSCompliant(false)]
		public uint SourceAmplitude;
	}
}
