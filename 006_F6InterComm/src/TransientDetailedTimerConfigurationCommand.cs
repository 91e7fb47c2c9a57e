/*
 * Packed 12-byte timer command: a four-byte name, a 16-bit sense contact at offset 4, the start
 * sample at 6 and the enable state at 10.
 */
using System;

namespace F6InterComm
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct TransientDetailedTimerConfigurationCommand
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] TimerName;
		[CLSCompliant(false)]
		public ushort TimerSenseContact;
		/// <summary>
		/// Pack = 1 leaves this 32-bit field at offset 6, which is not 4-byte aligned.
		/// </summary>
		[CLSCompliant(false)]
		public uint TimerStartSample;
		[CLSCompliant(false)]
		public ushort TimerEnableState;
	}
}
