namespace Obsaro.LangaugeResource.frmIEDDetails {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Spanish {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Spanish() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obsaro.LangaugeResource.frmIEDDetails.Spanish", typeof(Spanish).Assembly);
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
        
        internal static string _Buffered {
            get {
                return ResourceManager.GetString("_Buffered", resourceCulture);
            }
        }
        
        internal static string _OptFlds {
            get {
                return ResourceManager.GetString("_OptFlds", resourceCulture);
            }
        }
        
        internal static string _Reason {
            get {
                return ResourceManager.GetString("_Reason", resourceCulture);
            }
        }
        
        internal static string _Value {
            get {
                return ResourceManager.GetString("_Value", resourceCulture);
            }
        }
        
        internal static string btnConfigRuntime {
            get {
                return ResourceManager.GetString("btnConfigRuntime", resourceCulture);
            }
        }
        
        internal static string btnGetRmtIED {
            get {
                return ResourceManager.GetString("btnGetRmtIED", resourceCulture);
            }
        }
        
        internal static string btnSaveSCL {
            get {
                return ResourceManager.GetString("btnSaveSCL", resourceCulture);
            }
        }
        
        internal static string Buffer_Over_Flow {
            get {
                return ResourceManager.GetString("Buffer_Over_Flow", resourceCulture);
            }
        }
        
        internal static string Configuration_Rev {
            get {
                return ResourceManager.GetString("Configuration_Rev", resourceCulture);
            }
        }
        
        internal static string Data_type {
            get {
                return ResourceManager.GetString("Data_type", resourceCulture);
            }
        }
        
        internal static string Dataset_Reference {
            get {
                return ResourceManager.GetString("Dataset_Reference", resourceCulture);
            }
        }
        
        internal static string Default_label {
            get {
                return ResourceManager.GetString("Default_label", resourceCulture);
            }
        }
        
        internal static string Entry_ID {
            get {
                return ResourceManager.GetString("Entry_ID", resourceCulture);
            }
        }
        
        internal static string IEDDiscover {
            get {
                return ResourceManager.GetString("IEDDiscover", resourceCulture);
            }
        }
        
        internal static string lblRefresh {
            get {
                return ResourceManager.GetString("lblRefresh", resourceCulture);
            }
        }
        
        internal static string lblViewIEDDetails {
            get {
                return ResourceManager.GetString("lblViewIEDDetails", resourceCulture);
            }
        }
        
        internal static string readIEDValue {
            get {
                return ResourceManager.GetString("readIEDValue", resourceCulture);
            }
        }
        
        internal static string Report_ID {
            get {
                return ResourceManager.GetString("Report_ID", resourceCulture);
            }
        }
        
        internal static string Rpt_ctl_block_ref {
            get {
                return ResourceManager.GetString("Rpt_ctl_block_ref", resourceCulture);
            }
        }
        
        internal static string SaveClient {
            get {
                return ResourceManager.GetString("SaveClient", resourceCulture);
            }
        }
        
        internal static string SelectIED {
            get {
                return ResourceManager.GetString("SelectIED", resourceCulture);
            }
        }
        
        internal static string Sequence_Number {
            get {
                return ResourceManager.GetString("Sequence_Number", resourceCulture);
            }
        }
        
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        internal static string String10 {
            get {
                return ResourceManager.GetString("String10", resourceCulture);
            }
        }
        
        internal static string String11 {
            get {
                return ResourceManager.GetString("String11", resourceCulture);
            }
        }
        
        internal static string String12 {
            get {
                return ResourceManager.GetString("String12", resourceCulture);
            }
        }
        
        internal static string String13 {
            get {
                return ResourceManager.GetString("String13", resourceCulture);
            }
        }
        
        internal static string String14 {
            get {
                return ResourceManager.GetString("String14", resourceCulture);
            }
        }
        
        internal static string String15 {
            get {
                return ResourceManager.GetString("String15", resourceCulture);
            }
        }
        
        internal static string String16 {
            get {
                return ResourceManager.GetString("String16", resourceCulture);
            }
        }
        
        internal static string String17 {
            get {
                return ResourceManager.GetString("String17", resourceCulture);
            }
        }
        
        internal static string String18 {
            get {
                return ResourceManager.GetString("String18", resourceCulture);
            }
        }
        
        internal static string String19 {
            get {
                return ResourceManager.GetString("String19", resourceCulture);
            }
        }
        
        internal static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        internal static string String3 {
            get {
                return ResourceManager.GetString("String3", resourceCulture);
            }
        }
        
        internal static string String4 {
            get {
                return ResourceManager.GetString("String4", resourceCulture);
            }
        }
        
        internal static string String5 {
            get {
                return ResourceManager.GetString("String5", resourceCulture);
            }
        }
        
        internal static string String6 {
            get {
                return ResourceManager.GetString("String6", resourceCulture);
            }
        }
        
        internal static string String7 {
            get {
                return ResourceManager.GetString("String7", resourceCulture);
            }
        }
        
        internal static string String8 {
            get {
                return ResourceManager.GetString("String8", resourceCulture);
            }
        }
        
        internal static string String9 {
            get {
                return ResourceManager.GetString("String9", resourceCulture);
            }
        }
        
        internal static string tb61850Client {
            get {
                return ResourceManager.GetString("tb61850Client", resourceCulture);
            }
        }
        
        internal static string tbgConfigRpt {
            get {
                return ResourceManager.GetString("tbgConfigRpt", resourceCulture);
            }
        }
    }
}
