using System;

namespace F6InterComm
{
	/// <summary>
	/// Tell the F6000 to run the input report.
	/// </summary>
	public class FCommandRunInputReport : F6InterComm.FCommand
	{
		// Class variables
		private ObsaroColF6000Constants.F6xWhenToRun _whenToRun;
		private int _Hour;
		private int _Minute;
		private int _Second;
		private bool _ResponseError;

		public ObsaroColF6000Constants.F6xWhenToRun WhenToRun
		{
			get {return _whenToRun;}
			set {_whenToRun = value;}
		}

		public int Hour
		{
			get {return _Hour;}
			set {_Hour = value;}
		}
		public int Minute
		{
			get {return _Minute;}
			set {_Minute = value;}
		}
		public int Second
		{
			get {return _Second;}
			set {_Second = value;}
		}

		/* Indicates if error in getting data from Input Report files */
		public bool ResponseError
		{
			get {return _ResponseError;}
			set {_ResponseError = value;}
		}

		public FCommandRunInputReport()
		{
			m_eCommand = F6xCommandNumber.F6xProtestRunInputReport;
		}

		/// Build Run Input Report command
		protected override byte[] BuildCommand()
		{
			F6xProtestRunInputReportCommand command;
			command.Command = (byte)m_eCommand;
			// Negative values or values above 65535 throw OverflowException here; the code does
			// not check the range of hours, minutes or seconds.
			command.Hour = Convert.ToUInt16(Hour);
			command.Minute = Convert.ToUInt16(Minute);
			command.Second = Convert.ToUInt16(Second);
			// The enum value itself is sent as the run-control word.
			command.RunControl =Convert.ToUInt16(WhenToRun);

			return CreateCommandPart(command);
		}

		/// Parse Run Input Report response
		protected override void ParseResponse(byte[] responseData)
		{
			F6xProtestRunInputReportResponse response = (F6xProtestRunInputReportResponse)CreateCommandResponse(responseData, typeof(F6xProtestRunInputReportResponse));
			m_iError = response.Error;
			// Only the value 1 counts as an error; any other value means no error.
			ResponseError = (response.ResponseError == 1);
		}
	}
}
