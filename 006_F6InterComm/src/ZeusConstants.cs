using System;
using System.Resources;
using System.Reflection;

namespace F6InterComm
{
    #region Enums

    /// <summary>
    /// Only MV250 to V250 map to range codes 0 to 3 in AimSetup, so inserting a member changes no
    /// codes, but only these four are recognised.
    /// </summary>
    public enum EAnalogRange
    {
        Undefined,
        MV250,
        V2dot5,
        V25,
        V250,
    }

    public enum EBitPairState
    {
        b00,
        b01,
        b10,
        b11,
    }

    public enum EClockDrivers
    {
        Undefined,
        Crystal,
        LineSynchronization,
        ExternalSine,
        ExternalTransient,
        SatelliteSine,
        SatelliteTransient,
    }

    public enum ECompareType
    {
        Equal,
        NotEqual,
        Greater,
        GreaterEqual,
        Less,
        LessEqual,
    }

    public enum EDataType
    {
        Undefined,
        Boolean,
        Quality,
        BitPair,
        BitString,
    }

    public enum EDefaultState
    {
        Open,
        Closed,
    }

    public enum EDigitalState
    {
        OffOpen,
        OnClose,
    }

    public enum EDisplayUnitsAngularVelocity
    {
        DegreesPerSecond,
        RadiansPerSecond,
    }

    public enum EDisplayUnitsCurrent
    {
        Amps,
    }

    public enum EDisplayUnitsLength
    {
        Millimeters,
        Feet,
        Inches,
    }

    public enum EDisplayUnitsLinearVelocity
    {
        MetersPerSecond,
        MillimetersPerSecond,
        FeetPerSecond,
        InchesPerSecond,
    }

    public enum EDisplayUnitsRotation
    {
        Degrees,
        Radians,
    }

    public enum EDisplayUnitsTime
    {
        Milliseconds,
        Cycles,
    }

    public enum EDisplayUnitsVoltage
    {
        Volts,
    }

    public enum EObsaroSharedMainTabs
    {
        Files,
        Help,
    }

    public enum EObsaroSharedTestTabs
    {
        Notes,
    }


    /// <summary>
    /// Each option has its own bit, so one value can hold several installed options.
    /// </summary>
    [Flags]
    public enum EF6xHardwareOptions : int
    {
        Unknown = 0x00000000,
        F6810   = 0x00000001,       //  Single phase amp, multi core 400W (measure 100W) & power computer maths
        F6885   = 0x00000002,       //  single phase amp, 50W, 4mA conveter units, PC maths & core 3 measure kit   (4mA is P & 20mA is Q.. Requires core #3 Measure kit)
        F6895   = 0x00000004,       //  single phase amp 200W, CM & PM electro mech outputs, core 3 Measure Kit, 'Is', 'Vs', 'Vc', & '-Vc' outputs.
        F6909   = 0x00000008,       //  Binary output module, 6 groups of 7 bits + switchable 8th bit.
        F6910   = 0x00000010,       //  Binary input module, 122 VDC, > 6 VDC detection
        F6865   = 0x00000020,       //  Binary input module. Pin 1    = Input 1 & Opto input 2 , Pin 2 = -ve ground & opto input 1 , (Opto only)
        F6920   = 0x00000040,       //  Binary input module. Pin 1    = Input 1 & Pin 34 input 2 , Pin 17 = -ve ground  contact & active modes, (active @ 1.5V)
        F6800   = 0x00000080,       //  F6800 Binary Output module, 28 states plus 4 unused binary outputs.
        F6812   = 0x00000100,       //  Single phase 1200W Amplifier Unit   No maths no Local transducer Power
        F6816   = 0x00000200,       //  Three phase 1200W Amplifier Unit   No maths no Local transducer Power
        F6020   = 0x00000400,       //  Single phase amplifier.   40W, Power Computer Maths & Local transducer power & Pulse Xducer Inputs 
        F6010   = 0x00000800,       //  Three phase amplifier.   3 x 40W, Power Computer Maths & Local transducer power
        F6002   = 0x00001000,       //  Three phase amplifier.   3 x 200W, No Maths, No Local transducer power.
        F6001   = 0x00002000,       //  Single phase amplifier.   200W, No Maths, No Local transducer power.
        F6820   = 0x00004000,       //  Contact input matrix 28 states.
        F6825   = 0x00008000,       //  Conference call input matrix and pilot lamp.
        F6875   = 0x00010000,       //  Timing input module-two opto isolated inputs and two free contacts on P34
        F6842   = 0x00020000,       //  Electromechanical output module
        F6860   = 0x00040000,       //  Digital input module.16 inputs for digital tripping input.
        F6841   = 0x00080000,       //  Opto output module. (32 outputs using EL 941 relays and F6948 output interconnect.
        F6843   = 0x00100000,       //  Pivot output module
        F6844   = 0x00200000,       //  3 x 10W voltage outputs. Each sourcing +ve and -ve different voltages 0 to 5.60V
        F6845   = 0x00400000,       //  3 x 10W current outputs. Each sourcing +ve and -ve different current 0 to 2.8A
        F6870   = 0x00800000,       //  Analog input module. 2 X 1.5V Channels to 6 x  400V Channel (+ve & -ve)
        F6835   = 0x01000000,       //  Operated by LogicOutB (Opto), Closed by LogicOutA (Active)
        F6005   = 0x02000000,       //  Two-way Amplifier Group underlying hardware Wariant with the option to run as two independent channels.  Two instruments in one box.  1 phase per group but others are 3 phase
        F6003   = 0x04000000,       //  VV high Current three-phase three channel Amplifier Unit  3@ 400W/105V (300VA), 15A/30A per phase
        F6803   = 0x08000000,       //  Binary output module
        F6011   = 0x10000000,       //  Three phase amplifier.   3 x 40W, Universal hardware set plus Power Computer Maths & Local transducerpower & single general purpose opto in
        F6351   = 0x20000000,       //  Binary output Module
    };

