/*
 * Ends the current transient download session: the outgoing command struct carries just the
 * command number, and the parsed reply gives the device error code and a transient response error.
 */
using System;
using log4net;

namespace F6InterComm
{
	/// <summary>
	/// Description: Command used to signal the end of the current transient test
	///  download session
	/// </summary>
	public class FCommandTransientDownloadSessionEnd:FCommand
	{
		
		private ObsaroColF6000Constants.F6xTransientResponseError _TransientResponseError;
		
		public ObsaroColF6000Constants.F6xTransientResponseError TransientResponseError
		{
			get
			{
				return _TransientResponseError;
			}
			set
			{
				_TransientResponseError=value;
			}
		}
		
		/// <summary>
		/// class default constructor
		/// </summary>
		public FCommandTransientDownloadSessionEnd():base()
		{
			// BuildCommand reads this number into the outgoing struct.
			m_eCommand = F6xCommandNumber.F6xTransientDownloadSessionEnd;
		}
		
		protected override byte[] BuildCommand()
		{
			F6xTransientDownloadSessionEndCommand cmd;

			cmd.Command = (byte) m_eCommand;

			return CreateCommandPart (cmd);
		}
		
		protected override void ParseResponse (Byte [] responseData)
		{
			F6xTransientDownloadSessionEndResponse  response = (F6xTransientDownloadSessionEndResponse )
				   CreateCommandResponse(responseData, typeof(F6xTransientDownloadSessionEndResponse));

			m_iError          = response.Error;
			// The raw response code goes through ConvertToTransientReponseError instead of a
			// direct cast, so TransientResponseError holds whatever value that conversion returns.
			TransientResponseError = ObsaroColF6000Constants.ConvertToTransientReponseError(response.ResponseError);
		}
	}
}
