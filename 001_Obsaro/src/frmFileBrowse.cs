/*
 * Opens a file picked from a list view and loads it into the shared GOOSE editor,
 * `frmParent.m_frmGOOSEConfig`. `OpenFile` first keeps the recently opened list and its text store
 * in step. It then checks that the file exists, records the path on the substation form, calls
 * `LoadFile` and finally sets the success message and window title. `LoadFile` chooses by
 * extension. GOOSE and project files are copied to a temp file and parsed; project archives are
 * also unpacked and many saved settings are restored. SCL files go through a schema edition prompt
 * and a modal status dialog. The two methods share `GStaticVars.sLoadedGCSFile`, which `LoadFile`
 * sets to the temp copy and `OpenFile` reads and then clears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using COMFEDE;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using IED_Configurator;
using Obsaro.LM.Client;
using Ionic.Zip;
using F6InterComm;
using System.Xml;


namespace Obsaro
{
    public partial class frmFileBrowse : Form
    {
        /// <summary>
        /// This method records the item in the recently opened files and loads the selected file.
        /// </summary>
        /// <param name="LstItem">The item of the file to open.</param>
        /// <param name="IsNew">True when no existing file is opened.</param>
        public void OpenFile(ListViewItem LstItem,bool IsNew)
        {
            // The writer is declared outside the try so the finally block can close it if an
            // exception is thrown after it was opened but before it was closed below.
            StreamWriter sw = null;
            try
            {
                // The finally block puts the cursor back on every return path, including the early
                // returns below.
                this.Cursor = Cursors.WaitCursor;
                // The recent list is only updated when an existing file is opened from the first
                // tab. The list item must carry at least five subitems: [0] file name, [2]
                // extension without a dot, [3] folder, with the full path in Tag.
                if (!IsNew && tabFileBrws.SelectedIndex == 0)
                {
                    bool _found = false;
                    ListViewItem _itm = null;
                    foreach (ListViewItem item in lstRecentlyOpenedFiles.Items)
                    {
                        // The duplicate check ignores case, using current culture rules, when
                        // comparing the Tag paths of the picked item and each recent item.
                        if (LstItem.Tag.ToString().Equals(item.Tag.ToString(), StringComparison.CurrentCultureIgnoreCase))
                        {
                            _found = true;
                            break;
                        }
                    }
                    if (!_found)
                    {
                        // A new file is copied into the recent list view with all five columns and
                        // its Tag, and is then appended to the text store.
                        _itm = lstRecentlyOpenedFiles.Items.Add(LstItem.SubItems[0].Text);
                        _itm.SubItems.Add(LstItem.SubItems[1].Text);
                        _itm.SubItems.Add(LstItem.SubItems[2].Text);
                        _itm.SubItems.Add(LstItem.SubItems[3].Text);
                        _itm.SubItems.Add(LstItem.SubItems[4].Text);
                        _itm.Tag = LstItem.Tag;
                        try
                        {
                            FileInfo _finf = new FileInfo(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt");
                            // Both branches open the same writer in append mode, which also
                            // creates the file when it is missing.
                            if (!_finf.Exists)
                            {
                                sw = new StreamWriter(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt", true);
                            }
                            else if (sw == null)
                            {                                
                                sw = new StreamWriter(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt", true);
                            }

                            // Each record is "folder\name|timestamp" in the format given. The
                            // rewrite branch below matches the first field against Tag, so it
                            // relies on Tag holding the same folder\name text.
                            sw.WriteLine(LstItem.SubItems[3].Text.ToString() + "\\" + LstItem.SubItems[0].Text + "|" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                            sw.Flush();
                            
                            _finf = null;
                            // The writer is closed and nulled here so the finally block does not
                            // close it a second time.
                            sw.Close();
                            sw = null;
                        }
                        catch (Exception _e)
                        { m_GlobalVar._ApplicationLog.AddNewLog("open file:", _e.Message, AppLog.LogTypes.Error); }
                    }
                    else
                    {
                        // A file already in the list is moved to the top. Every stored record
                        // whose path equals Tag is dropped, a fresh record is inserted at index 0,
                        // the store is rewritten and the list view is rebuilt. For example, stored
                        // records "A|t1" and "B|t2" become "B|now" and "A|t1" when B is reopened.
                        string txt1 = string.Empty;
                        List<string> _filePath = new List<string>();
                        using (StreamReader sr = new StreamReader(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt"))
                        {
                            while ((txt1 = sr.ReadLine()) != null)
                            {
                                // Blank lines are skipped, so they disappear from the store when
                                // it is rewritten.
                                if (!string.IsNullOrEmpty(txt1))
                                {
                                    string[] fileContents1 = txt1.Split('|');
                                    if (!LstItem.Tag.ToString().Equals(fileContents1[0]))
                                    {
                                        _filePath.Add(txt1);
                                    }
                                }
                            }
                            _filePath.Insert(0, LstItem.Tag.ToString() + "|" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                        }
                        // This writer has no append flag, so it replaces the whole file with the
                        // reordered records.
                        using (StreamWriter writer = new StreamWriter(GStaticVars.AppDataPath + "\\RescentlyOpenFiles.txt"))                        
                        {
                            _filePath.ForEach(r => writer.WriteLine(r));                            
                        }                        
                        lstRecentlyOpenedFiles.Items.Clear();
                        FillRecentlyOpenfiles();
                    }
                }

                // When IsNew is true, LstItem may be null. It is dereferenced here and at the
                // recent list step only when IsNew is false.
                if (!IsNew)
                {
                    FileInfo _finf = new FileInfo(LstItem.SubItems[3].Text + "\\" + LstItem.SubItems[0].Text);
                    if (!_finf.Exists)
                    {
                        // The cursor is reset before the modal box so the user does not see the
                        // wait cursor while the message is open.
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(sFileExist + "!", frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // The shared editor must already exist here, because it is dereferenced before
                    // LoadFile's own null check. Its substation form keeps the full path, which
                    // the title step below reads back.
                    frmParent.m_frmGOOSEConfig._FrmSubstation.strFilePath = LstItem.SubItems[3].Text + "\\" + LstItem.SubItems[0].Text;
                }
                else
                {
                    // An empty path makes the title step find no extension, so the window is
                    // titled Untitled.
                    frmParent.m_frmGOOSEConfig._FrmSubstation.strFilePath = "";
                }

                frmParent.m_frmGOOSEConfig.Top = 0;
                if (LstItem != null)
                {
                    // LoadFile gets the full path and the extension without a dot. On false the
                    // method returns at once, so no success message is shown and the title is left
                    // unchanged.
                    if (LoadFile(LstItem.SubItems[3].Text + "\\" + LstItem.SubItems[0].Text, LstItem.SubItems[2].Text, frmParent.m_frmGOOSEConfig))
                    {
                        m_GlobalVar.reloadLiveDataTabular=true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    frmParent.m_frmGOOSEConfig.TabIndex = 0;
                }

                if (LstItem != null)
                {
                    // For GOOSE and project types, the GOOSE tab is shown and the parse outcome is
                    // reported. SCL types are only deselected, because their load already ran its
                    // own status dialog.
                    if (LstItem.SubItems[2].Text.ToUpper() == "GCX2" || LstItem.SubItems[2].Text.ToUpper() == "GSX2" || LstItem.SubItems[2].Text.ToUpper() == "DPJT" || LstItem.SubItems[2].Text.ToUpper() == "GCX" || LstItem.SubItems[2].Text.ToUpper() == "GSX")
                    {
                        LstItem.Selected = false;
                        ((frmParent)this.ParentForm).ShowGOOSEMessageTab();
                        frmParent.m_frmGOOSEConfig.Show();
                        frmParent.m_frmGOOSEConfig.BringToFront();

                        // LoadFile clears this error text before parsing, so any text here belongs
                        // to the current load.
                        if (m_GlobalVar.gsx_gcxFileLoadError != "")
                        {
                            MessageBox.Show(m_GlobalVar.gsx_gcxFileLoadError, "File Loading Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // sLoadedGCSFile holds the temp copy that LoadFile parsed, and it is
                        // loaded again as XML for the widget view.
                        if (GStaticVars.sLoadedGCSFile.Length > 0)
                        {
                            XmlDocument xmldoc = new XmlDocument();
                            xmldoc.Load(GStaticVars.sLoadedGCSFile);
                            m_GlobalVar.XmlDocForGooseWidget = xmldoc;
                            xmldoc = null;
                        }

                        string sMsg2 = "File loaded successfully";
                        try
                        {
                            // A localized success text replaces the English default. Any failure
                            // while reading the resource keeps the default.
                            string sResFile2 = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sResFile2, typeof(frmParent).Assembly);
                            sMsg2 = rm.GetString("frmFileBrowseString2");
                        }
                        catch
                        {
                        }
                        // The temp copy path is cleared so the next call starts with no copy
                        // recorded.
                        GStaticVars.sLoadedGCSFile = "";
                        MessageBox.Show(sMsg2, "61850 Test", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        LstItem.Selected = false;
                    }
                }
                if (LstItem != null)
                {
                    try
                    {
                        string sExt = "";
                        // Path.GetExtension returns the dot, so these comparisons include it,
                        // unlike the dotless subitem checks above.
                        if (frmParent.m_frmGOOSEConfig._FrmSubstation.strFilePath != "")
                        {
                            sExt = Path.GetExtension(frmParent.m_frmGOOSEConfig._FrmSubstation.strFilePath);
                        }
                        if (sExt.ToUpper() == ".GCX2" || sExt.ToUpper() == ".GSX2" || sExt.ToUpper() == ".DPJT" || sExt.ToUpper() == ".GCX" || sExt.ToUpper() == ".GSX")
                        {
                            this.ParentForm.Text = GStaticVars.sApplicationTitle + " -- " + LstItem.SubItems[0].Text;
                        }
                        else
                        {
                            this.ParentForm.Text = GStaticVars.sApplicationTitle + " -- Untitled";
                        }
                    }
                    catch
                    {
                        // Any failure while building the title falls back to Untitled.
                        this.ParentForm.Text = GStaticVars.sApplicationTitle + " -- Untitled";
                    }
                }
                else
                {
                    try
                    {
                        this.ParentForm.Text = GStaticVars.sApplicationTitle;
                    }
                    catch
                    {
                        this.ParentForm.Text = GStaticVars.sApplicationTitle;
                    }
                }
            }
            catch (Exception _e)
            {
                // Any failure that escapes the steps above is logged and shown to the user. The
                // finally block still closes the writer and resets the cursor.
                m_GlobalVar._ApplicationLog.AddNewLog("Search files:", _e.Message, AppLog.LogTypes.AppError);
                MessageBox.Show(_e.Message, frmParent.FailedMsgTitle);
            }
            finally
            {
                try
                {
                    // The writer is non-null here only when an exception left it open between its
                    // creation and the close above.
                    if (sw != null)
                    {
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                }
                catch (Exception _e)
                {
                    LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
                }
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Loads one file and returns whether the load went through. Extension is given without a
        /// dot. GCX, GSX, GCX2, GSX2 and DPJT files take the first branch and end in a GOOSE editor
        /// refresh. Other files are matched on the last three characters of the path against the
        /// SCL types. Any exception shows a format error dialog, is logged and gives false.
        /// </summary>
        bool LoadFile(string strFilePath, string Extension,frmGOOSEEditorMain frm)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Path.GetFileNameWithoutExtension(strFilePath);
                string sFileName = "";
                // Contains is used here, so both GCX and GCX2 enter this branch. The exact parser
                // choice is made further down.
                if (Extension.ToUpper().Contains("GCX") || Extension.ToUpper().Contains("GSX") || Extension.ToUpper().Contains("DPJT"))
                {
                    string sTemp = "";
                    if (Extension.ToUpper().Contains("DPJT"))
                    {
                        // This block prepares a project load: it makes sure the simulation folder
                        // exists, copies the simulation template into it and empties the temp
                        // extraction folder. File.Copy here does not overwrite, so if it throws,
                        // the empty catch also skips the cleanup that follows.
                        try
                        {
                            if (!Directory.Exists(GStaticVars._sSimulationFilePath))
                            {
                                Directory.CreateDirectory(GStaticVars._sSimulationFilePath);
                            }
                            File.Copy(Application.StartupPath + "\\simlFile.xml", GStaticVars._sSimulationFilePath + "\\simlFile.xml");

                            //Deletes the project extraction folder contents when Project loads
                            DirectoryInfo di = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "DpjtProjects"));

                            foreach (FileInfo file in di.GetFiles())
                            {
                                file.Delete();
                            }
                            foreach (DirectoryInfo subDirectory in di.GetDirectories())
                            {
                                subDirectory.Delete(true);
                            }
                        }
                        catch
                        {                            
                        }
                        // The extraction folder name is day of month plus the current millisecond
                        // plus the archive's base name. For example, day 7, millisecond 45 and
                        // "Plant.dpjt" give "...\DpjtProjects\745Plant".
                        sTemp = Path.Combine(Path.GetTempPath(), "DpjtProjects") + "\\" + DateTime.Now.Day + "" + DateTime.Now.Millisecond + "" + Path.GetFileNameWithoutExtension(strFilePath);
                        if (!String.IsNullOrEmpty(sTemp))
                        {
                            // The archive path is rebuilt from the folder and base name with
                            // ".dpjt". The path must contain a backslash, which OpenFile's
                            // folder\name form provides.
                            string zipToUnpack = (strFilePath.Substring(0, strFilePath.LastIndexOf("\\")) + "\\" + Path.GetFileNameWithoutExtension(strFilePath) + ".dpjt");
                            string unpackDirectory = sTemp;
                            using (ZipFile zip1 = ZipFile.Read(zipToUnpack))
                            {
                                foreach (ZipEntry e in zip1)
                                {
                                    //If exists dont ask to replace
                                    e.Extract(unpackDirectory, ExtractExistingFileAction.OverwriteSilently);
                                }
                            }
                        }
                        // The inner project name is resolved in this order: the trimmed contents
                        // of FileName.txt, else the first .gcx2 in the extraction root, else the
                        // archive's own base name. The .gcx2 under that name becomes the file to
                        // parse.
                        if (File.Exists(sTemp+"\\FileName.txt"))
                        {
                            sFileName = File.ReadAllText(sTemp + "\\FileName.txt").Trim();
                        }
                        else if (Directory.GetFiles(sTemp, "*.gcx2").Count() > 0)
                        {
                            sFileName = Directory.GetFiles(sTemp, "*.gcx2").ElementAtOrDefault(0);
                            sFileName = Path.GetFileNameWithoutExtension(sFileName);
                        }
                        else
                        {
                            sFileName = Path.GetFileNameWithoutExtension(strFilePath);
                        }
                        strFilePath = sTemp+"\\" + sFileName + ".gcx2";
                    }

                    // The source is copied to a temp file using the same day and millisecond
                    // prefix. After the swap, sLoadedGCSFile and strFilePath point to the copy,
                    // while sLoadedGCSTempFile holds the source path, so parsing never touches the
                    // source.
                    GStaticVars.sLoadedGCSTempFile = Path.GetTempPath() + "\\" + DateTime.Now.Day + "" + DateTime.Now.Millisecond + "" + Path.GetFileName(strFilePath);
                    File.Copy(strFilePath, GStaticVars.sLoadedGCSTempFile);
                    GStaticVars.sLoadedGCSFile = GStaticVars.sLoadedGCSTempFile;
                    GStaticVars.sLoadedGCSTempFile = strFilePath;
                    strFilePath = GStaticVars.sLoadedGCSFile;

                    
                    // The shared editor is created on first use with the parent form's global
                    // variables.
                    if (frmParent.m_frmGOOSEConfig == null)
                    {
                        
                        frmParent.m_frmGOOSEConfig = new frmGOOSEEditorMain(((frmParent)this.ParentForm).m_GlobalVars);
                    }
                    // ClearSettings gets the source path, not the temp copy.
                    frmParent.m_frmGOOSEConfig.ClearSettings(GStaticVars.sLoadedGCSTempFile);

                    // The load flags and the error text are reset before parsing, so OpenFile
                    // reports only what this load produced.
                    m_GlobalVar._loadedFileNotGCX_GSX = true;
                    m_GlobalVar.gsx_gcxFileLoadError = "";

                    SCLParser clsReadSCL = new SCLParser(m_GlobalVar);
                    // GCX and GSX go to the version 1 parser. GCX2, GSX2 and DPJT go to the
                    // version 2 parser, which also fills the substation form. A parser failure
                    // returns false before any refresh.
                    if (Extension.ToUpper().Equals("GCX") || Extension.ToUpper().Equals("GSX"))
                    {
                        if (!clsReadSCL.FillGOOSE1SubstationMessages(strFilePath))
                        {
                            return false;
                        }
                    }
                    else if (Extension.ToUpper().Equals("GCX2") || Extension.ToUpper().Equals("GSX2") || Extension.ToUpper().Equals("DPJT"))
                    {
                        if (!clsReadSCL.GetGOOSE2SubstationMessages(strFilePath, frmParent.m_frmGOOSEConfig._FrmSubstation))
                        {
                            return false;
                        }

                        ((frmParent)this.ParentForm).m_frmInstrumnt.FillSavedDevices();
                        ((frmParent)this.ParentForm).m_LiveDataContainer._frmTrendContainer.ClearAll();
                        // Only project archives restore the trend file lists, the sampled values
                        // configuration and the widget layout, in this order: load settings, size
                        // the grid, draw, then activate.
                        if (Extension.ToUpper().Equals("DPJT"))
                        {
                            ((frmParent)this.ParentForm).m_LiveDataContainer._frmTrendContainer.FillFilelist();
                            ((frmParent)this.ParentForm).m_LiveDataContainer._frmTrendContainer._frmSVTrendContainer.FillFilelist();
                            frmParent.m_frmSVMain._frmSVConfigObj.loadConfigFromFile();
                            ((frmParent)this.ParentForm).m_LiveDataContainer._frmWidgetConfigContainer._frmWidgetConf.LoadSettings();
                            ((frmParent)this.ParentForm).m_LiveDataContainer._frmWidgetConfigContainer._frmWidgetConf.SetGridSize();
                            ((frmParent)this.ParentForm).m_LiveDataContainer._frmWidgetConfigContainer.DrawWidgets(true);
                            try
                            {
                                ((frmParent)this.ParentForm).m_LiveDataContainer._frmWidgetConfigContainer._frmWidgetConf.activateConfiguration();
                            }
                            catch
                            {
                            }

                            string _tmp = string.Empty;
                            string _appSession = string.Empty;
                            _tmp = sFileName;
                            // The application settings archive "<extraction>\<name>_App.zip" is
                            // unpacked into a fixed folder under local application data. This step
                            // and the .sim step are not inside their own try, so a missing archive
                            // fails the whole load through the outer catch.
                            _tmp = sTemp + "\\" + _tmp + "_App.zip";

                            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.0.0\\IEC61850"))
                                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.0.0\\IEC61850");

                            _appSession = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\61850 TesT v3.0.0\\IEC61850";

                            if (!Directory.Exists(_appSession))
                            {
                                Directory.CreateDirectory(_appSession);
                            }
                            using (ZipFile zip1 = ZipFile.Read(_tmp))
                            {
                                foreach (ZipEntry e in zip1)
                                {
                                    e.Extract(_appSession, ExtractExistingFileAction.OverwriteSilently);
                                }
                            }

                            // The .sim archive is unpacked into a fixed projects folder under My
                            // Documents, and the simulators are looked up there afterwards.
                            _tmp = sTemp + "\\" + sFileName + ".sim";
                            _appSession = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\Obsaro\\IED Simulator\\Projects";
                            using (ZipFile zip1 = ZipFile.Read(_tmp))
                            {
                                foreach (ZipEntry e in zip1)
                                {
                                    e.Extract(_appSession, ExtractExistingFileAction.OverwriteSilently);
                                }
                            }

                            //Load simulationFile
                            if (Directory.Exists(_appSession+"\\Simulation"))
                            {
                                // The GOOSE simulator is added only when both the Simulation
                                // folder and its project file exist. A failure while adding it is
                                // ignored.
                                string simulatinoFilePath = _appSession + "\\Simulation\\Simulation.spjt";

                                if (File.Exists(simulatinoFilePath))
                                {
                                    try
                                    {
                                        ((frmParent)this.ParentForm).m_frm61850.m_61850Container.AddSimulatorFromDpjt(simulatinoFilePath);
                                    }
                                    catch { }
                                }
                            }
                            // The sampled values simulator is loaded in the same way from the
                            // SVSimulation folder.
                            if (Directory.Exists(_appSession + "\\SVSimulation") && File.Exists(_appSession + "\\SVSimulation\\SVSimulation.spjt"))
                            {
                                {
                                    try
                                    {
                                        ((frmParent)this.ParentForm).AddSVSimulatorFromDpjt(_appSession + "\\SVSimulation\\SVSimulation.spjt");
                                    }
                                    catch { }
                                }
                            }

                            //Load client IED
                            try
                            {
                                // Saved collections are read from
                                // "<extraction>\<name>\Global\*.dat". Each has its own try, so a
                                // missing or unreadable file leaves only that item unchanged. This
                                // one, unlike the rest, shows the stack trace when it fails.
                                string _filePath = sTemp + "\\" + sFileName + "\\Global" + "\\61850ClientIEDColl.dat";
                                using (Stream stream = new FileStream(_filePath, FileMode.Open))
                                {
                                    BinaryFormatter bformatter = new BinaryFormatter();
                                    bformatter.Binder = new PreMergeToMergedDeserializationBinder();
                                    bformatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                                    // This assignment replaces the binder set two lines above, so
                                    // BindChanger is the binder in effect. An object of another
                                    // type becomes null through the as cast.
                                    bformatter.Binder = new BindChanger();
                                    object _iedColl = bformatter.Deserialize(stream);
                                    m_GlobalVar._61850ClientIEDColl = _iedColl as IEDs;
                                }
                            }
                            catch (Exception ex)
                            { System.Windows.Forms.MessageBox.Show(ex.StackTrace); }


                            //load central IED
                            try
                            {
                                // The central IED collection is restored in the same way. Failures
                                // are silent.
                                string _filePath = sTemp + "\\" + sFileName + "\\Global" + "\\IEDColl.dat";
                                using (Stream stream = File.Open(_filePath, FileMode.Open))
                                {
                                    BinaryFormatter bformatter = new BinaryFormatter();
                                    bformatter.Binder = new BindChanger();
                                    object _iedColl = bformatter.Deserialize(stream);
                                    m_GlobalVar.IEDColl = _iedColl as IEDs;
                                }
                            }
                            catch
                            { }

                            try
                            {
                                // The report block map is keyed by int and restored through the
                                // same binder.
                                string _filePath = sTemp + "\\" + sFileName + "\\Global" + "\\ReportBlockCollection.dat";
                                using (Stream stream = File.Open(_filePath, FileMode.Open))
                                {
                                    BinaryFormatter bformatter = new BinaryFormatter();
                                    bformatter.Binder = new BindChanger();
                                    object _ReportBlockCollection = bformatter.Deserialize(stream);
                                    m_GlobalVar._ReportBlockCollection = _ReportBlockCollection as Dictionary<int, ReportBlockItem>;
                                }
                            }
                            catch
                            { }

                            //Load report block list
                            try
                            {
                                // The report block name list is restored in the same way.
                                string _filePath = sTemp + "\\" + sFileName + "\\Global" + "\\ReportBlockList.dat";
                                using (Stream stream = File.Open(_filePath, FileMode.Open))
                                {
                                    BinaryFormatter bformatter = new BinaryFormatter();
                                    bformatter.Binder = new BindChanger();
                                    object _ReportBlockList = bformatter.Deserialize(stream);
                                    m_GlobalVar._ReportBlockList = _ReportBlockList as List<string>;
                                }
                            }
                            catch
                            { }

                            try
                            {
                                // Global variables are reloaded from the extracted project folder.
                                // The live data table is flagged for reload only if that call does
                                // not throw.
                                reloadGlobalVariables(sTemp + "\\" + sFileName);

                                m_GlobalVar.reloadLiveDataTabular = true;
                            }
                            catch { }
                                                        
                            try
                            {
                                ((frmParent)this.ParentForm).m_frm61850.loadIEDDetails(sTemp + "\\" + sFileName + "_IEDDetails.dat");
                            }
                            catch
                            { }

                            //load client watch List
                            try
                            {
                                // The client watch list is restored. If the cast gives null, the
                                // Count check throws inside this try and the watch window is not
                                // loaded.
                                string _filePath = sTemp + "\\" + sFileName + "\\Global" + "\\clientWatchLst.dat";
                                using (Stream stream = File.Open(_filePath, FileMode.Open))
                                {
                                    BinaryFormatter bformatter = new BinaryFormatter();
                                    bformatter.Binder = new BindChanger();
                                    stream.Position = 0;
                                    object _clntWatchCol = bformatter.Deserialize(stream);
                                    m_GlobalVar.clntWatchCol = _clntWatchCol as Dictionary<string, List<LEAF>>;
                                }
                                // The watch window is built only when the restored list has
                                // entries.
                                if (m_GlobalVar.clntWatchCol.Count > 0)
                                {
                                    ((frmParent)this.ParentForm).m_frm61850.loadWatchWindow();
                                }
                            }
                            catch
                            { }

                            try
                            {
                                if (frmParent.m_frmGOOSEConfig != null)
                                {
                                    // The editor's apply handler is called with null sender and
                                    // arguments to push settings to the simulator. Because it
                                    // shares a try with the server load, a throw here skips that
                                    // load.
                                    frmParent.m_frmGOOSEConfig.btnApplyChangesToSim_Click(null, null);
                                }
                                 loadServer_SVSimulator();
                            }
                            catch { }
                        }
                    }


                
                    new frmStatus(this);
                    // The editor is docked borderless to fill its host.
                    frmParent.m_frmGOOSEConfig.FormBorderStyle = FormBorderStyle.None;
                    frmParent.m_frmGOOSEConfig.Dock = DockStyle.Fill;
                    frmParent.m_frmGOOSEConfig.Left = 0;
                    frmParent.m_frmGOOSEConfig.Text = "GOOSE Configurator";
                    frmParent.m_frmGOOSEConfig.Top = 0;
                    m_GlobalVar.m_ParentForm = this.ParentForm as frmParent;

                    // The goose-only checkbox decides what the dataset fill below adds.
                    frmParent.m_frmGOOSEConfig._FrmSubstation.bLoadGoose = ckbGooseOnly.Checked;
                    if (Extension.ToUpper().Equals("DPJT"))
                    {
                        // The mode string tells the dataset fill whether a project or an SCL file
                        // is being loaded. After a project fill, the live data items are replaced
                        // with the temporary list built during loading.
                        frmParent.m_frmGOOSEConfig._FrmSubstation.AddDatasetInListView(null, frmParent.m_frmGOOSEConfig._FrmSubstation.ckbAddAllLDs.Checked, "ProjectLoading", "", "", "");
                        m_GlobalVar.m_LiveDataItems = m_GlobalVar.m_tempLiveDataItems;
                    }
                    else
                    {
                        frmParent.m_frmGOOSEConfig._FrmSubstation.AddDatasetInListView(null, frmParent.m_frmGOOSEConfig._FrmSubstation.ckbAddAllLDs.Checked, "SCLFileLoading", "", "", "");
                    }

                    // Both configurations are marked modified, the input and output lists and the
                    // notes are refreshed, and the first tab is selected.
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GNConfigModified = true;
                    frmParent.m_frmGOOSEConfig._FrmSubstation.GPConfigModified = true;
                    frmParent.m_frmGOOSEConfig._FrmInputConfig.FillConfiguredItems();
                    frmParent.m_frmGOOSEConfig._FrmOutputConfig.FillConfiguredItems();
                    frmParent.m_frmGOOSEConfig._FrmNote.SetNotes(m_GlobalVar.sNoteContent);
                    frmParent.m_frmGOOSEConfig.SelectedTabIndex = 0;
                    return true;
                }


                // Only paths ending in CID, SCD, ICD, IID or SED, compared without case, are
                // loaded here. Anything else returns false without a message. A path shorter than
                // three characters throws and ends in the outer catch.
                if ((strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "CID" || strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "SCD" || strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "ICD" || strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "IID" || strFilePath.Substring(strFilePath.Length - 3, 3).ToUpper() == "SED"))
                {
                    if (frmParent.m_frmGOOSEConfig == null)
                    {
                        frmParent.m_frmGOOSEConfig = new frmGOOSEEditorMain(m_GlobalVar);
                    }

                    frmParent.m_frmGOOSEConfig.FormBorderStyle = FormBorderStyle.None;
                    frmParent.m_frmGOOSEConfig.Dock = DockStyle.Fill;

                    frmParent.m_frmGOOSEConfig.Left = 0;

                    frmParent.m_frmGOOSEConfig.Text = "GOOSE Configurator";

                    frmParent.m_frmGOOSEConfig.Top = 0;
                    m_GlobalVar.m_ParentForm = this.ParentForm as frmParent;

                    frmParent.m_frmGOOSEConfig._FrmSubstation.bLoadGoose = ckbGooseOnly.Checked;
                    // The validation level is 2 for the Std1 box and 3 for the Std2 box, with Std1
                    // winning if both are checked, and 0 if neither is.
                    int schemaValidation = 0;
                    if (ckbStd1.Checked)
                    {
                        schemaValidation = 2;
                    }
                    else if (ckbStd2.Checked)
                    {
                        schemaValidation = 3;
                    }
                    else
                    {
                        schemaValidation = 0;
                    }


                    string fileScham = checkForSchemaEdition(strFilePath);

                    // The English prompt names the file's edition. The localized text, when it is
                    // available, replaces the whole prompt.
                    string sMsg = "Selected file will support only SCL Schema validation " + fileScham + ".\nDo you want to continue?";
                    try
                    {
                        string sResFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sResFile, typeof(frmParent).Assembly);
                        sMsg = rm.GetString("frmFileBrowseString3") + " \n" + rm.GetString("frmFileBrowseString4");
                    }
                    catch
                    {
                    }

                    // No prompt is shown when the file's edition matches the checked box.
                    // Otherwise, including when neither box is checked, the user is asked, and No
                    // cancels the load.
                    if ((fileScham == "Edition1" && ckbStd1.Checked) || (fileScham == "Edition2" && ckbStd2.Checked))
                    {
                    }
                    else
                    {
                        DialogResult result = MessageBox.Show(sMsg, "Schema Validation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.No)
                        {
                            return false;
                        }
                    }
                    // The corrected path becomes the current file path and is passed to the status
                    // dialog together with the original path.
                    m_GlobalVar._CurrentFilePath = fileCorrection(strFilePath);
                    frmLoadFileStatus _frm = new frmLoadFileStatus(m_GlobalVar,
                                                                   strFilePath,
                                                                   m_GlobalVar._CurrentFilePath,
                                                                   ckbGooseOnly.Checked,
                                                                   chckBoxClient.Checked,
                                                                   schemaValidation,
                                                                   chckBoxServer.Checked,
                                                                   chbSV.Checked);
                    _frm._parentFrm = this;
                    // iedSelection is static and is read after the dialog is constructed. False
                    // closes the dialog and cancels the load.
                    if (frmLoadFileStatus.iedSelection == false)
                    {
                        _frm.Close();
                        return false;
                    }

                    try
                    {

                        if (tabFileBrws.SelectedIndex == 0)
                        {
                            // The dialog is centred in the area to the right of the folder tree.
                            // For example, a tree width of 200, a form width of 1000 and a dialog
                            // width of 400 give 218 + (1000 − 218 − 400) / 2 = 409.
                            _frm.Left = trvFolderExp.Width + 18 + (this.Width - (trvFolderExp.Width + 18) - _frm.Width) / 2;
                            _frm.Top = this.ParentForm.Height / 2 - _frm.Height / 2 + 20;
                        }
                        else
                        {
                            // On the recent files tab, the dialog is centred within that tab's
                            // width.
                            _frm.Left = (tbRescentFile.Width - _frm.Width) / 2;
                            _frm.Top = this.ParentForm.Height / 2 - _frm.Height / 2 + 20;
                        }
                    }
                    catch
                    {
                        _frm.Left = 0;
                        _frm.Top = 0;
                    }


                    // The dialog does the actual SCL load modally, and the UML flag is reset only
                    // after it closes.
                    _frm.ShowDialog();
                    m_GlobalVar._UMLFileloaded = false;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // The error is shown in the internal WinForms property grid error dialog,
                    // which is reached through reflection, with the exception message as details.
                    // Any failure while building that dialog is ignored, and the error is still
                    // logged.
                    string objName = "System.Windows.Forms.PropertyGridInternal.GridErrorDlg";
                    Type objTyp = typeof(Form).Assembly.GetType(objName);

                    Form GridErrorDlg = (Form)Activator.CreateInstance(objTyp, new PropertyGrid());
                    GridErrorDlg.Text = "File Loading";

                    objTyp.GetProperty("Details").SetValue(GridErrorDlg, ex.Message, null);
                    objTyp.GetProperty("Message").SetValue(GridErrorDlg, "File is not in a valid format.\nPlease verify selected file.", null);

                    GridErrorDlg.ShowDialog();
                }
                catch
                {
                }

                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-LoadFile", ex);
                return false;
            }
            finally
            {
                // The cursor is reset on every exit from this method, including the returns inside
                // the try.
                this.Cursor = Cursors.Default;
            }
        }
    }
}
