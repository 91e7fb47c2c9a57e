namespace IED_Config_Tool
{
    partial class frmMain
    {
        /// <summary>
        /// Creates the window's controls: the project tree on the left; on the right the GOOSE
        /// mapping page (library, inputs of the selected IED, publisher and subscriber lists), the
        /// dataset page, the SMV subscription page and the SMV publisher/subscriber page.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.trvProject = new System.Windows.Forms.TreeView();
            this.trvLocalGooseLibrary = new System.Windows.Forms.TreeView();
            this.trvIEDDataItems = new System.Windows.Forms.TreeView();
            this.trvSMVLibrary = new System.Windows.Forms.TreeView();
            this.trvSMVSubscriber = new System.Windows.Forms.TreeView();
            this.label4 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblGooseMapHeader = new System.Windows.Forms.Label();
            this.lblSMVHeader = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.renameProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addIEDStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRemoveMapping = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDataItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteIEDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tspRemoveSubscription = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.pageGooseSub = new System.Windows.Forms.TabPage();
            this.pageDatasetConf = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lstViewPublisherConf = new System.Windows.Forms.ListView();
            this.lstViewSubscriberConf = new System.Windows.Forms.ListView();
            this.lstSMVPublisher = new System.Windows.Forms.ListView();
            this.lstSMVSubscriber = new System.Windows.Forms.ListView();
            this.grpGOOSEPub = new System.Windows.Forms.GroupBox();
            this.grpGOOSESub = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grpSMVPub = new System.Windows.Forms.GroupBox();
            this.grpSMVSub = new System.Windows.Forms.GroupBox();
            this.btnEditGOCB = new Obsaro.GlassButton();
            this.btnSaveProject = new Obsaro.GlassButton();
            this.btnEditSMVPub = new Obsaro.GlassButton();
            this.btnEditSMVSub = new Obsaro.GlassButton();
            this.btnEditsubscriber = new Obsaro.GlassButton();
            this.btnMapLst = new Obsaro.GlassButton();
            this.btnClear = new Obsaro.GlassButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.projectContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.GooseReceiveContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.controlMaping = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.publicationMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SMVsubscriptionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imageListProject = new System.Windows.Forms.ImageList(this.components);
            this.imageListGooseLibrary = new System.Windows.Forms.ImageList(this.components);
            this.imagelistIEDDataItems = new System.Windows.Forms.ImageList(this.components);
            this.ToolTipprojectTree = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.columnCB = new System.Windows.Forms.ColumnHeader();
            this.columnDS = new System.Windows.Forms.ColumnHeader();
            this.columnMac = new System.Windows.Forms.ColumnHeader();
            this.columnVLANID = new System.Windows.Forms.ColumnHeader();
            this.columnAPPID = new System.Windows.Forms.ColumnHeader();
            this.columnGOOSEID = new System.Windows.Forms.ColumnHeader();
            this.columnVLANPriority = new System.Windows.Forms.ColumnHeader();
            this.columnDesc = new System.Windows.Forms.ColumnHeader();
            this.columnConfRevision = new System.Windows.Forms.ColumnHeader();
            this.columnMaxTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnCB.Text = "Control Block";
            this.columnCB.Width = 150;
            this.columnDS.Text = "Dataset";
            this.columnDS.Width = 100;
            this.columnMac.Text = "MAC Address";
            this.columnMac.Width = 120;
            this.columnMac.Tag = "MAC";
            this.columnVLANID.Text = "VLAN ID";
            this.columnVLANID.Width = 60;
            this.columnVLANID.Tag = "VLANID";
            this.columnAPPID.Text = "APP ID";
            this.columnAPPID.Width = 60;
            this.columnAPPID.Tag = "APPID";
            this.columnGOOSEID.Text = "GOOSE ID";
            this.columnGOOSEID.Width = 120;
            this.columnGOOSEID.Tag = "GOOSEID";
            this.columnVLANPriority.Text = "VLAN Priority";
            this.columnVLANPriority.Width = 80;
            this.columnVLANPriority.Tag = "VLANPRIORITY";
            this.columnDesc.Text = "Description";
            this.columnDesc.Width = 120;
            this.columnDesc.Tag = "DESC";
            this.columnConfRevision.Text = "Config Revision";
            this.columnConfRevision.Width = 90;
            this.columnConfRevision.Tag = "CONFREV";
            this.columnMaxTime.Text = "Max Time";
            this.columnMaxTime.Width = 70;
            this.columnMaxTime.Tag = "MAXTIME";
            this.columnHeader22.Text = "IED";
            this.columnHeader22.Width = 100;
            this.columnHeader12.Text = "Logical Device";
            this.columnHeader12.Width = 100;
            this.columnHeader13.Text = "GOOSE";
            this.columnHeader13.Width = 100;
            this.columnHeader14.Text = "Dataset";
            this.columnHeader14.Width = 100;
            this.columnHeader15.Text = "Subscriber MAC Address";
            this.columnHeader15.Width = 140;
            this.columnHeader2.Text = "Publisher MAC Address";
            this.columnHeader2.Width = 140;
            this.columnHeader1.Text = "Control Block";
            this.columnHeader1.Width = 150;
            this.columnHeader3.Text = "Dataset";
            this.columnHeader3.Width = 100;
            this.columnHeader4.Text = "MAC Address";
            this.columnHeader4.Width = 120;
            this.columnHeader4.Tag = "MAC";
            this.columnHeader5.Text = "VLAN ID";
            this.columnHeader5.Width = 60;
            this.columnHeader5.Tag = "VLANID";
            this.columnHeader6.Text = "APP ID";
            this.columnHeader6.Width = 60;
            this.columnHeader6.Tag = "APPID";
            this.columnHeader7.Text = "SMV ID";
            this.columnHeader7.Width = 120;
            this.columnHeader7.Tag = "SMVID";
            this.columnHeader8.Text = "VLAN Priority";
            this.columnHeader8.Width = 80;
            this.columnHeader8.Tag = "VLANPRIORITY";
            this.columnHeader9.Text = "Description";
            this.columnHeader9.Width = 120;
            this.columnHeader9.Tag = "DESC";
            this.columnHeader10.Text = "Config Revision";
            this.columnHeader10.Width = 90;
            this.columnHeader10.Tag = "CONFREV";
            this.columnHeader11.Text = "Max Time";
            this.columnHeader11.Width = 70;
            this.columnHeader11.Tag = "MAXTIME";
            this.columnHeader16.Text = "IED";
            this.columnHeader16.Width = 100;
            this.columnHeader17.Text = "Logical Device";
            this.columnHeader17.Width = 100;
            this.columnHeader18.Text = "Control Block";
            this.columnHeader18.Width = 100;
            this.columnHeader19.Text = "Dataset";
            this.columnHeader19.Width = 100;
            this.columnHeader20.Text = "Subscriber MAC Address";
            this.columnHeader20.Width = 140;
            this.columnHeader21.Text = "";
            this.columnHeader21.Width = 60;
            //
            // image lists
            //
            this.imageListProject.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListProject.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListGooseLibrary.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListGooseLibrary.ImageSize = new System.Drawing.Size(16, 16);
            this.imagelistIEDDataItems.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imagelistIEDDataItems.ImageSize = new System.Drawing.Size(16, 16);
            //
            // projectContextMenu
            //
            this.addIEDStripMenuItem.Text = "Add IED...";
            this.addIEDStripMenuItem.Click += new System.EventHandler(this.addIEDStripMenuItem_Click);
            this.deleteIEDToolStripMenuItem.Text = "Delete IED";
            this.deleteIEDToolStripMenuItem.Click += new System.EventHandler(this.deleteIEDToolStripMenuItem_Click);
            this.exportToolStripMenuItem.Text = "Export Mapping";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            this.renameProjectToolStripMenuItem.Text = "Rename Project";
            this.renameProjectToolStripMenuItem.Visible = false;
            System.Windows.Forms.ToolStripMenuItem recentProjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Recent Projects");
            recentProjectsToolStripMenuItem.DropDownItems.Add("(none)");
            recentProjectsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.recentProjectsToolStripMenuItem_DropDownOpening);
            this.projectContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.addIEDStripMenuItem, this.deleteIEDToolStripMenuItem, this.exportToolStripMenuItem,
                this.toolStripSeparator8, recentProjectsToolStripMenuItem, this.renameProjectToolStripMenuItem });
            //
            // other context menus
            //
            this.tsCopy.Text = "Copy";
            this.tsPaste.Text = "Paste";
            this.GooseReceiveContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsCopy, this.tsPaste });
            this.tsRemoveMapping.Text = "Remove Mapping";
            this.tsRemoveMapping.Click += new System.EventHandler(this.tsRemoveMapping_Click);
            this.controlMaping.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsRemoveMapping });
            this.deleteDataItemToolStripMenuItem.Text = "Delete";
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.publicationMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.deleteDataItemToolStripMenuItem, this.moveUpToolStripMenuItem, this.moveDownToolStripMenuItem });
            this.tspRemoveSubscription.Text = "Remove Subscription";
            this.tspRemoveSubscription.Click += new System.EventHandler(this.tspRemoveSubscription_Click);
            this.SMVsubscriptionContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tspRemoveSubscription });
            // The column chooser of the GOOSE publisher list: each item shows or hides the
            // column whose Tag it carries.
            foreach (System.Windows.Forms.ColumnHeader column in new System.Windows.Forms.ColumnHeader[] {
                this.columnMac, this.columnVLANID, this.columnAPPID, this.columnGOOSEID, this.columnVLANPriority,
                this.columnDesc, this.columnConfRevision, this.columnMaxTime })
            {
                System.Windows.Forms.ToolStripMenuItem columnItem = new System.Windows.Forms.ToolStripMenuItem(column.Text);
                columnItem.Tag = column.Tag;
                columnItem.Checked = true;
                columnItem.Click += new System.EventHandler(this.GooseToolStripMenuItem_Click);
                this.contextMenuStrip1.Items.Add(columnItem);
            }
            //
            // panel1
            //
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 40;
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(10, 13);
            this.lblProject.Text = "Project Name : ";
            this.btnSaveProject.Text = "Save Project";
            this.btnSaveProject.SetBounds(500, 6, 100, 28);
            this.btnSaveProject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveProject.Click += new System.EventHandler(this.btnSaveProject_Click);
            this.btnSave.Text = "Export Mapping";
            this.btnSave.SetBounds(606, 6, 110, 28);
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnMapLst.Text = "Mapping List";
            this.btnMapLst.SetBounds(722, 6, 100, 28);
            this.btnMapLst.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnMapLst.Click += new System.EventHandler(this.btnMapLst_Click);
            this.btnClear.Text = "Clear";
            this.btnClear.SetBounds(828, 6, 80, 28);
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.panel1.Size = new System.Drawing.Size(920, 40);
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblProject, this.btnSaveProject, this.btnSave, this.btnMapLst, this.btnClear });
            //
            // trvProject
            //
            this.label4.Text = "Project";
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Height = 20;
            this.trvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvProject.HideSelection = false;
            this.trvProject.ImageList = this.imageListProject;
            this.trvProject.ContextMenuStrip = this.projectContextMenu;
            this.trvProject.ShowNodeToolTips = false;
            this.trvProject.Name = "trvProject";
            this.trvProject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.trvProject_MouseClick);
            this.trvProject.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.trvProject_NodeMouseHover);
            this.trvProject.MouseLeave += new System.EventHandler(this.trvProject_MouseLeave);
            //
            // GOOSE library and inputs
            //
            this.label14.Text = "GOOSE Library";
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvLocalGooseLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvLocalGooseLibrary.HideSelection = false;
            this.trvLocalGooseLibrary.ImageList = this.imageListGooseLibrary;
            this.trvLocalGooseLibrary.Name = "trvLocalGooseLibrary";
            this.trvLocalGooseLibrary.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvLocalGooseLibrary_ItemDrag);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.trvLocalGooseLibrary, 0, 1);
            this.lblGooseMapHeader.Text = "GOOSE inputs";
            this.lblGooseMapHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvIEDDataItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvIEDDataItems.AllowDrop = true;
            this.trvIEDDataItems.HideSelection = false;
            this.trvIEDDataItems.ImageList = this.imagelistIEDDataItems;
            this.trvIEDDataItems.Name = "trvIEDDataItems";
            this.trvIEDDataItems.DragEnter += new System.Windows.Forms.DragEventHandler(this.trvIEDDataItems_DragEnter);
            this.trvIEDDataItems.DragOver += new System.Windows.Forms.DragEventHandler(this.trvIEDDataItems_DragOver);
            this.trvIEDDataItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvIEDDataItems_DragDrop);
            this.trvIEDDataItems.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvIEDDataItems_NodeMouseClick);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblGooseMapHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.trvIEDDataItems, 0, 1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Text = "Mapping";
            this.groupBox3.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Size = new System.Drawing.Size(700, 330);
            this.splitContainer4.SplitterDistance = 340;
            this.splitContainer4.Panel1.Controls.Add(this.tableLayoutPanel4);
            this.splitContainer4.Panel2.Controls.Add(this.groupBox3);
            //
            // GOOSE publisher and subscriber lists
            //
            this.lstViewPublisherConf.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnCB, this.columnDS, this.columnMac, this.columnVLANID, this.columnAPPID, this.columnGOOSEID,
                this.columnVLANPriority, this.columnDesc, this.columnConfRevision, this.columnMaxTime });
            this.lstViewPublisherConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewPublisherConf.View = System.Windows.Forms.View.Details;
            this.lstViewPublisherConf.FullRowSelect = true;
            this.lstViewPublisherConf.HideSelection = false;
            this.lstViewPublisherConf.MultiSelect = false;
            this.lstViewPublisherConf.SmallImageList = this.imageListGooseLibrary;
            this.lstViewPublisherConf.ContextMenuStrip = this.contextMenuStrip1;
            this.lstViewPublisherConf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstViewPublisherConf_MouseDown);
            this.btnEditGOCB.Text = "Edit GOOSE";
            this.btnEditGOCB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnEditGOCB.Height = 28;
            this.btnEditGOCB.Click += new System.EventHandler(this.btnEditGOCB_Click);
            this.grpGOOSEPub.Text = "GOOSE Publication";
            this.grpGOOSEPub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGOOSEPub.Controls.Add(this.lstViewPublisherConf);
            this.grpGOOSEPub.Controls.Add(this.btnEditGOCB);
            this.lstViewSubscriberConf.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader22, this.columnHeader12, this.columnHeader13, this.columnHeader14, this.columnHeader15, this.columnHeader2 });
            this.lstViewSubscriberConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewSubscriberConf.View = System.Windows.Forms.View.Details;
            this.lstViewSubscriberConf.FullRowSelect = true;
            this.lstViewSubscriberConf.HideSelection = false;
            this.lstViewSubscriberConf.MultiSelect = false;
            this.lstViewSubscriberConf.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstViewSubscriberConf_MouseDoubleClick);
            this.lstViewSubscriberConf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstViewSubscriberConf_MouseDown);
            this.btnEditsubscriber.Text = "Edit MAC Address";
            this.btnEditsubscriber.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnEditsubscriber.Height = 28;
            this.btnEditsubscriber.Click += new System.EventHandler(this.btnEditsubscriber_Click);
            this.grpGOOSESub.Text = "GOOSE Subscription";
            this.grpGOOSESub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGOOSESub.Controls.Add(this.lstViewSubscriberConf);
            this.grpGOOSESub.Controls.Add(this.btnEditsubscriber);
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Size = new System.Drawing.Size(700, 220);
            this.splitContainer5.SplitterDistance = 340;
            this.splitContainer5.Panel1.Controls.Add(this.grpGOOSEPub);
            this.splitContainer5.Panel2.Controls.Add(this.grpGOOSESub);
            this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer7.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer7.Size = new System.Drawing.Size(700, 560);
            this.splitContainer7.SplitterDistance = 330;
            this.splitContainer7.Panel1.Controls.Add(this.splitContainer4);
            this.splitContainer7.Panel2.Controls.Add(this.splitContainer5);
            this.pageGooseSub.Text = "GOOSE";
            this.pageGooseSub.Controls.Add(this.splitContainer7);
            this.pageDatasetConf.Text = "Datasets";
            //
            // SMV subscription page
            //
            this.label1.Text = "SMV Library";
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvSMVLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvSMVLibrary.HideSelection = false;
            this.trvSMVLibrary.ImageList = this.imageListGooseLibrary;
            this.trvSMVLibrary.Name = "trvSMVLibrary";
            this.trvSMVLibrary.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvSMVLibrary_ItemDrag);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.trvSMVLibrary, 0, 1);
            this.lblSMVHeader.Text = "SMV streams";
            this.lblSMVHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvSMVSubscriber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvSMVSubscriber.AllowDrop = true;
            this.trvSMVSubscriber.CheckBoxes = true;
            this.trvSMVSubscriber.HideSelection = false;
            this.trvSMVSubscriber.Name = "trvSMVSubscriber";
            this.trvSMVSubscriber.DragEnter += new System.Windows.Forms.DragEventHandler(this.trvSMVSubscriber_DragEnter);
            this.trvSMVSubscriber.DragOver += new System.Windows.Forms.DragEventHandler(this.trvSMVSubscriber_DragOver);
            this.trvSMVSubscriber.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvSMVSubscriber_DragDrop);
            this.trvSMVSubscriber.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvSMVSubscriber_AfterCheck);
            this.trvSMVSubscriber.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvSMVSubscriber_NodeMouseClick);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lblSMVHeader, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.trvSMVSubscriber, 0, 1);
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Size = new System.Drawing.Size(700, 560);
            this.splitContainer3.SplitterDistance = 340;
            this.splitContainer3.Panel1.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer3.Panel2.Controls.Add(this.tableLayoutPanel3);
            this.tabPage1.Text = "SMV Subscription";
            this.tabPage1.Controls.Add(this.splitContainer3);
            //
            // SMV publisher and subscriber lists
            //
            this.lstSMVPublisher.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader1, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6,
                this.columnHeader7, this.columnHeader8, this.columnHeader9, this.columnHeader10, this.columnHeader11 });
            this.lstSMVPublisher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSMVPublisher.View = System.Windows.Forms.View.Details;
            this.lstSMVPublisher.FullRowSelect = true;
            this.lstSMVPublisher.HideSelection = false;
            this.lstSMVPublisher.MultiSelect = false;
            this.lstSMVPublisher.SmallImageList = this.imageListGooseLibrary;
            this.lstSMVPublisher.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstSMVPublisher_MouseDoubleClick);
            this.btnEditSMVPub.Text = "Edit SMV";
            this.btnEditSMVPub.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnEditSMVPub.Height = 28;
            this.btnEditSMVPub.Click += new System.EventHandler(this.btnEditSMVPub_Click);
            this.grpSMVPub.Text = "SMV Publication";
            this.grpSMVPub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSMVPub.Controls.Add(this.lstSMVPublisher);
            this.grpSMVPub.Controls.Add(this.btnEditSMVPub);
            this.lstSMVSubscriber.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader16, this.columnHeader17, this.columnHeader18, this.columnHeader19, this.columnHeader20, this.columnHeader21 });
            this.lstSMVSubscriber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSMVSubscriber.View = System.Windows.Forms.View.Details;
            this.lstSMVSubscriber.FullRowSelect = true;
            this.lstSMVSubscriber.HideSelection = false;
            this.lstSMVSubscriber.MultiSelect = false;
            this.lstSMVSubscriber.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstSMVSubscriber_MouseDoubleClick);
            this.btnEditSMVSub.Text = "Edit MAC Address";
            this.btnEditSMVSub.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnEditSMVSub.Height = 28;
            this.btnEditSMVSub.Click += new System.EventHandler(this.btnEditSMVSub_Click);
            this.grpSMVSub.Text = "SMV Subscription";
            this.grpSMVSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSMVSub.Controls.Add(this.lstSMVSubscriber);
            this.grpSMVSub.Controls.Add(this.btnEditSMVSub);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Size = new System.Drawing.Size(700, 560);
            this.splitContainer1.SplitterDistance = 280;
            this.splitContainer1.Panel1.Controls.Add(this.grpSMVPub);
            this.splitContainer1.Panel2.Controls.Add(this.grpSMVSub);
            this.tabPage2.Text = "SMV";
            this.tabPage2.Controls.Add(this.splitContainer1);
            //
            // tabMain
            //
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Controls.Add(this.pageGooseSub);
            this.tabMain.Controls.Add(this.pageDatasetConf);
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Controls.Add(this.tabPage2);
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            //
            // splitContainer2: project tree | pages
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Size = new System.Drawing.Size(1000, 620);
            this.splitContainer2.SplitterDistance = 220;
            this.splitContainer2.Panel1.Controls.Add(this.trvProject);
            this.splitContainer2.Panel1.Controls.Add(this.label4);
            this.splitContainer2.Panel2.Controls.Add(this.tabMain);
            //
            // bgWorker
            //
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            //
            // frmMain
            //
            this.ClientSize = new System.Drawing.Size(1000, 660);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.panel1);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cyrivik IED Configuration Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
        }
    }
}