    public enum EFilePanelTab
    {
        Undefined,
        Browser,
        Recent,
    }
    
    public enum EFilesTab
    {
        Files,
        MRU,
    }

    public enum EHelpTab
    {
        undefined,
        Contents,
        Index,
        Search,
        About,
    }

    public enum EInstrument
    {
        Undefined,
        F6150,
        F6150A,
        F6300,
    }


    public enum ELegacyMotionUnits
    {
        English,
        Metric,
        Degrees,
    }

    public enum ELineFrequency
    {
        Hertz60,
        Hertz50,
        Hertz25,
        Custom,
    }

    public enum ELogicOut
    {
        Undefined,
        Open,
        Closed,
    }

    public enum EMessageType
    {
        Gsse,
        Goose,
    }

    public enum ENotesType
    {
        TestResult,
        TestPlan,
        NA,
    }

    public enum EPBTransitionMode
    {
        SenseImmediate,
        SenseEndLoop,
    }

    public enum EPhase
    {
        Undefined,
        A,
        B,
        C,
        N,
    }

    public enum EPhaseNaming
    {
        ABC,
        RST,
        P048,
        P123,
        RYB,
    }

    public enum EPlaybackRunMode
    {
        Once,
        Continuous,
    }

    public enum EPreferenceTab
    {
        Tbd,
    }

    public enum ERecordingTrigger
    {
        Immediate,
        State,
        Digital,
        Analog,
        Source,
    }

    public enum EResult
    {
        Undefined,
        NoOperation,
        Operation,
        Pass,
        Fail,
    }

    public enum ERotation
    {
        Normal,
        Reverse,
    }

    public enum ERunMode
    {
        Immediate,
        GoAt,
        PresetUntil,
    }

    public enum ESampling
    {
        Undefined,
        K2,
        K5,
        K10,
    }

    public enum EScaleType
    {
        Primary,
        Secondary,
    }

    public enum EScaleUnits
    {
        kA,
        A,
        kV,
        V,
    }

    public enum ESeverity
    {
        Undefined,
        Information,
        Warning,
        Urgent,
    }

    public enum ESource
    {
        Undefined,
        Voltage,
        Current,
        Transient,
        Battery,
    }

    public enum EStatus
    {
        Undefined,
        Normal,
        Terminated,
    }

    public enum ETest
    {
        Undefined,
        DynamicStateSimulation,
        TransientPlayback,
        Recording,
    }

    public enum ETimeBindingUnits
    {
        Seconds,
        Milliseconds,
        Cycles,
        Microseconds,
    }

    public enum ETimeUnits
    {
        Undefined,
        Seconds,
        MilliSeconds,
        Cycles,
    }

    public enum ETolerance
    {
        Undefined,
        Percent,
        Absolute,
    }

    public enum ETransducer
    {
        Linear,
        Rotary,
    }

    public enum ETravel
    {
        Linear,
        Angular,
    }

    /// <summary>
    /// Only OnClose_OffOpen_OnClose is singled out when a digital trigger is built; every other
    /// member is sent with the same sense.
    /// </summary>
    public enum ETriggerEvent
    {
        Undefined,
        OnClose_OffOpen,
        OffOpen_OnClose,
        OnClose_OffOpen_OnClose,
        OffOpen_OnClose_OffOpen,
    }

    public enum ETrueFalse
    {
        True,
        False,
    }

    public enum EUnits
    {
        Custom,
        milliV,
        V,
        kV,
        MV,
        milliA,
        A,
        kA,
        MA,
    }

    public enum EUnitsType
    {
        Time,
        Length,
        Rotation,
        AngularVelocity,
        LinearVelocity,
        Current,
        Voltage,
    }

    public enum EWiredInput
    {
        Undefined,
        Contact,
        Potential1dot5,
        Potential15,
    }

    public enum EZeroCrossings
    {
        Undefined,
        System,
        Source,
    }

    #endregion
}
