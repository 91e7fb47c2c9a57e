/*
 * Packed 12-byte record carrying a four-byte source name, then unsigned 32-bit range and
 * resolution at offsets 4 and 8.
 */
using System;

namespace F6InterComm
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct TransientDetailedSourceConfigurationResponse
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] SourceName;
		[CLSCompliant(false)]
		public uint SourceRange;
		[CLSCompliant(false)]
		public uint SourceResolution;
	}
}
