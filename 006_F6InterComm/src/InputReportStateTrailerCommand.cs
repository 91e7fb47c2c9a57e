/*
 * Packed 14-byte record with two signed 32-bit factor and scale fields, a four-byte sense-source
 * name and a 16-bit contact word.
 */
using System;

namespace F6InterComm
{
	/// <summary>
	/// Pack = 1 places the fields at offsets 0, 4, 8 and 12 with no padding.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct InputReportStateTrailerCommand
	{
		[CLSCompliant(false)]
		public int LRExponentialFactor;
		[CLSCompliant(false)]
		public int LRExponentialScale;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] SenseSourceName;
		[CLSCompliant(false)]
		public ushort SenseContact;
	}
}
