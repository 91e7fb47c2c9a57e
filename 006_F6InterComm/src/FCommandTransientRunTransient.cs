using System;

using static F6InterComm.ObsaroColF6000Constants;

namespace F6InterComm
{
    /// <summary>
    /// Command Transient Run.  Tells the F6 Instrument to run.
    /// Response indicates whether or not the
    /// instrument began running with no error.
    /// </summary>
    public class FCommandTransientRunTransient : FCommand
    {
        /// <summary>
        /// Member variable for property <see cref="WhenToRun" />.
        /// </summary>
        private ObsaroColF6000Constants.F6xWhenToRun _whenToRun;

        /// <summary>
        /// Member variable for property <see cref="Hour" />.
        /// </summary>
        private int _Hour;

        /// <summary>
        /// Member variable for property <see cref="Minute" />.
        /// </summary>
        private int _Minute;

        /// <summary>
        /// Member variable for property <see cref="Second" />.
        /// </summary>
        private int _Second;

        /// <summary>
        /// Member variable for property <see cref="ResponseError" />.
        /// </summary>
        private bool _ResponseError;



        /// <summary>
        /// When To Transient Run, used to indicate if the instrument
        /// should run on the next second, and if the instrument should
        /// apply the running date/time to the Top of the Second (TOS)
        /// </summary>
        public F6xWhenToRun WhenToRun
        {
            get { return this._whenToRun; }
            set { this._whenToRun = value; }
        }


        /// <summary>
        /// Hours (HH) for when to run the instrument, if NOW, then this 
        /// value is ignored.  Valid times are 00 - 23
        /// </summary>
        public int Hour
        {
            get { return this._Hour; }
            set { this._Hour = value; }
        }



        /// <summary>
        /// Minutes (MM) for when to run the instrument, if NOW, then this 
        /// value is ignored.  Valid times are 00 - 59
        /// </summary>
        public int Minute
        {
            get { return this._Minute; }
            set { this._Minute = value; }
        }



        /// <summary>
        /// Seconds (SS) for when to run the instrument, if NOW, then this 
        /// value is ignored.  Valid times are 00 - 59
        /// </summary>
        public int Second
        {
            get { return this._Second; }
            set { this._Second = value; }
        }



        /// <summary>
        /// Indicates if user defined start date, but instrument start date
        /// occured in the past
        /// </summary>
        public bool ResponseError
        {
            get { return this._ResponseError; }
            set { this._ResponseError = value; }
        }



        /// <summary>
        /// Contstructor.  Sets the command to use.
        /// </summary>
        public FCommandTransientRunTransient()
        {
            m_eCommand = F6xCommandNumber.F6xTransientRunTransient;
        }



        /// <summary>
        /// Performs the actual creation of the command to be sent to the instrument.
        /// </summary>
        /// <returns>A byte array with the command.</returns>
        protected override byte[] BuildCommand()
        {
            // The struct is filled field by field before being serialized; every field must be
            // assigned here or the compiler rejects its use, so a new field in the struct needs a
            // line below.
            F6xTransientRunTransientCommand transientRunCommand;
            
            transientRunCommand.Command = (byte)m_eCommand;
            // Convert.ToUInt16 throws OverflowException for negative values or values above 65535,
            // so an out-of-range Hour, Minute or Second fails here rather than being truncated.
            transientRunCommand.Hour = Convert.ToUInt16(Hour);
            transientRunCommand.Minute = Convert.ToUInt16(Minute);
            transientRunCommand.Second = Convert.ToUInt16(Second);
            // The enum value is sent as a 16-bit number, so WhenToRun must have an underlying
            // value that fits in 0 to 65535.
            transientRunCommand.RunControl = Convert.ToUInt16(WhenToRun);


            return CreateCommandPart(transientRunCommand);
        }



