/*
 * Builds the variable-length detailed configuration request and reads the instrument's answer.
 * BuildCommand moves one write index through the buffer, laying out in order: a 37-byte fixed part
 * taken from F6xProtestDetailedConfigurationCommand, a 2-byte timer count, 8 bytes per timer, a
 * 2-byte source count, 14 bytes per source and a 4-byte trailer. ParseResponse takes the error
 * code and frequency limits from a 24-byte fixed part. It then reads NumberSourcesConfigured
 * 12-byte records and passes each record's range and resolution to Sources by source name. Sources
 * and Timers must therefore be filled before BuildCommand, and ParseResponse updates that same
 * Sources collection.
 */
using System;

namespace F6InterComm
{
    /// <summary>
    /// Configure output common parameters (frequencies and battery)
    /// Configure sources (resolution, range, AC/DC type)
    /// Configure timers -> state number when enabled and sense contact and value type of {frequency, voltage}
    /// 
    /// Configure the Sense Contact at the beginning.
    /// </summary>
    public class FCommandDetailedConfiguration : FCommand
    {
        /// <summary>
        /// Only this many bytes of the serialized header struct are copied, so the struct's layout
        /// must begin with these 37 bytes.
        /// </summary>
        private readonly int BaseCommandSize = 37;
        /// <summary>
        /// Counted twice in the size sum, once for the timer count and once for the source count.
        /// </summary>
        private readonly int CountSize = 2;
        private readonly int TimerConfigurationSize = 8;
        private readonly int SourceConfigurationSize = 14;
        private readonly int TrailerCommandSize = 4;
        /// <summary>
        /// In the response, source record i starts at 24 + 12*i.
        /// </summary>
        private readonly int DetailedConfigurationResponseSize = 24;
        private readonly int SourceConfiguredSize = 12;

        #region public properties

        public Int32 BaseFrequency
        {
            get { return _BaseFrequency; }
            set { _BaseFrequency = value; }
        }

        public Int32 AlternateFrequency
        {
            get { return _AlternateFrequency; }
            set { _AlternateFrequency = value; }
        }

        /// <summary>
        /// Sent as a 16-bit field, as are BatteryState, LogicOutputMask and SenseContact.
        /// </summary>
        public Int32 BatteryAmplitude
        {
            get { return _BatteryAmplitude; }
            set { _BatteryAmplitude = value; }
        }

        public ObsaroColF6000Constants.F6xBatteryState BatteryState
        {
            get { return _BatteryState; }
            set { _BatteryState = value; }
        }

        public Int32 LogicOutputMask
        {
            get { return _LogicOutputMask; }
            set { _LogicOutputMask = value; }
        }

        public ObsaroColF6000Constants.F6xSenseContact SenseContact
        {
            get { return _SenseContact; }
            set { _SenseContact = value; }
        }

        public string SenseSourceName
        {
            get { return _SenseSourceName; }
            set { _SenseSourceName = value; }
        }

        /// <summary>
        /// Held as a signed 64-bit value and cast to UInt64 when sent, the same as SenseDuration.
        /// </summary>
        public long SenseDelay
        {
            get { return _SenseDelay; }
            set { _SenseDelay = value; }
        }

        public long SenseDuration
        {
            get { return _SenseDuration; }
            set { _SenseDuration = value; }
        }

        /// <summary>
        /// Read-only reference: callers add entries before BuildCommand, and ParseResponse updates
        /// entries in it by name.
        /// </summary>
        public SourceConfigurationCollection Sources
        {
            get { return _Sources; }
        }

        public TimerConfigurationCollection Timers
        {
            get { return _Timers; }
        }

        /// <summary>
        /// Written as the first trailer field, 1 for true and 0 for false.
        /// </summary>
        public bool IsTimerMacro
        {
            get { return _IsTimerMacro; }
            set { _IsTimerMacro = value; }
        }

        // Response info
        public Int32 ResponseError
        {
            get { return _ResponseError; }
            set { _ResponseError = value; }
        }

        public string ErrorSourceName
        {
            get { return _ErrorSourceName; }
            set { _ErrorSourceName = value; }
        }

        /// <summary>
        /// ParseResponse fills this and the following limit properties from the fixed response
        /// part.
        /// </summary>
        public Int32 LowFrequencyLimit
        {
            get { return _LowFrequencyLimit; }
            set { _LowFrequencyLimit = value; }
        }

        public Int32 HighFrequencyLimit
        {
            get { return _HighFrequencyLimit; }
            set { _HighFrequencyLimit= value; }
        }

