/*
 * Holds the session's display and import preferences, which are stored in the registry, and
 * derives number formats, decimal places and unit conversion factors from the chosen units. It
 * also keeps a most-recently-used list in numbered registry values, and defines application-wide
 * globals, two device commands that pack a request struct and unpack a reply, a digital channel
 * whose samples serialize run-length encoded, and a base class for test plans. SessionPreferences
 * loads by calling the base load and then its per-setting readers, and saves by calling its
 * per-setting writers and then the base save. The format strings, precisions and conversion
 * factors are computed on every read from the current unit fields, so they follow a change at
 * once. TestPlanBase shares one SessionPreferences object across all plans through a static field.
 */
using System;

namespace F6InterComm
{
    /// <summary>
    /// Each setting pairs a public property with a private field and with a registry value whose
    /// name is fixed in its RR/RW helper pair below. The RR helper reads the value into the field,
    /// and the RW helper writes it from the field.
    /// </summary>
    public class SessionPreferences : PreferencesBase
    {  
        public ELineFrequency LineFrequency
        {
            get { return m_eLineFrequency; }
            set { m_eLineFrequency = value; }
        }
        
        /// <summary>
        /// Enum fields without an initializer start at the member whose underlying value is 0, and
        /// keep it until a registry read assigns them.
        /// </summary>
        private ELineFrequency m_eLineFrequency;

        public EPhaseNaming PhaseNaming
        {
            get { return m_ePhaseNaming; }
            set { m_ePhaseNaming = value; }
        }
        
        private EPhaseNaming m_ePhaseNaming;

        public ERotation PhaseRotation
        {
            get { return m_eRotation; }
            set { m_eRotation = value; }
        }
        
        private ERotation m_eRotation;

        public EDisplayUnitsTime UnitsTime
        {
            get { return m_eUnitsTime; }
            set { m_eUnitsTime = value; }
        }
        
        private EDisplayUnitsTime m_eUnitsTime;

        public EDisplayUnitsLength UnitsLength
        {
            get { return m_eUnitsLength; }
            set { m_eUnitsLength = value; }
        }
        
        private EDisplayUnitsLength m_eUnitsLength;

        public EDisplayUnitsLinearVelocity UnitsLinVelocity
        {
            get { return m_eUnitsLinVelocity; }
            set { m_eUnitsLinVelocity = value; }
        }
        
        private EDisplayUnitsLinearVelocity m_eUnitsLinVelocity;

        public EDisplayUnitsAngularVelocity UnitsAngVelocity
        {
            get { return m_eUnitsAngVelocity; }
            set { m_eUnitsAngVelocity = value; }
        }
        
        private EDisplayUnitsAngularVelocity m_eUnitsAngVelocity;

        public EDisplayUnitsRotation UnitsRotation
        {
            get { return m_eUnitsRotation; }
            set { m_eUnitsRotation = value; }
        }

        private EDisplayUnitsRotation m_eUnitsRotation;

        public EDisplayUnitsCurrent UnitsCurrent
        {
            get { return m_eUnitsCurrent; }
            set { m_eUnitsCurrent = value; }
        }
        
        private EDisplayUnitsCurrent m_eUnitsCurrent;

        public EDisplayUnitsVoltage UnitsVoltage
        {
            get { return m_eUnitsVoltage; }
            set { m_eUnitsVoltage = value; }
        }
        
        private EDisplayUnitsVoltage m_eUnitsVoltage;

        public bool AcceptDefaultChannelAssignments
        {
            get { return m_bDefaultChannelAssignments; }
            set { m_bDefaultChannelAssignments = value; }
        }

        private bool m_bDefaultChannelAssignments;

        public bool ReportImportWarnings
        {
            get { return m_bReportImportWarnings; }
            set { m_bReportImportWarnings = value; }
        }

        /// <summary>
        /// C# runs field initializers before the base constructor, so this true (and the other
        /// initialized defaults below) is already set if the base constructor calls the
        /// LoadAllRegistrySettings override. It is also the value passed as the second argument to
        /// RegistryRead for this setting.
        /// </summary>
        private bool m_bReportImportWarnings = true;

        public bool ReportDroppedChannels
        {
            get { return m_bReportDroppedChannels; }
            set { m_bReportDroppedChannels = value; }
        }

        private bool m_bReportDroppedChannels = true;

        public bool ReportUnsupportedParams
        {
            get { return m_bReportUnsupportedParams; }
            set { m_bReportUnsupportedParams = value; }
        }

        private bool m_bReportUnsupportedParams = true;

        public bool ReportUnsupportedTimingEv
        {
            get { return m_bReportUnsupportedTimingEv; }
            set { m_bReportUnsupportedTimingEv = value; }
        }

        private bool m_bReportUnsupportedTimingEv;

        public bool UseCustomChannelColors
        {
            get { return m_bUseCustomChannelolors; }
            set { m_bUseCustomChannelolors = value; }
        }
        
        private bool m_bUseCustomChannelolors = true;

        public bool UseNumbersForISources
        {
            get { return m_bUseNumbersForISources; }
            set { m_bUseNumbersForISources = value; }
        }
        
        private bool m_bUseNumbersForISources;

        public int PurgeDays
        {
            get { return m_icPurgeDays; }
            set { m_icPurgeDays = value; }
        }
        
        /// <summary>
        /// The default is 10. No range is enforced here, so a zero or negative count is stored and
        /// returned as given.
        /// </summary>
        private int m_icPurgeDays = 10;

        public decimal CustomLineFrequency
        {
            get { return m_oCustomLineFrequency; }
            set { m_oCustomLineFrequency = value; }
        }

        /// <summary>
        /// CyclesReferenceFrequency converts this decimal to double only when LineFrequency is
        /// Custom. A value of zero or less there makes UnitsConversionFactor use the 20000 cycle
        /// fallback.
        /// </summary>
        private decimal m_oCustomLineFrequency = 60m;