        protected override void ParseResponse(byte[] responseData)
        {
            F6xTransientRunTransientResponse transientRunResponse =
                    (F6xTransientRunTransientResponse)CreateCommandResponse(responseData, typeof(F6xTransientRunTransientResponse));


            // The instrument's error code is kept separately from ResponseError; a run can report
            // no error code yet still flag that the requested start time had already passed.
            this.m_iError = transientRunResponse.Error;
            // Only the value 1 counts as true; any other value, including 2 or 255, reads as
            // false.
            this.ResponseError = transientRunResponse.ResponseError == 1;
        }

    }// End of class FCommandTransientRunTransient

    /// <summary>
    /// Reads Hardware Present from instrument
    /// </summary>
    public class FCommandReadHardwarePresent : FCommand
    {

        /// <summary>
        /// Member Variable for <see cref="Page" /> property.
        /// </summary>
        private int _Page;

        /// <summary>
        /// Member variable for <see cref="Reserved" /> property.
        /// </summary>
        private int _Reserved;

        /// <summary>
        /// Member variable for <see cref="FirmwareVersionBuild" />, <c>FirmwareVersionMajor</c>, <c>FirmwareVersionMinor</c>, <c>FirmwareVersionEngineering</c> properties.
        /// </summary>
        private int _FirmwareVersionBuild;

        /// <summary>
        /// Member variable for <see cref="FirmwareVersionBuild" />, <c>FirmwareVersionMajor</c>, <c>FirmwareVersionMinor</c>, <c>FirmwareVersionEngineering</c> properties.
        /// </summary>
        private int _FirmwareVersionMajor;

        /// <summary>
        /// Member variable for <see cref="FirmwareVersionBuild" />, <c>FirmwareVersionMajor</c>, <c>FirmwareVersionMinor</c>, <c>FirmwareVersionEngineering</c> properties.
        /// </summary>
        private int _FirmwareVersionMinor;

        /// <summary>
        /// Member variable for <see cref="FirmwareVersionBuild" />, <c>FirmwareVersionMajor</c>, <c>FirmwareVersionMinor</c>, <c>FirmwareVersionEngineering</c> properties.
        /// </summary>
        private int _FirmwareVersionEngineering;

        /// <summary>
        /// Serial number of the instrument
        /// </summary>
        private int _InstrumentSerialNumber;

        /// <summary>
        /// Represents the Logic Inputs that are connected to an interlock
        /// </summary>
        private int _LogicInWetMask;

        /// <summary>
        /// Capability
        /// </summary>
        private int _Capability;

        /// <summary>
        /// Hardware Mask
        /// </summary>
        private int _HardwareMask;

        /// <summary>
        /// Member variable for HardwareOptions property.
        /// </summary>
        private EF6xHardwareOptions _HardwareOptions;

        /// <summary>
        /// Member variable for DetectedHardwareBoards
        /// </summary>
        private F6xDetectedHardwareBoards _DetectedHardwareBoards;

        /// <summary>
        /// Model Identification, use this rather than the Manager's Requested instrument model
        /// to adjust all operations/display windows/buttons to/for the requested model
        /// </summary>
        private F6xModelId _ModelId;



        /// <summary>
        /// Page to read.  Current hardware returns 0x00 for this field.
        /// </summary>
        public int Page
        {
            get { return this._Page; }
            set { this._Page = value; }
        }



        /// <summary>
        /// Reserved
        /// </summary>
        public int Reserved
        {
            get { return this._Reserved; }
            set { this._Reserved = value; }
        }



        /// <summary>
        /// Determine which model has been requested of the instruments FPGA code
        /// </summary>
        public F6xModelId ModelId
        {
            get { return this._ModelId; }
            set { this._ModelId = value; }
        }



        /// <summary>
        /// Firmware version Major.  Firmware version is an
        ///  integers separated by decimals
        /// </summary>
        public int FirmwareVersionMajor
        {
            get { return this._FirmwareVersionMajor; }
            // Setting any of the three dotted parts clears the build number, so
            // FirmwareVersionString switches to the dotted format; the two formats never hold
            // values at the same time.
            set { this._FirmwareVersionMajor = value; this._FirmwareVersionBuild = 0; }
        }