		public Int32 FrequencyResolution
        {
            get { return _FrequencyResolution; }
            set { _FrequencyResolution = value; }
        }

        public Int32 HighestHarmonic
        {
            get { return _HighestHarmonic; }
            set { _HighestHarmonic = value; }
        }

        #endregion

        #region private variables
        // Params
        private Int32 _BaseFrequency;
        private Int32 _AlternateFrequency;

        private Int32   _BatteryAmplitude;
        private ObsaroColF6000Constants.F6xBatteryState _BatteryState;

        private Int32 _LogicOutputMask;

        private ObsaroColF6000Constants.F6xSenseContact _SenseContact;
        private string  _SenseSourceName;
        private Int64   _SenseDelay;
        private Int64   _SenseDuration;

        private SourceConfigurationCollection _Sources = new SourceConfigurationCollection();
        private TimerConfigurationCollection _Timers = new TimerConfigurationCollection();

        private bool _IsTimerMacro;

        // Response info
        private Int32 _ResponseError;
        private string _ErrorSourceName;
        private Int32   _LowFrequencyLimit;
        private Int32   _HighFrequencyLimit;
        private Int32   _FrequencyResolution;
        private Int32   _HighestHarmonic;
        #endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public FCommandDetailedConfiguration() : base()
		{
			m_eCommand = F6xCommandNumber.F6xProtestDetailedConfiguration;
		}


