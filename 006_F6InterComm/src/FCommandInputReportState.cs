/*
 * Serializes an input-report-state command into the byte layout the instrument expects and reads
 * back its error flags. The packed structs describe the fixed-size pieces: a source state entry,
 * the frequency block, an output setting entry and the trailer. BuildCommand marshals the header
 * and each piece through CreateCommandPart and copies them one after another into a single buffer
 * sized from the two collections. ParseResponse reads the reply into the base error code and
 * ResponseError. Callers fill the properties and collections before the command is built.
 */
using System;
using System.Runtime.InteropServices;

namespace F6InterComm
{
    /// <summary>
    /// Packed to 24 bytes: three value-type/value pairs of 6 bytes each, a 4-byte name and a 2-byte
    /// on flag. This must stay equal to SourceStateSize.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct InputReportStateCommandSourceState
    {
        [CLSCompliant(false)]
        public ushort AmplitudeValueType;
        [CLSCompliant(false)]
        public uint Amplitude;
        [CLSCompliant(false)]
        public ushort PhaseValueType;
        [CLSCompliant(false)]
        public uint Phase;
        [CLSCompliant(false)]
        public ushort HarmonicValueType;
        [CLSCompliant(false)]
        public uint Harmonic;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public byte[] SourceName;
        [CLSCompliant(false)]
        public ushort SourceOn;
    }

    /// <summary>
    /// Packed to 12 bytes, matching FrequencySize.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct InputReportStateCommandFrequency
    {
        [CLSCompliant(false)]
        public ushort BaseFrequencyValueType;
        [CLSCompliant(false)]
        public uint BaseFrequency;
        [CLSCompliant(false)]
        public ushort AlternateFrequencyValueType;
        [CLSCompliant(false)]
        public uint AlternateFrequency;
    }

