using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;

namespace F6InterComm
{
	/// <summary>
	/// Panel control for showing instrument information and selecting instrument.
	/// </summary>
	public class F6InstrumentPanel : ILocalizedStringProvider
	{
		/// <summary>
		/// Grid rows
		/// </summary>
		private const int ROW_NUMBER = 1;
		private const int CONNECTION = 2;
		private const int SLAVE = 3;
		private const int STATUS = 5;
		private const int OPTIONS = 7;

		private const int FROZEN_ROWS = 5;

		private const int ACTIVE_ROW = FROZEN_ROWS - 1;
		private const int MAX_VISIBLE_ROWS = FROZEN_ROWS - 1;

		/// <summary>
		/// Maximum size of MRU list.
		/// </summary>
		private const int MAX_MRU = 10;

		private MRUList m_oMRUList;
		private bool	m_bIsVerified;

        private Label lblUser2;
        private Label label1;
        private Button btnVerify;
        private RadioButton rbSerial;
        private RadioButton rbLan;
        private GroupBox grpInstrumentDetails;
        private Label label2;
        private Label label3;
        private Label lblDot3;
        private Label lblDot2;
        private Label lblDot1;
        private GroupBox grpSlave;
        private Label lblsMskDot3;
        private Label lblsMskDot2;
        private Label lblsMskDot1;
        private Label lblSlave;
        private Label lblSIPDot3;
        private Label lblSIPDot2;
        private Label lblSIPDot1;
        private System.ComponentModel.IContainer components;

		public bool IsSerialConnected
		{
            get { return this.rbSerial.Checked; }
		}

		/// <summary>
		/// Delegate for SelctedInstrumentChanged event.
		/// </summary>
		/// <see cref="SelectedInstrumentChanged"/>
		public delegate void SelectedInstrumentChangedEventHandler(bool bVerified, EF6xHardwareOptions eOptions);

		/// <summary>
		/// Handle this event to know when the selected instrument has changed.
		/// </summary>
		public event SelectedInstrumentChangedEventHandler SelectedInstrumentChanged;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public F6InstrumentPanel() : this(false)
		{
		}

		/// <summary>
		/// Stores the options of all instrument.
		/// </summary>
		public string[,] instru;
		/// <summary>
		/// Constructor that specifies whether to include instruments 
		/// that only support F6300 commands.
		/// </summary>
		/// <param name="bIncludeF6300"></param>
		public F6InstrumentPanel(bool bIncludeF6300)
		{
			// The MRU list is keyed by "COMM_MRU", keeps at most MAX_MRU (10) entries and uses '|'
			// as its separator.
			m_oMRUList = new MRUList("COMM_MRU", MAX_MRU, '|');

			//Instantiate the instrument options

			instru = new string[23,2];
			// Table of option code (column 0) and its display text (column 1); GetStringVals
			// matches installed option names against column 0 after trimming both sides.
			instru[0,0] = "F6810";
			instru[0,1] = "High-power convertible voltage/ current sources";
			instru[1,0] = "F6885";
			instru[1,1] = "GPS receiver interface";
			instru[2,0] = "F6895";
			instru[2,1] = "GPS receiver and antenna";
			instru[3,0] = "F6909";
			instru[3,1] = "Control panel interface";
			instru[4,0] = "F6910";
			instru[4,1] = "Simulator control and automation interface";
			instru[5,0] = "F6865";
			instru[5,1] = "20 kHz transient sampling rate";
			instru[6,0] = "F6920";
			instru[6,1] = "Auto synchronizer";
			instru[7,0] = "F6800";
			instru[7,1] = "Metering and transducer interface";
			instru[8,0] = "F6812";
			instru[8,1] = "12 analog sources";
			instru[9,0] = "F6816";
			instru[9,1] = "Auxiliary logic I/O support";
			instru[10,0] = "F6020";
			instru[10,1] = "F6150A with 2 current amplifiers boards";
			instru[11,0] = "F6010";
			instru[11,1] = "Future 1 V amplifer";
			instru[12,0] = "F6002";
			instru[12,1] = "F6150A with 2 current amplifiers, 2 voltage amplifier boards";
			instru[13,0] = "F6001";
			instru[13,1] = "Future 1 V amplifer";
			instru[14,0] = "F6820";
			instru[14,1] = "Analog input measurement module";
			instru[15,0] = "F6825";
			instru[15,1] = "High-speed CPU2";
			instru[16,0] = "F6875";
			instru[16,1] = "Variable-output battery simulator";
			instru[17,0] = "F6842";
			instru[17,1] = "Relay/ FET logic output, paired logic input (04S-0742 board)";
			instru[18,0] = "F6860";
			instru[18,1] = "IEC 61850 GOOSE protocol support";
			instru[19,0] = "F6841";
			instru[19,1] = "FET logic output, Isolated logic input (04S-0672 board)";
			instru[20,0] = "F6843";
			instru[20,1] = "FET/ Relay logic out (04S-0813 board)";
			instru[21,0] = "F6845";
			instru[21,1] = "FET logic output, Isolated logic input, First strike (04S-0837 board)";
			instru[22,0] = "F6844";
			instru[22,1] = "Relay/ FET logic output, Paired logic input, First strike (04S-0820 board)";

		}

				
	
