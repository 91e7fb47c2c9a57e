using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Obsaro
{
    /// <summary>
    /// One row of a TreelistVew. Column 0 is the tree column and shows Text; the values of the
    /// other columns are kept in order, so value i belongs to column i + 1. A node built with a
    /// parent node adds itself to that parent's ChildNode collection; a top-level node is added
    /// by the caller through TreelistVew.Nodes.AddNode.
    /// </summary>
    public class TreeListNode
    {
        private TreelistVew _TreeListView;
        private TreeListNode _ParentNode;
        private TreeListNodeCollection _ChildNode;
        private List<string> _ColumnValues = new List<string>();
        private Dictionary<int, Rectangle> _ColumnRects = new Dictionary<int, Rectangle>();
        private Rectangle _ClientRect = new Rectangle(0, 0, 0, 22);
        private string _Text = "";
        private int _ImageIndex = -1;
        private object _Tag;
        private bool _Expand = false;
        private Color _BackColor = Color.White;
        private bool _EnableNode = true;
        private bool _EnableTextBox = true;
        private bool _EnableButton = true;
        private bool _EnableDropDownBox = true;

        // Layout state kept by the tree control while it paints and hit-tests.
        internal int _Level = 0;
        internal bool _IsVisible = false;
        internal Rectangle _GlyphRect = Rectangle.Empty;
        internal TreeListNode _NextSiblingNode;
        internal TreeListNode _PrevSiblingNode;

        #region Constructors
        public TreeListNode(TreelistVew TreeListView, string Text, params string[] ColumnValues)
            : this(TreeListView, null, Text, -1, ColumnValues)
        {
        }

        public TreeListNode(TreelistVew TreeListView, string Text, int ImageIndex, params string[] ColumnValues)
            : this(TreeListView, null, Text, ImageIndex, ColumnValues)
        {
        }

        public TreeListNode(TreelistVew TreeListView, TreeListNode ParentNode, string Text, params string[] ColumnValues)
            : this(TreeListView, ParentNode, Text, -1, ColumnValues)
        {
        }

        public TreeListNode(TreelistVew TreeListView, TreeListNode ParentNode, string Text, int ImageIndex, params string[] ColumnValues)
        {
            _TreeListView = TreeListView;
            _Text = Text;
            _ImageIndex = ImageIndex;
            if (ColumnValues != null)
                _ColumnValues.AddRange(ColumnValues);
            _ChildNode = new TreeListNodeCollection(TreeListView, this);
            if (ParentNode != null)
                ParentNode.ChildNode.AddNode(this);
        }
        #endregion

        #region Properties
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public int ImageIndex
        {
            get { return _ImageIndex; }
            set { _ImageIndex = value; }
        }

        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Whether the children are shown below this node.
        /// </summary>
        public bool Expand
        {
            get { return _Expand; }
            set { _Expand = value; }
        }

        public Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; }
        }

        public bool EnableNode
        {
            get { return _EnableNode; }
            set { _EnableNode = value; }
        }

        public bool EnableTextBox
        {
            get { return _EnableTextBox; }
            set { _EnableTextBox = value; }
        }

        public bool EnableButton
        {
            get { return _EnableButton; }
            set { _EnableButton = value; }
        }

        public bool EnableDropDownBox
        {
            get { return _EnableDropDownBox; }
            set { _EnableDropDownBox = value; }
        }

        public TreeListNode ParentNode
        {
            get { return _ParentNode; }
        }

        public TreeListNodeCollection ChildNode
        {
            get { return _ChildNode; }
        }

        /// <summary>
        /// Depth in the tree: 0 for a top-level node.
        /// </summary>
        public int NodeLevel
        {
            get { return _Level; }
        }

        /// <summary>
        /// The row rectangle of the last paint, in control coordinates. Its height is the row
        /// height even before the first paint.
        /// </summary>
        public Rectangle ClientRect
        {
            get { return _ClientRect; }
        }

        /// <summary>
        /// Number of columns of the owning tree, the tree column included.
        /// </summary>
        public int TreeListColumnCount
        {
            get { return _TreeListView == null ? 0 : _TreeListView.Columns.Count; }
        }

        /// <summary>
        /// Position of this node in the tree when every node is listed from the top, parents
        /// before their children. -1 when the node is not in the tree.
        /// </summary>
        public int NodeIndexInControl
        {
            get
            {
                if (_TreeListView == null)
                    return -1;
                int iIndex = 0;
                return FindIndex(_TreeListView.Nodes, this, ref iIndex) ? iIndex : -1;
            }
        }
        #endregion

        #region Methods
        public void SetCleintRect(Rectangle Rect)
        {
            _ClientRect = Rect;
        }

        /// <summary>
        /// Column 0 gives Text. A column with no value gives an empty string.
        /// </summary>
        public string GetColumnValue(int ColIndex)
        {
            if (ColIndex == 0)
                return _Text;
            if (ColIndex < 1 || ColIndex > _ColumnValues.Count)
                return string.Empty;
            return _ColumnValues[ColIndex - 1];
        }

        /// <summary>
        /// Column 0 sets Text. Setting a column past the stored values adds empty values up to
        /// it.
        /// </summary>
        public void SetColumnValue(int ColIndex, string Value)
        {
            if (ColIndex == 0)
            {
                _Text = Value;
                return;
            }
            if (ColIndex < 1)
                return;
            while (_ColumnValues.Count < ColIndex)
                _ColumnValues.Add(string.Empty);
            _ColumnValues[ColIndex - 1] = Value;
        }

        /// <summary>
        /// A check box column keeps "1" for checked and "0" for unchecked.
        /// </summary>
        public void SetColumnValue(int ColIndex, bool Value)
        {
            SetColumnValue(ColIndex, Value ? "1" : "0");
        }

        /// <summary>
        /// Changes a value without drawing; the caller refreshes the tree afterwards.
        /// </summary>
        public void UpdateColumnValue(int ColIndex, string Value)
        {
            SetColumnValue(ColIndex, Value);
        }

        /// <summary>
        /// Column 0 is the row's tree part; the other rectangles are those stored by the last
        /// paint of the row.
        /// </summary>
        public Rectangle GetColumnRectanlge(int ColIndex)
        {
            Rectangle Rect;
            if (ColIndex == 0)
                return _ClientRect;
            if (_ColumnRects.TryGetValue(ColIndex, out Rect))
                return Rect;
            return Rectangle.Empty;
        }

        public void SetColumnRectanlge(int ColIndex, Rectangle Rect)
        {
            _ColumnRects[ColIndex] = Rect;
        }

        internal void SetParent(TreeListNode Parent)
        {
            _ParentNode = Parent;
            SetLevel(Parent == null ? 0 : Parent._Level + 1);
        }

        private void SetLevel(int Level)
        {
            _Level = Level;
            foreach (TreeListNode Child in _ChildNode)
                Child.SetLevel(Level + 1);
        }

        private static bool FindIndex(TreeListNodeCollection Coll, TreeListNode Node, ref int Index)
        {
            foreach (TreeListNode Nod in Coll)
            {
                if (Nod == Node)
                    return true;
                Index++;
                if (FindIndex(Nod.ChildNode, Node, ref Index))
                    return true;
            }
            return false;
        }

        public override string ToString()
        {
            return _Text;
        }
        #endregion
    }

    /// <summary>
    /// The nodes of one level: the top level of a TreelistVew, or the children of a node. Adding
    /// a node links it to its siblings and sets its parent and level.
    /// </summary>
    public class TreeListNodeCollection : IEnumerable<TreeListNode>
    {
        private TreelistVew _TreeListView;
        private TreeListNode _OwnerNode;
        private List<TreeListNode> _Nodes = new List<TreeListNode>();

        public TreeListNodeCollection(TreelistVew TreeListView)
            : this(TreeListView, null)
        {
        }

        public TreeListNodeCollection(TreelistVew TreeListView, TreeListNode OwnerNode)
        {
            _TreeListView = TreeListView;
            _OwnerNode = OwnerNode;
        }

        public int Count
        {
            get { return _Nodes.Count; }
        }

        public TreeListNode this[int Index]
        {
            get { return _Nodes[Index]; }
        }

        public void AddNode(TreeListNode Node)
        {
            if (Node == null)
                return;
            if (_Nodes.Count > 0)
            {
                TreeListNode Last = _Nodes[_Nodes.Count - 1];
                Last._NextSiblingNode = Node;
                Node._PrevSiblingNode = Last;
            }
            else
            {
                Node._PrevSiblingNode = null;
            }
            Node._NextSiblingNode = null;
            Node.SetParent(_OwnerNode);
            _Nodes.Add(Node);
        }

        public void RemoveNode(TreeListNode Node)
        {
            int iIndex = _Nodes.IndexOf(Node);
            if (iIndex < 0)
                return;
            TreeListNode Prev = iIndex > 0 ? _Nodes[iIndex - 1] : null;
            TreeListNode Next = iIndex < _Nodes.Count - 1 ? _Nodes[iIndex + 1] : null;
            if (Prev != null)
                Prev._NextSiblingNode = Next;
            if (Next != null)
                Next._PrevSiblingNode = Prev;
            Node._NextSiblingNode = null;
            Node._PrevSiblingNode = null;
            _Nodes.RemoveAt(iIndex);
        }

        public void Clear()
        {
            foreach (TreeListNode Node in _Nodes)
            {
                Node._NextSiblingNode = null;
                Node._PrevSiblingNode = null;
            }
            _Nodes.Clear();
        }

        /// <summary>
        /// The nodes from StartIndex to the end, as a new array, so the caller can walk them while
        /// the collection changes.
        /// </summary>
        public TreeListNode[] CopyTo(int StartIndex)
        {
            if (StartIndex < 0 || StartIndex > _Nodes.Count)
                return null;
            return _Nodes.GetRange(StartIndex, _Nodes.Count - StartIndex).ToArray();
        }

        /// <summary>
        /// Finds the drawn row under Location among VisibleNodes; the whole row width counts.
        /// ExpandCollapseArea tells whether Location is on that row's expand glyph.
        /// </summary>
        public TreeListNode FindNodeAtLocation(Point Location, List<TreeListNode> VisibleNodes, ref bool ExpandCollapseArea)
        {
            ExpandCollapseArea = false;
            if (VisibleNodes == null)
                return null;
            foreach (TreeListNode Node in VisibleNodes)
            {
                if (!Node._IsVisible)
                    continue;
                Rectangle Rect = Node.ClientRect;
                if (Location.Y >= Rect.Y && Location.Y < Rect.Y + Rect.Height)
                {
                    ExpandCollapseArea = Node._GlyphRect.Contains(Location);
                    return Node;
                }
            }
            return null;
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return _Nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Nodes.GetEnumerator();
        }
    }
}
