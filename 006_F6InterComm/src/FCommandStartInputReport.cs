/*
 * Sends the Start Input Report command carrying a state count and keeps the error code from the
 * reply.
 */
using System;

namespace F6InterComm
{
	public class FCommandStartInputReport : F6InterComm.FCommand
	{
		private int _NumberOfStates;

		public int NumberOfStates
		{
			get {return _NumberOfStates;}
			set {_NumberOfStates = value;}
		}

		public FCommandStartInputReport()
		{
			m_eCommand = F6xCommandNumber.F6xProtestStartInputReport;
		}

		/// Build Start Input Report command
		protected override byte[] BuildCommand()
		{
			F6xProtestStartInputReportCommand command;
			command.Command = (byte)m_eCommand;
			// Convert.ToUInt16 throws OverflowException when NumberOfStates is negative or above
			// 65535, so such values fail while the command is being built.
			command.NumberOfStates = Convert.ToUInt16(NumberOfStates);

			return CreateCommandPart(command);
		}

		/// Parse Start Input Report response
		protected override void ParseResponse(byte[] responseData)
		{
			F6xProtestStartInputReportResponse response = (F6xProtestStartInputReportResponse)CreateCommandResponse(responseData, typeof(F6xProtestStartInputReportResponse));

			m_iError = response.Error;
		}
	}
}
