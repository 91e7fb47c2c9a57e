/*
 * Sends a request holding only its command number and turns the instrument's reply into an error
 * flag. The general error goes to the inherited m_iError, and ResponseError becomes true only when
 * the reply's own error field equals 1.
 */
namespace F6InterComm
{
    public class FCommandTransientEndInputReport : FCommand
    {
        private bool _ResponseError;

        public FCommandTransientEndInputReport()
        {
            base.m_eCommand = F6xCommandNumber.F6xTransientEndInputReport;
        }

        protected override byte[] BuildCommand()
        {
            F6xTransientEndInputReportCommand command;
            command.Command = (byte)base.m_eCommand;
            return base.CreateCommandPart(command);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xTransientEndInputReportResponse response = (F6xTransientEndInputReportResponse)base.CreateCommandResponse(responseData, typeof(F6xTransientEndInputReportResponse));
            base.m_iError = response.Error;
            // Any reply value other than 1, including 0 or 2, leaves ResponseError false.
            this.ResponseError = response.ResponseError == 1;
        }

        public bool ResponseError
        {
            get
            {
                return this._ResponseError;
            }
            set
            {
                this._ResponseError = value;
            }
        }
    }
}
