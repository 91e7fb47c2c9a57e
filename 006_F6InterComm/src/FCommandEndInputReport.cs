using System;
using log4net;

namespace F6InterComm
{
	/// <summary>
	/// Description of F6xProtestEndInputReportCommand
	/// 
	/// The F6xProtestEndInputReportCommand message causes the Obsaro F6000 to signal to the Recorder/Trigger client
	/// process that the Obsaro F6000 Protest has retrieved all the input report data from the Recorder/Trigger DSP.
	/// 
	/// Contains a member variable to access the response error signal
	/// 
	/// The Obsaro F6000 shall send an ACK message (with zero data length) or a NAK message (with 2-byte data length
	/// sequence with error code ) as a response.
	/// <history>
	/// </history>
	/// <remarks>
	/// Class: FCommandEndInputReport
	/// ChildClasses   :
	/// MasterClass    :
	/// Garbage Collect: GC Clean
	/// </remarks>
	/// </summary>
	public class FCommandEndInputReport:FCommand
	{
		private bool _ResponseError;
	
		public bool ResponseError
		{
			get
			{
				return _ResponseError;
			}
			set
			{
				_ResponseError=value;
			}
		}
		
		/// <summary>
		/// class default constructor
		/// </summary>
		public FCommandEndInputReport()
		{
			// There is no base() call here, but the base constructor runs implicitly, as in the
			// other commands.
			m_eCommand = F6xCommandNumber.F6xProtestEndInputReport;
		}
		
		protected override byte[] BuildCommand()
		{
			F6xAimAbortRecordingCommand cmd;

			cmd.Command = (byte) m_eCommand;

			return CreateCommandPart(cmd);
		}
		/// <summary>
		/// receives the response message and parse for data members
		/// </summary>
		/// <param name="responseData">byte array containing response data</param> 
		protected override void ParseResponse(byte[] responseData)
		{
			F6xProtestEndInputReportResponse response = (F6xProtestEndInputReportResponse)
				   CreateCommandResponse(responseData, typeof(F6xProtestEndInputReportResponse));

			m_iError          = response.Error;
			// As in the other commands, only a raw value of 1 means an error.
			ResponseError     = (response.ResponseError == 1);
		}

	}
}
