using System;

namespace F6InterComm
{
	/// <summary>
	/// Connection Check command notifies the Obsaro that the controller expects to 
	/// start a test and users should have -
	/// * requested resources for exclusive control by calling RequestProtestResources 
	/// before this command, and usually 
	/// * downloaded some samples, too, 
	/// although transient tests will not usually need to download input report samples at this time. 
	/// The command will also confirm that the source output range configurations match the requirements 
	/// provided at resource request time. 
	/// Users should always use ConnectionCheck command to evaluate the state of the test device 
	/// before assuming that the device is ready for another operation.
	/// </summary>
	public class FCommandConnectionCheck : FCommand
	{
		//There are four states for a transient test run protocol: Ready, InProgress, Error, and Cleanup.
		//	RUN_STATUS 
		//	After connection check command response, the state value will be updated as the new state value.
		//	Three enums are defined for this state:
		//	F6X_PROTEST_READY, SampleDownloadCompleted = F6X_PROTEST_READY
		//	F6X_PROTEST_INPROGRESS, NoError = F6X_PROTEST_INPROGRESS
		//	F6X_PROTEST_CLEANUP
		readonly int F6xConnectionCheckResponseSize = 12; 
		//int sizeof (F6xProtestConnectionCheckResponse)
		readonly int F6xSourceErrorSize = 6;  
		//sizeof (F6xSourceError)                  

		private ObsaroColF6000Constants.F6xRunStatus _RunStatus;
		/// <summary>
		/// Copied from the response on every parse.
		/// </summary>
		private int _RunTimer;
		private short _CurrentStateNumber;
		private SourceErrorCollection _SourceErrors;

		public FCommandConnectionCheck()
		{
			m_eCommand = F6xCommandNumber.F6xProtestConnectionCheck;
			// Created once and cleared on each parse, so references from SourceErrors always see
			// the latest reply.
			_SourceErrors = new SourceErrorCollection();  /*dynamic array*/
		}

		/// <summary>
		/// Group of variables that support the returning of the
		///  source status mask
		/// </summary>
		#region Run_Status

		public ObsaroColF6000Constants.F6xRunStatus  RunStatus
		{
			get
			{
				return _RunStatus;
			}
			set
			{
				_RunStatus=value;
			}
		}

		#endregion 
		#region RunTimer

		public int RunTimer
		{
			get
			{
				return _RunTimer;
			}
			set
			{
				_RunTimer=value;
			}
		}
		#endregion 
		#region Current_State_Number

		// variable to hold current status number
		public short CurrentStateNumber
		{
			get
			{
				return _CurrentStateNumber;
			}
			set
			{
				_CurrentStateNumber=value;
			}
		}
		#endregion 
		#region Source_Error

		/// <summary>
		/// Counts the errors parsed from the last response. It is 0 before any parse.
		/// </summary>
		public int NumberSourceErrors
		{
			get
			{
				return _SourceErrors.Count;
			}
		}
		/// <summary>
		/// returns the source error details including source error mask
		/// and source name
		/// </summary>
		public SourceErrorCollection SourceErrors
		{
			get
			{
				return _SourceErrors;
			}
		}
		/// <summary>
		/// gets the source error at the specified index in the source array collection
		/// </summary>
		/// <param name="index">collection array index</param>
		/// <returns>
		/// returns the source error details including source error mask
		/// and source name
		/// </returns>
		public SourceError GetSourceError(int index)
		{
			return _SourceErrors[index];
		}
		#endregion Source_Error

		protected override byte[] BuildCommand()
		{
			F6xProtestConnectionCheckCommand cmd;
			cmd.Command = (byte) m_eCommand;
			return CreateCommandPart (cmd);
		}

		protected override void ParseResponse(byte[] responseData)
		{
			F6xProtestConnectionCheckResponse response = (F6xProtestConnectionCheckResponse)
				CreateCommandResponse (responseData, typeof(F6xProtestConnectionCheckResponse));
			m_iError = response.Error;
			// The raw value is cast straight to the enum, so unknown values pass through
			// unchanged.
			RunStatus = (ObsaroColF6000Constants.F6xRunStatus)response.RunStatus;
			RunTimer = response.RunTimer;
			CurrentStateNumber = response.CurrentStateNumber;
      
			// The count comes from the reply header. Each error record sits after the 12-byte
			// header, one every 6 bytes. For example, error 2 starts at byte 24.
			short qNumSourceErrors = response.NumberSourceErrors;
			// Cleared even when the count is zero, so no errors from an earlier reply remain.
			_SourceErrors.Clear();
			if (qNumSourceErrors != 0)
			{
				// One buffer is reused for every record. ExtractStructure parses it before the
				// next copy overwrites it.
				byte[] srcErrBytes = new Byte[F6xSourceErrorSize];
				//Extract array of source errors
				for ( int ix=0 ; ix<qNumSourceErrors ; ++ix)
				{
					//copy header information only
					Array.Copy(responseData, 
                    F6xConnectionCheckResponseSize + F6xSourceErrorSize * ix, 
                    srcErrBytes, 0, 
                    F6xSourceErrorSize);
            
					//parse source error raw data
					SourceError srcErr = new SourceError();
					F6xSourceError rawSrcErr=new F6xSourceError();
					rawSrcErr = (F6xSourceError) RawDataManagement.ExtractStructure (srcErrBytes, rawSrcErr.GetType());
					// The fixed-size label bytes are turned into a string for the label match in
					// GetSourceConfiguration.
					srcErr.SourceLabel = RawDataManagement.ByteArrayToString (rawSrcErr.SourceLabel);
					srcErr.SourceErrorsMask = rawSrcErr.SourceErrorsMask;
					_SourceErrors.Add(srcErr);
				}
			}
		}
	}
}
