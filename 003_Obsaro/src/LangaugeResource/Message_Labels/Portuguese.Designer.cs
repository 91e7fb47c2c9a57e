#pragma warning disable 1591

namespace Obsaro.LangaugeResource.Message_Labels {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Portuguese {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Portuguese() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obsaro.LangaugeResource.Message_Labels.Portuguese", typeof(Portuguese).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AppSettingsString1 {
            get {
                return ResourceManager.GetString("AppSettingsString1", resourceCulture);
            }
        }
        
        internal static string confirmcap {
            get {
                return ResourceManager.GetString("confirmcap", resourceCulture);
            }
        }
        
        internal static string DiscoveryHelperString1 {
            get {
                return ResourceManager.GetString("DiscoveryHelperString1", resourceCulture);
            }
        }
        
        internal static string F6DownloadHelperString1 {
            get {
                return ResourceManager.GetString("F6DownloadHelperString1", resourceCulture);
            }
        }
        
        internal static string F6DownloadHelperString2 {
            get {
                return ResourceManager.GetString("F6DownloadHelperString2", resourceCulture);
            }
        }
        
        internal static string Failedcap {
            get {
                return ResourceManager.GetString("Failedcap", resourceCulture);
            }
        }
        
        internal static string frm61850SimContainer {
            get {
                return ResourceManager.GetString("frm61850SimContainer", resourceCulture);
            }
        }
        
        internal static string frmAddDataItemString1 {
            get {
                return ResourceManager.GetString("frmAddDataItemString1", resourceCulture);
            }
        }
        
        internal static string frmAddIEDString1 {
            get {
                return ResourceManager.GetString("frmAddIEDString1", resourceCulture);
            }
        }
        
        internal static string frmAddIEDString2 {
            get {
                return ResourceManager.GetString("frmAddIEDString2", resourceCulture);
            }
        }
        
        internal static string frmAddIEDString3 {
            get {
                return ResourceManager.GetString("frmAddIEDString3", resourceCulture);
            }
        }
        
        internal static string frmAddIEDString4 {
            get {
                return ResourceManager.GetString("frmAddIEDString4", resourceCulture);
            }
        }
        
        internal static string frmAddIEDString5 {
            get {
                return ResourceManager.GetString("frmAddIEDString5", resourceCulture);
            }
        }
        
        internal static string frmAddIEDString6 {
            get {
                return ResourceManager.GetString("frmAddIEDString6", resourceCulture);
            }
        }

        internal static string frmComtradeConfigString1 {
            get {
                return ResourceManager.GetString("frmComtradeConfigString1", resourceCulture);
            }
        }

        internal static string frmConfigRuntimeRptString1 {
            get {
                return ResourceManager.GetString("frmConfigRuntimeRptString1", resourceCulture);
            }
        }
        
        internal static string frmConfigRuntimeRptString2 {
            get {
                return ResourceManager.GetString("frmConfigRuntimeRptString2", resourceCulture);
            }
        }
        
        internal static string frmConfigRuntimeRptString3 {
            get {
                return ResourceManager.GetString("frmConfigRuntimeRptString3", resourceCulture);
            }
        }
        
        internal static string frmConfigRuntimeRptString4 {
            get {
                return ResourceManager.GetString("frmConfigRuntimeRptString4", resourceCulture);
            }
        }
        
        internal static string frmConfigRuntimeRptString5 {
            get {
                return ResourceManager.GetString("frmConfigRuntimeRptString5", resourceCulture);
            }
        }
        
        internal static string frmConfigRuntimeRptString6 {
            get {
                return ResourceManager.GetString("frmConfigRuntimeRptString6", resourceCulture);
            }
        }
        
        internal static string frmConfigRuntimeRptString7 {
            get {
                return ResourceManager.GetString("frmConfigRuntimeRptString7", resourceCulture);
            }
        }
        
        internal static string frmFileBrowseString1 {
            get {
                return ResourceManager.GetString("frmFileBrowseString1", resourceCulture);
            }
        }
        