        public bool AlwaysConfirmExit
        {
            get { return m_bAlwaysConfirmExit; }
            set { m_bAlwaysConfirmExit = value; }
        }
        
        private bool m_bAlwaysConfirmExit = true;

        // DERIVED SETTINGS

        public string GridFormatStringTime
        {
            // Fills the {0} slot of the basic pattern with the localized Excel-format symbol for
            // the current time unit. For Cycles the pattern is "0.00 {0}", so the result is 0.00,
            // a space and the symbol. It is recomputed on every read, so it follows a change of
            // UnitsTime at once.
            get { return String.Format(GridBasicFormatStringTime, UnitSymbolExcelFormat(typeof(EDisplayUnitsTime), UnitsTime)); }
        }

        public string GridFormatStringLength
        {
            // Uses the same scheme as the time format: "0.0 {0}" for Millimeters and "0.000 {0}"
            // for every other length unit, with the Excel symbol substituted.
            get { return String.Format(GridBasicFormatStringLength, UnitSymbolExcelFormat(typeof(EDisplayUnitsLength), UnitsLength)); }
        }

        public string GridFormatStringLinVelocity
        {
            get { return String.Format(GridBasicFormatStringLinVelocity, UnitSymbolExcelFormat(typeof(EDisplayUnitsLinearVelocity), UnitsLinVelocity)); }
        }

        public string GridFormatStringAngVelocity
        {
            // Radians per second get two decimals and a space before the symbol. Every other
            // angular-velocity unit gets one decimal and the symbol directly after the number.
            get { return String.Format(GridBasicFormatStringAngVelocity, UnitSymbolExcelFormat(typeof(EDisplayUnitsAngularVelocity), UnitsAngVelocity)); }
        }

        public string GridFormatStringRotation
        {
            // Degrees join the symbol to the number without a space. Any other rotation unit puts
            // a space between them.
            get { return String.Format(GridBasicFormatStringRotation, UnitSymbolExcelFormat(typeof(EDisplayUnitsRotation), UnitsRotation)); }
        }

        public string GridFormatStringCurrent
        {
            // Current and voltage always use two decimals, whichever unit is selected.
            get { return String.Format(GridBasicFormatStringCurrent, UnitSymbolExcelFormat(typeof(EDisplayUnitsCurrent), UnitsCurrent)); }
        }

        public string GridFormatStringVoltage
        {
            get { return String.Format(GridBasicFormatStringVoltage, UnitSymbolExcelFormat(typeof(EDisplayUnitsVoltage), UnitsVoltage)); }
        }

        public string GridBasicFormatStringTime
        {
            get
            {
                // These basic patterns keep {0} as a literal placeholder for the unit symbol. The
                // FormatString properties further down put the value in {0} and the symbol in {1},
                // and their decimal places must stay equal to these and to the Precision
                // properties.
                if (m_eUnitsTime == EDisplayUnitsTime.Cycles)
                {
                    return "0.00 {0}";
                }
                return "0.0 {0}";
            }
        }

        public string GridBasicFormatStringAngVelocity
        {
            get
            {
                if (UnitsAngVelocity == EDisplayUnitsAngularVelocity.RadiansPerSecond)
                {
                    return "0.00 {0}";
                }
                return "0.0{0}";
            }
        }

        public string GridBasicFormatStringLength
        {
            get
            {
                // Millimeters use one decimal. Inches, feet and any other length unit use three.
                if (UnitsLength == EDisplayUnitsLength.Millimeters)
                {
                    return "0.0 {0}";
                }
                return "0.000 {0}";
            }
        }

        public string GridBasicFormatStringLinVelocity
        {
            get
            {
                // Millimeters per second use one decimal. Meters, inches, feet per second and any
                // other unit use two.
                if (UnitsLinVelocity == EDisplayUnitsLinearVelocity.MillimetersPerSecond)
                {
                    return "0.0 {0}";
                }
                return "0.00 {0}";
            }
        }

        public string GridBasicFormatStringRotation
        {
            get
            {
                if (UnitsRotation == EDisplayUnitsRotation.Degrees)
                {
                    return "0.0{0}";
                }
                return "0.0 {0}";
            }
        }

        public string GridBasicFormatStringCurrent
        {
            // Current and voltage have one fixed pattern each, and they have no FormatString or
            // Precision counterpart.
            get { return "0.00 {0}"; }
        }

        public string GridBasicFormatStringVoltage
        {
            get { return "0.00 {0}"; }
        }

        public string FormatStringTime
        {
            get
            {
                // This is a composite format for String.Format(format, value, symbol). With
                // Cycles, a value of 12.346 gives "12.35 " followed by the symbol. With any other
                // time unit it gives "12.3 " followed by the symbol.
                if (m_eUnitsTime == EDisplayUnitsTime.Cycles)
                {
                    return "{0:0.00} {1}";
                }
                return "{0:0.0} {1}";
            }
        }

        public string FormatStringAngVelocity
        {
            get
            {
                // Follows the same spacing rule as GridBasicFormatStringAngVelocity: degrees per
                // second get no space before the symbol.
                if (UnitsAngVelocity == EDisplayUnitsAngularVelocity.RadiansPerSecond)
                {
                    return "{0:0.00} {1}";
                }
                return "{0:0.0}{1}";
            }
        }

        public string FormatStringLength
        {
            get
            {
                // Gives one decimal for millimeters and three for the other length units, matching
                // PrecisionLength.
                if (UnitsLength == EDisplayUnitsLength.Millimeters)
                {
                    return "{0:0.0} {1}";
                }
                return "{0:0.000} {1}";
            }
        }

        public string FormatStringLinVelocity
        {
            get
            {
                if (UnitsLinVelocity == EDisplayUnitsLinearVelocity.MillimetersPerSecond)
                {
                    return "{0:0.0} {1}";
                }
                return "{0:0.00} {1}";
            }
        }

