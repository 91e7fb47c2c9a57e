namespace F6InterComm
{
    /// <summary>
    /// Command that ends a transient input report; the reply carries an error code and a
    /// response-error flag.
    /// </summary>
    public class FCommandTransientEndInputReport : FCommand
    {
        private bool _ResponseError;

        public FCommandTransientEndInputReport()
        {
            base.m_eCommand = F6xCommandNumber.F6xTransientEndInputReport;
        }

        protected override byte[] BuildCommand()
        {
            F6xTransientEndInputReportCommand f_f6XTransientEndInputReportCommand;
            f_f6XTransientEndInputReportCommand.Command = (byte)base.m_eCommand;
            return base.CreateCommandPart(f_f6XTransientEndInputReportCommand);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xTransientEndInputReportResponse f_f6xTransientEndInputReportResponse = (F6xTransientEndInputReportResponse)base.CreateCommandResponse(responseData, typeof(F6xTransientEndInputReportResponse));
            base.m_iError = f_f6xTransientEndInputReportResponse.Error;
            // Only the value 1 counts as a response error; any other value reads as false.
            this.ResponseError = f_f6xTransientEndInputReportResponse.ResponseError == 1;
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
