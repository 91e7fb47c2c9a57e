/*
 * Opens a file picked in the browse form and routes it by extension into two loading paths.
 * Project files are copied into a temp folder named after the day of the month and parsed with
 * SCLParser. For DPJT projects the nested archives are then unpacked into simulator and client
 * folders, and serialized collections are read back into m_GlobalVar. On both paths the shared
 * frmGOOSEEditorMain held by frmParent is created if needed, docked and filled. SCL files (CID,
 * SCD, ICD, IID, SED) go through a schema-edition prompt and a corrected copy, then collectDestMAC
 * adds entries to m_GlobalVar.destMACStructLst before a modal frmLoadFileStatus runs.
 * KillDependentProcess is called during DPJT loading.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Linq;
using F6InterComm;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using Ionic.Zip;
using System.ServiceProcess;
using System.Data.SqlClient;


using System.Resources;


#endregion
namespace Obsaro
{
    public partial class frmFileBrowse : System.Windows.Forms.Form
    {
         /// <summary>
         /// Returns true only when the project path or the SCL path reaches its end, and false
         /// otherwise. The first test uses Contains on the upper-cased extension, so "gcx2" becomes
         /// "GCX2", contains "GCX" and enters the project branch. The parser is then chosen by
         /// exact match.
         /// </summary>
         bool LoadFile(string strFilePath, string Extension, frmGOOSEEditorMain frm)
         {
             
             string file = "";
             try
             {
                 // For DPJT this ends up holding the inner project's base name, which later builds
                 // the paths of the _App.zip, the .sim archive and the Global folder inside the
                 // extraction folder.
                 file = string.Empty;
                 // The cursor is restored in the finally block on every return path.
                 this.Cursor = Cursors.WaitCursor;
                 string s = Path.GetFileNameWithoutExtension(strFilePath);
                 if (Extension.ToUpper().Contains("GCX") || Extension.ToUpper().Contains("GSX") || Extension.ToUpper().Contains("DPJT"))
                 {
                     string tmpzipPath = "";
                     if (Extension.ToUpper().Contains("DPJT"))
                     {
                         // This fixed folder under Documents is removed together with its
                         // contents, so that the later .sim extraction does not mix with
                         // leftovers. A failed delete is logged and loading goes on.
                         string folderpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
                         try
                         {
                             if (Directory.Exists(folderpath))
                             {
                                 Directory.Delete(folderpath, true);
                             }
                                 
                         }
                         catch (Exception ex)
                         {
                             LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                         }
                         try
                         {
                             // The simulation folder must exist before the template simlFile.xml
                             // from the start-up folder is copied into it.
                             if (!Directory.Exists(GStaticVars._sSimulationFilePath))
                             {
                                 Directory.CreateDirectory(GStaticVars._sSimulationFilePath);
                             }
                            // File.Copy without overwrite throws when simlFile.xml is already
                            // there. The empty catch below then also skips the temp clean-up that
                            // follows.
                            File.Copy(Application.StartupPath + @"\simlFile.xml", GStaticVars._sSimulationFilePath + @"\simlFile.xml");

                            // The temp subfolder is named by the day of the month, so on the 7th
                            // it is %TEMP%\7. All files and subfolders in it are removed before a
                            // new extraction.
                            DirectoryInfo tmpDir = new DirectoryInfo(Path.Combine(Path.GetTempPath(), DateTime.Now.Day.ToString()));
                            foreach (FileInfo file1 in tmpDir.GetFiles())
                            {
                                    file1.Delete();
                            }
                            foreach (DirectoryInfo subdir in tmpDir.GetDirectories())
                            {
                                    subdir.Delete(true);
                            }
                         }
                         catch
                         {
                             
                         }
                        // The extraction folder gets the current millisecond as a prefix. For
                        // example, day 7, millisecond 345 and "Plant.dpjt" give "...\7\345Plant".
                        string tmpPath = Path.GetTempPath() + "\\" + DateTime.Now.Day + "\\" + DateTime.Now.Millisecond + Path.GetFileNameWithoutExtension(strFilePath);
                        tmpzipPath = tmpPath;
                        if (!string.IsNullOrEmpty(tmpPath))
                        {
                            // Rebuilds the archive path from the same folder and base name with a
                            // .dpjt extension, then extracts every entry and overwrites existing
                            // files.
                            string dpjtPath = strFilePath.Substring(0, strFilePath.LastIndexOf("\\")) + "\\" + Path.GetFileNameWithoutExtension(strFilePath) + ".dpjt";
                            using (ZipFile zip = ZipFile.Read(dpjtPath))
                            {
                                foreach (ZipEntry e in zip)
                                {
                                    e.Extract(tmpPath, ExtractExistingFileAction.OverwriteSilently);
                                }
                            }
                        }
                        // The inner project name is the trimmed text of FileName.txt if that file
                        // exists. Otherwise it is the first *.gcx2 found, and failing that the
                        // archive's own base name. strFilePath is then pointed at <extraction
                        // folder>\<name>.gcx2.
                        if (File.Exists(tmpPath + "\\FileName.txt"))
                        {
                            file = File.ReadAllText(tmpPath + "\\FileName.txt").Trim();
                        }
                        else if (Directory.GetFiles(tmpPath, "*.gcx2").Count() > 0)
                        {
                            file = Directory.GetFiles(tmpPath, "*.gcx2").ElementAtOrDefault(0);
                            file = Path.GetFileNameWithoutExtension(file);
                        }
                        else
                        {
                            file = Path.GetFileNameWithoutExtension(strFilePath);
                        }
                        strFilePath = tmpPath + "\\" + file + ".gcx2";
                    }
                    // CreateDirectory does nothing if the day folder already exists, so the copy
                    // below always has a target folder.
                    Directory.CreateDirectory(Path.GetTempPath() + "\\" + DateTime.Now.Day);
                    // The file is copied with a millisecond prefix. After the three assignments,
                    // sLoadedGCSFile holds the copy, sLoadedGCSTempFile holds the source path, and
                    // strFilePath (used for parsing) is the copy.
                    GStaticVars.sLoadedGCSTempFile = Path.GetTempPath() + "\\" + DateTime.Now.Day + "\\" + DateTime.Now.Millisecond + Path.GetFileName(strFilePath);
                    File.Copy(strFilePath, GStaticVars.sLoadedGCSTempFile);
                    GStaticVars.sLoadedGCSFile = GStaticVars.sLoadedGCSTempFile;
                    GStaticVars.sLoadedGCSTempFile = strFilePath;
                    strFilePath = GStaticVars.sLoadedGCSFile;
                    // The editor is shared through frmParent and is created lazily here with the
                    // parent form's global variables.
                    if (frmParent.m_frmGOOSEConfig == null)
                        frmParent.m_frmGOOSEConfig = new frmGOOSEEditorMain(((frmParent)this.ParentForm).m_GlobalVars);
                    // ClearSettings is given the source path, not the temp copy.
                    frmParent.m_frmGOOSEConfig.ClearSettings(GStaticVars.sLoadedGCSTempFile);

                    // These flags are reset before parsing so that an earlier load's error text
                    // does not carry over.
                    m_GlobalVar._loadedFileNotGCX_GSX = true;
                    m_GlobalVar.gsx_gcxFileLoadError = "";

                    SCLParser oSCLParser = new SCLParser(m_GlobalVar);
                    // An exact extension picks the parser: GCX and GSX use the first-edition
                    // reader, while GCX2, GSX2 and DPJT use the second. An extension that passed
                    // the Contains test but matches none of these skips parsing and goes straight
                    // to the editor set-up below.
                    if (Extension.ToUpper().Equals("GCX") || Extension.ToUpper().Equals("GSX"))
                    {
                        
                        // On a parse failure the method returns false with the editor already
                        // cleared.
                        if (!oSCLParser.FillGOOSE1SubstationMessages(strFilePath))
                            return false;
                    }
                    else if (Extension.ToUpper().Equals("GCX2") || Extension.ToUpper().Equals("GSX2") || Extension.ToUpper().Equals("DPJT"))
                    {
                        // After a successful parse, the dependent views are refreshed in a fixed
                        // order: saved instrument devices, trend file lists, SV configuration, and
                        // then widget settings, grid size and drawing.
                        if (!oSCLParser.GetGOOSE2SubstationMessages(strFilePath, frmParent.m_frmGOOSEConfig._FrmSubstation))
                            return false;

                        ((frmParent)this.ParentForm).m_frmInstrumnt.FillSavedDevices();
                        ((frmParent)this.ParentForm).m_LiveDataContainer._frmTrendContainer.ClearAll();
                        ((frmParent)this.ParentForm).m_LiveDataContainer._frmTrendContainer.FillFilelist();
                        ((frmParent)this.ParentForm).m_LiveDataContainer._frmTrendContainer._frmSVTrendContainer.FillFilelist();

                        
                        // m_frmSVMain is reached statically through frmParent, while the other
                        // views are reached through this.ParentForm.
                        frmParent.m_frmSVMain._frmSVConfigObj.loadConfigFromFile();
                        ((frmParent)this.ParentForm).m_LiveDataContainer._frmWidgetConfigContainer._frmWidgetConf.LoadSettings();
                        ((frmParent)this.ParentForm).m_LiveDataContainer._frmWidgetConfigContainer._frmWidgetConf.SetGridSize();
                        ((frmParent)this.ParentForm).m_LiveDataContainer._frmWidgetConfigContainer.DrawWidgets(true);

                        // The rest of this block restores the DPJT-only parts: the nested
                        // archives, simulators, client data and the GOOSE-to-simulator mapping.
                        if (Extension.ToUpper().Equals("DPJT"))
                        {
                            // Errors from activating the widget configuration are ignored so that
                            // the project restore continues.
                            try
                            {
                                ((frmParent)this.ParentForm).m_LiveDataContainer._frmWidgetConfigContainer._frmWidgetConf.activateConfiguration();
                            }
                            catch
                            {
                            }
                            string dpjtPath = string.Empty;
                            string iedProjectPath=string.Empty;
                            dpjtPath = tmpzipPath + "\\" + file + "_App.zip";
                            // The folder is created if missing, and the check is then repeated
                            // against the same path before extraction.
                            if (!Directory.Exists(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.1.5\\IEC61850"))
                                Directory.CreateDirectory(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.1.5\\IEC61850");
                            iedProjectPath = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.1.5\\IEC61850";
                            if (!Directory.Exists(iedProjectPath))
                                Directory.CreateDirectory(iedProjectPath);
                            using (ZipFile zip = ZipFile.Read(dpjtPath))
                            {
                                foreach (ZipEntry e in zip)
                                {
                                    e.Extract(iedProjectPath, ExtractExistingFileAction.OverwriteSilently);
                                }
                            }
                            // Ends every running process with this name before the .sim archive is
                            // extracted over the Projects folder.
                            KillDependentProcess(@"Klksmrt");
                            dpjtPath = tmpzipPath + "\\" + file + ".sim";
                            // The flag is set before the .sim archive is read, so it stays true
                            // even if that read throws into the outer catch.
                            GStaticVars._isDPJTLoaded = true;
                            iedProjectPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects";
                           
                            using (ZipFile zip = ZipFile.Read(dpjtPath))
                            {
                                foreach (ZipEntry e in zip)
                                {
                                    e.Extract(iedProjectPath, ExtractExistingFileAction.OverwriteSilently);
                                }
                            }
                            
                           try
                            {
                                // Copies each file in SimFiles into the simulation folder. Copy
                                // does not overwrite, so an existing name throws, stops the loop
                                // and is swallowed.
                                if (System.IO.Directory.Exists(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects" + "\\GOOSESimulation\\SimFiles"))
                                {
                                    DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects" + "\\GOOSESimulation\\SimFiles");
                                    foreach (FileInfo fi in di.GetFiles())
                                        File.Copy(fi.FullName, GStaticVars._sSimulationFilePath + "\\" + fi.Name);
                                }
                            }
                           catch
                           {
                           }

                            // A simulator is registered only when Simulation\Simulation.spjt
                            // exists. Errors from adding it are ignored.
                            if (System.IO.Directory.Exists(iedProjectPath + "\\Simulation"))
                            {
                                string spjtFilepath = iedProjectPath + "\\Simulation\\Simulation.spjt";
                                if (File.Exists(spjtFilepath))
                                    try
                                    {
                                        ((frmParent)this.ParentForm).m_frm61850.m_61850Container.AddSimulatorFromDpjt(spjtFilepath);
                                    }
                                    catch
                                    { }
                            }
                            // The SV simulator follows the same rule using
                            // SVSimulation\SVSimulation.spjt.
                            if (System.IO.Directory.Exists(iedProjectPath + "\\SVSimulation") && File.Exists(iedProjectPath + "\\SVSimulation\\SVSimulation.spjt"))
                                try
                                {
                                    ((frmParent)this.ParentForm).AddSVSimulatorFromDpjt(iedProjectPath + "\\SVSimulation\\SVSimulation.spjt");
                                }
                                catch
                                { }
                            // Each .dat file is read in its own try block. A missing or unreadable
                            // file leaves that collection in m_GlobalVar unchanged while the
                            // others still load.
                            try
                            {
                                //Load the 61850 client
                                string tmpIEDCollpath = tmpzipPath + "\\" + file + "\\Global\\61850ClientIEDColl.dat";
                                using (FileStream _FileStreamObj = new FileStream(tmpIEDCollpath, FileMode.Open))
                                {
                                    BinaryFormatter CustomChannelFormatter = new BinaryFormatter();
                                    CustomChannelFormatter.Binder = new PreMergeToMergedDeserializationBinder();
                                    // To use custom binder, Formatter assembly style must be set to simple else deserializing fails.
                                    CustomChannelFormatter.AssemblyFormat =
                                       System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

                                    CustomChannelFormatter.Binder = new BindChanger();
                                    // With 'as', a stream holding some other type yields null
                                    // instead of an exception.
                                    m_GlobalVar._61850ClientIEDColl = CustomChannelFormatter.Deserialize(_FileStreamObj) as IEDs;
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                //Load GOOSE subscriber IED collection
                                string tmpIEDCollpath = tmpzipPath + "\\" + file + "\\Global\\IEDColl.dat";
                                Stream _FileStreamObj;
                                using (_FileStreamObj = System.IO.File.Open(tmpIEDCollpath, FileMode.Open))
                                {
                                    BinaryFormatter CustomChannelFormatter = new BinaryFormatter();
                                    CustomChannelFormatter.Binder = new PreMergeToMergedDeserializationBinder();
                                    // To use custom binder, Formatter assembly style must be set to simple else deserializing fails.
                                    CustomChannelFormatter.AssemblyFormat =
                                       FormatterAssemblyStyle.Simple;

                                    CustomChannelFormatter.Binder = new BindChanger();
                                    // Fills the GOOSE subscriber IED collection from IEDColl.dat
                                    // in the same way as the client collection above.
                                    m_GlobalVar.IEDColl = CustomChannelFormatter.Deserialize(_FileStreamObj) as IEDs;
                                }
                            }
                            catch
                            {
                            }

                            try
                            {
                                string tmpIEDCollpath = tmpzipPath + "\\" + file + "\\Global\\ReportBlockCollection.dat";
                                Stream _FileStreamObj;
                                using (_FileStreamObj = System.IO.File.Open(tmpIEDCollpath, FileMode.Open))
                                {
                                    BinaryFormatter CustomChannelFormatter = new BinaryFormatter();
                                    CustomChannelFormatter.Binder = new PreMergeToMergedDeserializationBinder();
                                    // To use custom binder, Formatter assembly style must be set to simple else deserializing fails.
                                    CustomChannelFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                                    CustomChannelFormatter.Binder = new BindChanger();
                                    _FileStreamObj.Position = 0;
                                    // The report block collection is keyed by int, and a wrong
                                    // stored type yields null.
                                    m_GlobalVar._ReportBlockCollection = CustomChannelFormatter.Deserialize(_FileStreamObj) as Dictionary<int, ReportBlockItem>;
                                }
                            }
                            catch
                            {
                            }

                            try
                            {
                                string tmpIEDCollpath = tmpzipPath + "\\" + file + "\\Global\\ReportBlockList.dat";
                                Stream _FileStreamObj;
                                using (_FileStreamObj = System.IO.File.Open(tmpIEDCollpath, FileMode.Open))
                                {
                                    BinaryFormatter CustomChannelFormatter = new BinaryFormatter();
                                    CustomChannelFormatter.Binder = new PreMergeToMergedDeserializationBinder();
                                    // To use custom binder, Formatter assembly style must be set to simple else deserializing fails.
                                    CustomChannelFormatter.AssemblyFormat =
                                       FormatterAssemblyStyle.Simple;

                                    CustomChannelFormatter.Binder = new BindChanger();
                                    // The report block list is restored as a plain list of
                                    // strings.
                                    m_GlobalVar._ReportBlockList = CustomChannelFormatter.Deserialize(_FileStreamObj) as List<string>;
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                // reloadLiveDataTabular is set only if reloadGlobalVariables
                                // returns without throwing.
                                reloadGlobalVariables(tmpzipPath + "\\" + file);
                                m_GlobalVar.reloadLiveDataTabular = true;
                            }
                            catch
                            {
                            }
                                try
                                {
                                    ((frmParent)this.ParentForm).m_frm61850.loadIEDDetails(tmpzipPath + "\\" + file + "_IEDDetails.dat", tmpzipPath + "\\" + "Client");
                                }
                                catch
                                {
                                    m_GlobalVar._61850ClientIEDColl.Clear();
                                    m_GlobalVar._ReportBlockCollection.Clear();
                                }
                                // The watch window is loaded only when the restored dictionary has
                                // at least one entry. A null result throws on Count and is
                                // swallowed.
                                try { 
                                string tmpIEDCollpath = tmpzipPath + "\\" + file + "\\Global\\clientWatchLst.dat";
                                Stream _FileStreamObj;
                                using (_FileStreamObj = System.IO.File.Open(tmpIEDCollpath, FileMode.Open))
                                {
                                    BinaryFormatter CustomChannelFormatter = new BinaryFormatter();
                                    CustomChannelFormatter.Binder = new PreMergeToMergedDeserializationBinder();
                                    // To use custom binder, Formatter assembly style must be set to simple else deserializing fails.
                                    CustomChannelFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                                    CustomChannelFormatter.Binder = new BindChanger();
                                    _FileStreamObj.Position = 0;
                                    m_GlobalVar.clntWatchCol = CustomChannelFormatter.Deserialize(_FileStreamObj) as Dictionary<string, List<LEAF>>;
                                }
                                if (m_GlobalVar.clntWatchCol.Count > 0)
                                    ((frmParent)this.ParentForm).m_frm61850.loadWatchWindow();
                                }
                                catch
                                { 
                                }

                                ((frmParent)this.ParentForm).m_frm61850.fileCreation();
                                // Changes are applied to the simulator first and the subscription
                                // mapping is added after. If the apply step throws,
                                // loadServer_SVSimulator is skipped as well.
                                try
                                {
                                    if (frmParent.m_frmGOOSEConfig != null)
                                    {
                                        frmParent.m_frmGOOSEConfig.btnApplyChangesToSim_Click(null, null);
                                        try
                                        {
                                            frmParent.m_frmGOOSEConfig.AddSubMappingProject();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    loadServer_SVSimulator();
                                }
                                catch
                                { }
                            
                        }
                    }
                    // The status form is constructed with this form and no reference to it is
                    // kept.
                    new frmStatus(this);
                    // Both the project and SCL paths set up the shared editor the same way:
                    // borderless, docked to fill, at the origin, and with a fixed title.
                    frmParent.m_frmGOOSEConfig.FormBorderStyle = FormBorderStyle.None;
                    frmParent.m_frmGOOSEConfig.Dock = DockStyle.Fill;
                    frmParent.m_frmGOOSEConfig.Left = 0;
                    frmParent.m_frmGOOSEConfig.Text = "GOOSE Configurator";
                    frmParent.m_frmGOOSEConfig.Top = 0;
                    m_GlobalVar.m_ParentForm = (frmParent)this.ParentForm;
                    //Goose only checkbox
                    (frmParent.m_frmGOOSEConfig._FrmSubstation).bLoadGoose = ckbGooseOnly.Checked;
                    // DPJT uses the "ProjectLoading" mode with an empty path and then adopts the
                    // temporary live data items. Other project files use "SCLFileLoading" with the
                    // temp copy's path.
                    if (Extension.ToUpper().Equals("DPJT"))
                    {
                        frmParent.m_frmGOOSEConfig._FrmSubstation.AddDatasetInListView(null, frmParent.m_frmGOOSEConfig._FrmSubstation.ckbAddAllLDs.Checked, "ProjectLoading", "", "", "", "");
                        m_GlobalVar.m_LiveDataItems = m_GlobalVar.m_tempLiveDataItems;
                    }
                    else
                    {
                        frmParent.m_frmGOOSEConfig._FrmSubstation.AddDatasetInListView(null, frmParent.m_frmGOOSEConfig._FrmSubstation.ckbAddAllLDs.Checked, "SCLFileLoading", "", "", "", strFilePath);
                    }
                    // Both configuration parts are marked as modified after a load.
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GNConfigModified = true;
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GPConfigModified = true;
                    // Input and output configuration lists and the notes are refreshed from the
                    // newly loaded state, and the first tab is selected.
                    frmParent.m_frmGOOSEConfig._FrmInputConfig.FillConfiguredItems();
                    frmParent.m_frmGOOSEConfig._FrmOutputConfig.FillConfiguredItems();
                    frmParent.m_frmGOOSEConfig._FrmNote.SetNotes(m_GlobalVar.sNoteContent);
                    frmParent.m_frmGOOSEConfig.SelectedTabIndex = 0;
                    return true;
                }
                else
                {
                    
                    // Compares the last three characters of the path, upper-cased, so "plant.scd"
                    // gives "SCD". A path shorter than three characters throws, and the outer
                    // catch reports it.
                    if (strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "CID"
                    || strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "SCD"
                    || strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "ICD"
                    || strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "IID"
                    || strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "SED")
                    {
                        // In this branch the editor is created with m_GlobalVar, not with the
                        // parent form's global variables.
                        if (frmParent.m_frmGOOSEConfig == null)
                            frmParent.m_frmGOOSEConfig = new frmGOOSEEditorMain(m_GlobalVar);

                        frmParent.m_frmGOOSEConfig.FormBorderStyle = FormBorderStyle.None;
                        frmParent.m_frmGOOSEConfig.Dock = DockStyle.Fill;
                        frmParent.m_frmGOOSEConfig.Left = 0;
                        frmParent.m_frmGOOSEConfig.Text = "GOOSE Configurator";
                        frmParent.m_frmGOOSEConfig.Top = 0;

                        m_GlobalVar.m_ParentForm = (frmParent)this.ParentForm;
                        //Goose only checkbox
                        (frmParent.m_frmGOOSEConfig._FrmSubstation).bLoadGoose = ckbGooseOnly.Checked;
                        // mmsType always ends as 3 and is passed to frmLoadFileStatus.
                        int mmsType = 0;
                        mmsType = 3;
                        // The English prompt includes the detected edition. If the resource file
                        // loads, it is replaced by the localized strings 3 and 4, which do not
                        // contain the edition.
                        string schemaEdition = checkForSchemaEdition(strFilePath);
                        string messageBoxTxt = "Selected file will support only SCL Schema validation " + schemaEdition + ".\nDo you want to continue?";
                        try
                        {
                            string _LanguageFilePath = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            System.Resources.ResourceManager m_Resource = new System.Resources.ResourceManager(_LanguageFilePath, typeof(frmParent).Assembly);
                            messageBoxTxt = m_Resource.GetString("frmFileBrowseString3") + " \n"+ m_Resource.GetString("frmFileBrowseString4");
                        }
                        catch
                        {
                       }
                        // The prompt appears only when the detected edition has no matching
                        // checked box. For example, "Edition2" with ckbStd2 checked loads straight
                        // away, while "Edition1" with only ckbStd2 checked asks first, and
                        // answering No returns false.
                        if (!((schemaEdition == "Edition1" && ckbStd1.Checked) || (schemaEdition == "Edition2" && ckbStd2.Checked)))
                            if (MessageBox.Show(messageBoxTxt, "Schema Validation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                            {
                                return false;
                            }
                        //check Corrupted file
                        string name = m_GlobalVar._CurrentFilePath = fileCorrection(strFilePath);
                        // The dialog is built before destination MACs are collected, and both use
                        // the original path, not the corrected one.
                        frmLoadFileStatus objfrmloadfile = new frmLoadFileStatus(m_GlobalVar, strFilePath, name, ckbGooseOnly.Checked, chckBoxClient.Checked, mmsType, chckBoxServer.Checked,chbSV.Checked);
                        objfrmloadfile._parentFrm = this;
                        collectDestMAC(strFilePath);
                                
                        // When the static iedSelection flag is false, the dialog is closed without
                        // being shown and the load fails.
                        if (!frmLoadFileStatus.iedSelection)
                        {
                            objfrmloadfile.Close();
                            return false;
                        }
                        try
                        {
                            if (tabFileBrws.SelectedIndex == 0)
                            {
                                // Centres the dialog in the area to the right of the folder tree.
                                // For example, with Width 1000, tree 200 and dialog 400, the area
                                // starts at 218 and is 782 wide, so Left = 218 + 191 = 409. With
                                // parent height 800 and dialog height 300, Top = 400 - 150 + 20 =
                                // 270.
                                objfrmloadfile.Left = ((this.trvFolderExp.Width + 18) + ((this.Width - (this.trvFolderExp.Width + 18)) - objfrmloadfile.Width) / 2);
                                objfrmloadfile.Top = (this.ParentForm.Height / 2) - (objfrmloadfile.Height / 2) + 20;
                            }
                            else
                            {
                                // On the recent-files tab the dialog is centred horizontally on
                                // tbRescentFile instead.
                                objfrmloadfile.Left = (this.tbRescentFile.Width - objfrmloadfile.Width) / 2;
                                objfrmloadfile.Top = (this.ParentForm.Height / 2) - (objfrmloadfile.Height / 2) + 20;
                            }

                            objfrmloadfile.TopMost = true;
                            objfrmloadfile.Opacity = 0.75;
                        }
                        catch
                        {
                            // If positioning throws, the dialog falls back to the top-left corner.
                            objfrmloadfile.Left = 0;
                            objfrmloadfile.Top = 0;
                        }
                        // Shown modally. _UMLFileloaded is reset only after the dialog closes.
                        objfrmloadfile.ShowDialog();
                        m_GlobalVar._UMLFileloaded = false;
                        return true;
                    }
                }
                // Reached for files outside both families, such as an .xml file, and for project
                // extensions that match no parser arm (those return true instead).
                return false;
            }
            catch (Exception ex)
            {
                // Builds the internal WinForms grid error dialog through reflection and sets its
                // Details and Message properties. If that fails, no dialog is shown, but the error
                // is still logged below.
                try
                {
                    string propertiesNamespace = "System.Windows.Forms.PropertyGridInternal.GridErrorDlg";
                    Type errorDlgType = typeof(Form).Assembly.GetType(propertiesNamespace);
                    Form errorDlg = (Form)Activator.CreateInstance(errorDlgType, new object[] { new PropertyGrid() });
                    errorDlg.Text = "File Loading";
                    errorDlgType.GetProperty("Details").SetValue(errorDlg, ex.Message, null); //Parsing error
                    errorDlgType.GetProperty("Message").SetValue(errorDlg, "File is not in a valid format.\nPlease verify selected file.", null);
                    errorDlg.ShowDialog();
                }
                catch
                {
                }

                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-LoadFile", ex);
                return false;
            }
            finally
            {
                // Runs after every return and every exception, so the wait cursor never stays on.
                this.Cursor = Cursors.Default;
            }
         }
         /// <summary>
         /// Kills every process whose name matches prcoName. The first failure is logged and the
         /// remaining processes in the array are left running.
         /// </summary>
         private void KillDependentProcess(string prcoName)
         {
             try
             {
                 Process[] processes = System.Diagnostics.Process.GetProcessesByName(prcoName);
                 if (processes != null && processes.Length > 0)
                 {
                     foreach (Process process in processes)
                     {
                         process.Kill();
                     }
                 }
             }
             catch (Exception ex)
             {
                 LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
             }
             
         }
        /// <summary>
        /// Records a destination MAC for each GSE control block in the SCL Communication section.
        /// For example, iedName "IED1", ldInst "LD0" and cbName "GCB1" give gocbRef
        /// "IED1LD0/LLN0.GCB1". Entries are appended and the list is never cleared here. A missing
        /// iedName, ldInst or cbName attribute throws into LoadFile's catch.
        /// </summary>
        private void collectDestMAC(string strFilePath)
        {
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, the document's external references are not fetched while loading.
            xDoc.XmlResolver = null;
            xDoc.Load(strFilePath);
            // local-name() matches the SCL elements whatever namespace prefix the file uses.
            string gooseADD = @"/*[local-name()='SCL']/*[local-name()='Communication']
                                                        /*[local-name()='SubNetwork']/*[local-name()='ConnectedAP']";
            XmlNodeList gooseADDLst = xDoc.SelectNodes(gooseADD);
            for (int lstindex = 0; lstindex < gooseADDLst.Count; lstindex++)
            {
                string iedName = gooseADDLst[lstindex].Attributes["iedName"].Value;
                // GSE elements are selected again by iedName. If two ConnectedAP elements share an
                // iedName, the GSE elements of both are visited for each of them, which produces
                // repeated entries.
                string gooseADDgse = gooseADD + "[@iedName='" + iedName + "']/*[local-name()='GSE']";
                XmlNodeList gooseADDgseLst = xDoc.SelectNodes(gooseADDgse);
                for (int gsedx = 0; gsedx < gooseADDgseLst.Count; gsedx++)
                {
                    string ldInst = gooseADDgseLst[gsedx].Attributes["ldInst"].Value;
                    string cbName = gooseADDgseLst[gsedx].Attributes["cbName"].Value;
                    // Only the first MAC-Address P element of a GSE is used. A GSE without one
                    // adds nothing.
                    string gooseADDIPAddress = gooseADDgse + "[@ldInst='" + ldInst + "'][@cbName='" + cbName + "']/*[local-name()='Address']/*[local-name()='P'][@type='MAC-Address']";
                    XmlNodeList gooseADDIPLst = xDoc.SelectNodes(gooseADDIPAddress);
                    if (gooseADDIPLst.Count > 0)
                    {
                        string destMAC = gooseADDIPLst[0].InnerText;
                        destMACStruct dMACstct = new destMACStruct();
                            dMACstct.gocbRef=iedName+ldInst+"/LLN0."+cbName;
                            dMACstct.destMAC = destMAC;
                        m_GlobalVar.destMACStructLst.Add(dMACstct);
                    }
                }
            }
        }
    }
}
