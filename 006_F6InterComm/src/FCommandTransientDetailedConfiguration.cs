/*
 * Builds the variable-length transient detailed configuration request. It is a fixed header
 * followed by three counted lists (timers, sources, output settings), each written as a 2-byte
 * count and then fixed-size records. Callers set the scalar properties and fill the three
 * collections before Execute. BuildCommand sizes the message up front and writes each part at a
 * running offset. The reply yields only the error byte and a response error code.
 */
namespace F6InterComm
{
    using System;

    public class FCommandTransientDetailedConfiguration : FCommand
    {
        /// <summary>
        /// Byte sizes of each serialized piece. BuildCommand copies exactly this many bytes from
        /// each serialized structure, so these must match the structure layouts.
        /// </summary>
        readonly int BaseCommandSize = 89; //  Fixed Values in command (without counts)
        readonly int CountSize             = 2;  // one one 2-bytes per count
        readonly int TimerConfigurationSize = 12; // TimerName + TimerSenseContact + TimerStartSample + TimerEnableState
        readonly int SourceConfigurationSize = 14; // SourceName + SourceRange + AcOrDc + SourceAmplitude
        readonly int OutputSettingSize = 6; // OutputName + OutputSetting

        private string _TestName;
        private int _BatteryAmplitude;
        private ObsaroColF6000Constants.F6xBatteryState _BatteryState;
        private long _StartSample;
        private long _NumberOfSamplesToRun;
        private ObsaroColF6000Constants.F6xTransientRunMode _RunMode;
        private long _SampleRate;
        private ObsaroColF6000Constants.F6xTransientFilterType _FilterType;
        private long _FilterFrequency;
    
        // These three collections store information about information 
        // stored in the variable length fields of the data structure
        private SourceConfigurationCollection _Sources = new SourceConfigurationCollection();
        private TimerConfigurationCollection _Timers = new TimerConfigurationCollection();
        private OutputSettingCollection _OutputSettings = new OutputSettingCollection();

        /// <summary>
        /// Set from the reply by ParseResponse.
        /// </summary>
        private int _ResponseError;


        public string TestName
        {
            get { return _TestName; }
            set { _TestName = value; }
        }
        public int BatteryAmplitude
        {
            get { return _BatteryAmplitude; }
            set { _BatteryAmplitude = value; }
        }
        public ObsaroColF6000Constants.F6xBatteryState BatteryState
        {
            get { return _BatteryState; }
            set { _BatteryState = value; }
        }
        public long StartSample
        {
            get { return _StartSample; }
            set { _StartSample = value; }
        }
        public long NumberOfSamplesToRun
        {
            get { return _NumberOfSamplesToRun; }
            set { _NumberOfSamplesToRun = value; }
        }
        public ObsaroColF6000Constants.F6xTransientRunMode RunMode
        {
            get { return _RunMode; }
            set { _RunMode = value; }
        }
        public long SampleRate
        {
            get { return _SampleRate; }
            set { _SampleRate = value; }
        }
        public ObsaroColF6000Constants.F6xTransientFilterType FilterType
        {
            get { return _FilterType; }
            set { _FilterType = value; }
        }
        public long FilterFrequency
        {
            get { return _FilterFrequency; }
            set { _FilterFrequency = value; }
        }

        /// <summary>
        /// No setter, and this class never replaces the three collections, so callers fill them in
        /// place.
        /// </summary>
        public SourceConfigurationCollection Sources
        {
            get { return _Sources; }
        }

        public TimerConfigurationCollection Timers
        {
            get { return _Timers; }
        }

        public OutputSettingCollection OutputSettings
        {
            get { return _OutputSettings; }
        }


        public int ResponseError
        {
            get { return _ResponseError; }
            set { _ResponseError = value; }
        }


        public FCommandTransientDetailedConfiguration()
        {
            m_eCommand = F6xCommandNumber.F6xTransientDetailedConfiguration;
        }

        #region FCommand overrides

