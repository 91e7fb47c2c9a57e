using System;
using System.Globalization;

namespace F6InterComm
{
	/// <summary>
	/// Number parsing for values read from files; a null, badly formatted or out of range string
	/// throws ArgumentNullException, FormatException or OverflowException.
	/// </summary>
	public sealed class FileHelper
	{
		private FileHelper()
		{
		}

		public static int StringToInt(string sValue)
		{
			return int.Parse(sValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		public static double StringToDouble(string sValue)
		{
			return double.Parse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