        /// <summary>
        /// Firmware version Minor.  Firmware version is an
        ///  integers separated by decimals
        /// </summary>
        public int FirmwareVersionMinor
        {
            get { return this._FirmwareVersionMinor; }
            set { this._FirmwareVersionMinor = value; this._FirmwareVersionBuild = 0; }
        }



        /// <summary>
        /// Firmware version Engineering.  Firmware version is an
        ///  integers separated by decimals
        /// </summary>
        public int FirmwareVersionEngineering
        {
            get { return this._FirmwareVersionEngineering; }
            set { this._FirmwareVersionEngineering = value; this._FirmwareVersionBuild = 0; }
        }



        /// <summary>
        /// Firmware version Build.  Firmware version is an
        ///  integers separated by decimals
        /// </summary>
        public int FirmwareVersionBuild
        {
            get { return this._FirmwareVersionBuild; }
            set
            {
                this._FirmwareVersionBuild = value;
                // Setting the build number clears the dotted parts, so the two version formats
                // stay mutually exclusive.
                this._FirmwareVersionMajor = 0;
                this._FirmwareVersionMinor = 0;
                this._FirmwareVersionEngineering = 0;
            }
        }



        /// <summary>
        /// Combines <c>FirmwareVersionMajor</c>, <c>FirmwareVersionMinor</c>, <c>FirmwareVersionEngineering</c> into a single string effieciently.
        /// </summary>
        public string FirmwareVersionString
        {
            get
            {
                // A build number of zero cannot be told apart from "not set", so a build of 0
                // prints as "0.0.0" through the dotted branch.
                if (_FirmwareVersionBuild != 0)
                {
                    return _FirmwareVersionBuild.ToString();
                }
                else
                {
                    return string.Format("{0}.{1}.{2}", _FirmwareVersionMajor, _FirmwareVersionMinor, _FirmwareVersionEngineering);
                }
            }
        }



        /// <summary>
        /// Instrument Serial Number as read from EEPROM
        /// </summary>
        public int InstrumentCPUID
        {
            get { return this._InstrumentSerialNumber; }
            set { this._InstrumentSerialNumber = value; }
        }



        /// <summary>
        /// Logical mask representing the Logic Inputs that are wet/dry
        /// </summary>
        public int LogicInWetMask
        {
            get { return this._LogicInWetMask; }
            set { this._LogicInWetMask = value; }
        }



        /// <summary>
        /// Capability
        /// </summary>
        public int Capability
        {
            get { return this._Capability; }
            set { this._Capability = value; }
        }



        /// <summary>
        /// HardwareMask
        /// </summary>
        public int HardwareMask
        {
            get { return this._HardwareMask; }
            set { this._HardwareMask = value; }
        }



        /// <summary>
        /// Boards detected by the CPU during power up.
        /// </summary>
        public F6xDetectedHardwareBoards DetectedHardwareBoards
        {
            get { return this._DetectedHardwareBoards ; }
            set { this._DetectedHardwareBoards = value; }
        }



        /// <summary>
        /// Determine which hardware options (given the model) are installed on the instrument.
        /// </summary>
        public EF6xHardwareOptions HardwareOptions
        {
            get { return this._HardwareOptions; }
            set { this._HardwareOptions = value; }
        }




        /// <summary>
        /// Constructor, sets up object.
        /// </summary>
        public FCommandReadHardwarePresent()
        {
            m_eCommand = F6xCommandNumber.F6xReadHardwarePresent;
            ModelId = F6xModelId.Unknown;
            DetectedHardwareBoards = F6xDetectedHardwareBoards.Unknown;
            HardwareOptions = EF6xHardwareOptions.Unknown;
        }



        /// <summary>
        /// Performs the actual creation of the command to be sent to the instrument.
        /// </summary>
        /// <returns>A byte array with the command.</returns>
        protected override byte[] BuildCommand()
        {
            F6xReadHardwarePresentCommand hardwarePresentCommand;
            hardwarePresentCommand.Command = (byte)m_eCommand;
            // Code is always sent as zero; the Page property is not used when building the
            // request.
            hardwarePresentCommand.Code = 0x00;

            return CreateCommandPart(hardwarePresentCommand);
        }



