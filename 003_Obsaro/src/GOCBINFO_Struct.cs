/*
 * Marshals one control-block description as 4-byte packed ANSI data: a 256-char reference, two
 * 130-char strings and integer fields.
 */
using System.Runtime.InteropServices;

namespace Obsaro
{
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
	public struct GOCBINFO_Struct
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string GOCBRef;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
		public string GOID;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
		public string DataSet;

		public int Config_Rev;

		public int Ndscom;

		/// <summary>
		/// mac_id is carried as text in a 32-char buffer, while the app and VLAN fields are plain
		/// ints.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string mac_id;

		public int app_id;

		public int vlan_id;

		public int vlan_prior;
	}
}