		void InitializeComponent()
		{
		}

		/// <summary>
		/// Called when a radio button is clicked or changed.
		/// </summary>
		/// <param name="oSender">Control sending the event.</param>
		/// <param name="e">Info about the event.</param>
		private void radio_CheckedChanged(object oSender, EventArgs e)
		{
			RadioButton oRadio = (RadioButton)oSender;
			bool bOn = oRadio.Checked;
		}

		/// <summary>
		/// Returns instrument object to be used for communications.
        /// You must call Close() and Dispose() after using it.
		/// </summary>
		/// <returns>An instrument object.</returns>
		public FInstrument GetInstrument(bool IsSerialConnected, string sComOrIP)
		{
			FChannel oChannel;
            if (IsSerialConnected)
            {
                // A serial link is opened at 57600 baud, and sComOrIP must be a port name here
                // rather than an address.
                oChannel = new FChannelSerial6000(
                        sComOrIP,
                        57600,
                        ObsaroColF6000Constants.F6xMaximumMessageSize);
			}
			else
			{
                // IPAddress.Parse throws FormatException if sComOrIP is not a valid address, so a
                // port name must never reach this branch.
                oChannel = new FChannelNetwork(
                   IPAddress.Parse(sComOrIP),
                   ObsaroColF6000Constants.F6xMaximumMessageSize);
            }

			FInstrument oInstrument = new FInstrument6000(oChannel);
            // Every instrument gets the same fixed slave address and mask; the auto-configure code
            // later parses these two strings back into IPAddress values.
            oInstrument.SlaveIP = "10.1.3.1";
            oInstrument.SlaveMask = "255.0.0.0";

            return oInstrument;
		}

        /// <summary>
        /// Returns six strings: [0] connect result, [1] status, [2] option flags, [3] option
        /// descriptions, [4] model, [5] firmware line.
        /// </summary>
        public String[] VerifyInstrumentLan(String ConnIp) 
        {
            String[] ConVals;

            byte[] addrBuf = IPAddress.Parse(ConnIp).GetAddressBytes();
            uint remoteAddr = 0;
            remoteAddr += (uint)addrBuf[0] << 24;
            remoteAddr += (uint)addrBuf[1] << 16;
            remoteAddr += (uint)addrBuf[2] << 8;
            remoteAddr += addrBuf[3];
            ConVals = new String[6];
            InstrumentHelper instHelper = new InstrumentHelper();
            // Connects on port 3339; the result is stored as text and does not stop the checks
            // that follow.
            ConVals[0] = instHelper.ConnectInstrument(remoteAddr, 3339).ToString();

            // The connection stays open: the caller downloads over it and closes it.
            GetStringVals(instHelper, ConVals, ConnIp , false);
            return ConVals;
        }

