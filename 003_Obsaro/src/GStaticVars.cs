/*
 * Holds application-wide state as public static fields: file and folder paths, network card IDs,
 * the selected language code, UI label and message strings, and flags such as first-load markers.
 * The static methods either derive values from that state or fill it. GetLanguageResourceFile
 * picks a resource name from sSelectedLanguageVal. FillRecentlyActivatedDevice and
 * FillSavedDevices load registry data into the shared collections. The remaining helpers turn an
 * SCL leaf reference into a dotted path, parse color names or hex text, build fonts from string
 * settings, and convert between primitives and byte arrays. Every member is static, so nothing has
 * to be created first and all callers share the same values.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using LogicNP.CryptoLicensing;
using WindowsExplorer;
using System.Windows.Forms;




namespace Obsaro
{
    /// <summary>
    /// All members are static, so an instance made with this empty constructor carries no state of
    /// its own; callers go through the class name.
    /// </summary>
    public class GStaticVars
    {
        public GStaticVars()
        {
        }

        public static string sNewFileName = "";
        public static FileCollection fileCollection = new FileCollection();
        /// <summary>
        /// Non-generic list that FillRecentlyActivatedDevice replaces wholesale with whatever the
        /// registry reader returns, so its element type is set by that reader.
        /// </summary>
        public static System.Collections.ArrayList _RescentlyOpenInstruments = new System.Collections.ArrayList();
        /// <summary>
        /// FillSavedDevices swaps in a new dictionary rather than merging into this one, so entries
        /// added here before that call are lost.
        /// </summary>
        public static Dictionary<string , string> _SavedDevices = new Dictionary<string, string>();
        public static string sLoadedGCSFile = "";
        public static string sLoadedGCSTempFile = "";
        public static string sLoaderFolder = "";
        public static string sLastSavedFolder = "";
        public static string sCurrentNetworkCardID="";
        public static string sCurrentNetworkCardID_forSV = "";
        public static string sStatusBarDisplayText = "";
        /// <summary>
        /// Read by GetLanguageResourceFile, which recognizes EN, SP, PG and FR; any other code
        /// yields the English resource name.
        /// </summary>
        public static string sSelectedLanguageVal = "EN";
        public static string sApplicationTitle = "";
        public static string _ID = "ID";
        public static string sFormText = "61850 TesT";
        public static string strBitFormat = "";
        /// <summary>
        /// GetLanguageResourceFile sets this to 3 when FR is selected and leaves it unchanged for
        /// every other code.
        /// </summary>
        public static int Langauge = 0;
        public static string GSEControlBlock = "GOOSE Control Block Reference";
        public static string DataSetname = "Dataset Name";
        public static string GOOSEApplicationID = "GOOSE ID";
        public static string Priority = "Priority";
        public static string ShowLiveData = "Show Live Data";
        public static string TestMode="Simulate Bit";
        public static string ItemNo = "Item No";
        public static string DefaultLabel = "Custom Label";
        public static string SCLDetails = "SCL Details";
        public static string EnableUseGPorGN = "Enable Use  (GP or GN)";
        public static string DataType = "Data Type";
        public static string NormalValues = "Normal Values";
        public static string Usage = "Usage";
        public static string In = "In";
        public static string Out = "Out";
        public static string DatasetItemsAvailable = "Dataset Items Available";
        public static string F6Instrument = "F6 Instrument";
        public static string Label = "Label";
        public static string ItemID = "Item ID";
        public static string DatasetItemAssigned = "Dataset Item Assigned";
        public static string Compare = "Compare";
        public static string Value = "Value";
        public static string TrueValue = "True Value";
        public static string FalseValue = "False Value";
        public static string CurrentlyActive = "Currently Active";
        public static string Connection = "Connection";
        public static string BasicModel = "Basic Model";
        public static string Status = "Status";
        public static string FirmwareBuild = "Firmware Build";
        public static string Option = "Option";
        public static string RecentlyActive = "Recently Active";
        public static string ValueForPopup = "";
        public static string OctectString = "";
        public static string VisibleString = "";
        public static string plsentervalue = "Please enter a value.";
        public static string plselapath = "Please select a path.";
        public static string delete = "Delete";
        public static string LiveValuesByDataItems = "";
        public static string LiveDataTimeofLastChange = "";
        public static string LiveDatasLast = "";
        public static string LiveDataStateNo = "";
        public static string LiveDataSequenceNo = "";
        public static string LiveDataTimeLastRecieved = "";
        public static string TimeLastRecieved = "";
        public static string ArrivalTime = "";
        public static string StateChangeNo = "";
        public static string SeqNo = "";
        public static string NeedComm = "";
        public static string AppDataPath = "";
        /// <summary>
        /// A failed instrument connection as F6InstrumentPanel reports it, upper-cased.
        /// </summary>
        public const string FALSE = "FALSE";
        public static string sBrowsePath = "";
        public static string sExpandAll = "";
        public static string sCollapseAll = "";

        //Config messages
        public static string sIEDmsg1 = "IED name is not matching";
        /// <summary>
        /// Message fragments kept as separate strings so the names being compared can be placed
        /// between them.
        /// </summary>
        public static string sIEDMsg2 = "Discovered IED name";
        public static string sIEDMsg3 = "and Loaded file IED name";

        public static string sLDMsg1 = "Logical device does not exist";
        public static string sLDMsg2 = "not found in Discovered IED.";

        public static string sDtstMsg1 = "Dataset does not exist";
        public static string sDtstMsg2 = "not found in Discovered IED.";

        public static string sDtstMismatchMsg1 = "Dataset details mismatching";
        public static string sDtstMismatchMsg2 = "value is not matching";
        public static string sDtstMismatchMsg3 = "Loaded Dataset Value";
        public static string sDtstMismatchMsg4 = "Discovered dataset value";
        //Dataset parameters
        public static string sDtstMac = "Dest. MAC address";
        public static string sDtstMultpler = "Initail Multipler";
        public static string sDtstMaxTime = "Max time";
        public static string sDtstMinTime = "Initial interval time";
        //Item count mismatch messages
        public static string sItmCntMismatchMsg1 = "Dataset item count (DA) does not match in Dataset";
        public static string sItmCntMismatchMsg2 = "Dataset item count (DO) does not match in Dataset";
        public static string sItmCntMismatchMsg3 = "Loaded dataset Item count";
        public static string sItmCntMismatchMsg4 = "Disovered Dataset Item count";

        //Item type mismatch messages
        public static string sTypeMismatchMsg1 = "Dataset item type mismatch";
        public static string sTypeMismatchMsg3 = "is not matching with Discovered dataset item type.";
        public static string sTypeMismatchMsg2 = "item No.";
        public static string sTypeMismatchMsg4 = "Loaded dataset Item type";
        public static string sTypeMismatchMsg5 = "Disovered Dataset Item type";

        public static string sCountMismatchMsg2 = "Mismatch in";

        public static string sDtstNeedComm = "Need commissioning";
        public static string sDtstConfigRev = "Config. Rev";
        public static string sDtstGooseAPPID = "Goose App ID";

        public static string sIEDLoadingErrorMessage1 = "";
        public static string sIEDLoadingErrorMessage2 = "";
        public static string sIEDLoadingErrorMessage3 = "";

        public static ThemeHelper.ThemeStyles themeStyle = ThemeHelper.ThemeStyles.Blue;
        
        /// <summary>
        /// Maps sSelectedLanguageVal to an embedded resource name such as
        /// "Obsaro.LangaugeResource.Main.Spanish" for FormName "Main". Any code not listed falls
        /// back to English.
        /// </summary>
        public static string GetLanguageResourceFile(string FormName)
        {
            string resourcefilename = "";
            // string.Equals(string) is ordinal and case-sensitive, so "en" or "fr" match no branch
            // and get the English default; a null sSelectedLanguageVal would throw here.
            if (sSelectedLanguageVal.Equals("EN"))
            {
                resourcefilename = "Obsaro.LangaugeResource."+FormName+".English";                
            }
            else if (sSelectedLanguageVal.Equals("SP"))
            {
                resourcefilename = "Obsaro.LangaugeResource." + FormName + ".Spanish";                
            }
            else if (sSelectedLanguageVal.Equals("PG"))
            {
                resourcefilename = "Obsaro.LangaugeResource."+ FormName + ".Portuguese"; 
            }
            else if (sSelectedLanguageVal.Equals("FR"))
            {
                resourcefilename = "Obsaro.LangaugeResource." + FormName + ".French";
                Langauge = 3;
            }
            else
            {
                resourcefilename = "Obsaro.LangaugeResource." + FormName + ".English";                                
            }

            return resourcefilename;
        }

        public static string AplicationArgs = "";
        public static bool LoadGoose = false;
        public static bool _isFileDialogOpened = false;
        
        /// <summary>
        /// Evaluated once when the class is first used, giving a path like
        /// "&lt;Documents&gt;\Obsaro\61850 TesT" under the user's Personal folder.
        /// </summary>
        public static string _sSimulationFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro" + "\\" + "61850 TesT";
        /// <summary>
        /// Stays null until some caller assigns it, so readers must check for null before indexing.
        /// </summary>
        public static string[] _sLoadedSCLFiles = null;

        public static bool _IsSubstationMsgGridBusy = false;

        public static bool _IsSSVSnifferFirstLoad = true;
        public static bool _IsSSVSimulatorFirstLoad = true;
        public static bool _IsClientCheck = true;
        public static bool _IsServerSimulator = true;
        public static bool _isDPJTLoaded = false;

        /// <summary>
        /// Returns true when the registry read succeeds; on any exception it logs the message and
        /// stack trace and returns false instead of throwing.
        /// </summary>
        public static bool FillRecentlyActivatedDevice()
        {
            try
            {
                // If the read throws, this assignment never happens and the previous list remains
                // in place.
                _RescentlyOpenInstruments = RegistryEdit.ReadRescentlyActiveInstrumentFromRegistry();
                return true;
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        public static bool FillSavedDevices()
        {
            try
            {
                // Same pattern as above: a failed read leaves the earlier dictionary untouched and
                // returns false.
                _SavedDevices = RegistryEdit.ReadSavedDeviesFromRegistry();
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }
        public static string GetSCLDetails(string LDName,string LeafName)
        {
            // Stays empty when none of the tags below appears in LeafName.
            string sType="";
            // Tags are tested in this fixed order and the first match wins, so a leaf containing
            // both "$ST$" and "$MX$" is classed as ST.
            if (LeafName.Contains("$ST$"))
                sType = "ST";
            else if (LeafName.Contains("$MX$"))
                sType = "MX";
            else if (LeafName.Contains("$CO$"))
                sType = "CO";
            else if (LeafName.Contains("$SP$"))
                sType = "SP";
            else if (LeafName.Contains("$SV$"))
                sType = "SV";
            else if (LeafName.Contains("$CF$"))
                sType = "CF";
            else if (LeafName.Contains("$DC$"))
                sType = "DC";
            else if (LeafName.Contains("$SG$"))
                sType = "SG";
            else if (LeafName.Contains("$SE$"))
                sType = "SE";
            else if (LeafName.Contains("$EX$"))
                sType = "EX";
            else if (LeafName.Contains("$$"))
                sType = "SG";
            else if (LeafName.Contains("$BR$"))
                sType = "BR";
            else if (LeafName.Contains("$RP$"))
                sType = "RP";
            else if (LeafName.Contains("$LG$"))
                sType = "LG";
            else if (LeafName.Contains("$GO$"))
                sType = "GO";
            else if (LeafName.Contains("$RG$"))
                sType = "RG";
            else if (LeafName.Contains("$GS$"))
                sType = "GS";
            else if (LeafName.Contains("$MS$"))
                sType = "MS";
            else if (LeafName.Contains("$US$"))
                sType = "US";
            else if (LeafName.Contains("$XX$"))
                sType = "XX";

            // Example: LDName "LD0", LeafName "XCBR1$ST$Pos$stVal" gives sType "ST"; removing
            // "$ST" leaves "XCBR1$Pos$stVal", appending gives "XCBR1$Pos$stVal(ST)", and the
            // dollar-to-dot replace returns "LD0.XCBR1.Pos.stVal(ST)".
            LeafName= LeafName.Replace("$"+sType, "");
            LeafName = LeafName + "(" + sType + ")";
            return LDName + "." + LeafName.Replace("$", ".");
        }

        /// <summary>
        /// Tries Name as a known color name first and falls back to reading it as hex RGB text;
        /// null gives black, and any failure is logged, not thrown.
        /// </summary>
        public static Color GetColor(string Name)
        {
            Color Color1 = Color.Black;
            if (Name == null) return Color.Black;
            try
            {
                // For a name it does not know, Color.FromName returns a color whose components are
                // all zero, and that zero RGB is what sends the code into hex parsing below.
                Color1 = Color.FromName(Name);
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message +"\t"+ex.StackTrace);
            }
            
            // A real "Black" also has zero RGB, so it is returned here by name before it can be
            // mistaken for hex text.
            if (Color1.Name.Equals("Black"))
            {
                return  Color.Black;
            }
            if (Color1.R == 0 && Color1.G == 0 && Color1.B == 0)
            {
                int start = 0, step = 2;
                // With 8 characters the first two (alpha) are skipped and alpha is not used. The
                // 3-character case reads overlapping pairs: "abc" gives R="ab", G="bc" and B from
                // index 2, which fails with only one character left and is caught below. Any other
                // length keeps start=0, step=2 and reads the first six characters.
                if (Name.Length == 8)
                {
                    start = 2;
                }
                else if (Name.Length == 6)
                {
                    start = 0;
                }
                else if (Name.Length == 3)
                {
                    start = 0;
                    step = 1;
                }
                try
                {
                    // Example: "FF8000" (length 6, start 0, step 2) reads "FF", "80", "00" as
                    // R=255, G=128, B=0; "80FF8000" (length 8, start 2) yields the same color.
                    int R = Convert.ToInt32(Name.Substring(start, 2), 16);
                    int G = Convert.ToInt32(Name.Substring(start + step, 2), 16);
                    int B = Convert.ToInt32(Name.Substring(start + step + step, 2), 16);
                    Color1 = Color.FromArgb(R, G, B);
                    
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    // Returns the zero-component color that FromName produced, so callers get that
                    // rather than an exception.
                    return Color1;
                }
            }
            return Color1;
        }
        /// <summary>
        /// Same lookup as the one-argument overload, except that null or empty Name returns
        /// DefaultColor. There is no try/catch, so malformed or too-short hex text throws to the
        /// caller.
        /// </summary>
        public static Color GetColor(string Name,Color DefaultColor)
        {
            
            Color Color1 = Color.Black;
            
            if (Name == null) return DefaultColor;
            if (Name.Length == 0) return DefaultColor;
            Color1 = Color.FromName(Name);
            
            if (Color1.Name.Equals("Black"))
            {
                // Color1 here is the named Black, so a black setting is kept rather than replaced
                // by DefaultColor.
                return Color1;
            }
            if (Color1.R == 0 && Color1.G == 0 && Color1.B == 0)
            {
                int start = 0, step = 2;
                if (Name.Length == 8)
                {
                    start = 2;
                }
                else if (Name.Length == 6)
                {
                    start = 0;
                }
                else if (Name.Length == 3)
                {
                    start = 0;
                    step = 1;
                }
                 int R = Convert.ToInt32(Name.Substring(start, 2), 16);
                 int G = Convert.ToInt32(Name.Substring(start + step, 2), 16);
                 int B = Convert.ToInt32(Name.Substring(start + step + step, 2), 16);
                Color1 = Color.FromArgb(R, G, B);
            }
            return Color1;
        }

        /// <summary>
        /// Builds a Font from string settings: an empty name becomes Arial, an empty size becomes
        /// 8, and the style text picks Bold or Regular. Null arguments throw on the Length checks.
        /// </summary>
        public static Font CreateFont(string name,string size,string fontStyle)
        {
            float Size=8f;
            if (name.Length == 0)
            {
                name = "Arial";
            }
            if (size.Length > 0)
            {
                // float.Parse uses the current culture, so "8.5" and "8,5" are read differently
                // depending on regional settings.
                Size = float.Parse(size);
            }
            if (fontStyle.Length == 0)
            {
                fontStyle = "0";
            }
            else if (fontStyle.ToLower()=="true")
            {
                fontStyle = "1";
            }
            else if (fontStyle.ToLower()=="false")
            {
                fontStyle = "0";
            }
            else
            {
                fontStyle = "0";
            }

            // fontStyle is always "0" or "1" by this point, so int.Parse cannot fail here.
            FontStyle fs = (FontStyle)int.Parse(fontStyle);
            return new Font(name, Size,fs);
        }

        public static byte[] ConvertToByte(string Value)
        {
            // ASCII encoding replaces each character outside 0–127 with '?' (0x3F), one byte per
            // character.
            return Encoding.ASCII.GetBytes(Value);
        }
        public static byte[] ConvertToByte(Int32 Value)
        {
            // BitConverter follows the machine's byte order; on a little-endian machine 1 becomes
            // 01 00 00 00.
            return BitConverter.GetBytes(Value);            
        }
        public static byte[] ConvertToByte(bool Value)
        {
            // Produces a single byte, 1 for true and 0 for false.
            return BitConverter.GetBytes(Value);
        }
        public static byte[] ConvertToByte(Single Value)
        {
            return BitConverter.GetBytes(Value);
        }
        public static byte[] ConvertToByte(Int64 Value)
        {
            return BitConverter.GetBytes(Value);
        }
        public static byte[] ConvertToByte(Int16 Value)
        {
            return BitConverter.GetBytes(Value);
        }
        public static bool ConvertToBool(byte Value)
        {
            // Any nonzero byte converts to true; only 0 gives false.
            return BitConverter.ToBoolean(new byte[1] { Value }, 0);
        }
        public static Int16 ConvertToShort(byte[] Value)
        {
            // Reads from index 0 and needs at least 2 bytes; extra bytes are ignored and a shorter
            // array throws ArgumentException.
            return BitConverter.ToInt16(Value,0);
        }
        public static int ConvertToInt(byte[] Value)
        {
            // Needs at least 4 bytes starting at index 0, in the machine's byte order.
            return BitConverter.ToInt32(Value, 0);
        }
        public static double ConvertToDouble(byte[] Value)
        {
            // Needs at least 8 bytes; the bytes are taken as an IEEE 754 double, not converted
            // from an integer.
            return BitConverter.ToDouble(Value, 0);
        }
        public static string ConvertToString(byte[] Value)
        {
            // Returns hyphen-separated uppercase hex, for example bytes {1, 171} give "01-AB"; it
            // does not decode text.
            return BitConverter.ToString(Value);
        }
        public static Int64 ConvertToLong(byte[] Value)
        {
            // Needs at least 8 bytes starting at index 0.
            return BitConverter.ToInt64(Value, 0);
        }

        public static void SetTheme(Form _frm)
        {
        }
    }
}
