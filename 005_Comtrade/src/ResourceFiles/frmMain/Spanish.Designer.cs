namespace Comtrade.ResourceFiles.frmMain {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode()]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Spanish {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Spanish() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Comtrade.ResourceFiles.frmMain.Spanish", typeof(Spanish).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ChartList {
            get {
                return ResourceManager.GetString("ChartList", resourceCulture);
            }
        }

        internal static string ChartName {
            get {
                return ResourceManager.GetString("ChartName", resourceCulture);
            }
        }

        internal static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }

        internal static string DisplayType {
            get {
                return ResourceManager.GetString("DisplayType", resourceCulture);
            }
        }

        internal static string DupChannelSelect {
            get {
                return ResourceManager.GetString("DupChannelSelect", resourceCulture);
            }
        }

        internal static string FileList {
            get {
                return ResourceManager.GetString("FileList", resourceCulture);
            }
        }

        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }

        internal static string FilePath {
            get {
                return ResourceManager.GetString("FilePath", resourceCulture);
            }
        }

        internal static string MaxChnls {
            get {
                return ResourceManager.GetString("MaxChnls", resourceCulture);
            }
        }

        internal static string MaxFiles {
            get {
                return ResourceManager.GetString("MaxFiles", resourceCulture);
            }
        }

        internal static string msg1 {
            get {
                return ResourceManager.GetString("msg1", resourceCulture);
            }
        }

        internal static string msg1Hdr {
            get {
                return ResourceManager.GetString("msg1Hdr", resourceCulture);
            }
        }

        internal static string msg2 {
            get {
                return ResourceManager.GetString("msg2", resourceCulture);
            }
        }

        internal static string msg3 {
            get {
                return ResourceManager.GetString("msg3", resourceCulture);
            }
        }

        internal static string msg4 {
            get {
                return ResourceManager.GetString("msg4", resourceCulture);
            }
        }

        internal static string msg4Hdr {
            get {
                return ResourceManager.GetString("msg4Hdr", resourceCulture);
            }
        }

        internal static string msg5 {
            get {
                return ResourceManager.GetString("msg5", resourceCulture);
            }
        }

        internal static string msg5Hdr {
            get {
                return ResourceManager.GetString("msg5Hdr", resourceCulture);
            }
        }

        internal static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }

        internal static string RemoveAll {
            get {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }

        internal static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }

        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }

        internal static string SelectedSignalDetails {
            get {
                return ResourceManager.GetString("SelectedSignalDetails", resourceCulture);
            }
        }

        internal static string SelectSignals {
            get {
                return ResourceManager.GetString("SelectSignals", resourceCulture);
            }
        }

        internal static string ShowGraph {
            get {
                return ResourceManager.GetString("ShowGraph", resourceCulture);
            }
        }

        internal static string SignalList {
            get {
                return ResourceManager.GetString("SignalList", resourceCulture);
            }
        }

        internal static string SignalName {
            get {
                return ResourceManager.GetString("SignalName", resourceCulture);
            }
        }

        internal static string Slno {
            get {
                return ResourceManager.GetString("Slno", resourceCulture);
            }
        }

        internal static string Stacked {
            get {
                return ResourceManager.GetString("Stacked", resourceCulture);
            }
        }

        internal static string SuperImposed {
            get {
                return ResourceManager.GetString("SuperImposed", resourceCulture);
            }
        }

        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
    }
}