        public String[] VerifyInstrumentSerail(String ComPort, String ComName)
        {
            String[] ConVals;

            ConVals = new String[6];
            InstrumentHelper instHelper = new InstrumentHelper();
            // The port text is one-based and the helper takes a zero-based index, so "3" becomes
            // 2; non-numeric text throws FormatException.
            ConVals[0] = instHelper.ConnectInstrumentSerial(int.Parse(ComPort) - 1).ToString();

            //Error Handling for Serial Device port is already in use
            if (ConVals[0].ToLower() == "false") {
                ConVals[1] = "Not Connected";
                return ConVals;
            }
            // The helper connection is closed before GetStringVals, which opens its own instrument
            // on ComName.
            instHelper.CloseInstrument();

            GetStringVals(instHelper, ConVals, ComName, true);
            return ConVals;
        }

        /// <summary>
        /// Unlike the verify call, this leaves the caller's helper open, and the caller owns
        /// closing it.
        /// </summary>
        public String[] ConnectInstrumentSerail(InstrumentHelper instHelper, String ComPort, String ComName)
        {
            String[] ConVals;
            ConVals = new String[6];
            ConVals[0] = instHelper.ConnectInstrumentSerial(int.Parse(ComPort) - 1).ToString();
            
            //Error Handling for Serial Device port is already in use
            if (ConVals[0].ToLower() == "false")
            {
                ConVals[1] = "Not Connected";
                return ConVals;
            }

            GetStringVals(instHelper, ConVals, ComName, true);
            return ConVals;
        }

        /// <summary>
        /// Fills ConVals[1..5] in place and raises SelectedInstrumentChanged twice: first
        /// unverified, then verified with the options once the hardware has been read.
        /// </summary>
        private void GetStringVals(InstrumentHelper instHelper, String[] ConVals, String ConnIpOrPort, bool IsSreialConnected)
        {
            // When SetMode fails the detail slots are blanked, yet the hardware query below still
            // runs and can overwrite them.
            if (instHelper.SetMode(2, 30))
            {
                ConVals[1] = "OK";
            }
            else
            {
                ConVals[1] = "Not Connected";
                ConVals[2] = ""; //Hardware Option
                ConVals[3] = ""; //Option Desc
                ConVals[4] = ""; //Voltage Relay
                ConVals[5] = ""; //Firmware
            }
            if (SelectedInstrumentChanged != null)
            {
                SelectedInstrumentChanged(false, EF6xHardwareOptions.Unknown);
            }

            // The address or port is recorded in the MRU list and marked verified before the
            // hardware answers, even if the query later fails.
            m_oMRUList.Use(ConnIpOrPort);
            m_bIsVerified = true;
            FInstrument oInstrument = GetInstrument(IsSreialConnected, ConnIpOrPort);

            FCommandReadHardwarePresent oHardwarePresent = null;
            String marketingId = "";
            EF6xHardwareOptions eOptions = EF6xHardwareOptions.Unknown;
            try
            {
                #region Instrument Configuration
                // A null configuration means no reply; the early return still goes through
                // finally, so the instrument is closed.
                if (oInstrument.GetHardwareConfiguration() == null)
                {
                    ConVals[1] = "Not Connected";
                    return;
                }
                
                    FCommandReadHardwarePresent oHardwareOptionsCmd = (FCommandReadHardwarePresent)oInstrument.GetHardwareConfiguration();
                    oHardwarePresent = oHardwareOptionsCmd;
                    ConVals[2] = oHardwarePresent.HardwareOptions.ToString();

                    // The options enum prints as "A, B", so each piece is trimmed before it is
                    // compared.
                    String[] opt = oHardwarePresent.HardwareOptions.ToString().Split(',');
                   
                    
                    int i, j;
                    String optionDescriptions = "";
                    for (i = 0; i < opt.Length; i++)
                    {
                        // instru.Length counts every cell of the 23x2 table, so dividing by 2
                        // gives the 23 rows.
                        for (j = 0; j < instru.Length / 2; j++)
                        {
                            if (opt[i].Trim() == instru[j, 0].Trim())
                            {
                                // An option with no table entry is left out of the descriptions
                                // but stays in ConVals[2].
                                optionDescriptions += opt[i] + " - " + instru[j, 1] + '\n';
                            }
                        }
                    }
                    ConVals[3] = optionDescriptions;
                    ConVals[4] = oHardwarePresent.ModelId.ToString();
                    oInstrument.GetHardwareConfigurationText();

                    marketingId = oInstrument.GetHardwareMarketingIdentifier();
                    // This concatenation runs before the null check below, so a null marketing id
                    // shows as an empty string.
                    ConVals[5] = marketingId + "," + " Build " + oHardwarePresent.FirmwareVersionBuild + "," +  " CPUID " + oHardwarePresent.InstrumentCPUID;
                    if (marketingId == null)
                        marketingId = string.Empty;
                #endregion
            }
            catch (Exception)
            {
                ConVals[1] = "Not Connected";
            }
            finally
            {
                oInstrument.Close();
                oInstrument.Dispose();
            }

                // The verified event fires only when a configuration was read, even if a later
                // step threw.
                if (oHardwarePresent != null)
                {
                    eOptions = oHardwarePresent.HardwareOptions;

                    if (SelectedInstrumentChanged != null)
                    {
                        SelectedInstrumentChanged(true, eOptions);
                    }
                }

        }

