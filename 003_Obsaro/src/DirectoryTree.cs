/*
 * Builds an Explorer-style folder tree under one "DeskTop" root holding "My Documents", "My
 * Computer" with one node per logical drive, a "My Network Places" branch, and the desktop's own
 * folders. Folder nodes carry their full path in Tag and are loaded lazily: FillSubFolder gives
 * each new folder a "*" dummy child, and OnBeforeExpand swaps that dummy for the real subfolders.
 * Network nodes start with placeholder children ("Network Node", "my netNode") that OnBeforeExpand
 * replaces with ServerEnum results. ResetDisplay and FindNode locate an already-loaded node by
 * comparing a path string with node Tags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using WindowsExplorer;
namespace Obsaro
{
    public class DirectoryTree : TreeView
    {
        /// <summary>
        /// Scratch node that FillSubFolder reuses for each child it creates, so after a call it
        /// refers to the last folder built; OnBeforeExpand declares a local of the same name that
        /// hides this field.
        /// </summary>
        TreeNode oSubFolder;
        public void RefreshDisplay()
        {
            // No scrolling while the tree is rebuilt: under Mono a scroll waits for an X event that
            // the splash screen's thread can take first, which hangs the start.
            BeginUpdate();
            try
            {
                // Clearing first makes each call a full rebuild instead of appending a second copy
                // of the tree.
                Nodes.Clear();
                string[] LDrives = Environment.GetLogicalDrives();//Find Computer Drives
                TreeNode oDesktop = new TreeNode("DeskTop");
                // Tag carries the real path that FillSubFolder lists and that ResetDisplay and
                // FindNode compare against.
                oDesktop.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                oDesktop.Name = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                oDesktop.ImageIndex = 10;
                oDesktop.SelectedImageIndex = 10;
                Nodes.Add(oDesktop);
                TreeNode docItem = new TreeNode("My Documents");
                docItem.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                docItem.Name = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                docItem.ImageIndex = 9;
                docItem.SelectedImageIndex = 9;
                // Filling before the node is attached works because FillSubFolder only reads Tag
                // and adds children.
                FillSubFolder(docItem);
                TreeNode myComputer = new TreeNode("My Computer");
                myComputer.Name = "My Computer";
                myComputer.ImageIndex = 12;
                myComputer.SelectedImageIndex = 12;
                TreeNode MyNode = new TreeNode();
                //Fill Tree with drives
                foreach (string MyDisk in LDrives)
                {
                    MyNode = new TreeNode(MyDisk);
                    MyNode.Tag = MyDisk;
                    MyNode.Name = MyDisk;
                    // Each drive-type result picks an icon index; any type not listed falls to
                    // default and gets the same index as a fixed drive.
                    switch (Win32.GetDriveType(MyDisk))
                    {
                        case Win32.DRIVE_REMOVABLE:
                            MyNode.ImageIndex = 17;
                            MyNode.SelectedImageIndex = 17;
                            break;
                        case Win32.DRIVE_FIXED:
                            MyNode.ImageIndex = 0;
                            MyNode.SelectedImageIndex = 0;
                            break;
                        case Win32.DRIVE_REMOTE:
                            MyNode.ImageIndex = 8;
                            MyNode.SelectedImageIndex = 8;
                            break;
                        case Win32.DRIVE_CDROM:
                            MyNode.ImageIndex = 7;
                            MyNode.SelectedImageIndex = 7;
                            break;
                        default:
                            MyNode.ImageIndex = 0;
                            MyNode.SelectedImageIndex = 0;
                            break;
                    }
                    // An unreadable drive, such as an empty optical drive, throws inside
                    // FillSubFolder, which logs the error itself, so the drive still gets added
                    // with no children and the loop goes on.
                    FillSubFolder(MyNode);
                    myComputer.Nodes.Add(MyNode);
                }
                oDesktop.Nodes.Add(docItem);
                oDesktop.Nodes.Add(myComputer);
                TreeNode TempNodeRoot = new TreeNode();

                // Network nodes hold display text rather than a path in Tag, and they get no "*"
                // dummy, so FillSubFolder is never started on them from OnBeforeExpand.
                TempNodeRoot.Tag = "My Network Places";
                TempNodeRoot.Name = "My Network Places";
                TempNodeRoot.Text = "My Network Places";
                TempNodeRoot.ImageIndex = 13;
                TempNodeRoot.SelectedImageIndex = 13;
                oDesktop.Nodes.Add(TempNodeRoot);
                // EnsureVisible expands every ancestor, so the desktop root is open once the
                // rebuild ends.
                TempNodeRoot.EnsureVisible();
                TreeNode TempNode = new TreeNode();
                TempNode.Tag = "Entire Network";
                TempNode.Name = "Entire Network";
                TempNode.Text = "Entire Network";
                TempNode.ImageIndex = 14;
                TempNode.SelectedImageIndex = 14;
                TempNodeRoot.Nodes.Add(TempNode);

                TreeNode TempSubNode = new TreeNode();
                // This text is a marker: OnBeforeExpand checks for it on "Entire Network" and
                // replaces it with the enumerated network once.
                TempSubNode.Tag = "Network Node";
                TempSubNode.Name = "Network Node";
                TempSubNode.Text = "Network Node";
                TempSubNode.ImageIndex = 15;
                TempSubNode.SelectedImageIndex = 15;
                TempNode.Nodes.Add(TempSubNode);
                TempNode.EnsureVisible();
                // Desktop folders are added last and FillSubFolder skips any name already present,
                // so a desktop folder whose name matches "My Documents" or "My Computer" is not
                // shown.
                FillSubFolder(oDesktop);
            }
            catch (Exception exp)
            {
                // Any failure stops the rest of the rebuild but keeps the nodes added so far;
                // EndUpdate in finally still re-enables drawing.
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
            finally { EndUpdate(); }
        }
        /// <summary>
        /// Fill All Directories And SubDirectories
        /// </summary>
        public void FillSubFolder(TreeNode Node)
        {

            try
            {
                bool bFound;
                // Nodes without a path, such as "My Computer", have nothing to list.
                if (Node.Tag == null)
                    return;
                // If listing fails, the catch below logs it and stops, leaving the children added
                // before the failure in place.
                foreach (string sDir in Directory.GetDirectories(Node.Tag.ToString()))
                {
                    bFound = false;
                    // The display text is whatever follows the last backslash, so "C:\Windows"
                    // shows as "Windows"; a path ending in a backslash would give an empty text,
                    // so the whole path is shown instead.
                    if (sDir.Length > sDir.LastIndexOf("\\") + 1)
                    {
                        oSubFolder = new TreeNode(sDir.Substring(sDir.LastIndexOf("\\") + 1));

                    }
                    else
                    {
                        oSubFolder = new TreeNode(sDir);
                    }
                    oSubFolder.Tag = sDir;
                    oSubFolder.Name = sDir.Substring(sDir.LastIndexOf("\\") + 1);
                    oSubFolder.ImageIndex = 2;
                    oSubFolder.SelectedImageIndex = 29;
                    // Duplicates are found by display text, so calling this again on a node that
                    // is already filled adds only folders not yet shown, at the cost of a scan of
                    // the existing children for each folder.
                    foreach (TreeNode oNode in Node.Nodes)
                    {
                        if (oNode.Text == oSubFolder.Text)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        Node.Nodes.Add(oSubFolder);
                        // The "*" child gives the node an expand button and marks it as not yet
                        // loaded; OnBeforeExpand replaces it on the first expansion.
                        oSubFolder.Nodes.Add("*");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Search for specified path in tree recursively
        /// </summary>
        /// <param name="path">path to be searched</param>
        /// <returns>if found returns the respective node in tree or null </returns>
        public TreeNode ResetDisplay(string path)
        {
            // Only nodes already in the tree can be found; folders still holding a "*" dummy have
            // not been loaded, so paths below them return null.
            TreeNode foundNode = null;
            try
            {
                foreach (TreeNode oDesktop in Nodes)
                {
                    // A root without a path is searched through its children only.
                    if (oDesktop.Tag == null)
                    {
                        if (oDesktop.Nodes.Count > 0)
                            foundNode = FindNode(oDesktop, path);
                        if (foundNode != null)
                        {
                            foundNode.EnsureVisible();
                            break;
                        }
                        continue;
                    }
                    // An exact match on a root is returned without calling EnsureVisible.
                    if (path == oDesktop.Tag.ToString())
                    {
                        foundNode = oDesktop;
                        break;
                    }
                    // Both branches call FindNode; the second one only adds the check that the
                    // root has children.
                    if (path.Contains(oDesktop.Tag.ToString()))
                    {
                        foundNode = FindNode(oDesktop, path);
                    }
                    else if (oDesktop.Nodes.Count > 0)
                    {
                        foundNode = FindNode(oDesktop, path);
                    }
                    if (foundNode != null)
                    {
                        foundNode.EnsureVisible();
                        break;
                    }
                }
            }
            catch { }
            // Null means not found, or an exception was swallowed by the empty catch above.
            return foundNode;
        }
        /// <summary>
        /// Search for specified node recursively in start node
        /// </summary>
        /// <param name="startNode">start node of search</param>
        /// <param name="path">file/dir to be found</param>
        /// <returns>if found returns respective node else returns null</returns>
        private TreeNode FindNode(TreeNode startNode, string path)
        {
            // Descent goes only into nodes whose Tag occurs somewhere in the path, and the first
            // match wins; for "C:\Windows\System32" the search passes through the drive "C:\",
            // then "C:\Windows", then reaches the match if those nodes are loaded.
            TreeNode foundNode = null;
            try
            {
                foreach (TreeNode node in startNode.Nodes)
                {
                    // Nodes without a path, such as "My Computer", are grouping nodes, so their
                    // children are searched.
                    if (node.Tag == null)
                    {
                        if (node.Nodes.Count > 0)
                            foundNode = FindNode(node, path);
                        if (foundNode != null)
                            break;
                        continue;
                    }
                    if (path == node.Tag.ToString())
                    {
                        foundNode = node;
                        break;
                    }
                    if (path.Contains(node.Tag.ToString()))
                    {
                        foundNode = FindNode(node, path);
                        // If a matching branch holds no result, the loop goes on to the sibling
                        // nodes.
                        if (foundNode != null)
                            break;
                    }
                }
            }
            catch { }
            return foundNode;
        }
        /// <summary>
        /// Expand Tree
        /// </summary>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            try
            {
                // The base call first raises BeforeExpand for any attached handlers.
                base.OnBeforeExpand(e);
                // A first child "*" means the folder has never been loaded; it is cleared and
                // filled once, and later expansions find real children and skip this.
                if (e.Node.Nodes[0].Text == "*")
                {
                    e.Node.Nodes.Clear();
                    FillSubFolder(e.Node);
                }
                // The desktop root needs only the folder loading above.
                if (string.Compare(e.Node.Text, "DeskTop") != 0)
                {
                    TreeNode oSubFolder;
                    if (string.Compare(e.Node.Text, "Entire Network") == 0)
                    {
                        if (e.Node.FirstNode.Text == "Network Node")
                        {
                            // Removing the marker makes the network enumeration run only on the
                            // first expansion of "Entire Network".
                            e.Node.FirstNode.Remove();
                            ServerEnum enumServer;
                            enumServer = new ServerEnum
                                (WindowsExplorer.ResourceScope.RESOURCE_GLOBALNET,
                                  WindowsExplorer.ResourceType.RESOURCETYPE_DISK,
                                  WindowsExplorer.ResourceUsage.RESOURCEUSAGE_ALL,
                                  WindowsExplorer.ResourceDisplayType.RESOURCEDISPLAYTYPE_NETWORK,
                                  "");
                            foreach (string info in enumServer)
                            {
                                string textname = "";
                                // The name is the text before the first "|" found from index 1; an
                                // entry with no "|" makes Substring throw, and the outer catch
                                // logs it and ends this expansion.
                                textname = info.Substring(0, info.IndexOf("|", 1));
                                // Entries that contain "NETWORK" become direct children; every
                                // other entry is put under the most recently added child, so each
                                // entry lands under the last "NETWORK" entry before it in
                                // enumeration order.
                                if (info.IndexOf("NETWORK", 1) > 0)
                                {
                                    oSubFolder = new TreeNode();
                                    oSubFolder.Tag = textname;
                                    oSubFolder.Name = textname;
                                    oSubFolder.Text = textname;
                                    oSubFolder.ImageIndex = 15;
                                    oSubFolder.SelectedImageIndex = 15;
                                    e.Node.Nodes.Add(oSubFolder);
                                }
                                else
                                {
                                    TreeNode TempNode = new TreeNode();
                                    TempNode.Tag = textname;
                                    TempNode.Name = textname;
                                    TempNode.Text = textname;
                                    TempNode.ImageIndex = 16;
                                    TempNode.SelectedImageIndex = 16;
                                    e.Node.LastNode.Nodes.Add(TempNode);
                                    TreeNode TempSubNode = new TreeNode();
                                    // The "my netNode" marker lets the branch below find this node
                                    // on its first expansion.
                                    TempSubNode.Tag = "my netNode";
                                    TempSubNode.Name = "my netNode";
                                    TempSubNode.Text = "my netNode";
                                    TempSubNode.ImageIndex = 12;
                                    TempSubNode.SelectedImageIndex = 12;
                                    TempNode.Nodes.Add(TempSubNode);
                                }
                            }
                        }
                    }
                    else if (e.Node.Parent != null && string.Compare(e.Node.Parent.Text, "Microsoft Windows Network") == 0 &&
                              e.Node.FirstNode.Text == "my netNode")
                    {
                        // Removing the marker means the resources of this node are listed only
                        // once.
                        e.Node.FirstNode.Remove();
                        string sConputer = e.Node.Text;
                        ServerEnum enumServer;
                        enumServer = new ServerEnum
                            (WindowsExplorer.ResourceScope.RESOURCE_GLOBALNET,
                              WindowsExplorer.ResourceType.RESOURCETYPE_DISK,
                              WindowsExplorer.ResourceUsage.RESOURCEUSAGE_ALL,
                              WindowsExplorer.ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER,
                              sConputer);
                        foreach (string info in enumServer)
                        {
                            // Entries not ending in "-share" become child nodes; the first two
                            // characters are dropped from Name and Text while Tag keeps the full
                            // string.
                            if (info.Length < 6 || string.Compare(info.Substring(info.Length - 6, 6), "-share") != 0)
                            {
                                string textname = "";
                                textname = info;
                                oSubFolder = new TreeNode();
                                oSubFolder.Tag = textname;
                                oSubFolder.Name = textname.Substring(2);
                                oSubFolder.Text = textname.Substring(2);
                                oSubFolder.ImageIndex = 12;
                                oSubFolder.SelectedImageIndex = 12;
                                e.Node.Nodes.Add(oSubFolder);
                                // For each such entry the whole enumeration is walked again to
                                // collect the share entries that begin with that entry's text
                                // followed by a backslash.
                                foreach (string info1 in enumServer)
                                {
                                    if (info1.Length > 6 && string.Compare(info1.Substring(info1.Length - 6,
                                          6), "-share") == 0 && textname.Length <= info1.Length)
                                        try
                                        {
                                            // When the share entry is exactly one character longer
                                            // than textname, Substring runs past its end; the
                                            // empty catch skips that entry.
                                            if (string.Compare(info1.Substring(0, textname.Length + 1),
                                                          textname + "\\") == 0)
                                            {
                                                TreeNode TempNode = new TreeNode();
                                                // For textname "AB" and entry "AB\docs-share" (13
                                                // characters), Tag becomes "AB\docs" and Name and
                                                // Text become Substring(3, 13 - 2 - 7) = "docs".
                                                TempNode.Tag = info1.Substring(0, info1.Length - 6);
                                                TempNode.Name =
                                                 info1.Substring(textname.Length + 1, info1.Length - textname.Length - 7);
                                                TempNode.Text =
                                                     info1.Substring(textname.Length + 1, info1.Length - textname.Length - 7);
                                                TempNode.ImageIndex = 28;
                                                TempNode.SelectedImageIndex = 28;
                                                oSubFolder.Nodes.Add(TempNode);
                                            }
                                        }
                                        catch { }
                                }
                            }
                        }

                    }


                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Initialize data for tree
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                this.SuspendLayout();
                this.LineColor = Color.Black;
                this.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
