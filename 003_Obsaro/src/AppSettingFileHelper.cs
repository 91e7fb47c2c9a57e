/*
 * Persists application settings in two XML files under GStaticVars.AppDataPath. The global
 * settings file holds single-value elements under a GlobalSetting root. The instrument list file
 * has AvailableInstruments and RecentlyActiveInstruments containers. Each setting method obtains a
 * fresh document through GetGlobalValueSettings or CreateInstrumentListFile, which load the file
 * or write a default one when it is absent or unparseable; nothing is cached between calls. When
 * an expected global element is missing, the file is deleted and reloaded, rebuilding it with
 * defaults before the value is read or written. Setters save straight back to disk, instrument
 * readers fill shared collections in GStaticVars, and most errors are only logged through
 * LogUtils.
 */
using System;
using System.Linq;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
namespace Obsaro
{
    /// <summary>
    /// Holds no setting values in memory: every method opens, edits and saves the files itself, so
    /// any number of instances work on the same two files and see each other's saved changes.
    /// </summary>
    [Serializable]
    public class AppSettingFileHelper
    {
        /// <summary>
        /// Full path of the global settings XML, fixed by the constructor. The finally blocks of
        /// setLineFrequency, setClient and setServer build the same path again from
        /// GStaticVars.AppDataPath instead of reading this field, so a change to the file name has
        /// to be made in all four places.
        /// </summary>
        private string m_GlobalSettingFileName = "";
        /// <summary>
        /// Full path of the instrument list XML used by CreateInstrumentListFile and every
        /// instrument method.
        /// </summary>
        private string m_InstrumentListFileName = "";
        public GlobalSettingParamater _GlobalSettingParamater;

        public AppSettingFileHelper()
        {
            // GStaticVars.AppDataPath must already be set when an instance is constructed, because
            // the paths are captured here once and not rebuilt later; the folder is joined with a
            // literal backslash.
            m_GlobalSettingFileName = GStaticVars.AppDataPath + "\\GlobalSettings.cfg";
            m_InstrumentListFileName = GStaticVars.AppDataPath + "\\InstrumentList.xml";
        }

