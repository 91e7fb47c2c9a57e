/*
 * This is the main window of a device-configuration tool. It loads a simulator project, shows its
 * devices in a project tree and in GOOSE and SMV library trees, and keeps those views in step with
 * events raised elsewhere. The constructor subscribes to static EventUtill events and then runs
 * loadInitial, which creates an empty Project, fills the image lists, reads preferences and starts
 * a one-shot timer and a background worker. The timer or projectLoad opens a modal progress dialog
 * that loads the project. The ProjectOpened event then rebuilds the library trees and the project
 * tree and reads GOOSE mapping files into mappingLst. Shared state lives in the static
 * ProjectUtil.project and Util.preferences, and in the per-tab device-name fields, which are
 * cleared whenever the project or its device list changes.
 */
namespace IED_Config_Tool
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Timers;
    using System.Windows.Forms;
    using System.Xml;

    public partial class frmMain : Form
    {
        /// <summary>
        /// Win32 scroll-position calls; nBar takes SB_HORZ (0) or SB_VERT (1).
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern int GetScrollPos(int hWnd, int nBar);
        [DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        private bool PrjkeyDown;
        private const int SB_HORZ = 0;
        private const int SB_VERT = 1;
        /// <summary>
        /// Static so it can be set before the form exists; projectLoad overwrites it, and
        /// loadInitial and ShowPrg read it.
        /// </summary>
        public static string SIMProjectPath;
        /// <summary>
        /// This timer's Elapsed runs on a thread-pool thread, so its handler marshals to the UI
        /// thread with Invoke.
        /// </summary>
        private System.Timers.Timer tmr = new System.Timers.Timer();
        /// <summary>
        /// Filled by fillIEDMap from iedmap.cfg files; each key is the second '|' field of a
        /// mapping piece and its value is the first.
        /// </summary>
        private Dictionary<string, string> mappingLst = new Dictionary<string, string>();
        private List<TreeNode> listUnMappedBoolNodes = new List<TreeNode>();
        private string iedName = string.Empty;
        private SaveFileDialog saveDialog = new SaveFileDialog();
        private IED_Config_Tool.Serializer<IED_Config_Tool.Project> serializer = new IED_Config_Tool.Serializer<IED_Config_Tool.Project>();
        /// <summary>
        /// Set to false when UpdateTreeView adds a device to the project.
        /// </summary>
        private bool Saved = true;
        private bool SendICD;
        private bool FileNotFound;
        private OpenFileDialog open = new OpenFileDialog();
        private List<treeIndex> treeIndexLst = new List<treeIndex>();
        private int fcdIndex = -1;
        private List<string> smvLeafElements = new List<string>();
        public bool saveStatus;
        private int treeIndex;
        private int SizeofSMV;
        private int SizeofData;
        private ListViewItem itemselected;
        /// <summary>
        /// PropertiesTabIEDName through DatasetTabIEDName are reset to empty together whenever a
        /// project is opened from the recent menu or a device is added.
        /// </summary>
        private string PropertiesTabIEDName = "";
        private string GooseSubTabIEDName = "";
        private string GooseConfigTabIEDName = "";
        private string RCBTabIEDName = "";
        private string DatasetTabIEDName = "";
        private TreeNode nodeReportCB;
        private IED_Config_Tool.ReportControlBlock rcbDisplay;
        private IED_Config_Tool.DynamicPropertyClass displayClass;
        private IED_Config_Tool.ReportControlBlock rcbSelected;
        private string IEDForFetchingProperties = "";
        private bool IEDDataItemDrag;
        private bool check;
        private TreeNode nodeSubscribed;
        private bool bNo;
        private List<string> ipLst = new List<string>();
        private int MaxSelectableStreamItems = 0x10;
        private IContainer components;
        private SplitContainer splitContainer2;
        private TreeView trvProject;
        private Label label4;
        private ContextMenuStrip projectContextMenu;
        private ToolStripMenuItem renameProjectToolStripMenuItem;
        private ToolStripMenuItem addIEDStripMenuItem;
        private TabControl tabMain;
        private TabPage pageGooseSub;
        private SplitContainer splitContainer4;
        private TreeView trvLocalGooseLibrary;
        private ContextMenuStrip GooseReceiveContextMenu;
        private ToolStripMenuItem tsCopy;
        private ContextMenuStrip controlMaping;
        private ToolStripMenuItem tsRemoveMapping;
        private ToolStripMenuItem tsPaste;
        private ErrorProvider errorProvider1;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label14;
        private ContextMenuStrip publicationMenu;
        private ToolStripMenuItem deleteDataItemToolStripMenuItem;
        private TabPage pageDatasetConf;
        private ListView lstViewPublisherConf;
        private ColumnHeader columnCB;
        private ColumnHeader columnDS;
        private ColumnHeader columnMac;
        private ColumnHeader columnVLANID;
        private ColumnHeader columnAPPID;
        private ColumnHeader columnGOOSEID;
        private ColumnHeader columnVLANPriority;
        private Obsaro.GlassButton btnEditGOCB;
        private ColumnHeader columnDesc;
        private ColumnHeader columnConfRevision;
        private ColumnHeader columnMaxTime;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;
        private GroupBox grpGOOSEPub;
        private GroupBox grpGOOSESub;
        private ListView lstViewSubscriberConf;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private ToolTip ToolTipprojectTree;
        private ToolStripSeparator toolStripSeparator8;
        private ColumnHeader columnHeader2;
        private SplitContainer splitContainer7;
        protected ImageList imageListProject;
        protected ImageList imageListGooseLibrary;
        protected ImageList imagelistIEDDataItems;
        private ContextMenuStrip contextMenuStrip1;
        private TreeView trvIEDDataItems;
        private GroupBox groupBox3;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblGooseMapHeader;
        private ToolStripMenuItem exportToolStripMenuItem;
        private Obsaro.GlassButton btnSaveProject;
        private ToolStripMenuItem deleteIEDToolStripMenuItem;
        private TabPage tabPage1;
        private SplitContainer splitContainer3;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private TreeView trvSMVLibrary;
        private TableLayoutPanel tableLayoutPanel3;
        private TreeView trvSMVSubscriber;
        private Label lblSMVHeader;
        private TabPage tabPage2;
        private SplitContainer splitContainer1;
        private GroupBox grpSMVPub;
        private ListView lstSMVPublisher;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private Obsaro.GlassButton btnEditSMVPub;
        private GroupBox grpSMVSub;
        private ListView lstSMVSubscriber;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader21;
        private Obsaro.GlassButton btnEditSMVSub;
        private ContextMenuStrip SMVsubscriptionContextMenu;
        private ToolStripMenuItem tspRemoveSubscription;
        private Label lblProject;
        private Obsaro.GlassButton btnEditsubscriber;
        private BackgroundWorker bgWorker;
        private SplitContainer splitContainer5;
        private Obsaro.GlassButton btnMapLst;
        private Button btnSave;
        private Obsaro.GlassButton btnClear;

        /// <summary>
        /// The handle is created before any event is wired, because Control.Invoke needs a window
        /// handle and the handlers below call Invoke, possibly before the form is shown. The events
        /// are subscribed before loadInitial starts the timer and the worker that can lead to them
        /// being raised.
        /// </summary>
        public frmMain()
        {
            this.InitializeComponent();
            base.CreateHandle();
            EventUtill.IEDAddedToProject += new EventUtill.IEDAdded(this.EventUtill_IEDAddedToProject);
            EventUtill.ProjectOpened += new EventUtill.ProjectOpen(this.EventUtill_ProjectOpened);
            EventUtill.evntExportCID += new EventUtill.delExportCID(this.EventUtill_evntExportCID);
            this.loadInitial();
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match in the recent-projects list, and
        /// false when that list is null.
        /// </summary>
        private bool CheckRecentFile(string File)
        {
            if (Util.preferences.RecentProjects != null)
            {
                for (int i = 0; i < Util.preferences.RecentProjects.Count; i++)
                {
                    if (Util.preferences.RecentProjects[i] == File)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles a click on a recent-project menu entry, where MenuText is the file path. A
        /// missing file is dropped from the list and the preferences are saved. A failed load also
        /// drops the entry. Any exception is swallowed, and the finally block always restores the
        /// cursor.
        /// </summary>
        private void dynamicRecentMenu_DynamicMenuClicked(string MenuText, object Tag)
        {
            try
            {
                base.Cursor = Cursors.WaitCursor;
                if (!File.Exists(MenuText))
                {
                    MessageBox.Show("File not found !", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Util.preferences.RecentProjects.Remove(MenuText);
                    Util.SerializePreference();
                    return;
                }
                // On a successful load, both root nodes are expanded and the first device is
                // selected, taking root 0's first child before root 1's.
                if (this.LoadProjectFile(MenuText))
                {
                    this.PropertiesTabIEDName = "";
                    this.GooseSubTabIEDName = "";
                    this.GooseConfigTabIEDName = "";
                    this.RCBTabIEDName = "";
                    this.DatasetTabIEDName = "";
                    base.Text = ProjectUtil.project.ID + " - Cyrivik IED Configuration Tool";
                    this.trvProject.Nodes[0].ExpandAll();
                    this.trvProject.Nodes[1].ExpandAll();
                    if (this.trvProject.Nodes[0].Nodes.Count > 0)
                    {
                        this.trvProject.SelectedNode = this.trvProject.Nodes[0].Nodes[0];
                    }
                    else if (this.trvProject.Nodes[1].Nodes.Count > 0)
                    {
                        this.trvProject.SelectedNode = this.trvProject.Nodes[1].Nodes[0];
                    }

                    // Clears the GOOSE library mapping icons for the previously selected device,
                    // removes the selected device's own node from that library, and sets icons for
                    // the selected device's mappings.
                    DisplayUtil.ResetMappingIcons(this.trvLocalGooseLibrary, ProjectUtil.LastSelectedIEDName);
                    DisplayUtil.RemoveIEDNode(ProjectUtil.SelctedIEDName, this.trvLocalGooseLibrary);
                    DisplayUtil.SetMappingIcons(this.trvLocalGooseLibrary, ProjectUtil.SelctedIEDName);
                    // A path already in the list is removed and added again so that it moves to
                    // the end. For example, [A, B, C] with B opened becomes [A, C, B]. The list is
                    // saved either way.
                    if (!this.CheckRecentFile(MenuText))
                    {
                        Util.preferences.RecentProjects.Add(MenuText);
                        Util.SerializePreference();
                    }
                    else
                    {
                        Util.preferences.RecentProjects.Remove(MenuText);
                        Util.preferences.RecentProjects.Add(MenuText);
                        Util.SerializePreference();
                    }
                    // Null arguments reuse the project-tree click handler to refresh the views for
                    // the newly selected node, so that handler must accept null sender and args.
                    this.trvProject_MouseClick(null, null);
                }
                else
                {
                    Util.preferences.RecentProjects.Remove(MenuText);
                    Util.SerializePreference();
                }
            }
            catch
            {
            }
            finally
            {
                base.Cursor = Cursors.Default;
            }
        }

        private void EventUtill_evntExportCID(string IEDName)
        {
            this.ExportCIDFile(IEDName);
        }

        /// <summary>
        /// The event can be raised off the UI thread, so the tree update is marshalled with Invoke.
        /// Errors, including an Invoke on a form whose handle is gone, are swallowed.
        /// </summary>
        private void EventUtill_IEDAddedToProject(IED ied)
        {
            try
            {
                this.Invoke((MethodInvoker) delegate {
                    UpdateTreeView(ied);
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// The library trees are rebuilt before the project tree, both on the UI thread. fillIEDMap
        /// then runs on the raising thread because it only reads files and fills mappingLst.
        /// </summary>
        private void EventUtill_ProjectOpened()
        {
            this.Invoke(new MethodInvoker(this.UpdateTreeViewWithProject));
            this.Invoke(new MethodInvoker(this.FillProjectTree));
            this.fillIEDMap();
        }

        /// <summary>
        /// Rebuilds mappingLst from every iedmap.cfg below the simulator project folder. Each
        /// matching element's text is split on "|Primitive|", and the piece before the first
        /// separator is skipped. For example, "h|Primitive|A|B|Primitive|C|D" gives the pieces "h",
        /// "A|B" and "C|D", so the entries are B→A and D→C. A piece with one field throws on
        /// fields[1] and is skipped. A repeated key makes Add throw, which is caught, so the first
        /// value wins. An error outside the inner try, such as a bad file, ends the whole scan with
        /// the entries read so far.
        /// </summary>
        private void fillIEDMap()
        {
            try
            {
                this.mappingLst.Clear();
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the files are not
                // fetched.
                doc.XmlResolver = null;
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/Projects/GOOSESimulation/GOOSESimulation.simprj";
                // The search root is the fixed project file path cut at its last '/', so it is the
                // GOOSESimulation folder. All of its subfolders are searched for files named
                // exactly iedmap.cfg.
                foreach (string fileName in Directory.GetFiles(path.Substring(0, path.LastIndexOf("/")), "iedmap.cfg", SearchOption.AllDirectories))
                {
                    doc.Load(fileName);
                    // local-name() makes the match ignore XML namespaces. The query selects
                    // Private elements whose type attribute is GooseMapping, under
                    // SCL/IED/LDevice.
                    XmlNodeList li = doc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']/*[local-name()='LDevice']/*[local-name()='Private'][@type='GooseMapping']");
                    if (li != null)
                    {
                        string[] separator = new string[] { "|Primitive|" };
                        foreach (XmlNode node in li)
                        {
                            // StringSplitOptions.None keeps empty pieces. An empty field then
                            // fails the IsNullOrEmpty check and is skipped.
                            string[] pieces = node.InnerText.Split(separator, StringSplitOptions.None);
                            int num = 0;
                            foreach (string piece in pieces)
                            {
                                if (num != 0)
                                {
                                    string[] fields = piece.Split(new char[] { '|' });
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(fields[1]) && !string.IsNullOrEmpty(fields[0]))
                                        {
                                            this.mappingLst.Add(fields[1], fields[0]);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    num = 1;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the GOOSESimulation folder path, ending in '/', as SIMProjectPath and opens the
        /// progress dialog under the ID that loadInitial already set.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            this.projectLoad(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/Projects/GOOSESimulation/");
        }

        /// <summary>
        /// Runs once from the constructor. Any exception ends the remaining setup silently.
        /// </summary>
        private void loadInitial()
        {
            try
            {
                // The dataset page is taken off the tab control, but the field still holds it.
                this.tabMain.TabPages.Remove(this.pageDatasetConf);
                ProjectUtil.project = new Project();
                // The ID is the text after the last backslash or slash, so "C:\P\Proj" gives "Proj"
                // and a path ending in a separator gives an empty ID. SIMProjectPath must be set before
                // the form is constructed. If it is null, Substring throws and the rest of this
                // setup is skipped by the catch.
                ProjectUtil.project.ID = SIMProjectPath.Substring(SIMProjectPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                this.lblProject.Text = "Project Name : " + ProjectUtil.project.ID;
                this.LoadImageListProject();
                this.LoadImageList3();
                this.LoadImageListIEDItems();
                // When no saved preferences can be read, the existing Util.preferences object is
                // kept.
                Util.preferences = Util.DeSerializePreference() ?? Util.preferences;
                this.tmr.Elapsed += new ElapsedEventHandler(this.tmr_Elapsed);
                // The timer is started only when a path is set. Its first tick opens the load
                // dialog once.
                if (SIMProjectPath.Length > 0)
                {
                    this.tmr.Start();
                }
                // Watches for the main program's request to save the mapping (mappingsave.cfg).
                this.bgWorker.RunWorkerAsync();
                // ProjectPath is always this fixed file under the user's Documents folder,
                // whatever SIMProjectPath holds.
                ProjectUtil.project.ProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Obsaro/IED Simulator/Projects/GOOSESimulation/GOOSESimulation.simprj";
            }
            catch
            {
            }
        }

        /// <summary>
        /// The order of these images sets their indexes, and tree nodes refer to images by index.
        /// For example, UpdateTreeView gives new device nodes index 2. Indexes 0, 2 and 5 share one
        /// image.
        /// </summary>
        private void LoadImageListProject()
        {
            this.imageListProject.Images.Add(IED_Config_Tool.Properties.Resources.remotenew1);
            this.imageListProject.Images.Add(IED_Config_Tool.Properties.Resources.remotenew);
            this.imageListProject.Images.Add(IED_Config_Tool.Properties.Resources.remotenew1);
            this.imageListProject.Images.Add(IED_Config_Tool.Properties.Resources.information);
            this.imageListProject.Images.Add(IED_Config_Tool.Properties.Resources.Errornew);
            this.imageListProject.Images.Add(IED_Config_Tool.Properties.Resources.remotenew1);
            this.imageListProject.Images.Add(IED_Config_Tool.Properties.Resources.mapoff);
            this.imageListProject.Images.Add(IED_Config_Tool.Properties.Resources.MappOn);
        }

        /// <summary>
        /// The order sets the image indexes used by the GOOSE and SMV library nodes. From index 5
        /// to 34, each data-type icon comes as a consecutive off/on pair, such as boff at 5 and
        /// bonn at 6. Inserting an image shifts every later index.
        /// </summary>
        private void LoadImageList3()
        {
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.G);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.DS);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.DS);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.DO);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.DO);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.boff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.bonn);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.toff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.ton);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.qoff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.qon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.foff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.fon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.ioff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.ion);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.eoff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.eon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.coff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.coon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources._struct);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources._struct);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.ooff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.oOn);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.soff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.son);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.dpoff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.dpon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.tcoff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.tcon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.etoff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.eton);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.uoff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.uon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.unoff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.unon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.LN);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.fc);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.fcd);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.fcdoff);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.fcdon);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.IED);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.smv);
            this.imageListGooseLibrary.Images.Add(IED_Config_Tool.Properties.Resources.ap);
        }

        /// <summary>
        /// Indexes 1 to 37 hold the same kinds as the library list. Where that list has an off/on
        /// pair, this list repeats one plain icon, so a node's index works in either list. Index 0
        /// differs (LD here), and so do indexes 38 and up.
        /// </summary>
        private void LoadImageListIEDItems()
        {
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.LD);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.DS);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.DS);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.DO);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.DO);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.b);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.b);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.t);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.t);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.q);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.q);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.f);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.f);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.i);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.i);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.e);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.e);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.c);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.c);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources._struct);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources._struct);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.o);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.o);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.s);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.s);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.dp);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.dp);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.tc);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.tc);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.et);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.et);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.u);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.u);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.unknown);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.unknown);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.LN);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.fc);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.fcd);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.BR);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.UR);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.LD);
            this.imagelistIEDDataItems.Images.Add(IED_Config_Tool.Properties.Resources.ap);
        }

        /// <summary>
        /// Sets the static path and shows the load dialog on the UI thread. Invoke blocks the
        /// caller until the modal dialog closes, and any exception is swallowed.
        /// </summary>
        public void projectLoad(string filePath)
        {
            try
            {
                SIMProjectPath = filePath;
                this.Invoke(new MethodInvoker(this.ShowPrg));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Like the other overload, but it also replaces the project ID that the dialog receives.
        /// </summary>
        public void projectLoad(string _IEDPath, string ProjectName)
        {
            try
            {
                SIMProjectPath = _IEDPath;
                ProjectUtil.project.ID = ProjectName;
                this.Invoke(new MethodInvoker(this.ShowPrg));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Linear, case-sensitive search by device name. ProjectUtil.project and its IEDs list must
        /// not be null.
        /// </summary>
        public static bool IsIEDNamePresentInProject(string IEDName)
        {
            for (int i = 0; i < ProjectUtil.project.IEDs.Count; i++)
            {
                if (ProjectUtil.project.IEDs[i].IEDName == IEDName)
                {
                    return true;
                }
            }
            return false;
        }

        private void RemoveMappingofIED(List<VI> mapped81850, string IEDName)
        {
        }

        /// <summary>
        /// The progress dialog is modal, so the UI thread waits here while the project is loaded
        /// from SIMProjectPath under the current ID.
        /// </summary>
        private void ShowPrg()
        {
            new frmProgress { IEDPath = SIMProjectPath, ProjectName = ProjectUtil.project.ID, mode = frmProgress.Mode.LoadFromFile, StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        /// <summary>
        /// Disabling the timer first makes it fire only once, since a System.Timers.Timer repeats
        /// by default. The dialog is shown through Invoke because this handler runs off the UI
        /// thread.
        /// </summary>
        private void tmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.tmr.Enabled = false;
            this.Invoke(new MethodInvoker(this.ShowPrg));
        }

        /// <summary>
        /// Adds a device to the project and the UI on the UI thread. A local device first gets
        /// eight streams named "SMV Stream 1" to "SMV Stream 8". Local devices go under root node 0
        /// and others under root node 1, keyed and labelled by IEDName with image 2, and the new
        /// node becomes the selection.
        /// </summary>
        private void UpdateTreeView(IED ied)
        {
            if (ied.Type == IED.IEDType.Local)
            {
                for (int i = 1; i <= 8; i++)
                {
                    SMVStream stream = new SMVStream {
                        Name = "SMV Stream " + i
                    };
                    ied.smvStream.Add(stream);
                }
            }
            ProjectUtil.project.IEDs.Add(ied);
            // Builds the device's GOOSE and SMV nodes before the library trees are adjusted below.
            DisplayUtil.UpdateIEDNode(ied);
            this.Saved = false;
            this.PropertiesTabIEDName = "";
            this.GooseSubTabIEDName = "";
            this.GooseConfigTabIEDName = "";
            this.RCBTabIEDName = "";
            this.DatasetTabIEDName = "";
            if (ied.Type == IED.IEDType.Local)
            {
                this.trvProject.Nodes[0].Nodes.Add(ied.IEDName, ied.IEDName, 2, 2);
                this.trvProject.Nodes[0].Expand();
                this.trvProject.SelectedNode = this.trvProject.Nodes[0].Nodes[this.trvProject.Nodes[0].Nodes.Count - 1];
            }
            else
            {
                this.trvProject.Nodes[1].Nodes.Add(ied.IEDName, ied.IEDName, 2, 2);
                this.trvProject.Nodes[1].Expand();
                this.trvProject.SelectedNode = this.trvProject.Nodes[1].Nodes[this.trvProject.Nodes[1].Nodes.Count - 1];
            }
            // The library trees are adjusted only once the project has at least two devices. The
            // selected device's own node is taken out of both libraries, the last selected
            // device's node is put back, and the GOOSE mapping icons are moved to the selected
            // device.
            if (ProjectUtil.project.IEDs.Count > 1)
            {
                DisplayUtil.ResetMappingIcons(this.trvLocalGooseLibrary, ProjectUtil.LastSelectedIEDName);
                DisplayUtil.RemoveIEDNode(ProjectUtil.SelctedIEDName, this.trvLocalGooseLibrary);
                DisplayUtil.AddLastIED(ProjectUtil.LastSelectedIEDName, this.trvLocalGooseLibrary);
                DisplayUtil.RemoveIEDNode(ProjectUtil.SelctedIEDName, this.trvSMVLibrary);
                DisplayUtil.AddLastIED(ProjectUtil.LastSelectedIEDName, this.trvSMVLibrary);
                DisplayUtil.SetMappingIcons(this.trvLocalGooseLibrary, ProjectUtil.SelctedIEDName);
            }
            // Null arguments refresh the views for the node selected above.
            this.trvProject_MouseClick(null, null);
        }

        /// <summary>
        /// Rebuilds both library trees from the nodes each device already holds, with
        /// BeginUpdate/EndUpdate suppressing redraw until the rebuild ends. For local devices,
        /// mapped inputs that point at a device no longer in the project are removed.
        /// </summary>
        private void UpdateTreeViewWithProject()
        {
            this.trvLocalGooseLibrary.BeginUpdate();
            this.trvLocalGooseLibrary.Nodes.Clear();
            this.trvSMVLibrary.BeginUpdate();
            this.trvSMVLibrary.Nodes.Clear();
            for (int i = 0; i < ProjectUtil.project.IEDs.Count; i++)
            {
                DisplayUtil.UpdateIEDNode(ProjectUtil.project.IEDs[i]);
                this.trvLocalGooseLibrary.Nodes.Add(ProjectUtil.project.IEDs[i].IEDNodeGOOSE);
                this.trvSMVLibrary.Nodes.Add(ProjectUtil.project.IEDs[i].IEDNodeSMV);
                if ((ProjectUtil.project.IEDs[i].Type == IED.IEDType.Local) && (ProjectUtil.project.IEDs[i].MappedIEC61850Inputs != null))
                {
                    for (int j = 0; j < ProjectUtil.project.IEDs[i].MappedIEC61850Inputs.Count; j++)
                    {
                        if (ProjectUtil.project.IEDs[i].MappedIEC61850Inputs[j].IsMapped && !IsIEDNamePresentInProject(ProjectUtil.project.IEDs[i].MappedIEC61850Inputs[j].MappedIED))
                        {
                            // After RemoveAt the next entry shifts down to j, so j-- makes the
                            // loop visit it. For example, with stale entries at 2 and 3, removing
                            // 2 moves the old 3 to 2, and it is checked next.
                            ProjectUtil.project.IEDs[i].MappedIEC61850Inputs.RemoveAt(j);
                            j--;
                        }
                    }
                }
                // An SMV stream subscribed to a device no longer in the project is unmapped, as
                // Remove Subscription does.
                foreach (SMVStream stream in ProjectUtil.project.IEDs[i].smvStream)
                {
                    if (stream.IsMapped && !IsIEDNamePresentInProject(stream.MappedIED))
                    {
                        stream.IsMapped = false;
                        stream.MappedCB = null;
                        stream.MappedIED = "";
                        stream.Values.Clear();
                    }
                }
            }
            this.trvLocalGooseLibrary.EndUpdate();
            this.trvLocalGooseLibrary.Refresh();
            this.trvSMVLibrary.EndUpdate();
            this.trvSMVLibrary.Refresh();
        }
    }
}