        public string FormatStringRotation
        {
            get
            {
                // Degrees get one decimal with no space. Radians also get one decimal here, while
                // PrecisionRotation reports 2 for them.
                if (UnitsRotation == EDisplayUnitsRotation.Degrees)
                {
                    return "{0:0.0}{1}";
                }
                return "{0:0.0} {1}";
            }
        }

        public int PrecisionTime
        {
            get
            {
                // The decimal-place counts mirror the format strings: 2 for Cycles matches
                // "{0:0.00}", and 1 otherwise matches "{0:0.0}". Change both together.
                if (m_eUnitsTime == EDisplayUnitsTime.Cycles)
                {
                    return 2;
                }
                return 1;
            }
        }

        public int PrecisionAngVelocity
        {
            get
            {
                // Gives 2 for radians per second and 1 for every other angular-velocity unit.
                if (UnitsAngVelocity == EDisplayUnitsAngularVelocity.RadiansPerSecond)
                {
                    return 2;
                }
                return 1;
            }
        }

        public int PrecisionLength
        {
            get
            {
                // Gives 1 for millimeters and 3 for every other length unit.
                if (UnitsLength == EDisplayUnitsLength.Millimeters)
                {
                    return 1;
                }
                return 3;
            }
        }

        public int PrecisionLinVelocity
        {
            get
            {
                // Gives 1 for millimeters per second and 2 otherwise.
                if (UnitsLinVelocity == EDisplayUnitsLinearVelocity.MillimetersPerSecond)
                {
                    return 1;
                }
                return 2;
            }
        }

        public int PrecisionRotation
        {
            get
            {
                // Gives 1 for degrees and 2 for any other rotation unit.
                if (UnitsRotation == EDisplayUnitsRotation.Degrees)
                {
                    return 1;
                }
                return 2;
            }
        }
        
        /// <summary>
        /// Passes the key name to PreferencesBase. The helpers here only supply value names, so the
        /// base decides which key they are stored under.
        /// </summary>
        public SessionPreferences(string sRegistryKey)
            : base(sRegistryKey)
        {
        }

        // PUBLIC

        protected override void LoadAllRegistrySettings()
        {
            // The base settings are read first, then each setting of this class. Each helper reads
            // on its own, so no step here depends on another, and CustomFrequency is read even
            // when LineFrequency is not Custom.
            base.LoadAllRegistrySettings();
            RRLineFrequency();
            RRCustomFrequency();
            RRPhaseNaming();
            RRPhaseRotation();
            RRUnitsTime();
            RRUnitsLength();
            RRUnitsLinVelocity();
            RRUnitsAngVelocity();
            RRUnitsRotation();
            RRUnitsCurrent();
            RRUnitsVoltage();
            RRAcceptDefaultChannel();
            RRReportImportWarnings();
            RRReportDroppedChannels();
            RRReportUnsupportedParms();
            RRReportUnsupportedTE();
            RRUseCustomChannelColors();
            RRUseNumbersForISources();
            RRPurgeDays();
            RRAlwaysConfirmExit();
        }

        public override void SaveAllRegistrySettings(bool bCloseKey)
        {
            // Every setting of this class is written before the base save, which receives
            // bCloseKey. This way all values here are written before anything the base does with
            // that flag.
            RWLineFrequency();
            RWCustomFrequency();
            RWPhaseNaming();
            RWPhaseRotation();
            RWUnitsTime();
            RWUnitsLength();
            RWUnitsLinVelocity();
            RWUnitsAngVelocity();
            RWUnitsRotation();
            RWUnitsCurrent();
            RWUnitsVoltage();
            RWAcceptDefaultChannel();
            RWReportImportWarnings();
            RWReportDroppedChannels();
            RWReportUnsupportedParms();
            RWReportUnsupportedTE();
            RWUseCustomChannelColors();
            RWUseNumbersForISources();
            RWPurgeDays();
            RWAlwaysConfirmExit();

            base.SaveAllRegistrySettings(bCloseKey);
        }

        // PRIVATE

        private void RWLineFrequency()
        {
            // The registry value names are what stored settings are found by. Renaming one leaves
            // data saved under the old name unread.
            RegistryWrite("LineFrequency", m_eLineFrequency);
        }
        private void RRLineFrequency()
        {
            // C# allows unboxing into an enum from a boxed value of that enum or of its underlying
            // type. Any other returned type throws InvalidCastException here.
            m_eLineFrequency = (ELineFrequency)RegistryRead("LineFrequency", m_eLineFrequency);
        }

        private void RWCustomFrequency()
        {
            RegistryWrite("CustomFrequency", m_oCustomLineFrequency);
        }

        private void RRCustomFrequency()
        {
            // Unboxing to decimal succeeds only when a boxed decimal comes back. A boxed double or
            // a string would throw InvalidCastException.
            m_oCustomLineFrequency = (decimal)RegistryRead("CustomFrequency", m_oCustomLineFrequency);
        }

        private void RWPhaseNaming()
        {
            RegistryWrite("PhaseNaming", m_ePhaseNaming);
        }

        private void RRPhaseNaming()
        {
            m_ePhaseNaming = (EPhaseNaming)RegistryRead("PhaseNaming", m_ePhaseNaming);
        }

        private void RWPhaseRotation()
        {
            RegistryWrite("PhaseRotation", m_eRotation);
        }

        private void RRPhaseRotation()
        {
            m_eRotation = (ERotation)RegistryRead("PhaseRotation", m_eRotation);
        }

        private void RWUnitsTime()
        {
            RegistryWrite("UnitsTime", m_eUnitsTime);
        }
        private void RRUnitsTime()
        {
            m_eUnitsTime = (EDisplayUnitsTime)RegistryRead("UnitsTime", m_eUnitsTime);
        }

