/*
 * Defines the byte-exact layouts of messages exchanged with an F6 unit: an enum of command
 * numbers, then pairs of command and response structs grouped by command. Every struct uses
 * sequential layout with Pack = 1, so fields are marshaled in declaration order with no padding,
 * and each byte offset follows directly from the sizes of the fields before it. Each command
 * struct here starts with a Command byte, and each response struct starts with an Error byte
 * followed by a Command byte. Some headers are followed on the wire by a variable number of
 * fixed-size records that the header struct does not include, so Marshal.SizeOf covers only the
 * header. Multi-byte fields are marshaled in the host's byte order. Two interfaces at the end
 * define a color contract and a localized string lookup, separate from the message layouts.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace F6InterComm
{
    #region (F6GenericMessage) -- Generic command message
    /// <summary>
    /// Command number.
    /// 
    /// The user defined constants are used to identify command messages.
    /// An 8 bit unsigned number is used to define the command number.
    /// </summary>
    public enum F6xCommandNumber
    {
        /// <summary>
        /// Values are assigned explicitly because they are the codes carried in each message's
        /// Command byte. The enum is int-backed while those fields are byte, so a value is narrowed
        /// when it is stored. Every entry, 1 through 91, fits in that byte, and no entry has the
        /// value 0.
        /// </summary>
        F6xFrontPanelOutOfFocus = 1,
        F6xFrontPanelConfiguration = 2,
        F6xFrontPanelStatusRequest = 3,
        F6xFrontPanelSourceNumericValue = 4,
        F6xFrontPanelTurnSourcesOnOrOff = 5,
        F6xFrontPanelEnableOrDisableSource = 6,
        F6xFrontPanelSourceRangeUpOrDown = 7,
        F6xFrontPanelSourceFrequencyUpOrDown = 8,
        F6xFrontPanelSourceRequest = 9,
        F6xFrontPanelRampSetUpOrDown = 10,
        F6xFrontPanelSystemOutputOnOrOff = 11,
        F6xFrontPanelBatteryOnOrOff = 12,
        F6xFrontPanelFaultRotate = 13,
        F6xFrontPanelTimerStop = 14,
        F6xFrontPanelTimerReset = 15,
        F6xMemoryWrite = 16,
        F6xMemoryRead = 17,
        F6xMemoryLogicalOr = 18,
        F6xMemoryLogicalAnd = 19,
        F6xSignalMessage = 20,
        F6xEchoTest = 21,
        F6xFlashLoader = 22,
        F6xKeyCode = 23,
        F6xIPGet = 24,
        F6xIPSet = 25,
        F6xProtestBasicConfiguration = 26,
        F6xProtestDetailedConfiguration = 27,
        F6xProtestStartInputReport = 28,
        F6xProtestInputReportState = 29,
        F6xProtestEndInputReport = 30,
        F6xProtestRunInputReport = 31,
        F6xProtestConnectionCheck = 32,
        F6xProtestGetTimers = 33,
        F6xProtestGetMeasurements = 34,
        F6xProtestStatusRequest = 35,
        F6xProtestAbort = 36,
        F6xProtestSetBatteryVoltage = 37,
        F6xWriteEeprom = 38,
        F6xReadEeprom = 39,
        F6xOutputFixedValues = 40,
        F6xReadHardwarePresent = 41,
        F6xSetAmplifierConfiguration = 42,
        F6xGetSystemErrors = 43,
        F6xClearSystemErrors = 44,
        F6xCalculateEepromChecksum = 45,
        F6xTransientDownloadSessionStart = 46,
        F6xTransientDownloadSessionEnd = 47,
        F6xTransientWaveformStart = 48,
        F6xTransientWaveformFill = 49,
        F6xTransientWaveformEnd = 50,
        F6xTransientWaveformAbort = 51,
        F6xTransientWaveformVerify = 52,
        F6xTransientDetailedConfiguration = 53,
        F6xTransientRunTransient = 54,
        F6xTransientMonitorStatus = 55,
        F6xTransientGetTimers = 56,
        F6xTransientAbortTransientRun = 57,
        F6xAdcReset = 58,
        F6xAdcConvert = 59,
        F6xAdcRead = 60,
        F6xAdcWrite = 61,
        F6xConfigureLogicInput = 62,
        F6xDebugMode = 63,   // Debug mode to provide access to model independent hardware
        F6xProtestManualRampControl = 64,
        F6xGpsSetUtcMode = 65,
        F6xGpsGetTimeOfDay = 66,
        F6xGpsStatus = 67,
        F6xGpsGetUtcMode = 68,
        F6xGpsGetPositionMode = 69,
        F6xGpsSetPosition = 70,
        F6xGpsGetPosition = 71,
        F6xSetMeterType = 72,
        F6xSetMeterRange = 73,
        F6xSetMeterSampleRate = 74,
        F6xGetMeterResult = 75,
        F6xSetShoqMode = 76,
        F6xProtestExtendedBasicConfiguration = 77,
        /// <summary>
        /// Numbers 78 to 80 are held by placeholder names. Because every value is assigned
        /// explicitly, renaming or removing these entries changes no other code, but giving another
        /// command one of these numbers would make two names share a code.
        /// </summary>
        F6xUnusedCommand78 = 78,
        F6xUnusedCommand79 = 79,
        F6xUnusedCommand80 = 80,
        F6xUpdateDisplay = 81,
        F6xTransientStartInputReport = 82,
        F6xTransientInputReportState = 83,
        F6xTransientEndInputReport = 84,
        F6xAimGetResults = 85,
        F6xAimSetChannels = 86,
        F6xProtestSetSourceStayOnMask = 87,
        F6xAimGetSourceInfo = 88,
        F6xAimAbortRecording = 89,
        F6xGetMarketingIdentifier = 90,

        /// <summary>
        /// Equals one more than the highest command above, 90, so a check of value &lt;
        /// F6xLastCommandNumber admits every listed command.
        /// </summary>
        F6xLastCommandNumber = 91
    }
    #endregion

    #region (F6xAimSetChannels) Data Structures

    /// <summary>
    /// Packs to 87 bytes. The Command byte comes first, then five 16-bit fields at offsets 1 to 10,
    /// PreTrigger at 11, TriggerChannel at 15, TriggerSourceName at 17, TriggerThreshold at 21,
    /// AnalogRecordingMask at 25, twelve 4-byte names from 27 to 74, four 16-bit fields from 75 to
    /// 82 and SampleSize at 83. Without Pack = 1 the runtime could insert padding before the 32-bit
    /// fields, and every later offset would move.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xAimSetChannelsCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 RangeMask;
        [CLSCompliant(false)]
        public UInt16 TriggerSource;
        [CLSCompliant(false)]
        public UInt16 StateNumber;
        [CLSCompliant(false)]
        public UInt16 TransitionInput;
        [CLSCompliant(false)]
        public UInt16 TransitionType;
        [CLSCompliant(false)]
        public UInt32 PreTrigger;
        [CLSCompliant(false)]
        public UInt16 TriggerChannel;
        /// <summary>
        /// ByValArray with SizeConst = 4 marshals the name as 4 inline bytes, not as a pointer, so
        /// a label needing more than 4 bytes cannot fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] TriggerSourceName;
        [CLSCompliant(false)]
        public UInt32 TriggerThreshold;
        [CLSCompliant(false)]
        public UInt16 AnalogRecordingMask;
        /// <summary>
        /// The twelve name slots sit back to back, with SourceName n at offset 27 + 4·(n−1). For
        /// example, SourceName12 starts at 71 and ends at 74.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName7;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName9;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName10;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName11;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName12;
        [CLSCompliant(false)]
        public UInt16 DecimationFactor;
        [CLSCompliant(false)]
        public UInt16 LogicInMask;
        [CLSCompliant(false)]
        public UInt16 LogicInDry;
        [CLSCompliant(false)]
        public UInt16 LogicOutMask;
        /// <summary>
        /// SampleSize fills offsets 83 to 86 and closes the message, so Marshal.SizeOf of this
        /// struct is 87.
        /// </summary>
        [CLSCompliant(false)]
        public UInt32 SampleSize;
    }

    /// <summary>
    /// Four bytes: Error at 0, Command at 1 and ResponseError at 2 to 3. Many responses below share
    /// this exact 4-byte status shape.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xAimSetChannelsResponse
    {
        public byte Error;
        public byte Command;
        public UInt16 ResponseError;
    }

    #endregion

    #region (F6xEchoTest) Data Structures

    /// <summary>
    /// Seventeen bytes on the wire: the Command byte followed by 16 echo bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xEchoTestCommand
    {
        public byte Command;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] EchoData;
    };

    /// <summary>
    /// Eighteen bytes. The echoed data starts at offset 2 here but at offset 1 in the command, so a
    /// byte-for-byte comparison of the raw buffers must allow for that one-byte shift.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xEchoTestResponse
    {
        public byte Error;
        public byte Command;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] EchoData;
    }

    #endregion
    #region (F6xGetMarketingIdentifier) Data Structures

    /// <summary>
    /// A one-byte request that carries only the command number.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xGetMarketingIdentifierCommand
    {
        public byte Command;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xGetMarketingIdentifierResponse
    {
        public byte Error;
        public byte Command;
        /// <summary>
        /// The identifier occupies a fixed 128-byte field starting at offset 2, which makes the
        /// response 130 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] MarketingIdentifier;
    }

    #endregion

    #region (F6xIPSet) Data Structures

    /// <summary>
    /// Nine bytes: Command, then the 4-byte address at offset 1 and the 4-byte mask at offset 5.
    /// ByValArray copies elements in index order, so element 0 is the first byte on the wire for
    /// each field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xIPSet
    {
        public byte Command;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] IpAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SubnetMask;
    }

    /// <summary>
    /// Only the two header bytes come back. There is no ResponseError field, so Error is the only
    /// status this response carries.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xIPSetResponse
    {
        public byte Error;
        public byte Command;
    }

    #endregion

    #region (F6xProtestConnectionCheck) Data Structures
    /// <summary>
    /// F6xProtestConnectionCheckRequest
    /// 
    /// This message requests that an F6 confirm that
    /// it has an input report loaded, and to return the 
    /// test run result timers. 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestConnectionCheckCommand
    {
        public byte Command;
    }

    /// <summary>
    /// F6xProtestConnectionCheckResponse
    /// 
    /// This message requests that an F6 confirm that
    /// it has an input report loaded, and to return the 
    /// test run result timers. 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestConnectionCheckResponse
    {
        /// <summary>
        /// Twelve bytes in total: RunStatus at 2, the 32-bit RunTimer at 4, CurrentStateNumber at 8
        /// and NumberSourceErrors at 10.
        /// </summary>
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 RunStatus;
        public Int32 RunTimer;
        public Int16 CurrentStateNumber;
        public Int16 NumberSourceErrors;
    }
    #endregion

    #region (F6xProtestDetailedConfiguration) Data Structures

    /// <summary>
    /// Thirty-seven bytes. The two 32-bit frequencies sit at 1 and 5 and four 16-bit fields span 9
    /// to 16. The sense source name follows at 17 to 20, then the two 64-bit values at 21 and 29.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestDetailedConfigurationCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt32 BaseFrequency;
        [CLSCompliant(false)]
        public UInt32 AlternateFrequency;
        [CLSCompliant(false)]
        public UInt16 BatteryAmplitude;
        [CLSCompliant(false)]
        public UInt16 BatteryState;
        [CLSCompliant(false)]
        public UInt16 LogicOutputMask;
        [CLSCompliant(false)]
        public UInt16 SenseContact;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SenseSourceName;
        /// <summary>
        /// The 64-bit values start at odd offsets. Pack = 1 stops the runtime from padding to align
        /// them; with default packing SenseDelay would move from 21 to 24 and the struct would
        /// grow.
        /// </summary>
        [CLSCompliant(false)]
        public UInt64 SenseDelay;
        [CLSCompliant(false)]
        public UInt64 SenseDuration;
    }

    /// <summary>
    /// Twenty-four bytes. ResponseError is at 2 and ErrorSourceName at 4 to 7, followed by three
    /// 32-bit limits at 8, 12 and 16, HighestHarmonic at 20 and NumberSourcesConfigured at 22.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestDetailedConfigurationResponse
    {
        public byte Error;
        public byte Command;
        public UInt16 ResponseError;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] ErrorSourceName;
        public UInt32 LowFrequencyLimit;
        public UInt32 HighFrequencyLimit;
        public UInt32 FrequencyResolution;
        public UInt16 HighestHarmonic;
        public Int16 NumberSourcesConfigured;
    }

    #endregion

    #region (F6xProtestEndInputReport) Data Structures
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestEndInputReportCommand
    {
        public byte Command;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestEndInputReportResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xProtestExtendedBasicConfiguration) Data Structures
    /// <summary>
    /// Seventy-three bytes. ProtocolRevision is at 1 and InputLevelMask at 3, then twelve 4-byte
    /// names from 5 to 52. NumberOfInputs follows at 53, InputLabel at 55, InputNumber at 59,
    /// SlaveIP at 61, SlaveSubnetMask at 65 and SlaveSourceMask at 69.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestExtendedBasicConfigurationCommand
    {
        public byte Command;
        public Int16 ProtocolRevision;
        public Int16 InputLevelMask;
        /// <summary>
        /// SourceName n sits at offset 5 + 4·(n−1). For example, SourceName12 starts at 49 and ends
        /// at 52, just before NumberOfInputs.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName7;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName9;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName10;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName11;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName12;
        public Int16 NumberOfInputs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] InputLabel;
        public Int16 InputNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SlaveIP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SlaveSubnetMask;
        [CLSCompliant(false)]
        public UInt32 SlaveSourceMask;
    }

    /// <summary>
    /// Eight bytes: TerminalsChanged at 2, ProtocolRevision at 4 and ConfigurationValid at 6, all
    /// signed 16-bit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestExtendedBasicConfigurationResponse
    {
        public byte Error;
        public byte Command;
        public Int16 TerminalsChanged;
        public Int16 ProtocolRevision;
        public Int16 ConfigurationValid;
    }

    #endregion

    #region (F6xProtestGetTimers) Data Structures
    /// <summary>
    /// One 14-byte record: a 4-byte sense source name, the 64-bit TimerValue at offset 4 and the
    /// 16-bit TimerState at 12. This type has no Command or Error byte of its own.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTimerResultCommandPart
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SenseSource;
        public Int64 TimerValue;
        public Int16 TimerState;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestGetTimersCommand
    {
        public byte Command;
    }

    /// <summary>
    /// Marshal.SizeOf of this struct is 4 and covers only the header. A parser therefore reads the
    /// header first, then reads NumberOfTimers records at a 14-byte stride, where record i starts 4
    /// + 14·i bytes into the response. With 3 timers, the third record starts at 32 and the whole
    /// response is 4 + 3·14 = 46 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestGetTimersResponse
    {
        public byte Error;
        public byte Command;
        public Int16 NumberOfTimers;
        // This is followed by NumberOfTimers of F6xTimerResultCommandPart
    }

    #endregion

    #region (F6xProtestInputReportState) Data Structures
    /// <summary>
    /// Twenty-one bytes. The 64-bit Duration is at 1, five signed 16-bit state numbers span 9 to
    /// 18, and NumberOfSourceStates is at 19.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestInputReportStateCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt64 Duration;
        public Int16 NextState;
        public Int16 TransitionState;
        public Int16 ReverseTransitionState;
        public Int16 SenseCheckState;
        public Int16 NotSenseCheckState;
        public UInt16 NumberOfSourceStates;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestInputReportStateResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xProtestRunInputReport) Data Structures

    /// <summary>
    /// Nine bytes: RunControl at 1, then Hour, Minute and Second as 16-bit fields at 3, 5 and 7.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestRunInputReportCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 RunControl;
        public UInt16 Hour;
        public UInt16 Minute;
        public UInt16 Second;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestRunInputReportResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xProtestSetBatteryVoltage) Data Structures
    /// <summary>
    /// The same 4-byte Error, Command and ResponseError status shape.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestSetBatteryVoltageResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xProtestStartInputReport) Data Structures
    /// <summary>
    /// Three bytes: Command plus a 16-bit NumberOfStates at offset 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestStartInputReportCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 NumberOfStates;
    }

    /// <summary>
    /// Two bytes only, Error and Command, with no ResponseError field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xProtestStartInputReportResponse
    {
        public byte Error;
        public byte Command;
    }
    #endregion

    #region (CmdReadHardwarePresent) Data Structures

    /// <summary>
    /// Two bytes: Command and a one-byte Code. The SuppressMessage attributes only silence
    /// code-analysis rules, and making the fields internal instead of public has no effect on the
    /// marshaled layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1), SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1308:VariableNamesMustNotBePrefixed", Justification = "To comform to message specifications.")]
    internal struct F6xReadHardwarePresentCommand
    {
        internal byte Command;
        internal byte Code;
    }

    /// <summary>
    /// Thirty bytes. Five 32-bit fields sit at 2, 6, 10, 14 and 18, then LogicInWetMask at 22,
    /// Reserved at 24 and CpuID at 26. The struct is public but its fields are internal, so code
    /// outside this assembly can hold a value of this type but cannot read any of its fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1), SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1308:VariableNamesMustNotBePrefixed", Justification = "To comform to message specifications.")]
    public struct F6xReadHardwarePresentResponse
    {
        internal byte Error;
        internal byte Command;
        [CLSCompliant(false)]
        internal UInt32 HardwareMask;
        [CLSCompliant(false)]
        internal UInt32 Page;
        [CLSCompliant(false)]
        internal UInt32 ModelId;
        [CLSCompliant(false)]
        internal UInt32 Capability;
        [CLSCompliant(false)]
        internal UInt32 FirmwareVersion;
        [CLSCompliant(false)]
        internal UInt16 LogicInWetMask;
        /// <summary>
        /// Reserved fills offsets 24 to 25 and keeps CpuID at 26. Dropping it would move CpuID to
        /// 24 and shrink the struct to 28 bytes.
        /// </summary>
        [CLSCompliant(false)]
        internal UInt16 Reserved;
        [CLSCompliant(false)]
        internal UInt32 CpuID;
    }

    #endregion

    #region (CmdSetBatteryVoltage) Data Structures
    /// <summary>
    /// Five bytes: Command, then the 16-bit BatteryAmplitude at 1 and the 16-bit BatteryOn at 3.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xSetBatteryVoltageCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 BatteryAmplitude;
        [CLSCompliant(false)]
        public UInt16 BatteryOn;
    }
    #endregion

    #region (CmdStatusRequest) Data Structures

    /// <summary>
    /// Six bytes: a 4-byte label, then a signed 16-bit error mask at offset 4. It has no Command or
    /// Error byte, so it fits as a record inside a larger message rather than as a message of its
    /// own.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xSourceError
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceLabel;
        public Int16 SourceErrorsMask;
    }

    /// <summary>
    /// Ten bytes: a 4-byte name, the 32-bit Range at offset 4 and the 16-bit ACDC at 8. Like
    /// F6xSourceError, it carries no header bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xSourceInformation
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Name;
        public Int32 Range;
        public Int16 ACDC;
    }

    #endregion

    #region (F6xTransientDetailedConfiguration) Data Structures

    /// <summary>
    /// Eighty-nine bytes. TestName spans 1 to 64, followed by BatteryAmplitude at 65 and
    /// BatteryState at 67. StartSample is at 69, NumberOfSamplesToRun at 73, RunMode at 77,
    /// SampleRate at 79, FilterFrequency at 83 and FilterType at 87.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientDetailedConfigurationCommand
    {
        public byte Command;
        /// <summary>
        /// The name is a fixed 64-byte field. A name that encodes to fewer bytes leaves the rest of
        /// the array as it was, which for a new byte[64] is zeros, and anything longer than 64
        /// bytes cannot be carried.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] TestName;
        [CLSCompliant(false)]
        public UInt16 BatteryAmplitude;
        [CLSCompliant(false)]
        public UInt16 BatteryState;
        [CLSCompliant(false)]
        public UInt32 StartSample;
        [CLSCompliant(false)]
        public UInt32 NumberOfSamplesToRun;
        [CLSCompliant(false)]
        public UInt16 RunMode;
        [CLSCompliant(false)]
        public UInt32 SampleRate;
        [CLSCompliant(false)]
        public UInt32 FilterFrequency;
        [CLSCompliant(false)]
        public UInt16 FilterType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientDetailedConfigurationResponse
    {
        public byte Error;
        public byte Command;
        public UInt16 ResponseError;
    }

    #endregion

    #region (F6xTransientDownloadSessionEnd) Data Structures
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientDownloadSessionEndCommand
    {
        public byte Command;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientDownloadSessionEndResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xTransientDownloadSessionStart) Data Structures
    /// <summary>
    /// Both download session start and end are bare one-byte commands, and each is answered with
    /// the 4-byte status shape.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientDownloadSessionStartCommand
    {
        public byte Command;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientDownloadSessionStartResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xTransientEndInputReport) Data Structures
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientEndInputReportCommand
    {
        public byte Command;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientEndInputReportResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xTransientGetTimers) Data Structures

    /// <summary>
    /// Byte for byte this matches F6xTimerResultCommandPart: a 4-byte name, a 64-bit timer at 4 and
    /// a 16-bit state at 12, 14 bytes in all. Changing one of the two layouts without the other
    /// would make them differ.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientTimerResult
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SenseSource;
        public Int64 TimerValue;
        public Int16 TimerState;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientGetTimersCommand
    {
        public byte Command;
    }
    #endregion

    #region (F6xTransientInputReportState) Data Structures
    /// <summary>
    /// Thirty-one bytes. StartSample is at 1 and NumberOfSamples at 5, then five 16-bit state
    /// numbers span 9 to 18. LoopCount follows at 19, TransitionLabel at 23, TransitionContact at
    /// 27 and TransitionMode at 29.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientInputReportStateCommand
    {
        public byte Command;
        /// <summary>
        /// StartSample is signed while NumberOfSamples is unsigned, but both occupy 4 bytes, so the
        /// offsets do not depend on signedness.
        /// </summary>
        [CLSCompliant(false)]
        public Int32 StartSample;
        [CLSCompliant(false)]
        public UInt32 NumberOfSamples;
        public Int16 NextState;
        public Int16 TransitionState;
        public Int16 ReverseTransitionState;
        public Int16 SenseCheckState;
        public Int16 NotSenseCheckState;
        [CLSCompliant(false)]
        public UInt32 LoopCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] TransitionLabel;
        [CLSCompliant(false)]
        public UInt16 TransitionContact;
        [CLSCompliant(false)]
        public UInt16 TransitionMode;
   };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientInputReportStateResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xTransientMonitorStatus) Data Structures
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientMonitorStatusCommand
    {
        public byte Command;
    }

    /// <summary>
    /// Twenty-two bytes. RunStatus is at 2, SampleCount at 4 and the 64-bit RunTimer at 8 to 15,
    /// then two reserved 16-bit fields at 16 and 18, and NumberSourceErrors at 20.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientMonitorStatusResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 RunStatus;
        public Int32 SampleCount;
        [CLSCompliant(false)]
        public UInt64 RunTimer;
        /// <summary>
        /// The two reserved fields keep NumberSourceErrors at offset 20. Removing them would move
        /// it to 16, so it would be read from the wrong bytes.
        /// </summary>
        public Int16 Reserved0007;
        public Int16 Reserved0008;
        public Int16 NumberSourceErrors;
    }
    #endregion

    #region (F6xTransientRunTransient) Data Structures
    /// <summary>
    /// Nine bytes, laid out exactly like F6xProtestRunInputReportCommand: RunControl at 1, then
    /// Hour, Minute and Second at 3, 5 and 7.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientRunTransientCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 RunControl;
        public UInt16 Hour;
        public UInt16 Minute;
        public UInt16 Second;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientRunTransientResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xTransientStartInputReport) Data Structures

    /// <summary>
    /// This message returns the command parameter number.  This message does not include the command message data type or the parameter number.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct InputReportStateCommandCount
    {
        /// <summary>
        /// Marshal.SizeOf of this struct is 2, with Count at offset 0.
        /// </summary>
        [CLSCompliant(false)]
        public UInt16 Count;
    }

    /// <summary>
    /// Three bytes, the same shape as F6xProtestStartInputReportCommand: Command, then a 16-bit
    /// NumberOfStates at offset 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientStartInputReportCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 NumberOfStates;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientStartInputReportResponse
    {
        public byte Error;
        public byte Command;
    }
    #endregion

    #region (F6xTransientWaveformEnd) Data Structures
    /// <summary>
    /// Nine bytes: the 32-bit CheckSum at 1 and LastSampleNumberPlusOne at 5.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientWaveformEndCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt32 CheckSum;
        [CLSCompliant(false)]
        public UInt32 LastSampleNumberPlusOne;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientWaveformEndResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xTransientWaveformFill) Data Structures

    /// <summary>
    /// The fixed header is 9 bytes: Command, then NumberOfValues at 1 and StartSampleNumber at 5,
    /// both declared as uint, which is the same 4-byte type as UInt32. Marshal.SizeOf reports only
    /// these 9 bytes, so the samples that follow must be written separately, and this struct does
    /// not fix their encoding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1), SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1308:VariableNamesMustNotBePrefixed", Justification = "To comform to message specifications.")]
    internal struct F6xTransientWaveformFillCommand
    {
        internal byte Command;
        internal uint NumberOfValues;
        internal uint StartSampleNumber;
        // followed by individual samples
    }

    /// <summary>
    /// The same 4-byte status shape; ushort is the same type as UInt16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1), SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1308:VariableNamesMustNotBePrefixed", Justification = "To comform to message specifications.")]
    internal struct F6xTransientWaveformFillResponse
    {
        internal byte Error;
        internal byte Command;
        internal ushort ResponseError;
    }
    #endregion

    #region (F6xTransientWaveformStart) Data Structures
    /// <summary>
    /// Seventy-five bytes. TotalNumberOfSamples is at 1 and TypeOfWaveform at 5, followed by the
    /// 64-byte TestName at 7 to 70 and SourceName at 71 to 74.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientWaveformStartCommand
    {
        public byte Command;
        [CLSCompliant(false)]
        public UInt32 TotalNumberOfSamples;
        [CLSCompliant(false)]
        public UInt16 TypeOfWaveform;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] TestName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SourceName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientWaveformStartResponse
    {
        public byte Error;
        public byte Command;
        [CLSCompliant(false)]
        public UInt16 ResponseError;
    }
    #endregion

    #region (F6xTransientWaveformVerify) Data Structures

    /// <summary>
    /// F6xTransientWaveformVerifyCommand
    /// 
    /// This message requests that a waveform file be verified and that
    /// it  becomes the default loaded file. 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1), SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1308:VariableNamesMustNotBePrefixed", Justification = "To comform to message specifications.")]
    internal struct F6xTransientWaveformVerifyCommand
    {
        /// <summary>
        /// Seventy-nine bytes. The first 75 bytes are laid out like
        /// F6xTransientWaveformStartCommand (total count, type, 64-byte name and 4-byte label),
        /// followed by a 32-bit Checksum at offset 75.
        /// </summary>
        internal byte Command;
        internal uint TotalNumberOfValues;
        internal ushort TypeOfWaveform;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal byte[] TestName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal byte[] SourceLabel;
        internal uint Checksum;
    };

    /// <summary>
    /// F6xTransientWaveformVerifyResponse
    /// 
    /// This message requests that a waveform file be verified and that
    /// it  becomes the default loaded file. 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1), SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "To comform to message specifications."),
    SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1308:VariableNamesMustNotBePrefixed", Justification = "To comform to message specifications.")]
    internal struct F6xTransientWaveformVerifyResponse
    {
        internal byte Error;
        internal byte Command;
        internal UInt16 ResponseError;
    }
    #endregion

    #region (F6xTransientprotocol) Data Structures
    /// <summary>
    /// A 4-byte header laid out like F6xProtestGetTimersResponse. Each F6xTransientTimerResult is
    /// 14 bytes, so with NumberOfTimers = 2 the whole response is 4 + 2·14 = 32 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct F6xTransientprotocolResponse
    {
        public byte Error;
        public byte Command;
        public Int16 NumberOfTimers;
        // This is followed by NumberOfTimers of F6xTransientTimerResult
    }
    #endregion

    #region (IColorizable) Data Structures

    /// <summary>
    /// Exposed interface containing properties that control the display color of the control.  
    /// If the UseCustomColor property is set, the control will be drawn with the CustomColor.  
    /// If the UseCustomColor property is not set, the control will be drawn with the Default color.
    /// The current display color can be retrieved by reading the value of the DisplayColor property.
    /// </summary>
    public interface IColorizable
    {
        /// <summary>
        /// This property gets and sets the CustomColor property.
        /// </summary>
        System.Drawing.Color CustomColor { get; set; }
        /// <summary>
        /// This property gets and sets the Default Color.
        /// </summary>
        System.Drawing.Color DefaultColor { get; set; }
        /// <summary>
        /// This property gets and sets the value that indictes which color, the custom 
        /// color or the Default Color, will be used.
        /// </summary>
        bool UseCustomColor { get; set; }
        /// <summary>
        /// Indicates the current display color.
        /// </summary>
        System.Drawing.Color DisplayColor { get; }
        /// <summary>
        /// Event raised when the display color changes.
        /// </summary>
        event ColorChangedEventHandler DisplayColorChanged;
    }

    #endregion

    #region (Localization) Data Structures

    /// <summary>
    /// Interface for language independent string retrieval.
    /// 
    /// Implementers of this interface will allow other classes to request
    /// localized resources by language independent keys. 
    /// </summary>
    public interface ILocalizedStringProvider
    {
        /// <summary>
        /// Retrieve localized strings.
        /// 
        /// Strings are identified by keys.
        /// </summary>
        /// <param name="sKey">String key</param>
        /// <returns>Localized string</returns>
        string GetString(string sKey);
    }
    #endregion
}
