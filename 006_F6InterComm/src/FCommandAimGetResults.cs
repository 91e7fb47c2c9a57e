using System;

using System.Runtime.InteropServices;

using static F6InterComm.ObsaroColF6000Constants;



#region F6xAim API Commands
namespace F6InterComm
{
    /// <summary>
    /// Issue Aim Get Results, reading the digital and analog input frames recorded by the instrument.
    /// </summary>
    public class FCommandAimGetResults : FCommand
    {

        /// <summary>
        /// Member variable for <see cref="SampleNumber" />.
        /// </summary>
        private int _SampleNumber;

        /// <summary>
        /// Member variable for <see cref="ResponseError" />.
        /// </summary>
        private int _ResponseError;

        /// <summary>
        /// Member variable for <see cref="FixedHeaderResponseSize" /> is the number of bytes 
        /// to skip past on the Response Packet to get to the repeating data.
        /// </summary>
        private readonly int FixedHeaderResponseSize = 18;

        /// <summary>
        /// Member variable for <see cref="MoreDataPending" />.
        /// </summary>
        private bool _MoreDataPending;

        /// <summary>
        /// Member variable for <see cref="Hour" />.
        /// </summary>
        private int _Hour = 99;

        /// <summary>
        /// Member variable for <see cref="MinutesAndSeconds" />.
        /// </summary>
        private int _MinutesAndSeconds = 9999;


        /// <summary>
        /// Member variable for <see cref="DigitalInput" />.
        /// </summary>
        private bool[][] _DigitalInput = new bool[8][];


        /// <summary>
        /// Member variable for <see cref="AnalogInput" />.
        /// </summary>
        private int[][] _AnalogInput;

        



        /// <summary>
        /// The response requires a flag that indicates if the analog data are valid
        /// </summary>
        public int ResponseError
        {
            get { return this._ResponseError; }
            set { this._ResponseError = value; }
        }



        /// <summary>
        /// Hour when the transit is issued from the manager to report results for analog, digital, or both
        /// </summary>
        public int Hour
        {
            get { return this._Hour; }
            set { this._Hour = value; }
        }



        /// <summary>
        /// Minutes and Seconds when the transit is issued from the manager to report results for analog, digital, or both
        /// </summary>
        public int MinutesAndSeconds
        {
            get { return this._MinutesAndSeconds; }
            set { this._MinutesAndSeconds = value; }
        }



        /// <summary>
        /// Sample number, meaning how many perturbations are 
        /// stored in the test.
        /// </summary>
        public int SampleNumber
        {
            get { return this._SampleNumber; }
            set { this._SampleNumber = value; }
        }



        /// <summary>
        /// Internal manager use
        /// </summary>
        public bool MoreDataPending
        {
            get { return this._MoreDataPending; }
            set { this._MoreDataPending = value; }
        }



        /// <summary>
        /// Specific Frame digital inputs, [channel][frame]
        /// </summary>
        public bool[][] DigitalInput
        {
            get { return this._DigitalInput; }
            set { this._DigitalInput = value; }
        }



        /// <summary>
        /// Specific Frame analog inputs, [zero based channel index][frame]
        /// </summary>
        public int[][] AnalogInput
        {
            get { return this._AnalogInput; }
            set { this._AnalogInput = value; }
        }






 
        /// <summary>
        /// Contstructor.  Sets the command to use.
        /// </summary>
        public FCommandAimGetResults()
        {
            m_eCommand = F6xCommandNumber.F6xAimGetResults;
        }



        /// <summary>
        /// Performs the actual creation of the command to be sent to the instrument.
        /// </summary>
        /// <returns>A byte array with the command.</returns>
        protected override byte[] BuildCommand()
        {
            F6xAimGetResultsCommand getResultsCommand;
            
            getResultsCommand.Command = (byte)m_eCommand;


            return CreateCommandPart(getResultsCommand);
        }



        /// <summary>
        /// Parses the response from the instrument, which is a variable length packet, depending on the Number of frames and size of frames
        /// </summary>
        /// <param name="responseData">Byte array with response data received from instrument.</param>
        protected override void ParseResponse(byte[] responseData)
        {
            F6xAimGetResultsResponse getResultsResponse =
                            (F6xAimGetResultsResponse)CreateCommandResponse(responseData, typeof(F6xAimGetResultsResponse));


            this.m_iError = getResultsResponse.Error;
            this.ResponseError = getResultsResponse.ResponseError;
            this.Hour = getResultsResponse.Hour;
            this.MinutesAndSeconds = getResultsResponse.MinutesAndSeconds;
            this.SampleNumber = (int)getResultsResponse.SampleNumber;
            // Only the value 1 means more data follows; the caller is expected to request again
            // until this is false.
            this.MoreDataPending = getResultsResponse.MoreDataPending == 1;


            int numberOfFrames = getResultsResponse.NumberOfFrames;
            int frameSize = getResultsResponse.FrameSize;


            // One array of frames per digital input channel

            this._DigitalInput.Initialize();

            // Loop through all digital input channels 
            for (int channel = 0; channel < this._DigitalInput.Length; channel++)
            {
                this._DigitalInput[channel] = new bool[numberOfFrames];
            }



            // One array of frames per analog input channel
            this._AnalogInput = new int[frameSize - 1][];
            // One analog channel per frame word after the first; the first word is taken to hold
            // the logic bits. A FrameSize of 0 makes the array length -1, which throws.
            for (int channel = 0; channel < this._AnalogInput.Length; channel++)
            {
                this._AnalogInput[channel] = new int[numberOfFrames];
            }


            // To be used in call RawDataManagement.ExtractStructure
            F6xAimGetResultsFrame responseFrame = new F6xAimGetResultsFrame();
            Byte[] destinationData = new Byte[Marshal.SizeOf(responseFrame)];

            for (int numberOfFrame = 0; numberOfFrame < numberOfFrames; numberOfFrame++)
            {
                // Get packet headers out of the way
                Array.Copy(responseData, this.FixedHeaderResponseSize + (frameSize * numberOfFrame * 2), destinationData, 0, frameSize * 2);
                responseFrame = (F6xAimGetResultsFrame)RawDataManagement.ExtractStructure(destinationData, responseFrame.GetType());


                // Bit mask of the current channel
                int bitMask = 1;
                
                // Each bit of LogicInputBits holds one channel, stored as [channel][frame]
                for (int channel = 0; channel < this._DigitalInput.Length; channel++)
                {
                    this._DigitalInput[channel][numberOfFrame] = !((responseFrame.LogicInputBits & bitMask) == 0);
                    bitMask += bitMask;
                }


                for (int channel = 0; channel < this._AnalogInput.Length; channel++)
                {
                    // AnalogValues must hold at least frameSize - 1 entries, or this throws
                    // IndexOutOfRangeException.
                    this._AnalogInput[channel][numberOfFrame] = responseFrame.AnalogValues[channel];
                }

            }// End of loop through frame count
        }
    }
}// End of API commands Region
#endregion