        private void RWUnitsLength()
        {
            RegistryWrite("UnitsLength", m_eUnitsLength);
        }
        private void RRUnitsLength()
        {
            m_eUnitsLength = (EDisplayUnitsLength)RegistryRead("UnitsLength", m_eUnitsLength);
        }

        private void RWUnitsLinVelocity()
        {
            RegistryWrite("UnitsLinVelocity", m_eUnitsLinVelocity);
        }
        private void RRUnitsLinVelocity()
        {
            m_eUnitsLinVelocity = (EDisplayUnitsLinearVelocity)RegistryRead("UnitsLinVelocity", m_eUnitsLinVelocity);
        }

        private void RWUnitsAngVelocity()
        {
            RegistryWrite("UnitsAngVelocity", m_eUnitsAngVelocity);
        }
        private void RRUnitsAngVelocity()
        {
            m_eUnitsAngVelocity = (EDisplayUnitsAngularVelocity)RegistryRead("UnitsAngVelocity", m_eUnitsAngVelocity);
        }

        private void RWUnitsRotation()
        {
            RegistryWrite("UnitsRotation", m_eUnitsRotation);
        }
        private void RRUnitsRotation()
        {
            m_eUnitsRotation = (EDisplayUnitsRotation)RegistryRead("UnitsRotation", m_eUnitsRotation);
        }

        private void RWUnitsCurrent()
        {
            RegistryWrite("UnitsCurrent", m_eUnitsCurrent);
        }
        private void RRUnitsCurrent()
        {
            m_eUnitsCurrent = (EDisplayUnitsCurrent)RegistryRead("UnitsCurrent", m_eUnitsCurrent);
        }

        private void RWUnitsVoltage()
        {
            RegistryWrite("UnitsVoltage", m_eUnitsVoltage);
        }
        private void RRUnitsVoltage()
        {
            m_eUnitsVoltage = (EDisplayUnitsVoltage)RegistryRead("UnitsVoltage", m_eUnitsVoltage);
        }

        private void RWAcceptDefaultChannel()
        {
            RegistryWrite("AcceptDefaultChannel", m_bDefaultChannelAssignments);
        }
        private void RRAcceptDefaultChannel()
        {
            // The value name AcceptDefaultChannel differs from the property name
            // AcceptDefaultChannelAssignments. The string is what is stored.
            m_bDefaultChannelAssignments = (bool)RegistryRead("AcceptDefaultChannel", m_bDefaultChannelAssignments);
        }

        private void RWReportImportWarnings()
        {
            RegistryWrite("ReportImportWarnings", m_bReportImportWarnings);
        }
        private void RRReportImportWarnings()
        {
            m_bReportImportWarnings = (bool)RegistryRead("ReportImportWarnings", m_bReportImportWarnings);
        }

        private void RWReportDroppedChannels()
        {
            RegistryWrite("ReportDroppedChannels", m_bReportDroppedChannels);
        }
        private void RRReportDroppedChannels()
        {
            m_bReportDroppedChannels = (bool)RegistryRead("ReportDroppedChannels", m_bReportDroppedChannels);
        }

        private void RWReportUnsupportedParms()
        {
            RegistryWrite("ReportUnsupportedParams", m_bReportUnsupportedParams);
        }
        private void RRReportUnsupportedParms()
        {
            m_bReportUnsupportedParams = (bool)RegistryRead("ReportUnsupportedParams", m_bReportUnsupportedParams);
        }

        private void RWReportUnsupportedTE()
        {
            RegistryWrite("ReportUnsupportedTimingEv", m_bReportUnsupportedTimingEv);
        }
        private void RRReportUnsupportedTE()
        {
            // The stored name is ReportUnsupportedTimingEv, although the helpers are named
            // ReportUnsupportedTE.
            m_bReportUnsupportedTimingEv = (bool)RegistryRead("ReportUnsupportedTimingEv", m_bReportUnsupportedTimingEv);
        }

        private void RWUseCustomChannelColors()
        {
            RegistryWrite("UseCustomChannelColors", m_bUseCustomChannelolors);
        }
        private void RRUseCustomChannelColors()
        {
            // The stored name is UseCustomChannelColors; the field name m_bUseCustomChannelolors
            // plays no part in storage.
            m_bUseCustomChannelolors = (bool)RegistryRead("UseCustomChannelColors", m_bUseCustomChannelolors);
        }

        private void RWUseNumbersForISources()
        {
            RegistryWrite("UseNumbersForISources", m_bUseNumbersForISources);
        }
        private void RRUseNumbersForISources()
        {
            m_bUseNumbersForISources = (bool)RegistryRead("UseNumbersForISources", m_bUseNumbersForISources);
        }

        private void RWPurgeDays()
        {
            RegistryWrite("PurgeDays", m_icPurgeDays);
        }
        private void RRPurgeDays()
        {
            // This unboxing requires a boxed int; any other numeric type throws.
            m_icPurgeDays = (int)RegistryRead("PurgeDays", m_icPurgeDays);
        }

        private void RWAlwaysConfirmExit()
        {
            RegistryWrite("AlwaysConfirmExit", m_bAlwaysConfirmExit);
        }
        private void RRAlwaysConfirmExit()
        {
            m_bAlwaysConfirmExit = (bool)RegistryRead("AlwaysConfirmExit", m_bAlwaysConfirmExit);
        }

        public string UnitName(Type oType, object oValue)
        {
            // Looks up the localized display name of an enum value through m_oLocalizer.
            // UnitSymbol and UnitSymbolExcelFormat make the same lookup with the qualifier SYMBOL
            // or EXCELFORMAT, so one enum value can have three texts.
            return m_oLocalizer.EnumString(oType, oValue);
        }

