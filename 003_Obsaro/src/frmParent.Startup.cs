/*
 * Runs application startup in the frmParent constructor and then relays events and commands
 * between the child forms it hosts. The constructor calls stopProcess and checks the registry for
 * WinPcap 4.1.3. It then builds one GlobalVariables object, hangs the shared helpers on it, and
 * creates each child form, embedding most of them in tab pages while a splash screen on its own
 * thread shows progress. Once the helper events are wired to handlers here, it associates file
 * extensions, recreates scratch folders in the app data path and shuts the splash thread down. The
 * other methods forward child-form events, start Klksmrt.exe inside panels for the sniffer and SV
 * simulator, check license expiry on a timer tick and toggle tab visibility, several of them
 * marshalling to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Diagnostics;
using Obsaro;
using Obsaro.DomainHelper;
using Obsaro.Licensing;

namespace Obsaro
{
    /// <summary>
    /// The main Parent form of the 61850_Test.
    /// The main aim of this parent form is to host and manage the different child forms.
    /// All the coding relating to initialization of classes, etc is also done as part of the this form.
    /// </summary>
    public partial class frmParent : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each startup stage has its own try block, so a failure in stopProcess or in the WinPcap
        /// check does not stop the main load, and the last two lines (select the first tab, log the
        /// end) run whatever happened in the load block.
        /// </summary>
        public frmParent()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // The handler is attached before any other work, so unhandled exceptions on any thread
            // during the rest of startup reach currentDomain_UnhandledException.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(currentDomain_UnhandledException);

            try
            {
                // Any exception from stopProcess is written to the log with its stack trace, and
                // startup continues.
                stopProcess();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

            try // A dumb but necessary try block! ;)
            {
                // The flag starts true and only a failed check clears it. When DisplayName is
                // missing, GetValue returns null and ToString throws, the empty catch swallows
                // that, and the flag stays true.
                bool winPcapFound = true;

                // The Wow6432Node key holds 32-bit software on 64-bit Windows, so it is tried
                // first. The plain SOFTWARE key is read only when it is absent.
                Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\WinPcap");
                if (k == null)
                {
                    //max 32 bit check
                    k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\WinPcap");
                    if (k == null)
                        winPcapFound = false;
                    else
                    {
                        // A WinPcap key on its own is not enough: the WinPcapInst uninstall entry
                        // must also exist, and its DisplayName must equal "WinPcap 4.1.3" exactly.
                        // Any other text, such as another version, clears the flag.
                        string sKeyPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\WinPcapInst";
                        k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKeyPath);
                        if (k == null)
                            winPcapFound = false;
                        else
                        {
                            try
                            {
                                if (k.GetValue("DisplayName").ToString() != "WinPcap 4.1.3")
                                    winPcapFound = false;

                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    // Same uninstall-entry check as the 32-bit branch, but under the Wow6432Node
                    // path that matches where the WinPcap key was found.
                    string sKeyPath = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\WinPcapInst";
                    k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKeyPath);
                    if (k == null)
                        winPcapFound = false;
                    else
                    {
                        try
                        {
                            if (k.GetValue("DisplayName").ToString() != "WinPcap 4.1.3")
                                winPcapFound = false;
                        }
                        catch { }
                    }

                }

                // Application.Exit returns normally, so the constructor keeps going after this box
                // is dismissed. The app closes once the exit takes effect.
                if (!winPcapFound)
                {
                    // DefaultDesktopOnly puts the box on the active desktop, because no form of
                    // this application is visible yet.
                    System.Windows.Forms.MessageBox.Show("Please install WinPcap 4.1.3 to proceed." + "\n WinPcap4.1.3 setup is available with install package.", "WinPcap 4.1.3 missing", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                    System.Windows.Forms.Application.Exit();
                }
            }
            catch
            {
            }
            // Main load block. A ThreadAbortException is logged and reset. Any other exception is
            // shown in a message box, then logged, and the splash screen is closed.
            try
            {
                // Setting the current directory to the startup path makes relative file paths used
                // by later code resolve against the executable's folder.
                LogUtils.Instance.WriteToLog("Splash screen started");

                //Set the default directory to the Application directory.
                System.Environment.CurrentDirectory = System.Windows.Forms.Application.StartupPath;

                // m_GlobalVars must exist before InitializeComponent and before every helper and
                // child form, since each of them receives this same instance in its constructor.
                m_GlobalVars = new GlobalVariables();
                /* Another try-block to load the application. This is done loading any resource files and creating user data folders.
                This should ideally be in the InitializeComponent first line as the reason we are here. But since Visual studio does not
                allow exception to be thrown in InitializeComponent method, we have to do it here */

                InitializeComponent();

                // The app data path is set right after InitializeComponent, before the theme, the
                // splash form, the helpers and the child forms are created.
                m_GlobalVars.SetAppDataPath();

                SetLanguageAndTheme();

                // The splash form is constructed here but shown by ShowSplashWindow on
                // m_thrSplashWindow, so its window belongs to that thread while ChangeStatus is
                // called from this one. Each of the 21 steps below adds 20 to nInitial and sleeps
                // nDelay ms: the values run 20, 40, … up to 420 at the last call, and the pauses
                // alone add 2100 ms to startup.
                m_frmSplashScrn = new frmSplashScrn(this.m_GlobalVars);
                int nDelay = 100;
                int nInitial = 20;
                #region Splash creation
                m_thrSplashWindow = new Thread(ShowSplashWindow);
                m_thrSplashWindow.Start();
                #endregion
                //Creates the object for the class  shared across all classes.
                m_GlobalVars.m_IEDCapabilityHlpr = new IEDCapabilityHelper(m_GlobalVars);
                m_GlobalVars.m_RemoteIEDDiscovery = new RemoteIEDDiscovery(m_GlobalVars);
                ClearIECLogDir();
                m_frmSplashScrn.ChangeStatus(nInitial, sSplahMsg1);
                Thread.Sleep(nDelay);

                // IEDCapabilityHelper and RemoteIEDDiscovery are created before this form is
                // stored as m_ParentForm. DiscoveryHelper and the helpers after it are created
                // once it is set.
                m_GlobalVars.m_ParentForm = this;

                m_GlobalVars.m_DiscvInstnce = new DiscoveryHelper(this.m_GlobalVars);

                m_GlobalVars.setDefaultNetworkID();

                m_GlobalVars.m_RuntimeConfigHelper = new RuntimeConfigHelper(this.m_GlobalVars);

                m_GlobalVars.m_SVScanInstnce = new SVHelper(this.m_GlobalVars);

                m_GlobalVars.m_RunTimeHelperInstnce = new RunTimeHelper(this.m_GlobalVars);

                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash2);
                Thread.Sleep(nDelay);

                this.DoubleBuffered = true;
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash3);
                Thread.Sleep(nDelay);

                //  Add the GOOSE window to the tab //
                m_frmGOOSEConfig = new frmGOOSEEditorMain(m_GlobalVars);
                // Every tab-hosted form follows the same steps: InitializeForm, TopLevel = false,
                // Show, then Controls.Add. Windows Forms rejects adding a top-level form to a
                // control collection, so TopLevel must be cleared before the Add.
                InitializeForm(m_frmGOOSEConfig);
                m_frmGOOSEConfig.TopLevel = false;
                m_frmGOOSEConfig.Show();
                tbgGOOSEMsg.Controls.Add(m_frmGOOSEConfig);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash4);
                Thread.Sleep(nDelay);

                //  Add the LiveData window to the tab //
                m_LiveDataContainer = new LiveDataContainer(m_GlobalVars);
                InitializeForm(m_LiveDataContainer);
                m_LiveDataContainer.TopLevel = false;
                m_LiveDataContainer.Show();
                tbgLivDat.Controls.Add(m_LiveDataContainer);
                _frmComtrade = new frmComTradeConfig(m_GlobalVars);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash5);
                Thread.Sleep(nDelay);

                //  Add the File Browse window to the tab //
                m_frmFileBrws = new frmFileBrowse(m_GlobalVars);
                // The file and folder list is filled before InitializeForm runs on the form and
                // before it is placed in the File tab.
                m_frmFileBrws.FillFilesAndFolders();
                InitializeForm(m_frmFileBrws);
                m_frmFileBrws.TopLevel = false;
                tbgFile.Controls.Add(m_frmFileBrws);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash5);
                Thread.Sleep(nDelay);

                //  Add the Annunciator window to the tab //
                m_AnnuaciatorContainer = new frmAnnunciatorContainer(m_GlobalVars);
                InitializeForm(m_AnnuaciatorContainer);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash7);
                Thread.Sleep(nDelay);

                //  Add the GridConfig window to the tab //
                m_frmGridConfig = new frmGridConfig(m_GlobalVars);
                InitializeForm(m_frmGridConfig);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash8);
                Thread.Sleep(nDelay);

                //  Add the Instrument configuration to the tab //
                m_frmInstrumnt = new frmInstrumentConfig(m_GlobalVars);
                InitializeForm(m_frmInstrumnt);
                // collectGridValue_Onload runs after the grid configuration form has been created
                // and before the instrument form is shown in its sub tab.
                m_frmInstrumnt.collectGridValue_Onload();
                m_frmInstrumnt.TopLevel = false;
                m_frmInstrumnt.Show();
                tabPageF6InstSub.Controls.Add(m_frmInstrumnt);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash9);
                Thread.Sleep(nDelay);

                //  Add the GOOSE and SMV window to the tab //
                m_frmSVMain = new frmSVMain(m_GlobalVars);
                _frmSVMain = new frmSVMain(m_GlobalVars);
                InitializeForm(m_frmSVMain);
                m_frmSVMain.TopLevel = false;
                m_frmSVMain.Show();
                tbgSVMessages.Controls.Add(m_frmSVMain);
                
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash10);
                Thread.Sleep(nDelay);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash9);
                Thread.Sleep(nDelay);

                // Add the 61850 Simulation windows
                m_61850SimWindow = new frm61850SimWindow(m_GlobalVars);
                m_61850SVWindow = new frm61850SimWindow(m_GlobalVars);
                //  Add the Log window to the tab //
                m_frmAllLogs = new frmAllLogs(m_GlobalVars);
                InitializeForm(m_frmAllLogs);
                m_frmAllLogs.TopLevel = false;
                m_frmAllLogs.Show();
                tbgLog.Controls.Add(m_frmAllLogs);

                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash10);
                Thread.Sleep(nDelay);

                m_frmMainComtrade = new frmMainComtrade(m_GlobalVars);
                InitializeForm(m_frmMainComtrade);
                m_frmMainComtrade.TopLevel = false;
                m_frmMainComtrade.Show();
                tbgComtrade.Controls.Add(m_frmMainComtrade);
               
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash11);
                Thread.Sleep(nDelay);
                //  Add the preference window to the tab //
                m_frmPreference = new frmPreference(m_GlobalVars, new string[] { m_sClearDataMsg1,m_sClearDataMsg2, confirmMsgTitle,m_sClearDataMsg3 });
               
                InitializeForm(m_frmPreference);
                m_frmPreference.TopLevel = false;
                m_frmPreference.Show();
                tbgPrefrnc.Controls.Add(m_frmPreference);

                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash11);
                Thread.Sleep(nDelay);
                //  Add the help window to the tab //
                m_frmMainHelp = new frmMainHelp(m_GlobalVars);
                InitializeForm(m_frmMainHelp);
                m_frmMainHelp.TopLevel = false;
                m_frmMainHelp.Show();
                tbgHelp.Controls.Add(m_frmMainHelp);

                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash10);
                Thread.Sleep(nDelay);

                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash10);
                Thread.Sleep(nDelay);
                //  Add the 61850 Simulator window to the tab //
                m_frm61850 = new frm61850(m_GlobalVars);
                InitializeForm(m_frm61850);
                m_frm61850.TopLevel = false;
                m_frm61850.Show();
                tbg61850Client.Controls.Add(m_frm61850);
                // The IED details form is taken from the 61850 form right after that form is
                // built, so the parent reaches it through m_frm61850's member.
                m_frmIEDDetails = m_frm61850.m_frmIEDDetails;
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash10);
                Thread.Sleep(nDelay);
                //  Add the UML window to the tab //
                m_frmUML = new frmUMLTool(m_GlobalVars);
                InitializeForm(m_frmUML);
                m_frmUML.TopLevel = false;
                m_frmUML.Show();
                tbgUML.Controls.Add(m_frmUML);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash10);
                Thread.Sleep(nDelay);

                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash13);
                Thread.Sleep(nDelay);
                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash14);
                // The theme is applied only after every tab-hosted child form has been added to
                // the window.
                GStaticVars.SetTheme(this);
                Thread.Sleep(nDelay);

                // Calls the New toolbar handler directly with null sender and args, as if the
                // button were clicked, so that handler must accept nulls.
                tlStrpBtnNew_Click(null, null);

                // Events are subscribed only after all child forms exist, because the handlers use
                // m_LiveDataContainer, m_frm61850 and m_frmSVMain. An event raised by a helper
                // before this point reaches none of these handlers.
                m_GlobalVars.m_DiscvInstnce.TrendnWidgetItemValueUpdated += new DiscoveryHelper.TrendnWidgetItemUpdateEventHandler(oDiscvInstnce_TrendnWidgetItemValueUpdated);
                m_GlobalVars.m_RuntimeConfigHelper.RuntimeValUpdated += new RuntimeConfigHelper.delRuntimeValueUpdated(_RuntimeConfigHelper_ReportUpdated);
                m_GlobalVars.m_RuntimeConfigHelper.onReportHeaderUpdated += new RuntimeConfigHelper.delUpdateReportHeader(m_RuntimeConfigHelper_onReportHeaderUpdated);
                m_GlobalVars.m_SVScanInstnce.RealTimeSVUpdated += new SVHelper.delRealTimeSVUpdated(m_SVScanInstnce_RealTimeSVUpdated);

                //Trend displaying event handler
                m_frmSVMain._frmSVConfigObj.OnDatasetChangeDiscovered += new frmSVConfiguration.DiscoverDatasetChangeEventHandler(
                    _frmSVConfigObj_OnDatasetChangeDiscovered);

                m_LiveDataContainer._frmTrendContainer._frmSVTrendContainer.OnConfigChangeDiscovered +=
                    new frmSVTrendContainer.DiscoverConfigChangeEventHandler(_frmSVTrendContainer_OnConfigChangeDiscovered);

                m_GlobalVars.m_RuntimeConfigHelper.ConnValUpdated += new RuntimeConfigHelper.delConnectionValueUpdated(m_RuntimeConfigHelper_ConnValUpdated);
                m_GlobalVars.m_RuntimeConfigHelper.DisconnValUpdated += new RuntimeConfigHelper.delDisconnectionValueUpdated(m_RuntimeConfigHelper_DisconnValUpdated);

                m_frmSplashScrn.ChangeStatus(nInitial += 20, sSplash15);
                Thread.Sleep(nDelay);
                //Associate files extension and icons

                int nAssocIndex;
                try
                {
                    // The association is written unless the check returns 1 or -3. Any other value
                    // leads to AssociateFileExtension with the icon from the startup folder and
                    // this executable as the opening program. A failure is logged as an
                    // application error and startup continues.
                    nAssocIndex = RegistryEdit.IsAssociatedExtension(".gsx2");
                    if ((nAssocIndex != 1) && (nAssocIndex != -3))
                        RegistryEdit.AssociateFileExtension(".gsx2", "ObsaroGsx2", "Obsaro GOOSE 3 Configurator",
                            System.Windows.Forms.Application.StartupPath + "\\" + "gsx2File.ico", System.Windows.Forms.Application.ExecutablePath, "");


                    nAssocIndex = RegistryEdit.IsAssociatedExtension(".gcx2");
                    if ((nAssocIndex != 1) && (nAssocIndex != -3))
                        RegistryEdit.AssociateFileExtension(".gcx2", "ObsaroGcx2", "Obsaro GOOSE 3 Configurator",
                            System.Windows.Forms.Application.StartupPath + "\\" + "gcx2File.ico", System.Windows.Forms.Application.ExecutablePath, "");
                }
                catch (Exception ex)
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("Loading Application", "Error while trying to associate application to Obsaro files--" + ex.Message, AppLog.LogTypes.Error);
                }

                // One 10-point regular font object, in the form's own font family, is shared by
                // every tab page of tbcAdvMain.
                Font tabFont = new Font(this.Font.FontFamily, 10f, FontStyle.Regular);

                foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tp in this.tbcAdvMain.TabPages)
                {
                    tp.TabFont = tabFont;
                }

                // IEDBrowse, FileBrowse and ErrorTrace are deleted with their contents and
                // recreated empty, and the two data log files are removed. The empty catch
                // swallows any error, such as a file in use, which skips every step after the one
                // that failed.
                try
                {
                    if (Directory.Exists(GStaticVars.AppDataPath + "\\IEDBrowse"))
                        Directory.Delete(GStaticVars.AppDataPath + "\\IEDBrowse", true);
                    if (Directory.Exists(GStaticVars.AppDataPath + "\\FileBrowse"))
                        Directory.Delete(GStaticVars.AppDataPath + "\\FileBrowse", true);
                    if (Directory.Exists(GStaticVars.AppDataPath + "\\ErrorTrace"))
                        Directory.Delete(GStaticVars.AppDataPath + "\\ErrorTrace", true);

                    if (!Directory.Exists(GStaticVars.AppDataPath + "\\IEDBrowse"))
                        Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEDBrowse");
                    if (!Directory.Exists(GStaticVars.AppDataPath + "\\FileBrowse"))
                        Directory.CreateDirectory(GStaticVars.AppDataPath + "\\FileBrowse");
                    if (!Directory.Exists(GStaticVars.AppDataPath + "\\ErrorTrace"))
                        Directory.CreateDirectory(GStaticVars.AppDataPath + "\\ErrorTrace");
                    if (File.Exists(GStaticVars.AppDataPath + "\\F6DataLog.txt"))
                        File.Delete(GStaticVars.AppDataPath + "\\F6DataLog.txt");

                    if (File.Exists(GStaticVars.AppDataPath + "\\IGMPDataLog.txt"))
                        File.Delete(GStaticVars.AppDataPath + "\\IGMPDataLog.txt");

                }
                catch { }

                // GOOSE and R-GOOSE initialization runs after the scratch folders exist and the
                // helper events are wired, just before the start entry is logged.
                m_GlobalVars.m_DiscvInstnce.InitializeGOOSE_RGOOSE();
                m_GlobalVars._ApplicationLog.AddNewLog("Main Window", "Application Start", AppLog.LogTypes.Info);

                //Closing the splash screen
                // Its window is created on the splash thread; Invoke needs it to exist.
                while (m_frmSplashScrn != null && !m_frmSplashScrn.IsHandleCreated && m_thrSplashWindow.IsAlive)
                    Thread.Sleep(2);
                // Invoke runs Close on the splash thread, which owns the window, and blocks this
                // thread until Close has run.
                if (m_frmSplashScrn != null)
                    m_frmSplashScrn.Invoke(new DelToInvoke(m_frmSplashScrn.Close));
                // Join gives the splash thread up to one second to finish after its form closes.
                // Abort then stops it if it is still running, and the reference is cleared.
                try
                {
                    if (m_thrSplashWindow != null)
                        m_thrSplashWindow.Join(1000);

                    if (m_thrSplashWindow != null)
                        m_thrSplashWindow.Abort();

                    if (m_thrSplashWindow != null)
                        m_thrSplashWindow = null;
                }
                catch(Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                // The timer gets a one-minute interval and its tick handler but is left disabled
                // here, so _timer_Tick runs only once other code enables it.
                _timer.Interval = 60000;
                _timer.Enabled = false;
                _timer.Tick+=new EventHandler(_timer_Tick);
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("ThreadAbortException", tae);
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message + "\n" + e.StackTrace);
                try
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("Loading Application", e);

                    if ((m_frmSplashScrn != null))
                        m_frmSplashScrn.Invoke(new DelToInvoke(m_frmSplashScrn.Close));

                    if(m_thrSplashWindow!=null)
                        m_thrSplashWindow.Join(10000);

                    if (m_thrSplashWindow != null)
                        m_thrSplashWindow.Abort();

                    if (m_thrSplashWindow != null)
                        m_thrSplashWindow = null;
                }
                catch (Exception e1)
                {
                    m_GlobalVars._ApplicationLog.AddNewLog("Loading Application-inizialize", e1.Message, AppLog.LogTypes.AppError);
                }
            }
            // Runs whether or not the load succeeded, so the first tab is selected on every start.
            tbcAdvMain.SelectedIndex = 0;
            LogUtils.Instance.WriteToLog("Splash screen end");
        }

        /// <summary>
        /// Only Temporary and Evaluation licenses are checked; any other type does nothing. A
        /// Temporary license closes the app only when DaysLeft is 0. An Evaluation license shows
        /// the days left on every tick and closes the app at 0. The English texts are defaults that
        /// the Message_Labels resource strings replace when the lookup succeeds. The outer empty
        /// catch drops any error, and the app keeps running.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                
                //Temporary license expired
                if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Temporary)
                {
                    if (Licensing.NewLicensing.DaysLeft == 0)
                    {
                        string sMsg = "Temporary license duration is over\nApplication is closing";
                        try
                        {
                            System.Resources.ResourceManager resManager;
                            string sFilename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            resManager = new System.Resources.ResourceManager(sFilename, typeof(frmParent).Assembly);

                            sMsg = resManager.GetString("frmParentString1");
                        }
                        catch { }//just a warning

                        MessageBox.Show(sMsg, "License", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // hardStop is set on the shared globals before Exit and Close, so it is
                        // already true while the app shuts down.
                        m_GlobalVars.hardStop = true;
                        Application.Exit();
                        Close();
                    }
                }
                    //Evaluation license expired/ Evaluation license
                else if (LicenseMan.LicenseKey.LicType == LicenseMan.License.Evaluation)
                {
                    // The prefix falls back to ":" if the resource lookup fails. With 5 days left
                    // the box then reads ":5".
                    string sMsg = ":";
                    try
                    {
                        string sFilename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(sFilename, typeof(frmParent).Assembly);
                        sMsg = resManager.GetString("frmParentString2");
                    }
                    catch { }//just the warning

                    MessageBox.Show(sMsg + Licensing.NewLicensing.DaysLeft.ToString());

                    if (Licensing.NewLicensing.DaysLeft == 0)
                    {
                        sMsg = "Evaluation license duration is over\nApplication is closing";
                        try
                        {
                            string sFilename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(sFilename, typeof(frmParent).Assembly);
                            sMsg = resManager.GetString("frmParentString3");
                        }
                        catch { }

                        MessageBox.Show (sMsg, "License", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_GlobalVars.hardStop = true;
                        Application.Exit();
                        Close();
                    }
                }
            }
            catch { } //just in case
        }

        /// <summary>
        /// The event is forwarded only when both the dataset and the channels are non-null; if
        /// either is null it is dropped.
        /// </summary>
        void _frmSVConfigObj_OnDatasetChangeDiscovered(
            SVDataSet _SVDataSet, SVChannels _SVChannels)
        {
            if (_SVDataSet != null && _SVChannels != null)
            {
                m_LiveDataContainer.datasetChangeDiscovered(_SVDataSet, _SVChannels);
            }
        }

        /// <summary>
        /// A null dataset is dropped. Otherwise the SV configuration form is told its configuration
        /// changed in the trend view.
        /// </summary>
        void _frmSVTrendContainer_OnConfigChangeDiscovered(SVDataSet _SVDataSet)
        {
            if (_SVDataSet != null)
            {
                m_frmSVMain._frmSVConfigObj.onConfigChange(_SVDataSet);
            }
        }

        /// <summary>
        /// Clears the client view of the 61850 form first, then its server view.
        /// </summary>
        public void clear61850()
        {
            m_frm61850.ClearClient();
            m_frm61850.ClearServer();
        }

        /// <summary>
        /// A report header reaches the live data container only while the live data tab is
        /// selected. Headers that arrive while another tab is shown are not kept.
        /// </summary>
        void m_RuntimeConfigHelper_onReportHeaderUpdated(RCB_INFO rcbInf)
        {
            if (m_LiveDataContainer != null)
            {
                if (this.tbcAdvMain.SelectedTab == this.tbgLivDat)
                {
                    m_LiveDataContainer.ReportHeaderUpdated(rcbInf);
                }
            }
        }

        /// <summary>
        /// Connect and disconnect events both call ConnectionStatus with the same server name and
        /// index, passing true here and false in the disconnect handler.
        /// </summary>
        void m_RuntimeConfigHelper_ConnValUpdated(string serverName, int serverIndex)
        {
            m_frm61850.ConnectionStatus(serverName, serverIndex, true);
        }

        void m_RuntimeConfigHelper_DisconnValUpdated(string serverName, int serverIndex)
        {
            m_frm61850.ConnectionStatus(serverName, serverIndex, false);
        }

        void m_SVScanInstnce_RealTimeSVUpdated(int q_index, int SmpCnt, int SmpRate,
            byte[] mArray, int sec, int fraction)
        {
            if (m_LiveDataContainer._frmTrendContainer != null)
            {
                this.Invoke((MethodInvoker)
                delegate()
                {
                });
            }
        }

        /// <summary>
        /// Invoke runs the stop on the UI thread and waits for it. It is skipped when there is no
        /// trend container.
        /// </summary>
        private void stopSVGraph()
        {
            MethodInvoker del = null;
            if (m_LiveDataContainer._frmTrendContainer != null)
            {
                if (del == null)
                    del =
                    delegate()
                    {
                        m_LiveDataContainer._frmTrendContainer._frmSVTrendContainer.ScanningStopped_HardStopPlotting();
                    };
                this.Invoke(del);
            }
        }

        /// <summary>
        /// CheckForTreeNodes and fillIEDDetails pass straight through to the 61850 form, so other
        /// classes reach it only through this parent.
        /// </summary>
        internal bool CheckForTreeNodes()
        {
            return m_frm61850.CheckForTreeNodes();
        }

        public void fillIEDDetails(IED _ied, bool _OverwriteExisting)
        {
            m_frm61850.fillIEDDetails(_ied, _OverwriteExisting);
        }

        /// <summary>
        /// Invoke lets code on any thread switch to the GOOSE tab, and blocks the caller until the
        /// UI thread has applied the change.
        /// </summary>
        public void ShowGOOSEMessageTab()
        {
            this.Invoke((MethodInvoker)
             delegate()
             {
                 tbcAdvMain.SelectedTab = tbgGOOSEMsg;
             });
        }

        public void LoadNewSimulator()
        {
            m_frm61850.LoadNewSimulator();
        }

        /// <summary>
        /// On the UI thread, this picks the most recently loaded SCL file, or an empty path when
        /// none is loaded. It hosts the SV simulator in the embedded panel, using
        /// _IsSSVSimulatorFirstLoad as doClearAndLoad, then closes the floating SV window if it has
        /// not been disposed.
        /// </summary>
        public void LoadNewSVC()
        {
            this.Invoke((MethodInvoker)
                delegate()
                {
                    string sSclFile = "";
                    if (GStaticVars._sLoadedSCLFiles.Length > 0)
                    {
                        sSclFile = GStaticVars._sLoadedSCLFiles[GStaticVars._sLoadedSCLFiles.Length - 1];
                    }

                    AddSVSimulator(sSclFile, GStaticVars._IsSSVSimulatorFirstLoad, false);
                    if (!m_61850SVWindow.IsDisposed)
                    {
                        m_61850SVWindow.Close();
                    }
                });
        }

        public void clearSV()
        {
            m_frmSVMain.ClearSV();
        }

        public void clearSniffer()
        {
        }

        /// <summary>
        /// Any earlier sniffer container is removed by name first, so the panel holds at most one.
        /// isOnLoad takes precedence over doClearAndLoad. For example, isOnLoad false with
        /// doClearAndLoad true gives the command line smvc "  tr " and resets the first-load flag.
        /// Unlike AddSVSimulator, exceptions here are not caught and reach the caller.
        /// </summary>
        public void AddSnifferSimulator(string filepath, bool doClearAndLoad, bool isOnLoad)
        {
            RemoveSnifferAppContainerControl();
            ApplicationContainer appCont = new ApplicationContainer();
            appCont.Name = "appCntrGooseSniffer";
            appCont.Dock = DockStyle.Fill;
            string strCmdLine = "";
            if (isOnLoad)
            {
                strCmdLine = "sl Simulation";
                GStaticVars._IsSSVSnifferFirstLoad = true;
            }
            else if (doClearAndLoad)
            {
                strCmdLine = "smvc \"" + "  " + "tr \"";
                GStaticVars._IsSSVSnifferFirstLoad = false;
            }
            else
            {
                strCmdLine = "smv \"" + "  " + "tr \"";
            }

            // The helper executable is started from the startup folder and embedded in the panel;
            // its window handle is returned into hostedWindowHandle.
            appCont.HostApp(Application.StartupPath + "\\Klksmrt.exe", strCmdLine, out hostedWindowHandle);
            // hostedWindowHandle is also written by AddSVSimulator, so it holds the handle from
            // whichever method hosted a window last.
            tblPnlSniffer.Controls.Add(appCont);
        }

        public void RemoveSnifferAppContainerControl()
        {
            try
            {
                // Finds the container by the name AddSnifferSimulator gives it, removes it from
                // the panel, then disposes it. Errors are logged and swallowed.
                if (tblPnlSniffer.Controls.Count > 0 && tblPnlSniffer.Controls.ContainsKey("appCntrGooseSniffer"))
                {
                    Control oldCtrl = tblPnlSniffer.Controls["appCntrGooseSniffer"];
                    tblPnlSniffer.Controls.Remove(oldCtrl);
                    oldCtrl.Dispose();
                    oldCtrl = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same hosting steps as the sniffer, but the SCL path and line frequency go on the command
        /// line. For example, a path of a.scd with a frequency of 50 and no flags gives smvsim
        /// "a.scd" 50. The clear-and-load form uses smvsimc and resets _IsSSVSimulatorFirstLoad.
        /// Errors are logged, not thrown.
        /// </summary>
        public void AddSVSimulator(string filepath, bool doClearAndLoad, bool isOnLoad)
        {
            try
            {
                RemoveSVAppContainerControl();
                ApplicationContainer appCont = new ApplicationContainer();
                appCont.Name = "appCntrGooseSim";
                appCont.Dock = DockStyle.Fill;
                string strCmdLine = "";
                if (isOnLoad)
                {
                    strCmdLine = "sl Simulation" ;
                         GStaticVars._IsSSVSimulatorFirstLoad = true;
                }
                else if (doClearAndLoad)
                {
                        strCmdLine = "smvsimc \"" + filepath + "\" " + m_GlobalVars.svLineFrequency;
                        GStaticVars._IsSSVSimulatorFirstLoad = false;
                }
                else
                {
                        strCmdLine = "smvsim \"" + filepath + "\" " + m_GlobalVars.svLineFrequency;
                }

                appCont.HostApp(Application.StartupPath + "\\Klksmrt.exe", strCmdLine , out hostedWindowHandle);
                tblPnlSVC.Controls.Add(appCont);
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void RemoveSVAppContainerControl()
        {
            try
            {
                // Matches the name appCntrGooseSim set in AddSVSimulator, so only the container
                // that method added is removed and disposed.
                if (tblPnlSVC.Controls.Count > 0 && tblPnlSVC.Controls.ContainsKey("appCntrGooseSim"))
                {
                    Control oldCtrl = tblPnlSVC.Controls["appCntrGooseSim"];
                    tblPnlSVC.Controls.Remove(oldCtrl);
                    tblPnlSVC.Controls.Remove(oldCtrl);
                    oldCtrl.Dispose();
                    oldCtrl = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message+"\t"+ex.StackTrace);
            }
        }

        public void ClearSimWindow()
        {
            m_frm61850.ClearSimulator();
        }

        /// <summary>
        /// Reloads the floating SV window with an empty file path and both flags set to true.
        /// </summary>
        public void ClearSVWindow()
        {
            m_61850SVWindow.AddSVSimulator_Window("", true, true);
        }

        public void LoadNewSimulatorWindow()
        {
            try
            {
                m_frm61850.LoadNewSimulatorWindow();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// First removes the SV container embedded in m_frmSVMain, logging any error and carrying
        /// on. Then, on the UI thread, it recreates the floating SV window if it was disposed,
        /// loads the most recent SCL file into it and shows it. This is the reverse of LoadNewSVC,
        /// which moves the simulator back into the panel.
        /// </summary>
        public void LoadNewSVWindow()
        {
            MethodInvoker del = null;
            try
            {
                try
                {
                    if (m_frmSVMain != null)
                        m_frmSVMain.RemoveSVAppContainerControl();
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                if (del == null)
                    del =
                    delegate()
                    {
                        string sSclFile = "";
                        if (GStaticVars._sLoadedSCLFiles.Length > 0)
                        {
                            sSclFile = GStaticVars._sLoadedSCLFiles[GStaticVars._sLoadedSCLFiles.Length - 1];
                        }
                        if (m_61850SVWindow.IsDisposed)
                            m_61850SVWindow = new frm61850SimWindow(this.m_GlobalVars);
                        m_61850SVWindow.AddSVSimulator_Window(sSclFile, GStaticVars._IsSSVSimulatorFirstLoad, false);
                        m_61850SVWindow.Text = "61850 TesT: SV Simulator";
                        m_61850SVWindow.Show();
                    };
                this.Invoke(del);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Despite the "Hide" names, the flag is assigned to TabVisible, so true shows the tab and
        /// false hides it. The sniffer and SV message tabs are set directly, while the other two
        /// toggles are passed on to child forms.
        /// </summary>
        public void externalExeSnifferTabHide(Boolean lValue)
        {
            this.tbgSniffer.TabVisible = lValue;
        }
        public void externalExeSVSimTabHide(Boolean lValue)
        {
            m_frmSVMain.showSVSimTab(lValue);
        }
        public void externalExeSimTabHide(Boolean lValue)
        {
            this.m_frm61850.externalExeSimTabHide(lValue);
        }
        public void externalExeSVTabHide(Boolean lValue)
        {
            this.tbgSVMessages.TabVisible = lValue;
        }
    }
}
