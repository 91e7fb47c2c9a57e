using System;
using System.Net;

namespace F6InterComm
{
	/// <summary>
	/// Static auto cfg. class.  All functions are static.  class should never be instantiated.
	/// </summary>
	public class F6000AutoConfigure
	{
		/// <summary>
		/// Constructor.  Never call.
		/// </summary>
		private F6000AutoConfigure()
		{
			
        }
		/// <summary>
		/// Autos the configure instrument.
		/// </summary>
		/// <param name="oInstrument">The o instrument.</param>
		/// <param name="oTest">The o test.</param>
		/// <param name="bIsStateSimul">if set to <c>true</c> [b is state simul].</param>
		public static void AutoConfigureInstrument(FInstrument oInstrument, TestBase oTest, bool bIsStateSimul)
		{
			// Positions used for voltage and current sources in order of appearance; the source at
			// each step takes the next position from its list.
			int[] anVoltages = { 0, 1, 2,  8, 7, 6 };
			int[] anCurrents = { 3, 4, 5, 11, 10, 9, 8, 7, 6, 0, 1, 2 };

			FCommandExtendedBasicConfiguration oConfigCmd =
				new FCommandExtendedBasicConfiguration();
			// Parses the strings set on the instrument; an unparsable value throws before any
			// command is sent.
			oConfigCmd.SlaveIP = IPAddress.Parse(oInstrument.SlaveIP);
			oConfigCmd.SlaveSubnetMask = IPAddress.Parse(oInstrument.SlaveMask);

			// initialize the names (blanks)
			oConfigCmd.SetSourceName( 0x00, "");
			oConfigCmd.SetSourceName( 0x01, "");
			oConfigCmd.SetSourceName( 0x02, "");
			oConfigCmd.SetSourceName( 0x03, "");
			oConfigCmd.SetSourceName( 0x04, "");
			oConfigCmd.SetSourceName( 0x05, "");
			oConfigCmd.SetSourceName( 0x06, "");
			oConfigCmd.SetSourceName( 0x07, "");
			oConfigCmd.SetSourceName( 0x08, "");
			oConfigCmd.SetSourceName( 0x09, "");
			oConfigCmd.SetSourceName( 0x0A, "");
			oConfigCmd.SetSourceName( 0x0B, "");

			int ixVoltage = 0;
			int ixCurrent = 0;

			foreach (Source oSource in oTest.Sources)
			{
				if (oSource.IsVoltageSource)
					oConfigCmd.SetSourceName(anVoltages[ixVoltage++], oSource.ChannelID);
				else if (oSource.IsCurrentSource)
					oConfigCmd.SetSourceName(anCurrents[ixCurrent++], oSource.ChannelID);
			}

			oConfigCmd.Execute(oInstrument.Channel);
		}

        /// <summary>
        /// Configures the instrument.
        /// </summary>
        /// <param name="oInstrument">The o instrument.</param>
        /// <param name="oTest">The o test.</param>
        /// <param name="bIsStateSimul">if set to <c>true</c> [b is state simul].</param>
        public static void ConfigureInstrument(FInstrument oInstrument, TestBase oTest, bool bIsStateSimul)
        {
            FCommandExtendedBasicConfiguration oConfigCmd =
                new FCommandExtendedBasicConfiguration();
            oConfigCmd.SlaveIP = IPAddress.Parse(oInstrument.SlaveIP);
            oConfigCmd.SlaveSubnetMask = IPAddress.Parse(oInstrument.SlaveMask);

            // initialize the names (blanks)
            for (int i = 0; i < ObsaroColF6000Constants.F6xMaximumSources; i++)
            {
                oConfigCmd.SetSourceName(i, "");
            }

            foreach (Source oSource in oTest.Sources)
            {
                SourceConfig oConfig = oSource.Config;

                string sSource = oTest.GetChannelID(oSource.Index);
                // A source covering several terminals writes its name into each one, from
                // TerminalPosition to TerminalPosition+TerminalSpan-1; the end must stay below 12.
                for (int i = 0; i < oConfig.TerminalSpan; i++)
                {
                    oConfigCmd.SetSourceName(oConfig.TerminalPosition + i, sSource);
                }
            }

            oConfigCmd.Execute(oInstrument.Channel);
        }
	}
}
