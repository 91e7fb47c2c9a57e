/*
 * Enums and numeric constants that the F6000 command code uses as protocol values: run status,
 * sense contact codes, value types, state number codes and protocol limits. The explicit enum
 * numbers are the codes placed in command fields, so changing a number changes what is sent.
 * Special state numbers are negative and are cast to short when put into a command's NextState or
 * TransitionState.
 */
using System;

namespace F6InterComm
{
	// ReSharper disable InconsistentNaming
	public class ObsaroColF6000Constants
	// ReSharper restore InconsistentNaming
	{
		/// <summary>
		/// Revisions are numbered from zero, so F6xRevision3 is 2; F6xCurrentProtocolRevision names
		/// it.
		/// </summary>
		public enum F6xProtocolRevision
		{
			F6xInvalid = -1,
			F6xRevision1 = 0,
			F6xRevision2 = 1,
			F6xRevision3 = 2,
		};

		public enum F6xRangeACOrDC
		{
			F6xRangeAC = 0,
			F6xRangeDC = 1,
		};

		public enum F6xValueType
		{
			F6xInherit = 0,
			/// <summary>
			/// F6xSet (1) is the value type the state commands use for frequency, amplitude, phase
			/// and harmonic.
			/// </summary>
			F6xSet = 1,
			F6xAction = 2
		};

		public enum F6xTriggerSource
		{
			F6xAlwaysOn = 0,
			F6xOnStateEntry = 1,
			F6xOnTransition = 2,
			F6xOnSourceLevel = 3,
			F6xOnAnalogLevel = 4
		};

		public enum F6xBatteryState
		{
			F6xBatteryOff = 0,
			F6xBatteryOn = 1,
			F6xBatteryInherit = 2,
		};

		public enum F6xBatteryAmplitude
		{
			F6xBatteryAmplitude48Volts = 0,
			F6xBatteryAmplitude125Volts = 1,
			F6xBatteryAmplitude250Volts = 2,
			F6xInheritBatteryAmplitude = 3
		};

		public enum F6xSystemError
		{
			F6xCurrentMonitor = 0,
			F6xVoltageMonitor = 1,
			F6xOpenGroundDetector = 2,
			F6xLogicOutput = 3,
			F6x12VoltFailMonitor = 4,
			F6xHighVoltageHeartbeat = 5,
			F6xFanFlowMonitor = 6,
			F6xLostPulsePerSecond = 7,
			F6xWaveFormUnderRun = 8,
			F6xModeError = 9,
			F6xSourceDisabled = 10,
			F6xOverTemperature1 = 11,
			F6xOverTemperature2 = 12,
			F6xOverTemperature3 = 13,
			F6xOverTemperature4 = 14,
			F6xOverTemperature5 = 15,
			F6xOverTemperature6 = 16,
			F6xMissingAnalogIOBoard = 17,
			F6xMissingDigitalIOBoard = 18,
			F6xControlPanelModeDisabled = 19,
			F6xMacroModeDisabled = 20,
			F6xNoConvertibleSources = 21,
			F6xRev0ProtocolRequired = 22,
			F6x12SourcesRequired = 23,
			F6xMeteringRequired = 24,
			F6xLRClip = 25,
		};

		/// <summary>
		/// Each member is one bit, so a detected set is an OR of them: a power supply with an
		/// analog board is 1 | 4 = 5, and Unknown (0) means no bit is set.
		/// </summary>
		[Flags]
		public enum F6xDetectedHardwareBoards
		{
			Unknown = 0,
			PowerSupply = 1,
			LogicIO = 2,
			AnalogIO = 4,
			IAmplifier1 = 8,
			IAmplifier2 = 0x10,
			IAmplifier3 = 0x20,
			VIAmplifier1 = 0x40,
			VIAmplifier2 = 0x80,
			VIAmplifier3 = 0x100,
			IAmplifier4 = 0x200,
			IAmplifier5 = 0x400,
			IAmplifier6 = 0x800,
			AnalogInputMeasurement = 0x2000,
			VariableBatterySimulator = 0x10000
		};

		/// <summary>
		/// There are no explicit values, so members count from 0 in order: F6150 is 1 and F6350 is
		/// 7, and inserting a member renumbers those after it.
		/// </summary>
		public enum F6xModelId
		{
			Unknown,
			F6150,
			F6150A,
			F6150B,
			F6150C,
			F6150S,
			F6300,
			F6350
		};

		public enum F6xWhenToRun
		{
			F6xWtrImmediate = 0,
			F6xWtrGoAt = 1,
			F6xWtrPresetUntil = 2,
		};

		/// <summary>
		/// The polling loops in F6000StateSimulationExecute stop only at F6xIdle (2).
		/// </summary>
		public enum F6xRunStatus
		{
			F6xWaitingToRun = 0,
			F6xRunning = 1,
			F6xIdle = 2
		};

		public enum F6xTransientRunMode
		{
			F6xRunOnce = 0,
			F6xRunContinuous = 1
		};

		public enum F6xTransientTransitionMode
		{
			F6xTransientTransitionModeEndLoop =0,
			F6xTransientTrnasitionModeImmediate =1,
		};

		public enum F6xTypeOfWaveform
		{
			F6xWaveformAnalog = 1,
			F6xWaveformDigital = 2
		};

		public enum F6xTimingState
		{
			F6xTimingReset = 0,
			F6xTimingRunning = 1,
			F6xTimingStopped = 2,
		};

		public enum F6xConfigurationResponseError
		{
			F6xNoError = 0,
			F6xSourceNotFound = 1,
			F6xAmplitudeRangeError = 2,
		};

		public enum F6xTransientResponseError
		{
			F6xNoError = 0,
			F6xNoEndReceived = 1,
			F6xOutOfMemory = 2,
			F6xOutOfSequence = 3,
			F6xNoStartReceived = 4,
			F6xNotPresent = 5,
			F6xWaveformTypeError = 6,
			F6xCrcError = 7,
			F6xSizeError = 8,
		};

		/// <summary>
		/// A plain cast: a value outside 0 to 8 becomes an unnamed enum value instead of raising an
		/// error. CLSCompliant(false) is needed because ushort is not CLS-compliant.
		/// </summary>
		[CLSCompliant(false)]
		public static F6xTransientResponseError ConvertToTransientReponseError(ushort value)
		{
			return (F6xTransientResponseError) value;
		}

		/// <summary>
		/// DetermineSenseContact picks codes 1 to 12 from input type and event; 0 is sent for
		/// states without a transition.
		/// </summary>
		public enum F6xSenseContact
		{
			F6xNoSenseContact = 0,
			F6xSenseOpenClose = 1,
			F6xSenseCloseOpen = 2,
			F6xSenseOnOff = 3,
			F6xSenseOffOn = 4,
			F6xSenseOpenCloseOpen = 5,
			F6xSenseCloseOpenClose = 6,
			F6xSenseOnOffOn = 7,
			F6xSenseOffOnOff = 8,
			F6xSense15VoltsOnOff = 9,
			F6xSense15VoltsOffOn = 10,
			F6xSense15VoltsOnOffOn = 11,
			F6xSense15VoltsOffOnOff = 12,
		};

		public enum F6xInputSense
		{
			F6xCloseOpen = 0,
			F6xOpenClose = 1,
		};

		public enum F6xTransientFilterType
		{
			F6xFilterBypass = 0,
			F6xFilterLowPass = 1
		};

		#region revision independent constants

		public const int F6xSourceNameLength = 4;

		public const int F6xCommunicationSourceNameLength = 8;
		public const int F6xMarketingIdentifierLength = 128;
		public const int F6xMaximumInputs = 8;
		public const int F6xMaximumSources = 12;
		public const int F6xMaximumTimers = 8;

		public const int F6xMaximumFillSamples = 495;

		public static readonly F6xProtocolRevision F6xCurrentProtocolRevision = F6xProtocolRevision.F6xRevision3;

		/// <summary>
		/// This constant means: there were some problematic on the system side formerly it was: public static readonly int F6xMaxStates = 2000;
		/// </summary>
		public static readonly int F6xMaxStates = 99;

		public static readonly int F6xMaxActions = 1;

		/// <summary>
		/// These two constants are used together in the ramp factor exp(-F6xLRDefaultDeltaTime / T)
		/// × 2^F6xLRDefaultExpScale, where T is the state's LRTime divided by 1000; the scale 15
		/// gives 2^15 = 32768.
		/// </summary>
		public const double F6xLRDefaultDeltaTime = 0.1;

		public const double F6xLRDefaultExpScale = 15d;

		public static readonly byte SystemError = 128;

		public static readonly int F6xMaximumMessageSize = 1024;

		/// <summary>
		/// Short values matching F6xBatteryAmplitude member for member, plus -1 for zero volts;
		/// F6xInheritBatteryAmplitude (3) is what the execute code sets as the battery amplitude.
		/// </summary>
		public static readonly short F6xBatteryAmplitude0Volts = -1;
		public static readonly short F6xBatteryAmplitude48Volts = 0;
		public static readonly short F6xBatteryAmplitude125Volts = 1;
		public static readonly short F6xBatteryAmplitude250Volts = 2;
		public static readonly short F6xInheritBatteryAmplitude = 3;

		#endregion

		public static readonly int F6xRevisionLength = 32;

		#region state number states

		/// <summary>
		/// Negative codes stand for special state targets: the execute code uses -1 for unused
		/// sense and transition states, -8 to advance to the next state and -4 after the last.
		/// </summary>
		public static readonly int F6xStateNumberUnusedState = -1;

		public static readonly int F6xStateNumberEnd1 = -2;

		public static readonly int F6xStateNumberEnd2 = -3;

		public static readonly int F6xStateNumberEnd3 = -4;
		public static readonly int F6xStateNumberEnd4 = -5;

		public static readonly int F6xStateNumberError1 = -6;

		public static readonly int F6xStateNumberError2 = -7;

		public static readonly int F6xStateNumberNext = -8;
		public static readonly int F6xStateNumberError3 = -9;

		public static readonly int F6xStateNumberError4 = -10;

		/// <summary>
		/// An alias, so invalid and unused state share -1.
		/// </summary>
		public static readonly int F6xStateNumberInvalid = F6xStateNumberUnusedState;

		#endregion state number states

		public ObsaroColF6000Constants()
		{
		}
	}
}
