/*
 * Shows a small progress window while an SCL XML file is loaded into the substation view. The
 * constructor parses the file, builds a de-duplicated list of saved entries from an info.txt file,
 * and shows an IED selector. It then runs schema validation and, if the user goes on, starts a
 * BackgroundWorker with the chosen IED list. The worker waits for _parentFrm, then hands the file,
 * the worker and this form to the substation form's LoadFile, and shows any validation report. On
 * completion the UI-thread handler hides the form, reports repeated IEDs or stations, logs the
 * load and resets the shared message counter.
 */
namespace Obsaro
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using Syncfusion.Windows.Forms.Tools;

    public class frmLoadFileStatus : System.Windows.Forms.Form
    {
        // Variables
        private string sFileName = "";
        /// <summary>
        /// Not localized; unlike the other messages, the constructor never reassigns it.
        /// </summary>
        private string sRepeatMsg = "Following Substation Messages are Repeating";
        private string sRepeatIEDMsg = "Following IEDs in the selected file are already loaded";
        /// <summary>
        /// Replaced by the language block in the constructor and shown in the status bar when
        /// loading ends.
        /// </summary>
        private string sReadingFinish = "Reading completed.";
        private string sNewMsgAdd = "New message(s) have been added";
        private string sLoading = "Loading";
        private string validationResult = "";
        private string strValidationError = "File has Schema validation error.\n\n Do you want to load the file and view the errors?";
        private string strServerSimError = "61850 Server simulator will not be loaded";
        private string filePath = "";
        private string strSVSimError = "SV Simulator will not be loaded";
        private string strSVSimLoadError = "61850 Server simulator and SV Simulator will not be loaded";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblStatus;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv prgsBarScanning;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Started from the constructor. Its events are wired in InitializeComponent, so that call
        /// must come first.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bgWorkerLoadFiles;
        private Panel panel1;

        private GlobalVariables _GlobalVars;
        private bool bLoadGooseOnly;
        private bool bIEDHasConfig;
        private frmFileValidation frmValidationStatus;
        /// <summary>
        /// Set to false after a validation report is shown, and back to true by LoadFileManager
        /// once LoadSCLFile returns.
        /// </summary>
        private bool chkValidation;

        /// <summary>
        /// Zero skips schema validation. A positive value is passed unchanged to
        /// SclSchemaValidator.Validate as its option.
        /// </summary>
        private int bValidateSCLSchemaOpt;
        private bool serverEnabled;
        private bool smvEnabled;
        /// <summary>
        /// Set by SchemaValidationStatus; while true, RunWorkerCompleted shows no repeat message
        /// and writes no load log.
        /// </summary>
        private bool bFileNotLoaded = false;
        public frmFileBrowse _parentFrm;

        /// <summary>
        /// Static, so other forms can read the result of the last selection: true once the worker
        /// has been started, false when selection or validation was declined.
        /// </summary>
        public static bool iedSelection = false;

        /// <summary>
        /// Win32 MessageBox flag for keeping a box above other windows. It is not a
        /// MessageBoxOptions member.
        /// </summary>
        private const int MB_TOPMOST = 0x40000;

        /// <summary>
        /// Does all of its work before the form is shown: parsing, IED selection, validation and
        /// starting the worker. When the selection is cancelled or validation is declined, it
        /// returns early with DialogResult Cancel, and the label keeps its designer text.
        /// </summary>
        public frmLoadFileStatus(GlobalVariables GlVars, string actualFilePath, string sFileName, bool LoadGooseOnly, bool iedHasConfig, int validateSclOpt, bool serverEna, bool smvEna)
        {
            _GlobalVars = GlVars;
            this.sFileName = sFileName;
            this.bLoadGooseOnly = LoadGooseOnly;
            this.bIEDHasConfig = iedHasConfig;
            this.bValidateSCLSchemaOpt = validateSclOpt;
            this.serverEnabled = serverEna;
            this.smvEnabled = smvEna;

            InitializeComponent();

            prgsBarScanning.WaitingGradientEnabled = true;

            XmlDocument doc = null;
            doc = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            // This document comes from actualFilePath and goes to the selector, but schema
            // validation and LoadFile both use sFileName.
            doc.Load(@actualFilePath);
            List<string> selectedIedLst = new List<string>();

            // For example, sFileName "C:\x\station.scd" gives
            // AppDataPath\FileBrowse\station_scd\info.txt.
            string presavedFile = GStaticVars.AppDataPath + @"\FileBrowse" + @"\" + Path.GetFileNameWithoutExtension(sFileName) + "_" + Path.GetExtension(sFileName).Replace(".", "") + @"\info.txt";
            if (File.Exists(presavedFile))
            {
                using (StreamReader reader = new StreamReader(presavedFile))
                {
                    string line = string.Empty;
                    List<string> contLst = new List<string>();
                    List<string> rptLst = new List<string>();

                    // Each line is pipe-separated. A line with fewer than four fields throws on
                    // indexing, the empty catch swallows it, and that line is skipped.
                    while ((line = reader.ReadLine()) != null)
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(line))
                            {
                                string[] lineData = line.Split('|');

                                // The key ignores field 1. For example, "A|x|B|C|y" gives the key
                                // "A|B|C", so lines that differ only in fields 1 or 4 onwards
                                // count as duplicates.
                                string subNetworkKey = lineData[0].Trim() + "|" + lineData[2].Trim() + "|" + lineData[3].Trim();

                                bool bContainsRptCtrlBlk = false;

                                // Both lists are searched, so the first line seen for a key wins
                                // whichever list holds it, and later duplicates are dropped.
                                foreach (string data in rptLst)
                                {
                                    string[] keyData = data.Split('|');
                                    string providedSubNetworkKey = keyData[0].Trim() + "|" + keyData[2].Trim() + "|" + keyData[3].Trim();

                                    if (providedSubNetworkKey.Equals(subNetworkKey))
                                    {
                                        bContainsRptCtrlBlk = true;
                                        break;
                                    }
                                }

                                if (!bContainsRptCtrlBlk)
                                {
                                    foreach (string data in contLst)
                                    {
                                        string[] keyData = data.Split('|');
                                        string providedSubNetworkKey = keyData[0].Trim() + "|" + keyData[2].Trim() + "|" + keyData[3].Trim();

                                        if (providedSubNetworkKey.Equals(subNetworkKey))
                                        {
                                            bContainsRptCtrlBlk = true;
                                            break;
                                        }
                                    }
                                }

                                if (!bContainsRptCtrlBlk)
                                {
                                    // Lines containing EXT_REF_NO go to the second list. All
                                    // others go to the first.
                                    if (line.Contains("EXT_REF_NO"))
                                    {
                                        rptLst.Add(line);
                                    }
                                    else
                                    {
                                        contLst.Add(line);
                                    }
                                }
                            }

                        }
                        catch { }
                    }

                    // The result keeps file order within each group, with all non-EXT_REF_NO lines
                    // placed before the EXT_REF_NO lines.
                    foreach (string rptCtrlLin in contLst)
                    {
                        selectedIedLst.Add(rptCtrlLin);
                    }

                    foreach (string rptCtrlLin in rptLst)
                    {
                        selectedIedLst.Add(rptCtrlLin);
                    }
                }
            }

            List<string> loadFileIedNameLst = new List<string>();

            // The saved entries and the parsed document go to the selector. The name list is
            // passed by ref and afterwards stored globally and handed to the worker.
            frmIEDSelector frmLoadIED = new frmIEDSelector(selectedIedLst, _GlobalVars, doc, ref loadFileIedNameLst);

                frmLoadIED.ShowDialog();

                _GlobalVars.SelectedIEDLst = loadFileIedNameLst;

                // Because of &&, validation, and its possible Yes/No prompt, runs only when the
                // selector reports a selection.
                if (frmIEDSelector.iedSelect == true && SchemaValidationStatus())
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        // The guard keeps RunWorkerAsync from throwing if the worker is already
                        // running.
                        if (!bgWorkerLoadFiles.IsBusy)
                        {
                            bgWorkerLoadFiles.RunWorkerAsync(loadFileIedNameLst);
                        }
                        GStaticVars.SetTheme(this);
                        this.DialogResult = DialogResult.OK;
                        iedSelection = true;
                    }
                    catch { }
                }
                else {
                    // Reached when the selection was cancelled or validation was declined. The
                    // worker was never started here, and returning skips the language setup below.
                    bgWorkerLoadFiles.CancelAsync();
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    iedSelection = false;
                    return;
                }

            // Unrecognized language codes fall through to the English text in the final else.
            if (GStaticVars.sSelectedLanguageVal == "EN")
            {
                sNewMsgAdd = "New message(s) have been added";
                sReadingFinish = "Reading finished..";
                sRepeatIEDMsg = "Following IEDs in the selected file are already loaded";
                sLoading = "Loading";
                strValidationError = "File has Schema validation error.\n\n Do you want to load the file and view the errors?";
                strServerSimError = "61850 Server simulator will not be loaded";
                strSVSimError = "SV Simulator will not be loaded";
                strSVSimLoadError = "61850 Server simulator and SV Simulator will not be loaded";
            }
            else if (GStaticVars.sSelectedLanguageVal == "PG")
            {
                sNewMsgAdd = "nova mensagem (s) foram adicionados";
                sReadingFinish = "Leitura concluída.";
                sRepeatIEDMsg = "Após IEDs estão repetindo";
                sLoading = "Carregando";
                strValidationError = "Arquivo tem erro de validação de esquema. \n\n Você quer carregar o arquivo e ver os erros?";
                strServerSimError = "61850 simulador Server não será carregado";
                strSVSimError = "SV Simulator não será carregado";
                strSVSimLoadError = "61850 simulador Server e SV Simulator não será carregado";
            }
            else if (GStaticVars.sSelectedLanguageVal == "SP")
            {
                sNewMsgAdd = "nuevo mensaje (s) se han añadido";
                sReadingFinish = "Lectura terminado.";
                sRepeatIEDMsg = "A continuación se repiten los IED";
                sLoading = "Cargando";
                strValidationError = "El archivo tiene un error de validación de esquema. \n\n ¿Usted desea cargar el archivo y ver los errores?";
                strServerSimError = "No se cargará 61850 simulador de servidor";
                strSVSimError = "SV simulador no se cargará";
                strSVSimLoadError = "No se cargarán 61.850 simulador Server y SV Simulador";
            }
            else if (GStaticVars.sSelectedLanguageVal == "FR")
            {
                sNewMsgAdd = "Nouveau message (s) ont été ajoutées";
                sReadingFinish = "La lecture terminée.";
                sRepeatIEDMsg = "Après les IED sont Répétition";
                sLoading = "Chargement";
                strValidationError = "Fichier a schéma erreur de validation. \n\n Voulez-vous charger le fichier et afficher les erreurs?";
                strServerSimError = "61850 simulateur de serveur ne sera pas chargé";
                strSVSimError = "SV Simulator ne sera pas chargé";
                strSVSimLoadError = "61850 simulateur de serveur et SV Simulator ne seront pas chargées";
            }
            else
            {
                sNewMsgAdd = "New message(s) have been added";
                sReadingFinish = "Reading finished.";
                sRepeatIEDMsg = "Following IEDs in the selected file are already loaded";
                sLoading = "Loading";
                strValidationError = "File has Schema validation error.\n\n Do you want to load the file and view the errors?";
                strServerSimError = "61850 Server simulator will not be loaded";
                strSVSimError = "SV Simulator will not be loaded";
                strSVSimLoadError = "61850 Server simulator and SV Simulator will not be loaded";
            }

            // Shows the path the document was loaded from, not sFileName.
            label1.Text = sLoading + ": " + actualFilePath;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets WorkerReportsProgress, which the ReportProgress call in
        /// LoadFileManager needs, and wires DoWork, ProgressChanged and RunWorkerCompleted.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoadFileStatus));
            this.bgWorkerLoadFiles = new System.ComponentModel.BackgroundWorker();
            this.prgsBarScanning = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.panel1 = new Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.prgsBarScanning)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgWorkerLoadFiles
            // 
            this.bgWorkerLoadFiles.WorkerReportsProgress = true;
            this.bgWorkerLoadFiles.WorkerSupportsCancellation = true;
            this.bgWorkerLoadFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoadFiles_DoWork);
            this.bgWorkerLoadFiles.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoadFiles_RunWorkerCompleted);
            this.bgWorkerLoadFiles.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerLoadFiles_ProgressChanged);
            // 
            // prgsBarScanning
            // 
            this.prgsBarScanning.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.prgsBarScanning.BackGradientEndColor = System.Drawing.Color.White;
            this.prgsBarScanning.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.prgsBarScanning.BackMultipleColors = new System.Drawing.Color[0];
            this.prgsBarScanning.BackSegments = false;
            this.prgsBarScanning.BackTubeEndColor = System.Drawing.Color.WhiteSmoke;
            this.prgsBarScanning.BackTubeStartColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.prgsBarScanning.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.prgsBarScanning.BorderColor = System.Drawing.Color.DimGray;
            this.prgsBarScanning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.prgsBarScanning.CustomWaitingRender = false;
            this.prgsBarScanning.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.prgsBarScanning.FontColor = System.Drawing.Color.DimGray;
            this.prgsBarScanning.ForeColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.prgsBarScanning.ForegroundImage = null;
            this.prgsBarScanning.GradientEndColor = System.Drawing.Color.AliceBlue;
            this.prgsBarScanning.GradientStartColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.prgsBarScanning.Location = new System.Drawing.Point(0, 79);
            this.prgsBarScanning.MultipleColors = new System.Drawing.Color[0];
            this.prgsBarScanning.Name = "prgsBarScanning";
            this.prgsBarScanning.ProgressStyle = (Syncfusion.Windows.Forms.Tools.ProgressBarStyles)6;
            this.prgsBarScanning.SegmentWidth = 30;
            this.prgsBarScanning.Size = new System.Drawing.Size(529, 30);
            this.prgsBarScanning.Step = 20;
            this.prgsBarScanning.TabIndex = 39;
            this.prgsBarScanning.Tag = "Scanning...";
            this.prgsBarScanning.Text = "Scanning...";
            this.prgsBarScanning.TextAlignment = Syncfusion.Windows.Forms.Tools.TextAlignment.Center;
            this.prgsBarScanning.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            this.prgsBarScanning.ThemesEnabled = true;
            this.prgsBarScanning.TubeEndColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.prgsBarScanning.TubeStartColor = System.Drawing.Color.AliceBlue;
            this.prgsBarScanning.Value = 2;
            this.prgsBarScanning.WaitingGradientEnabled = true;
            this.prgsBarScanning.WaitingGradientInterval = 150;
            this.prgsBarScanning.WaitingGradientWidth = 400;
            // 
            // panel1
            // 
            this.panel1.BorderWidth = 2;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.GradientAngle = 90F;
            this.panel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.panel1.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Panel3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.panel1.Size = new System.Drawing.Size(529, 79);
            this.panel1.TabIndex = 40;
            this.panel1.Use3DBorder = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(386, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Status:";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(3, 38);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(44, 15);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Status:";
            // 
            // frmLoadFileStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(529, 109);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.prgsBarScanning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLoadFileStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.prgsBarScanning)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns true when loading should go ahead. Option 0 skips validation, and any exception
        /// returns false. bFileNotLoaded becomes true only when the user answers No. validationResult keeps
        /// the report for LoadSCLFile.
        /// </summary>
        private bool SchemaValidationStatus()
        {
            // Resets the shared results first, so the outcome of an earlier call cannot leak into
            // this one.
            validationResult = string.Empty;
            bool status = false;
            bFileNotLoaded = false;
            try
            {
                if (bValidateSCLSchemaOpt > 0)
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.XmlResolver = null;
                    // Loaded separately from the constructor's document, from sFileName, only to
                    // read the header.
                    xdoc.Load(this.sFileName);
                    string headerStr = string.Empty;
                    // local-name() matches elements whatever their namespace prefix. Only the Text
                    // children of the first Header under the SCL root are read.
                    XmlNodeList xNodeLst = xdoc.SelectNodes(@"/*[local-name()='SCL']/*[local-name()='Header'][1]
                                                        /*[local-name()='Text']");
                    if (xNodeLst != null & xNodeLst.Count > 0)
                    {
                        try
                        {
                            headerStr = xNodeLst[0].InnerText.Trim();
                        }
                        catch { headerStr = string.Empty; }
                    }

                    // A header equal to this fixed text skips the validator entirely, and the
                    // result counts as "success".
                    if (headerStr != "Obsaro 61850 TesT v3")
                    {
                        SclSchemaValidator schvalidator = new SclSchemaValidator();
                        // Any returned text other than exactly "success" leads to the Yes/No
                        // prompt below.
                        StringBuilder slst = schvalidator.Validate(this.sFileName, bValidateSCLSchemaOpt);
                        // If the validator returns null, validationResult stays empty, which is not
                        // "success". In that case the prompt below is still shown.
                        if (slst != null)
                        {
                            validationResult = slst.ToString();

                            try
                            {
                                // The log is rewritten on each validation, not appended, and a
                                // failure to write it is ignored.
                                StreamWriter w1 = new StreamWriter(GStaticVars.AppDataPath + @"\SchemaValidation.log");
                                w1.WriteLine("Schema Validation Log");
                                w1.WriteLine("File: " + this.sFileName);
                                w1.WriteLine("Time: " + DateTime.Now + "\n");
                                w1.WriteLine(slst.ToString());
                                w1.Close();
                            }
                            catch { }
                        }
                    }
                    else
                        validationResult = "success";

                    if (!validationResult.Equals("success"))
                    {
                        // Starting at Yes means the load goes ahead if the message box itself
                        // throws.
                        System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.Yes;
                        {
                            try
                            {
                                // A new TopMost owner keeps the question in front while this form
                                // is not yet visible.
                                dr = System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, this.strValidationError, "Confirm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            }
                            catch (Exception ex)
                            {
                                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                            }
                        }

                        // Only an explicit No stops the load; any other answer returns true.
                        if (dr == System.Windows.Forms.DialogResult.No)
                            bFileNotLoaded = true;
                        else
                            status = true;


                    }
                    else
                        status = true;
                }
                else
                    status = true;
            }
            catch
            {

            }
            // An exception anywhere above leaves status false, so the constructor treats it like a
            // declined load.
            return status;
        }

        /// <summary>
        /// Runs on the worker thread, called from DoWork. The validation report is shown on the UI
        /// thread only after LoadFile returns, and only when validationResult holds text other than "success".
        /// </summary>
        private void LoadSCLFile(List<string> lValue)
        {
            // Always passed as an empty string.
            string isSelectIED = "";
            try
            {
                // Runs on the worker thread. It receives the worker and this form together with
                // the IED list chosen in the selector.
                frmParent.m_frmGOOSEConfig._FrmSubstation.LoadFile(this.sFileName, isSelectIED, bgWorkerLoadFiles, this, bIEDHasConfig, lValue);

                #region Validation Result
                // Empty when validation was skipped (option 0), so no report appears in that case.
                if (!string.IsNullOrEmpty(validationResult))
                {
                    if (!validationResult.Equals("success"))
                    {
                        // The report is a form, so it is shown on the main window's UI thread.
                        _GlobalVars.m_ParentForm.Invoke((MethodInvoker)delegate
                        {
                            frmValidationStatus = new frmFileValidation();
                            frmValidationStatus.fillStatusReport(validationResult);
                            frmValidationStatus.BringToFront();
                            frmValidationStatus.TopMost = true;
                            // ShowDialog inside Invoke blocks the worker until the report is
                            // closed, so RunWorkerCompleted runs only afterwards.
                            frmValidationStatus.ShowDialog();
                        });
                        chkValidation = false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the worker still completes normally
                // and the completion handler runs.
                this._GlobalVars._ApplicationLog.AddNewLog("Browse window-", ex);
            }
        }

        private void bgWorkerLoadFiles_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The list passed to RunWorkerAsync in the constructor.
            List<string> lValue = (List<string>)e.Argument;
            LoadFileManager(lValue);
        }

        private void LoadFileManager(List<string> iedLst)
        {
            {
                // _parentFrm is public and assigned from outside, once the constructor that starts
                // this worker has returned, so the worker waits for it a while. When it is still
                // null, nothing is loaded, but RunWorkerCompleted still runs and logs the file as
                // loaded.
                for (int i = 0; _parentFrm == null && i < 500; i++)
                    System.Threading.Thread.Sleep(10);
                // The wait above lasts at most about 500 × 10 ms = 5 seconds.
                if (_parentFrm != null)
                {
                    // The text goes through a static field because ProgressChanged runs on the UI
                    // thread and reads it from there, not from the progress value.
                    GStaticVars.sStatusBarDisplayText = "Loading IED(s)...";
                    bgWorkerLoadFiles.ReportProgress(1);

                    LoadSCLFile(iedLst);

                    chkValidation = true;
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread, so the label can be updated directly. It copies whatever status
        /// text was last stored in the static field.
        /// </summary>
        private void bgWorkerLoadFiles_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                lblStatus.Text = GStaticVars.sStatusBarDisplayText;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Runs on the UI thread after DoWork finishes, including the case where nothing was
        /// loaded. It restores the main window and shows any repeat warnings.
        /// </summary>
        private void bgWorkerLoadFiles_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                #region Reset Back

                _GlobalVars.m_ParentForm.StatusBarText = this.sReadingFinish;
                this.Cursor = Cursors.Default;

                _GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;

                this.prgsBarScanning.WaitingGradientEnabled = false;
                this.prgsBarScanning.Visible = false;

                string rptMsg = "";
                // Repeated IEDs take precedence. For example, sRepeatedIEDs "IED1" gives
                // sRepeatIEDMsg + ": \n\nIED1\n\n". The station list is cleared in both branches,
                // but sRepeatedIEDs is not cleared here.
                if (frmGOOSEEditorMain.sRepeatedIEDs != "" && frmGOOSEEditorMain.sRepeatedIEDs.Length > 0)
                {
                    rptMsg = sRepeatIEDMsg + ": \n\n" + frmGOOSEEditorMain.sRepeatedIEDs;

                    frmGOOSEEditorMain.repeatingstations = "";
                }
                else if (frmGOOSEEditorMain.repeatingstations != "" && frmGOOSEEditorMain.repeatingstations.Length > 0)
                {
                    // rptMsg is still empty here, so this message begins with two newlines.
                    rptMsg = rptMsg + "\n\n" + sRepeatMsg + " : \n" + frmGOOSEEditorMain.repeatingstations;
                    frmGOOSEEditorMain.repeatingstations = "";
                }
                if (rptMsg != "")
                {
                    rptMsg = rptMsg + "\n\n";
                }

                // Hidden before the message box, so the box does not sit behind the progress
                // window.
                this.Hide();

                if (!bFileNotLoaded)
                {
                    if (rptMsg != "")
                    {
                        System.Windows.Forms.MessageBox.Show(rptMsg, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The count comes from a static field shared with the main editor form.
                    _GlobalVars._ApplicationLog.AddNewLog("New File Loaded", "File " + this.sFileName + " loaded with " + frmGOOSEEditorMain.iNewlyMessageCnt.ToString() + " Substation messages", AppLog.LogTypes.Info);



                }

                _GlobalVars.m_ParentForm.StatusBarText = "";
                #endregion
            }

            catch (Exception ex)
            {
                _GlobalVars._ApplicationLog.AddNewLog("New File Loaded-bgWorkerLoadFiles_RunWorkerCompleted", ex);
            }

            // Outside the try block, so the counter is reset even after an exception and the next
            // load counts from zero.
            frmGOOSEEditorMain.iNewlyMessageCnt = 0;


            // When the form is shown modally, setting DialogResult closes it.
            this.DialogResult = DialogResult.OK;

        }


        #region Controller

        private System.Threading.Thread loadIEDThread;

        #endregion
    }
}