        public string UnitSymbol(Type oType, object oValue)
        {
            return m_oLocalizer.EnumString(oType, oValue, "SYMBOL");
        }

        public string UnitSymbolExcelFormat(Type oType, object oValue)
        {
            // Its result fills the {0} slot of every GridFormatString property.
            return m_oLocalizer.EnumString(oType, oValue, "EXCELFORMAT");
        }

        public double UnitsConversionFactor(EUnitsType eUnits)
        {
            // Returns how many internal units make one display unit of the requested quantity,
            // chosen by that quantity's current display unit. Any combination not matched,
            // including an unknown EUnitsType, reaches the final return of 1.0.
            switch (eUnits)
            {
                case EUnitsType.Time:
                    switch (m_eUnitsTime)
                    {
                        case EDisplayUnitsTime.Milliseconds:
                            // Milliseconds give 1.0E3, and the Cycles branch divides 1.0E6 by the
                            // reference frequency in hertz. Both therefore imply 1.0E6 internal
                            // units per second.
                            return 1.0E3;
                        case EDisplayUnitsTime.Cycles:
                            // One cycle is 1.0E6 divided by the reference frequency, so 20000 at
                            // 50 Hz (20 ms at 1E3 per ms) and about 16666.67 at 60 Hz (1/60 s).
                            // Without a known reference frequency, 50 Hz is used.
                            if (CyclesReferenceFrequency > 0.0)
                            {
                                return 1.0E6 / CyclesReferenceFrequency;
                            }
                            return 20000.0;
                        default:
                            break;
                    }
                    break;
                case EUnitsType.Length:
                    switch (m_eUnitsLength)
                    {
                        case EDisplayUnitsLength.Millimeters:
                            // Inches at 2.54E4 are 25.4 times the millimeter factor, and feet at
                            // 3.048E5 are 12 × 2.54E4. All three lengths therefore share one
                            // internal unit, a thousandth of a millimeter.
                            return 1.0E3;
                        case EDisplayUnitsLength.Inches:
                            return 2.54E4;
                        case EDisplayUnitsLength.Feet:
                            return 3.048E5;
                        default:
                            break;
                    }
                    break;
                case EUnitsType.Rotation:
                    switch (m_eUnitsRotation)
                    {
                        case EDisplayUnitsRotation.Degrees:
                            return 1.0E6;
                        case EDisplayUnitsRotation.Radians:
                            // 5.7295779513082325E7 is 1.0E6 × 180/π, so one radian counts about
                            // 57.2958 times as many internal units as one degree.
                            return 5.7295779513082325E7;
                        default:
                            break;
                    }
                    break;
                case EUnitsType.LinearVelocity:
                    switch (m_eUnitsLinVelocity)
                    {
                        case EDisplayUnitsLinearVelocity.MetersPerSecond:
                            // Meters and millimeters per second keep the same 1000:1 ratio as the
                            // length factors. Inches and feet per second reuse the inch and foot
                            // length factors.
                            return 1.0E6;
                        case EDisplayUnitsLinearVelocity.MillimetersPerSecond:
                            return 1.0E3;
                        case EDisplayUnitsLinearVelocity.InchesPerSecond:
                            return 2.54E4;
                        case EDisplayUnitsLinearVelocity.FeetPerSecond:
                            return 3.048E5;
                        default:
                            break;
                    }
                    break;
                case EUnitsType.AngularVelocity:
                    switch (m_eUnitsAngVelocity)
                    {
                        case EDisplayUnitsAngularVelocity.DegreesPerSecond:
                            // Mirrors the rotation factors, so angular velocity shares the
                            // rotation internal unit per second.
                            return 1.0E6;
                        case EDisplayUnitsAngularVelocity.RadiansPerSecond:
                            return 5.7295779513082325E7;
                        default:
                            break;
                    }
                    break;
                case EUnitsType.Current:
                    switch (m_eUnitsCurrent)
                    {
                        case EDisplayUnitsCurrent.Amps:
                            // Amps are the only current unit handled. Any other current unit falls
                            // through to 1.0, as any voltage unit other than volts does below.
                            return 1.0E6;
                        default:
                            break;
                    }
                    break;
                case EUnitsType.Voltage:
                    switch (m_eUnitsVoltage)
                    {
                        case EDisplayUnitsVoltage.Volts:
                            return 1.0E6;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return 1.0;
        }

        public string CurrentTimeUnitsSymbol(bool bShowCyclesReference)
        {
            // Looks up the localized symbol of the time unit. Only when the caller asks for it and
            // the unit is Cycles is the frequency appended, giving for example the symbol followed
            // by " (50Hz)".
            string sSymbol = UnitSymbol(typeof(EDisplayUnitsTime), m_eUnitsTime);
            if (bShowCyclesReference && m_eUnitsTime == EDisplayUnitsTime.Cycles)
            {
                // String.Format formats the frequency with the current culture, so a Custom 59.94
                // appears with its decimals and that culture's decimal separator.
                sSymbol = String.Format("{0} ({1}Hz)", sSymbol, CyclesReferenceFrequency);
            }
            return sSymbol;
        }

        public string CurrentTimeUnitsSymbolEscaped(bool bShowCyclesReference)
        {
            // Starts from the same text as CurrentTimeUnitsSymbol, so the cycles reference appears
            // under the same condition. With a Custom frequency of 59.94 in a period-separator
            // culture, the result contains 59\.94.
            string sSymbol = CurrentTimeUnitsSymbol(bShowCyclesReference);

            // Replace '.' with '\.'.

            return sSymbol.Replace(".", @"\.");
        }

        public double CyclesReferenceFrequency
        {
            get
            {
                // Maps the line-frequency choice to hertz: 60, 50, 25, or the custom decimal
                // converted to double. Any other value returns -1.0, which the greater-than-zero
                // test in UnitsConversionFactor turns into the 20000 fallback.
                switch (m_eLineFrequency)
                {
                    case ELineFrequency.Hertz60:
                        return 60.0;
                    
                    case ELineFrequency.Hertz50:
                        return 50.0;

                    case ELineFrequency.Hertz25:
                        return 25.0;

                    case ELineFrequency.Custom:
                        return (double)(m_oCustomLineFrequency);

                    default:
                        return -1.0;
                }
            }
        }
    }

    // Keeps a list of most-recently-used items, which will be saved to the
    // registry.

    public class MRUList
    {
        /// <summary>
        /// Opened once in the constructor and kept for the object's lifetime. Every registry read,
        /// write and delete in this class goes through it.
        /// </summary>
        private Microsoft.Win32.RegistryKey m_oRegistryKey;
        /// <summary>
        /// This is the prefix of the registry value names: slot i is stored under the prefix
        /// followed by i, so a prefix "File" gives File0, File1 and so on.
        /// </summary>
        private string m_sKey;
        /// <summary>
        /// This is the capacity, and m_asValues always has this length. Use reads slot 0, so the
        /// capacity must be at least 1.
        /// </summary>
        private int m_iMax;
        private string[] m_asValues; // List in order of use, most-recent first.
        /// <summary>
        /// '\0' means no separator. The whole value is then the key, and Use returns early when the
        /// new key equals the first one.
        /// </summary>
        private char m_cInfoSeparator;

        public MRUList(string sKey, int iMax)
            :
            this(sKey, iMax, '\0')
        {
        }

        // The cInfoSeparator char will separate the info in the value from the
        // key.  This way, there can be multiple items with the same key, but
        // different info.

        public MRUList(string sKey, int iMax, char cInfoSeparator)
        {
            m_sKey = sKey;
            m_iMax = iMax;
            m_cInfoSeparator = cInfoSeparator;
            // CreateSubKey opens, or creates if it is missing, the writable key
            // Software\company\product under HKEY_CURRENT_USER. The two names come from the
            // running application's assembly attributes.
            m_oRegistryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\" + System.Windows.Forms.Application.CompanyName + "\\" + System.Windows.Forms.Application.ProductName);
            // The array is allocated before GetValues, so loaded entries fill slots from index 0
            // and the unused slots stay null.
            m_asValues = new string[m_iMax];
            GetValues();
        }

        public string[] Values
        {
            // Returns the live array rather than a copy. A holder sees later in-place reloads from
            // Use, but not Clear, which allocates a new array.
            get { return m_asValues; }
        }

        // Deletes the list completely.

        public void Clear()
        {
            for (int i = 0; i < m_asValues.Length; i++)
            {
                // Deletes one registry value per slot with throwOnMissingValue false, so absent
                // slots are ignored.
                m_oRegistryKey.DeleteValue(m_sKey + i, false);
            }
            m_asValues = new string[m_iMax];
        }
        
        public void FillList(System.Windows.Forms.ComboBox oCombo)
        {
            // Only the key part of each value is shown, and null slots are skipped. The first key,
            // the most recent, becomes the combo's text, or the text is cleared when the list is
            // empty.
            oCombo.Items.Clear();
            foreach(string sValue in this.Values)
            {
                if (sValue != null)
                {
                    oCombo.Items.Add(GetKey(sValue));
                }
            }
            if (oCombo.Items.Count > 0)
            {
                oCombo.Text = oCombo.Items[0] as string;
            }
            else
            {
                oCombo.Text = String.Empty;
            }           
        }

        // Used to update the MRU list.  The new value is used, and all other
        // matching entries are moved down to produce the new MRU list.
        // Entries that won't fit in the list are simply dropped off the end.

        public void Use(string sNewValue)
        {
            // Reading slot 0 here, outside the try, needs a capacity of at least 1. An empty slot
            // 0 gives an empty key through GetKey.
            string sKeyNewValue = GetKey(m_asValues[0]);
            string sKeyNew = GetKey(sNewValue);

            // Avoid the time and disk access when it's unnecessary.

            if (m_cInfoSeparator == '\0' && sKeyNew.ToUpper().Equals(sKeyNewValue.ToUpper()))
            {
                // Reached only without a separator, when the new key equals the current first key
                // ignoring case through ToUpper. Nothing then changes in the registry or the
                // array. With a separator, the info part may differ, so the entry is always
                // rewritten.
                return;
            }
            try
            {
                // The new value takes slot 0, and the old entries are rewritten from slot 1 in
                // their old order, skipping nulls and any entry with the same key. With capacity 3
                // holding A, B, C, using B writes B, A, C, and using D writes D, A, B and drops C.
                m_oRegistryKey.SetValue(m_sKey + 0, sNewValue);
                int j = 0; // Next value read.
                int k = 0; // Next value written.
                foreach (string s in m_asValues)
                {
                    string sKeyOld = GetKey(s);
                    if (s != null && !sKeyNew.ToUpper().Equals(sKeyOld.ToUpper()))
                    {
                        // k counts the old entries kept. A kept entry is written only while k
                        // stays below the capacity, so in the D example C reaches k = 3 and is not
                        // written.
                        if (++k < m_iMax) // Don't overflow.
                        {
                            m_oRegistryKey.SetValue(m_sKey + k, s);
                        }
                    }
                    j++;
                }
            }
            catch
            {
            }
            // Reloads the array from the registry, so it reflects whatever was written, even when
            // a swallowed exception cut the loop short. GetValues overwrites slots up to the first
            // missing value.
            GetValues();
        }

        // Used to remove a specific entry from the MRU list.  All the
        // entries will shift "up" to fill the gap.

        public void Drop(int ixValue)
        {
            try
            {
                // Shifts each following entry up one slot, in memory and in the registry, and
                // stops at the first null. With A, B, C, null and ixValue 1, C moves to slot 1,
                // slot 2 holds null, and slot 2 is then cleared, leaving A, C. An index outside
                // the array throws inside the try and is swallowed.
                int i = ixValue;
                // The last array slot is never copied into, so the slot the loop ends on is
                // cleared in memory after the shift.
                while (i < m_asValues.Length - 1)
                {
                    m_asValues[i] = m_asValues[i + 1];
                    if (m_asValues[i] == null)
                    {
                        break;
                    }
                    m_oRegistryKey.SetValue(m_sKey + i, m_asValues[i]);
                    i++;
                }
                // Clears the slot where shifting stopped and deletes its registry value, ignoring
                // a value that is already absent.
                m_asValues[i] = null;
                m_oRegistryKey.DeleteValue(m_sKey + i, false);
            }
            catch
            {
            }
        }

        private void GetValues()
        {
            try
            {
                // Reads the names prefix+0 upward and stops at the first value that is missing or
                // not a string. Entries after such a gap are never loaded, and later array slots
                // keep their old contents.
                for (int i = 0; i < m_iMax; i++)
                {
                    string s = m_oRegistryKey.GetValue(m_sKey + i) as string;
                    if (s == null)
                    {
                        break;
                    }
                    m_asValues[i] = s;
                }
            }
            catch
            {
            }
        }

        private string GetKey(string sValue)
        {
            // A null slot maps to an empty key, so Use and FillList can compare or show keys
            // without separate null checks.
            if (sValue == null)
            {
                return String.Empty;
            }
            if (m_cInfoSeparator == '\0')
            {
                return sValue;
            }
            // Keeps only the text before the first separator. With '|' as separator,
            // "report.xml|extra" yields "report.xml", and a value without the separator is
            // returned whole.
            string[] asPieces = sValue.Split(m_cInfoSeparator);
            return asPieces[0];
        }
    }

    /// <summary>
    /// Holds application-wide static values. The static constructor sets the blank-name text and
    /// the kept-message count before the class is first used, while TestSettings stays null until
    /// other code assigns it.
    /// </summary>
    public class Globals
    {
        #region Static Data

        public static TestConfiguration TestSettings;
        public static string TestNameBlankText;
        public static int NumRecentMessagesKept;

        #endregion

        #region Constructors

        static Globals()
        {
            TestNameBlankText = "<test name>";
            NumRecentMessagesKept = 200;
        }

        #endregion
    }

    /// <summary>
    /// The properties must be set before BuildCommand runs, since it packs them into the request
    /// struct. ParseResponse stores the reply's error code and its response flag.
    /// </summary>
    public class FCommandSetBatteryVoltage : FCommand
    {
        private bool _ResponseError;
        [System.CLSCompliant(false)]
        private ObsaroColF6000Constants.F6xBatteryAmplitude _BatteryAmplitude;
        private int _BatteryVoltageSetting;
        private bool _Variable;
        [System.CLSCompliant(false)]
        private bool _BatteryOn;

        public bool ResponseError
        {
            get
            {
                return _ResponseError;
            }
            set
            {
                _ResponseError = value;
            }
        }

        [System.CLSCompliant(false)]
        public ObsaroColF6000Constants.F6xBatteryAmplitude BatteryAmplitude
        {
            get
            {
                return _BatteryAmplitude;
            }
            set
            {
                _BatteryAmplitude = value;
            }
        }

        public int BatteryVoltageSetting
        {
            get
            {
                return _BatteryVoltageSetting;
            }
            set
            {
                _BatteryVoltageSetting = value;
            }
        }

        public bool Variable
        {
            get
            {
                return _Variable;
            }
            set
            {
                _Variable = value;
            }
        }

        public bool BatteryOn
        {
            get
            {
                return _BatteryOn;
            }
            set
            {
                _BatteryOn = value;
            }
        }

        public FCommandSetBatteryVoltage()
            : base()
        {
            // Selects the command number that BuildCommand writes into the Command field of the
            // request.
            m_eCommand = F6xCommandNumber.F6xProtestSetBatteryVoltage;
        }

        protected override byte[] BuildCommand()
        {
            // A struct declared without new must have every field assigned before
            // CreateCommandPart receives it. A field added to F6xSetBatteryVoltageCommand
            // therefore needs an assignment here.
            F6xSetBatteryVoltageCommand oCommand;

            // FILL IN COMMAND STRUCTURE.

            oCommand.Command = (byte)m_eCommand;

            // The amplitude is the enum preset, or, when Variable is true, the raw
            // BatteryVoltageSetting. Both go through ushort: in an unchecked context an int such
            // as 70000 wraps to 4464, and -1 to 65535.
            if (!this.Variable)
            {
                oCommand.BatteryAmplitude = (ushort)this.BatteryAmplitude;
            }
            else
            {
                oCommand.BatteryAmplitude = (ushort)this.BatteryVoltageSetting;
            }

            // Encoded as 1 for on and 0 for off.
            oCommand.BatteryOn = (ushort)(this.BatteryOn ? 1 : 0);

            return base.CreateCommandPart(oCommand);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            // CreateCommandResponse receives the reply struct's type, and its result is cast back
            // to that type.
            F6xProtestSetBatteryVoltageResponse oResponse = (F6xProtestSetBatteryVoltageResponse)
                base.CreateCommandResponse(responseData, typeof(F6xProtestSetBatteryVoltageResponse));

            // CHECK RESULTS.

            m_iError = oResponse.Error;

            // True only when the reply's flag equals exactly 1; any other value leaves
            // ResponseError false.
            this.ResponseError = (oResponse.ResponseError == 1);
        }
    }

    /// <summary>
    /// Only the command number is assigned to the request, and only the error code is taken from
    /// the reply.
    /// </summary>
    public class FCommandAimAbort : FCommand
    {
        public FCommandAimAbort()
            : base()
        {
            m_eCommand = F6xCommandNumber.F6xAimAbortRecording;
        }

        protected override byte[] BuildCommand()
        {
            // FILL IN COMMAND STRUCTURE.

            F6xAimAbortRecordingCommand oCommand;

            oCommand.Command = (byte)this.m_eCommand;

            return base.CreateCommandPart(oCommand);
        }

        protected override void ParseResponse(byte[] responseData)
        {
            F6xAimAbortRecordingResponse oResponse = (F6xAimAbortRecordingResponse)
                base.CreateCommandResponse(responseData, typeof(F6xAimAbortRecordingResponse));

            // CHECK RESULTS.

            m_iError = oResponse.Error;
        }
    }

    /// <summary>
    /// Keeps one bool per sample in memory and serializes the samples as run-length-encoded ints.
    /// Its settings are written as XML attributes.
    /// </summary>
    public class DigitalChannel : ComtradeChannelBase
    {
        private EDefaultState m_eDefaultState;

        [System.Xml.Serialization.XmlAttribute]
        public EDefaultState DefaultState
        {
            get { return m_eDefaultState; }
            set { m_eDefaultState = value; }
        }

        private bool _IsInverted;

        [System.Xml.Serialization.XmlAttribute]
        public bool IsInverted
        {
            get { return _IsInverted; }
            set { _IsInverted = value; }
        }

        private string _LogicOutputName = "";

        [System.Xml.Serialization.XmlAttribute]
        public string LogicOutputName
        {
            get { return _LogicOutputName; }
            set { _LogicOutputName = value; }
        }

        private bool m_bRecordingEnabled;

        /// <summary>
        /// This property has no XmlIgnore or XmlAttribute, so XmlSerializer writes it as a child
        /// element of the channel.
        /// </summary>
        public bool RecordingEnabled
        {
            get { return m_bRecordingEnabled; }
            set { m_bRecordingEnabled = value; }
        }

        // Keeps uncompressed records in memory.

        private bool[] m_abData;

        /// <summary>
        /// Excluded from XML, because CompressedData is the serialized form of the same array.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool[] Data
        {
            get { return m_abData; }
            set { m_abData = value; }
        }

        // Keeps compressed data in an XML file.

        [System.Xml.Serialization.XmlElement("d")]
        public int[] CompressedData
        {
            get
            {
                // Encoded on every get, so serialization always reflects the current samples.
                // Assigning it, as deserialization does, replaces the bool array with the decoded
                // samples.
                return this.DigitalRunLengthEncode(m_abData);
            }
            set
            {
                m_abData = this.DigitalRunLengthDecode(value);
            }
        }

        public void AddSample(bool bValue, int ixSample)
        {
            // The array must first come from AllocateSamplePartitions, Data or CompressedData.
            // ixSample must lie between 0 and the sample count minus 1, or the array access
            // throws.
            m_abData[ixSample] = bValue;
        }

        public bool GetSample(int ixSample)
        {
            return m_abData[ixSample];
        }
        
        public void AllocateSamplePartitions(int icSamples)
        {
            // Replaces any existing samples with icSamples entries, all false.
            m_abData = new bool[icSamples];
        }
    }

    // Base class for a plan that holds a collection of tests, one of which
    // is the currently selected test.

    public abstract class TestPlanBase : BusinessBase
    {
        #region Static Data

        /// <summary>
        /// Because this field is static, one SessionPreferences object is shared by every plan, and
        /// the instance property SessionPreferences reads and writes it.
        /// </summary>
        protected static SessionPreferences s_oSessionPreferences;

        #endregion

        #region Private Data

        /// <summary>
        /// This is the starting value of m_iVersion for a new plan. A deserialized plan takes
        /// whatever version attribute its XML carries.
        /// </summary>
        private const int CURRENT_VERSION = 1;

        // A collection of TestBase objects.
        private TestCollection m_cTests = new TestCollection();

        // The index of the currently selected test.
        private int m_ixSelectedTest;

        // Keeps track of whether it was changed by the user.
        private bool m_bIsDirty;

        // The current version of TestPlanBase that this code supports.

        private int m_iVersion = CURRENT_VERSION;

        #endregion

        #region Abstract Functions

        /// <summary>
        /// Each concrete plan decides how to write itself to the given file.
        /// </summary>
        public abstract void XmlSave(string filename);

        #endregion

        #region Properties

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDirty
        {
            // Not serialized. Nothing in this class sets it except this setter, so callers must
            // keep it up to date.
            get { return m_bIsDirty; }
            set { m_bIsDirty = value; }
        }

        [System.Xml.Serialization.XmlAttribute("version")]
        public int Version
        {
            get { return m_iVersion; }
            set { m_iVersion = value; }
        }

        // The currently selected test.

        public TestBase Test { get { return m_cTests[this.SelectedTestIndex]; } }

        [System.Xml.Serialization.XmlIgnore]
        public TestCollection Tests { get { return m_cTests; } }

        [System.Xml.Serialization.XmlAttribute("selected-test-index")]
        public int SelectedTestIndex
        {
            // Stored as the selected-test-index attribute. It is not checked against the
            // collection here, and the Test property indexes m_cTests with it directly.
            get { return m_ixSelectedTest; }
            set { m_ixSelectedTest = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SessionPreferences SessionPreferences
        {
            // Setting it through any plan replaces the preferences seen by all plans.
            get { return s_oSessionPreferences; }
            set { s_oSessionPreferences = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override object[] Children
        {
            get
            {
                // Appends the test collection to the children that BusinessBase reports.
                return this.AddChildren(base.Children, new object[] { m_cTests });
            }
        }

        #endregion

        #region Other Functions

        public void InitializeChannelColors()
        {
            // Delegates to each test in collection order; an empty collection does nothing.
            foreach (TestBase oTest in m_cTests)
            {
                oTest.InitializeChannelColors();
            }
        }

        #endregion
    }
}