        /// <summary>
        /// Parses the response from the instrument.
        /// </summary>
        /// <param name="responseData">Byte array with response data received from instrument.</param>
        protected override void ParseResponse(byte[] responseData)
        {
            F6xReadHardwarePresentResponse readHardwarePresentResponse = (F6xReadHardwarePresentResponse)
                                CreateCommandResponse(responseData, typeof(F6xReadHardwarePresentResponse));


            this.m_iError = readHardwarePresentResponse.Error;


            // Extract Model Id Presence
            ParseModelId(readHardwarePresentResponse);


            // Extract Firmware Version
            ParseFirmwareVersion(readHardwarePresentResponse);


            // Instrument Serial Number
            this.InstrumentCPUID = (int)readHardwarePresentResponse.CpuID;


            // Logic Inputs that are Wet Mask
            this.LogicInWetMask = readHardwarePresentResponse.LogicInWetMask;
            

            // Hardware Options
            ParseHardwareOptions(readHardwarePresentResponse);


            // Put the hardware present stuff into a more meaninful format
            ParseHardwareBoards(readHardwarePresentResponse);
        }



        /// <summary>
        /// Parses the contents of the instrument response regarding which 
        /// Model Id has been requested and stores it in the this.ModelId property.
        /// </summary>
        /// <param name="value">Instrument response for this command</param>
        private void ParseModelId(F6xReadHardwarePresentResponse value)
        {
            // Any ID not in this list, including one from a newer model, maps to Unknown rather
            // than throwing.
            switch (value.ModelId)
            {
                case 0x46180600:    // F6150
                    this.ModelId = F6xModelId.F6150;
                    break;

                case 0x46180641:    // A
                    this.ModelId = F6xModelId.F6150A;
                    break;

                case 0x46180642:    // B
                    this.ModelId = F6xModelId.F6150B;
                    break;

                case 0x46180643:    // C
                    this.ModelId = F6xModelId.F6150C;
                    break;

                case 0x46180653:    // S
                    this.ModelId = F6xModelId.F6150S;
                    break;

                case 0x46189C00:    // F6300
                    this.ModelId = F6xModelId.F6300;
                    break;

                case 0x4618CE00:    // F6350
                    this.ModelId = F6xModelId.F6350;
                    break;

                default:    // Unknown
                    this.ModelId = F6xModelId.Unknown;
                    break;
            }
        }



        /// <summary>
        /// Parse Detected Board Response into enumeration
        /// </summary>
        /// <param name="value"></param>
        private void ParseHardwareBoards(F6xReadHardwarePresentResponse value)
        {
            // Only the low 16 bits of the mask are used; board flags above bit 15 are dropped.
            UInt32 workingResponse = value.HardwareMask & 0xFFFF;

            F6xDetectedHardwareBoards[] detectedBoard = (F6xDetectedHardwareBoards[])Enum.GetValues(typeof(F6xDetectedHardwareBoards));
            // Each defined enum value is ANDed with the mask, so only bits that match a defined
            // flag end up set; undefined bits in the response are discarded.
            foreach (F6xDetectedHardwareBoards board in detectedBoard)
            {
                // This ORs into the current value without clearing it first, so parsing a second
                // response on the same object keeps the flags from the first.
                this.DetectedHardwareBoards |= (board & (F6xDetectedHardwareBoards)workingResponse);
            }
        }



        /// <summary>
        /// Parse Hardware Options into enumeration
        /// </summary>
        /// <param name="value"></param>
        private void ParseHardwareOptions(F6xReadHardwarePresentResponse value)
        {
            // The capability word is treated as a flag set; as with the boards, only bits matching
            // defined enum values are kept.
            UInt32 workingResponse = value.Capability;

            EF6xHardwareOptions[] options = (EF6xHardwareOptions[])Enum.GetValues(typeof(EF6xHardwareOptions));
            foreach (EF6xHardwareOptions option in options)
            {
                this.HardwareOptions |= (option & (EF6xHardwareOptions)workingResponse);
            }
        }