        internal static string frmFileBrowseString2 {
            get {
                return ResourceManager.GetString("frmFileBrowseString2", resourceCulture);
            }
        }
        
        internal static string frmFileBrowseString3 {
            get {
                return ResourceManager.GetString("frmFileBrowseString3", resourceCulture);
            }
        }
        
        internal static string frmFileBrowseString4 {
            get {
                return ResourceManager.GetString("frmFileBrowseString4", resourceCulture);
            }
        }
        
        internal static string frmFileBrowseString5 {
            get {
                return ResourceManager.GetString("frmFileBrowseString5", resourceCulture);
            }
        }
        
        internal static string frmFileBrowseString6 {
            get {
                return ResourceManager.GetString("frmFileBrowseString6", resourceCulture);
            }
        }
        
        internal static string frmGooseLogString1 {
            get {
                return ResourceManager.GetString("frmGooseLogString1", resourceCulture);
            }
        }
        
        internal static string frmGooseLogString2 {
            get {
                return ResourceManager.GetString("frmGooseLogString2", resourceCulture);
            }
        }
        
        internal static string frmGooseLogString3 {
            get {
                return ResourceManager.GetString("frmGooseLogString3", resourceCulture);
            }
        }
        
        internal static string frmGooseLogString4 {
            get {
                return ResourceManager.GetString("frmGooseLogString4", resourceCulture);
            }
        }
        
        internal static string frmGooseLogString5 {
            get {
                return ResourceManager.GetString("frmGooseLogString5", resourceCulture);
            }
        }
        
        internal static string frmGooseMsgEditString1 {
            get {
                return ResourceManager.GetString("frmGooseMsgEditString1", resourceCulture);
            }
        }
        
        internal static string frmGooseMsgEditString2 {
            get {
                return ResourceManager.GetString("frmGooseMsgEditString2", resourceCulture);
            }
        }
        
        internal static string frmIEDDetailsString1 {
            get {
                return ResourceManager.GetString("frmIEDDetailsString1", resourceCulture);
            }
        }
        
        internal static string frmIEDDetailsString2 {
            get {
                return ResourceManager.GetString("frmIEDDetailsString2", resourceCulture);
            }
        }
        
        internal static string frmIEDDetailsString3 {
            get {
                return ResourceManager.GetString("frmIEDDetailsString3", resourceCulture);
            }
        }
        
        internal static string frmIEDDetailsString4 {
            get {
                return ResourceManager.GetString("frmIEDDetailsString4", resourceCulture);
            }
        }
        
        internal static string frmIEDDetailsString5 {
            get {
                return ResourceManager.GetString("frmIEDDetailsString5", resourceCulture);
            }
        }
        
        internal static string frmIEDDetailsString6 {
            get {
                return ResourceManager.GetString("frmIEDDetailsString6", resourceCulture);
            }
        }
        
        internal static string frmIEDDetailsString7 {
            get {
                return ResourceManager.GetString("frmIEDDetailsString7", resourceCulture);
            }
        }
        
        internal static string frmIEDSpliterString1 {
            get {
                return ResourceManager.GetString("frmIEDSpliterString1", resourceCulture);
            }
        }
        
        internal static string frmInputConfigString1 {
            get {
                return ResourceManager.GetString("frmInputConfigString1", resourceCulture);
            }
        }
        
        internal static string frmInstrumentConfigString1 {
            get {
                return ResourceManager.GetString("frmInstrumentConfigString1", resourceCulture);
            }
        }
        
        internal static string frmInstrumentConfigString2 {
            get {
                return ResourceManager.GetString("frmInstrumentConfigString2", resourceCulture);
            }
        }
        
        internal static string frmInstrumentConfigString3 {
            get {
                return ResourceManager.GetString("frmInstrumentConfigString3", resourceCulture);
            }
        }
        
        internal static string frmInstrumentConfigString4 {
            get {
                return ResourceManager.GetString("frmInstrumentConfigString4", resourceCulture);
            }
        }
        
