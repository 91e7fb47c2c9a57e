/*
 * Packed 24-byte record describing one source: a four-byte name at offset 0 and an on word at 4,
 * then amplitude, phase and harmonic as signed 32-bit values at 8, 14 and 20, each after its own
 * 16-bit value-type tag.
 */
using System;

namespace F6InterComm
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct InputReportStateCommandSourceState
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] SourceName;
		[CLSCompliant(false)]
		public ushort SourceOn;
		[CLSCompliant(false)]
		public ushort AmplitudeValueType;
		[CLSCompliant(false)]
		public int Amplitude;
		[CLSCompliant(false)]
		public ushort PhaseValueType;
		[CLSCompliant(false)]
		public int Phase;
		[CLSCompliant(false)]
		public ushort HarmonicValueType;
		[CLSCompliant(false)]
		public int Harmonic;
	}
}
