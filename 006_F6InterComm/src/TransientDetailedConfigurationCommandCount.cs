/*
 * Packed two-byte record that holds one unsigned 16-bit count and nothing else.
 */
using System;

namespace F6InterComm
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct TransientDetailedConfigurationCommandCount
	{
		[CLSCompliant(false)]
		public ushort Count;
	}
}
