/*
 * Packed 12-byte record holding a base and an alternate frequency, each an unsigned 32-bit value
 * that follows its own 16-bit value-type tag, at offsets 0, 2, 6 and 8.
 */
using System;

namespace F6InterComm
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct InputReportStateCommandFrequency
	{
		[CLSCompliant(false)]
		public ushort BaseFrequencyValueType;
		[CLSCompliant(false)]
		public uint BaseFrequency;
		[CLSCompliant(false)]
		public ushort AlternateFrequencyValueType;
		[CLSCompliant(false)]
		public uint AlternateFrequency;
	}
}
