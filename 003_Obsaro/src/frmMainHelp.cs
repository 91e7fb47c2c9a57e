/*
 * Implements the Help window: a tab control with a User Manual page, a Register page listing base
 * and Pro features beside the licence state, and About and Diagnosis pages that embed separate
 * forms. The constructor builds the controls, localizes captions, embeds the child forms and loads
 * the icons that Load and Activated apply to both feature trees. The User Manual page is filled
 * lazily: tab change events host hh.exe in an ApplicationContainer, guarded by bHelpLoad. The two
 * licence buttons deactivate through LicenseMan and, on success, set hardStop in the shared
 * GlobalVariables, close the parent form and exit the application.
 */
namespace Obsaro
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml;

    public class frmMainHelp : Form
    {
        /// <summary>
        /// Shared application state from the creator; this form writes hardStop before exiting and
        /// helpFileProcessID after starting the help viewer.
        /// </summary>
        private GlobalVariables _globalVars;
        private ArrayList imageList = new ArrayList();
        private IContainer components;
        private bool bFormLoading = true;
        /// <summary>
        /// Set only after the help viewer was hosted without an exception, so helpFileLoad runs its
        /// body at most once per form instance; a failed attempt leaves it false and the next tab
        /// change tries again.
        /// </summary>
        private bool bHelpLoad;
        private Dictionary<int, bool> lDictionary = new Dictionary<int, bool>();
        private TreeNode mTreeNode;
        /// <summary>
        /// Icons for both tree views; fillBaseTree and fillLicenseTree assign it as their ImageList
        /// each time they run, and nodes refer to its images by position.
        /// </summary>
        private ImageList list = new ImageList();
        /// <summary>
        /// Receives the handle output of HostApp when the help viewer is hosted.
        /// </summary>
        private IntPtr intPtr;
        private Obsaro.GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblFrmMainHelpHead;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageDiagnosis;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAbout;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabRegPage;
        private System.Windows.Forms.GroupBox groupBoxReg;
        private Obsaro.GlassButton glassBtnReg;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageUsrMnl;
        private Label label2;
        private System.Windows.Forms.SplitContainer splitContainer_Main;
        private Obsaro.GlassButton btnFeautReq;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.SplitContainer splitContainer_License;
        private System.Windows.Forms.TreeView treeViewBase;
        private System.Windows.Forms.TreeView treeViewLicensed;


        /// <summary>
        /// Order matters: InitializeComponent must run first because setCultureInfo finds controls
        /// and tree nodes by the names it assigns, and the icons must be in the list before Load
        /// and Activated style the trees with them.
        /// </summary>
        public frmMainHelp(GlobalVariables globalVars)
        {
            this._globalVars = globalVars;
            this.InitializeComponent();
            this.setCultureInfo();
            frmDiagnosis diagnosis = new frmDiagnosis(this._globalVars);
            // WinForms throws when a top-level Form is added to another control's Controls, so
            // TopLevel is cleared first; with no border and Fill docking the form becomes the page
            // content.
            diagnosis.TopLevel = false;
            diagnosis.FormBorderStyle = FormBorderStyle.None;
            diagnosis.Dock = DockStyle.Fill;
            // A non-top-level form stays invisible until Show is called.
            diagnosis.Show();
            this.tabPageDiagnosis.Controls.Add(diagnosis);
            frmAbout about = new frmAbout();
            about.TopLevel = false;
            about.FormBorderStyle = FormBorderStyle.None;
            about.Dock = DockStyle.Fill;
            about.Show();
            this.tabPageAbout.Controls.Add(about);
            // Index 0 is the User Manual page, the first page added to the tab control in
            // InitializeComponent.
            this.tabControlAdv1.SelectedIndex = 0;
            this.tabControlAdv1.SuspendLayout();
            this.tabControlAdv1.ResumeLayout(false);            
            this.tabControlAdv1.Refresh();
            // Images.Add order defines the indices used by SetIconForNode callers, so keep tick,
            // cancel, folder in this order. A missing file makes Image.FromFile throw, and the
            // constructor fails. Path.Combine, as the image loader does not map backslashes.
            Image image = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "tick.png"));
            this.list.Images.Add(image);
            image = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "cancel.png"));
            this.list.Images.Add(image);
            image = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "folder.png"));
            this.list.Images.Add(image);


        }

        public void setCultureInfo()
        {
            // Any exception, such as a missing resource set or a node name not found, ends the
            // method where it occurs; every caption after that point keeps its designer English
            // text.
            try
            {

                // Resource base name for this form in the current language; the ResourceManager
                // resolves it against the assembly that contains frmParent.
                string glanguageRes = GStaticVars.GetLanguageResourceFile("frmMainHelp");

                ResourceManager rManager = new ResourceManager(glanguageRes, typeof(frmParent).Assembly);

                this.lblFrmMainHelpHead.Text = rManager.GetString("Help");
                // The spaces around each caption pad the tab headers, matching the padded texts
                // set in the designer.
                this.tabRegPage.Text = "   " + rManager.GetString("Register") + "   "; 
                this.tabPageUsrMnl.Text = "   " + rManager.GetString("UserManual") + "   ";
                this.tabPageDiagnosis.Text = "   " + rManager.GetString("Diagnosis") + "   ";
                this.tabPageAbout.Text = "     " + rManager.GetString("About") + "     ";
                this.glassBtnReg.Text = "   " + rManager.GetString("ResetLicense") + "   ";


                // Nodes are found by their designer Name one level at a time; the
                // TreeNodeCollection string indexer does not search deeper, so each path must
                // follow the nesting built in InitializeComponent.
                this.treeViewBase.Nodes["Node0"].Text = rManager.GetString("node0");
                this.treeViewBase.Nodes["Node0"].Nodes["Node1"].Text = rManager.GetString("node1");
                this.treeViewBase.Nodes["Node0"].Nodes["Node2"].Text = rManager.GetString("node2");
                this.treeViewBase.Nodes["Node0"].Nodes["Node4"].Text = rManager.GetString("node4");
                this.treeViewBase.Nodes["Node0"].Nodes["Node5"].Text = rManager.GetString("node5");
                this.treeViewBase.Nodes["Node0"].Nodes["Node6"].Text = rManager.GetString("node6");
                this.treeViewBase.Nodes["Node0"].Nodes["Node7"].Text = rManager.GetString("node7");
                this.treeViewBase.Nodes["Node0"].Nodes["Node8"].Text = rManager.GetString("node8");
                this.treeViewBase.Nodes["Node0"].Nodes["Node9"].Text = rManager.GetString("node9");
                this.treeViewBase.Nodes["Node0"].Nodes["Node10"].Text = rManager.GetString("node10");
                this.treeViewBase.Nodes["Node0"].Nodes["Node11"].Text = rManager.GetString("node11");
                this.treeViewBase.Nodes["Node0"].Nodes["Node12"].Text = rManager.GetString("node12");
                this.treeViewBase.Nodes["Node0"].Nodes["Node13"].Text = rManager.GetString("node13");



                // Keys anodeN go with names NodeN; sub-items are reached through their group node,
                // for example Node6 through Node5, the 61850 Client group.
                this.treeViewLicensed.Nodes["Node0"].Text = rManager.GetString("anode0");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node1"].Text = rManager.GetString("anode1");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node2"].Text = rManager.GetString("anode2");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node3"].Text = rManager.GetString("anode3");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node4"].Text = rManager.GetString("anode4");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node5"].Text = rManager.GetString("anode5");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node5"].Nodes["Node6"].Text = rManager.GetString("anode6");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node5"].Nodes["Node7"].Text = rManager.GetString("anode7");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node5"].Nodes["Node23"].Text = rManager.GetString("anode23");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node8"].Nodes["Node9"].Text = rManager.GetString("anode9");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node8"].Nodes["Node10"].Text = rManager.GetString("anode10");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node8"].Nodes["Node11"].Text = rManager.GetString("anode11");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node12"].Text = rManager.GetString("anode12");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node12"].Nodes["Node13"].Text = rManager.GetString("anode13");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node14"].Text = rManager.GetString("anode14");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node14"].Nodes["Node15"].Text = rManager.GetString("anode15");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node14"].Nodes["Node16"].Text = rManager.GetString("anode16");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node14"].Nodes["Node17"].Text = rManager.GetString("anode17");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node18"].Text = rManager.GetString("anode18");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node18"].Nodes["Node19"].Text = rManager.GetString("anode19");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node18"].Nodes["Node20"].Text = rManager.GetString("anode20");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node21"].Text = rManager.GetString("anode21");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node22"].Text = rManager.GetString("anode22");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node23"].Text = rManager.GetString("anode23");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node24"].Text =  rManager.GetString("anode24");
                this.treeViewLicensed.Nodes["Node0"].Nodes["Node25"].Text = rManager.GetString("anode25");

            }
            catch
            {
                /*Error*/
            }
        }

        /// <summary>
        /// Handler of the Update License button: after confirmation it deactivates the current
        /// licence and, when that succeeds, ends the application; the prompt tells the user to
        /// restart and enter a new key. The outer catch swallows every exception.
        /// </summary>
        private void glassBtnReg_Click(object sender, EventArgs e)
        {
            try
            {

                // English fallback, kept when the localized lookup below throws.
                String sMsg = "You are about to deactivate the existing license before an upgrade.\nYou should enter the new license key in the license dialog box. \nThe application will close, and you should restart it. \nDo you want to continue?";
                try
                {
                    string sModuleName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                    ResourceManager rManager = new ResourceManager(sModuleName, typeof(Obsaro.frmParent).Assembly);
                    sMsg = rManager.GetString("frmMainHelpString1") + "\n" + rManager.GetString("frmMainHelpString2") + "\n" + rManager.GetString("frmMainHelpString3") + "\n" + rManager.GetString("frmMainHelpString4");  

                }
                catch { /*Error*/ }

                // Cancel returns with the licence untouched; OK continues.
                if (MessageBox.Show(sMsg, "License upgrade", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                {
                    return;
                }

                LicenseMan.LicenseKey lkey = new LicenseMan.LicenseKey();

                // When deactivation reports false the method ends with no message and the
                // application keeps running.
                bool result = lkey.DeactivateLicense();

                if (result)
                {
                    LicenseMan.LicenseKey key = new LicenseMan.LicenseKey();
                    // A fresh LicenseKey is asked whether the application is still licensed; only
                    // this branch shows the success text, while both branches exit.
                    if (key.IsApplicationLicensed())
                    {
                        try
                        {
                            sMsg = "License changed successfully";
                            string sModuleName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager rManager = new ResourceManager(sModuleName, typeof(frmParent).Assembly);
                            sMsg = rManager.GetString("frmMainHelpString5");

                        }
                        
                        catch { /*Error*/ }

                        MessageBox.Show(sMsg);
                        // Order: the flag goes into the shared GlobalVariables first, then the
                        // parent form closes, then Application.Exit closes any remaining forms and
                        // stops the message loop.
                        _globalVars.hardStop = true;
                        (this.ParentForm as frmParent).Close();
                        Application.Exit();

                    }
                    else
                    {
                        _globalVars.hardStop = true;
                        (this.ParentForm as frmParent).Close();
                        Application.Exit();
                    }


                }
            }
            catch { /*Error*/ }
        }

        private void resetLicense()
        {
            try
            {
                string obsaroPath = "C:\\ProgramData\\Windows32\\Win32.dob";
                if (File.Exists(obsaroPath))
                {
                    String sMsg = "You are going to resetting the current license.\nApplication needs license file after resetting.\nApplication will be quit and a manual restart is required. Do you want to proceed?";
                    try
                    {
                        string sModuleName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        ResourceManager rManager = new ResourceManager(sModuleName, typeof(frmParent).Assembly);
                         sMsg =  rManager.GetString("frmMainHelpString6") + "\n" + rManager.GetString("frmMainHelpString7") + "\n" + rManager.GetString("frmMainHelpString8");  
                    }
                    catch { /*Error*/ }

                    if (MessageBox.Show(sMsg, "IEC61850 GOOSE Configurator", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                    {
                        return;
                    }
                    XmlDocument doc = new XmlDocument();
                    doc.Load(obsaroPath);
                    XmlNodeList xnodeP = doc.SelectNodes("/*[local-name()='Win32']/*[local-name()='GUID']");
                    xnodeP[0].InnerText = "123a-bcd4-e567";
                    doc.Save(obsaroPath);
                    doc = null;

                    Application.Exit();
                    this.Close();

                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private string upgradeData()
        {
            string returnRes = "";
            for (int i = 0; i < lDictionary.Count; i++)
            {
                returnRes = returnRes + " " + Convert.ToInt32(lDictionary[i + 1]);
            }

            return returnRes;
        }

        private void fillUpgrade(TreeNodeCollection treeNode)
        {
            foreach (TreeNode lTrNode in treeNode)
            {
                if (lTrNode.Tag != null)
                {
                    if (!lDictionary.ContainsKey(Convert.ToInt32(lTrNode.Tag)))
                    {
                        lDictionary.Add(Convert.ToInt32(lTrNode.Tag), lTrNode.Checked);
                    }

                }

                if (lTrNode.Nodes.Count > 0)
                {
                    this.fillUpgrade(lTrNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Stores the key as the string value GUID under HKEY_LOCAL_MACHINE. Returns true after the
        /// write, or logs the exception and returns false, for example when the process lacks write
        /// access to that hive.
        /// </summary>
        public bool WriteRegistry(string strLicenseKey)
        {
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;

                Microsoft.Win32.RegistryKey sk1;

                // IntPtr.Size is 8 only in a 64-bit process. Such a process names the Wow6432Node
                // key directly, while a 32-bit process on 64-bit Windows is redirected there by
                // the registry, so both write the same key; on 32-bit Windows the plain SOFTWARE
                // path is the real one.
                if (System.IntPtr.Size == 8)
                {
                    // The parent key is created first; CreateSubKey opens it instead when it
                    // already exists.
                    rk.CreateSubKey("SOFTWARE\\Wow6432Node\\OBSARO");
                    sk1 = rk.CreateSubKey("SOFTWARE\\Wow6432Node\\OBSARO\\DOBLEGSE3");
                }
                else
                {
                    rk.CreateSubKey("SOFTWARE\\OBSARO");
                    sk1 = rk.CreateSubKey("SOFTWARE\\OBSARO\\DOBLEGSE3");
                }
                sk1.SetValue("GUID", strLicenseKey, Microsoft.Win32.RegistryValueKind.String);

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Builds a new balloon ToolTip for the two licence buttons; Load calls it only when the
        /// selected language is EN, and the tip texts are English literals.
        /// </summary>
        private void setToolTips()
        {
            System.Windows.Forms.ToolTip toolTip1 = new ToolTip();
            toolTip1.UseFading = true;
            toolTip1.UseAnimation = true;
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            // Delays are in milliseconds: a tip stays up 5 s, appears after 1 s, and takes 0.5 s
            // to reappear when the pointer moves to the other button.
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.SetToolTip(this.glassBtnReg, "Upgrade the current license with a new valid license.");
            toolTip1.SetToolTip(this.btnFeautReq, "Deactivate the current license.");
        }

        /// <summary>
        /// Runs when the form is first shown: styles the trees through frmMainHelp_Activated, then
        /// sets buttons, tree state and the licence label from Obsaro.Licensing.NewLicensing.
        /// </summary>
        private void frmMainHelp_Load(object sender, EventArgs e)
        {
            // Called first so the settings below win for the first display: Activated enables
            // treeViewLicensed, and the evaluation branch then disables it again.
            this.frmMainHelp_Activated(null, null);

            lblLicense.Text = "";
            string licType = "";

            btnFeautReq.Enabled = true;
            glassBtnReg.Visible = true;
            btnFeautReq.Visible = true;

            // Basic is tested before Pro, so when both features are enabled the label says Basic.
            if (Obsaro.Licensing.NewLicensing.IsFeatureEnabled(Obsaro.Licensing.Feature.BasicVersion))
            {
                licType = "Basic version license";
                treeViewLicensed.Enabled = true;
                treeViewLicensed.ExpandAll();
                tabPageDiagnosis.TabEnabled = true;
            }
            else if (Obsaro.Licensing.NewLicensing.IsFeatureEnabled(Obsaro.Licensing.Feature.ProVersion))
            {
                licType = "Professional version license";
                treeViewLicensed.Enabled = true;
                treeViewLicensed.ExpandAll();
                tabPageDiagnosis.TabEnabled = true;
            }

            // Evaluation and temporary states are checked after the edition and replace its text;
            // an evaluation licence, for example, yields "Evaluation license " followed by
            // ExpirationText and a disabled Pro tree.
            if (Obsaro.Licensing.NewLicensing.IsEval)
            {
                licType = "Evaluation license " + Obsaro.Licensing.NewLicensing.ExpirationText;
                treeViewLicensed.Enabled = false;
            }
            else if (Obsaro.Licensing.NewLicensing.IsTemporaryLicense)
            {
                licType = "Temporary license";
                // btnFeautReq is the Deactivate License button.
                btnFeautReq.Visible = false;
            }

            lblLicense.Text = licType;
            // The label ends as two lines, the activation key and then the type; when no edition,
            // evaluation or temporary check matches, the second line is empty.
            lblLicense.Text = Obsaro.Licensing.NewLicensing.ActivationKey + "\n" + licType;


            //This code snippet is used to set the tooltips for English.
            if (GStaticVars.sSelectedLanguageVal == "EN")
            {
                setToolTips();
            }

        }

        /// <summary>
        /// Fires on every tab change; after the first successful load helpFileLoad skips its body,
        /// so later changes do nothing more.
        /// </summary>
        private void tabControlAdv1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.helpFileLoad();
        }

        /// <summary>
        /// Starts the help viewer while the User Manual tab is being selected, before the change
        /// completes; NewSelectedIndex is the target tab.
        /// </summary>
        private void tabControlAdv1_SelectedIndexChanging(object sender, Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventArgs args)
        {
            if (this.tabControlAdv1.TabPages[args.NewSelectedIndex] == this.tabPageUsrMnl)
            {
                this.helpFileLoad();
            }


        }

        /// <summary>
        /// Hosts the Windows HTML Help viewer, hh.exe, inside an ApplicationContainer on the User
        /// Manual tab, opening the .chm file in the startup folder, and stores its process ID in
        /// _globalVars.helpFileProcessID. Exceptions are logged and leave bHelpLoad false.
        /// </summary>
        public void helpFileLoad()
        {
            try
            {
                if (!this.bHelpLoad)
                {
                    ApplicationContainer aContainer = new ApplicationContainer();
                    aContainer.Name = "appCntrUsrManl";
                    aContainer.Dock = DockStyle.Fill;
                    string helpFile = "\\\\61850 TesT v3 Help.chm"; //Added Slash for replace if in the masterCopy removed back slash
                    // The container stays hidden while the viewer starts and is shown only after
                    // it has been added to the tab.
                    aContainer.Hide();

                    _globalVars.helpFileProcessID = aContainer.HostApp("hh.exe", Application.StartupPath + helpFile, out intPtr);
                    this.tabPageUsrMnl.Controls.Add(aContainer);
                    aContainer.Show();
                    this.bHelpLoad = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        private void btnFeautReq_Click(object sender, EventArgs e)
        {
            frmFeatureReq req = new frmFeatureReq((TreeNode)mTreeNode.Clone());
            req.ShowDialog();
        }

        /// <summary>
        /// Click handler of btnFeautReq, the Deactivate License button, as wired in
        /// InitializeComponent. After a Yes it deactivates; on success it shows a message, sets
        /// hardStop, closes the parent and exits, and on failure it only shows the failure text.
        /// </summary>
        private void btnDeactivate_Click(object sender, EventArgs e)
        {
            String message = string.Empty;
            try
            {
                string sModuleName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                ResourceManager rManager = new ResourceManager(sModuleName, typeof(frmParent).Assembly);
                message = rManager.GetString("frmIEDDetailsString9") + "\n" + rManager.GetString("frmIEDDetailsString10");
            }
            catch { }

            if (string.IsNullOrEmpty(message))// Hardcoded strings used as a backup if resource strings fail for any reason
            {
                message = "Do you want to deactivate the current license of application?\nApplication will close after deactivation.";
            }
            if (DialogResult.Yes == MessageBox.Show(message, "License Deactivation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {

                LicenseMan.LicenseKey lkey = new LicenseMan.LicenseKey();
                bool result = lkey.DeactivateLicense();

                string sModuleName = GStaticVars.GetLanguageResourceFile("Message_Labels");
                ResourceManager rManager = new ResourceManager(sModuleName, typeof(frmParent).Assembly);
                string sMsg1 = rManager.GetString("frmMainHelpString11"); ;
                string sMsg2 = rManager.GetString("frmMainHelpString12");

                // Unlike the Update License path, a failed deactivation here is reported and the
                // application stays open.
                if (result)
                {
                    MessageBox.Show(sMsg1);
                    _globalVars.hardStop = true;
                    (this.ParentForm as frmParent).Close();
                    Application.Exit();
                }
                else
                {
                    MessageBox.Show(sMsg2);
                }
            }
        }

        private void tabControlAdv1_TabIndexChanged(object sender, EventArgs e)
        {
            this.helpFileLoad();
        }

        /// <summary>
        /// Runs from Load and on every later activation, so icons and colours are reapplied each
        /// time. The Pro tree is styled only for licence types other than Evaluation, Base and
        /// BaseConcurrent, yet it is enabled in every case.
        /// </summary>
        private void frmMainHelp_Activated(object sender, EventArgs e)
        {
            this.fillBaseTree(this.treeViewBase.Nodes[0]);
            if ((LicenseMan.LicenseKey.LicType != LicenseMan.License.Evaluation) && (LicenseMan.LicenseKey.LicType != LicenseMan.License.Base) && (LicenseMan.LicenseKey.LicType != LicenseMan.License.BaseConcurrent))
            {
                this.fillLicenseTree(this.treeViewLicensed.Nodes[0]);
            }
            this.treeViewLicensed.Enabled = true;

        }

        /// <summary>
        /// Styles only the direct children of the given node: tag "-1" gets image 2 in black, any
        /// other tag image 0 in blue. Tags are read through ToString, so every child needs a Tag;
        /// the designer sets one on each.
        /// </summary>
        private void fillBaseTree(TreeNode lTreeNode)
        {
            this.treeViewBase.ImageList = this.list;
            foreach (TreeNode lTrNode in lTreeNode.Nodes)
            {
                if (lTrNode.Tag.ToString() == "-1")
                {
                    this.SetIconForNode(lTrNode, 2, Color.Black);
                }
                else
                {
                    this.SetIconForNode(lTrNode, 0, Color.Blue);
                }
            }
            this.treeViewBase.ExpandAll();
        }

        /// <summary>
        /// Recursive form of fillBaseTree for the nested Pro tree: each child is styled, then its
        /// own children are visited. For example the 61850 Client group, tag -1, gets image 2, then
        /// Report Configuration, IED Explorer and SCL File Generation get image 0. The node passed
        /// in is not styled itself.
        /// </summary>
        private void fillLicenseTree(TreeNode lTreeNode)
        {
            try
            {
                this.treeViewLicensed.ImageList = this.list;
                foreach (TreeNode lTrNode in lTreeNode.Nodes)
                {
                    if (lTrNode.Tag.ToString() != "-1")
                    {
                        this.SetIconForNode(lTrNode, 0, Color.Blue);
                    }
                    else
                    {
                        this.SetIconForNode(lTrNode, 2, Color.Black);
                    }

                    if (lTrNode.Nodes.Count > 0)
                    {
                        this.fillLicenseTree(lTrNode);
                    }
                }
                this.treeViewLicensed.ExpandAll();

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The same index is set for the normal and selected state, so a node keeps its icon when
        /// clicked.
        /// </summary>
        private void SetIconForNode(TreeNode node, int imageindex, Color color)
        {
            node.ImageIndex = imageindex;
            node.SelectedImageIndex = imageindex;
            node.ForeColor = color;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
               
        #region Windows Form Designer generated code
        /// <summary>
        /// Node Name is what setCultureInfo looks up, while Tag is what the fill methods read, with
        /// "-1" marking group nodes and numbers marking features. Names and tags are not aligned,
        /// for example Name Node4 carries Tag 3. btnFeautReq.Click is wired to btnDeactivate_Click,
        /// and the order Manual, Register, About, Diagnosis sets the tab indices.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Loading Substation Configuration files");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Merging GSX files");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("GOOSE and GSSE subscription");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("GOOSE message logging, filtering and display");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("F6 Input & Output Configuration");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("GOOSE live data display");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Annunciator display");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Saving  GOOSE configuration in IEC 61850 format");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Functionality for making GCX configuration from SCL");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Support for all standard data types in IEC 61850");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Support for nested structures");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("F6150 instrument connection and configuration management");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Diagnostics view");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Basic Version Features", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode15});
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Access and transfer of SCL files from Remote FTP.");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Discover Via Client/ Discover Remote IED");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Compare IEDs");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("GOOSE Simulation for IEDs");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Report Configuration");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("IED Explorer");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("SCL File Generation");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("61850 Client", new System.Windows.Forms.TreeNode[] {
            treeNode21,
            treeNode22,
            treeNode23});
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("Server Simulation");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("SV Graph");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("SV Simulator");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("61850 Simulator", new System.Windows.Forms.TreeNode[] {
            treeNode25,
            treeNode26,
            treeNode27});
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Report ");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("Live Data Display", new System.Windows.Forms.TreeNode[] {
            treeNode29});
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Report Logging");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Polling Log");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("Time aligned views");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("Logging", new System.Windows.Forms.TreeNode[] {
            treeNode31,
            treeNode32,
            treeNode33});
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode(" File Generation");
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("Comtrade Viewer");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("Comtrade", new System.Windows.Forms.TreeNode[] {
            treeNode35,
            treeNode36});
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("Pro Features", new System.Windows.Forms.TreeNode[] {
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode24,
            treeNode28,
            treeNode30,
            treeNode34,
            treeNode37});
            this.tabControlAdv1 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageUsrMnl = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label2 = new Label();
            this.tabRegPage = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.splitContainer_Main = new System.Windows.Forms.SplitContainer();
            this.groupBoxReg = new System.Windows.Forms.GroupBox();
            this.splitContainer_License = new System.Windows.Forms.SplitContainer();
            this.treeViewBase = new System.Windows.Forms.TreeView();
            this.treeViewLicensed = new System.Windows.Forms.TreeView();
            this.lblLicense = new System.Windows.Forms.Label();
            this.btnFeautReq = new Obsaro.GlassButton();
            this.glassBtnReg = new Obsaro.GlassButton();
            this.tabPageAbout = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageDiagnosis = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
            this.lblFrmMainHelpHead = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).BeginInit();
            this.tabControlAdv1.SuspendLayout();
            this.tabPageUsrMnl.SuspendLayout();
            this.tabRegPage.SuspendLayout();
            this.splitContainer_Main.Panel1.SuspendLayout();
            this.splitContainer_Main.Panel2.SuspendLayout();
            this.splitContainer_Main.SuspendLayout();
            this.groupBoxReg.SuspendLayout();
            this.splitContainer_License.Panel1.SuspendLayout();
            this.splitContainer_License.Panel2.SuspendLayout();
            this.splitContainer_License.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv1
            // 
            this.tabControlAdv1.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabControlAdv1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabControlAdv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlAdv1.Controls.Add(this.tabPageUsrMnl);
            this.tabControlAdv1.Controls.Add(this.tabRegPage);
            this.tabControlAdv1.Controls.Add(this.tabPageAbout);
            this.tabControlAdv1.Controls.Add(this.tabPageDiagnosis);
            this.tabControlAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdv1.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.tabControlAdv1.FocusOnTabClick = false;
            this.tabControlAdv1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlAdv1.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.ItemSize = new System.Drawing.Size(100, 28);
            this.tabControlAdv1.Location = new System.Drawing.Point(0, 36);
            this.tabControlAdv1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.tabControlAdv1.Padding = new System.Drawing.Point(6, 6);
            this.tabControlAdv1.Size = new System.Drawing.Size(990, 424);
            this.tabControlAdv1.TabIndex = 1;
            this.tabControlAdv1.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.tabControlAdv1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            this.tabControlAdv1.SelectedIndexChanged += new System.EventHandler(this.tabControlAdv1_SelectedIndexChanged);
            this.tabControlAdv1.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.tabControlAdv1_SelectedIndexChanging);
            // 
            // tabPageUsrMnl
            // 
            this.tabPageUsrMnl.Controls.Add(this.label2);
            this.tabPageUsrMnl.Location = new System.Drawing.Point(0, 33);
            this.tabPageUsrMnl.Name = "tabPageUsrMnl";
            this.tabPageUsrMnl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUsrMnl.Size = new System.Drawing.Size(990, 391);
            this.tabPageUsrMnl.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabPageUsrMnl.TabIndex = 3;
            this.tabPageUsrMnl.Text = "    User Manual    ";
            this.tabPageUsrMnl.ThemesEnabled = false;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.GradientAngle = 90F;
            this.label2.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.label2.GradientSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(984, 36);
            this.label2.TabIndex = 0;
            // 
            // tabRegPage
            // 
            this.tabRegPage.Controls.Add(this.splitContainer_Main);
            this.tabRegPage.Location = new System.Drawing.Point(0, 33);
            this.tabRegPage.Name = "tabRegPage";
            this.tabRegPage.Size = new System.Drawing.Size(990, 391);
            this.tabRegPage.TabIndex = 2;
            this.tabRegPage.Text = "        Register      ";
            this.tabRegPage.ThemesEnabled = false;
            // 
            // splitContainer_Main
            // 
            this.splitContainer_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Main.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer_Main.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Main.Name = "splitContainer_Main";
            this.splitContainer_Main.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_Main.Panel1
            // 
            this.splitContainer_Main.Panel1.Controls.Add(this.groupBoxReg);
            // 
            // splitContainer_Main.Panel2
            // 
            this.splitContainer_Main.Panel2.Controls.Add(this.lblLicense);
            this.splitContainer_Main.Panel2.Controls.Add(this.btnFeautReq);
            this.splitContainer_Main.Panel2.Controls.Add(this.glassBtnReg);
            this.splitContainer_Main.Size = new System.Drawing.Size(990, 391);
            this.splitContainer_Main.SplitterDistance = 327;
            this.splitContainer_Main.TabIndex = 7;
            // 
            // groupBoxReg
            // 
            this.groupBoxReg.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxReg.Controls.Add(this.splitContainer_License);
            this.groupBoxReg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxReg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxReg.Location = new System.Drawing.Point(0, 0);
            this.groupBoxReg.Name = "groupBoxReg";
            this.groupBoxReg.Size = new System.Drawing.Size(990, 327);
            this.groupBoxReg.TabIndex = 6;
            this.groupBoxReg.TabStop = false;
            this.groupBoxReg.Text = "61850 Features and License Details";
            // 
            // splitContainer_License
            // 
            this.splitContainer_License.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_License.Location = new System.Drawing.Point(3, 18);
            this.splitContainer_License.Name = "splitContainer_License";
            // 
            // splitContainer_License.Panel1
            // 
            this.splitContainer_License.Panel1.Controls.Add(this.treeViewBase);
            // 
            // splitContainer_License.Panel2
            // 
            this.splitContainer_License.Panel2.Controls.Add(this.treeViewLicensed);
            this.splitContainer_License.Size = new System.Drawing.Size(984, 306);
            this.splitContainer_License.SplitterDistance = 383;
            this.splitContainer_License.TabIndex = 0;
            // 
            // treeViewBase
            // 
            this.treeViewBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewBase.Location = new System.Drawing.Point(0, 0);
            this.treeViewBase.Name = "treeViewBase";
            treeNode1.Name = "Node1";
            treeNode1.Tag = "1";
            treeNode1.Text = "Loading Substation Configuration files";
            treeNode2.Name = "Node2";
            treeNode2.Tag = "2";
            treeNode2.Text = "Merging GSX files";
            treeNode3.Name = "Node4";
            treeNode3.Tag = "3";
            treeNode3.Text = "GOOSE and GSSE subscription";
            treeNode4.Name = "Node5";
            treeNode4.Tag = "4";
            treeNode4.Text = "GOOSE message logging, filtering and display";
            treeNode5.Name = "Node6";
            treeNode5.Tag = "5";
            treeNode5.Text = "F6 Input & Output Configuration";
            treeNode6.Name = "Node7";
            treeNode6.Tag = "6";
            treeNode6.Text = "GOOSE live data display";
            treeNode7.Name = "Node8";
            treeNode7.Tag = "7";
            treeNode7.Text = "Annunciator display";
            treeNode8.Name = "Node9";
            treeNode8.Tag = "8";
            treeNode8.Text = "Saving  GOOSE configuration in IEC 61850 format";
            treeNode9.Name = "Node10";
            treeNode9.Tag = "9";
            treeNode9.Text = "Functionality for making GCX configuration from SCL";
            treeNode10.Name = "Node11";
            treeNode10.Tag = "10";
            treeNode10.Text = "Support for all standard data types in IEC 61850";
            treeNode11.Name = "Node12";
            treeNode11.Tag = "11";
            treeNode11.Text = "Support for nested structures";
            treeNode12.Name = "Node13";
            treeNode12.Tag = "12";
            treeNode12.Text = "F6150 instrument connection and configuration management";
            treeNode15.Name = "Node22";
            treeNode15.Tag = "17";
            treeNode15.Text = "Diagnostics view";
            treeNode16.Name = "Node0";
            treeNode16.Tag = "-1";
            treeNode16.Text = "Basic Version Features";
            this.treeViewBase.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode16});
            this.treeViewBase.Size = new System.Drawing.Size(383, 306);
            this.treeViewBase.TabIndex = 0;
            // 
            // treeViewLicensed
            // 
            this.treeViewLicensed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLicensed.Location = new System.Drawing.Point(0, 0);
            this.treeViewLicensed.Name = "treeViewLicensed";
            treeNode17.Name = "Node1";
            treeNode17.Tag = "1";
            treeNode17.Text = "Access and transfer of SCL files from Remote FTP.";
            treeNode18.Name = "Node2";
            treeNode18.Tag = "2";
            treeNode18.Text = "Discover Via Client/ Discover Remote IED";
            treeNode19.Name = "Node3";
            treeNode19.Tag = "3";
            treeNode19.Text = "Compare IEDs";
            treeNode20.Name = "Node4";
            treeNode20.Tag = "4";
            treeNode20.Text = "GOOSE Simulation for IEDs";
            treeNode21.Name = "Node6";
            treeNode21.Tag = "5";
            treeNode21.Text = "Report Configuration";
            treeNode22.Name = "Node23";
            treeNode22.Tag = "6";
            treeNode22.Text = "IED Explorer";
            treeNode23.Name = "Node7";
            treeNode23.Tag = "7";
            treeNode23.Text = "SCL File Generation";
            treeNode24.Name = "Node5";
            treeNode24.Tag = "-1";
            treeNode24.Text = "61850 Client";
            treeNode25.Name = "Node9";
            treeNode25.Tag = "8";
            treeNode25.Text = "Server Simulation";
            treeNode26.Name = "Node10";
            treeNode26.Tag = "9";
            treeNode26.Text = "SV Graph";
            treeNode27.Name = "Node11";
            treeNode27.Tag = "10";
            treeNode27.Text = "SV Simulator";
            treeNode28.Name = "Node8";
            treeNode28.Tag = "-1";
            treeNode28.Text = "61850 Simulator";
            treeNode29.Name = "Node13";
            treeNode29.Tag = "11";
            treeNode29.Text = "Report ";
            treeNode30.Name = "Node12";
            treeNode30.Tag = "-1";
            treeNode30.Text = "Live Data Display";
            treeNode31.Name = "Node15";
            treeNode31.Tag = "12";
            treeNode31.Text = "Report Logging";
            treeNode32.Name = "Node16";
            treeNode32.Tag = "13";
            treeNode32.Text = "Polling Log";
            treeNode33.Name = "Node17";
            treeNode33.Tag = "14";
            treeNode33.Text = "Time aligned views";
            treeNode34.Name = "Node14";
            treeNode34.Tag = "-1";
            treeNode34.Text = "Logging";
            treeNode35.Name = "Node19";
            treeNode35.Tag = "15";
            treeNode35.Text = " File Generation";
            treeNode36.Name = "Node20";
            treeNode36.Tag = "16";
            treeNode36.Text = "Comtrade Viewer";
            treeNode37.Name = "Node18";
            treeNode37.Tag = "-1";
            treeNode37.Text = "Comtrade";
            treeNode38.Name = "Node0";
            treeNode38.Tag = "-1";
            treeNode38.Text = "Pro Features";
            this.treeViewLicensed.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode38});
            this.treeViewLicensed.Size = new System.Drawing.Size(597, 306);
            this.treeViewLicensed.TabIndex = 1;
            // 
            // lblLicense
            // 
            this.lblLicense.AutoSize = true;
            this.lblLicense.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicense.ForeColor = System.Drawing.Color.Red;
            this.lblLicense.Location = new System.Drawing.Point(27, 20);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(0, 16);
            this.lblLicense.TabIndex = 7;
            // 
            // btnFeautReq
            // 
            this.btnFeautReq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFeautReq.BackColor = System.Drawing.Color.Transparent;
            this.btnFeautReq.DropDownColor = System.Drawing.Color.Black;
            this.btnFeautReq.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFeautReq.HasDropDown = false;
            this.btnFeautReq.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnFeautReq.HotShineColor = System.Drawing.Color.White;
            this.btnFeautReq.InnerBorderColor = System.Drawing.Color.Black;
            this.btnFeautReq.Location = new System.Drawing.Point(781, 6);
            this.btnFeautReq.Name = "btnFeautReq";
            this.btnFeautReq.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnFeautReq.OuterBorderColor = System.Drawing.Color.White;
            this.btnFeautReq.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnFeautReq.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnFeautReq.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnFeautReq.Size = new System.Drawing.Size(205, 36);
            this.btnFeautReq.TabIndex = 6;
            this.btnFeautReq.Text = "Deactivate License";
            this.btnFeautReq.UseVisualStyleBackColor = true;
            this.btnFeautReq.Visible = false;
            this.btnFeautReq.Click += new System.EventHandler(this.btnDeactivate_Click);
            // 
            // glassBtnReg
            // 
            this.glassBtnReg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.glassBtnReg.BackColor = System.Drawing.Color.Transparent;
            this.glassBtnReg.DropDownColor = System.Drawing.Color.Black;
            this.glassBtnReg.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glassBtnReg.HasDropDown = false;
            this.glassBtnReg.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.glassBtnReg.HotShineColor = System.Drawing.Color.White;
            this.glassBtnReg.InnerBorderColor = System.Drawing.Color.Black;
            this.glassBtnReg.Location = new System.Drawing.Point(570, 6);
            this.glassBtnReg.Name = "glassBtnReg";
            this.glassBtnReg.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.glassBtnReg.OuterBorderColor = System.Drawing.Color.White;
            this.glassBtnReg.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.glassBtnReg.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.glassBtnReg.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.glassBtnReg.Size = new System.Drawing.Size(205, 36);
            this.glassBtnReg.TabIndex = 5;
            this.glassBtnReg.Text = "Update License";
            this.glassBtnReg.UseVisualStyleBackColor = true;
            this.glassBtnReg.Click += new System.EventHandler(this.glassBtnReg_Click);
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageAbout.Location = new System.Drawing.Point(0, 33);
            this.tabPageAbout.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAbout.Size = new System.Drawing.Size(990, 391);
            this.tabPageAbout.TabIndex = 1;
            this.tabPageAbout.Text = "        About       ";
            this.tabPageAbout.ThemesEnabled = false;
            // 
            // tabPageDiagnosis
            // 
            this.tabPageDiagnosis.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageDiagnosis.Location = new System.Drawing.Point(0, 33);
            this.tabPageDiagnosis.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageDiagnosis.Name = "tabPageDiagnosis";
            this.tabPageDiagnosis.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDiagnosis.Size = new System.Drawing.Size(990, 391);
            this.tabPageDiagnosis.TabIndex = 1;
            this.tabPageDiagnosis.Text = "        Diagnosis      ";
            this.tabPageDiagnosis.ThemesEnabled = false;
            // 
            // gradientTableLayoutPanel1
            // 
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblFrmMainHelpHead, 0, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(219)))), ((int)(((byte)(124)))));
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.White;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(990, 36);
            this.gradientTableLayoutPanel1.TabIndex = 0;
            // 
            // lblFrmMainHelpHead
            // 
            this.lblFrmMainHelpHead.AutoSize = true;
            this.lblFrmMainHelpHead.BackColor = System.Drawing.Color.Transparent;
            this.lblFrmMainHelpHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrmMainHelpHead.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrmMainHelpHead.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblFrmMainHelpHead.Location = new System.Drawing.Point(0, 0);
            this.lblFrmMainHelpHead.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrmMainHelpHead.Name = "lblFrmMainHelpHead";
            this.lblFrmMainHelpHead.Padding = new System.Windows.Forms.Padding(3);
            this.lblFrmMainHelpHead.Size = new System.Drawing.Size(990, 36);
            this.lblFrmMainHelpHead.TabIndex = 0;
            this.lblFrmMainHelpHead.Text = "Help";
            this.lblFrmMainHelpHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMainHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 460);
            this.Controls.Add(this.tabControlAdv1);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmMainHelp";
            this.Text = "frmMainHelp";
            this.Load += new System.EventHandler(this.frmMainHelp_Load);
            this.Activated += new System.EventHandler(this.frmMainHelp_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).EndInit();
            this.tabControlAdv1.ResumeLayout(false);
            this.tabPageUsrMnl.ResumeLayout(false);
            this.tabRegPage.ResumeLayout(false);
            this.splitContainer_Main.Panel1.ResumeLayout(false);
            this.splitContainer_Main.Panel2.ResumeLayout(false);
            this.splitContainer_Main.Panel2.PerformLayout();
            this.splitContainer_Main.ResumeLayout(false);
            this.groupBoxReg.ResumeLayout(false);
            this.splitContainer_License.Panel1.ResumeLayout(false);
            this.splitContainer_License.Panel2.ResumeLayout(false);
            this.splitContainer_License.ResumeLayout(false);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