        private static string ToXPathLiteral(string value)
        {
            // A null value becomes the empty literal '', so a predicate built from it matches only
            // attributes that are present and empty.
            if (value == null) return "''";
            if (!value.Contains("'")) return "'" + value + "'";
            if (!value.Contains("\"")) return "\"" + value + "\"";
            // Text holding both quote kinds is split at every apostrophe and rejoined with concat.
            // For a'b"c the Replace gives a',"'",'b"c, and the result is concat('a',"'",'b"c'),
            // which evaluates back to the original text.
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Replaces the global settings file with one holding default values and returns the
        /// document built in memory. The file is written twice: XmlDocument.Save produces the
        /// elements, then the text is read back line by line and rewritten with a declaration line
        /// in front. Returns null after logging when any step before the rewrite fails.
        /// </summary>
        private XmlDocument CreateGlobalSettingFile()
        {
            try
            {
                // Deleting first means nothing from an old or corrupt file is merged in. Every
                // setting reverts to its default, including values that were still valid in the
                // old file.
                if (File.Exists(m_GlobalSettingFileName))    File.Delete(m_GlobalSettingFileName);

                XmlDocument xmlDocNew = new XmlDocument();

                XmlElement xmlRoot = xmlDocNew.CreateElement("GlobalSetting");

                // The root carries a fixed AppName attribute; no method in this class reads it
                // back.
                xmlRoot.SetAttribute("AppName", "GOOSE 3");

                // Each setting child keeps its value in attributes, and the getters and setters
                // look them up by these exact element and attribute names through local-name()
                // queries. Renaming one here needs the same change in the matching query, or that
                // method will rebuild the file on every call.
                XmlElement xmlElement = xmlDocNew.CreateElement("CurLan");
                xmlElement.SetAttribute("Val", "EN");
                xmlRoot.AppendChild(xmlElement);

                xmlElement = xmlDocNew.CreateElement("CurTheme");
                xmlElement.SetAttribute("Val", "0");
                xmlRoot.AppendChild(xmlElement);

                xmlElement = xmlDocNew.CreateElement("CurPath");
                // CurPath and LastSCLSavedFolder both start as the application's startup folder.
                // This is the same value GetCurrentPath and GetLastSavedSCLPath return when the
                // element cannot be read.
                xmlElement.SetAttribute("Val", Application.StartupPath);
                xmlRoot.AppendChild(xmlElement);

                xmlElement = xmlDocNew.CreateElement("LastSCLSavedFolder");
                xmlElement.SetAttribute("Val", Application.StartupPath);
                xmlRoot.AppendChild(xmlElement);

                // Two adapter IDs are kept, chosen by the isGOOSE flag in SetNetworkCardID and
                // GetCurrentNetworkCardID. Both start empty, which GetCurrentNetworkCardID returns
                // as "".
                xmlElement = xmlDocNew.CreateElement("NetwrkCardID");
                xmlElement.SetAttribute("Val", "");
                xmlRoot.AppendChild(xmlElement);

                xmlElement = xmlDocNew.CreateElement("NetwrkCardID_SV");
                xmlElement.SetAttribute("Val", "");
                xmlRoot.AppendChild(xmlElement);

               
				// InstrumentSettings packs three values as attributes of one element, and
				// SetInstrumentSettings overwrites all three together. These start values (120, 1,
				// -1) are not the ones SetInstrumentSettings substitutes for empty input (30, 1,
				// 1).
				xmlElement = xmlDocNew.CreateElement("InstrumentSettings");
                xmlElement.SetAttribute("HeartBeat", "120");
                xmlElement.SetAttribute("MsgPublishingMode", "1");
                xmlElement.SetAttribute("MsgSubscriptionMode", "-1");
                xmlRoot.AppendChild(xmlElement);
                
                // DefaultInstrument also holds three attributes. SetDefaultInstrument writes all
                // of them, while GetDefaultInstrumentName reads only Name.
                xmlElement = xmlDocNew.CreateElement("DefaultInstrument");
                xmlElement.SetAttribute("Name", "");
                xmlElement.SetAttribute("Mode", "0");
                xmlElement.SetAttribute("Address", "");
                xmlRoot.AppendChild(xmlElement);

                xmlElement = xmlDocNew.CreateElement("LineFrequency");
                xmlElement.SetAttribute("Val", "60");
                xmlRoot.AppendChild(xmlElement);

				//added for default client check box  setup
                xmlElement = xmlDocNew.CreateElement("ClientCheck");
                // Client and server flags are stored as the strings 0 and 1. GetClientCheck and
                // GetServerCheck treat anything but "0" as true, so both flags start as false.
                xmlElement.SetAttribute("Val", "0");
                xmlRoot.AppendChild(xmlElement);

                xmlElement = xmlDocNew.CreateElement("ServerCheck");
                xmlElement.SetAttribute("Val", "0");
                xmlRoot.AppendChild(xmlElement);


                // The root is attached last; its children were appended while it was detached,
                // which is allowed because the same document created them.
                xmlDocNew.AppendChild(xmlRoot);


                // The document has no XmlDeclaration node, so the declaration line is supplied by
                // the text rewrite that follows rather than by Save.
                xmlDocNew.Save(m_GlobalSettingFileName);

                try
                {
                    // The saved file is buffered in memory in full because the StreamWriter below
                    // truncates the same path when it opens. Reading and writing it at once would
                    // lose the contents.
                    ArrayList file = new ArrayList();
                    string line;
                    using (StreamReader sr = new StreamReader(m_GlobalSettingFileName))
                    {
                        while ((line = sr.ReadLine()) != null)
                        {
                            file.Add(line);
                        }
                        sr.Close();
                    }

                    // An empty read leaves the file as Save wrote it, instead of producing a file
                    // that holds only a declaration.
                    if (file.Count > 0)
                    {
                        // A StreamWriter given only a path writes UTF-8 without a byte order mark,
                        // matching the encoding named in the declaration line.
                        using (StreamWriter sw = new StreamWriter(m_GlobalSettingFileName))
                        {

                            // This uses single quotes. setLineFrequency, setClient and setServer
                            // only look for the "<?xml version" prefix.
                            sw.WriteLine("<?xml version='1.0' encoding='UTF-8'?>");
                            foreach (string item in file)
                            {
                                sw.WriteLine(item);
                            }
                            sw.Flush();
                            sw.Close();
                        }

                    }
                }
                catch (Exception) { }
                // The returned object is the in-memory document, not a reload of the rewritten
                // file, so it has no declaration node. When a setter saves it, no declaration is
                // written; the finally blocks in setLineFrequency, setClient and setServer add the
                // line back in that case. A failure in the rewrite above is ignored and the
                // document is still returned.
                return xmlDocNew;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Loads the global settings document used by every global getter and setter. A missing
        /// file, or one that fails to parse, is replaced with defaults through
        /// CreateGlobalSettingFile, and the parse error is logged first. A new XmlDocument is built
        /// on each call, so changes to one returned document reach later calls only after it is
        /// saved.
        /// </summary>
        public XmlDocument GetGlobalValueSettings()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(m_GlobalSettingFileName))
                {
                    try
                    {
                        xmlDoc.Load(m_GlobalSettingFileName);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        xmlDoc = CreateGlobalSettingFile();
                    }
                }
                else
                {
                    xmlDoc = CreateGlobalSettingFile();
                }

                // A null from CreateGlobalSettingFile is passed on unchanged. Callers then throw
                // on their first SelectSingleNode inside their own try blocks, and the error is
                // logged there.
                return xmlDoc;
            }
            catch (Exception ex)
            {
                // Fallback text, used when the localized resource cannot be loaded. Errors from
                // the resource lookup are ignored so the message box is still shown.
                string exceptionMessage = "System error";

                try
                {
                    string filename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rm = new ResourceManager(filename, typeof(frmParent).Assembly);
                    // ResourceManager.GetString returns null for a missing key; the message then
                    // starts with the two dots alone.
                    exceptionMessage = rm.GetString("AppSettingsString1");
                }
                catch { }

                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                // Unlike the other methods, a failure here is shown to the user as well as logged,
                // and null is returned.
                MessageBox.Show(exceptionMessage + ".." + "\n" + ex.Message, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
        }

        /// <summary>
        /// Writes the adapter ID into NetwrkCardID when isGOOSE is true and into NetwrkCardID_SV
        /// otherwise, then saves the whole document back to the same path.
        /// </summary>
        public void SetNetworkCardID(string ConfiguredNWcardID, bool isGOOSE)
        {
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;
                string queryString = string.Empty;
                if (isGOOSE)
                {
                    queryString = "/*[local-name()='GlobalSetting']/*[local-name()='NetwrkCardID']";
                }
                else
                {
                    queryString = "/*[local-name()='GlobalSetting']/*[local-name()='NetwrkCardID_SV']";
                }
                // local-name() matches the elements whatever namespace prefix or default namespace
                // the file carries, so a hand-edited file with a namespace still resolves.
                NodeIP = xmlDoc.SelectSingleNode(queryString);
                // A missing element is repaired by deleting the file and reloading, which makes
                // GetGlobalValueSettings write a full default file. Every other setting is reset
                // as a side effect before this value is written. The same repair step appears in
                // each global getter and setter below.
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode(queryString);
                }
                
                if (NodeIP != null) 
                {
                    // If the element exists without a Val attribute, the indexer returns null and
                    // this line throws. The catch logs the error and nothing is saved.
                    NodeIP.Attributes["Val"].Value = ConfiguredNWcardID;
                }
                // Save also runs when NodeIP stayed null, writing the freshly created defaults
                // back unchanged.
                xmlDoc.Save(m_GlobalSettingFileName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// One setter for four string settings chosen by the enum: Language writes CurLan, Theme
        /// writes CurTheme, DefaultPath writes CurPath and LastSavedSCLPath writes
        /// LastSCLSavedFolder. The InstrumentSettings member matches no branch, so the document is
        /// saved back without change. The parameter shares its name with the public field and hides
        /// it inside this method.
        /// </summary>
        public void Setlanguage_Theme_Path(GlobalSettingParamater _GlobalSettingParamater, string Value)
        {
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode Node1 = null;
                if (_GlobalSettingParamater == GlobalSettingParamater.Language)
                {
                    Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurLan']");
                    if (Node1 == null)
                    {
                        if (File.Exists(m_GlobalSettingFileName))
                            File.Delete(m_GlobalSettingFileName);
                        xmlDoc = GetGlobalValueSettings();
                        Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurLan']");
                    }
                    if (Node1 != null) 
                    {
                        Node1.Attributes["Val"].Value = Value;
                    }

                }
                else if (_GlobalSettingParamater == GlobalSettingParamater.Theme)
                {
                    Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurTheme']");
                    if (Node1 == null)
                    {
                        if (File.Exists(m_GlobalSettingFileName))
                            File.Delete(m_GlobalSettingFileName);
                        xmlDoc = GetGlobalValueSettings();
                        Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurTheme']");
                    }
                    if (Node1 != null) 
                    {
                        Node1.Attributes["Val"].Value = Value;
                    }
                }
                else if (_GlobalSettingParamater == GlobalSettingParamater.DefaultPath)
                {
                    Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurPath']");
                    if (Node1 == null)
                    {
                        if (File.Exists(m_GlobalSettingFileName))
                            File.Delete(m_GlobalSettingFileName);
                        xmlDoc = GetGlobalValueSettings();
                        Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurPath']");
                    }
                    if (Node1 != null) 
                    {
                        Node1.Attributes["Val"].Value = Value;
                    }
                }
                else if (_GlobalSettingParamater == GlobalSettingParamater.LastSavedSCLPath)
                {
                    Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='LastSCLSavedFolder']");
                    if (Node1 == null)
                    {
                        if (File.Exists(m_GlobalSettingFileName))
                            File.Delete(m_GlobalSettingFileName);
                        xmlDoc = GetGlobalValueSettings();
                        Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='LastSCLSavedFolder']");
                    }
                    if (Node1 != null) 
                    {
                        Node1.Attributes["Val"].Value = Value;
                    }
                }
                // Saved once after whichever branch ran. Value is stored as given; nothing checks
                // that a theme is numeric, although GetlanguageAndTheme later reads CurTheme with
                // int.Parse.
                xmlDoc.Save(m_GlobalSettingFileName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }



        /// <summary>
        /// Writes LineFrequency, then makes sure in finally that the file's first line is an XML
        /// declaration. A document freshly created by GetGlobalValueSettings is saved without one.
        /// The finally block runs even when the update itself failed and was logged.
        /// </summary>
        public void setLineFrequency(string Value)
        {
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode Node1 = null;

                    Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='LineFrequency']");
                    if (Node1 == null)
                    {
                        if (File.Exists(m_GlobalSettingFileName))
                            File.Delete(m_GlobalSettingFileName);
                        xmlDoc = GetGlobalValueSettings();
                        Node1 = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='LineFrequency']");
                    }
                    if (Node1 != null)
                    {
                        Node1.Attributes["Val"].Value = Value;
                    }

                xmlDoc.Save(m_GlobalSettingFileName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // Reads the file through a path rebuilt from GStaticVars.AppDataPath, which names
                // the same file as m_GlobalSettingFileName.
                string firstLine = File.ReadAllLines(GStaticVars.AppDataPath + "\\GlobalSettings.cfg").First();
                // Any first line containing "<?xml version" counts as a declaration, whatever its
                // quote style. Otherwise a declaration line is added before it.
                if (!firstLine.Contains("<?xml version"))
                {
                    try
                    {
                        // Same read-then-rewrite sequence as in CreateGlobalSettingFile: the whole
                        // file is buffered before the StreamWriter truncates it.
                        ArrayList file = new ArrayList();
                        string line;
                        using (StreamReader sr = new StreamReader(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                        {
                            while ((line = sr.ReadLine()) != null)
                            {
                                file.Add(line);
                            }
                            sr.Close();
                        }

                        if (file.Count > 0)
                        {
                            using (StreamWriter sw = new StreamWriter(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                            {

                                // Once this line is in the file, the next load keeps a declaration
                                // node, and XmlDocument.Save writes it back on its own. After that
                                // the rewrite only runs again after a fresh default file.
                                sw.WriteLine("<?xml version='1.0' encoding='UTF-8'?>");
                                foreach (string item in file)
                                {
                                    sw.WriteLine(item);
                                }
                                sw.Flush();
                                sw.Close();
                            }

                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Overwrites all three DefaultInstrument attributes in one save. The repair step resets
        /// the other settings if the element is missing, and a missing attribute throws and is
        /// logged without saving.
        /// </summary>
        public void SetDefaultInstrument(String InstrumentName, string Mode, string Address)
        {
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;

                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='DefaultInstrument']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='DefaultInstrument']");
                }
                if (NodeIP != null)
                {
                    NodeIP.Attributes["Name"].Value = InstrumentName;
                    NodeIP.Attributes["Mode"].Value = Mode;
                    NodeIP.Attributes["Address"].Value = Address;
                }
                xmlDoc.Save(m_GlobalSettingFileName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Overwrites the three InstrumentSettings attributes in one save, using the repair step
        /// when the element is missing.
        /// </summary>
        public void SetInstrumentSettings(string HeartBeat, string MsgPublishingMode, string MsgSubscriptionMode)
        {
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;
				NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='InstrumentSettings']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='InstrumentSettings']");
                }
                if (NodeIP != null)
                {
                    // An empty string falls back to a default: HeartBeat "" becomes "30", and
                    // either mode "" becomes "1". A null argument throws on .Length; the catch
                    // logs it and nothing is saved.
                    NodeIP.Attributes["HeartBeat"].Value = (HeartBeat.Length == 0) ? "30" : HeartBeat;
                    NodeIP.Attributes["MsgPublishingMode"].Value = (MsgPublishingMode.Length == 0) ? "1" : MsgPublishingMode;
                    NodeIP.Attributes["MsgSubscriptionMode"].Value = (MsgSubscriptionMode.Length == 0) ? "1" : MsgSubscriptionMode;
                }
                xmlDoc.Save(m_GlobalSettingFileName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns CurPath. Application.StartupPath is returned instead when the element cannot be
        /// found after repair or any step throws.
        /// </summary>
        public string GetCurrentPath()
        {
            string CurrentPath = Application.StartupPath;
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;

                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurPath']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurPath']");
                }
                if (NodeIP != null) 
                {
                    CurrentPath = NodeIP.Attributes["Val"].Value;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return CurrentPath;
        }

        /// <summary>
        /// Reads the adapter ID chosen by isGOOSE, the same element SetNetworkCardID writes.
        /// Returns "" when the element or its Val attribute cannot be read.
        /// </summary>
        public string GetCurrentNetworkCardID(bool isGOOSE)
        {
            string CurrentNWcardID = "";
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                string queryString = string.Empty;
                if (isGOOSE)
                {
                    queryString = "/*[local-name()='GlobalSetting']/*[local-name()='NetwrkCardID']";
                }
                else
                {
                    queryString = "/*[local-name()='GlobalSetting']/*[local-name()='NetwrkCardID_SV']";
                }
                XmlNode NodeIP = xmlDoc.SelectSingleNode(queryString);
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode(queryString);
                }
                if (NodeIP != null) 
                {
                    CurrentNWcardID = NodeIP.Attributes["Val"].Value;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return CurrentNWcardID;
        }

        /// <summary>
        /// Reports the ClientCheck flag stored by setClient.
        /// </summary>
        public bool GetClientCheck()
        {
            bool ClientCheckbool = false;
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                string queryString = string.Empty;
                queryString = "/*[local-name()='GlobalSetting']/*[local-name()='ClientCheck']";
                XmlNode NodeIP = xmlDoc.SelectSingleNode(queryString);
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode(queryString);
                }
                if (NodeIP != null)
                {
                    // Only the exact string "0" counts as false, so "1", "" and "false" all return
                    // true. A missing element after repair, or a missing Val attribute, returns
                    // false through the initial value or the catch.
                    ClientCheckbool = (NodeIP.Attributes["Val"].Value == "0") ? false : true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return ClientCheckbool;
        }

        /// <summary>
        /// Reports the ServerCheck flag stored by setServer, with the same rule: only "0" is false.
        /// </summary>
        public bool GetServerCheck()
        {
            bool ServerCheckbool = false;
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                string queryString = string.Empty;
                queryString = "/*[local-name()='GlobalSetting']/*[local-name()='ServerCheck']";
                XmlNode NodeIP = xmlDoc.SelectSingleNode(queryString);
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode(queryString);
                }
                if (NodeIP != null)
                {
                    ServerCheckbool = (NodeIP.Attributes["Val"].Value == "0") ? false : true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return ServerCheckbool;
        }

        /// <summary>
        /// Returns LastSCLSavedFolder, falling back to Application.StartupPath in the same way as
        /// GetCurrentPath.
        /// </summary>
        public string GetLastSavedSCLPath()
        {
            string CurrentPath = Application.StartupPath;
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;

                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='LastSCLSavedFolder']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='LastSCLSavedFolder']");
                }
                if (NodeIP != null) 
                {
                    CurrentPath = NodeIP.Attributes["Val"].Value;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            return CurrentPath;
        }

        /// <summary>
        /// Returns the Name attribute of DefaultInstrument, or "" when it cannot be read; Mode and
        /// Address are not read here.
        /// </summary>
        public string GetDefaultInstrumentName()
        {
            string InstrumentName = "";

            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;

                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='DefaultInstrument']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='DefaultInstrument']");
                }
                if (NodeIP != null) 
                {
                    InstrumentName = NodeIP.Attributes["Name"].Value;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }


            return InstrumentName;
        }

        /// <summary>
        /// Loads CurLan and CurTheme into GStaticVars instead of returning them. Callers read the
        /// results from sSelectedLanguageVal and themeStyle after the call.
        /// </summary>
        public void GetlanguageAndTheme()
        {
            try
            {
                string LanguageVal = "EN";

                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;

                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurLan']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurLan']");
                }
                // The language is copied to GStaticVars.sSelectedLanguageVal only when CurLan is
                // found; otherwise the global keeps its previous value.
                if (NodeIP != null)
                {
                    LanguageVal = NodeIP.Attributes["Val"].Value;
                    GStaticVars.sSelectedLanguageVal = LanguageVal;
                }

                // If the CurLan lookup triggered a repair, xmlDoc now holds the rebuilt defaults,
                // so the theme is read from them.
                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurTheme']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='CurTheme']");
                }
                if (NodeIP != null)
                {
                    string str = NodeIP.Attributes["Val"].Value;
                    // An empty theme value counts as 0, for example "" becomes 0 and "2" becomes
                    // 2. A non-numeric value makes int.Parse throw: the catch logs it, themeStyle
                    // keeps its previous value, and the language already set stays set.
                    if (str == null || str.Length == 0)
                    {
                        str = "0";
                    }
                    // A C# enum cast does not check range, so any integer the file holds is stored
                    // in themeStyle as it is.
                    GStaticVars.themeStyle = (ThemeHelper.ThemeStyles)int.Parse(str);


                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Loads the existing instrument list when it parses. Only a missing or unparseable file is
        /// replaced by a root with empty AvailableInstruments and RecentlyActiveInstruments
        /// containers, so the name describes just the fallback. Returns null after logging when
        /// that replacement fails.
        /// </summary>
        private XmlDocument CreateInstrumentListFile()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(m_InstrumentListFileName))
                {
                    try
                    {
                        xmlDoc.Load(m_InstrumentListFileName);

                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                        // On a parse error the old file is deleted, and every saved instrument and
                        // recent entry in it is lost. The empty structure is then built on the
                        // same XmlDocument object whose Load failed.
                        File.Delete(m_InstrumentListFileName);
                        XmlElement xmlRoot = xmlDoc.CreateElement("InstrumentList");
                        XmlElement xmlAvailableInsts = xmlDoc.CreateElement("AvailableInstruments");
                        XmlElement xmlRecentlyActiveInsts = xmlDoc.CreateElement("RecentlyActiveInstruments");
                        xmlRoot.AppendChild(xmlAvailableInsts);
                        xmlRoot.AppendChild(xmlRecentlyActiveInsts);
                        xmlDoc.AppendChild(xmlRoot);
                        xmlDoc.Save(m_InstrumentListFileName);
                    }
                }
                else
                {
                    // A missing file gets the same two empty containers, in the same order, saved
                    // straight away so later calls find a parseable file.
                    XmlElement xmlRoot = xmlDoc.CreateElement("InstrumentList");
                    XmlElement xmlAvailableInsts = xmlDoc.CreateElement("AvailableInstruments");
                    XmlElement xmlRecentlyActiveInsts = xmlDoc.CreateElement("RecentlyActiveInstruments");
                    xmlRoot.AppendChild(xmlAvailableInsts);
                    xmlRoot.AppendChild(xmlRecentlyActiveInsts);
                    xmlDoc.AppendChild(xmlRoot);
                    xmlDoc.Save(m_InstrumentListFileName);
                }