        /// <summary>
        /// Determine if the instrument is using an older version format, or the most recent version format.
        /// </summary>
        /// <param name="value">Instrument response for this command</param>
        private void ParseFirmwareVersion(F6xReadHardwarePresentResponse value)
        {
            // The top byte of the 24-bit field selects the format: 3 or more means a build number,
            // below 3 means major.minor.engineering.
            if ( ((value.FirmwareVersion & 0xFF0000) >> 16) >= 3 )  // Version 3 or later, build number from the two upper bytes
            {
                // The build number joins the top two bytes, upper byte first. For example,
                // 0x030500 gives 3 * 256 + 5 = 773; the low byte is ignored.
                this.FirmwareVersionBuild = (((int)(value.FirmwareVersion & 0xFF0000) >> 16) * 256) + ((int)(value.FirmwareVersion & 0xFF00) >> 8);
            }
            else
            {
                // For example, 0x020107 gives Major 2, Minor 1, Engineering 7, shown as "2.1.7".
                this.FirmwareVersionMajor = (int)(value.FirmwareVersion & 0xFF0000) >> 16;            // Most Significant Byte - Major

                this.FirmwareVersionMinor = (int)(value.FirmwareVersion & 0x00FF00) >> 8;                   // Mid Significant Byte - Minor

                this.FirmwareVersionEngineering = (int)(value.FirmwareVersion & 0x0000FF);             // Least Significant Byte - Engineering
            }
        }

    }// End of class FCommandReadHardwarePresent

    /// <summary>
    /// Access to Echo test command
    /// </summary>
    public class FCommandEchoTest : FCommand
    {
        /// <summary>
        /// Stores the number width of the data return from echo test
        /// </summary>
        internal const int _EchoDataSize = 16;    // Resulting data needs to be 16 bytes
        /// <summary>
        /// Echo data to send to the instrument
        /// </summary>
        public byte[] CommandEchoData
        {
            get { return this._CommandEchoData; }
            set { this._CommandEchoData = value; }
        }

        
        /// <summary>
        /// Echo data returned from the instrument
        /// </summary>
        public byte[] ResponseEchoData
        {
            get { return this._ResponseEchoData; }
            set { this._ResponseEchoData = value; }
        }

        /// <summary>
        /// Private variable holds echo data to send
        /// </summary>
        private byte[] _CommandEchoData = new byte[_EchoDataSize];

        /// <summary>
        /// Private variable holds echo data that came back from instrument.
        /// </summary>
        private byte[] _ResponseEchoData = new byte[_EchoDataSize];   // Holds returned data


        /// <summary>
        /// Contstructor.  Sets the command to use.
        /// </summary>
        public FCommandEchoTest()
        {
            m_eCommand = F6xCommandNumber.F6xEchoTest;
        }



        /// <summary>
        /// Performs the actual creation of the command to be sent to the instrument.
        /// </summary>
        /// <returns>A byte array with the command.</returns>
        protected override byte[] BuildCommand()
        {
            F6xEchoTestCommand echoCommand;
            echoCommand.Command = (byte)m_eCommand;
            // The array is passed by reference, so changes made to CommandEchoData before sending
            // show up in the packet; a caller-supplied array of another length replaces the
            // 16-byte default.
            echoCommand.EchoData = CommandEchoData;

            return CreateCommandPart(echoCommand);
        }


        /// <summary>
        /// Parses the response from the instrument.
        /// </summary>
        /// <param name="responseData">Byte array with response data received from instrument; nothing is parsed when null.
        /// </param>
        protected override void ParseResponse(byte[] responseData)
        {
            // A null response leaves the error code and ResponseEchoData at their previous values.
            if (responseData != null)
            {
                F6xEchoTestResponse echoResponse = (F6xEchoTestResponse)CreateCommandResponse(responseData, typeof(F6xEchoTestResponse));

                this.m_iError = echoResponse.Error;
                // This replaces the buffer with the one from the response struct; callers compare
                // it with CommandEchoData to check the link.
                this.ResponseEchoData = echoResponse.EchoData;
            }// End of responseData != null
        }
    }
}
