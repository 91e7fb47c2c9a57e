/*
 * Hosts the GOOSE editor's pages. The substation, input, output, report and notes windows are
 * embedded as child forms, and the simulator page holds external simulator processes inside
 * application containers. The constructor links the input and output windows to the substation
 * window in both directions. The substation window's modified flags tell the tab-change handler
 * when to refill the lists on those pages. A project save stages the configuration, zipped
 * application and simulator folders and binary-serialized global collections in a temporary
 * folder, then zips that folder into the chosen file. ClearSettings empties every page, the
 * simulator panel and the mapping list before a load.
 */
namespace Obsaro
{
    using Ionic.Zip;
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;

    /// <summary>
    /// The main editor window of the GOOSE Messages tab. Its pages hold the substation window,
    /// the F6 input and output configuration, the report configuration, the notes, the PC GOOSE
    /// simulators started from the substation window and the subscription mapping they use.
    /// </summary>
    public class frmGOOSEEditorMain : Form
    {
        private IContainer components;
        private CustomTabControl tabGOOSEEditor;
        private TabPageAdv tabPageSubstation;
        private TabPageAdv tabPageInput;
        private TabPageAdv tabPageOutput;
        private TabPageAdv tabPageReport;
        private TabPageAdv tabPageNotes;
        private TabPageAdv tabPageGooseSimulator;
        private TabPageAdv tabPageSubMapping;
        private GradientTableLayoutPanel gradientTableLayoutPanel;
        private System.Windows.Forms.Label lblFrmGOOSEHead;
        private FlowLayoutPanel pnlGooseSimulators;
        private ListView lstSubMapping;
        private ColumnHeader colSimFile;
        private ColumnHeader colIEDName;

        /// <summary>
        /// Shared application state; the same instance goes to every hosted window and supplies the
        /// collections a project save serializes.
        /// </summary>
        private GlobalVariables _GlobalVars;
        /// <summary>
        /// Receives the window handle from each HostApp call, so only the most recently hosted
        /// simulator's handle is kept.
        /// </summary>
        private IntPtr appHandle = new IntPtr();

        /// <summary>
        /// Created once in the constructor and kept for the editor's lifetime; ClearSettings,
        /// SetCultureInfo, RefreshControl and the tab-change handler all go through these
        /// references.
        /// </summary>
        public frmSubstation _FrmSubstation;
        public frmInputConfig _FrmInputConfig;
        public frmOutputConfig _FrmOutputConfig;
        public frmNotes _FrmNote;

        /// <summary>IEDs of the last loaded file that were already loaded, one per line.</summary>
        public static string sRepeatedIEDs = "";
        /// <summary>Substation messages of the last loaded file that were already loaded.</summary>
        public static string repeatingstations = "";
        /// <summary>Number of substation messages the last load added.</summary>
        public static int iNewlyMessageCnt = 0;

        /// <summary>
        /// Simulation project folder under the user's documents; the simulator methods, the
        /// apply-changes handler and AddSubMapping read gsemap.cfg, SimFiles and IED.txt from here.
        /// </summary>
        private static string sGooseSimulationPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\GOOSESimulation";
        /// <summary>
        /// Save dialog filters, chosen in CreateGOOSEProjectFile from its two flags.
        /// </summary>
        private string sSaveFilter = ".gsx2 (Configuration Files)|*.gsx2";
        private string sSaveGCXFilter = ".gcx2 (F6 I/O Configuration Files)|*.gcx2";
        private string sSaveProjectFilter = ".dpjt (Project Files)|*.dpjt";
        private string sSaveFailedMsg = "The file could not be saved.";