        internal static string frmInstrumentConfigString5 {
            get {
                return ResourceManager.GetString("frmInstrumentConfigString5", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString1 {
            get {
                return ResourceManager.GetString("frmMainHelpString1", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString10 {
            get {
                return ResourceManager.GetString("frmMainHelpString10", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString11 {
            get {
                return ResourceManager.GetString("frmMainHelpString11", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString12 {
            get {
                return ResourceManager.GetString("frmMainHelpString12", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString13 {
            get {
                return ResourceManager.GetString("frmMainHelpString13", resourceCulture);
            }
        }

        internal static string frmMainHelpString14 {
            get {
                return ResourceManager.GetString("frmMainHelpString14", resourceCulture);
            }
        }
        internal static string frmMainHelpString15
        {
            get
            {
                return ResourceManager.GetString("frmMainHelpString15", resourceCulture);
            }
        }
        internal static string frmMainHelpString2 {
            get {
                return ResourceManager.GetString("frmMainHelpString2", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString3 {
            get {
                return ResourceManager.GetString("frmMainHelpString3", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString4 {
            get {
                return ResourceManager.GetString("frmMainHelpString4", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString5 {
            get {
                return ResourceManager.GetString("frmMainHelpString5", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString6 {
            get {
                return ResourceManager.GetString("frmMainHelpString6", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString7 {
            get {
                return ResourceManager.GetString("frmMainHelpString7", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString8 {
            get {
                return ResourceManager.GetString("frmMainHelpString8", resourceCulture);
            }
        }
        
        internal static string frmMainHelpString9 {
            get {
                return ResourceManager.GetString("frmMainHelpString9", resourceCulture);
            }
        }
        
        internal static string frmParentString1 {
            get {
                return ResourceManager.GetString("frmParentString1", resourceCulture);
            }
        }
        
        internal static string frmParentString2 {
            get {
                return ResourceManager.GetString("frmParentString2", resourceCulture);
            }
        }
        
        internal static string frmParentString3 {
            get {
                return ResourceManager.GetString("frmParentString3", resourceCulture);
            }
        }
        
        internal static string frmParentString4 {
            get {
                return ResourceManager.GetString("frmParentString4", resourceCulture);
            }
        }
        
        internal static string frmParentString5 {
            get {
                return ResourceManager.GetString("frmParentString5", resourceCulture);
            }
        }
        
        internal static string frmParentString6 {
            get {
                return ResourceManager.GetString("frmParentString6", resourceCulture);
            }
        }
        
        internal static string frmReportLogString1 {
            get {
                return ResourceManager.GetString("frmReportLogString1", resourceCulture);
            }
        }
        
        internal static string frmReportLogString2 {
            get {
                return ResourceManager.GetString("frmReportLogString2", resourceCulture);
            }
        }
        
        internal static string frmRuntimeLogString1 {
            get {
                return ResourceManager.GetString("frmRuntimeLogString1", resourceCulture);
            }
        }
        
        internal static string frmRuntimeLogString2 {
            get {
                return ResourceManager.GetString("frmRuntimeLogString2", resourceCulture);
            }
        }
        
        internal static string frmRuntimeLogString3 {
            get {
                return ResourceManager.GetString("frmRuntimeLogString3", resourceCulture);
            }
        }
        
        internal static string frmRuntimeLogString4 {
            get {
                return ResourceManager.GetString("frmRuntimeLogString4", resourceCulture);
            }
        }
        
        internal static string frmRuntimeLogString5 {
            get {
                return ResourceManager.GetString("frmRuntimeLogString5", resourceCulture);
            }
        }
        
        internal static string frmRuntimeLogString6 {
            get {
                return ResourceManager.GetString("frmRuntimeLogString6", resourceCulture);
            }
        }
        
        internal static string frmRuntimeLogString7 {
            get {
                return ResourceManager.GetString("frmRuntimeLogString7", resourceCulture);
            }
        }
        
        internal static string frmSelectGooseDataItemString1 {
            get {
                return ResourceManager.GetString("frmSelectGooseDataItemString1", resourceCulture);
            }
        }
        
        internal static string frmSelectRuntimeDataItemString1 {
            get {
                return ResourceManager.GetString("frmSelectRuntimeDataItemString1", resourceCulture);
            }
        }
        
        internal static string frmSelectRuntimeDataItemString2 {
            get {
                return ResourceManager.GetString("frmSelectRuntimeDataItemString2", resourceCulture);
            }
        }
        
        internal static string frmSelectSVDataItemString1 {
            get {
                return ResourceManager.GetString("frmSelectSVDataItemString1", resourceCulture);
            }
        }

        internal static string frmSelectSVTrendContainerString1
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString1", resourceCulture);
            }
        }

        internal static string frmSelectSVTrendContainerString10
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString10", resourceCulture);
            }
        }

        internal static string frmSelectSVTrendContainerString11
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString11", resourceCulture);
            }
        }

        internal static string frmSelectSVTrendContainerString2
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString2", resourceCulture);
            }
        }
        internal static string frmSelectSVTrendContainerString3
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString3", resourceCulture);
            }
        }
        internal static string frmSelectSVTrendContainerString4
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString4", resourceCulture);
            }
        }
        internal static string frmSelectSVTrendContainerString5
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString5", resourceCulture);
            }
        }
        internal static string frmSelectSVTrendContainerString6
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString6", resourceCulture);
            }
        }
        internal static string frmSelectSVTrendContainerString7
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString7", resourceCulture);
            }
        }
        internal static string frmSelectSVTrendContainerString8
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString8", resourceCulture);
            }
        }
        internal static string frmSelectSVTrendContainerString9
        {
            get
            {
                return ResourceManager.GetString("frmSelectSVTrendContainerString9", resourceCulture);
            }
        }



        internal static string frmSetIEDIPString1 {
            get {
                return ResourceManager.GetString("frmSetIEDIPString1", resourceCulture);
            }
        }
        
        internal static string frmSubstationMethodsString1 {
            get {
                return ResourceManager.GetString("frmSubstationMethodsString1", resourceCulture);
            }
        }
        
        internal static string frmSubstationMethodsString2 {
            get {
                return ResourceManager.GetString("frmSubstationMethodsString2", resourceCulture);
            }
        }
        
        internal static string frmSubstationMethodsString3 {
            get {
                return ResourceManager.GetString("frmSubstationMethodsString3", resourceCulture);
            }
        }
        
        internal static string frmSubstationMethodsString4 {
            get {
                return ResourceManager.GetString("frmSubstationMethodsString4", resourceCulture);
            }
        }
        
        internal static string frmSubstationString1 {
            get {
                return ResourceManager.GetString("frmSubstationString1", resourceCulture);
            }
        }
        
        internal static string frmSubstationString2 {
            get {
                return ResourceManager.GetString("frmSubstationString2", resourceCulture);
            }
        }
        
        internal static string frmSubstationString3 {
            get {
                return ResourceManager.GetString("frmSubstationString3", resourceCulture);
            }
        }
        
        internal static string frmSubstationString4 {
            get {
                return ResourceManager.GetString("frmSubstationString4", resourceCulture);
            }
        }
        
        internal static string frmSubstationString5 {
            get {
                return ResourceManager.GetString("frmSubstationString5", resourceCulture);
            }
        }
        
        internal static string frmSVConfigString1 {
            get {
                return ResourceManager.GetString("frmSVConfigString1", resourceCulture);
            }
        }
        
        internal static string frmSVConfigString2 {
            get {
                return ResourceManager.GetString("frmSVConfigString2", resourceCulture);
            }
        }
        
        internal static string frmSVConfigString3 {
            get {
                return ResourceManager.GetString("frmSVConfigString3", resourceCulture);
            }
        }
        
        internal static string frmSVConfigString4 {
            get {
                return ResourceManager.GetString("frmSVConfigString4", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString1 {
            get {
                return ResourceManager.GetString("frmTrendContainerString1", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString10 {
            get {
                return ResourceManager.GetString("frmTrendContainerString10", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString11 {
            get {
                return ResourceManager.GetString("frmTrendContainerString11", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString12 {
            get {
                return ResourceManager.GetString("frmTrendContainerString12", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString2 {
            get {
                return ResourceManager.GetString("frmTrendContainerString2", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString3 {
            get {
                return ResourceManager.GetString("frmTrendContainerString3", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString4 {
            get {
                return ResourceManager.GetString("frmTrendContainerString4", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString5 {
            get {
                return ResourceManager.GetString("frmTrendContainerString5", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString6 {
            get {
                return ResourceManager.GetString("frmTrendContainerString6", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString7 {
            get {
                return ResourceManager.GetString("frmTrendContainerString7", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString8 {
            get {
                return ResourceManager.GetString("frmTrendContainerString8", resourceCulture);
            }
        }
        
        internal static string frmTrendContainerString9 {
            get {
                return ResourceManager.GetString("frmTrendContainerString9", resourceCulture);
            }
        }
        
        internal static string frmTrendString1 {
            get {
                return ResourceManager.GetString("frmTrendString1", resourceCulture);
            }
        }
        
        internal static string frmTrendString2 {
            get {
                return ResourceManager.GetString("frmTrendString2", resourceCulture);
            }
        }
        
        internal static string frmTrendString3 {
            get {
                return ResourceManager.GetString("frmTrendString3", resourceCulture);
            }
        }
        
        internal static string frmWidgetConfString1 {
            get {
                return ResourceManager.GetString("frmWidgetConfString1", resourceCulture);
            }
        }
        
        internal static string frmWidgetConfString2 {
            get {
                return ResourceManager.GetString("frmWidgetConfString2", resourceCulture);
            }
        }
        
        internal static string frmWidgetConfString3 {
            get {
                return ResourceManager.GetString("frmWidgetConfString3", resourceCulture);
            }
        }
        
        internal static string frmWidgetConfString4 {
            get {
                return ResourceManager.GetString("frmWidgetConfString4", resourceCulture);
            }
        }
        
        internal static string frmWidgetConfString5 {
            get {
                return ResourceManager.GetString("frmWidgetConfString5", resourceCulture);
            }
        }
        
        internal static string GSXMergeHelper {
            get {
                return ResourceManager.GetString("GSXMergeHelper", resourceCulture);
            }
        }
        
        internal static string informationcap {
            get {
                return ResourceManager.GetString("informationcap", resourceCulture);
            }
        }
        
        internal static string infromation {
            get {
                return ResourceManager.GetString("infromation", resourceCulture);
            }
        }
        
        internal static string ProgramString1 {
            get {
                return ResourceManager.GetString("ProgramString1", resourceCulture);
            }
        }
        
        internal static string SCLParserString1 {
            get {
                return ResourceManager.GetString("SCLParserString1", resourceCulture);
            }
        }
        
        internal static string SCLParserString2 {
            get {
                return ResourceManager.GetString("SCLParserString2", resourceCulture);
            }
        }
        
        internal static string SCLParserString3 {
            get {
                return ResourceManager.GetString("SCLParserString3", resourceCulture);
            }
        }
        
        internal static string SCLValidatorString1 {
            get {
                return ResourceManager.GetString("SCLValidatorString1", resourceCulture);
            }
        }
        
        internal static string SimulationUtilString1 {
            get {
                return ResourceManager.GetString("SimulationUtilString1", resourceCulture);
            }
        }
        
        internal static string SimulationUtilString2 {
            get {
                return ResourceManager.GetString("SimulationUtilString2", resourceCulture);
            }
        }
        
        internal static string SimulationUtilString3 {
            get {
                return ResourceManager.GetString("SimulationUtilString3", resourceCulture);
            }
        }
        
        internal static string SimulationUtilString4 {
            get {
                return ResourceManager.GetString("SimulationUtilString4", resourceCulture);
            }
        }
        
        internal static string SimulationUtilString5 {
            get {
                return ResourceManager.GetString("SimulationUtilString5", resourceCulture);
            }
        }
        
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        internal static string successcap {
            get {
                return ResourceManager.GetString("successcap", resourceCulture);
            }
        }
        
        internal static string SVString1 {
            get {
                return ResourceManager.GetString("SVString1", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
