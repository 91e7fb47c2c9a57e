/*
 * Builds and lazily fills a folder tree with a Desktop root holding My Documents, My Computer with
 * one node per logical drive, My Network Places and the Desktop's own folders. Folder nodes keep
 * their full path in Tag, and FillSubFolder reads that path to add child folders, each given a "*"
 * placeholder child. OnBeforeExpand swaps that placeholder for real children when a node opens. It
 * also fills the network branch on demand from ServerEnum results, replacing the "Network Node"
 * and "my netNode" placeholders with providers, groups, servers and shares.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using WindowsExplorer;
using System.Drawing;

namespace Comtrade
{
    /// <summary>
    /// A tree view listing the desktop, documents, drives, folders and network places
    /// </summary>
    public class DirectoryTree : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Holds the node most recently built by FillSubFolder; each loop pass overwrites it, so it
        /// only has meaning inside one call.
        /// </summary>
        TreeNode oSubFolder;

        /// <summary>
        /// A method to fill the tree control with drives and folders
        /// </summary>
        public void RefreshDisplay()
        {

            // Any exception ends the refresh silently, leaving whatever nodes were already added.
            try
            {
                // Empty the control of its root nodes
                Nodes.Clear();


                // Get the logical drives i.e. A:\ C:\ D:\ E:\
                string[] strDrives = Environment.GetLogicalDrives();

                // Desktop Node

                TreeNode Desktop = new TreeNode("DeskTop");
                // Tag must be a real path, because FillSubFolder lists folders with
                // Node.Tag.ToString().
                Desktop.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                Desktop.Name = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                Desktop.ImageIndex = 10;
                Desktop.SelectedImageIndex = 10;

                // Desktop is the only root node; every other node is attached beneath it.
                Nodes.Add(Desktop);

                TreeNode MyDocuments = new TreeNode("My Documents");

                MyDocuments.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                MyDocuments.Name = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                MyDocuments.ImageIndex = 9;
                MyDocuments.SelectedImageIndex = 9;

                // My Documents is filled before it is attached to Desktop, so its folders are
                // already present when it appears.
                FillSubFolder(MyDocuments);


                // Setting My Computer Node

                TreeNode MyComputer = new TreeNode("My Computer");

                // Tag here is a label, not a path, and FillSubFolder is never called on this node,
                // so it gains children only from the drive loop.
                MyComputer.Name = "My Computer";
                MyComputer.Tag = "My Computer";
                MyComputer.ImageIndex = 12;
                MyComputer.SelectedImageIndex = 12;


                TreeNode nodeMyComputer = new TreeNode();
                // Loop through the drives and add them as child nodes of My Computer node
                foreach (string rootDirectory in strDrives)
                {

                    // Drive roots such as "C:\" serve as Text, Tag and Name all at once, so
                    // FillSubFolder can list them directly.
                    nodeMyComputer = new TreeNode((rootDirectory));

                    nodeMyComputer.Tag = rootDirectory;
                    nodeMyComputer.Name = rootDirectory;
                    // The drive type returned for the root picks the icon; any unlisted type falls
                    // back to index 0, the same icon as a fixed drive.
                    switch (Win32.GetDriveType(rootDirectory))
                    {

                        case (int)Win32.DriveType.DRIVE_REMOVABLE:
                            nodeMyComputer.ImageIndex = 17;
                            nodeMyComputer.SelectedImageIndex = 17;
                            break;
                        case (int)Win32.DriveType.DRIVE_FIXED:
                            nodeMyComputer.ImageIndex = 0;
                            nodeMyComputer.SelectedImageIndex = 0;
                            break;
                        case (int)Win32.DriveType.DRIVE_REMOTE:
                            nodeMyComputer.ImageIndex = 8;
                            nodeMyComputer.SelectedImageIndex = 8;
                            break;
                        case (int)Win32.DriveType.DRIVE_CDROM:
                            nodeMyComputer.ImageIndex = 7;
                            nodeMyComputer.SelectedImageIndex = 7;
                            break;
                        default:
                            nodeMyComputer.ImageIndex = 0;
                            nodeMyComputer.SelectedImageIndex = 0;
                            break;
                    }
                    // A drive that cannot be read, such as an empty optical drive, makes
                    // GetDirectories throw inside FillSubFolder, which catches it, so the drive is
                    // still added, just without children.
                    FillSubFolder(nodeMyComputer);
                    MyComputer.Nodes.Add(nodeMyComputer);



                }
                
                // My Documents and My Computer are attached only after every drive has been added.
                Desktop.Nodes.Add(MyDocuments);
                Desktop.Nodes.Add(MyComputer);

                // Setting My Network Places Node

                TreeNode MyNetworkPlaces = new TreeNode();
                MyNetworkPlaces.Tag = "My Network Places";
                MyNetworkPlaces.Name = "My Network Places";
                MyNetworkPlaces.Text = "My Network Places";
                MyNetworkPlaces.ImageIndex = 13;
                MyNetworkPlaces.SelectedImageIndex = 13;
                Desktop.Nodes.Add(MyNetworkPlaces);
                // EnsureVisible expands the ancestors of this node, so Desktop opens as soon as
                // the node is attached.
                MyNetworkPlaces.EnsureVisible();
                {
                    // Entire Network gets a single "Network Node" placeholder so it shows an
                    // expand button; OnBeforeExpand checks for that exact text before it
                    // enumerates.
                    TreeNode EntireNetWork = new TreeNode();
                    EntireNetWork.Tag = "Entire Network";
                    EntireNetWork.Name = "Entire Network";
                    EntireNetWork.Text = "Entire Network";
                    EntireNetWork.ImageIndex = 14;
                    EntireNetWork.SelectedImageIndex = 14;
                    MyNetworkPlaces.Nodes.Add(EntireNetWork);
                    {
                        TreeNode NetworkNode = new TreeNode();
                        NetworkNode.Tag = "Network Node";
                        NetworkNode.Name = "Network Node";
                        NetworkNode.Text = "Network Node";
                        NetworkNode.ImageIndex = 15;
                        NetworkNode.SelectedImageIndex = 15;
                        EntireNetWork.Nodes.Add(NetworkNode);
                        EntireNetWork.EnsureVisible();
                        // Desktop is filled last, so its folder scan sees My Documents, My
                        // Computer and My Network Places, and skips any desktop folder whose name
                        // matches their text.
                        FillSubFolder(Desktop);
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// A method to fill our subfolders as we expand our tree nodes
        /// </summary>
        /// <param name="Node"></param>
        public void FillSubFolder(TreeNode Node)
        {
            // Any failure, such as an unreadable folder or a null Tag, leaves the node with the
            // children added so far.
            try
            {
                bool bfound = false;
                // Loop through the Directories contained in the selected folder

                foreach (string dir in System.IO.Directory.GetDirectories(Node.Tag.ToString()))
                {
                    bfound = false;
                    // True when text follows the last backslash: "C:\Data\Logs" yields "Logs",
                    // while a path ending in a backslash keeps its full text.
                    if (dir.Length > dir.LastIndexOf("\\") + 1)
                    {
                        oSubFolder = new TreeNode((dir.Substring(dir.LastIndexOf("\\") + 1)));
                    }
                    else
                    {
                        oSubFolder = new TreeNode((dir));
                    }

                    oSubFolder.Tag = dir;
                    oSubFolder.Name = dir.Substring(dir.LastIndexOf("\\") + 1);
                    oSubFolder.ImageIndex = 2;
                    oSubFolder.SelectedImageIndex = 29;

                    // Duplicates are matched on display text, so filling the same node again adds
                    // only new folders.
                    foreach (TreeNode oNode in Node.Nodes)
                    {
                        if (oNode.Text == oSubFolder.Text)
                        {
                            bfound = true;

                            break;
                        }
                    }
                    if (bfound == false)
                    {
                        Node.Nodes.Add(oSubFolder);
                        // The "*" child makes the node show an expand button without reading the
                        // folder; OnBeforeExpand replaces it on first expansion.
                        oSubFolder.Nodes.Add("*");
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// An event will expand the TreeNode specified in the eventArgs using the
        /// TreeViewCancelEventArgs class so we can get access to the required method
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            try
            {
                // The base call runs first, so Expand event handlers run before the placeholder is
                // replaced.
                base.OnBeforeExpand(e);
                // Get the Dummy node
                if (e.Node.Nodes[0].Text == "*")
                {
                    // Clearing removes the "*" placeholder so FillSubFolder builds the real list
                    // on an empty node.
                    e.Node.Nodes.Clear();
                    FillSubFolder(e.Node);
                }


                // Desktop is skipped here because its children are all built in RefreshDisplay.
                if (string.Compare(e.Node.Text, "DeskTop") != 0)
                {


                    if (string.Compare(e.Node.Text, "Entire Network") == 0)
                    {


                        // The placeholder check makes network enumeration run only on the first
                        // expansion, since the placeholder is removed right away.
                        if (e.Node.FirstNode.Text == "Network Node")
                        {
                            e.Node.FirstNode.Remove();
                            ServerEnum resourceEnum = new ServerEnum(ResourceScope.RESOURCE_GLOBALNET, ResourceType.RESOURCETYPE_DISK, ResourceUsage.RESOURCEUSAGE_ALL, ResourceDisplayType.RESOURCEDISPLAYTYPE_NETWORK, "");
                            foreach (string myString in resourceEnum)
                            {

                                string sValue = "";
                                // Each enumerated string is cut at the first "|" found from index
                                // 1, and that prefix becomes the node's Text, Tag and Name.
                                sValue = myString.Substring(0, myString.IndexOf("|", 1));
                                // Entries marked "NETWORK" after index 0 become provider nodes
                                // under Entire Network; every other entry is treated as a group
                                // under the most recent provider.
                                if (myString.IndexOf("NETWORK", 1) > 0)
                                {
                                    TreeNode Node = new TreeNode();
                                    Node.Tag = sValue;
                                    Node.Name = sValue;
                                    Node.Text = sValue;
                                    Node.ImageIndex = 15;
                                    Node.SelectedImageIndex = 15;
                                    e.Node.Nodes.Add(Node);

                                }
                                else
                                {
                                    TreeNode Node = new TreeNode();
                                    Node.Tag = sValue;
                                    Node.Name = sValue;
                                    Node.Text = sValue;
                                    Node.ImageIndex = 16;
                                    Node.SelectedImageIndex = 16;
                                    // Because LastNode is used, an entry ends up under the last
                                    // provider added before it in enumeration order.
                                    e.Node.LastNode.Nodes.Add(Node);


                                    // "my netNode" is the placeholder that the next branch looks
                                    // for before it enumerates the servers of this group.
                                    TreeNode myNetNode = new TreeNode();
                                    myNetNode.Tag = "my netNode";
                                    myNetNode.Name = "my netNode";
                                    myNetNode.Text = "my netNode";
                                    myNetNode.ImageIndex = 12;
                                    myNetNode.SelectedImageIndex = 12;
                                    Node.Nodes.Add(myNetNode);
                                }
                            }
                        }
                    }
                    else if (e.Node.Parent != null && string.Compare(e.Node.Parent.Text, "Microsoft Windows Network") == 0 && e.Node.FirstNode.Text == "my netNode")
                    {
                        e.Node.FirstNode.Remove();
                        string resource = e.Node.Text;
                        ServerEnum resourceEnum = new ServerEnum(ResourceScope.RESOURCE_GLOBALNET, ResourceType.RESOURCETYPE_DISK, ResourceUsage.RESOURCEUSAGE_ALL, ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER, resource);
                        foreach (string myString in resourceEnum)
                        {
                            string res = "";
                            // Strings ending in "-share" are shares, and this outer pass skips
                            // them so it builds only server nodes.
                            if (myString.Length >= 6 && string.Compare(myString.Substring(myString.Length - 6, 6), "-share") == 0)
                            {
                                continue;
                            }
                            res = myString;
                            TreeNode node = new TreeNode();
                            node.Tag = res;
                            // The first two characters are dropped for display, so "\\SRV" shows
                            // as "SRV" while Tag keeps "\\SRV".
                            node.Name = res.Substring(2);
                            node.Text = res.Substring(2);
                            node.ImageIndex = 12;
                            node.SelectedImageIndex = 12;
                            e.Node.Nodes.Add(node);


                            // The same enumeration is walked again for every server to find the
                            // shares that belong to it.
                            foreach (string shareString in resourceEnum)
                            {

                                // Entries that are not shares, or are shorter than the server
                                // name, are skipped before any prefix slicing.
                                if (shareString.Length <= 6 || string.Compare(shareString.Substring(shareString.Length - 6, 6), "-share") != 0 || res.Length > shareString.Length)
                                {
                                    continue;
                                }
                                // A share string exactly as long as the server string passes the
                                // length test, but Substring(0, res.Length + 1) throws on it; this
                                // catch drops just that entry.
                                try
                                {
                                    // A share belongs to the server when it begins with the server
                                    // string plus a backslash. With res "\\SRV" (5 characters) and
                                    // "\\SRV\Docs-share" (16), Tag becomes "\\SRV\Docs" and Name
                                    // is Substring(6, 16-5-7 = 4), giving "Docs".
                                    if (string.Compare(shareString.Substring(0, res.Length + 1), res + "\\") == 0)
                                    {
                                        TreeNode childNode = new TreeNode();
                                        childNode.Tag = shareString.Substring(0, shareString.Length - 6);   //to remove -share
                                        childNode.Name = shareString.Substring(res.Length + 1, shareString.Length - res.Length - 7);   //to remove -share and resource name
                                        childNode.Text = shareString.Substring(res.Length + 1, shareString.Length - res.Length - 7);
                                        childNode.ImageIndex = 28;
                                        childNode.SelectedImageIndex = 28;
                                        node.Nodes.Add(childNode);
                                    }
                                }
                                catch
                                {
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
        /// Sets the connecting-line colour inside a suspend/resume layout pair.
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                this.SuspendLayout();
                this.LineColor = System.Drawing.Color.Black;
                this.ResumeLayout(false);
            }
            catch
            {

            }
        }
    }
}