        public frmGOOSEEditorMain(GlobalVariables GlobalVars)
        {
            this.InitializeComponent();
            this._GlobalVars = GlobalVars;

            // The input and output windows take the substation window in their constructors, so it
            // is built first; the two assignments after them give it references back.
            this._FrmSubstation = new frmSubstation(GlobalVars);
            this._FrmInputConfig = new frmInputConfig(this._FrmSubstation, GlobalVars);
            this._FrmOutputConfig = new frmOutputConfig(this._FrmSubstation, GlobalVars);
            this._FrmSubstation._frmInputConf = this._FrmInputConfig;
            this._FrmSubstation._frmOutputConf = this._FrmOutputConfig;
            this._FrmNote = new frmNotes(GlobalVars);

            // The report window has no field of its own and is reachable only through its page.
            this.AddPageForm(this.tabPageSubstation, this._FrmSubstation);
            this.AddPageForm(this.tabPageInput, this._FrmInputConfig);
            this.AddPageForm(this.tabPageOutput, this._FrmOutputConfig);
            this.AddPageForm(this.tabPageReport, new frmConfigReport(GlobalVars));
            this.AddPageForm(this.tabPageNotes, this._FrmNote);
            // Runs last because it also calls SetCultureInfo on the three hosted windows, which
            // must exist by then.
            this.SetCultureInfo();
        }

        /// <summary>
        /// Each hosted window stops being top level and fills its page, as the main window does
        /// with its own tab forms.
        /// </summary>
        private void AddPageForm(TabPageAdv page, Form form)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            form.Show();
            page.Controls.Add(form);
        }

        public int SelectedTabIndex
        {
            get
            {
                return tabGOOSEEditor.SelectedIndex;
            }
            set
            {
                // An index at or past the page count is ignored. With seven pages, for example, a
                // value of 7 leaves the current page selected.
                if (tabGOOSEEditor.TabPages.Count > value)
                {
                    tabGOOSEEditor.SelectedIndex = value;
                }
            }
        }

