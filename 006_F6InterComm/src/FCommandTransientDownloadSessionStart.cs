/*
 * Builds the command that starts a transient download session and reads the reply into a protocol
 * error byte and a transient response error; F6000Playback sends it once, before any waveform
 * verify or download.
 */
namespace F6InterComm
{
    /// <summary>
    /// This class implements the Transient Download Session Start Command.
    /// </summary>
    public class FCommandTransientDownloadSessionStart : FCommand
    {
        private ObsaroColF6000Constants.F6xTransientResponseError _TransientResponseError;

        /// <summary>
        /// A transient response error code.
        /// </summary>
        public ObsaroColF6000Constants.F6xTransientResponseError TransientResponseError
        {
            get { return _TransientResponseError; }
            set { _TransientResponseError = value; }
        }


        /// <summary>
        /// Class constructor.
        /// </summary>
        public FCommandTransientDownloadSessionStart()
        {
            // BuildCommand copies this command number into the command byte it sends.
            this.m_eCommand = F6xCommandNumber.F6xTransientDownloadSessionStart;
        }

        protected override byte[] BuildCommand()
        {
            F6xTransientDownloadSessionStartCommand SessionStartCommand = new F6xTransientDownloadSessionStartCommand();
            SessionStartCommand.Command = (byte)this.m_eCommand;

            return CreateCommandPart(SessionStartCommand);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            // The reply bytes are read into the session start response type, and its two error
            // fields are copied below.
            F6xTransientDownloadSessionStartResponse response =
                    (F6xTransientDownloadSessionStartResponse)CreateCommandResponse(responseData,
                        typeof(F6xTransientDownloadSessionStartResponse));

            this.m_iError = response.Error;
            // The raw response code is mapped through ConvertToTransientReponseError, so callers
            // compare it with F6xNoError.
            TransientResponseError =
                ObsaroColF6000Constants.ConvertToTransientReponseError(response.ResponseError);
        }


    }
}