        protected override byte[] BuildCommand()
        {
            // A struct local without new: every field must be assigned before it is passed to
            // CreateCommandPart, or the compiler rejects the call, so a new header field needs an
            // assignment here.
            F6xProtestDetailedConfigurationCommand command;

            command.Command = (byte)m_eCommand;

            // For 2 timers and 3 sources: 37 + 2*2 + 8*2 + 14*3 + 4 = 103 bytes.
            int commandSize = 
                BaseCommandSize + CountSize*2 + 
                TimerConfigurationSize * Timers.Count + 
                SourceConfigurationSize * Sources.Count + TrailerCommandSize;
            byte[] rawData = new byte[commandSize];

            command.BaseFrequency = (UInt32)BaseFrequency;
            command.AlternateFrequency = (UInt32)AlternateFrequency;
            command.BatteryAmplitude = (UInt16)BatteryAmplitude;
            command.BatteryState = (UInt16)BatteryState;
            command.LogicOutputMask = (UInt16)LogicOutputMask;
            command.SenseContact = (UInt16)SenseContact;
            command.SenseSourceName = CopySourceName(SenseSourceName);
            command.SenseDelay = (UInt64)SenseDelay;
            command.SenseDuration = (UInt64)SenseDuration;

            // base copy
            byte[] baseCommandPart = CreateCommandPart(command);
            // baseCommandPart must be at least 37 bytes long; any bytes past that are not sent.
            Array.Copy(baseCommandPart, rawData, BaseCommandSize);
            // index is the running write offset; each section below copies at index and then
            // advances it by its own size.
            int index = BaseCommandSize;

            // timers
            // copy count
            DetailedConfigurationCommandCount configurationCommandCount;
            // The count goes out as a UInt16, ahead of the timer records it describes.
            configurationCommandCount.Count = (UInt16)Timers.Count;
            byte[] configurationCount = CreateCommandPart(configurationCommandCount);
            Array.Copy(configurationCount, 0, rawData, index, CountSize);
            index += CountSize;

            // copy the timer array
            if (Timers.Count != 0)
            {
                // One struct is reused for every timer; all three fields are reassigned on each
                // pass, which also meets the definite-assignment rule.
                DetailedTimerConfigurationCommand timerConfiguration;
                foreach (TimerConfiguration timer in Timers)
                {
                    timerConfiguration.TimerName = CopySourceName(timer.Name);
                    timerConfiguration.TimerEnableAtStateNumber = (UInt16)timer.EnableAtStateNumber;
                    timerConfiguration.TimerSenseContact = (UInt16)timer.SenseContact;
                    byte[] timerConfigurationCommand = CreateCommandPart(timerConfiguration);
                    // Each timer record takes exactly 8 bytes of the buffer.
                    Array.Copy(timerConfigurationCommand, 0, rawData, index, TimerConfigurationSize);
                    index += TimerConfigurationSize;
                }
            }

            // sources
            // copy count
            configurationCommandCount.Count = (UInt16)Sources.Count;
            // The same count struct is reused for the source count. It sits right after the last
            // timer record, or right after the timer count when there are no timers.
            byte[] configurationCountX = CreateCommandPart(configurationCommandCount);
            Array.Copy(configurationCountX, 0, rawData, index, CountSize);
            index += CountSize;

            // copy the source array
            if (Sources.Count != 0)
            {
                DetailedSourceConfigurationCommand sourceConfiguration;
                foreach (SourceConfiguration source in Sources)
                {
                    sourceConfiguration.SourceName = CopySourceName(source.SourceLabel);
                    sourceConfiguration.SourceRange = (UInt32)source.SourceRange;
                    sourceConfiguration.AcOrDc = (UInt16)source.ACOrDCSource;
                    // Booleans become 1 or 0 in the record; IsPreset below uses the same mapping.
                    if (source.UseBaseFrequency)
                    {
                        sourceConfiguration.UseBaseFrequency = 1;
                    }
                    else
                    {
                        sourceConfiguration.UseBaseFrequency = 0;
                    }
                    if (source.IsPreset)
                    {
                        sourceConfiguration.IsPreset = 1;
                    }
                    else
                    {
                        sourceConfiguration.IsPreset = 0;
                    }
                    byte[] sourceConfigurationCommand = CreateCommandPart(sourceConfiguration);
                    // Each source record takes exactly 14 bytes.
                    Array.Copy(sourceConfigurationCommand, 0, rawData, index, SourceConfigurationSize);
                    index += SourceConfigurationSize;
                }
            }

            // trailer
            DetailedConfigurationTrailerCommand trailerConfiguration;
            if (IsTimerMacro)
            {
                trailerConfiguration.IsTimerMacro = 1;
            }
            else
            {
                trailerConfiguration.IsTimerMacro = 0;
            }
            // Set to zero so the trailer struct is fully assigned before it is serialized.
            trailerConfiguration.DummyData = 0;
            byte[] trailerCommandPart = CreateCommandPart(trailerConfiguration);
            // index is now commandSize - 4 (99 in the 103-byte example), so the trailer ends
            // exactly at the end of the array.
            Array.Copy(trailerCommandPart, 0, rawData, index, TrailerCommandSize);

            return rawData;
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xProtestDetailedConfigurationResponse response = 
                (F6xProtestDetailedConfigurationResponse)CreateCommandResponse(responseData,
                    typeof(F6xProtestDetailedConfigurationResponse));

            // Check if there are no errors
            m_iError = response.Error;

            // ResponseError is the command-specific result, kept apart from m_iError, which holds
            // the header's Error field.
            ResponseError = response.ResponseError;
            ErrorSourceName = RawDataManagement.ByteArrayToString(response.ErrorSourceName);
            // The frequency limits and resolution are cast to int from the response fields.
            LowFrequencyLimit = (int)response.LowFrequencyLimit;
            HighFrequencyLimit = (int)response.HighFrequencyLimit;
            FrequencyResolution = (int)response.FrequencyResolution;
            HighestHarmonic = response.HighestHarmonic;

            // try to parse the additional response
            Int16 numOfSources = response.NumberSourcesConfigured;
            // With zero sources, or a negative count, no records are read and Sources is left as
            // it was.
            if (numOfSources != 0)
            {
                // One buffer is reused for each record; each pass overwrites all 12 bytes.
                byte[] sourceConfigurationByteArray = new byte[SourceConfiguredSize];

                // responseData needs 24 + 12*n bytes, so three sources need 60.
                for (int i = 0; i < numOfSources; i++)
                {
                    // fill the SourceConfigurationByteArray for the current source with the data in responseData
                    Array.Copy(responseData,
                        DetailedConfigurationResponseSize + SourceConfiguredSize * i,
                        sourceConfigurationByteArray, 0, SourceConfiguredSize);
                    // create a SourceConfiguration and fill it from the SourceConfigurationByteArray    
                    DetailedSourceConfigurationResponse configurationStructure = new DetailedSourceConfigurationResponse();
                    configurationStructure = (DetailedSourceConfigurationResponse)
                        (RawDataManagement.ExtractStructure(sourceConfigurationByteArray, configurationStructure.GetType()));
                    string sourceString = RawDataManagement.ByteArrayToString(configurationStructure.SourceName);
                    // The decoded name is passed to Sources as the key for both the range update
                    // and the resolution update.
                    Sources.SetConfiguratedRange(sourceString, (int)configurationStructure.SourceRange);
                    Sources.SetConfiguratedResolution(sourceString, (int)configurationStructure.SourceResolution);
                }
            }
        }
    }
}