        private void SelectRow(int ixRow)
		{
        }

		/// <summary>
		/// Called to initialize the grid of instrument properties.
		/// </summary>
		private void InitializeGrid()
		{
		}

		/// <summary>
		/// Creates a string with the option code(s), its(their) names and descriptions of
		/// those options.</summary>
		/// <returns>A string with the option code(s), its(their) names and
		/// descriptions.
		/// </returns>
		private string BuildOptionDescription(EF6xHardwareOptions eOptions, bool bLongFormat)
		{
			StringBuilder oBuf = new StringBuilder();
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6825, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6910, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6860, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6820, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6810, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6875, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6812, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6909, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6800, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6895, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6920, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6885, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6841, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6842, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6843, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6844, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF6xHardwareOptions.F6845, bLongFormat);

			// if any bits remain that do not have a name or description, just add the ID of the option
			//
			if (eOptions != EF6xHardwareOptions.Unknown)
			{
				AppendSeparator(oBuf, bLongFormat);
				string sBits = eOptions.ToString();
				if (bLongFormat)
					sBits = sBits.Replace(", ", "\n");
				oBuf.Append(sBits);
			}
			
			return oBuf.ToString();
		}
		private void AppendOption(StringBuilder oBuf, ref EF6xHardwareOptions eOptions, EF6xHardwareOptions eOption, bool bLongFormat)
		{
		}

		private void AppendSeparator(StringBuilder oBuf, bool bLongFormat)
		{
			// No separator is added before the first entry.
			if (oBuf.Length == 0)
				return;

			if (bLongFormat)
				oBuf.Append("\n");
			else
				oBuf.Append(", ");
		}
  
		/// <summary>
		/// Callback function for when a cell has been changed in the grid.
		/// </summary>
		/// <param name="ixRow">Row changed.</param>
		/// <param name="ixColumn">Column changed.</param>
		/// <param name="oDataSource">Data source that was changed.
		/// Will always be an array of strings.</param>
		/// <param name="sDataMember">Name of column that was changed.</param>
		/// <param name="oTag">Extra data previously set.</param>
		/// <param name="oNewValue">The new value of the cell.</param>
		/// <param name="oOldValue">The old value of the cell.</param>
		public void CellChanged(
					int ixRow,
					int ixColumn,
					object oDataSource,
					string sDataMember, 
					object oTag, 
					object oNewValue, 
					object oOldValue)
		{
			// The tag must be a boxed int, otherwise the cast throws.
			if (sDataMember == "RemoveMRUItem")
			{
				int ixMRU = (int)oTag;
				
                // remove the currently verified item, not from the MRU
				//
				if (this.m_bIsVerified)
				{
					// When an item is verified, the list index is shifted by one to skip the
					// verified entry at the top.
					ixMRU++;
				}

				this.m_oMRUList.Drop(ixMRU);
			}
		}
		
		/// <summary>
		/// Takes a string id and returns the equivalent text.
		/// </summary>
		/// <param name="sKey">String id.</param>
		/// <returns>Text from resource file.</returns>
		public string GetString(string sKey)
		{
            return "SR.Keys.GetString(sKey)";
		}
	}
}
