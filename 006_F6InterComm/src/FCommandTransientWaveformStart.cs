/*
 * Starts a transient waveform. BuildCommand packs the sample count, waveform type, source name and
 * test name into one command struct. ParseResponse stores the header error and converts the
 * command's own response code through ConvertToTransientReponseError.
 */
using System;

namespace F6InterComm
{
	/// <summary>
	/// Used to start a transient waveform of the type specified.
	/// </summary>
	public class FCommandTransientWaveformStart : FCommand
	{
        private ObsaroColF6000Constants.F6xTransientResponseError _TransientResponseError;
		private System.Int64 _TotalNumberOfSamples;
		private ObsaroColF6000Constants.F6xTypeOfWaveform _TypeOfWaveform;
		private string _TestName;
		private string _SourceName;

        #region public properties
        public ObsaroColF6000Constants.F6xTransientResponseError TransientResponseError
        {
            get { return _TransientResponseError; }
            set { _TransientResponseError = value;}
        }

        public System.Int64 TotalNumberOfSamples
        {
            get { return _TotalNumberOfSamples; }
            set { _TotalNumberOfSamples = value;}
        }

        public ObsaroColF6000Constants.F6xTypeOfWaveform TypeOfWaveform
        {
            get { return _TypeOfWaveform; }
            set { _TypeOfWaveform = value;}
        }

        public string TestName
        {
            get {return _TestName;}
            set {_TestName = value;}
        }

        public string SourceName
        {
            get {return _SourceName;}
            set {_SourceName = value;}
        }

        #endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public FCommandTransientWaveformStart() : base()
		{
            m_eCommand = F6xCommandNumber.F6xTransientWaveformStart;
		}


		protected override byte[] BuildCommand()
		{
			F6xTransientWaveformStartCommand command;
			
			command.Command = (byte)m_eCommand;
			// Only 32 bits of the count are sent, although the property holds 64 bits.
			command.TotalNumberOfSamples = (UInt32)TotalNumberOfSamples;
			// Convert.ToUInt16 throws OverflowException for an enum value outside 0 to 65535.
			command.TypeOfWaveform = Convert.ToUInt16(TypeOfWaveform);
			// The source name uses F6xSourceNameLength as its byte length, and the test name below
			// uses a length of 64.
			command.SourceName = RawDataManagement.StringCopyToByteArray(SourceName, ObsaroColF6000Constants.F6xSourceNameLength);
			command.TestName = RawDataManagement.StringCopyToByteArray(TestName, 64);
						
			return CreateCommandPart(command);
		}


		protected override void ParseResponse(byte[] responseData)
		{
			// m_iError takes the header error and TransientResponseError takes the
			// command-specific result, so callers can check both.
			F6xTransientWaveformStartResponse response = 
				(F6xTransientWaveformStartResponse)CreateCommandResponse(responseData, typeof(F6xTransientWaveformStartResponse));

			// Check if there are no errors
            m_iError = response.Error;
            // Verify the actual response of the command
            TransientResponseError = ObsaroColF6000Constants.ConvertToTransientReponseError(response.ResponseError);
        }
	}
}