                return xmlDoc;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return null;
            }
        }
        
        /// <summary>
        /// Adds or updates an AvailableInstruments entry keyed by Name. The first Instrument whose
        /// Name equals the argument exactly gets a new Address and Mode; if none matches, a new
        /// element is appended. Only the file changes; GStaticVars._SavedDevices is filled
        /// separately by GetAvailableInstrument.
        /// </summary>
        public void SaveAvailableInstrument(string Name, string Address, string Mode)
        {
            try
            {
                XmlDocument xmlDoc = CreateInstrumentListFile();
                XmlNode NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='InstrumentList']/*[local-name()='AvailableInstruments']");
                if (NodeIP == null)
                {
                    if (!File.Exists(m_InstrumentListFileName))
                    {
                        File.Delete(m_InstrumentListFileName);
                        CreateInstrumentListFile();                            
                    }
                }
                // If the container is still absent from this document, the method returns without
                // saving.
                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='InstrumentList']/*[local-name()='AvailableInstruments']");
                if (NodeIP == null)
                    return;
                XmlNode xmlIP = xmlDoc.SelectSingleNode("/*[local-name()='InstrumentList']/*[local-name()='AvailableInstruments']");
                if (xmlIP != null)
                {
                    bool boolIP = false;

                    // Name goes through ToXPathLiteral, so names containing apostrophes or double
                    // quotes still form a valid predicate. Duplicates already in the file are left
                    // in place, and only the first one is updated.
                    XmlNodeList xmlNodelist = xmlDoc.SelectNodes("/*[local-name()='InstrumentList']/*[local-name()='AvailableInstruments']/*[local-name()='Instrument'][@Name=" + ToXPathLiteral(Name) + "]");
                    if (xmlNodelist != null && xmlNodelist.Count > 0)
                    {
                        xmlNodelist.Item(0).Attributes["Address"].Value = Address;
                        xmlNodelist.Item(0).Attributes["Mode"].Value = Mode;
                        boolIP = true;
                    }

                    if (!boolIP)
                    {
                        XmlElement XmlElement_Instrument = xmlDoc.CreateElement("Instrument");
                        XmlElement_Instrument.SetAttribute("Name", Name);
                        XmlElement_Instrument.SetAttribute("Address", Address);
                        XmlElement_Instrument.SetAttribute("Mode", Mode);
                        xmlIP.AppendChild(XmlElement_Instrument);
                    }
                    xmlDoc.Save(m_InstrumentListFileName);


                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the first AvailableInstruments entry with exactly this Name, and saves only when
        /// something was removed. Entries already copied into GStaticVars._SavedDevices are not
        /// touched.
        /// </summary>
        public void DeleteAvailableInstrument(string Name)
        {
            try
            {
                XmlDocument xmlDoc = CreateInstrumentListFile();
                XmlNode NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='InstrumentList']/*[local-name()='AvailableInstruments']");
                if (NodeIP == null)
                {
                    return;
                }

                XmlNodeList xmlNodelist = xmlDoc.SelectNodes("/*[local-name()='InstrumentList']/*[local-name()='AvailableInstruments']/*[local-name()='Instrument'][@Name=" + ToXPathLiteral(Name) + "]");
                if (xmlNodelist != null && xmlNodelist.Count > 0)
                {
                    NodeIP.RemoveChild(xmlNodelist.Item(0));
                    xmlDoc.Save(m_InstrumentListFileName);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fills GStaticVars._SavedDevices from the file. The key is "SavedDevice," plus the
        /// trimmed Name, and the value is the Address. Entries are only added, never removed, so an
        /// instrument deleted from the file stays in the collection.
        /// </summary>
        public void GetAvailableInstrument()
        {
            try
            {
                XmlDocument xmlDoc = CreateInstrumentListFile();
                XmlNodeList xmlNodelist = xmlDoc.SelectNodes("/*[local-name()='InstrumentList']/*[local-name()='AvailableInstruments']/*[local-name()='Instrument']");
                if (xmlNodelist != null && xmlNodelist.Count > 0)
                {
                    foreach (XmlNode xmlNode in xmlNodelist)
                    {
                        // Keys already present are skipped, so two entries whose names trim to the
                        // same text keep the first address. For example, "X" and " X " give the
                        // single key "SavedDevice,X" holding the first entry's Address.
                        if (!GStaticVars._SavedDevices.ContainsKey("SavedDevice," + xmlNode.Attributes["Name"].Value.Trim()))
                            GStaticVars._SavedDevices.Add("SavedDevice," + xmlNode.Attributes["Name"].Value.Trim(), xmlNode.Attributes["Address"].Value);
                    }
                    
                }

                // A fixed entry is added after the file entries when its key is absent. A file
                // entry with the same trimmed name wins because it is added first. If the loop
                // throws, for example on an Instrument without a Name attribute, this step is
                // skipped.
                if (!GStaticVars._SavedDevices.ContainsKey("SavedDevice,F6150"))
                    GStaticVars._SavedDevices.Add("SavedDevice,F6150", "10.1.3.1");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Appends a new Instrument with Name, Address, Mode and Option to
        /// RecentlyActiveInstruments without checking for duplicates. It then saves and places the
        /// matching string at index 0 of GStaticVars._RescentlyOpenInstruments. Trimming the list
        /// length is left to DeleteRecentActInstruments.
        /// </summary>
        public void SaveRecentActInstrument(string Name, string Address, string Mode, string Option)
        {
            try
            {
                XmlDocument xmlDoc = CreateInstrumentListFile();
                string queryString = "/*[local-name()='InstrumentList']/*[local-name()='RecentlyActiveInstruments']";
                XmlNode NodeIP = xmlDoc.SelectSingleNode(queryString);

                if (NodeIP == null)
                {
                    if (!File.Exists(m_InstrumentListFileName))
                    {
                        File.Delete(m_InstrumentListFileName);
                        CreateInstrumentListFile();                            
                    }
                }
                NodeIP = xmlDoc.SelectSingleNode(queryString);
                if (NodeIP == null)
                    return;


                XmlElement XmlElement_Instrument = xmlDoc.CreateElement("Instrument");
                XmlElement_Instrument.SetAttribute("Name", Name);
                XmlElement_Instrument.SetAttribute("Address", Address);
                XmlElement_Instrument.SetAttribute("Mode", Mode);
                XmlElement_Instrument.SetAttribute("Option", Option);
                NodeIP.AppendChild(XmlElement_Instrument);
                xmlDoc.Save(m_InstrumentListFileName);

                // Layout is "RescntInstrmt_" + Address + "," + Name + "|" + Option; address A,
                // name N and option O give "RescntInstrmt_A,N|O". GeRecentlyActiveInstruments
                // builds the same layout, so the two must change together. The save happens first,
                // so a failed save leaves the in-memory list unchanged.
                string strval = "RescntInstrmt_" + Address + "," + Name + "|" + Option;
                GStaticVars._RescentlyOpenInstruments.Insert(0, strval);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes only the first recent entry whose Name and Option both match exactly; Address
        /// and Mode are ignored. Only the file changes, and _RescentlyOpenInstruments keeps its
        /// string.
        /// </summary>
        public void DeleteRecentActInstrument(string Name, string Option)
        {
            try
            {
                XmlDocument xmlDoc = CreateInstrumentListFile();

                string queryString = "/*[local-name()='InstrumentList']/*[local-name()='RecentlyActiveInstruments']";
                XmlNode NodeIP = xmlDoc.SelectSingleNode(queryString);

                if (NodeIP == null)
                {
                    return;
                }

                // Both values are quoted by ToXPathLiteral. A null Option becomes '' and matches
                // only an Option attribute that is present and empty.
                XmlNodeList xmlNodelist = xmlDoc.SelectNodes(queryString + "/*[local-name()='Instrument'][@Name=" + ToXPathLiteral(Name) + "][@Option=" + ToXPathLiteral(Option) + "]");
                if (xmlNodelist != null && xmlNodelist.Count > 0)
                {
                    NodeIP.RemoveChild(xmlNodelist.Item(0));
                    xmlDoc.Save(m_InstrumentListFileName);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Keeps the last DeleteAfter Instrument nodes in file order, which are the newest
        /// entries, and removes the rest. For example, 7 entries with DeleteAfter 5 remove
        /// positions 0 and 1. Nothing happens when the count is at or below DeleteAfter.
        /// </summary>
        public void DeleteRecentActInstruments(int DeleteAfter)
        {
            try
            {
                XmlDocument xmlDoc = CreateInstrumentListFile();

                string queryString = "/*[local-name()='InstrumentList']/*[local-name()='RecentlyActiveInstruments']";
                XmlNode NodeIP = xmlDoc.SelectSingleNode(queryString);

                if (NodeIP == null)
                    return;

                // Only Instrument children are counted, so any other element inside the container
                // does not count toward DeleteAfter.
                XmlNodeList xmlNodelist = xmlDoc.SelectNodes(queryString + "/*[local-name()='Instrument']");
                if (xmlNodelist != null && xmlNodelist.Count > DeleteAfter)
                {
                    for (int i = 0; i < xmlNodelist.Count - DeleteAfter; i++)
                    {
                        NodeIP.RemoveChild(xmlNodelist.Item(i));
                    }
                    xmlDoc.Save(m_InstrumentListFileName);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Prepends each recent entry to GStaticVars._RescentlyOpenInstruments in file order, so
        /// the last file entry ends up first. File entries A, B, C give C, B, A at the head of the
        /// list, ahead of anything it already held. Nothing is cleared first, so calling it twice
        /// adds every entry twice.
        /// </summary>
        public void GeRecentlyActiveInstruments()
        {
            try
            {
                XmlDocument xmlDoc = CreateInstrumentListFile();
                string queryString = "/*[local-name()='InstrumentList']/*[local-name()='RecentlyActiveInstruments']/*[local-name()='Instrument']";

                XmlNodeList xmlNodelist = xmlDoc.SelectNodes(queryString);
                if (xmlNodelist != null && xmlNodelist.Count > 0)
                {
                    string str="";
                    foreach (XmlNode xmlNode in xmlNodelist)
                    {

                        // Uses the same layout as SaveRecentActInstrument. A missing Address, Name
                        // or Option attribute throws here; strings already inserted stay, and the
                        // remaining entries are skipped.
                        str = "RescntInstrmt_" + xmlNode.Attributes["Address"].Value + "," + xmlNode.Attributes["Name"].Value + "|" + xmlNode.Attributes["Option"].Value;
                        GStaticVars._RescentlyOpenInstruments.Insert(0, str);
                    }

                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// Stores clientSelection as "1" or "0" in ClientCheck, then makes sure the file starts
        /// with a declaration line in the same way setLineFrequency does.
        /// </summary>
        internal void setClient(bool clientSelection)
        {
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;
                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='ClientCheck']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='ClientCheck']");
                }
                if (NodeIP != null)
                {
                    NodeIP.Attributes["Val"].Value = (clientSelection) ? "1" : "0" ;
                }
                xmlDoc.Save(m_GlobalSettingFileName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // This declaration uses double quotes, unlike the single-quoted line written by
                // CreateGlobalSettingFile and setLineFrequency. Both forms pass every prefix check
                // in this class.
                string enc = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                string firstLine = File.ReadAllLines(GStaticVars.AppDataPath + "\\GlobalSettings.cfg").First();
                // The test includes the equals sign, "<?xml version=", a little stricter than the
                // other two setters. Both declaration forms this class writes still pass it.
                if (!firstLine.Contains("<?xml version="))
                {
                    try
                    {
                        ArrayList file = new ArrayList();
                        string line;
                        using (StreamReader sr = new StreamReader(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                        {
                            while ((line = sr.ReadLine()) != null)
                            {
                                file.Add(line);
                            }
                            sr.Close();
                        }

                        if (file.Count > 0)
                        {
                            using (StreamWriter sw = new StreamWriter(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                            {

                                sw.WriteLine(enc);
                                foreach (string item in file)
                                {
                                    sw.WriteLine(item);
                                }
                                sw.Flush();
                                sw.Close();
                            }

                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Stores serverSelection as "1" or "0" in ServerCheck, then makes sure the declaration
        /// line is present, as setClient does.
        /// </summary>
        internal void setServer(bool serverSelection)
        {
            try
            {
                XmlDocument xmlDoc = GetGlobalValueSettings();
                XmlNode NodeIP = null;
                NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='ServerCheck']");
                if (NodeIP == null)
                {
                    if (File.Exists(m_GlobalSettingFileName))
                        File.Delete(m_GlobalSettingFileName);
                    xmlDoc = GetGlobalValueSettings();
                    NodeIP = xmlDoc.SelectSingleNode("/*[local-name()='GlobalSetting']/*[local-name()='ServerCheck']");
                }
                if (NodeIP != null)
                {
                    NodeIP.Attributes["Val"].Value = (serverSelection) ? "1" : "0";
                }
                xmlDoc.Save(m_GlobalSettingFileName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // Same double-quoted declaration as setClient. Only the prefix is compared, so a
                // file already starting with either quote style is left alone.
                string enc = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                string firstLine = File.ReadAllLines(GStaticVars.AppDataPath + "\\GlobalSettings.cfg").First();
                if (!firstLine.Contains("<?xml version"))
                {
                    try
                    {
                        ArrayList file = new ArrayList();
                        string line;
                        using (StreamReader sr = new StreamReader(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                        {
                            while ((line = sr.ReadLine()) != null)
                            {
                                file.Add(line);
                            }
                            sr.Close();
                        }

                        if (file.Count > 0)
                        {
                            using (StreamWriter sw = new StreamWriter(GStaticVars.AppDataPath + "\\GlobalSettings.cfg"))
                            {

                                sw.WriteLine(enc);
                                foreach (string item in file)
                                {
                                    sw.WriteLine(item);
                                }
                                sw.Flush();
                                sw.Close();
                            }

                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Chooses which element Setlanguage_Theme_Path writes. InstrumentSettings has no branch
        /// there, and those values are written through SetInstrumentSettings instead.
        /// </summary>
        public enum GlobalSettingParamater
        {
            Language,
            Theme,
            DefaultPath,
            InstrumentSettings,
            LastSavedSCLPath
        }
    }
}