        protected override byte[] BuildCommand()
        {    
            // A struct local: every field must be assigned before the struct is passed whole,
            // which is why each field is set below.
            F6xTransientDetailedConfigurationCommand command;

            command.Command = (byte)m_eCommand;
            // Example: 1 timer, 2 sources and no outputs give 89 + 6 + 12 + 28 + 0 = 135 bytes.
            int totalCommandSize = BaseCommandSize + 
                3 * CountSize + 
                (Timers.Count * TimerConfigurationSize) + 
                (Sources.Count * SourceConfigurationSize) + 
                (OutputSettings.Count * OutputSettingSize);

            byte [] cmdMessageBytes = new byte[totalCommandSize];

            // The test name goes into a 64-byte field.
            command.TestName = RawDataManagement.StringCopyToByteArray(TestName, 64);
            // The casts narrow to the wire field widths and keep only the low bits: a
            // BatteryAmplitude of 70000 becomes 4464.
            command.BatteryAmplitude = (UInt16)BatteryAmplitude;
            command.BatteryState = (UInt16)BatteryState;
            command.StartSample = (UInt32)StartSample;
            command.NumberOfSamplesToRun = (UInt32)NumberOfSamplesToRun;
            command.RunMode = (UInt16)RunMode;
            command.SampleRate = (UInt32)SampleRate;
            command.FilterType = (UInt16)FilterType;
            command.FilterFrequency = (UInt16)FilterFrequency;

            byte[] cmdBytes = CreateCommandPart(command);
            // Only the first BaseCommandSize bytes of the serialized header are copied.
            Array.Copy(cmdBytes, cmdMessageBytes, BaseCommandSize);

            // Running write offset; each block advances it by what it copied, ending at
            // totalCommandSize.
            int curCommandIndex = BaseCommandSize;

            // Deal with Counts first and copy to destination array
            TransientDetailedConfigurationCommandCount countCommand;
            // The timer count precedes the timer records. The same count struct is reused for the
            // source and output counts.
            countCommand.Count = (UInt16)Timers.Count;
            byte[] countBytes = CreateCommandPart(countCommand);
            Array.Copy(countBytes, 0, cmdMessageBytes, curCommandIndex, CountSize);
            curCommandIndex += CountSize;

            // Deal with Timers second and copy to destination array
            if (Timers.Count > 0)
            {
                TransientDetailedTimerConfigurationCommand timerCommand;
                // Records are written in collection order, one TimerConfigurationSize slot each.
                foreach (TimerConfiguration timer in Timers)
                {
                    // The start timer used in testing should always has a blank name.
                    timerCommand.TimerName = CopySourceName(timer.Name);
                    timerCommand.TimerSenseContact = (UInt16)timer.SenseContact;
                    timerCommand.TimerStartSample = (UInt32)timer.StartAtSample;
                    // The enable state is written as 0 for every timer, whatever the timer holds.
                    timerCommand.TimerEnableState= 0; 
                    byte[] timerCommandBytes = CreateCommandPart(timerCommand);
                    Array.Copy(timerCommandBytes, 0, cmdMessageBytes, curCommandIndex, TimerConfigurationSize);
                    curCommandIndex += TimerConfigurationSize;
                }
            }

            // Deal with Sources Third and copy to destination array
            countCommand.Count = (UInt16)Sources.Count;
            byte[] sourceCountBytes = CreateCommandPart(countCommand);
            Array.Copy(sourceCountBytes, 0, cmdMessageBytes, curCommandIndex, CountSize);
            curCommandIndex += CountSize;
            if (Sources.Count > 0)
            {
                TransientDetailedSourceConfigurationCommand sourcesCommand;
                // Each source takes SourceConfigurationSize bytes, starting right after the source
                // count.
                foreach (SourceConfiguration source in Sources)
                {
                    // copy over and endian flip individual source commands
                    sourcesCommand.SourceName = CopySourceName(source.SourceLabel);
                    sourcesCommand.SourceRange = (UInt32)source.SourceRange;
                    sourcesCommand.AcOrDc = (UInt16)source.ACOrDCSource;
                    sourcesCommand.SourceAmplitude = (UInt32)source.SourceAmplitude;

                    byte[] sourceCommandBytes = CreateCommandPart(sourcesCommand);
                    Array.Copy(sourceCommandBytes, 0, cmdMessageBytes, curCommandIndex, SourceConfigurationSize);
                    curCommandIndex += SourceConfigurationSize;
                }
            }

            // Deal with Outputs Fourth and copy to destination array
            countCommand.Count = (UInt16)OutputSettings.Count;
            byte[] outputCountBytes = CreateCommandPart(countCommand);
            Array.Copy(outputCountBytes, 0, cmdMessageBytes, curCommandIndex, CountSize);
            curCommandIndex += CountSize;
            if (OutputSettings.Count > 0)
            {
                InputReportStateCommandOutputSetting outputSettingsCommand;

                foreach (F6xOutputSetting outputSetting in OutputSettings)
                {
                    // copy over and endian flip individual output commands
                    outputSettingsCommand.FrontPanelLabel = CopySourceName(outputSetting.OutputLabel);
                    // The flag goes out as 1 when the output is on and 0 otherwise.
                    outputSettingsCommand.OutputSetting = outputSetting.OutputOn ? (UInt16)1 : (UInt16)0;

                    byte[] sourceCommandBytes = CreateCommandPart(outputSettingsCommand);
                    Array.Copy(sourceCommandBytes, 0, cmdMessageBytes, curCommandIndex, OutputSettingSize);
                    curCommandIndex += OutputSettingSize;
                }
            }

            return cmdMessageBytes;
        }

        /// <summary>
        /// Only the error byte and the response error code are kept from the reply.
        /// </summary>
        protected override void ParseResponse(byte[] responseData)
        {
            F6xTransientDetailedConfigurationResponse response = 
                (F6xTransientDetailedConfigurationResponse)CreateCommandResponse(
                responseData, typeof(F6xTransientDetailedConfigurationResponse));
            m_iError = response.Error;

            ResponseError = response.ResponseError;
        }

        #endregion

    }
}
