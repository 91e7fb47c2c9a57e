/*
 * Switches the main window's visible text between four languages by loading embedded string
 * resources, and handles the window's menu and toolbar commands and its shutdown. SetCultureInfo
 * picks one resource base name per screen group from a two-letter code, then writes the strings
 * into this form's controls, into instance fields used for later messages, and into GStaticVars
 * fields that other forms read. Most toolbar handlers pass null sender and args to a menu handler,
 * so each command has a single body. Screen handlers reuse one form instance per screen: they
 * bring it to the front, dock it, and call Show only when no form of that type is open yet.
 * Closing asks for confirmation, stops helpers, external processes, multicast memberships and
 * GOOSE/client resources, then ends the process directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Obsaro.LangaugeResource;
using System.Runtime.InteropServices;


namespace Obsaro
{
    public partial class frmParent : Form
    {

        #region Set Culture Information

        /// <summary>
        /// Loads every localized label for the given language code. Only "EN", "SP", "PG" and "FR"
        /// are matched, case-sensitively; any other value, including null or "en", takes the
        /// English branch. GStaticVars.Langauge receives 0, 1, 2 or 3 in the same order. Everything
        /// runs in one try block, so if a resource set cannot be found, the exception is logged and
        /// every label after that point keeps its previous text.
        /// </summary>
        private void SetCultureInfo(String Value)
        {

            try
            {

                // One base name per resource group; each branch below fills all six of these plus
                // FileParent, so no ResourceManager is ever built from an empty name.
                string strFrmGOOSEConfg = "";
                string strFrmInstrumntCfg = "";
                string strFrmMsgLabel = "";
                string strFrmLiveData = "";

                string strFrmGOOSEEditConfig = "";
                string strFrmeViewLog = "";

                // Example: Value "FR" sets FileParent to the French parent resources and Langauge
                // to 3; Value "DE" falls through to the final else and behaves exactly like "EN".
                if (Value == "EN")
                {
                    FileParent = "Obsaro.LangaugeResource.frmParent.English";
                    strFrmGOOSEConfg = "Obsaro.LangaugeResource.frmGOOSEConf.English";
                    strFrmInstrumntCfg = "Obsaro.LangaugeResource.frmInstrumentConfig.English";
                    strFrmMsgLabel = "Obsaro.LangaugeResource.Message_Labels.English";
                    strFrmLiveData = "Obsaro.LangaugeResource.frmLiveData.English";
                    strFrmGOOSEEditConfig = "Obsaro.LangaugeResource.frmMessageTypefrmGooseEdit.English";
                    strFrmeViewLog = "Obsaro.LangaugeResource.frmviewLog.English";
                    GStaticVars.Langauge = 0;
                }

                else if (Value == "SP")
                {
                    FileParent = "Obsaro.LangaugeResource.frmParent.Spanish";
                    strFrmGOOSEConfg = "Obsaro.LangaugeResource.frmGOOSEConf.Spanish";
                    strFrmInstrumntCfg = "Obsaro.LangaugeResource.frmInstrumentConfig.Spanish";
                    strFrmMsgLabel = "Obsaro.LangaugeResource.Message_Labels.Spanish";
                    strFrmLiveData = "Obsaro.LangaugeResource.frmLiveData.Spanish";
                    strFrmGOOSEEditConfig = "Obsaro.LangaugeResource.frmMessageTypefrmGooseEdit.Spanish";
                    strFrmeViewLog = "Obsaro.LangaugeResource.frmviewLog.Spanish";

                    GStaticVars.Langauge = 1;
                }

                else if (Value == "PG")
                {
                    FileParent = "Obsaro.LangaugeResource.frmParent.Portuguese";
                    strFrmGOOSEConfg = "Obsaro.LangaugeResource.frmGOOSEConf.Portuguese";
                    strFrmInstrumntCfg = "Obsaro.LangaugeResource.frmInstrumentConfig.Portuguese";
                    strFrmMsgLabel = "Obsaro.LangaugeResource.Message_Labels.Portuguese";
                    strFrmLiveData = "Obsaro.LangaugeResource.frmLiveData.Portuguese";
                    strFrmGOOSEEditConfig = "Obsaro.LangaugeResource.frmMessageTypefrmGooseEdit.Portuguese";
                    strFrmeViewLog = "Obsaro.LangaugeResource.frmviewLog.Portuguese";

                    GStaticVars.Langauge = 2;
                }
                else if (Value == "FR")
                {
                    FileParent = "Obsaro.LangaugeResource.frmParent.French";
                    strFrmGOOSEConfg = "Obsaro.LangaugeResource.frmGOOSEConf.French";
                    strFrmInstrumntCfg = "Obsaro.LangaugeResource.frmInstrumentConfig.French";
                    strFrmMsgLabel = "Obsaro.LangaugeResource.Message_Labels.French";
                    strFrmLiveData = "Obsaro.LangaugeResource.frmLiveData.French";
                    strFrmGOOSEEditConfig = "Obsaro.LangaugeResource.frmMessageTypefrmGooseEdit.French";
                    strFrmeViewLog = "Obsaro.LangaugeResource.frmviewLog.French";
                    GStaticVars.Langauge = 3;
                }

                else
                {
                    // Fallback branch, identical to the "EN" branch.
                    FileParent = "Obsaro.LangaugeResource.frmParent.English";
                    strFrmGOOSEConfg = "Obsaro.LangaugeResource.frmGOOSEConf.English";
                    strFrmInstrumntCfg = "Obsaro.LangaugeResource.frmInstrumentConfig.English";
                    strFrmMsgLabel = "Obsaro.LangaugeResource.Message_Labels.English";
                    strFrmLiveData = "Obsaro.LangaugeResource.frmLiveData.English";
                    strFrmGOOSEEditConfig = "Obsaro.LangaugeResource.frmMessageTypefrmGooseEdit.English";
                    strFrmeViewLog = "Obsaro.LangaugeResource.frmviewLog.English";

                    GStaticVars.Langauge = 0;
                }

                // Parent-window strings come from the assembly that contains frmParent.
                // ResourceManager.GetString returns null for a key that is absent from a resource
                // set that exists, and string concatenation turns that null into an empty part.
                ResourceManager parentResources
                   = new ResourceManager(FileParent, typeof(frmParent).Assembly);
                // The message-box captions are looked up in the assembly that contains
                // frmGooseMsgEdit, not in frmParent's assembly like the other groups.
                ResourceManager messageLabels  = new ResourceManager(strFrmMsgLabel, typeof(frmGooseMsgEdit).Assembly);
                
                // These message strings are stored in fields instead of controls, so later dialogs
                // show them in the language chosen here.
                sMapErrMsg = parentResources.GetString("MapErrMsg");
                
                sMapErrMsg1 = parentResources.GetString("MapErrMsg1");

                sRestMsg1 = parentResources.GetString("ResetMsg1");
              
                // Joins two resource entries with ". " and a newline, so the message appears on
                // two lines.
                sWindgetConfigErrMsg = parentResources.GetString("WindgetConfigErrMsg1") + ". \n" + parentResources.GetString("WindgetConfigErrMsg2");

                file.Text = parentResources.GetString("File");
                // Tab captions are padded with three spaces on each side, which widens each tab
                // header. For example, "File" becomes "   File   ".
                tbgFile.Text = "   " + parentResources.GetString("File") + "   ";
                tbgGOOSEMsg.Text = "   " + parentResources.GetString("GOOSEMessages") + "   ";
                tbg61850Client.Text = "   " + parentResources.GetString("61850Client") + "   ";
                tbgSVMessages.Text = "   " + parentResources.GetString("tabSVMessages") + "   ";
                tbgSniffer.Text = "   " + parentResources.GetString("tbgSniffer") + "   ";
                tbgSMVC.Text = "   " + parentResources.GetString("tbgSMVC") + "   ";
                tb61850Simulator.Text = "   " + parentResources.GetString("tb61850Simulator") + "   ";
                
                tbgLivDat.Text = "   " + parentResources.GetString("LiveData") + "   ";
                startAllToolStripMenuItem.Text = parentResources.GetString("StartAll");
                saveToolStripMenuItem.Text = parentResources.GetString("SaveF6");
                clearAllToolStripMenuItem.Text = parentResources.GetString("SaveSub");
                forGOOSEScanningToolStripMenuItem.Text = parentResources.GetString("GOOSEScanning");
                forSVScanningToolStripMenuItem.Text = parentResources.GetString("SVScanning");
                // Chained assignment: the same start text goes to the menu item and to
                // sStrtPollingLog, so both stay in step.
                startPollingToolStripMenuItem.Text = sStrtPollingLog = parentResources.GetString("StartPolling");
                tbgLog.Text = "   " + parentResources.GetString("Logging") + "   ";
                tbgComtrade.Text = "   " + parentResources.GetString("tbgComtrade") + "   ";
                tbgScan.Text = "   " + parentResources.GetString("StartDiscovery") + "   ";
                // Start and stop captions are stored as pairs (strStartDiscovery/strStopDiscovery,
                // strSVDiscoveryStart/strSVDiscoveryStop), so the stop wording is available in the
                // current language even though no control shows it here.
                startGOOSEScanningToolStripMenuItem.Text = strStartDiscovery =parentResources.GetString("startItemDiscoveryTool");
                strStopDiscovery = parentResources.GetString("StopDiscovery"); 
                startSVScanningToolStripMenuItem.Text =strSVDiscoveryStart = parentResources.GetString("startSVScan");
                strSVDiscoveryStop = parentResources.GetString("stopSVScan");
                networkCardSettingsToolStripMenuItem.Text = parentResources.GetString("netwrkCrdSetting");
                startLoggingToolStripMenuItem.Text = parentResources.GetString("LogBtn");
                startGooseToolStripMenuItem.Text = sStrtGooseLog = parentResources.GetString("ToolStrip1");
                sStopGooseLog = parentResources.GetString("StopGoose");
                startRuntimeToolStripMenuItem.Text = sStrtRuntimeLog = parentResources.GetString("ToolStrip2");
                sStopRuntimeLog = parentResources.GetString("StopRuntimeLog");
                startRuntimeValuesToolStripMenuItem1.Text = this.strStartRuntime =  parentResources.GetString("ToolStrip4");
                strStopRuntime = parentResources.GetString("ToolStrip3");
                tbgF6Inst.Text = "   " + parentResources.GetString("F6Instrumentbtn") + "   ";
                lblF6Instr.Text = parentResources.GetString("F6Instrumentbtn");
                tabPageF6InstSub.Text = parentResources.GetString("tabPageF6InstSub");
                tbgPrefrnc.Text = "   " + parentResources.GetString("Configuration") + "   ";
                // The Help tab is padded with five spaces on each side rather than three.
                tbgHelp.Text = "     " + parentResources.GetString("Help") + "     ";
                loadanygcx = parentResources.GetString("String2");
                sFileCorrupted = parentResources.GetString("FileCorrupt");
                openToolStripMenuItem.Text = parentResources.GetString("Browse");
                newToolStripMenuItem.Text = parentResources.GetString("RecentlyOpened");
                exitToolStripMenuItem.Text = parentResources.GetString("Exit");
                gooseConfiguration.Text = parentResources.GetString("GOOSEMessages");
                substationToolStripMenuItem.Text = parentResources.GetString("SubstnMsg");
                inputToolStripMenuItem.Text = parentResources.GetString("Input");
                outpToolStripMenuItem.Text = parentResources.GetString("Output");
                liveData.Text =parentResources.GetString("LiveData");
                tlStrpBtnWidgetConfig.Text = parentResources.GetString("Annunciation");
                ViewAnnuciatorPanelToolStripMenuItem.Text = parentResources.GetString("Annunciation");
                Preferences.Text = parentResources.GetString("Configuration");
                instrument.Text = parentResources.GetString("Instrument");
                gridToolStripMenuItem.Text = parentResources.GetString("TableConfiguration");
                help.Text = parentResources.GetString("Help");
                viewMessageLogToolStripMenuItem.Text = parentResources.GetString("Log");
                aboutUsToolStripMenuItem.Text = parentResources.GetString("Aboutus");
                tlStrpBtnGNSetting.ToolTipText = parentResources.GetString("tlStrpBtnGNSettingTlTip");
                tlStrpBtnGPSetting.ToolTipText = parentResources.GetString("tlStrpBtnGPSettingTlTip");
                tlStrpBtnNew.ToolTipText = parentResources.GetString("Browse");
                tlStrpBtnOpen.ToolTipText = parentResources.GetString("RecentlyOpened");
                tlStrpBtnGOOSEConf.ToolTipText = parentResources.GetString("btnGOOSEMessage");
                tlStrpBtnAnnounciator.ToolTipText = parentResources.GetString("Annunciation");
                tlStrpBtnViewLog.ToolTipText = parentResources.GetString("Log");
                tlStrpBtnDiscovery.ToolTipText = parentResources.GetString("StartDiscoveryTlTip");
                tlStrpBtnDiscovery.Text = parentResources.GetString("StartDiscovery");
                tlStrpbtnLog.ToolTipText = parentResources.GetString("StartLog");
                gooseConfiguratorHelpToolStripMenuItem.Text = parentResources.GetString("GOOSEConfiguratorHelp");
                // The same "FormText" entry fills two shared statics and this window's title. The
                // title always gets " -- Untitled" appended, whatever the language.
                GStaticVars.sFormText = parentResources.GetString("FormText");
                GStaticVars.sApplicationTitle = parentResources.GetString("FormText");
                // The title is rebuilt each time this method runs, so any file name that was in it
                // before is replaced by " -- Untitled".
                this.Text = parentResources.GetString("FormText") + " -- Untitled";
                strStopDiscovery = parentResources.GetString("StopDiscovery");
                startItemNWCSetTool.Text = parentResources.GetString("netwrkCrdSetting");
                startNetWSelToolStripMenuItem.Text = parentResources.GetString("netwrkCrdSetting");
                strStartLog = parentResources.GetString("StartLog");
                strStopLog = parentResources.GetString("StopLog");
                strChangesEffect = parentResources.GetString("String1");
                tlStrpMnulogging.Text = parentResources.GetString("Logging");
                startMessageLoggingToolStripMenuItem.Text = this.strStartLog;
                // This fixed text replaces the "Annunciation" resource assigned to the same button
                // earlier, so the button's caption is the same in every language. Only its tooltip
                // on the next line is localized.
                tlStrpBtnWidgetConfig.Text = "Ann.Config.";
                tlStrpBtnWidgetConfig.ToolTipText = parentResources.GetString("AnnuncConfig");
                sMsgLoadFile = parentResources.GetString("MsgLoadFile");
                tlStrpBtnNew.Text = parentResources.GetString("BrowseButtonText");
                tlStrpBtnOpen.Text = parentResources.GetString("RecentBtn");
                tlStrpBtnGOOSEConf.Text = parentResources.GetString("GOOSEMessagesbtn");
                
                tlStrpBtnGNSetting.Text = parentResources.GetString("F6Input");
                
                tlStrpBtnGPSetting.Text = parentResources.GetString("F6Output");
                tlStrpBtnLiveData.Text = parentResources.GetString("Livedatabtn");
                tlStrpBtnAnnounciator.Text = parentResources.GetString("Annunciatorbtn");
                tlStrpBtnViewLog.Text = parentResources.GetString("Viewlogbtn");
                tlStrpBtnDiscovery.Text = parentResources.GetString("StartDiscovery");
                tlStrpBtnInstrument.Text = parentResources.GetString("F6Instrumentbtn");
                textToolStripMenuItem.Text = parentResources.GetString("ViewtabluarData");
                sBtnStartLog = parentResources.GetString("Startlogbtn");
                sBtnStopLog = parentResources.GetString("Stoplogbtn");
                runtimeToolStripMenuItem1.Text = parentResources.GetString("Report");
                widgetToolStripMenuItem1.Text = parentResources.GetString("WidgwetConf");
                // tlStrpBtnDiscovery.Text is assigned several times in this method. The last
                // assignment, from "StartDiscovery", is the one that stays.
                tlStrpBtnDiscovery.Text = parentResources.GetString("ToolStrip16");
                startItemDiscoveryTool.Text = parentResources.GetString("startItemDiscoveryTool");
                // The field is read back from the menu item, so it holds the same
                // "startItemDiscoveryTool" string that was assigned on the chained line above.
                strStartDiscovery = startItemDiscoveryTool.Text;
                startItemRuntimeTool.Text = parentResources.GetString("ToolStrip4");
                // Runtime start/stop, runtime-log and GOOSE-log captions are assigned again here
                // from the same keys as above. The values end up unchanged, but the menu items
                // mnuStrpStartRuntimeLog and mnuStrpStartGooseLog get their text only here.
                strStartRuntime = startItemRuntimeTool.Text;
		        strStopRuntime = parentResources.GetString("ToolStrip3");
                configureRuntimeToolStripMenuItem.Text = parentResources.GetString("ToolStrip5");
                mnuStrpStartRuntimeLog.Text = parentResources.GetString("ToolStrip2");
                sStrtRuntimeLog = parentResources.GetString("ToolStrip2");
                sStopRuntimeLog = parentResources.GetString("StopRuntimeLog");
                mnuStrpStartGooseLog.Text = parentResources.GetString("ToolStrip1");
                sStrtGooseLog = parentResources.GetString("ToolStrip1");
                sStopGooseLog = parentResources.GetString("StopGoose");
                runtimeToolStripMenuItem.Text = parentResources.GetString("Report");
                changeColorToolStripMenuItem.Text = parentResources.GetString("Options");
                viewTrendToolStripMenuItem.Text = parentResources.GetString("ViewTrend");
                toolStripMenuItem1.Text = parentResources.GetString("FileTranfer");
                configureReportToolStripMenuItem.Text = parentResources.GetString("ConfigRpt");
                trendToolStripMenuItem.Text = parentResources.GetString("Trend");
                reportToolStripMenuItem.Text = parentResources.GetString("Report");
                diagnosticToolStripMenuItem.Text = parentResources.GetString("diagnos");
                sRptDisableMsg = parentResources.GetString("msgRptdisbl");
                sRuntimeMsg = parentResources.GetString("MsgRuntimeErr");
                sComtradeMsg = parentResources.GetString("MsgComtrdErr");
                
                // Fifteen splash messages are loaded by key from Splash1 to Splash15. The first
                // field is named sSplahMsg1, unlike the sSplashN pattern used by the rest.
                sSplahMsg1=parentResources.GetString("Splash1");
                sSplash2=parentResources.GetString("Splash2");
                sSplash3=parentResources.GetString("Splash3");
                sSplash4=parentResources.GetString("Splash4");
                sSplash5=parentResources.GetString("Splash5");
                sSplash6=parentResources.GetString("Splash6");
                sSplash7=parentResources.GetString("Splash7");
                sSplash8=parentResources.GetString("Splash8");
                sSplash9=parentResources.GetString("Splash9");
                sSplash10=parentResources.GetString("Splash10");
                sSplash11=parentResources.GetString("Splash11");
                sSplash12=parentResources.GetString("Splash12");
                sSplash13=parentResources.GetString("Splash13");
                sSplash14=parentResources.GetString("Splash14");
                sSplash15=parentResources.GetString("Splash15");

                sRuntimeStatusmsg1 = parentResources.GetString("RuntimeStatusmsg1");
                sRuntimeStatusmsg2 = parentResources.GetString("RuntimeStatusmsg2");
                 sRuntimeStatusmsg3 = parentResources.GetString("RuntimeStatusmsg3");
                  sRuntimeStatusmsg4 = parentResources.GetString("RuntimeStatusmsg4");
                   startItemRuntimeTool.Text =strStartRuntime;
                   tlStrpBtnDiscovery.Text = parentResources.GetString("StartDiscovery");
 
                  // The logging button is padded with two spaces on each side. The menu item on
                  // the next line gets only trailing padding, and that replaces the earlier
                  // assignment of strStartLog to the same item.
                  tlStrpbtnLog.Text ="  "+parentResources.GetString("LogBtn")+"  ";
                  startMessageLoggingToolStripMenuItem.Text = parentResources.GetString("LogBtn")+"  ";

                  ViewRuntimeMsgLogMenu.Text =parentResources.GetString("Viewruntimemessagelog");
                  startDiscoveryToolStripMenuItem.Text =parentResources.GetString("startItemDiscoveryTool") ;

                  m_sClearDataMsg1 = parentResources.GetString("ClearDataMsg1");

                  m_sClearDataMsg2 = parentResources.GetString("ClearDataMsg2");

                  m_sClearDataMsg3 = parentResources.GetString("ClearDataMsg3");
              
                // Live-data labels are written to shared statics. Two of them get " no." appended
                // in code, so that suffix is the same in every language.
                ResourceManager liveDataResources
                     = new ResourceManager(strFrmLiveData, typeof(frmParent).Assembly);
                  GStaticVars.LiveDataTimeofLastChange= liveDataResources.GetString("String2");
                  GStaticVars.LiveDatasLast=liveDataResources.GetString("String3");
                  GStaticVars.LiveDataStateNo= liveDataResources.GetString("String25")+" no.";
                  GStaticVars.LiveDataSequenceNo= liveDataResources.GetString("String26")+" no.";
                  GStaticVars.LiveDataTimeLastRecieved= liveDataResources.GetString("String27");
              // The view-log and GOOSE-edit groups each provide only a few shared labels: three
              // and one.
              ResourceManager viewLogResources
                  = new ResourceManager(strFrmeViewLog, typeof(frmParent).Assembly);
                GStaticVars.StateChangeNo = viewLogResources.GetString("statChnageNo");
                GStaticVars.SeqNo = viewLogResources.GetString("SeqChngeno");
                GStaticVars.NeedComm = viewLogResources.GetString("needcomm");

                ResourceManager gooseEditResources
                    = new ResourceManager(strFrmGOOSEEditConfig, typeof(frmParent).Assembly);
                GStaticVars.ArrivalTime = gooseEditResources.GetString("String17");

                ResourceManager gooseConfResources
                       = new ResourceManager(strFrmGOOSEConfg, typeof(frmParent).Assembly);
                // The GOOSE configuration labels are kept in shared static fields so that other
                // forms can read them. They are only refreshed when this method runs.
                GStaticVars._ID = gooseConfResources.GetString("_ID");
                GStaticVars.delete = gooseConfResources.GetString("Delete");
                GStaticVars.plsentervalue = gooseConfResources.GetString("plsenteraval");
                GStaticVars.plselapath = gooseConfResources.GetString("plselapath");
                GStaticVars.GSEControlBlock = gooseConfResources.GetString("String1");
                GStaticVars.DataSetname = gooseConfResources.GetString("String2");
                GStaticVars.GOOSEApplicationID = gooseConfResources.GetString("String3");
                GStaticVars.Priority = gooseConfResources.GetString("String4");
                GStaticVars.ShowLiveData = gooseConfResources.GetString("String5");
                GStaticVars.TestMode = gooseConfResources.GetString("String6");
                GStaticVars.ItemNo = gooseConfResources.GetString("String7");
                GStaticVars.DefaultLabel = gooseConfResources.GetString("String8");
                GStaticVars.SCLDetails = gooseConfResources.GetString("String9");
                GStaticVars.EnableUseGPorGN = gooseConfResources.GetString("String10");
                GStaticVars.DataType = gooseConfResources.GetString("String11");
                GStaticVars.NormalValues = gooseConfResources.GetString("String12");
                GStaticVars.Usage = gooseConfResources.GetString("String13");
                GStaticVars.In = gooseConfResources.GetString("String14");
                GStaticVars.Out = gooseConfResources.GetString("String15");
                GStaticVars.DatasetItemsAvailable = gooseConfResources.GetString("String16");
                GStaticVars.Label = gooseConfResources.GetString("String17");
                GStaticVars.ItemID = gooseConfResources.GetString("String18");
                GStaticVars.DatasetItemAssigned = gooseConfResources.GetString("String19");
                GStaticVars.Compare = gooseConfResources.GetString("String20");
                GStaticVars.Value = gooseConfResources.GetString("String21");
                GStaticVars.TrueValue = gooseConfResources.GetString("String22");
                GStaticVars.FalseValue = gooseConfResources.GetString("String23");

                // Instrument-configuration labels come from keys String8 to String14 of that group
                // and are written to shared statics.
                ResourceManager instrumentResources
                     = new ResourceManager(strFrmInstrumntCfg, typeof(frmParent).Assembly);
               GStaticVars.CurrentlyActive=instrumentResources.GetString("String8");
               GStaticVars.Connection = instrumentResources.GetString("String9");
                GStaticVars.BasicModel=instrumentResources.GetString("String10");
                 GStaticVars.Status=instrumentResources.GetString("String11");
               GStaticVars.FirmwareBuild=instrumentResources.GetString("String12");
                GStaticVars.Option=instrumentResources.GetString("String13");
                GStaticVars.RecentlyActive=instrumentResources.GetString("String14");


               // Message-box captions. WarningMsgMsgTitle is read from the "informationcap" key,
               // and informationMsgTitle from the separate "infromation" key.
               successMsgTitle = messageLabels.GetString("successcap");
               confirmMsgTitle = messageLabels.GetString("confirmcap");
               informationMsgTitle = messageLabels.GetString("infromation");
               FailedMsgTitle = messageLabels.GetString("Failedcap");
               WarningMsgMsgTitle = messageLabels.GetString("informationcap");
                
                                 // Sets the second runtime-values menu item to the start caption
                                 // loaded above. startRuntimeValuesToolStripMenuItem1 already
                                 // received the same text from "ToolStrip4".
                                 startRuntimeValuesToolStripMenuItem.Text = this.strStartRuntime;
                                 // Forces a repaint so that all the changed captions appear at
                                 // once.
                                 this.Refresh();

            }

            catch (Exception ex)
            {
                // Logged to the application log only. No message is shown, and the labels already
                // updated keep their new values.
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-Set culture", ex.Message, AppLog.LogTypes.AppError);
            }

        }


        #endregion

 
        /// <summary>
        /// Toolbar shortcut for the annunciator panel. The target handler has its own try/catch, so
        /// this outer catch only sees exceptions thrown outside it.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAnnuciatorPanelToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Keeps the progress bar aligned to the right edge as the window resizes.
        /// </summary>
        private void frmParent_Resize(object sender, EventArgs e)
        {
            try
            {
                // Example: Width 1000 and a bar width of 200 give Left = 1000 - 200 - 10 = 790, so
                // the bar ends 10 pixels inside the window's outer width.
                progressBarAdv1.Left = this.Width - progressBarAdv1.Width - 10;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Menu entry that reuses the toolbar "new" handler, with null sender and args.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                tlStrpBtnNew_Click(null, null);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Toolbar shortcut for the tabular-data view; it calls textToolStripMenuItem_Click.
        /// </summary>
        private void toolStripWidget_Click(object sender, EventArgs e)
        {
            try
            {
                textToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }


        }

        /// <summary>
        /// Toolbar GOOSE button; it opens the same screen as the substation menu item.
        /// </summary>
        private void tlStrpBtnGOOSEConf_Click(object sender, EventArgs e)
        {

            try
            {
                substationToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Shows the GOOSE editor on its input tab (index 1). The same form instance serves the input
        /// and output screens; only the selected tab differs.
        /// </summary>
        private void inputToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                // The form is brought forward, docked and switched to tab 1 before the open-forms
                // check, so these settings also apply when the form is already open and Show is
                // skipped.
                m_frmGOOSEConfig.BringToFront();
                m_frmGOOSEConfig.Dock = DockStyle.Fill;
                m_frmGOOSEConfig.SelectedTabIndex = 1;

                // Show is called only when no frmGOOSEEditorMain is open. This avoids showing the
                // same form twice.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmGOOSEEditorMain)
                    {
                        return;
                    }
                }
                m_frmGOOSEConfig.Show();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-inputToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }

        }


       
        /// <summary>
        ///  to Browse files for distribution
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlStrpBtnOpen_Click(object sender, EventArgs e)
        {

            try
            {
                // Same reuse pattern as the GOOSE editor: one stored instance, configured before
                // the check for an open form.
                m_frmFileBrws.BringToFront();
                m_frmFileBrws.Dock = DockStyle.Fill;
                // Both iTabIndex and SelectedTabIndex are set to 1 on the file browser.
                m_frmFileBrws.iTabIndex = 1;
                m_frmFileBrws.SelectedTabIndex = 1;

                // If a frmFileBrowse is already open, the handler returns here; the settings above
                // are already applied.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmFileBrowse)
                    {
                        return;
                    }
                }
                m_frmFileBrws.Show();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-tlStrpBtnOpen_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Output counterpart of inputToolStripMenuItem_Click: same instance and same open-form
        /// check, but tab index 2.
        /// </summary>
        private void outpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_frmGOOSEConfig.BringToFront();
                m_frmGOOSEConfig.Dock = DockStyle.Fill;
                // Tab 2 is the only difference from the input handler.
                m_frmGOOSEConfig.SelectedTabIndex = 2;

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmGOOSEEditorMain)
                    {
                        return;
                    }
                }
                m_frmGOOSEConfig.Show();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-outpToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Close raises FormClosing, so the confirmation question and the cleanup done in
        /// frmParent_FormClosing run before the process ends. Application.Exit is
        /// used only if Close throws.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex1)
            {
                // Fallback shutdown path, used only when Close throws.
                Application.Exit();
            }
        }



        /// <summary>
        /// Toolbar input button; it runs the input menu handler, which selects tab 1.
        /// </summary>
        private void tlStrpBtnGNSetting_Click(object sender, EventArgs e)
        {
            try
            {
                inputToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Toolbar output button; it runs the output menu handler, which selects tab 2.
        /// </summary>
        private void tlStrpBtnGPSetting_Click(object sender, EventArgs e)
        {
            try
            {
                outpToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the single instrument-configuration instance, using the same bring-to-front, dock
        /// and show-once pattern as the other screens.
        /// </summary>
        private void instrument_Click(object sender, EventArgs e)
        {

            try
            {
                m_frmInstrumnt.BringToFront();
                m_frmInstrumnt.Dock = DockStyle.Fill;

                // Returns without calling Show when any frmInstrumentConfig is already open.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmInstrumentConfig)
                    {
                        return;
                    }
                }
                m_frmInstrumnt.Show();
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-instrument_Click", ex.Message, AppLog.LogTypes.AppError);
            }

        }

        /// <summary>
        /// Toolbar instrument button; it delegates to instrument_Click.
        /// </summary>
        private void tlStrpBtnInstrument_Click(object sender, EventArgs e)
        {

            try
            {
                instrument_Click(null, null);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        private void viewMessageLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows the annunciator container. On the first show it also passes m_GlobalVars to the
        /// discovery instance. When the container is already open, the widgets are redrawn instead.
        /// </summary>
        private void ViewAnnuciatorPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_AnnuaciatorContainer.BringToFront();
                m_AnnuaciatorContainer.Dock = DockStyle.Fill;

                foreach (Form frm in Application.OpenForms)
                {
                    // Already open: the widgets are redrawn through the live-data container's
                    // widget-config form, and UpdateGlobal is not called again.
                    if (frm is frmAnnunciatorContainer)
                    {
                        m_LiveDataContainer._frmWidgetConfigContainer.DrawWidgets(true);
                        return;
                    }
                }
                // UpdateGlobal runs only on this first-show path, right after Show.
                m_AnnuaciatorContainer.Show();
                m_GlobalVars.m_DiscvInstnce.UpdateGlobal(m_GlobalVars);
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-ViewAnnuciatorPanelToolStripMenuItem_Click", ex.Message, AppLog.LogTypes.AppError);
            }

        }

        /// <summary>
        /// Creates a new about form on each click and shows it modally, so the main window waits
        /// until it is closed.
        /// </summary>
        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {

           frmAbout aboutForm = new frmAbout();
           aboutForm.ShowDialog();
        }

        private void gooseConfiguratorHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Menu entry that reuses the toolbar discovery handler, with null sender and args.
        /// </summary>
        private void discoveryToolStripMenuItem_Click(object sender, EventArgs e)
        {

            tlStrpBtnDiscovery_Click(null, null);
        }

        /// <summary>
        /// Only records language index 3 and shows the stored strChangesEffect text, with a period
        /// added, in an information-captioned box. No resources are reloaded here, so the visible
        /// labels keep their current language.
        /// </summary>
        private void frenchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GStaticVars.Langauge = 3;
            MessageBox.Show(strChangesEffect + ".", informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        }

        /// <summary>
        /// Runs for every close request, including the one from exitToolStripMenuItem_Click.
        /// Answering No cancels the close. Otherwise cleanup runs in separate try blocks, so a
        /// failure in one step does not stop the later steps, and the process ends with
        /// Environment.Exit.
        /// </summary>
        private void frmParent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This prompt and its caption are fixed text and are not taken from the localized
            // resources.
            string message = "Application is closing, unsaved data will be lost.\n\nDo you want to proceed?";

            // Setting e.Cancel and returning leaves the window open and performs no cleanup.
            if (MessageBox.Show(message, "Application Close", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            try
            {
                try
                {
                    // stopHelpFile swallows its own errors, so this empty catch only covers
                    // exceptions that escape it.
                    this.stopHelpFile();
                }
                catch
                {

                }
                try
                {
                    // External processes are stopped before the SV, sniffer and runtime helpers
                    // are released.
                    this.stopProcess();
                    try
                    {
                        m_GlobalVars.ValueChangesList.Clear();
                        // The helpers are created if they are missing, so that the stop and
                        // release calls below have an instance and do not throw a
                        // NullReferenceException.
                        if (m_GlobalVars.m_SVScanInstnce == null)
                        {
                            m_GlobalVars.m_SVScanInstnce = new SVHelper(m_GlobalVars);
                        }
                        if (m_GlobalVars.m_RunTimeHelperInstnce == null)
                        {
                            m_GlobalVars.m_RunTimeHelperInstnce = new RunTimeHelper(m_GlobalVars);
                        }
                        // stopScanning is called with false, then the sniffer is stopped, then the
                        // runtime DLL is released. A failure in any of these skips the rest of
                        // this inner block but is logged.
                        m_GlobalVars.m_SVScanInstnce.stopScanning(false);
                        m_GlobalVars.m_SVScanInstnce.stopSniffer();
                        m_GlobalVars.m_RunTimeHelperInstnce.DllRelease();
                    }
                    catch (Exception ex2)
                    {
                        LogUtils.Instance.WriteToLog(ex2.Message + "\t" + ex2.StackTrace);
                    }
                    // The help form is closed only when the help container exists; the container
                    // is disposed first.
                    if (this.m_appCntrHelp != null)
                    {
                        this.m_appCntrHelp.Dispose();
                        m_helpForm.Close();
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                try
                {
                    // The runtime is stopped only if this form recorded it as running.
                    if (this.m_IsRuntimeRunning)
                    {
                        this.m_GlobalVars.m_RuntimeConfigHelper.StopRunTime();
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                // The application log is closed here. The multicast and GOOSE steps below swallow
                // their errors without logging them.
                m_GlobalVars._ApplicationLog.CloseAppLog();
                try
                {
                    // Builds a list of distinct multicast addresses from both IGMP lists. Example:
                    // subscription items "A", "B", "A" and groups "B", "C" give [A, B, C], so
                    // leaveIGMP is called three times.
                    List<string> mcast = new List<string>();

                    foreach (IGMPItem item in this.m_GlobalVars.IGMPSubItem)
                    {
                        if (!mcast.Contains(item.multiIPAddress))
                        {
                            mcast.Add(item.multiIPAddress);
                        }
                    }

                    foreach (F6IGMPGroup item in this.m_GlobalVars.F6IGMPGroupLst)
                    {
                        if (!mcast.Contains(item.multicastIP))
                        {
                            mcast.Add(item.multicastIP);
                        }
                    }
                    // Each call passes the current network card ID, one address and the whole
                    // list, with false as the last argument.
                    foreach (string str in mcast)
                    {
                        this.m_GlobalVars.m_DiscvInstnce.leaveIGMP(GStaticVars.sCurrentNetworkCardID, str, mcast, false);
                    }

                }
                catch
                {

                }
                try
                {
                    // GOOSE is stopped before it is freed, and the remote IED discovery client is
                    // freed last.
                    m_GlobalVars.m_DiscvInstnce.stopGoose();
                    m_GlobalVars.m_DiscvInstnce.freeGoose();
                    m_GlobalVars.m_RemoteIEDDiscovery.freeClient();
                }
                catch
                {

                }
                // Ends the process at once with exit code 0, so FormClosing does not return
                // normally after a confirmed close.
                Environment.Exit(0);
            }
            catch (Exception ex1)
            {
                // Reached only if something in the outer block throws, including Environment.Exit
                // itself. The current process is then killed as a last resort.
                LogUtils.Instance.WriteToLog(ex1.Message + "\t" + ex1.StackTrace);
                try
                {
                    Process.GetCurrentProcess().Kill();
                }
                catch (Exception ex)
                {
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    m_GlobalVars._ApplicationLog.AddNewLog("MDI window-frmParent_FormClosing-2", ex1.Message, AppLog.LogTypes.AppError);
                }
            }
        }

        /// <summary>
        /// Kills the help-file process whose ID is stored in m_GlobalVars.helpFileProcessID.
        /// GetProcessById throws when no process has that ID, and the empty catch turns that case
        /// into a no-op.
        /// </summary>
        private void stopHelpFile()
        {
            try
            {
                Process proc = Process.GetProcessById(m_GlobalVars.helpFileProcessID);
                if (proc != null)
                {
                    proc.Kill();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Kills every running instance of five external programs, found by process name.
        /// GetProcessesByName returns an empty array when none are running, so the loops then do
        /// nothing.
        /// </summary>
        private void stopProcess()
        {
            try
            {
                // All five names share one try block. If Kill throws for an instance, for example
                // because it has already exited, the remaining instances and names are skipped,
                // and the error is logged.
                Process[] procs = Process.GetProcessesByName("TelvoZo");
                if (procs.Length > 0)
                {
                    for (int count = 0; count < procs.Length; count++)
                    {
                        procs[count].Kill();
                    }
                }
                procs = Process.GetProcessesByName("KlkSmrt");
                if (procs.Length > 0)
                {
                    for (int count = 0; count < procs.Length; count++)
                    {
                        procs[count].Kill();
                    }
                }
                procs = Process.GetProcessesByName("GooseKlkIedConfig");
                if (procs.Length > 0)
                {
                    for (int count = 0; count < procs.Length; count++)
                    {
                        procs[count].Kill();
                    }
                }
                procs = Process.GetProcessesByName("SNTPClient");
                if (procs.Length > 0)
                {
                    for (int count = 0; count < procs.Length; count++)
                    {
                        procs[count].Kill();
                    }
                }
                procs = Process.GetProcessesByName("ComtradeReader");
                if (procs.Length > 0)
                {
                    for (int count = 0; count < procs.Length; count++)
                    {
                        procs[count].Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns true when AppDataPath\IEC61850 contains at least one .xml file other than
        /// Config.xml. It returns false when the folder is missing or holds no such file.
        /// </summary>
        private bool CheckForEnabledIEDsFromConfigFile()
        {
            try
            {
                // The folder is rebuilt from GStaticVars.AppDataPath on every call, and only its
                // top level is listed.
                DirectoryInfo directoryInfo = new DirectoryInfo(GStaticVars.AppDataPath + "\\IEC61850");
                if (directoryInfo.Exists)
                {
                    FileInfo[] fileInfo = directoryInfo.GetFiles();
                    foreach (FileInfo file in fileInfo)
                    {
                        // The extension check is case-insensitive because of ToLower, but the name
                        // check is case-sensitive. So "Data.XML" counts, "Config.xml" is skipped,
                        // and "config.xml" counts.
                        if (file.Extension.ToLower().Equals(".xml") && !file.Name.Equals("Config.xml"))
                        {
                            return true;
                        }
                    }
                    // Reached only after every file has been checked and none qualified.
                    return false;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Any I/O error is logged and treated as "no enabled IEDs".
                m_GlobalVars._ApplicationLog.AddNewLog("MDI window-", ex.Message, AppLog.LogTypes.AppError);
                return false;
            }
        }
    }
}
