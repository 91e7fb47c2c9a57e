/*
 * Packed six-byte record made of a four-byte label array followed by a 16-bit setting word.
 */
using System;

namespace F6InterComm
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct InputReportStateCommandOutputSetting
	{
		/// <summary>
		/// The array is marshaled inline as four bytes, not as a pointer.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] FrontPanelLabel;
		[CLSCompliant(false)]
		public ushort OutputSetting;
	}
}
