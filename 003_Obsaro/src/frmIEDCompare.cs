/*
 * Shows one IED's GOOSE and GSSE datasets in an upper tree list and the items of the selected
 * dataset in a lower one, split by a horizontal splitter. AddDatasetInListView fills the upper
 * tree from an IED model. LoadIEDFromFile builds the IED from an SCL file instead and hands it to
 * a temporary frmSubstation, which fills the tree and returns a result StringBuilder.
 * SetBackColorOfActaulIEDList then colours the other window's tree by compare status. Splitter
 * moves and dataset selections go to a frmIEDCompareContainer six parent levels up, and
 * m_NeedToInvokeMethod mutes splitter forwarding while the splitter is moved in code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
    public class frmIEDCompare : Form
    {
        /// <summary>
        /// Read by spltrSubstation_SplitterMoved. It is false only inside the SplitterPanelHeight
        /// setter, so a move made in code is not passed back to the container.
        /// </summary>
        bool m_NeedToInvokeMethod;
        /// <summary>
        /// Shared state from the constructor. It supplies the application log, the capability
        /// helper and the tree display and colouring helpers used below.
        /// </summary>
        GlobalVariables m_GlobalVars;
        private IContainer components;
        private SplitContainer spltrSubstation;
        private GradientTableLayoutPanel gradientTableLayoutPanel4;
        private GradientTableLayoutPanel gradientTableLayoutPanel5;
        private Panel panel2;
        private TreelistVew tlstvDataset;
        private GradientTableLayoutPanel gradientTableLayoutPanel13;
        private Label label2;
        private TableLayoutPanel tableLayoutPanel2;
        private TreelistVew tlstvDataItems;
        private ImageList imageList2;
        private ImageList imageList1;
        /// <summary>
        /// Prefix of the warning LoadIEDFromFile shows when no ConnectedAP matches. The IED name is
        /// appended after it in quotes, and SetCultureInfo replaces the default text with a
        /// localized string.
        /// </summary>
        string sIEDMismatchMsg = "Could not compare. Loaded ICD file does not contain matching IED with ";

        /// <summary>
        /// InitializeComponent must run before SetCultureInfo, because SetCultureInfo writes
        /// headers of columns the designer code creates.
        /// </summary>
        public frmIEDCompare(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            m_NeedToInvokeMethod = true;
            SetCultureInfo();
        }

        /// <summary>
        /// Column indexes here assume the 13 dataset columns and 3 item columns built in
        /// InitializeComponent. Any exception, such as a missing resource file, is logged, and the
        /// headers not yet reached keep their designer text.
        /// </summary>
        public void SetCultureInfo()
        {
            try
            {
                var rm = new System.Resources.ResourceManager(GStaticVars.GetLanguageResourceFile("frmGOOSEConf"), typeof(frmParent).Assembly);

                label2.Text = rm.GetString("MsgDetls");
                tlstvDataset.MergeColumns[0].Text = rm.GetString("String508");
                tlstvDataset.Columns[0].HeaderText = rm.GetString("SubMessg");
                tlstvDataset.Columns[1].HeaderText = rm.GetString("String1");
                tlstvDataset.Columns[2].HeaderText = rm.GetString("String2");
                tlstvDataset.Columns[3].HeaderText = rm.GetString("String3");
                // These two headers are literal and are not taken from either resource file.
                tlstvDataset.Columns[4].HeaderText = "GOOSE App ID";
                tlstvDataset.Columns[5].HeaderText = "ID";
                tlstvDataset.Columns[6].HeaderText = rm.GetString("String4");

                tlstvDataItems.Columns[0].HeaderText = rm.GetString("StructureHead");
                tlstvDataItems.Columns[1].HeaderText = rm.GetString("String9");
                tlstvDataItems.Columns[2].HeaderText = rm.GetString("String11");

                // The strings above come from the shared frmGOOSEConf resources. The entries below
                // come from this form's own file.
                rm = null;
                // A second manager reads this form's resource file. The first reference is dropped
                // before the new one is created.
                rm = new System.Resources.ResourceManager(GStaticVars.GetLanguageResourceFile("frmIEDCompare"), typeof(frmIEDCompare).Assembly);

                tlstvDataset.Columns[7].HeaderText = rm.GetString("DtstMac");
                tlstvDataset.Columns[8].HeaderText = rm.GetString("NeedComm");
                tlstvDataset.Columns[9].HeaderText = rm.GetString("ConfigRev");
                tlstvDataset.Columns[10].HeaderText = rm.GetString("String13");
                tlstvDataset.Columns[11].HeaderText = rm.GetString("String14");
                tlstvDataset.Columns[12].HeaderText = rm.GetString("String15");

                // This appends to the header set from the first file a few lines above, so it must
                // run after that assignment.
                tlstvDataItems.Columns[0].HeaderText = tlstvDataItems.Columns[0].HeaderText + "/" + rm.GetString("TypeMismatchMsg2");
                // Publishes the localized texts into static fields of GStaticVars, where other
                // code can read them.
                GStaticVars.sDtstNeedComm = rm.GetString("NeedComm");
                GStaticVars.sDtstConfigRev = rm.GetString("ConfigRev");
                GStaticVars.sDtstGooseAPPID = "GOOSE App ID";

                sIEDMismatchMsg = rm.GetString("String9");

                // The capability helper may not exist yet, so its culture is refreshed only when
                // it is present.
                if (m_GlobalVars.m_IEDCapabilityHlpr != null)
                {
                    m_GlobalVars.m_IEDCapabilityHlpr.SetCultureInfo();
                }
                rm = null;
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Set culture", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// The getter reads the upper panel's height. The setter clears the forwarding flag, moves
        /// the splitter, holds the calling thread for 50 ms, then turns forwarding back on.
        /// </summary>
        public int SplitterPanelHeight
        {
            get
            {
                return spltrSubstation.Panel1.Height;
            }
            set
            {
                m_NeedToInvokeMethod = false;
                spltrSubstation.SplitterDistance = value;
                System.Threading.Thread.Sleep(50);
                m_NeedToInvokeMethod = true;
            }
        }

        /// <summary>
        /// Passes straight through to the splitter's own IsSplitterFixed setting.
        /// </summary>
        public bool IsSplitterFixed
        {
            set
            {
                spltrSubstation.IsSplitterFixed = value;
            }
            get
            {
                return spltrSubstation.IsSplitterFixed;
            }
        }

        public void ExpandAllDataset()
        {
            tlstvDataset.ExpandAll();
        }

        /// <summary>
        /// Also empties the item tree, then redraws the dataset tree.
        /// </summary>
        public void CollapseAllDataset()
        {
            tlstvDataset.CollapseAll();
            tlstvDataItems.Nodes.Clear();
            tlstvDataset.RefreshControl();
        }

        /// <summary>
        /// This assumes the form sits exactly six parents below a frmIEDCompareContainer. The
        /// argument is false for the instance named "m_IEDCompareFileForm" and true for any other,
        /// so the container can tell the two forms apart.
        /// </summary>
        private void spltrSubstation_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (m_NeedToInvokeMethod == true)
            {
                if (this.Name.Equals("m_IEDCompareFileForm"))
                {
                    (this.Parent.Parent.Parent.Parent.Parent.Parent as frmIEDCompareContainer).SplitterValueChanged(false);
                }
                else
                {
                    (this.Parent.Parent.Parent.Parent.Parent.Parent as frmIEDCompareContainer).SplitterValueChanged(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the upper tree with one disabled root per logical device. Each root's text is
        /// the IED name joined to the LD name, for example "IED1" + "LD0" gives "IED1LD0". Only
        /// datasets with a control block become children, each tagged with its DataSet.
        /// </summary>
        public void AddDatasetInListView(IED DisplayedIED)
        {
            try
            {
                TreeListNode LDeviceNode = null, ChildNode = null;
                tlstvDataset.Nodes.Clear();
                // EndUpdate sits after the catch, so the tree resumes drawing even when an
                // exception is logged part way through.
                tlstvDataset.BeginUpdate();
                foreach (LogicalDevice LD in DisplayedIED)
                {
                    LDeviceNode = new TreeListNode(tlstvDataset, DisplayedIED.Name + LD.LDName, 2);
                    LDeviceNode.Tag = "LogicalDevice";
                    // These IsDisplayed flags on the model objects are set as nodes are created.
                    LD.IsDisplayed = true;
                    LDeviceNode.EnableNode = false;

                    for (int i = 0; i < LD.Datasets.Count; i++)
                    {
                        if (LD.Datasets[i].HasControlBlock == true)
                        {
                            // The twelve values line up with the headers of columns 1 to 12.
                            // Element 7, the MAC address, falls under the DtstMac header.
                            ChildNode = new TreeListNode(tlstvDataset, LDeviceNode, LD.Datasets[i].DataSetName, 6,
                                                        new string[]
                                                                {LD.Datasets[i].ControlBlockRef,
                                                                LD.Datasets[i].DataSetName,
                                                                LD.Datasets[i].ApplicationID,
                                                                LD.Datasets[i].GooseAPPID,
                                                                LD.Datasets[i].VLANID,
                                                                LD.Datasets[i].VLANPriority,
                                                                LD.Datasets[i].DestMACAddress,
                                                                LD.Datasets[i].NeedCommissioning.ToString(),
                                                                LD.Datasets[i].ConfigRev,
                                                                LD.Datasets[i].MinTime,
                                                                LD.Datasets[i].Multipler,
                                                                LD.Datasets[i].MaxTime
                                                                });

                            ChildNode.Tag = LD.Datasets[i];
                            if (LD.Datasets[i].IsDisplayed == false)
                            {
                                LD.Datasets[i].IsDisplayed = true;
                            }
                        }
                    }

                    // A GSSE dataset is added only while its IsDisplayed flag is false, and adding
                    // it sets the flag. Each GSSE dataset therefore appears once, under the first
                    // logical-device root processed, unless it was already flagged before this
                    // call.
                    foreach (DataSet DS in DisplayedIED.GSSEDatasets)
                    {
                        if (DS.IsDisplayed == false)
                        {
                            DS.IsDisplayed = true;
                            // GSSE nodes get the text "(GSSE)", image 2 and only five column
                            // values.
                            ChildNode = new TreeListNode(tlstvDataset, LDeviceNode, "(GSSE)", 2,
                                                         new string[]
                                                                {DS.ControlBlockRef,
                                                                DS.DataSetName,
                                                                DS.ApplicationID,
                                                                DS.VLANID,
                                                                DS.VLANPriority
                                                            });
                            ChildNode.Tag = DS;
                        }
                    }
                    // The root is added to the tree after its children are attached.
                    tlstvDataset.Nodes.AddNode(LDeviceNode);
                }
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("IED comparison window-Add dataset in treelistview", ex.Message, AppLog.LogTypes.AppError);
            }
            tlstvDataset.EndUpdate();
        }

        /// <summary>
        /// The item tree is always cleared first. When nothing is selected, or the node carries no
        /// DataSet tag (such as the "LogicalDevice" roots), only the empty tree is redrawn and the
        /// method returns.
        /// </summary>
        private void tlstvDataset_AfterSelect(object Sender, TreeListNodeEvent evnts)
        {
            try
            {
                tlstvDataItems.Nodes.Clear();
                if (tlstvDataset.SelectedNode == null)
                {
                    tlstvDataItems.RefreshControl();
                    return;
                }
                if (evnts.Node == null)
                {
                    tlstvDataItems.RefreshControl();
                    return;
                }
                if (evnts.Node.Tag == null)
                {
                    tlstvDataItems.RefreshControl();
                    return;
                }

                DataSet DisplayedDataset;
                DisplayedDataset = evnts.Node.Tag as DataSet;

                if (DisplayedDataset == null)
                {
                    tlstvDataItems.RefreshControl();
                    return;
                }
                // Fills the lower tree with the selected dataset's items through the shared
                // helper.
                m_GlobalVars.DisplayDatasetItemInTreeListView(tlstvDataItems, DisplayedDataset, 2, 2, null);

                // The container gets the selected node's dataset, or null if that node is not
                // tagged with a DataSet.
                if (tlstvDataset.SelectedNode.Tag is DataSet)
                {
                    ((this.Parent.Parent.Parent.Parent.Parent.Parent as frmIEDCompareContainer) as frmIEDCompareContainer).FillMessageList(tlstvDataset.SelectedNode.Tag as DataSet);
                }
                else
                {
                    ((this.Parent.Parent.Parent.Parent.Parent.Parent as frmIEDCompareContainer) as frmIEDCompareContainer).FillMessageList(null);
                }
                return;
            }
            catch (Exception ex)
            {
                // Errors here go to LogUtils instead of the application log used elsewhere in this
                // form.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the StringBuilder from frmSubstation.AddDatasetInListView, with any additions
        /// from SetBackColorOfActaulIEDList. It returns null when nothing matched, when the helper
        /// returned no IED, or after a logged exception.
        /// </summary>
        public System.Text.StringBuilder LoadIEDFromFile(string FileName, string IEDName, IED ActaulIED, frmIEDCompare ActaulIEDWIndow)
        {
            try
            {
                string IPAddress = "";
                string XMLFilePath = FileName;
                // This changes the process-wide current directory to the user's documents folder.
                // A relative FileName is then resolved against that folder.
                System.Environment.CurrentDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                XmlDocument XMLDoc = new XmlDocument();
                // With no resolver, XmlDocument does not fetch external DTDs or entities while
                // loading.
                XMLDoc.XmlResolver = null;
                XMLDoc.Load(XMLFilePath);

                // local-name() lets the path match the SCL elements whatever namespace the file
                // declares.
                var xPathUpd = "/*[local-name()='SCL']/*[local-name()='Communication']/*[local-name()='SubNetwork']/*[local-name()='ConnectedAP']";
                XmlNodeList NList = XMLDoc.SelectNodes(xPathUpd);
                // This collects every child of GOOSE except Address, across all ConnectedAP
                // elements, not only the matched IED's.
                XmlNodeList gooseCB = XMLDoc.SelectNodes(xPathUpd + @"/*[local-name()='GSE']/*[local-name()!='Address']");


                IED xmlIED = null;
                bool IPAddressesNeeded = false, IEDLoaded = false;
                XmlNode addressNode = null;
                System.Text.StringBuilder xmlBldr = null;

                for (int i = 0; i < NList.Count; i++)
                {
                    // A ConnectedAP without an iedName attribute makes the indexer return null.
                    // Reading Value then throws, and the whole load is logged and returns null.
                    if (NList.Item(i).Attributes["iedName"].Value != null)
                    {
                        // Matching is case-insensitive containment in either direction. A request
                        // for "ied1" matches "IED1_A", and so does "IED". The first match in
                        // document order wins because of the breaks below.
                        if (NList.Item(i).Attributes["iedName"].Value.ToUpper().Contains(IEDName.ToUpper()) || IEDName.ToUpper().Contains(NList.Item(i).Attributes["iedName"].Value.ToUpper()))
                        {
                            // The IP address is taken from the Address P element whose type is IP.
                            // It stays empty when that element is missing.
                            addressNode = NList.Item(i).SelectSingleNode("*[local-name()='Address']/*[local-name()='P'][@type='IP']");
                            if (addressNode != null)
                            {
                                IPAddress = addressNode.InnerText;
                            }

                            IEDLoaded = true;
                            System.Threading.Thread.Sleep(1);
                            xmlIED = m_GlobalVars.m_IEDCapabilityHlpr.GetIEDCapability(XMLFilePath, NList.Item(i).Attributes["iedName"].Value, NList.Item(i).Attributes["iedName"].Value, NList.Item(i).Attributes["apName"].Value, IPAddress, IPAddressesNeeded, true, true, true, gooseCB, 0, "");
                            // A null result stops the search, but IEDLoaded is already true. No
                            // warning is shown and the method returns null.
                            if (xmlIED == null)
                            {
                                break;
                            }
                            xmlIED.IPAddress = IPAddress;
                            break;
                        }
                    }
                }

                // The warning appears only when no iedName matched at all.
                if (!IEDLoaded)
                {
                    MessageBox.Show(sIEDMismatchMsg + " '" + IEDName + "'", frmParent.WarningMsgMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                XMLDoc = null;

                if (xmlIED != null)
                {
                    // The temporary form is used only for its AddDatasetInListView. That call
                    // writes into this form's dataset tree against ActaulIED, and the form is
                    // disposed afterwards.
                    frmSubstation tmpForm = new frmSubstation(m_GlobalVars, true);
                    tlstvDataItems.Nodes.Clear();

                    xmlBldr = tmpForm.AddDatasetInListView(tlstvDataset, xmlIED, ActaulIED);
                    // ActaulIEDWIndow is another compare form. It recolours its own tree and may
                    // append missing-dataset lines to xmlBldr through the ref.
                    if (ActaulIEDWIndow != null)
                    {
                        ActaulIEDWIndow.SetBackColorOfActaulIEDList(ActaulIED, ref xmlBldr);
                    }
                    tmpForm.Dispose();
                }

                // Forces a full garbage collection after the parsed document is released.
                GC.Collect();
                return xmlBldr;
            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Load local config", ex.Message, AppLog.LogTypes.AppError);
            }
            return null;
        }

        /// <summary>
        /// With a null IED nothing is coloured and nothing is appended. Otherwise the tree must
        /// have at least one root, because the first root is read without a check.
        /// </summary>
        public void SetBackColorOfActaulIEDList(IED ActaulIED, ref System.Text.StringBuilder strBldrResult)
        {
            if (ActaulIED == null)
            {
                return;
            }

            // This assumes the tree has at least one root node. Logical devices are looked up
            // among the root nodes, then among the children of the first root.
            TreeListNode NodeToUpdate = tlstvDataset.Nodes[0];
            // The first root takes the colour of the whole IED's compare status.
            m_GlobalVars.SetNodeBackColor(NodeToUpdate, ActaulIED.CompareStatus);
            TreeListNode LDNode = null;
            TreeListNode DSNode = null;
            foreach (LogicalDevice LD in ActaulIED)
            {
                // LD nodes are looked up by the same name-plus-LD text used when building the
                // tree. The search goes first among the roots, then among the first root's
                // children.
                LDNode = FindRootNode(ActaulIED.Name + LD.LDName) ?? FindChildNode(NodeToUpdate, ActaulIED.Name + LD.LDName);
                if (LDNode != null)
                {
                    m_GlobalVars.SetNodeBackColor(LDNode, LD.CompareStatus);
                    foreach (DataSet DS in LD.Datasets)
                    {
                        // Only datasets with a control block are checked, matching the rule used
                        // when nodes are created.
                        if (DS.HasControlBlock == true)
                        {
                            DSNode = FindChildNode(LDNode, DS.DataSetName);
                            if (DSNode != null)
                            {
                                m_GlobalVars.SetNodeBackColor(DSNode, DS.CompareStatus);
                            }
                            else
                            {
                                // A dataset missing from the tree adds one line that starts with
                                // "0||" and quotes the dataset reference.
                                strBldrResult.Append("0||" + GStaticVars.sDtstMsg1 + ". '" + DS.DataSetRef + "'" + GStaticVars.sDtstMsg2 + " --" + Environment.NewLine);
                            }
                        }
                    }
                }
            }
            tlstvDataset.RefreshControl();
        }

        /// <summary>
        /// Compares names ignoring case under the current culture, and returns the first match or
        /// null.
        /// </summary>
        private TreeListNode FindRootNode(string Text)
        {
            foreach (TreeListNode node in tlstvDataset.Nodes)
            {
                if (node.Text.Equals(Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the parent has no child collection or an empty one. Otherwise it
        /// searches only direct children, ignoring case.
        /// </summary>
        private TreeListNode FindChildNode(TreeListNode ParentNode, string Text)
        {
            if (ParentNode.ChildNode == null)
            {
                return null;
            }
            if (ParentNode.ChildNode.Count == 0)
            {
                return null;
            }
            foreach (TreeListNode node in ParentNode.ChildNode)
            {
                if (node.Text.Equals(Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Disposes the designer container, which owns both image lists, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the splitter layout. The upper panel holds the dataset tree with 13 columns,
        /// where columns 5 and 6 sit under a merged "VLan settings" header. The lower panel holds a
        /// title label over the 3-column item tree.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            TreeListColumn treeListColumn1 = new TreeListColumn();
            TreeListColumn treeListColumn2 = new TreeListColumn();
            TreeListColumn treeListColumn3 = new TreeListColumn();
            TreeListColumn treeListColumn4 = new TreeListColumn();
            TreeListColumn treeListColumn5 = new TreeListColumn();
            TreeListColumn treeListColumn6 = new TreeListColumn();
            TreeListColumn treeListColumn7 = new TreeListColumn();
            TreeListColumn treeListColumn8 = new TreeListColumn();
            TreeListColumn treeListColumn9 = new TreeListColumn();
            TreeListColumn treeListColumn10 = new TreeListColumn();
            TreeListColumn treeListColumn11 = new TreeListColumn();
            TreeListColumn treeListColumn12 = new TreeListColumn();
            TreeListColumn treeListColumn13 = new TreeListColumn();
            MergeColumn mergeColumn1 = new MergeColumn();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmIEDCompare));
            TreeListColumn treeListColumn14 = new TreeListColumn();
            TreeListColumn treeListColumn15 = new TreeListColumn();
            TreeListColumn treeListColumn16 = new TreeListColumn();
            spltrSubstation = new SplitContainer();
            gradientTableLayoutPanel4 = new GradientTableLayoutPanel();
            gradientTableLayoutPanel5 = new GradientTableLayoutPanel();
            panel2 = new Panel();
            tlstvDataset = new TreelistVew();
            imageList2 = new ImageList(components);
            gradientTableLayoutPanel13 = new GradientTableLayoutPanel();
            label2 = new Label();
            tableLayoutPanel2 = new TableLayoutPanel();
            tlstvDataItems = new TreelistVew();
            imageList1 = new ImageList(components);
            spltrSubstation.Panel1.SuspendLayout();
            spltrSubstation.Panel2.SuspendLayout();
            spltrSubstation.SuspendLayout();
            gradientTableLayoutPanel4.SuspendLayout();
            gradientTableLayoutPanel5.SuspendLayout();
            panel2.SuspendLayout();
            gradientTableLayoutPanel13.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // spltrSubstation
            // 
            spltrSubstation.BackColor = Color.SteelBlue;
            spltrSubstation.Dock = DockStyle.Fill;
            spltrSubstation.Location = new Point(0, 0);
            spltrSubstation.Margin = new Padding(0);
            spltrSubstation.Name = "spltrSubstation";
            spltrSubstation.Orientation = Orientation.Horizontal;
            spltrSubstation.Panel1.Controls.Add(gradientTableLayoutPanel4);
            spltrSubstation.Panel2.Controls.Add(gradientTableLayoutPanel13);
            spltrSubstation.Size = new Size(1208, 649);
            spltrSubstation.SplitterDistance = 304;
            spltrSubstation.TabIndex = 19;
            spltrSubstation.SplitterMoved += new SplitterEventHandler(spltrSubstation_SplitterMoved);
            // 
            // gradientTableLayoutPanel4
            // 
            gradientTableLayoutPanel4.BackColor = Color.Gray;
            gradientTableLayoutPanel4.ColumnCount = 1;
            gradientTableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            gradientTableLayoutPanel4.Controls.Add(gradientTableLayoutPanel5, 0, 0);
            gradientTableLayoutPanel4.Dock = DockStyle.Fill;
            gradientTableLayoutPanel4.GradientAngle = 90f;
            gradientTableLayoutPanel4.GradientFirstColor = Color.White;
            gradientTableLayoutPanel4.GradientSecondColor = Color.Black;
            gradientTableLayoutPanel4.Location = new Point(0, 0);
            gradientTableLayoutPanel4.Name = "gradientTableLayoutPanel4";
            gradientTableLayoutPanel4.RowCount = 1;
            gradientTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            gradientTableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 304f));
            gradientTableLayoutPanel4.Size = new Size(1208, 304);
            gradientTableLayoutPanel4.TabIndex = 20;
            // 
            // gradientTableLayoutPanel5
            // 
            gradientTableLayoutPanel5.BackColor = Color.Transparent;
            gradientTableLayoutPanel5.ColumnCount = 1;
            gradientTableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            gradientTableLayoutPanel5.Controls.Add(panel2, 0, 0);
            gradientTableLayoutPanel5.Dock = DockStyle.Fill;
            gradientTableLayoutPanel5.GradientAngle = 90f;
            gradientTableLayoutPanel5.GradientFirstColor = Color.WhiteSmoke;
            gradientTableLayoutPanel5.GradientSecondColor = Color.FromArgb(157, 185, 235);
            gradientTableLayoutPanel5.Location = new Point(0, 0);
            gradientTableLayoutPanel5.Margin = new Padding(0);
            gradientTableLayoutPanel5.Name = "gradientTableLayoutPanel5";
            gradientTableLayoutPanel5.RowCount = 1;
            gradientTableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            gradientTableLayoutPanel5.Size = new Size(1208, 304);
            gradientTableLayoutPanel5.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Controls.Add(tlstvDataset);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new Size(1202, 298);
            panel2.TabIndex = 5;
            // 
            // tlstvDataset
            // 
            tlstvDataset.BackColor = Color.AliceBlue;
            treeListColumn1.BackColor = Color.White;
            treeListColumn1.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn1.ColVisible = true;
            treeListColumn1.DefaultText = "";
            treeListColumn1.DropDownValues = null;
            treeListColumn1.EnableSorting = false;
            treeListColumn1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn1.ForeColor = Color.Black;
            treeListColumn1.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn1.HeaderText = "Substation messages";
            treeListColumn1.Name = "NodeColumn";
            treeListColumn1.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn1.TextHAlign = HorizontalAlignment.Left;
            treeListColumn1.Width = 180;
            treeListColumn2.BackColor = Color.White;
            treeListColumn2.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn2.ColVisible = false;
            treeListColumn2.DefaultText = "";
            treeListColumn2.DropDownValues = null;
            treeListColumn2.EnableSorting = false;
            treeListColumn2.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn2.ForeColor = Color.Black;
            treeListColumn2.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn2.HeaderText = "CB ref.";
            treeListColumn2.Name = "Column4";
            treeListColumn2.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn2.TextHAlign = HorizontalAlignment.Left;
            treeListColumn2.Width = 150;
            treeListColumn3.BackColor = Color.White;
            treeListColumn3.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn3.ColVisible = false;
            treeListColumn3.DefaultText = "";
            treeListColumn3.DropDownValues = null;
            treeListColumn3.EnableSorting = false;
            treeListColumn3.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn3.ForeColor = Color.Black;
            treeListColumn3.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn3.HeaderText = "Dataset name";
            treeListColumn3.Name = "Column5";
            treeListColumn3.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn3.TextHAlign = HorizontalAlignment.Left;
            treeListColumn3.Width = 120;
            treeListColumn4.BackColor = Color.White;
            treeListColumn4.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn4.ColVisible = false;
            treeListColumn4.DefaultText = "";
            treeListColumn4.DropDownValues = null;
            treeListColumn4.EnableSorting = false;
            treeListColumn4.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn4.ForeColor = Color.Black;
            treeListColumn4.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn4.HeaderText = "App ID";
            treeListColumn4.Name = "Column6";
            treeListColumn4.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn4.TextHAlign = HorizontalAlignment.Left;
            treeListColumn4.Width = 120;
            treeListColumn5.BackColor = Color.White;
            treeListColumn5.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn5.ColVisible = false;
            treeListColumn5.DefaultText = "";
            treeListColumn5.DropDownValues = null;
            treeListColumn5.EnableSorting = false;
            treeListColumn5.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn5.ForeColor = Color.Black;
            treeListColumn5.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn5.HeaderText = "Goose App ID";
            treeListColumn5.Name = "GooseAppID";
            treeListColumn5.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn5.TextHAlign = HorizontalAlignment.Center;
            treeListColumn5.Width = 80;
            treeListColumn6.BackColor = Color.White;
            treeListColumn6.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn6.ColVisible = false;
            treeListColumn6.DefaultText = "";
            treeListColumn6.DropDownValues = null;
            treeListColumn6.EnableSorting = false;
            treeListColumn6.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn6.ForeColor = Color.Black;
            treeListColumn6.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn6.HeaderText = "";
            treeListColumn6.Name = "Column7";
            treeListColumn6.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn6.TextHAlign = HorizontalAlignment.Center;
            treeListColumn6.Width = 60;
            treeListColumn7.BackColor = Color.White;
            treeListColumn7.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn7.ColVisible = false;
            treeListColumn7.DefaultText = "";
            treeListColumn7.DropDownValues = null;
            treeListColumn7.EnableSorting = false;
            treeListColumn7.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn7.ForeColor = Color.Black;
            treeListColumn7.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn7.HeaderText = "";
            treeListColumn7.Name = "Coluumn8";
            treeListColumn7.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn7.TextHAlign = HorizontalAlignment.Center;
            treeListColumn7.Width = 60;
            treeListColumn8.BackColor = Color.White;
            treeListColumn8.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn8.ColVisible = true;
            treeListColumn8.DefaultText = "";
            treeListColumn8.DropDownValues = null;
            treeListColumn8.EnableSorting = false;
            treeListColumn8.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn8.ForeColor = Color.Black;
            treeListColumn8.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn8.HeaderText = "";
            treeListColumn8.Name = "ConfigRev";
            treeListColumn8.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn8.TextHAlign = HorizontalAlignment.Center;
            treeListColumn8.Width = 100;
            treeListColumn9.BackColor = Color.White;
            treeListColumn9.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn9.ColVisible = true;
            treeListColumn9.DefaultText = "";
            treeListColumn9.DropDownValues = null;
            treeListColumn9.EnableSorting = false;
            treeListColumn9.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn9.ForeColor = Color.Black;
            treeListColumn9.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn9.HeaderText = "";
            treeListColumn9.Name = "MACAddress";
            treeListColumn9.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn9.TextHAlign = HorizontalAlignment.Center;
            treeListColumn9.Width = 100;
            treeListColumn10.BackColor = Color.White;
            treeListColumn10.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn10.ColVisible = false;
            treeListColumn10.DefaultText = "";
            treeListColumn10.DropDownValues = null;
            treeListColumn10.EnableSorting = false;
            treeListColumn10.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn10.ForeColor = Color.Black;
            treeListColumn10.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn10.HeaderText = "Need Comm.";
            treeListColumn10.Name = "NeedComm";
            treeListColumn10.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn10.TextHAlign = HorizontalAlignment.Center;
            treeListColumn10.Width = 70;
            treeListColumn11.BackColor = Color.White;
            treeListColumn11.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn11.ColVisible = false;
            treeListColumn11.DefaultText = "";
            treeListColumn11.DropDownValues = null;
            treeListColumn11.EnableSorting = false;
            treeListColumn11.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn11.ForeColor = Color.Black;
            treeListColumn11.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn11.HeaderText = "";
            treeListColumn11.Name = "dscolumn9";
            treeListColumn11.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn11.TextHAlign = HorizontalAlignment.Center;
            treeListColumn11.Width = 100;
            treeListColumn12.BackColor = Color.White;
            treeListColumn12.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn12.ColVisible = false;
            treeListColumn12.DefaultText = "";
            treeListColumn12.DropDownValues = null;
            treeListColumn12.EnableSorting = false;
            treeListColumn12.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn12.ForeColor = Color.Black;
            treeListColumn12.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn12.HeaderText = "";
            treeListColumn12.Name = "dsColumn11";
            treeListColumn12.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn12.TextHAlign = HorizontalAlignment.Center;
            treeListColumn12.Width = 100;
            treeListColumn13.BackColor = Color.White;
            treeListColumn13.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn13.ColVisible = false;
            treeListColumn13.DefaultText = "";
            treeListColumn13.DropDownValues = null;
            treeListColumn13.EnableSorting = false;
            treeListColumn13.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn13.ForeColor = Color.Black;
            treeListColumn13.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn13.HeaderText = "";
            treeListColumn13.Name = "dsColumn12";
            treeListColumn13.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn13.TextHAlign = HorizontalAlignment.Center;
            treeListColumn13.Width = 100;
            tlstvDataset.Columns.Add(treeListColumn1);
            tlstvDataset.Columns.Add(treeListColumn2);
            tlstvDataset.Columns.Add(treeListColumn3);
            tlstvDataset.Columns.Add(treeListColumn4);
            tlstvDataset.Columns.Add(treeListColumn5);
            tlstvDataset.Columns.Add(treeListColumn6);
            tlstvDataset.Columns.Add(treeListColumn7);
            tlstvDataset.Columns.Add(treeListColumn8);
            tlstvDataset.Columns.Add(treeListColumn9);
            tlstvDataset.Columns.Add(treeListColumn10);
            tlstvDataset.Columns.Add(treeListColumn11);
            tlstvDataset.Columns.Add(treeListColumn12);
            tlstvDataset.Columns.Add(treeListColumn13);
            tlstvDataset.Dock = DockStyle.Fill;
            tlstvDataset.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            tlstvDataset.HeaderFirstColor = Color.FromArgb(217, 209, 178);
            tlstvDataset.HeaderHeight = 32;
            tlstvDataset.HeaderSecondColor = Color.FromArgb(247, 243, 224);
            tlstvDataset.IconList = imageList2;
            tlstvDataset.ImageIndex = 1;
            tlstvDataset.Location = new Point(0, 0);
            tlstvDataset.Margin = new Padding(2, 4, 4, 4);
            mergeColumn1.EndIndex = 6;
            mergeColumn1.StartIndex = 5;
            mergeColumn1.Text = "VLan settings";
            tlstvDataset.MergeColumns.Add(mergeColumn1);
            tlstvDataset.Name = "tlstvDataset";
            tlstvDataset.Padding = new Padding(0, 4, 3, 4);
            tlstvDataset.SelectedColIndex = 0;
            tlstvDataset.SelectedNode = null;
            tlstvDataset.SelectedNodeFirstColor = Color.FromArgb(217, 209, 178);
            tlstvDataset.SelectedNodeSecondColor = Color.FromArgb(247, 243, 224);
            tlstvDataset.Size = new Size(1202, 298);
            tlstvDataset.TabIndex = 3;
            tlstvDataset.Text = "treelistVew2";
            tlstvDataset.AfterSelect += new TreelistVew.delAfterSelect(tlstvDataset_AfterSelect);
            // 
            // imageList2
            // 
            imageList2.ImageStream = (ImageListStreamer)resources.GetObject("imageList2.ImageStream");
            imageList2.TransparentColor = Color.Transparent;
            imageList2.Images.SetKeyName(0, "LD BASIC 2.png");
            imageList2.Images.SetKeyName(1, "IED1.png");
            imageList2.Images.SetKeyName(2, "LD BASIC 24.png");
            imageList2.Images.SetKeyName(3, "IED2.png");
            imageList2.Images.SetKeyName(4, "IED3.png");
            imageList2.Images.SetKeyName(5, "DS.png");
            imageList2.Images.SetKeyName(6, "DS4.png");
            imageList2.Images.SetKeyName(7, "LD BASIC 244.png");
            // 
            // gradientTableLayoutPanel13
            // 
            gradientTableLayoutPanel13.BackColor = Color.Transparent;
            gradientTableLayoutPanel13.ColumnCount = 1;
            gradientTableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            gradientTableLayoutPanel13.Controls.Add(label2, 0, 0);
            gradientTableLayoutPanel13.Controls.Add(tableLayoutPanel2, 0, 1);
            gradientTableLayoutPanel13.Dock = DockStyle.Fill;
            gradientTableLayoutPanel13.GradientAngle = 90f;
            gradientTableLayoutPanel13.GradientFirstColor = Color.FromArgb(157, 185, 235);
            gradientTableLayoutPanel13.GradientSecondColor = Color.WhiteSmoke;
            gradientTableLayoutPanel13.Location = new Point(0, 0);
            gradientTableLayoutPanel13.Margin = new Padding(0);
            gradientTableLayoutPanel13.Name = "gradientTableLayoutPanel13";
            gradientTableLayoutPanel13.RowCount = 2;
            gradientTableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Absolute, 29f));
            gradientTableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            gradientTableLayoutPanel13.Size = new Size(1208, 341);
            gradientTableLayoutPanel13.TabIndex = 15;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Dock = DockStyle.Fill;
            label2.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            label2.GradientAngle = 90f;
            label2.GradientFirstColor = Color.AliceBlue;
            label2.GradientSecondColor = Color.FromArgb(142, 178, 213);
            label2.Location = new Point(0, 0);
            label2.Margin = new Padding(0);
            label2.Name = "label2";
            label2.Size = new Size(1208, 29);
            label2.TabIndex = 0;
            label2.Text = "Dataset items";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = Color.Transparent;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.Controls.Add(tlstvDataItems, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 29);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 312f));
            tableLayoutPanel2.Size = new Size(1208, 312);
            tableLayoutPanel2.TabIndex = 19;
            // 
            // tlstvDataItems
            // 
            tlstvDataItems.BackColor = Color.AliceBlue;
            treeListColumn14.BackColor = Color.White;
            treeListColumn14.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn14.ColVisible = true;
            treeListColumn14.DefaultText = "";
            treeListColumn14.DropDownValues = null;
            treeListColumn14.EnableSorting = false;
            treeListColumn14.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn14.ForeColor = Color.Black;
            treeListColumn14.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn14.HeaderText = "Dataset items";
            treeListColumn14.Name = "NodeColumn";
            treeListColumn14.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn14.TextHAlign = HorizontalAlignment.Center;
            treeListColumn14.Width = 200;
            treeListColumn15.BackColor = Color.White;
            treeListColumn15.ColumnType = TreeListColumn.TreeListColumnType.Static;
            treeListColumn15.ColVisible = false;
            treeListColumn15.DefaultText = "";
            treeListColumn15.DropDownValues = null;
            treeListColumn15.EnableSorting = false;
            treeListColumn15.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn15.ForeColor = Color.Black;
            treeListColumn15.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn15.HeaderText = "Detail from SCl file";
            treeListColumn15.Name = "Column4";
            treeListColumn15.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn15.TextHAlign = HorizontalAlignment.Center;
            treeListColumn15.Width = 150;
            treeListColumn16.BackColor = Color.White;
            treeListColumn16.ColumnType = TreeListColumn.TreeListColumnType.ComboBox;
            treeListColumn16.ColVisible = false;
            treeListColumn16.DefaultText = "";
            treeListColumn16.DropDownValues = null;
            treeListColumn16.EnableSorting = false;
            treeListColumn16.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeListColumn16.ForeColor = Color.Black;
            treeListColumn16.HeaderHAlign = HorizontalAlignment.Center;
            treeListColumn16.HeaderText = "Data type";
            treeListColumn16.Name = "Column9";
            treeListColumn16.SortingOrder = TreeListColumn.SortOrder.None;
            treeListColumn16.TextHAlign = HorizontalAlignment.Center;
            treeListColumn16.Width = 120;
            tlstvDataItems.Columns.Add(treeListColumn14);
            tlstvDataItems.Columns.Add(treeListColumn15);
            tlstvDataItems.Columns.Add(treeListColumn16);
            tlstvDataItems.Dock = DockStyle.Fill;
            tlstvDataItems.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            tlstvDataItems.HeaderFirstColor = Color.FromArgb(217, 209, 178);
            tlstvDataItems.HeaderHeight = 32;
            tlstvDataItems.HeaderSecondColor = Color.FromArgb(247, 243, 224);
            tlstvDataItems.IconList = imageList1;
            tlstvDataItems.ImageIndex = 2;
            tlstvDataItems.Location = new Point(2, 2);
            tlstvDataItems.Margin = new Padding(2);
            tlstvDataItems.Name = "tlstvDataItems";
            tlstvDataItems.SelectedColIndex = 0;
            tlstvDataItems.SelectedNode = null;
            tlstvDataItems.SelectedNodeFirstColor = Color.FromArgb(217, 209, 178);
            tlstvDataItems.SelectedNodeSecondColor = Color.FromArgb(247, 243, 224);
            tlstvDataItems.Size = new Size(1204, 308);
            tlstvDataItems.TabIndex = 2;
            tlstvDataItems.Text = "treelistVew1";
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "DOon.png");
            imageList1.Images.SetKeyName(1, "Qon.png");
            imageList1.Images.SetKeyName(2, "tOn.png");
            imageList1.Images.SetKeyName(3, "Son.png");
            imageList1.Images.SetKeyName(4, "bon.png");
            imageList1.Images.SetKeyName(5, "EOn.png");
            imageList1.Images.SetKeyName(6, "fOn.png");
            imageList1.Images.SetKeyName(7, "iOn.png");
            imageList1.Images.SetKeyName(8, "OctOn.png");
            imageList1.Images.SetKeyName(9, "CheckOn.png");
            imageList1.Images.SetKeyName(10, "StructOn.png");
            imageList1.Images.SetKeyName(11, "fOn.png");
            // 
            // frmIEDCompare
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1208, 649);
            this.Controls.Add(spltrSubstation);
            this.Name = "frmIEDCompare";
            this.Text = "frmCompareIEDs";
            spltrSubstation.Panel1.ResumeLayout(false);
            spltrSubstation.Panel2.ResumeLayout(false);
            spltrSubstation.ResumeLayout(false);
            gradientTableLayoutPanel4.ResumeLayout(false);
            gradientTableLayoutPanel5.ResumeLayout(false);
            panel2.ResumeLayout(false);
            gradientTableLayoutPanel13.ResumeLayout(false);
            gradientTableLayoutPanel13.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