        /// <summary>
        /// The F6 input and output pages list the dataset items the substation window marked; each
        /// list is refilled on entering its page after the marks changed.
        /// </summary>
        private void tabGOOSEEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the list of the page being entered is refilled. The flag is cleared after the
            // refill, so returning to the page without new marks keeps the list as it is.
            if (this.tabGOOSEEditor.SelectedTab == this.tabPageInput && this._FrmSubstation.GNConfigModified)
            {
                this._FrmInputConfig.FillAvailableItems();
                this._FrmSubstation.GNConfigModified = false;
            }
            else if (this.tabGOOSEEditor.SelectedTab == this.tabPageOutput && this._FrmSubstation.GPConfigModified)
            {
                this._FrmOutputConfig.FillAvailableItems();
                this._FrmSubstation.GPConfigModified = false;
            }
        }

        public void SetCultureInfo()
        {
            try
            {
                // Strings come from the configurator's language resource, loaded from the main
                // window's assembly. Any failure is logged, and the captions not yet set keep
                // their previous text.
                string resFile = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                ResourceManager resm = new ResourceManager(resFile, typeof(frmParent).Assembly);
                // Captions are padded with eight spaces on each side, matching the design-time
                // captions set in InitializeComponent.
                this.tabPageSubstation.Text = "        " + resm.GetString("Substation") + "        ";
                this.tabPageInput.Text = "        " + resm.GetString("Input") + "        ";
                this.tabPageOutput.Text = "        " + resm.GetString("Output") + "        ";
                this.tabPageReport.Text = "        " + resm.GetString("ConfigRpt") + "        ";
                this.tabPageNotes.Text = "        " + resm.GetString("Notes") + "        ";
                this.tabPageGooseSimulator.Text = "        " + resm.GetString("String52") + "        ";
                this.lblFrmGOOSEHead.Text = resm.GetString("MsgDetls");
                this._FrmSubstation.SetCultureInfo();
                this._FrmInputConfig.SetCultureInfo();
                this._FrmOutputConfig.SetCultureInfo();
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        public void RefreshControl()
        {
            try
            {
                // Repaints the three hosted windows and then the editor; an exception is logged
                // and skips the remaining refreshes.
                this._FrmSubstation.Refresh();
                this._FrmInputConfig.Refresh();
                this._FrmOutputConfig.Refresh();
                this.Refresh();
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Empties every page before a configuration or project file is loaded; loadedFile is the
        /// file that is about to be read.
        /// </summary>
        public void ClearSettings(string loadedFile)
        {
            try
            {
                // Each page is emptied in turn. A failure in one step is logged and skips every
                // step after it, including the final log entry.
                this._FrmSubstation.ClearAllMessages();
                this._FrmInputConfig.ClearAllGrids();
                this._FrmOutputConfig.ClearAllGrids();
                // The note text lives both in the shared state and in the notes window, so both
                // are cleared.
                this._GlobalVars.sNoteContent = "";
                this._FrmNote.SetNotes("");
                // Hosted simulators are disposed and the mapping rows removed. The mapping page's
                // visibility is left as it was until AddSubMapping runs again.
                this.RemoveAppContainerControls();
                this.lstSubMapping.Items.Clear();
                this._GlobalVars._ApplicationLog.AddNewLog("GOOSE editor", "Settings cleared to load " + loadedFile, AppLog.LogTypes.Info);
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        #region Save

        /// <summary>
        /// Saves the substation configuration. IsGCX saves the F6 I/O configuration (*.gcx2),
        /// IsProject the whole project (*.dpjt); with neither the configuration is saved as *.gsx2.
        /// </summary>
        public void CreateGOOSEProjectFile(bool IsGCX, bool IsProject)
        {
            try
            {
                // Project takes precedence over GCX when both flags are set, both for the filter
                // and for the save path below.
                string filter = IsProject ? sSaveProjectFilter : (IsGCX ? sSaveGCXFilter : sSaveFilter);
                string strSaveFilePath = DialogBoxHelper.SaveFileDialog(filter);
                // A null or empty path ends the call with no save and no message.
                if (strSaveFilePath == null || strSaveFilePath.Length == 0)
                {
                    return;
                }
                // The finally block restores the default cursor on every path, including
                // exceptions.
                this.Cursor = Cursors.WaitCursor;
                GSXFileCreator oGSXFileCreator = new GSXFileCreator(this._GlobalVars);
                bool bSaved;
                if (IsProject)
                {
                    bSaved = this.CreateProjectFile(oGSXFileCreator, strSaveFilePath);
                }
                else
                {
                    // The plain save passes the GCX flag through; the project save calls the same
                    // method with other flags and the target path.
                    bSaved = oGSXFileCreator.CreateNewSCL(strSaveFilePath, this._GlobalVars, IsGCX, false, false, "");
                }
                if (!bSaved)
                {
                    // Only a false result shows the warning; exceptions go to the application log
                    // instead.
                    MessageBox.Show(sSaveFailedMsg, frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception Ex)
            {
                this._GlobalVars._ApplicationLog.AddNewLog("GOOSE editor-CreateGOOSEProjectFile", Ex.Message, AppLog.LogTypes.AppError);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes a project in the layout the file browser reads back: FileName.txt, the *.gcx2
        /// configuration, &lt;name&gt;_App.zip (the client configuration folder), &lt;name&gt;.sim (the
        /// simulator projects), &lt;name&gt;\Global\*.dat, &lt;name&gt;_IEDDetails.dat and Client, all zipped into
        /// the *.dpjt file.
        /// </summary>
        private bool CreateProjectFile(GSXFileCreator oGSXFileCreator, string strSaveFilePath)
        {
            string file = Path.GetFileNameWithoutExtension(strSaveFilePath);
            // The staging folder is a temp subfolder named after the day of the month, holding a
            // folder whose name is the current millisecond followed by the file name. For example,
            // saving Plant.dpjt on the 5th at millisecond 42 stages in ...\5\42Plant.
            string tmpPath = Path.GetTempPath() + "\\" + DateTime.Now.Day + "\\" + DateTime.Now.Millisecond + file;
            // Any leftover folder with the same name is removed first, so its files cannot end up
            // in the archive.
            if (Directory.Exists(tmpPath))
            {
                Directory.Delete(tmpPath, true);
            }
            Directory.CreateDirectory(tmpPath + "\\" + file + "\\Global");
            // FileName.txt records the bare project name at the archive root.
            File.WriteAllText(tmpPath + "\\FileName.txt", file);

            // If the configuration cannot be written, false is returned and the caller shows the
            // save warning.
            if (!oGSXFileCreator.CreateNewSCL(tmpPath + "\\" + file + ".gcx2", this._GlobalVars, true, false, true, strSaveFilePath))
            {
                return false;
            }

            string iedProjectPath = GStaticVars.AppDataPath + "\\IEC61850";
            using (ZipFile zip = new ZipFile())
            {
                // A missing source folder still produces an archive, an empty one, so both entries
                // exist whenever this point is reached.
                if (Directory.Exists(iedProjectPath))
                {
                    zip.AddDirectory(iedProjectPath);
                }
                zip.Save(tmpPath + "\\" + file + "_App.zip");
            }
            string simProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects";
            using (ZipFile zip = new ZipFile())
            {
                if (Directory.Exists(simProjectPath))
                {
                    zip.AddDirectory(simProjectPath);
                }
                zip.Save(tmpPath + "\\" + file + ".sim");
            }

            string globalPath = tmpPath + "\\" + file + "\\Global\\";
            // Each global collection gets its own .dat file. A null collection writes none, and a
            // serialization error is only logged, so the project is still saved without that file.
            this.SaveObject(globalPath + "61850ClientIEDColl.dat", this._GlobalVars._61850ClientIEDColl);
            this.SaveObject(globalPath + "IEDColl.dat", this._GlobalVars.IEDColl);
            this.SaveObject(globalPath + "ReportBlockCollection.dat", this._GlobalVars._ReportBlockCollection);
            this.SaveObject(globalPath + "ReportBlockList.dat", this._GlobalVars._ReportBlockList);
            this.SaveObject(globalPath + "clientWatchLst.dat", this._GlobalVars.clntWatchCol);

            // The Client folder is created before the 61850 window writes into it; the cast
            // requires the editor's parent form to be frmParent.
            Directory.CreateDirectory(tmpPath + "\\Client");
            ((frmParent)this.ParentForm).m_frm61850.saveIEDDetails(tmpPath + "\\" + file + "_IEDDetails.dat", tmpPath + "\\Client");

            // Any existing file at the target is deleted, so the archive is written from scratch.
            if (File.Exists(strSaveFilePath))
            {
                File.Delete(strSaveFilePath);
            }
            using (ZipFile zip = new ZipFile())
            {
                // The staging folder's contents become the archive content.
                zip.AddDirectory(tmpPath);
                zip.Save(strSaveFilePath);
            }
            return true;
        }

        /// <summary>
        /// Writes one object with the binary formatter the project loader reads back; a null
        /// object writes no file, which the loader skips.
        /// </summary>
        private void SaveObject(string fileName, object obj)
        {
            if (obj == null)
            {
                return;
            }
            try
            {
                // FileMode.Create truncates an existing file of the same name.
                using (Stream stream = File.Open(fileName, FileMode.Create))
                {
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    bFormatter.Serialize(stream, obj);
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        #endregion

        #region GOOSE simulator

        /// <summary>
        /// Starts the GOOSE simulator on the simulation project that the substation window wrote
        /// (gsemap.cfg and IPSimulate.xml in the GOOSESimulation folder). isOnLoad starts it empty.
        /// </summary>
        public void AddSimulator(bool doClearAndLoad, bool isOnLoad, bool isFromProject)
        {
            try
            {
                // A call from a project load keeps the simulators already hosted, so they run
                // alongside this one; every other call starts from an empty panel.
                if (!isFromProject)
                {
                    this.RemoveAppContainerControls();
                }
                string arguments;
                // isOnLoad takes precedence over doClearAndLoad. Only the two later choices pass
                // the simulation folder, quoted so spaces in the documents path stay in one
                // argument.
                if (isOnLoad)
                {
                    arguments = "sl Simulation";
                }
                else if (doClearAndLoad)
                {
                    arguments = "sc \"" + sGooseSimulationPath + "\"";
                }
                else
                {
                    arguments = "s \"" + sGooseSimulationPath + "\"";
                }
                this.HostSimulator(arguments);
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts one PC GOOSE simulator for a simulation file. The first simulator of a run
        /// (enableComp) clears the earlier ones.
        /// </summary>
        public void AddSimulator(string ipFilePath, bool enableComp)
        {
            try
            {
                if (enableComp)
                {
                    this.RemoveAppContainerControls();
                }
                // The first simulator of a run gets the "sc" prefix and later ones get "s", each
                // followed by the quoted file path.
                this.HostSimulator((enableComp ? "sc \"" : "s \"") + ipFilePath + "\"");
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        private void HostSimulator(string arguments)
        {
            ApplicationContainer applicationContainer = new ApplicationContainer();
            // Names are numbered by the panel's current count, so the third simulator added is
            // appCntrGooseSim2; numbering restarts once the panel is emptied.
            applicationContainer.Name = "appCntrGooseSim" + this.pnlGooseSimulators.Controls.Count;
            // Width is the panel width at creation time minus 10 pixels, and height is fixed at
            // 400. The top-down, non-wrapping panel scrolls once the containers outgrow it.
            applicationContainer.Size = new Size(this.pnlGooseSimulators.Width - 10, 400);
            // The container is added to the panel only after HostApp returns; an exception there
            // skips the add and is logged by the caller.
            applicationContainer.HostApp(Application.StartupPath + "\\Klksmrt.exe", arguments, out appHandle);
            this.pnlGooseSimulators.Controls.Add(applicationContainer);
        }

        public void RemoveAppContainerControls()
        {
            try
            {
                // Repeatedly removes and disposes the first control until the panel is empty.
                while (this.pnlGooseSimulators.Controls.Count > 0)
                {
                    Control control = this.pnlGooseSimulators.Controls[0];
                    this.pnlGooseSimulators.Controls.Remove(control);
                    control.Dispose();
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Restarts the simulators of a loaded project on its restored simulation files.
        /// </summary>
        public void btnApplyChangesToSim_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts from an empty panel. The first file in SimFiles gets the clearing call
                // and the rest are added after it, in the unspecified order Directory.GetFiles
                // returns.
                this.RemoveAppContainerControls();
                string simFilesPath = sGooseSimulationPath + "\\SimFiles";
                if (Directory.Exists(simFilesPath))
                {
                    bool bFirst = true;
                    foreach (string simFile in Directory.GetFiles(simFilesPath))
                    {
                        this.AddSimulator(simFile, bFirst);
                        bFirst = false;
                    }
                }
                // When the folder also holds gsemap.cfg, one more simulator is started on the
                // folder itself; isFromProject true keeps the ones just started.
                if (File.Exists(sGooseSimulationPath + "\\gsemap.cfg"))
                {
                    this.AddSimulator(false, false, true);
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        #endregion

        #region Subscription mapping

        /// <summary>
        /// Lists the IEDs that the simulators publish (IED.txt: file, tab, IED name) on the
        /// subscription mapping page.
        /// </summary>
        public void AddSubMapping()
        {
            try
            {
                // The list is emptied first, so repeated calls do not duplicate rows. A missing
                // IED.txt returns before the page's visibility is touched.
                this.lstSubMapping.Items.Clear();
                string iedFile = sGooseSimulationPath + "\\IED.txt";
                if (!File.Exists(iedFile))
                {
                    return;
                }
                foreach (string line in File.ReadAllLines(iedFile))
                {
                    // The first field fills the simulation file column and the second fills the
                    // IED column; later fields are ignored, and lines with fewer than two fields
                    // are skipped.
                    string[] values = line.Split('\t');
                    if (values.Length < 2)
                    {
                        continue;
                    }
                    ListViewItem item = new ListViewItem(values[0].Trim());
                    item.SubItems.Add(values[1].Trim());
                    this.lstSubMapping.Items.Add(item);
                }
                // The page is shown only when at least one row was read, so an existing file with
                // no usable lines hides it.
                this.tabPageSubMapping.TabVisible = this.lstSubMapping.Items.Count > 0;
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// The same list for a loaded project: the simulation files it restored are copied to the
        /// simulation folder, so IED.txt names them there.
        /// </summary>
        public void AddSubMappingProject()
        {
            // Reads the same IED.txt, so the project's simulation files must be in the folder
            // before the call.
            this.AddSubMapping();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tab control fills the area below the 36-pixel header panel, and the
        /// subscription mapping page starts hidden until AddSubMapping finds rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabGOOSEEditor = new CustomTabControl();
            this.tabPageSubstation = new TabPageAdv();
            this.tabPageInput = new TabPageAdv();
            this.tabPageOutput = new TabPageAdv();
            this.tabPageReport = new TabPageAdv();
            this.tabPageNotes = new TabPageAdv();
            this.tabPageGooseSimulator = new TabPageAdv();
            this.tabPageSubMapping = new TabPageAdv();
            this.gradientTableLayoutPanel = new GradientTableLayoutPanel();
            this.lblFrmGOOSEHead = new System.Windows.Forms.Label();
            this.pnlGooseSimulators = new FlowLayoutPanel();
            this.lstSubMapping = new ListView();
            this.colSimFile = new ColumnHeader();
            this.colIEDName = new ColumnHeader();
            this.tabGOOSEEditor.SuspendLayout();
            this.gradientTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGOOSEEditor
            // 
            this.tabGOOSEEditor.BackColor = Color.AliceBlue;
            this.tabGOOSEEditor.Controls.Add(this.tabPageSubstation);
            this.tabGOOSEEditor.Controls.Add(this.tabPageInput);
            this.tabGOOSEEditor.Controls.Add(this.tabPageOutput);
            this.tabGOOSEEditor.Controls.Add(this.tabPageReport);
            this.tabGOOSEEditor.Controls.Add(this.tabPageNotes);
            this.tabGOOSEEditor.Controls.Add(this.tabPageGooseSimulator);
            this.tabGOOSEEditor.Controls.Add(this.tabPageSubMapping);
            this.tabGOOSEEditor.Dock = DockStyle.Fill;
            this.tabGOOSEEditor.FirstColor = Color.AliceBlue;
            this.tabGOOSEEditor.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tabGOOSEEditor.ItemSize = new Size(100, 28);
            this.tabGOOSEEditor.Location = new Point(0, 36);
            this.tabGOOSEEditor.Margin = new Padding(0);
            this.tabGOOSEEditor.Name = "tabGOOSEEditor";
            this.tabGOOSEEditor.Padding = new Point(6, 6);
            this.tabGOOSEEditor.Size = new Size(717, 316);
            this.tabGOOSEEditor.TabIndex = 3;
            this.tabGOOSEEditor.SecondColor = Color.FromArgb(142, 178, 213);
            this.tabGOOSEEditor.SelectedColor = Color.AliceBlue;
            this.tabGOOSEEditor.SelectedIndexChanged += new EventHandler(this.tabGOOSEEditor_SelectedIndexChanged);
            // 
            // tabPageSubstation
            // 
            this.InitializePage(this.tabPageSubstation, "tabPageSubstation", "        Substation        ", 0);
            // 
            // tabPageInput
            // 
            this.InitializePage(this.tabPageInput, "tabPageInput", "        Input        ", 1);
            // 
            // tabPageOutput
            // 
            this.InitializePage(this.tabPageOutput, "tabPageOutput", "        Output        ", 2);
            // 
            // tabPageReport: page 3, as "Configure report" selects it
            // 
            this.InitializePage(this.tabPageReport, "tabPageReport", "        Configure Report        ", 3);
            // 
            // tabPageNotes
            // 
            this.InitializePage(this.tabPageNotes, "tabPageNotes", "        Notes        ", 4);
            // 
            // tabPageGooseSimulator
            // 
            this.InitializePage(this.tabPageGooseSimulator, "tabPageGooseSimulator", "        GOOSE Simulator        ", 5);
            this.tabPageGooseSimulator.Controls.Add(this.pnlGooseSimulators);
            // 
            // tabPageSubMapping
            // 
            this.InitializePage(this.tabPageSubMapping, "tabPageSubMapping", "        Subscription Mapping        ", 6);
            this.tabPageSubMapping.Controls.Add(this.lstSubMapping);
            this.tabPageSubMapping.TabVisible = false;
            // 
            // pnlGooseSimulators
            // 
            this.pnlGooseSimulators.AutoScroll = true;
            this.pnlGooseSimulators.BackColor = Color.AliceBlue;
            this.pnlGooseSimulators.Dock = DockStyle.Fill;
            this.pnlGooseSimulators.FlowDirection = FlowDirection.TopDown;
            this.pnlGooseSimulators.Name = "pnlGooseSimulators";
            this.pnlGooseSimulators.WrapContents = false;
            // 
            // lstSubMapping
            // 
            this.lstSubMapping.Columns.AddRange(new ColumnHeader[] { this.colSimFile, this.colIEDName });
            this.lstSubMapping.Dock = DockStyle.Fill;
            this.lstSubMapping.FullRowSelect = true;
            this.lstSubMapping.GridLines = true;
            this.lstSubMapping.Name = "lstSubMapping";
            this.lstSubMapping.UseCompatibleStateImageBehavior = false;
            this.lstSubMapping.View = View.Details;
            this.colSimFile.Text = "Simulation file";
            this.colSimFile.Width = 450;
            this.colIEDName.Text = "IED";
            this.colIEDName.Width = 200;
            // 
            // gradientTableLayoutPanel
            // 
            this.gradientTableLayoutPanel.BackColor = Color.AliceBlue;
            this.gradientTableLayoutPanel.ColumnCount = 1;
            this.gradientTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel.Controls.Add(this.lblFrmGOOSEHead, 0, 0);
            this.gradientTableLayoutPanel.Dock = DockStyle.Top;
            this.gradientTableLayoutPanel.GradientAngle = 90F;
            this.gradientTableLayoutPanel.GradientFirstColor = Color.FromArgb(248, 219, 124);
            this.gradientTableLayoutPanel.GradientSecondColor = Color.White;
            this.gradientTableLayoutPanel.Location = new Point(0, 0);
            this.gradientTableLayoutPanel.Name = "gradientTableLayoutPanel";
            this.gradientTableLayoutPanel.RowCount = 1;
            this.gradientTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.gradientTableLayoutPanel.Size = new Size(717, 36);
            this.gradientTableLayoutPanel.TabIndex = 2;
            // 
            // lblFrmGOOSEHead
            // 
            this.lblFrmGOOSEHead.AutoSize = true;
            this.lblFrmGOOSEHead.BackColor = Color.Transparent;
            this.lblFrmGOOSEHead.Dock = DockStyle.Fill;
            this.lblFrmGOOSEHead.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblFrmGOOSEHead.ForeColor = Color.RoyalBlue;
            this.lblFrmGOOSEHead.Margin = new Padding(0);
            this.lblFrmGOOSEHead.Name = "lblFrmGOOSEHead";
            this.lblFrmGOOSEHead.Padding = new Padding(3);
            this.lblFrmGOOSEHead.TabIndex = 0;
            this.lblFrmGOOSEHead.Text = "View, discover or simulate GOOSE Messages";
            this.lblFrmGOOSEHead.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frmGOOSEEditorMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(717, 352);
            this.Controls.Add(this.tabGOOSEEditor);
            this.Controls.Add(this.gradientTableLayoutPanel);
            this.Name = "frmGOOSEEditorMain";
            this.Text = "GOOSE Configurator";
            this.tabGOOSEEditor.ResumeLayout(false);
            this.gradientTableLayoutPanel.ResumeLayout(false);
            this.gradientTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Common look for every page. SetCultureInfo later replaces the caption given here on all
        /// pages except subscription mapping.
        /// </summary>
        private void InitializePage(TabPageAdv page, string name, string text, int tabIndex)
        {
            page.BackColor = Color.AliceBlue;
            page.Margin = new Padding(0);
            page.Name = name;
            page.Padding = new Padding(3);
            page.TabFont = new Font("Verdana", 9.75F, FontStyle.Bold);
            page.TabIndex = tabIndex;
            page.Text = text;
            page.ThemesEnabled = false;
        }
    }
}
