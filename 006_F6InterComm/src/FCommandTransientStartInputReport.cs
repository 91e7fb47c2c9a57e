using System;


using static F6InterComm.ObsaroColF6000Constants;





namespace F6InterComm
{
    /// <summary>
    /// Issue Start Input Report
    /// </summary>
    public class FCommandTransientStartInputReport : FCommand
    {



        /// <summary>
        /// Member variable for <see cref="NumberOfStates" /> property.
        /// </summary>
        private int _NumberOfStates;



        /// <summary>
        /// Number of states being tracked on the current transient run
        /// </summary>
        public int NumberOfStates
        {
            get { return this._NumberOfStates; }
            set { this._NumberOfStates = value; }
        }



        /// <summary>
        /// Contructor, sets up object.
        /// </summary>
        public FCommandTransientStartInputReport()
        {
            m_eCommand = F6xCommandNumber.F6xTransientStartInputReport;
        }



        /// <summary>
        /// Performs the actual creation of the command to be sent to the instrument.
        /// </summary>
        /// <returns>A byte array with the command.</returns>
        protected override byte[] BuildCommand()
        {
            F6xTransientStartInputReportCommand startInputReport;
            
            startInputReport.Command = (byte)m_eCommand;
            startInputReport.NumberOfStates = Convert.ToUInt16(NumberOfStates);

            return CreateCommandPart(startInputReport);
        }



        protected override void ParseResponse(byte[] responseData)
        {
            F6xTransientStartInputReportResponse startInputReportResponse =
                    (F6xTransientStartInputReportResponse)CreateCommandResponse(responseData, typeof(F6xTransientStartInputReportResponse));


            this.m_iError = startInputReportResponse.Error;
        }

    }// End of class FCommandTransientStartInputReport
}