    /// <summary>
    /// Six bytes, a 4-byte label followed by the 2-byte setting, matching OutputSettingSize.
    /// </summary>
    struct InputReportStateCommandOutputSetting
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public byte[] FrontPanelLabel;
        [CLSCompliant(false)]
        public ushort OutputSetting;
    }

    /// <summary>
    /// Packed to 14 bytes: two 4-byte ints, a 4-byte name and a 2-byte contact, matching
    /// TrailerCommandSize.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct InputReportStateTrailerCommand
    {
        public int LRExponentialFactor;
        public int LRExponentialScale;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public byte[] SenseSourceName;
        [CLSCompliant(false)]
        public ushort SenseContact;
    }

    public class FCommandInputReportState : FCommand
    {
        #region Fields

        long _Duration;
        short _NextState;
        short _TransitionState;
        short _SenseCheckState;
        ObsaroColF6000Constants.F6xValueType _BaseFrequencyValueType;
        int _BaseFrequency;
        ObsaroColF6000Constants.F6xValueType _AlternateFrequencyValueType;
        int _AlternateFrequency;
        int _LRExponentialFactor;
        int _LRExponentialScale;
        string _SenseSourceName;
        ObsaroColF6000Constants.F6xSenseContact _SenseContact;
        bool _ResponseError;

        /// <summary>
        /// Byte sizes of each serialized piece. BuildCommand copies exactly this many bytes from
        /// each marshalled struct, so each size must equal its struct's packed size.
        /// </summary>
        readonly int BaseCommandSize = 21;
        readonly int CountSize = 2;
        readonly int SourceStateSize = 24;
        readonly int FrequencySize = 12;
        readonly int TrailerCommandSize = 14;
        readonly int OutputSettingSize = 6;
        /// <summary>
        /// Created with the command and exposed read-only, so callers add entries rather than
        /// replace the collections.
        /// </summary>
        SourceStateCollection _SourceStates = new SourceStateCollection();
        OutputSettingCollection _OutputSettings = new OutputSettingCollection();
        #endregion

        #region Properties

        public long Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        public short NextState
        {
            get { return _NextState; }
            set { _NextState = value; }
        }

        public short TransitionState
        {
            get { return _TransitionState; }
            set { _TransitionState = value; }
        }

        public short SenseCheckState
        {
            get { return _SenseCheckState; }
            set { _SenseCheckState = value; }
        }

        public SourceStateCollection SourceStates
        {
            get { return _SourceStates; }
        }

        public OutputSettingCollection OutputSettings
        {
            get { return _OutputSettings; }
        }

        public ObsaroColF6000Constants.F6xValueType BaseFrequencyValueType
        {
            get { return _BaseFrequencyValueType; }
            set { _BaseFrequencyValueType = value; }
        }

        public int BaseFrequency
        {
            get { return _BaseFrequency; }
            set { _BaseFrequency = value; }
        }

        public ObsaroColF6000Constants.F6xValueType AlternateFrequencyValueType
        {
            get { return _AlternateFrequencyValueType; }
            set { _AlternateFrequencyValueType = value; }
        }

        public int AlternateFrequency
        {
            get { return _AlternateFrequency; }
            set { _AlternateFrequency = value; }
        }

        public int LRExponentialFactor
        {
            get { return _LRExponentialFactor; }
            set { _LRExponentialFactor = value; }
        }

        public int LRExponentialScale
        {
            get { return _LRExponentialScale; }
            set { _LRExponentialScale = value; }
        }

        public string SenseSourceName
        {
            get { return _SenseSourceName; }
            set { _SenseSourceName = value; }
        }

        public ObsaroColF6000Constants.F6xSenseContact SenseContact
        {
            get { return _SenseContact; }
            set { _SenseContact = value; }
        }

        public bool ResponseError
        {
            get { return _ResponseError; }
            set { _ResponseError = value; }
        }

        #endregion

        #region Constructors

        public FCommandInputReportState()
        {
            m_eCommand = F6xCommandNumber.F6xProtestInputReportState;
        }

        #endregion

        #region Protected methods

        protected override byte[] BuildCommand()
        {
            F6xProtestInputReportStateCommand stateCommand;
            stateCommand.Command = (byte)m_eCommand;

            // The buffer holds the header, two 2-byte counts, one entry per source state and per
            // output setting, the frequency block and the trailer. For example, 3 source states
            // and 2 outputs give 21 + 4 + 72 + 12 + 12 + 14 = 135 bytes.
            int iStateCommandSize = BaseCommandSize + (CountSize * 2) + (SourceStateSize * SourceStates.Count) +
                (OutputSettingSize * OutputSettings.Count) + FrequencySize + TrailerCommandSize;
            byte[] stateCommandData = new byte[iStateCommandSize];

            // Casts to the unsigned wire fields keep the bit pattern in an unchecked context, so a
            // negative value is sent as a large unsigned one.
            stateCommand.Duration = (ulong)Duration;
            stateCommand.NextState = NextState;
            stateCommand.TransitionState = TransitionState;
            stateCommand.SenseCheckState = SenseCheckState;
            stateCommand.NumberOfSourceStates = (ushort)SourceStates.Count;
            // Both of these header fields are always sent as the unused-state marker; no property
            // sets them.
            stateCommand.ReverseTransitionState = (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;
            stateCommand.NotSenseCheckState = (short)ObsaroColF6000Constants.F6xStateNumberUnusedState;

            byte[] headerData = CreateCommandPart(stateCommand);

            // Only the first BaseCommandSize bytes of the marshalled header are used.
            Array.Copy(headerData, stateCommandData, BaseCommandSize);

            int iCopyIndex = BaseCommandSize;

            InputReportStateCommandSourceState sourceStateCommand;

            // Source states are written back to back straight after the header, in collection
            // order.
            foreach (F6xSourceState sourceState in SourceStates)
            {
                sourceStateCommand.SourceName = CopySourceName(sourceState.SourceLabel);
                sourceStateCommand.SourceOn = (ushort)(sourceState.SourceOn ? 1 : 0);
                sourceStateCommand.AmplitudeValueType = (ushort)sourceState.AmplitudeValueType;
                sourceStateCommand.Amplitude = (uint)sourceState.Amplitude;
                sourceStateCommand.PhaseValueType = (ushort)sourceState.PhaseValueType;
                sourceStateCommand.Phase = (uint)sourceState.Phase;
                sourceStateCommand.HarmonicValueType = (ushort)sourceState.HarmonicValueType;
                sourceStateCommand.Harmonic = (uint)sourceState.Harmonic;

                byte[] sourceStateCommandData = CreateCommandPart(sourceStateCommand);

                Array.Copy(sourceStateCommandData, 0, stateCommandData, iCopyIndex, SourceStateSize);

                iCopyIndex += SourceStateSize;
            }

            // A count of zero is always written between the source states and the frequency block.
            DetailedConfigurationCommandCount count;
            count.Count = 0;

            byte[] countData = CreateCommandPart(count);
            Array.Copy(countData, 0, stateCommandData, iCopyIndex, CountSize);
            iCopyIndex += CountSize;

            InputReportStateCommandFrequency frequency;
            frequency.BaseFrequencyValueType = (ushort)BaseFrequencyValueType;
            frequency.BaseFrequency = (uint)BaseFrequency;
            frequency.AlternateFrequencyValueType = (ushort)AlternateFrequencyValueType;
            frequency.AlternateFrequency = (uint)AlternateFrequency;

            byte[] frequencyData = CreateCommandPart(frequency);
            Array.Copy(frequencyData, 0, stateCommandData, iCopyIndex, FrequencySize);
            iCopyIndex += FrequencySize;

            // The same count struct is reused to write the number of output settings just before
            // the settings themselves.
            count.Count = (ushort)OutputSettings.Count;
            byte[] outputSettingData = CreateCommandPart(count);
            Array.Copy(outputSettingData, 0, stateCommandData, iCopyIndex, CountSize);
            iCopyIndex += CountSize;

            InputReportStateCommandOutputSetting outputSetting;
            byte[] outputSettingCommandData;
            foreach (F6xOutputSetting setting in OutputSettings)
            {
                outputSetting.FrontPanelLabel = CopySourceName(setting.OutputLabel);
                outputSetting.OutputSetting = (ushort)(setting.OutputOn ? 1 : 0);

                outputSettingCommandData = CreateCommandPart(outputSetting);
                Array.Copy(outputSettingCommandData, 0, stateCommandData, iCopyIndex, OutputSettingSize);
                iCopyIndex += OutputSettingSize;
            }



            // The trailer closes the buffer, so no offset update follows it; the buffer was sized
            // to end exactly here.
            InputReportStateTrailerCommand trailer;
            trailer.LRExponentialFactor = LRExponentialFactor;
            trailer.LRExponentialScale = LRExponentialScale;
            trailer.SenseSourceName = CopySourceName(SenseSourceName);
            trailer.SenseContact = (ushort)SenseContact;

            byte[] trailerData = CreateCommandPart(trailer);
            Array.Copy(trailerData, 0, stateCommandData, iCopyIndex, TrailerCommandSize);

            return stateCommandData;
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xProtestInputReportStateResponse response =
                (F6xProtestInputReportStateResponse)CreateCommandResponse(responseData, typeof(F6xProtestInputReportStateResponse));

            m_iError = response.Error;
            // Only a value of exactly 1 is read as a response error.
            ResponseError = response.ResponseError == 1;
        }
        #endregion
    }
}
