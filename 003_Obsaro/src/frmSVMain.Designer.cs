namespace Obsaro
{
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [Serializable]
    public class frmSVMain : Form
    {
        private IContainer components;
        private TabControlAdv tabSVControl;
        private TabPageAdv tabPageSubstation;
        private TabPageAdv tabPageSVSimulator;
        private GradientTableLayoutPanel gradientTableLayoutPanel;
        private System.Windows.Forms.Label lblFrmMainSVHead;
        private GradientTableLayoutPanel tblPnlGooseSimAppContainer;
        private Label label1;
        private GlassButton btnTrafficAnalysis;
        private GlobalVariables _GlobalVars;
        public frmSVConfiguration _frmSVConfigObj;
        public frmPCAP _frmPCAP;
        private IntPtr appHandle = new IntPtr();
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        private static int processID = 0;
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint wMsg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);
        private static uint WM_LBUTTONDOWN = 0x403;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabSVControl = new TabControlAdv();
            this.tabPageSubstation = new TabPageAdv();
            this.tabPageSVSimulator = new TabPageAdv();
            gradientTableLayoutPanel = new GradientTableLayoutPanel();
            this.btnTrafficAnalysis = new GlassButton();
            this.lblFrmMainSVHead = new System.Windows.Forms.Label();
            this.tblPnlGooseSimAppContainer = new GradientTableLayoutPanel();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabSVControl)).BeginInit();
            this.tabSVControl.SuspendLayout();
            this.gradientTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSVControl
            // 
            this.tabSVControl.ActiveTabColor = Color.AliceBlue;
            this.tabSVControl.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Bold);
            this.tabSVControl.BackColor = Color.AliceBlue;
            this.tabSVControl.BorderStyle = BorderStyle.None;
            this.tabSVControl.Controls.Add(this.tabPageSubstation);
            this.tabSVControl.Controls.Add(this.tabPageSVSimulator);
            this.tabSVControl.Dock = DockStyle.Fill;
            this.tabSVControl.FixedSingleBorderColor = Color.Black;
            this.tabSVControl.FocusOnTabClick = false;
            this.tabSVControl.Font = new System.Drawing.Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tabSVControl.InactiveTabColor = Color.FromArgb(142, 178, 213);
            this.tabSVControl.ItemSize = new Size(100, 28);
            this.tabSVControl.Location = new System.Drawing.Point(0, 36);
            this.tabSVControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabSVControl.Name = "tabSVControl";
            this.tabSVControl.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.tabSVControl.Padding = new Point(6, 6);
            this.tabSVControl.Size = new Size(717, 316);
            this.tabSVControl.TabIndex = 3;
            this.tabSVControl.TabPanelBackColor = Color.FromArgb(142, 178, 213);
            this.tabSVControl.TabStyle = typeof(OneNoteStyleRenderer);
            this.tabSVControl.SelectedIndexChanged += new EventHandler(tabSVControl_SelectedIndexChanged);
            // 
            // tabPageSubstation
            // 
            this.tabPageSubstation.BackColor = Color.AliceBlue;
            this.tabPageSubstation.Location = new System.Drawing.Point(0, 33);
            this.tabPageSubstation.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageSubstation.Name = "tabPageSubstation";
            this.tabPageSubstation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSubstation.Size = new Size(717, 283);
            this.tabPageSubstation.TabIndex = 1;
            this.tabPageSubstation.Text = "        Substation        ";
            this.tabPageSubstation.ThemesEnabled = false;
            // 
            // tabPageSVSimulator
            // 
            this.tabPageSVSimulator.BackColor = Color.AliceBlue;
            this.tabPageSVSimulator.Location = new System.Drawing.Point(0, 33);
            this.tabPageSVSimulator.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageSVSimulator.Name = "tabPageSVSimulator";
            this.tabPageSVSimulator.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSVSimulator.Size = new Size(717, 283);
            this.tabPageSVSimulator.TabFont = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Bold);
            this.tabPageSVSimulator.TabIndex = 1;
            this.tabPageSVSimulator.Text = "        SV Simulator        ";
            this.tabPageSVSimulator.ThemesEnabled = false;
            // 
            // gradientTableLayoutPanel
            // 
            gradientTableLayoutPanel.BackColor = Color.AliceBlue;
            gradientTableLayoutPanel.ColumnCount = 2;
            gradientTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100F));
            gradientTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute , 150F));
            gradientTableLayoutPanel.Controls.Add(this.btnTrafficAnalysis, 1, 0);
            gradientTableLayoutPanel.Controls.Add(this.lblFrmMainSVHead, 0, 0);
            gradientTableLayoutPanel.Dock = DockStyle.Top;
            gradientTableLayoutPanel.GradientAngle = 90F;
            gradientTableLayoutPanel.GradientFirstColor = Color.FromArgb(248, 219, 124);
            gradientTableLayoutPanel.GradientSecondColor = Color.White;
            gradientTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            gradientTableLayoutPanel.Name = "gradientTableLayoutPanel";
            gradientTableLayoutPanel.RowCount = 1;
            gradientTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100F));
            gradientTableLayoutPanel.Size = new Size(717, 36);
            gradientTableLayoutPanel.TabIndex = 2;
            // 
            // btnTrafficAnalysis
            // 
            this.btnTrafficAnalysis.BackColor = Color.Transparent;
            this.btnTrafficAnalysis.Dock = DockStyle.Fill;
            this.btnTrafficAnalysis.DropDownColor = Color.Black;
            this.btnTrafficAnalysis.Font = new System.Drawing.Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnTrafficAnalysis.HasDropDown = false;
            this.btnTrafficAnalysis.HotGlowColor = Color.FromArgb(254, 222, 137);
            this.btnTrafficAnalysis.HotShineColor = Color.White;
            this.btnTrafficAnalysis.Image = Properties.Resources.threeway;
            this.btnTrafficAnalysis.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnTrafficAnalysis.InnerBorderColor = Color.Black;
            this.btnTrafficAnalysis.Location = new System.Drawing.Point(570, 3);
            this.btnTrafficAnalysis.Name = "btnTrafficAnalysis";
            this.btnTrafficAnalysis.NormalBackColor = Color.FromArgb(163, 205, 247);
            this.btnTrafficAnalysis.OuterBorderColor = Color.White;
            this.btnTrafficAnalysis.SelectedBorderColor = Color.FromArgb(125, 162, 206);

            this.btnTrafficAnalysis.SelectedFirstColor = Color.FromArgb(218, 235, 255);
            this.btnTrafficAnalysis.SelectedSecColor = Color.FromArgb(209, 230, 255);
            this.btnTrafficAnalysis.Size = new Size(144, 30);
            this.btnTrafficAnalysis.TabIndex = 3;
            this.btnTrafficAnalysis.Text = "   Traffic Analyser";
            this.btnTrafficAnalysis.UseVisualStyleBackColor = false;
            this.btnTrafficAnalysis.Visible = false;
            this.btnTrafficAnalysis.Click += new EventHandler(this.btnTrafficAnalysis_Click);
            // 
            // lblFrmMainSVHead
            // 
            this.lblFrmMainSVHead.AutoSize = true;
            this.lblFrmMainSVHead.BackColor = Color.Transparent;
            this.lblFrmMainSVHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrmMainSVHead.Font = new System.Drawing.Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblFrmMainSVHead.ForeColor = Color.RoyalBlue;
            this.lblFrmMainSVHead.Location = new System.Drawing.Point(0, 0);
            this.lblFrmMainSVHead.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrmMainSVHead.Name = "lblFrmMainSVHead";
            this.lblFrmMainSVHead.Padding = new System.Windows.Forms.Padding(3);
            this.lblFrmMainSVHead.Size = new Size(567, 36);
            this.lblFrmMainSVHead.TabIndex = 0;
            this.lblFrmMainSVHead.Text = "View, discover or simulate SV Messages";
            this.lblFrmMainSVHead.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tblPnlGooseSimAppContainer
            // 
            this.tblPnlGooseSimAppContainer.ColumnCount = 1;
            this.tblPnlGooseSimAppContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 998F));
            this.tblPnlGooseSimAppContainer.Dock = DockStyle.Fill;
            this.tblPnlGooseSimAppContainer.GradientAngle = 90F;
            this.tblPnlGooseSimAppContainer.GradientFirstColor = Color.White;
            this.tblPnlGooseSimAppContainer.GradientSecondColor = Color.Black;
            this.tblPnlGooseSimAppContainer.Location = new System.Drawing.Point(0, 0);
            this.tblPnlGooseSimAppContainer.Name = "tblPnlGooseSimAppContainer";
            this.tblPnlGooseSimAppContainer.RowCount = 2;
            this.tblPnlGooseSimAppContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 20F));
            this.tblPnlGooseSimAppContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 20F));
            this.tblPnlGooseSimAppContainer.Size = new Size(200, 100);
            this.tblPnlGooseSimAppContainer.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.GradientAngle = 90F;
            this.label1.GradientFirstColor = Color.AliceBlue;
            this.label1.GradientSecondColor = Color.FromArgb(142, 178, 213);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(998, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "GOOSE Simulator";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // frmSVMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(717, 352);
            this.Controls.Add(this.tabSVControl);
            this.Controls.Add(this.gradientTableLayoutPanel);
            this.Name = "frmSVMain";
            this.Text = "frmSVMain";
            ((System.ComponentModel.ISupportInitialize)(this.tabSVControl)).EndInit();
            this.tabSVControl.ResumeLayout(false);
            this.gradientTableLayoutPanel.ResumeLayout(false);
            this.gradientTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        public frmSVMain(GlobalVariables GlobalVars)
        {
            this.InitializeComponent();
            this._GlobalVars = GlobalVars;
            this._frmSVConfigObj = new frmSVConfiguration(GlobalVars);
            this._frmSVConfigObj.TopLevel = false;
            this._frmSVConfigObj.FormBorderStyle = FormBorderStyle.None;
            this._frmSVConfigObj.Dock = DockStyle.Fill;
            this._frmSVConfigObj.Show();
            this.tabPageSubstation.Controls.Add(this._frmSVConfigObj);
            string filePath = string.Empty;
            if (System.IO.File.Exists(Application.StartupPath + "\\9-2LE_Obsaro.icd"))
            {
                filePath = Application.StartupPath + "\\9-2LE_Obsaro.icd";
            }
            this.AddSVSimulator(filePath, true, true);
            SetCultureInfo();
        }

        public void SetCultureInfo()
        {
            try
            {
                string resFile = GStaticVars.GetLanguageResourceFile("frmGOOSEConf");
                ResourceManager resm = new ResourceManager(resFile, typeof(frmParent).Assembly);
                this.lblFrmMainSVHead.Text = resm.GetString("ViewSV");
                this.tabPageSubstation.Text = "        " + resm.GetString("Substation") + "        ";
                this.tabPageSVSimulator.Text = "        " + resm.GetString("String52") + "        ";
            }
            catch { }
        }

        public void ClearSV()
        {
            try
            {
                this.AddSVSimulator("", true, true);
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        public void AddSVSimulatorFromDpjt(string filepath)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.RemoveSVAppContainerControl();
                ApplicationContainer applicationContainer = new ApplicationContainer();
                applicationContainer.Name = "appCntrGooseSim";
                applicationContainer.Dock = DockStyle.Fill;
                string arguments = "";
                arguments = "smvsim \"" + filepath + "\"";
                processID = applicationContainer.HostApp(Application.StartupPath + "\\Lorrevo.exe", arguments, out appHandle);
                this._GlobalVars.SVSimIntPtr = appHandle;
                this.tabPageSVSimulator.Controls.Add(applicationContainer);
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        public void ReloadSVSimulator(string prjtPath)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.RemoveSVAppContainerControl();
                System.Threading.Thread.Sleep(2000);
                ApplicationContainer applicationContainer = new ApplicationContainer();
                applicationContainer.Name = "appCntrGooseSim";
                applicationContainer.Dock = DockStyle.Fill;
                string arguments = "";
                arguments = "smvsim \"" + prjtPath + "\"";
                processID = applicationContainer.HostApp(Application.StartupPath + "\\Lorrevo.exe", arguments, out appHandle);
                this._GlobalVars.SVSimIntPtr = appHandle;
                this.tabPageSVSimulator.Controls.Add(applicationContainer);
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        public void AddSVSimulator(string filepath, bool doClearAndLoad, bool isOnLoad)
        {
            try
            {
                this.RemoveSVAppContainerControl();
                ApplicationContainer applicationContainer = new ApplicationContainer();
                applicationContainer.Name = "appCntrGooseSim";
                applicationContainer.Dock = DockStyle.Fill;
                string arguments = ""; string tempFilePath = "";
                if (isOnLoad)
                {
                    arguments = "sl Simulation";
                    GStaticVars._IsSSVSimulatorFirstLoad = true;
                }
                else
                {


                    try
                    {

                        tempFilePath = Path.GetTempPath() + "\\" + Path.GetFileNameWithoutExtension(filepath) + "_" + DateTime.Now.Millisecond + Path.GetExtension(filepath);
                        try
                        {
                            if (System.IO.File.Exists(tempFilePath))
                            {
                                System.IO.File.Delete(tempFilePath);
                            }

                            System.IO.File.Copy(filepath, tempFilePath);
                        }
                        catch
                        {

                        }


                        if (this._GlobalVars.SelectedIEDLst.Count > 0)
                        {
                            System.Xml.XmlDocument sclDocraw = new System.Xml.XmlDocument();
                            sclDocraw.XmlResolver = null;
                            sclDocraw.Load(tempFilePath);
                            System.Xml.XmlNodeList xIedsList = sclDocraw.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']");

                            foreach (System.Xml.XmlNode ied in xIedsList.Cast<System.Xml.XmlNode>().ToList())
                            {
                                if (!this._GlobalVars.SelectedIEDLst.Contains(ied.Attributes["name"].Value))
                                {
                                    ied.ParentNode.RemoveChild(ied);
                                }
                            }
                            sclDocraw.Save(tempFilePath);
                        }
                    }
                    catch
                    {
                    }
                    this._GlobalVars.IsSVDefaultFileLoaded = true;
                    if (doClearAndLoad)
                    {
                        arguments = "smvsimc \"" + tempFilePath + "\" " + this._GlobalVars.svLineFrequency;
                        GStaticVars._IsSSVSimulatorFirstLoad = false;
                    }
                    else
                        arguments = "smvsim \"" + tempFilePath + "\" " + this._GlobalVars.svLineFrequency;
                }
                processID = applicationContainer.HostApp(Application.StartupPath + "\\Lorrevo.exe", arguments, out appHandle);
                this._GlobalVars.SVSimIntPtr = appHandle;
                this.tabPageSVSimulator.Controls.Add(applicationContainer);
            }
            catch (System.Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        public void RemoveSVAppContainerControl()
        {
            try
            {
                if (this.tabPageSVSimulator.Controls.Count > 0)
                {
                    try
                    {
                        System.Diagnostics.Process GooseSim = System.Diagnostics.Process.GetProcessById(processID);
                        if (GooseSim != null)
                        {
                            if (GooseSim.ProcessName.Contains("LorreVo"))
                            {
                                GooseSim.CloseMainWindow();
                                System.Threading.Thread.Sleep(3000);
                                GooseSim.WaitForExit(1000);
                            }
                        }
                        if (GooseSim != null)
                        {
                            if (GooseSim.ProcessName.Contains("LorreVo"))
                            {
                                GooseSim.Kill();
                            }
                        }
                        GooseSim.Close();
                    }
                    catch (System.Exception Ex)
                    {
                        LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
                    }

                    if (this.tabPageSVSimulator.Controls.ContainsKey("appCntrGooseSim"))
                    {

                        Control control = this.tabPageSVSimulator.Controls["appCntrGooseSim"];
                        this.tabPageSVSimulator.Controls.Remove(control);
                        control.Dispose();
                        control = null;
                    }
                }
            }
            catch (System.Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        public void showSVSimTab(bool _Value)
        {
            this.tabPageSVSimulator.TabVisible = _Value;
            if (_Value && (!((frmParent)this.ParentForm).m_61850SVWindow.IsDisposed))
            {
                ((frmParent)this.ParentForm).m_61850SVWindow.Close();
            }
        }

        public void LoadNewSVC()
        {
            try
            {
                if (!((frmParent)this.ParentForm).m_61850SimWindow.IsDisposed)
                {
                    ((frmParent)this.ParentForm).m_61850SimWindow.Close();
                }
            }
            catch
            {
            }
            this.Invoke(new MethodInvoker(() =>
            {
                string scdFile = "";
                if (GStaticVars._sLoadedSCLFiles.Length > 0)
                {
                    scdFile = GStaticVars._sLoadedSCLFiles[GStaticVars._sLoadedSCLFiles.Length - 1];
                }
                AddSVSimulator(scdFile, GStaticVars._IsSSVSimulatorFirstLoad, false);
            }));
        }

        private void btnTrafficAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                frmTrafficAnalyser analyser = new frmTrafficAnalyser("SV_Simulator", this._GlobalVars);
                analyser.ShowDialog();
            }
            catch (Exception exception)
            {
                LogUtils.Instance.WriteToLog(exception.Message + "\t" + exception.StackTrace);
            }
        }

        private void tabSVControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!((frmParent)this.ParentForm).Text.Contains(".dpjt")) && tabSVControl.SelectedIndex == 1 && !this._GlobalVars.IsSVDefaultFileLoaded)
            {
                try
                {

                    Cursor = Cursors.WaitCursor;
                    this._GlobalVars.IsSVDefaultFileLoaded = true;
                    if (MessageBox.Show("Do you want to load a default Sampled Value SCL to simulator?", "SV Simulator - Default file loading", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        string filePath = string.Empty;
                        if (System.IO.File.Exists(Application.StartupPath + "\\9-2LE_Obsaro.icd"))
                        {
                            filePath = Application.StartupPath + "\\9-2LE_Obsaro.icd";
                            this.AddSVSimulator(filePath, true, false);
                        }


                    }



                }
                catch
                {

                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }
    }

}
