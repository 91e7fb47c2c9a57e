/*
 * A Windows Forms control that shows a tree of nodes as rows, with extra columns beside the first,
 * and paints every row, the header and the tree lines itself. It hosts a text box, a numeric text
 * box and a list box that serve as in-place cell editors. OnPaint walks the tree downward from the
 * header's bottom edge. Rows above or below the view are skipped but their heights still count,
 * each drawn row's rectangle is stored on its node, and drawn nodes are collected into
 * VisibleNodes, which the mouse and key handlers search to map a point to a node. Mouse down sets
 * a selection anchor cell; mouse up either extends that into a rectangular cell selection or acts
 * on the clicked cell according to its column type. Ctrl+C copies the tab-separated text built
 * from the selection. Scroll ranges are rebuilt from the count of rows reachable through expanded
 * nodes, and _GlobalVars carries which node and column the editors are bound to between painting
 * and the event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Obsaro
{
    /// <summary>
    /// Derives from Control rather than TreeView, so layout, hit testing, scrolling and drawing are
    /// all done here; the column and node collections are given this instance when they are built.
    /// </summary>
    public class TreelistVew : Control
    {
        private IContainer components;

        /// <summary>
        /// Set to this in the constructor and handed out by GetParentControl.
        /// </summary>
        private TreelistVew ParentControl;
        private IconCollection _IconCollection;
        private VScrollBar _vScroll;
        private HScrollBar _hScroll;
        private System.Windows.Forms.Panel _hScrollFiller;
        /// <summary>
        /// Does the cell, header, selection-band and tree-line drawing; it receives the three
        /// editor controls when it is built, and DrawCells passes it the editor binding fields by
        /// ref so it can change them while painting.
        /// </summary>
        private Painter _Painter;
        private TreeListColumns _ColumnCollection;
        private MergeColumns _MergeColumns;
        private TreeListNodeCollection _NodeCollection;
        private TreeListNode _SelectedNode;

        // colors
        private Color _HeaderFirstColor   = Color.GhostWhite;
        private Color _HeaderSecondColor  = Color.Silver;
        private Color _SelectedNodeFirstColor = Color.GhostWhite;
        private Color _SelectedNodeSecondColor = Color.Silver;

        // events
        public event delAfterSelect AfterSelect;
        /// <summary>
        /// Raised by OnMouseUp after a check box cell is toggled, carrying the new value as "True"
        /// or "False".
        /// </summary>
        public event delCheckedChange CheckedChange;
        /// <summary>
        /// Raised by OnMouseUp for a Button cell, but only when the node's EnableButton is set.
        /// </summary>
        public event delButtonClick ButtonClick;
        public event delSelectIndexChange SelectedIndexChange;
        /// <summary>
        /// Raised by SetTextBoxValToCol after the cell has been written, with both the previous and
        /// the new text.
        /// </summary>
        public event delTextBoxEndEdit TextBoxEndEdit;
        /// <summary>
        /// Raised by the drop-down list's Click handler after the choice is written to the bound
        /// cell.
        /// </summary>
        public event delDropDownSelectedIndexChanged DropDownSelectedIndexChanged;
        /// <summary>
        /// Raised by OnMouseUp on a ComboBox cell before the list is refilled from the column's
        /// DropDownValues.
        /// </summary>
        public event delBeforeDropDown BeforeDropDown;

        /// <summary>
        /// Set by OnMouseClick: Header when the click is at or above the header's bottom edge,
        /// TreeView otherwise; read back through Hitarea.
        /// </summary>
        public HitArea _Hitarea;
        public int iNodeCount;
        /// <summary>
        /// Last mouse position from a move or click; it picks the hot cell for highlighting, tells
        /// DisplayTextBoxOnMouseClick whether a click landed on an editor, and is passed to the
        /// Painter and the header drawing.
        /// </summary>
        private Point HotPoint;
        /// <summary>
        /// The editors are single child controls shared by all cells; which node and column one is
        /// bound to lives in _GlobalVars, not here.
        /// </summary>
        private TextBox _TxtEditor;
        private NumTextBox.NumericTextBox _NumTxtEditor;
        private ListBox _ComboBxList;
        private ImageList _IconList;
        /// <summary>
        /// Column whose client rectangle held the last click, -1 when none; column 0 together with
        /// a header hit toggles the sort order in OnMouseClick.
        /// </summary>
        private int m_SelColIndex;
        private int _ImageIndex;
        /// <summary>
        /// Set when Up is pressed inside an editor so the next Up or Down moves the editor binding
        /// to the new row; OnPaint resets it after every pass.
        /// </summary>
        private bool bIsEnterFromTextBox;
        /// <summary>
        /// Node and column of the cell last highlighted by MakeControlHot; OnPaint clears both
        /// because a full repaint wipes that directly drawn highlight.
        /// </summary>
        private TreeListNode HotNode;
        private int iHotColIndex;

        // selected cell
        private Point m_SelectionStartPoint;
        /// <summary>
        /// Anchor and end of the rectangular cell selection; MarkSelectedCells swaps them so the
        /// start is the earlier node and lower column, and -1 marks no column chosen.
        /// </summary>
        private TreeListNode m_SelectionStartNode =null;
        private TreeListNode m_SelectionLastNode = null;
        private int m_iSelectionStartColIndex = -1;
        private int m_iSelectionLastColIndex = -1;
        // list of selected nodes
        public List<TreeListNode> m_SelectedNodes = new List<TreeListNode>();
        // copied cell contents
        private StringBuilder m_SelectedCellContents = new StringBuilder();
         //Called by Paint method

        private PaintCallBy   _PaintCallBy = PaintCallBy.None;

        /// <summary>
        /// Records what caused the pending repaint; OnPaint recomputes the scroll ranges only for
        /// None, KeyDown, MouseDown, Resize and MouseUp, so scrolling and wheel repaints keep the
        /// current ranges.
        /// </summary>
        public enum PaintCallBy
        {
            Scrolling,
            KeyDown,
            MouseMove,
            MouseDown,
            MouseUp,
            MouseWheel,
            Resize,
            ChangeValues,
            None
        }
        /// <summary>
        /// Holds the node and column each editor is bound to, plus a running count changed by glyph
        /// clicks; DrawCells lets the Painter update the binding fields by ref.
        /// </summary>
        internal TreeListViewGlobalVars _GlobalVars = new TreeListViewGlobalVars();
        /// <summary>
        /// Pixel height of the header band: rows start at this Y, and a mouse Y at or above it
        /// counts as the header.
        /// </summary>
        private int _HeaderHeight         = 32;
        /// <summary>
        /// Row height used by all scroll arithmetic, such as the vertical maximum (expanded row
        /// count times this) and one-row steps, independent of each node's own rectangle height.
        /// </summary>
        private int _NodeHeight           = 22;
        /// <summary>
        /// Indent per tree level; a level-2 node's glyph starts at 2 * 18 = 36 before the
        /// horizontal scroll is subtracted.
        /// </summary>
        private int iTabSize              = 18;
        /// <summary>
        /// Added to the indent to place the icon or text right of the glyph; a level-1 node without
        /// icon starts its text at 18 + 14 = 32.
        /// </summary>
        private int iTextAfterGlyph       = 14;
        /// <summary>
        /// Gap between the icon and the text when a node has an icon.
        /// </summary>
        private int iTextAfterImage       = 5;

        /// <summary>
        /// Rebuilt by each OnPaint with the nodes drawn in that pass, in drawing order; hit testing
        /// through FindNodeAtLocation searches only these, so a point maps to a node only after a
        /// paint has placed it.
        /// </summary>
        List<TreeListNode> VisibleNodes   = new List<TreeListNode>();

        // making a lock mechanism to control the multi threaded operations...
        private Mutex m_mtxScroll        = new Mutex();

        private void InitializeComponent()
        {
            components = new Container();
        }

        #region Constructor
        /// <summary>
        /// Builds the three hidden editors, the Painter, the collections and both scroll bars, and
        /// adds them as children; the editors must exist before the Painter because it is handed
        /// them.
        /// </summary>
        public TreelistVew()
        {
            // UserMouse makes the control handle its own mouse input, ResizeRedraw repaints the
            // whole client area on every resize, and EnableNotifyMessage lets OnNotifyMessage see
            // window messages.
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.EnableNotifyMessage, true);

            // Both editors get the same KeyDown and LostFocus handlers, which tell the two apart
            // through the sender.
            _NumTxtEditor = new NumTextBox.NumericTextBox();
            _NumTxtEditor.BorderStyle = BorderStyle.Fixed3D;
            
            _NumTxtEditor.TabStop = true;
            _NumTxtEditor.KeyDown += new KeyEventHandler(_TxtEditor_KeyDown);
            _NumTxtEditor.LostFocus += new EventHandler(_TxtEditor_LostFocus);
            _NumTxtEditor.TextAlign = HorizontalAlignment.Left;
            _NumTxtEditor.MaxLength = 100;
            _NumTxtEditor.BorderStyle = BorderStyle.FixedSingle;

            _TxtEditor = new TextBox();
            // An empty context menu replaces the text box's standard edit menu, so a right click
            // offers no items.
            _TxtEditor.ContextMenu = new ContextMenu();
            _TxtEditor.BorderStyle = BorderStyle.Fixed3D;
            _TxtEditor.TabStop = true;
            _TxtEditor.KeyDown += new KeyEventHandler(_TxtEditor_KeyDown);
            _TxtEditor.LostFocus += new EventHandler(_TxtEditor_LostFocus);
            _TxtEditor.TextAlign = HorizontalAlignment.Left;
            _NumTxtEditor.MaxLength = 100;
            _TxtEditor.BorderStyle = BorderStyle.FixedSingle;


            // Acts as the drop-down for ComboBox cells; a choice is taken on Click, while its
            // SelectedIndexChanged handler does nothing.
            _ComboBxList = new ListBox();
            _ComboBxList.SelectedIndexChanged +=new EventHandler(_ComboBxList_SelectedIndexChanged);
            _ComboBxList.HorizontalScrollbar = false;
            _ComboBxList.Height = 80;
            _ComboBxList.BorderStyle = BorderStyle.FixedSingle;
            _ComboBxList.Click +=new EventHandler(_ComboBxList_Click);

            _Painter = new Painter( _TxtEditor, _NumTxtEditor, _ComboBxList);

            // All three editors stay hidden until the click or paint logic places and shows one
            // for a cell.
            _TxtEditor.Visible = false;
            _NumTxtEditor.Visible = false;
            _ComboBxList.Visible = false;

            this.Controls.Add(_TxtEditor);
            this.Controls.Add(_ComboBxList);
            this.Controls.Add(_NumTxtEditor);
            // With AllPaintingInWmPaint and OptimizedDoubleBuffer the full repaint of every
            // visible row is composed off-screen and shown at once, which avoids flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            
            _ColumnCollection =  new TreeListColumns(this);
            _NodeCollection = new TreeListNodeCollection(this);
            _IconCollection = new IconCollection();
            _MergeColumns   = new MergeColumns();

            // Docked bars are placed by the layout engine; their Scroll events only hide editors
            // and repaint, because drawing reads their Value directly.
            _hScroll = new HScrollBar();
            _hScroll.Scroll +=new ScrollEventHandler(_hScroll_Scroll);
            _hScroll.Dock = DockStyle.Bottom;

            _vScroll = new VScrollBar();
            _vScroll.Scroll +=new ScrollEventHandler(_vScroll_Scroll);
            _vScroll.Dock = DockStyle.Right;

            // Sized to the corner where the two bars meet: one pixel narrower than the vertical
            // bar and as tall as the horizontal one.
            _hScrollFiller = new System.Windows.Forms.Panel();
            _hScrollFiller.BackColor = Color.Transparent;
            _hScrollFiller.Size = new Size(_vScroll.Width-1, _hScroll.Height);
            _hScrollFiller.Dock = DockStyle.Right;

            this.Controls.Add(_vScroll);
            this.Controls.Add(_hScroll);

            this.ParentControl = this;
            CreateDefaultColumns();
            this.BackColor = Color.White;
        }

        private void _ComboBxList_SelectedIndexChanged(object sender, EventArgs e)
        {
            //selected event create problem to lose the combobox list's text
            // selction changed event called on mouse move..
            // so for staing in this function including the combobox event is 
            //not neede so just avoid the combo select change event...
        }

        //Lost the focus when we click another control so chechk the focus 
        //as true / false and if false then set the text to columns so 
        // that we dont have to waste data that user edited....
        private void _TxtEditor_LostFocus(object sender, EventArgs e)
        {
            // Commits only when focus went somewhere other than this control; Return, Down and
            // clicks outside the editor write the value through their own paths.
            if (this.Focused == false)
            {
                // sender is whichever editor lost focus, so the same handler writes back the text
                // of either the plain or the numeric editor.
                this.SetTextBoxValToCol((sender as Control).Text);
                (sender as Control).Visible = false;
            }
        }
        #endregion

        #region creating default columns
        private void CreateDefaultColumns()
        {
        }
        #endregion

        #region combobox click event
        /// <summary>
        /// Commits the list choice to the bound cell and raises DropDownSelectedIndexChanged with
        /// new and old values; the list is hidden first, and with no selected item focus simply
        /// returns and nothing is written or raised.
        /// </summary>
        private void _ComboBxList_Click(object sender, EventArgs e)
        {
            string strPrevVal ="";
            _ComboBxList.Visible = false;
            if (_ComboBxList.SelectedItem == null)
            {
                this.Focus();
                return;
            }

            // Column 0 is excluded, so a list bound to the first column writes nothing, though the
            // event below still fires with an empty previous value.
            if (_GlobalVars.ComboBxNode != null && _GlobalVars.ComboBxColIndex > 0)
            {
                strPrevVal = this._GlobalVars.ComboBxNode.GetColumnValue(this._GlobalVars.ComboBxColIndex);
                this._GlobalVars.ComboBxNode.SetColumnValue(this._GlobalVars.ComboBxColIndex,
                                                 this._ComboBxList.SelectedItem.ToString());
            }

            // Focus goes back to the tree before the event, so handlers see the list hidden and
            // the control focused.
            this.Focus();
            if (this.DropDownSelectedIndexChanged != null)
            {
                this.DropDownSelectedIndexChanged(this,new DropDownIndexChangeArg( _GlobalVars.ComboBxNode,
                                                                  _GlobalVars.ComboBxColIndex ,
                                                                  _ComboBxList.SelectedItem.ToString(),
                                                                  strPrevVal));
            }
        }
        #endregion

        #region Expanding nodes
        /// <summary>
        /// Sets Expand on every root and, depth first, on every descendant, then recomputes the
        /// scroll ranges. Every 200 roots DoEvents pumps the message queue so a large tree keeps
        /// the window responsive, which also lets other handlers run in the middle of the loop.
        /// </summary>
        public void ExpandAll()
        {
            int cnt = 0;
            foreach (TreeListNode item in Nodes)
            {
                item.Expand = true;
                if (item.ChildNode.Count > 0)
                {
                    this.ExpandChildren(item);
                }
                cnt++;
                if (cnt >= 200)
                {
                    Application.DoEvents();
                    cnt = 0;
                }
            }
            SetScrollBarVisibility();
        }

        /// <summary>
        /// Same pattern for one subtree; the counter is local to each level, so the DoEvents call
        /// comes after every 200 siblings, not after 200 nodes overall.
        /// </summary>
        private void ExpandChildren(TreeListNode ParentNode)
        {
            int cnt = 0;
            foreach (TreeListNode Nod in ParentNode.ChildNode)
            {
                Nod.Expand = true;
                if (Nod.ChildNode.Count > 0)
                {
                    this.ExpandChildren(Nod);
                }
                cnt++;
                if (cnt >= 200)
                {
                    Application.DoEvents();
                    cnt = 0;
                }
            }
        }
        #endregion
        #region Collapsing the nodes
        /// <summary>
        /// Only roots are collapsed; descendants keep their Expand flag, so re-expanding a root
        /// shows its subtree as before. FindVScrollMaxVal stops at collapsed nodes, so the new
        /// vertical range counts just the roots.
        /// </summary>
        public void CollapseAll()
        {
            foreach (TreeListNode Node in Nodes)
            {
                Node.Expand = false;
            }
            Invalidate();
            SetScrollBarVisibility();
        }
        #endregion
        #region Control Properties. Event , Methods.

        /// <summary>
        /// Editors are hidden because their positions belong to the old size; the control then
        /// repaints and rebuilds scroll ranges before the base handler runs.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            _TxtEditor.Visible = false;
            _NumTxtEditor.Visible = false;
            _ComboBxList.Visible = false;
            
            this.Invalidate();
            this.SetScrollBarVisibility();

            base.OnResize(e);
        }
        #endregion
        #region Refresh the control
        /// <summary>
        /// Drops hot tracking, the copied cell text and the selected-node list, takes focus,
        /// repaints, then rebuilds the ranges and puts the vertical bar back at the top; setting
        /// Value in code does not raise the Scroll event.
        /// </summary>
        public void RefreshControl()
        {
            this.HotNode = null;
            this.iHotColIndex = -1;
            m_SelectedCellContents.Remove(0, m_SelectedCellContents.Length);
            m_SelectedNodes.Clear();
            this.Focus();
            this.Invalidate();

            SetScrollBarVisibility();
            _vScroll.Value =0;
        }
        #endregion

        //To write the value to column...
        internal void SetTextBoxValToCol(string Value)
        {
            // Writes only while an editor is bound, meaning a column index of 0 or more and a
            // node; otherwise the text is dropped. The old value is read first so TextBoxEndEdit
            // can report both.
            if (this._GlobalVars.TextBxColIndex > -1 && this._GlobalVars.TextBxNode !=null)
            {
                String strPrevVal = this._GlobalVars.TextBxNode.GetColumnValue(this._GlobalVars.TextBxColIndex);
                this._GlobalVars.TextBxNode.SetColumnValue(this._GlobalVars.TextBxColIndex, Value);

                if (this.TextBoxEndEdit != null)
                {
                    this.TextBoxEndEdit(this, new EndEditEvent(this._GlobalVars.TextBxNode,
                                                        _GlobalVars.TextBxColIndex, 
                                                        strPrevVal, Value));
                }
            }
        }

        /// <summary>
        /// Return and Down commit the editor text and replay Down on the tree to move to the next
        /// row; Up hides both editors and replays Up with bIsEnterFromTextBox set; Escape restores
        /// the Tag text and hides; Tab returns focus to the tree.
        /// </summary>
        private void _TxtEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Down)
            {
                if (sender is TextBox)
                {
                    _TxtEditor.Visible = false;
                    SetTextBoxValToCol(_TxtEditor.Text);
                }
                else
                {
                    _NumTxtEditor.Visible = false;
                    SetTextBoxValToCol(_NumTxtEditor.Text);
                }
                // The replayed key goes through OnKeyDown, which moves SelectedNode;
                // bIsEnterFromTextBox is not set on this path, so the editor binding is not
                // carried to the new row here.
                KeyEventArgs ke = new KeyEventArgs(Keys.Down);
                OnKeyDown(ke);
            }
            if (e.KeyCode == Keys.Up)
            {
                _NumTxtEditor.Visible = false;
                _TxtEditor.Visible = false;
                this.bIsEnterFromTextBox = true;
                KeyEventArgs ke = new KeyEventArgs(Keys.Up);
                OnKeyDown(ke);
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Tag holds the text restored on Escape; with no Tag the typed text simply stays
                // in the hidden box.
                if (_TxtEditor.Tag != null) 
                {
                    _TxtEditor.Text  = _TxtEditor.Tag.ToString();
                }
                _TxtEditor.Visible = false;
                _NumTxtEditor.Visible = false;
            }
            // Marks Tab handled and moves focus back to this control.
            if (e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                Focus();
            }
        }
        #region Events called from Control.
        /// <summary>
        /// These protected virtual raisers let a subclass intercept each notification; each one
        /// calls the handlers only when at least one is attached.
        /// </summary>
        protected virtual void OnAfterSelection(TreeListNodeEvent events)
        {
            if (AfterSelect != null)
            {
                AfterSelect(this, events);
            }
        }

        protected virtual void OnSelectedIndexChange(SelectIndexChangeArg Args)
        {
            if (SelectedIndexChange != null)
            {
                SelectedIndexChange(this, Args);
            }
        }

        protected virtual void OnCheckedChange(CheckChangeEventArg e)
        {
            if (CheckedChange != null)
            {
                CheckedChange(this, e);
            }
        }

        protected virtual void OnButtonClick(ButtonClickArg e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, e);
            }
        }
        #endregion

        #region Control Properties
        /// <summary>
        /// Gets or sets the selected node.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TreeListNode SelectedNode
        {
            // The setter only stores the node: it neither repaints nor raises AfterSelect, so code
            // that changes it must invalidate itself.
            get { return this._SelectedNode; }
            set { this._SelectedNode = value; }
        }

        public int SelectedColIndex
        {
            get { return this.m_SelColIndex; }
            set { this.m_SelColIndex = value; }
        }

        /// <summary>
        /// Optional; a node shows an icon only when this is set and its ImageIndex lies between 0
        /// and Images.Count - 1.
        /// </summary>
        public ImageList IconList
        {
            get { return this._IconList; }
            set { this._IconList = value; }
        }

        public HitArea Hitarea
        {
            get { return this._Hitarea; }
        }

        /// <summary>
        /// Both header colours go to the Painter for the header and, in MakeControlHot, for hot
        /// Button cells; each setter repaints at once.
        /// </summary>
        public Color HeaderFirstColor
        {
            get { return this._HeaderFirstColor; }
            set
            {
                this._HeaderFirstColor = value;
                this.Invalidate();
            }
        }

        public Color HeaderSecondColor
        {
            get { return this._HeaderSecondColor; }
            set
            {
                this._HeaderSecondColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Passed to DrawSelectedNode as the two colours of the selected row's band; the setter
        /// repaints.
        /// </summary>
        public Color SelectedNodeFirstColor
        {
            get { return this._SelectedNodeFirstColor; }
            set
            {
                this._SelectedNodeFirstColor = value;
                this.Invalidate();
            }
        }

        public Color SelectedNodeSecondColor
        {
            get { return this._SelectedNodeSecondColor; }
            set
            {
                this._SelectedNodeSecondColor = value;
                this.Invalidate();
            }
        }

        internal TreelistVew GetParentControl()
        {
            return this.ParentControl;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MergeColumns MergeColumns
        {
            get { return this._MergeColumns; }
            set { this._MergeColumns = value; }
        }

        /// <summary>
        /// The setter does not repaint; the next paint, the hit-row math and the scroll ranges all
        /// pick up the new height.
        /// </summary>
        public int HeaderHeight
        {
            get { return this._HeaderHeight; }
            set { this._HeaderHeight = value; }
        }

        /// <summary>
        /// Designer attributes give the property grid an image picker; the value is only stored and
        /// read here.
        /// </summary>
        [Localizable(true)]
        [RefreshProperties(RefreshProperties.None)]
        [TypeConverter(typeof(TreeViewImageIndexConverter))]
        [Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [RelatedImageList("TreeListView.ImageList")]
        [DefaultValue(-1)]
        public int ImageIndex
        {
            get { return this._ImageIndex; }
            set { this._ImageIndex = value; }
        }
        #endregion

        /// <summary>
        /// Runs the hide-and-repaint inside a Mutex, so overlapping scroll handling waits its turn;
        /// a Mutex is re-entrant for its owning thread, so nested calls on the UI thread do not
        /// block. sender and e are never read, which is why callers pass null. The 3 ms sleep holds
        /// the lock briefly after Invalidate queues the repaint.
        /// </summary>
        private void _vScroll_Scroll(object sender, ScrollEventArgs e)
        {
            m_mtxScroll.WaitOne();
            this.Focus();
            _TxtEditor.Visible = false;
            _NumTxtEditor.Visible = false;
            _ComboBxList.Visible = false;
            // Marking the paint as Scrolling keeps OnPaint from rebuilding the scroll ranges while
            // the bar moves.
            this._PaintCallBy = PaintCallBy.Scrolling;
            this.Invalidate();
            System.Threading.Thread.Sleep(3);
            m_mtxScroll.ReleaseMutex();
        }

        #region Control Properties

        /// <summary>
        /// Gets the Column collection for the TreelistView control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeListColumns Columns
        {
            get { return this._ColumnCollection; }
            set { this._ColumnCollection =value;   }
        }

        /// <summary>
        /// Gets the node collection of the TreelistView control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeListNodeCollection Nodes
        {
            get { return this._NodeCollection; }
            set { _NodeCollection = value; }

        }
        #endregion

        #region Horizontal Scroll bar scroll event

        /// <summary>
        /// Same as the vertical handler but without the lock; the next paint reads _hScroll.Value
        /// for every X position.
        /// </summary>
        private void _hScroll_Scroll(object sender, ScrollEventArgs e)
        {
            this.Focus();
            _TxtEditor.Visible = false;
            _NumTxtEditor.Visible = false;
            _ComboBxList.Visible = false;
            this._PaintCallBy = TreelistVew.PaintCallBy.Scrolling;
            this.Invalidate();
        }

        #endregion

        #region AddColumn

        /// <summary>
        /// Appends a column named "Column n", with n one past the current count, so with three
        /// columns the new one is "Column 4"; a type that matches no branch, such as Button, adds
        /// nothing.
        /// </summary>
        public void AddColumn(TreeListColumn.TreeListColumnType ColumnType)
        {
            if (ColumnType == TreeListColumn.TreeListColumnType.CheckBox)
            {
                this._ColumnCollection.Add(new TreeListColumn("Column " +
                                            (this._ColumnCollection.Count + 1)));
            }else if (ColumnType == TreeListColumn.TreeListColumnType.Static)
            { 
                this._ColumnCollection.Add(new TreeListColumn("Column " + 
                                            (this._ColumnCollection.Count + 1)));
            }else if (ColumnType  == TreeListColumn.TreeListColumnType.ComboBox)
            {
                this._ColumnCollection.Add(new TreeListColumn("Column " + 
                                            (this._ColumnCollection.Count + 1)));
            }
            else if (ColumnType == TreeListColumn.TreeListColumnType.TextBox)
            {
                this._ColumnCollection.Add(new TreeListColumn("Column " + 
                                            (this._ColumnCollection.Count + 1)));
            }
        }
        #endregion
        #region Drawing the Node and the Cell.
        #region Draw Cells.
        /// <summary>
        /// Forwards one row to the Painter with the scroll, selection and editor state. The binding
        /// fields go by ref so the Painter can bind the text box or drop-down to this row, and
        /// drop-down values are looked up only while a ComboBox column is bound (index above -1).
        /// </summary>
        private void DrawCells(Graphics g, TreeListNode nod, int iYLoc, 
                                bool IsSelectedNode)
        {
            _Painter.DrawCells(g,nod,iYLoc,this._hScroll.Value, this._vScroll.Value
                , _ColumnCollection, this.ClientRectangle.Size, IsSelectedNode, 
                HotPoint , this._bLeftButtonClicked, this._PaintCallBy ,
                _HeaderHeight , this.bIsEnterFromTextBox,
                this._hScroll.Size , this._vScroll.Size , this._hScroll.Visible ,
                this._vScroll.Visible , ref _GlobalVars.ComboBxNode, 
                ref _GlobalVars.ComboBxColIndex, ref _GlobalVars.TextBxNode,
                ref _GlobalVars.TextBxColIndex , 
                this._GlobalVars.ComboBxColIndex >-1 ? 
                 _ColumnCollection[_GlobalVars.ComboBxColIndex].DropDownValues:null,
                this.HeaderFirstColor , this.HeaderSecondColor , 
                this.m_iSelectionStartColIndex , this.m_iSelectionLastColIndex,
                this.m_SelectedNodes);
        }

        /// <summary>
        /// Returns the 12x12 expand/collapse box, indented by level and shifted by both scroll
        /// values, a quarter of the row height below the row top. With a 22-pixel row, YLoc 54 and
        /// no scroll, a level-2 node's box sits at X 36, Y 54 + 5 = 59; level 0 uses X 1.
        /// </summary>
        public Rectangle GetGlyphRect(TreeListNode Node, int YLoc)
        {
            Rectangle recGlgh;
            int iXAdj = Node.NodeLevel == 0 ? 1 : Node.NodeLevel * iTabSize;

            recGlgh = new Rectangle(iXAdj - this._hScroll.Value,
                                    YLoc - this._vScroll.Value + Node.ClientRect.Height / 4,
                                    12, 12);
            return recGlgh;
        }


        /// <summary>
        /// Rebuilds rectangles for root nodes only, starting at iYLoc. Roots whose scrolled top is
        /// within the header plus one row, or below the client area, are marked hidden and only
        /// advance Y; the rest are marked visible and get a new rectangle.
        /// </summary>
        private void UpdateNodeClientRect(ref int iYLoc)
        {
            Rectangle RectClient;
            int iCnt = 0;
            foreach (TreeListNode Nod in _NodeCollection)
            {
                iCnt++;
                if (iYLoc - this._vScroll.Value < _HeaderHeight + _NodeHeight)
                {
                    Nod._IsVisible = false;
                    iYLoc = iYLoc + Nod.ClientRect.Height;
                }
                else if (iYLoc - this._vScroll.Value > this.ClientRectangle.Height)
                {
                    Nod._IsVisible = false;
                    iYLoc = iYLoc + Nod.ClientRect.Height;
                }
                else
                {
                    Nod._IsVisible = true;
                    RectClient = new Rectangle(1 - this._hScroll.Value,
                                               iYLoc - this._vScroll.Value,
                                               this._ColumnCollection[0].ClientRect.Width,
                                               Nod.ClientRect.Height);

                    Nod.SetCleintRect(RectClient);

                    if (iCnt % 200 == 0)
                    {
                        Application.DoEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Single-node form: when the scrolled top is under 6 pixels or below the client area it
        /// hides the node, advances Y by its height and returns false; otherwise it marks the node
        /// visible, sets its rectangle and returns true with Y unchanged.
        /// </summary>
        private bool UpdtateNodeClientRect(TreeListNode Nod, ref int iYLoc)
        {
            if (iYLoc - this._vScroll.Value < 6)
            {
                Nod._IsVisible = false;
                iYLoc = iYLoc + Nod.ClientRect.Height;
                return false;
            }
            else if (iYLoc - this._vScroll.Value > this.ClientRectangle.Height)
            {
                Nod._IsVisible = false;
                iYLoc = iYLoc + Nod.ClientRect.Height;
                return false;
            }
            else
            {
                Nod._IsVisible = true;

                Rectangle RectClient = new Rectangle(1 - this._hScroll.Value,
                                                     iYLoc - this._vScroll.Value,
                                                     this._ColumnCollection[0].ClientRect.Width,
                                                     Nod.ClientRect.Height);
                Nod.SetCleintRect(RectClient);
            }
            return true;
        }
        #endregion

        #region Draw Nodes
        /// <summary>
        /// Counts drawn rows across recursive DrawNodes calls and across paints; every 200 rows
        /// DrawNodes sleeps 1 ms and pumps messages, then restarts at 1.
        /// </summary>
        private int iNodeCnt = 1;
        /// <summary>
        /// Draws one level of nodes top-down and recurses into expanded children, threading iYLoc
        /// by ref so each row's Y is the sum of the heights above it. Each drawn row gets its
        /// rectangle and glyph box stored on the node, then the selection band, icon, text, dotted
        /// border, cells, tree lines and glyph, and it is added to aList once. The first column's
        /// text-fit widths are updated along the way for double-click auto-sizing.
        /// </summary>
        private void DrawNodes(PaintEventArgs e, List<TreeListNode> Coll, ref int iYLoc,
                                ref List<TreeListNode> aList)
        {
            VisualStyleElement vse = null;
            // Dashes of one unit on and two off give the light dotted border drawn around each
            // row.
            Pen pn = new Pen(Color.LightGray, 1);
            pn.DashPattern = new float[] { 1, 2, 1, 2 };
            SolidBrush Br = new SolidBrush(this.ForeColor);

            //Init Vars.
            bool bSelected = false;
            Rectangle recClient, recGlgh, recText;

            Pen greyPen = new Pen(Color.Gray);
            Pen blkPen = new Pen(Color.Black);

            SolidBrush WhiteBrush = new SolidBrush(Color.White);
            TextFormatFlags textFlags =
                TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;

            VisualStyleRenderer visualStyleRenderer = null;
            Rectangle rec180;
            float fScnWidth = 0;

            SolidBrush Brush = new SolidBrush(Color.White);
            Bitmap bitmap = null;


            TreeListNode[] NodCollection = null;
            List<TreeListNode>TempNodeList = null;

            foreach (TreeListNode Nod in Coll)
            {
                fScnWidth = 0;
                // A row whose top is scrolled above the header band is not drawn, but it still
                // advances Y. With a header of 32, any row with Y minus scroll below 32 is
                // skipped. Expanded children are still walked, so their heights count toward the
                // position of later rows.
                if (iYLoc - this._vScroll.Value <  _HeaderHeight )
                {
                    iYLoc = iYLoc + Nod.ClientRect.Height;

                    // An expanded node above the header is still flagged visible so its children
                    // are walked; a collapsed one is hidden and its whole subtree is skipped,
                    // adding no height.
                    if (Nod.Expand == true)
                    {
                        Nod._IsVisible = true;
                       
                        // The child array is checked for null and passed through GetNodeList, so
                        // children are laid out in the first column's sort order.
                        NodCollection = Nod.ChildNode.CopyTo(0);
                        if (NodCollection != null)
                        {
                            TempNodeList = GetNodeList(NodCollection);
                            DrawNodes(e, TempNodeList, ref iYLoc, ref aList);
                        }
                    }
                    else
                    {
                        Nod._IsVisible = false;
                    }
                }
                else if (iYLoc - this._vScroll.Value > this.ClientRectangle.Height)
                {
                    // Rows starting below the client area are hidden and only add their own
                    // height; their children are not walked, since nothing lower can be on screen.
                    Nod._IsVisible = false;
                    iYLoc = iYLoc + Nod.ClientRect.Height;
                }
                else
                {
                    // With no columns there is no width to size a row from, so this level stops
                    // here and the pens and brushes above are left to the garbage collector.
                    if (this._ColumnCollection.Count == 0)
                        return;

                    Nod._IsVisible = true;
                    
                    // The rectangle spans the first column's width, starts one pixel in and is
                    // shifted by both scroll values: with a horizontal scroll of 10 and a vertical
                    // one of 40, a row at iYLoc 76 lands at X -9, Y 36.
                    recClient = new Rectangle(1 - this._hScroll.Value,
                                               iYLoc - this._vScroll.Value,
                                               this._ColumnCollection[0].ClientRect.Width,
                                               Nod.ClientRect.Height);
                    Nod.SetCleintRect(recClient);
                    bSelected = false;
                    if (SelectedNode != null)
                    {
                        if (Nod == SelectedNode)
                            bSelected = true;
                    }

                    recGlgh = GetGlyphRect(Nod, iYLoc);
                    Nod._GlyphRect = recGlgh;

                    e.Graphics.FillRectangle(WhiteBrush, recClient);
                    
                    if (bSelected == true)
                    {
                        int iSelWidth;
                        if (this._IconList != null && _IconList.Images.Count > Nod.ImageIndex &&
                            Nod.ImageIndex >= 0)
                        {
                            // With an icon the band starts after the indent, the gap and two icon
                            // widths: for level 1 with 16-pixel icons that is 18 + 16 + 5 + 16 =
                            // 55, and the band spans the total column width minus 55.
                            iSelWidth = this._ColumnCollection.TotalColumnWidth - (Nod.NodeLevel * iTabSize + _IconList.ImageSize.Width + iTextAfterImage + _IconList.ImageSize.Width);
                            _Painter.DrawSelectedNode(e.Graphics, Nod.NodeLevel * iTabSize + 
                                                                  _IconList.ImageSize.Width + 
                                                                  iTextAfterImage + 
                                                                  _IconList.ImageSize.Width - 
                                                                  this._hScroll.Value,
                                                                   recClient.Y ,iSelWidth ,
                                                                  recClient.Height,
                                                                  SelectedNodeFirstColor,
                                                                  SelectedNodeSecondColor);
                        }
                        else
                        {
                            // Without an icon the band starts 14 past the indent, so a selected
                            // level-0 row starts its band at 14.
                            iSelWidth = this._ColumnCollection.TotalColumnWidth - 
                                                      (Nod.NodeLevel * iTabSize +iTextAfterGlyph);
                            _Painter.DrawSelectedNode(e.Graphics, Nod.NodeLevel * iTabSize + iTextAfterGlyph - this._hScroll.Value, recClient.Y ,iSelWidth , recClient.Height, SelectedNodeFirstColor, SelectedNodeSecondColor);
                        }
                        
                    }

                    // for Node Modifications Images.
                    if (this._IconList != null && _IconList.Images.Count > Nod.ImageIndex &&
                        Nod.ImageIndex >= 0)
                    {
                        // A copy of the image is drawn unscaled at the glyph offset, 4 pixels
                        // below the row top, and disposed straight after; the text then starts two
                        // icon widths plus the gap past the indent.
                        bitmap = new Bitmap(_IconList.Images[Nod.ImageIndex]);
                        e.Graphics.DrawImageUnscaled(bitmap, new Rectangle(Nod.NodeLevel * iTabSize + iTextAfterGlyph - this._hScroll.Value,
                                                                    recClient.Y + 4, _IconList.ImageSize.Width, _IconList.ImageSize.Height));

                        // The text width also subtracts the horizontal scroll, so the first-column
                        // text narrows as the view scrolls right.
                        recText = new Rectangle(Nod.NodeLevel * iTabSize + _IconList.ImageSize.Width + iTextAfterImage + 
                                                 _IconList.ImageSize.Width- this._hScroll.Value,
                                                 recClient.Y + 4,
                                                 this._ColumnCollection[0].Width - (Nod.NodeLevel * iTabSize + 
                                                 _IconList.ImageSize.Width + iTextAfterImage + 2+
                                                 this._hScroll.Value),
                                                 recClient.Height);
                        bitmap.Dispose();
                    }
                    else
                    {
                        // Without an icon the text starts where the icon would, 14 past the
                        // indent, and is as wide as the first column minus that start plus 2.
                        recText = new Rectangle(Nod.NodeLevel * iTabSize + iTextAfterGlyph - this._hScroll.Value,
                                                  recClient.Y + 4,
                                                  this._ColumnCollection[0].Width - (Nod.NodeLevel * iTabSize + 
                                                  iTextAfterGlyph - 2),
                                                  recClient.Height);
                    }

                    // for Node Text.
                    TextRenderer.DrawText(e.Graphics, Nod.Text,
                                  Font, recText, this.ForeColor, textFlags);

                    e.Graphics.DrawRectangle(pn, recClient);
                   
                    // MeasureString gives the text's width as a float; the column's max and min
                    // fit values store that width plus the text's X, so text 60 wide starting at
                    // 32 records 92. ResizeColumnOnDoubleClick later turns the larger of the two
                    // into the column width.
                    fScnWidth = e.Graphics.MeasureString(Nod.Text, this.Font).Width;
                    if (this._ColumnCollection[0]._iFillMaxWidthToCellText < fScnWidth)
                    {
                        this._ColumnCollection[0]._iFillMaxWidthToCellText = fScnWidth + recText.X;
                    }

                    if(this._ColumnCollection[0]._iFillMinWidthToCellText > fScnWidth)
                    {
                        this._ColumnCollection[0]._iFillMinWidthToCellText = fScnWidth + recText.X;
                    }

                    // iYLoc is passed without the scroll subtracted; the Painter receives the
                    // scroll values separately.
                    DrawCells(e.Graphics, Nod, iYLoc, bSelected);

                    // Both tree-line calls get this node's position in the current level's list,
                    // and the vertical one also gets the last position, Count - 1.
                    _Painter.DrawTreeHLine(e.Graphics, Nod, iTabSize, this._hScroll.Value , this._HeaderHeight,
                                            Application.RenderWithVisualStyles, Coll.IndexOf(Nod));

                    // To Draw Vertical Lines.
                    _Painter.DrawTreeVLine(e.Graphics, Nod, iTabSize, Coll.IndexOf(Nod), Coll.Count-1,
                                                  this._hScroll.Value, 
                                                  Application.RenderWithVisualStyles);

                    // Glyph Expand Collapse.
                    if (Application.RenderWithVisualStyles)
                    {
                        // With visual styles, a themed glyph is drawn only for nodes that have
                        // children, and only when the current theme defines that element.
                        if (Nod.ChildNode.Count > 0)
                        {
                            vse = VisualStyleElement.TreeView.Glyph.Closed;
                            if (Nod.Expand)
                            {
                                vse = VisualStyleElement.TreeView.Glyph.Opened;
                            }

                            if (VisualStyleRenderer.IsElementDefined(vse))
                            {
                                visualStyleRenderer = new VisualStyleRenderer(vse);
                                visualStyleRenderer.DrawBackground(
                                    e.Graphics,
                                    recGlgh);
                            }
                        }
                    }
                    else
                    {
                        // Without visual styles the 12x12 box shrinks by 2 on each side to 8x8 and
                        // is drawn for every row: a horizontal bar always, plus a vertical bar
                        // making a plus sign while the node is collapsed.
                        rec180 = recGlgh;
                        rec180.Inflate(-2, -2);
                        e.Graphics.FillRectangle(WhiteBrush, rec180);
                        e.Graphics.DrawRectangle(greyPen, rec180);

                        if (Nod.Expand == false)
                            e.Graphics.DrawLine(blkPen, rec180.Left + 
                                             rec180.Width / 2,
                                             rec180.Y + 2, 
                                             rec180.Left + rec180.Width / 2, 
                                             rec180.Y + rec180.Height - 2);

                        e.Graphics.DrawLine(blkPen, rec180.Left + 2, rec180.Top + rec180.Height / 2,
                                                    rec180.Left + rec180.Width- 2, rec180.Top + rec180.Height / 2);
                    }

                    // aList is VisibleNodes from OnPaint; the Contains check keeps any node from
                    // being listed twice.
                    if (aList.Contains(Nod) == false)
                    {
                        aList.Add(Nod);
                    }

                    // Y advances by this row's height before the children are drawn, so the first
                    // child lands directly below its parent; the leaf branch adds the same height.
                    if (Nod.ChildNode.Count > 0)
                    {
                        iYLoc = iYLoc + Nod.ClientRect.Height;
                        if (Nod.Expand == true)
                        {
                            NodCollection = Nod.ChildNode.CopyTo(0);
                            if (NodCollection != null)
                            {
                                TempNodeList = GetNodeList(NodCollection);
                                DrawNodes(e, TempNodeList, ref iYLoc, ref aList);
                            }
                        }
                    }
                    else
                        iYLoc = iYLoc + Nod.ClientRect.Height;

                    // Every 200 drawn rows the paint sleeps 1 ms and pumps messages, which keeps
                    // the window responsive on big trees but lets input and other events run
                    // mid-paint.
                    if (++iNodeCnt > 200)
                    {
                        iNodeCnt = 1;
                        Thread.Sleep(1);
                        Application.DoEvents();
                        
                    }
                }
            }
            // Each recursive call creates and releases its own pens and brushes once its whole
            // level has been drawn.
            Br.Dispose();
            Brush.Dispose();
            greyPen.Dispose();
            blkPen.Dispose();
            WhiteBrush.Dispose();
            pn.Dispose();
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
        }

        /// <summary>
        /// Adds every ancestor of the node to VisibleNodes once, from the parent upward, and
        /// returns the direct parent, or null for a root.
        /// </summary>
        private TreeListNode CheckForParents(TreeListNode TLNode)
        {
            TreeListNode pNode = TLNode.ParentNode;
            
            if (pNode != null)
            {
                if (!VisibleNodes.Contains(pNode))
                {
                    VisibleNodes.Add(pNode);
                }

                if (pNode.ParentNode != null)
                {
                    CheckForParents(pNode);
                }
            }
            return pNode;
        }
        #endregion
        #endregion
        /// <summary>
        /// While true, OnPaint draws no rows or header and only calls the base handler, so bulk
        /// changes between BeginUpdate and EndUpdate cost one repaint at the end.
        /// </summary>
        private bool bControlUpdating =false;
        public void BeginUpdate()
        {
            bControlUpdating = true;
        }

        public void EndUpdate()
        {
            bControlUpdating = false;
            this.Invalidate();
        }

        /// <summary>
        /// Compares two strings under the first column's sort order: 0 when x is null, -1 when only
        /// y is null, otherwise the culture-aware CompareTo result; with no order set every pair
        /// compares equal.
        /// </summary>
        private int SortComparison(string x, string y)
        {
            if (this.Columns[0].SortingOrder == TreeListColumn.SortOrder.Ascending)
            {
                if (x == null)
                {
                    return 0;
                }
                else if (y == null)
                {
                    return -1;
                }
                else
                {
                    return x.CompareTo(y);
                }
            }
            else if (this.Columns[0].SortingOrder == TreeListColumn.SortOrder.Descending)
            {
                if (x == null)
                {
                    return 0;
                }
                else if (y == null)
                {
                    return -1;
                }

                return x.CompareTo(y);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Turns a node array into drawing order: by Text ascending or descending when the first
        /// column enables sorting, otherwise the array's own order. OrderBy is stable, so nodes
        /// with equal Text keep their relative order. Roots and children both pass through here, so
        /// the first column's setting sorts every level.
        /// </summary>
        private List<TreeListNode> GetNodeList(TreeListNode[] nodeColl)
        {
            if (this.Columns[0].EnableSorting)
            {
                if (this.Columns[0].SortingOrder == TreeListColumn.SortOrder.Ascending)
                {
                    return nodeColl.ToList<TreeListNode>().OrderBy(odrdItm => odrdItm.Text).ToList<TreeListNode>(); 
                }
                else if (this.Columns[0].SortingOrder == TreeListColumn.SortOrder.Descending)
                {
                    return nodeColl.ToList<TreeListNode>().OrderByDescending(odrdItm => odrdItm.Text).ToList<TreeListNode>();
                }
            }
            return nodeColl.ToList<TreeListNode>();
        }

        #region OnPaint
        /// <summary>
        /// Draws all rows from the header's bottom edge, rebuilding VisibleNodes, then the header
        /// last so it covers any row parts under it. The one-shot click and editor flags are reset
        /// afterwards, and the ranges are rebuilt only for the triggers listed. Any exception is
        /// written to the log and not rethrown, so a failing paint leaves the frame as far as it
        /// got.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (bControlUpdating == false)
                {
                    int iYLoc = _HeaderHeight;
                    // Cleared so it holds only rows drawn in this pass, in drawing order.
                    VisibleNodes.Clear();

                    TreeListNode[] NodeColl = null;
                    NodeColl = this._NodeCollection.CopyTo(0);

                    List<TreeListNode> TempColl;

                    if (NodeColl != null)
                    {
                        TempColl = GetNodeList(NodeColl);

                        if (TempColl.Count > 0)
                        {
                            DrawNodes(e, TempColl, ref iYLoc, ref VisibleNodes);
                        }
                    }

                    _Painter.DrawHeader(e.Graphics, _ColumnCollection, _hScroll.Value, ClientRectangle.Width, HotPoint,_HeaderHeight , this.MergeColumns ,this.HeaderFirstColor , this.HeaderSecondColor);

                    // These flags shape only the paint that follows the click or editor key that
                    // set them.
                    _bLeftButtonClicked = false;
                    bIsEnterFromTextBox = false;
                    if (this._PaintCallBy == TreelistVew.PaintCallBy.None ||
                       this._PaintCallBy == TreelistVew.PaintCallBy.KeyDown ||
                       this._PaintCallBy == TreelistVew.PaintCallBy.MouseDown ||
                       this._PaintCallBy == TreelistVew.PaintCallBy.Resize ||
                       this._PaintCallBy == TreelistVew.PaintCallBy.MouseUp)
                        SetScrollBarVisibility();

                    // The full repaint has already erased the directly drawn hover highlight, so
                    // MakeControlHot starts over on the next move.
                    HotNode = null;
                    iHotColIndex = -1;

                }
                base.OnPaint(e);
            }
            catch(Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Uses the rectangle from the last paint, which already has the scroll subtracted. Returns
        /// false when that top minus the scroll is below the client height or when the scroll sits
        /// at its maximum; rows above the view count as visible. OnKeyDown ignores navigation keys
        /// when this is false.
        /// </summary>
        private bool IsNodeVisible(TreeListNode Node)
        {
            Rectangle RecNode = Node.ClientRect;
            if (RecNode.Y - this._vScroll.Value > this.ClientRectangle.Height)
            {
                return false;
            }
            else if (this._vScroll.Value >= this._vScroll.Maximum)
            {
                return false;
            }

            return true;
        }
        #endregion
        #region Key event are handled here.
        /// <summary>
        /// Claims Page Up/Down, Home, End and the arrow keys so they reach OnKeyDown instead of
        /// moving focus between controls; every other key returns false without asking the base
        /// class.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Scrolls down one row when the node is low in the view, then rebuilds root rectangles
        /// from the header down.
        /// </summary>
        private void UpdateDisplayArea(TreeListNode Node)
        {
            EnsureVisible(Node);
            int iYLoc = _HeaderHeight;
            this.UpdateNodeClientRect(ref iYLoc);
        }

        /// <summary>
        /// On the selected row, Left collapses, Right expands, Down and Up move the selection, Page
        /// Down scrolls, and Ctrl+C / Ctrl+V copy the cell selection or paste lines into the node
        /// and its children. With no selected node, or one that IsNodeVisible rejects, only the
        /// final repaint happens.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl with any key but C or V is marked handled and returns early, skipping the base
            // handler and the repaint.
            if (e.Control && e.KeyCode != Keys.C && e.KeyCode != Keys.V)
            {
                e.Handled = true;
                return;
            }

            if (SelectedNode != null && IsNodeVisible(SelectedNode) == true)
            {

                if (e.KeyCode == Keys.Left)
                {
                    SelectedNode.Expand = false;
                }
                else if (e.KeyCode == Keys.Right)
                {
                    if (SelectedNode.Expand == false)
                    {
                        SelectedNode.Expand = true;
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    TreeListNode TLNode = FindNextNode(SelectedNode);
                    if (TLNode != null)
                    {
                        this.SelectedNode = TLNode;
                        // After Up from an editor the text box is centred on the new row and
                        // rebound only if it still ends above the horizontal bar; a 22-pixel row
                        // and a 20-pixel box give a top of row Y + 1. Otherwise the binding is
                        // cleared and focus returns to the tree.
                        if (bIsEnterFromTextBox == true)
                        {
                            _TxtEditor.Top = _SelectedNode.ClientRect.Y +
                                            ((_SelectedNode.ClientRect.Height - this._TxtEditor.Height) / 2);
                            if (_TxtEditor.Top + _TxtEditor.Height < this.ClientRectangle.Height -
                                _hScroll.Height)
                            {
                                _GlobalVars.TextBxNode = _SelectedNode;
                                _GlobalVars.ComboBxNode = null;
                            }
                            else
                            {
                                this._GlobalVars.TextBxNode = null;
                                this.Focus();
                            }
                        }
                    }
                }
                else if (e.KeyCode == Keys.Up)
                {
                    TreeListNode TLNode = FindPrevNode(SelectedNode);

                    if (TLNode != null)
                    {
                        this.SelectedNode = TLNode;
                        if (bIsEnterFromTextBox == true)
                        {
                            // Going up, the box is rebound only while its bottom stays below the
                            // header line; otherwise the binding is dropped and the tree takes
                            // focus.
                            _TxtEditor.Top = _SelectedNode.ClientRect.Y +
                                         ((_SelectedNode.ClientRect.Height - _TxtEditor.Height) / 2);

                            if (_TxtEditor.Top + _TxtEditor.Height > this._HeaderHeight)
                            {
                                _GlobalVars.TextBxNode = _SelectedNode;
                            }
                            else
                            {
                                this._GlobalVars.TextBxNode = null;
                                this.Focus();
                            }
                        }
                    }

                }

                // Only Page Down scrolls here; Page Up reaches the AfterSelect check below without
                // moving the view.
                if (e.KeyCode == Keys.Next)
                {
                    this.PerformPageDown();
                }
                // AfterSelect fires for every navigation key even when the selection stayed the
                // same, such as Left on a collapsed node or Down on the last row.
                if (e.KeyCode == Keys.Up ||
                    e.KeyCode == Keys.Down ||
                    e.KeyCode == Keys.Left ||
                    e.KeyCode == Keys.Right ||
                    e.KeyCode == Keys.Next ||
                    e.KeyCode == Keys.Prior)
                {
                    if (SelectedNode != null)
                    {
                        this.OnAfterSelection(new TreeListNodeEvent(SelectedNode, TreeViewAction.ByKeyboard));
                    }
                }

                // Copies the text built by CopySelectedCells; errors from the clipboard, such as
                // another process holding it open, are ignored.
                if (e.KeyCode == Keys.C && e.Control)
                {
                    try
                    {
                        if (this.m_SelectedCellContents.Length > 0)
                        {
                            Clipboard.SetText(this.m_SelectedCellContents.ToString());
                        }
                    }
                    catch { }
                }
                else if (e.KeyCode == Keys.V && e.Control)
                {
                    // The clipboard text is split on CRLF. Each line overwrites the node's Text
                    // and the DefaultLabel of the child at the same position, whose Tag must be a
                    // DA. The loop stops once every child has had a line, so three lines with two
                    // children leave the node showing the third line.
                    string[] text = Clipboard.GetText(TextDataFormat.Text).Split(new string[] { "\r\n" }, StringSplitOptions.None);

                    int iCntr = 0;
                    foreach (string str in text)
                    {
                        // only read one column... all others will contain same value...
                        SelectedNode.Text = str;
                        if (SelectedNode.ChildNode.Count == iCntr)
                        {
                            break;
                        }
                        ((SelectedNode.ChildNode[iCntr].Tag as DA).DefaultLabel) = str;
                        iCntr++;
                    }
                    if (SelectedNode != null)
                    {
                        this.OnAfterSelection(new TreeListNodeEvent(SelectedNode, TreeViewAction.ByKeyboard));
                    }
                    // Clears the cell selection and scrolls back to the top after the paste.
                    this.RefreshControl();
                }
            }
            // Recorded as KeyDown so OnPaint rebuilds the scroll ranges, which expanding or
            // collapsing may have changed.
            this._PaintCallBy = PaintCallBy.KeyDown;
            base.OnKeyDown(e);
            this.Invalidate();
        }
        #region Ensure Visible
        /// <summary>
        /// When the vertical bar shows and the node's top is below the page size minus the
        /// horizontal bar height, the view scrolls down one row; Value is assigned inside the
        /// argument expression before the handler runs. With LargeChange 300 and a 17-pixel bar, a
        /// node at Y 290 passes 283 and scrolls 22 pixels.
        /// </summary>
        private void EnsureVisible(TreeListNode Node)
        {
            if (Node != null)
            {
                if (this._vScroll.Visible)
                {
                    if (Node.ClientRect.Y > this._vScroll.LargeChange - this._hScroll.Height)
                    {
                        this._vScroll_Scroll(this._vScroll, new ScrollEventArgs(
                                            ScrollEventType.SmallIncrement, 
                                            this._vScroll.Value = this._vScroll.Value + _NodeHeight));
                    }
                }
            }
        }
        #endregion
        #region PageDown
        /// <summary>
        /// Counts the rows that fit and scrolls down by half that many rows' pixels: 10 rows of 22
        /// pixels move 110. When that row count plus the current value exceeds Maximum, Value is
        /// set straight to Maximum without the scroll handler.
        /// </summary>
        private void PerformPageDown()
        {
            int TotalNoOfNodesVisible = CalcTotalNoOfVisibleNodes();
            if (TotalNoOfNodesVisible + _vScroll.Value > this._vScroll.Maximum)
            {
                this._vScroll.Value = this._vScroll.Maximum;
                return;
            }

            this.SetVScrollValue(_vScroll.Value + TotalNoOfNodesVisible * _NodeHeight / 2 );
        }
        #endregion

        /// <summary>
        /// Maps a client Y to a row slot below the header, assuming every row is _NodeHeight tall
        /// and ignoring scroll: Y 60 with a 32-pixel header gives (60 - 32) / 22 = 1; the header
        /// itself gives -1.
        /// </summary>
        public int HitRowVisibleIndex(Point mousepoint)
        {
            if (mousepoint.Y <= _HeaderHeight)
                return -1;
            return (mousepoint.Y - _HeaderHeight) / _NodeHeight;
        }
        #region Calc Total Number of Rows Visible
        private int CalcTotalNoOfVisibleNodes()
        {
            // Fixed 22-pixel header and row sizes are used here: a 300-pixel client with a visible
            // 17-pixel horizontal bar gives (300 - 22 - 17) / 22 = 11 rows, and 0 comes back when
            // no row fits.
            int iHeaderHeight = 22;
            int iRowHeight = 22;
            int iTotalVisibleRow = ClientRectangle.Height - iHeaderHeight;
            if (this.ClientRectangle.Height <= iHeaderHeight)
                return 0;

            if (_hScroll.Visible)
            {
                if (this.ClientRectangle.Height <= iHeaderHeight + _hScroll.Height)
                    return 0;

                iTotalVisibleRow = iTotalVisibleRow - _hScroll.Height;
            }

            return iTotalVisibleRow / iRowHeight;
        }
        #endregion
        #region Find Node at Mouse Location.
        /// <summary>
        /// Hit test against VisibleNodes from the last paint; the expand-area flag it fills in is
        /// not used.
        /// </summary>
        private TreeListNode FindNodeAtTheMousePoint(Point Location)
        {
            TreeListNode TNod;
            bool bExpandCollapseArea = false;
            TNod = _NodeCollection.FindNodeAtLocation(Location, VisibleNodes, ref bExpandCollapseArea);

            return TNod;
        }
        #endregion
        #region Find Next Node from the TreeNode.
        // Finding nect node for key down and up.
        private TreeListNode FindNextNode(TreeListNode Node)
        {
            // Probes one pixel below the row's bottom. If that point is at or below the top of the
            // horizontal bar, the view scrolls one row and the next node is chosen by structure:
            // the first child when expanded with children, else the next sibling, which is null
            // for a last child. Otherwise the node under the probe point is returned, from the
            // last paint's rectangles.
            bool bExpandCollapseArea = false;
            Point NextMouseLoc;
            NextMouseLoc = new Point(Node.ClientRect.Location.X, 
                                 Node.ClientRect.Location.Y + 
                                 Node.ClientRect.Height + 1);

            if (NextMouseLoc.Y >= this.ClientRectangle.Height - _hScroll.Height)
            {
                // Steps one row down but never past Maximum.
                if (this._vScroll.Value + this._NodeHeight < this._vScroll.Maximum)
                {
                    this._vScroll.Value += this._NodeHeight;
                }
                else
                {
                    this._vScroll.Value = this._vScroll.Maximum;
                }
                // The handler reads neither argument, so nulls are enough to hide editors and
                // repaint.
                _vScroll_Scroll(null, null);

                if (Node.Expand == true)
                {
                    if (Node.ChildNode.Count > 0)
                    {
                        return Node.ChildNode[0];
                    }
                    else
                    {
                        return Node._NextSiblingNode;
                    }
                }
                else
                {
                    return Node._NextSiblingNode;
                }
            }
            return _NodeCollection.FindNodeAtLocation(NextMouseLoc, VisibleNodes, 
                                                      ref bExpandCollapseArea);
        }
        #endregion
        #region Find Previous Node from the Treenode.
        // Finding nect node for key down and up.
        private TreeListNode FindPrevNode(TreeListNode Node)
        {
            // Probes one pixel above the row top. When that falls in the header or the first row
            // slot and the view is scrolled, it scrolls up one row, stopping at 0, and returns the
            // previous sibling, which is null for a first child; otherwise it hit-tests the probe
            // point.
            bool bExpandCollapseArea = false;
            Point NextMouseLoc;
            NextMouseLoc = new Point(Node.ClientRect.Location.X,
                                 Node.ClientRect.Location.Y - 1);

            if (HitRowVisibleIndex(NextMouseLoc) < 1 && this._vScroll.Value > 0)
            {
                if (this._vScroll.Value - _NodeHeight < 0)
                {
                    this._vScroll.Value = 0;
                }
                else
                    this._vScroll.Value -= _NodeHeight;

                _vScroll_Scroll(null, null);
                return Node._PrevSiblingNode;
            }
            return _NodeCollection.FindNodeAtLocation(NextMouseLoc, VisibleNodes,
                                                      ref bExpandCollapseArea);
        }
        #endregion
        #endregion
        #region Mouse Events are handled here
        #region MouseClick
        #region OnlostFocus
        protected override void OnLostFocus(EventArgs e)
        {

            // Hides the plain editor unless it holds focus; the numeric editor is checked only
            // when the plain one is focused.
            if (_TxtEditor.Focused == false)
            {
                _TxtEditor.Visible = false;
            }
            else if (_NumTxtEditor.Focused == false)
            {
                this._NumTxtEditor.Visible = false; 
            }
        }
        #endregion
        #region OnMouseClick
        /// <summary>
        /// Shift-clicks return at once; MouseDown keeps the anchor under Shift so MouseUp can
        /// extend the selection. Otherwise the click is classed as header or tree, a glyph hit
        /// toggles expansion and other row hits select the row, the clicked column is found,
        /// editors are rebound, and a sortable first-column header click toggles the sort order.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (ModifierKeys == Keys.Shift)
                return;

            int EvntRow = -1;
            _Hitarea = HitArea.TreeView;
            Point mousepoint = e.Location;
            EvntRow = HitRowVisibleIndex(mousepoint);

            if (EvntRow == -1)
            {
                _Hitarea = HitArea.Header;
            }
            else
            {
                _Hitarea = HitArea.TreeView;
            }

            Point ClickPoint;
            ClickPoint = e.Location;

            TreeListNode TLNode = FindNodeAtTheMousePoint(ClickPoint);
            this.m_SelColIndex = -1;
            if (TLNode != null)
            {
                Rectangle recGlyph = TLNode._GlyphRect;
                if (recGlyph.Contains(ClickPoint))
                {
                    // The running count in _GlobalVars moves by the number of direct children
                    // only; already expanded grandchildren are not counted.
                    TLNode.Expand = !TLNode.Expand;
                    if (TLNode.Expand == true)
                        this._GlobalVars.iVisibleNodeTotalHeight += TLNode.ChildNode.Count;
                    else
                        this._GlobalVars.iVisibleNodeTotalHeight -= TLNode.ChildNode.Count;
                }
                else
                {
                    // Selecting a row raises AfterSelect with ByMouse; a click on no row clears
                    // the selection without an event.
                    SelectedNode = TLNode;
                    this.OnAfterSelection(new TreeListNodeEvent(this.SelectedNode, TreeViewAction.ByMouse));
                }
            }
            else
                SelectedNode = null;

            // Columns are scanned in order and the first whose rectangle holds the click wins;
            // m_SelColIndex stays -1 when none does.
            if (this._ColumnCollection.Count > 0)
            {
                for (int i = 0; i < this._ColumnCollection.Count; i++)
                {
                    if (this._ColumnCollection[i].ClientRect.Contains(ClickPoint))
                    {
                        m_SelColIndex = i;
                        break;
                    }
                }
            }
            
            this.HotPoint = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                // Passed to the Painter for the next paint only; OnPaint resets it.
                _bLeftButtonClicked = true;
            }

            DisplayTextBoxOnMouseClick(TLNode);

            this._PaintCallBy = TreelistVew.PaintCallBy.MouseDown;
            // While an editor key has set bIsEnterFromTextBox, MouseClick subscribers are not told
            // about this click.
            if(!this.bIsEnterFromTextBox)
                base.OnMouseClick(e);

            // Sorting toggles only for column 0 and only with the default cursor, so releasing a
            // column-edge drag over the header does not also re-sort. Any order other than
            // Ascending, including none, becomes Ascending.
            if (_Hitarea == HitArea.Header && m_SelColIndex == 0
                && this.Columns[m_SelColIndex].EnableSorting && this.Cursor == Cursors.Default)
            {
                if (this.Columns[m_SelColIndex].SortingOrder != TreeListColumn.SortOrder.Ascending)
                {
                    this.Columns[m_SelColIndex].SortingOrder = TreeListColumn.SortOrder.Ascending;
                }
                else
                {
                    this.Columns[m_SelColIndex].SortingOrder = TreeListColumn.SortOrder.Descending; ;
                }

            }
            this.Invalidate();

            this.SetScrollBarVisibility();
        }

        /// <summary>
        /// Uses HotPoint to decide what a click does to the editors. Inside the text box it binds
        /// the box to the node when the selection is a single cell, then focuses it; on the first
        /// row-height strip of the list it binds the list; anywhere else it commits whichever
        /// editor shows, hides all three and clears both bindings. The checks are strict, so a
        /// click exactly on an edge counts as outside.
        /// </summary>
        private void DisplayTextBoxOnMouseClick(TreeListNode node)
        {
            if (HotPoint.X > _TxtEditor.Location.X &&
            HotPoint.X < _TxtEditor.Width + _TxtEditor.Location.X &&
            HotPoint.Y > _TxtEditor.Location.Y &&
            HotPoint.Y < _TxtEditor.Height + _TxtEditor.Location.Y)
            {
                if (m_SelectionLastNode == m_SelectionStartNode && m_iSelectionStartColIndex == m_iSelectionLastColIndex)
                {
                    _GlobalVars.TextBxNode = node;
                }
                else
                {
                    _GlobalVars.TextBxNode = null;
                    _GlobalVars.TextBxColIndex = -1;
                }

                _GlobalVars.ComboBxNode = null;
                _TxtEditor.Focus();
            }
            else if (HotPoint.X > _ComboBxList.Location.X && HotPoint.X < _ComboBxList.Width + _ComboBxList.Location.X &&
                HotPoint.Y > _ComboBxList.Location.Y && HotPoint.Y < _NodeHeight + this._ComboBxList.Location.Y)
            {
                _GlobalVars.TextBxNode = null;
                _GlobalVars.ComboBxNode = node;
            }
            else
            {
                if (_TxtEditor.Visible)
                {
                    SetTextBoxValToCol(_TxtEditor.Text);
                }
                else if (_NumTxtEditor.Visible)
                {
                    SetTextBoxValToCol(_NumTxtEditor.Text);
                }
                _ComboBxList.Visible = false;
                _TxtEditor.Visible = false;
                _NumTxtEditor.Visible = false;
                _GlobalVars.TextBxNode = null;
                _GlobalVars.ComboBxNode = null;
            }
        }

        private bool _bLeftButtonClicked = false;
        #region code to resize the column
        /// <summary>
        /// Column whose right edge the mouse came within range of; it keeps its value until another
        /// edge is found.
        /// </summary>
        private int iResizingColIndex = -1;
        /// <summary>
        /// Sets the VSplit cursor when mouse X is strictly within 2 pixels of a column's scrolled
        /// right edge, so an edge at 100 matches 99, 100 and 101. With no button held, columns
        /// checked before a match reset the cursor to Default; a match breaks before its own reset,
        /// and with no match the cursor ends as Default.
        /// </summary>
        private void FindColumnResizePos(MouseEventArgs e)
        {
            foreach (TreeListColumn Col in _ColumnCollection)
            {
                if (e.X > Col.ClientRect.Width + Col.ClientRect.X - _hScroll.Value - 2)
                {
                    if (e.X < Col.ClientRect.Width + Col.ClientRect.X - _hScroll.Value + 2)
                    {
                        iResizingColIndex = Col.ColIndex;
                        this.Cursor = Cursors.VSplit;
                        break;
                    }
                }
                if (!this._bLeftBtnClick) 
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// During a left drag with the split cursor, the width becomes the distance from the
        /// column's scrolled left edge to the mouse, provided that is at least 5: a column at X 100
        /// with scroll 20 and the mouse at 150 gets 150 - 80 = 70. _bColResized tells MouseUp to
        /// rebuild the column rectangles.
        /// </summary>
        private void ResizeColumnOnMouseMove(MouseEventArgs e)
        {
            if (this._bLeftBtnClick)
            {
                if (this.Cursor != Cursors.VSplit)
                {
                    return;
                }
                if (iResizingColIndex > -1)
                {
                    if (e.X >= _ColumnCollection[iResizingColIndex].ClientRect.X)
                    {
                        if (e.X - _ColumnCollection[iResizingColIndex].ClientRect.X + 
                            _hScroll.Value >= 5)
                        {
                            _ColumnCollection[iResizingColIndex].Width = 
                                 e.X-(_ColumnCollection[iResizingColIndex].ClientRect.X - 
                                 _hScroll.Value);
                        }
                    }
                    this._bColResized = true;
                }
            }
        }
        #region RemoveNode at position
        /// <summary>
        /// Removes a root, clears hot tracking and moves HotPoint off-screen to (-100, -100) so no
        /// cell stays highlighted, then rebuilds the ranges and repaints.
        /// </summary>
        public void RemoveNode(TreeListNode RemNode)
        {
            if (_NodeCollection != null)
            {
                this._NodeCollection.RemoveNode(RemNode);
                this.HotNode = null;
                this.HotPoint = new Point(-100, -100);
                SetScrollBarVisibility();
                Invalidate();
            }
        }

        /// <summary>
        /// Removes a child from the given parent and repaints; the scroll ranges are left for the
        /// next paint or event that rebuilds them.
        /// </summary>
        public void RemoveNode(TreeListNode ParentNode, TreeListNode RemNode)
        {
            if (ParentNode.ChildNode != null)
            {
                ParentNode.ChildNode.RemoveNode(RemNode);
                this.HotNode = null;
                this.HotPoint = new Point(-100, -100);
                Invalidate();
            }
        }
        #endregion
        private bool _bColResized = false;
        private bool _bLeftBtnClick =false;
        /// <summary>
        /// Finishes a left-button gesture. Over a row it extends the selection from the MouseDown
        /// anchor to the cell under the pointer; a multi-cell result ends the method, while a
        /// single cell acts by column type: toggle a check box, refill the list, rebind the text
        /// box or raise a button click. Afterwards any column resize is completed and the
        /// horizontal bar is nudged at its ends.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this._bLeftBtnClick)
            {
                if (e.Y <= _HeaderHeight)
                {
                    // Header releases set the flag here, but the unconditional reset after this
                    // block clears it before the method returns.
                    this._bLeftBtnClick = true;
                }
                else
                {
                    TreeListNode NodAtClickLoc = FindNodeAtTheMousePoint(e.Location);

                    if (NodAtClickLoc != null)
                    {
                        if(NodAtClickLoc.TreeListColumnCount > 0)
                        {
                            for (int i = 0; i < NodAtClickLoc.TreeListColumnCount; i++)
                            {
                                if (NodAtClickLoc.GetColumnRectanlge(i).Contains(e.Location))
                                {
                                    this.m_SelectedNodes.Clear();
                                    this.MarkSelectedCells(NodAtClickLoc, i);

                                    if (this.m_SelectionLastNode != null && this.m_SelectionStartNode !=null)
                                    {
                                        // A selection spanning more than one row or column is
                                        // treated as a drag, so the per-type cell action below is
                                        // skipped.
                                        if (this.m_SelectionLastNode != this.m_SelectionStartNode ||
                                            this.m_iSelectionStartColIndex != this.m_iSelectionLastColIndex)
                                        {
                                            this.Focus();
                                            if (this._bColResized == true)
                                            {
                                                this.Cursor = Cursors.Default;
                                                this._bColResized = false;
                                                this._ColumnCollection.ReSizeColumnClientRect();

                                                this._TxtEditor.Visible = false;
                                                this._NumTxtEditor.Visible = false;
                                                this._ComboBxList.Visible = false;
                                            }
                                            this._PaintCallBy = TreelistVew.PaintCallBy.MouseUp;
                                            int iNewHScrollVal = _hScroll.Value;
                                            if (iNewHScrollVal+1 > _hScroll.Maximum)
                                            {
                                                iNewHScrollVal--;
                                            }
                                            else if (iNewHScrollVal - 1 < _hScroll.Minimum)
                                            {
                                                iNewHScrollVal++;
                                            }

                                            SetHScrollValue(iNewHScrollVal);
                                            return;
                                        }
                                    }
                                    
                                    if (this._ColumnCollection[i].ColumnType == TreeListColumn.TreeListColumnType.CheckBox)
                                    {
                                        string SrtVal = NodAtClickLoc.GetColumnValue(i);
                                        bool bNewVal;
                                        // Check box cells hold "1" for checked; any other value,
                                        // empty included, counts as unchecked and turns into true.
                                        if (SrtVal == "1")
                                            bNewVal = false;
                                        else
                                            bNewVal = true;

                                        NodAtClickLoc.SetColumnValue(i, bNewVal);
                                        this.OnCheckedChange(new CheckChangeEventArg(NodAtClickLoc, i, bNewVal.ToString()));
                                        _bLeftBtnClick = false;
                                        break;
                                    }
                                    else if (this._ColumnCollection[i].ColumnType == TreeListColumn.TreeListColumnType.ComboBox)
                                    {
                                        // Fired before the list is refilled, so handler changes to
                                        // the column's DropDownValues show up at once; both value
                                        // strings are empty. With null DropDownValues the list
                                        // keeps its previous items.
                                        if (this.BeforeDropDown != null)
                                        {
                                            this.BeforeDropDown(this, new DropDownIndexChangeArg(
                                                                        NodAtClickLoc, i, "", ""));
                                        }
                                        if (this._ColumnCollection[i].DropDownValues != null)
                                        {
                                            _ComboBxList.Items.Clear();
                                            _ComboBxList.Items.AddRange(this._ColumnCollection[i].DropDownValues);
                                        }
                                        _bLeftBtnClick = false;
                                        break;
                                    }
                                    else if (this._ColumnCollection[i].ColumnType == TreeListColumn.TreeListColumnType.TextBox)
                                    {
                                        DisplayTextBoxOnMouseClick(NodAtClickLoc);
                                        _bLeftBtnClick = false;
                                        break;
                                    }
                                    else if (this._ColumnCollection[i].ColumnType == TreeListColumn.TreeListColumnType.Button)
                                    {
                                        // Disabled buttons swallow the click; the flag is still
                                        // cleared and the scan stops.
                                        if (NodAtClickLoc.EnableButton)
                                        {
                                            this.OnButtonClick(new ButtonClickArg(NodAtClickLoc, i));
                                        }
                                        _bLeftBtnClick = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            _bLeftBtnClick = false;
            if (this._bColResized == true)
            {
                this.Cursor = Cursors.Default;
                this._bColResized = false;
                this._ColumnCollection.ReSizeColumnClientRect();

                this._TxtEditor.Visible = false;
                this._NumTxtEditor.Visible = false;
                this._ComboBxList.Visible = false;
            }



            this._PaintCallBy = TreelistVew.PaintCallBy.MouseUp;
            // At either end of the range the value moves one step inward so SetHScrollValue runs
            // the scroll handler and repaints: with Minimum 0 and Value 0 it becomes 1. With Value
            // 50 in a wider range it stays 50 and nothing scrolls.
            int iNewHorzScrollVal = _hScroll.Value;
            if (iNewHorzScrollVal + 1 > _hScroll.Maximum)
            {
                iNewHorzScrollVal--;
            }
            else if (iNewHorzScrollVal - 1 < _hScroll.Minimum)
            {
                iNewHorzScrollVal++;
            }

            SetHScrollValue(iNewHorzScrollVal);
        }
        #endregion

        #region grid type highlighting...
        /// <summary>
        /// Completes the selection from the OnMouseDown anchor and does nothing without one. The
        /// end cell is recorded, then start and end are swapped where needed so the start node has
        /// the lower NodeIndexInControl and the start column the lower index; an anchor at column 3
        /// released at column 1 gives start 1, end 3. The copied text is rebuilt afterwards.
        /// </summary>
        private void MarkSelectedCells(TreeListNode Lastnod , int iLastColIndex)
        {
            if (this.m_SelectionStartNode == null)
                return;
            
            if( Lastnod == null)
                return;

            m_SelectionLastNode = Lastnod;
            m_iSelectionLastColIndex = iLastColIndex;
            if (this.m_SelectionStartNode.NodeIndexInControl > Lastnod.NodeIndexInControl)
            {
                m_SelectionLastNode = this.m_SelectionStartNode;
                this.m_SelectionStartNode = Lastnod;
            }
            else
            {
                m_SelectionLastNode = Lastnod;
            }

            if (m_iSelectionStartColIndex > iLastColIndex)
            {
                this.m_iSelectionLastColIndex = m_iSelectionStartColIndex;
                m_iSelectionStartColIndex = iLastColIndex;
            }
            else
            {
                this.m_iSelectionLastColIndex = iLastColIndex;
            }

            CopySelectedCells();
        }

        /// <summary>
        /// Walks from the start node to the end node in tree order, descending into children
        /// whether or not they are expanded and climbing one level when a node has no next sibling.
        /// Each row adds its selected columns joined by tabs plus a newline, and the end row comes
        /// last without one, so columns 1 to 2 over rows A and B give "a1\ta2\nb1\tb2". Nodes
        /// passed go into m_SelectedNodes, and any exception keeps the text built so far.
        /// </summary>
        private void CopySelectedCells()
        {
            try
            {
                if (this.m_SelectionStartNode == null)
                    return;

                if (this.m_SelectionLastNode == null)
                    return;

                this.m_SelectedCellContents.Remove(0, m_SelectedCellContents.Length);
                m_SelectedNodes.Clear();

                TreeListNode node = null;
                node = this.m_SelectionStartNode;
                this.m_SelectedNodes.Add(node);

                while (node != m_SelectionLastNode && node != null)
                {
                    if (node != null)
                    {
                        if (node.ParentNode != null)
                        {
                            for (int i = m_iSelectionStartColIndex; i <= m_iSelectionLastColIndex; i++)
                            {
                                if (i == m_iSelectionStartColIndex)
                                {
                                    m_SelectedCellContents.Append(node.GetColumnValue(i));
                                }
                                else
                                {
                                    m_SelectedCellContents.Append("\t" + node.GetColumnValue(i));
                                }
                            }
                            m_SelectedCellContents.Append("\n");
                        }
                        else
                        {
                            for (int i = m_iSelectionStartColIndex; i <= m_iSelectionLastColIndex; i++)
                            {
                                if (i == m_iSelectionStartColIndex)
                                {
                                    m_SelectedCellContents.Append(node.GetColumnValue(i));
                                }
                                else
                                {
                                    m_SelectedCellContents.Append("\t" + node.GetColumnValue(i));
                                }
                            }
                            m_SelectedCellContents.Append("\n");
                        }

                        if (node.ChildNode.Count > 0)
                        {
                            node = node.ChildNode[0];
                        }
                        else
                        {
                            if (node._NextSiblingNode == null)
                            {
                                if (node.ParentNode != null)
                                {
                                    node = node.ParentNode;
                                    node = node._NextSiblingNode;
                                }
                            }
                            else
                            {
                                node = node._NextSiblingNode;
                            }
                        }

                        if (!this.m_SelectedNodes.Contains(node))
                        {
                            this.m_SelectedNodes.Add(node);
                        }
                    }
                }

                for (int i = m_iSelectionStartColIndex; i <= m_iSelectionLastColIndex; i++)
                {
                    if (i == m_iSelectionStartColIndex)
                    {
                        m_SelectedCellContents.Append(this.m_SelectionLastNode.GetColumnValue(i));
                    }
                    else
                    {
                        m_SelectedCellContents.Append("\t" + this.m_SelectionLastNode.GetColumnValue(i));
                    }
                }
            }
            catch { }
        }
        #endregion
        #endregion
        /// <summary>
        /// Builds a left-button event at the last hot point and, when the split cursor shows, fits
        /// the column under it; the fit also needs _bLeftBtnClick, which the second press's
        /// MouseDown has set.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            MouseEventArgs ea = new MouseEventArgs(MouseButtons.Left, 0, 
                                                   HotPoint.X, HotPoint.Y, 0);
            base.OnDoubleClick(e);
            if (this.Cursor == Cursors.VSplit)
            {
                ResizeColumnOnDoubleClick(ea);
            }
        }

        /// <summary>
        /// Sets the column width to the larger of the two text-fit widths recorded while painting,
        /// plus the horizontal scroll, truncated to int: max 92.6, min 40 and no scroll give 92.
        /// </summary>
        private void ResizeColumnOnDoubleClick(MouseEventArgs e)
        {
            if (this._bLeftBtnClick)
            {
                if (this.Cursor != Cursors.VSplit)
                {
                    return;
                }
                if (iResizingColIndex > -1)
                {
                    if (this._ColumnCollection[iResizingColIndex]._iFillMaxWidthToCellText < this._ColumnCollection[iResizingColIndex]._iFillMinWidthToCellText)
                    {
                        this._ColumnCollection[iResizingColIndex].Width = 
                        (int)(this._ColumnCollection[iResizingColIndex]._iFillMinWidthToCellText)
                        +this._hScroll.Value;
                    }
                    else
                    {
                        this._ColumnCollection[iResizingColIndex].Width = 
                        (int)(this._ColumnCollection[iResizingColIndex]._iFillMaxWidthToCellText)
                        +this._hScroll.Value;
                    }
                    this._bColResized = true;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Draws a cell's value, or the column's DefaultText when the value is null or empty, in
        /// the column's font and colour with end ellipsis and vertical centring; Left alignment
        /// falls to the last branch.
        /// </summary>
        private void DrawCellText(Graphics g, TreeListNode nod , int ColIndex, Rectangle ControlRect)
        {
            TextFormatFlags textFlags;
            if (this._ColumnCollection[ColIndex].TextHAlign == HorizontalAlignment.Center)
            {
                textFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            }
            else if (this._ColumnCollection[ColIndex].TextHAlign == HorizontalAlignment.Right)
            {
                textFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
            }
            else
            {
                textFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
            }


            string strText = this._ColumnCollection[ColIndex].DefaultText;
            if (nod.GetColumnValue(ColIndex) != null && nod.GetColumnValue(ColIndex).Length > 0)
            {
                strText = nod.GetColumnValue(ColIndex);
            }

            TextRenderer.DrawText(g, strText, this._ColumnCollection[ColIndex].Font, ControlRect, this._ColumnCollection[ColIndex].ForeColor, textFlags);
        }

        #region Highlight Combobox
        /// <summary>
        /// With visual styles on, draws the check boxes and drop-down buttons of every visible cell
        /// straight to the screen through CreateGraphics, then the hot variant for the cell under
        /// HotPoint. Being outside the paint cycle, this output is erased by the next full repaint.
        /// </summary>
        private void MakeControlHot_Origin()
        {
            PaintEventArgs e1 = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
            VisualStyleElement vse = null;
            Rectangle rec1 = new System.Drawing.Rectangle();
            if (Application.RenderWithVisualStyles)
            {
                for (int iRow = 0; iRow < VisibleNodes.Count; iRow++)
                {
                    for (int ColIndex = 0; ColIndex < this._ColumnCollection.Count; ColIndex++)
                    {
                        if (this._ColumnCollection[ColIndex].ColumnType == TreeListColumn.TreeListColumnType.CheckBox)
                        {
                            vse = VisualStyleElement.Button.CheckBox.UncheckedNormal;

                            if (VisibleNodes[iRow].GetColumnValue(ColIndex) == "1")
                                vse = VisualStyleElement.Button.CheckBox.CheckedNormal;

                            rec1 = VisibleNodes[iRow].GetColumnRectanlge(ColIndex);
                        }
                        else if (this._ColumnCollection[ColIndex].ColumnType == TreeListColumn.TreeListColumnType.ComboBox)
                        {
                            vse = VisualStyleElement.ComboBox.DropDownButton.Normal;
                            Rectangle ClRec = VisibleNodes[iRow].GetColumnRectanlge(ColIndex);
                            // The drop-down button is 18x16 at the cell's right edge, centred
                            // vertically: a 22-high cell with top 54 puts it at 54 + 11 - 8 = 57.
                            rec1 = new Rectangle(ClRec.Left + VisibleNodes[iRow].GetColumnRectanlge(ColIndex).Width - 18,
                                VisibleNodes[iRow].GetColumnRectanlge(ColIndex).Top + VisibleNodes[iRow].GetColumnRectanlge(ColIndex).Height / 2 - 8, 18, 16);
                        }

                        if (vse != null)
                        {
                            if (VisualStyleRenderer.IsElementDefined(vse))
                            {
                                VisualStyleRenderer visualStyleRenderer =
                                    new VisualStyleRenderer(
                                        vse);
                                visualStyleRenderer.DrawBackground(
                                    e1.Graphics, rec1);
                            }
                        }
                    }
                }

                TreeListNode NodRes = FindNodeAtTheMousePoint(this.HotPoint);

                // loop to give glowing effect for headers
                if (NodRes != null)
                {
                    if (NodRes.TreeListColumnCount > 0)
                    {
                        for (int iLoop = 0; iLoop < NodRes.TreeListColumnCount; iLoop++)
                        {
                            Rectangle Col = NodRes.GetColumnRectanlge(iLoop);
                            if (Col.Contains(HotPoint))
                            {
                                if (_ColumnCollection[iLoop].ColumnType == TreeListColumn.TreeListColumnType.CheckBox)
                                {
                                    vse = vse = VisualStyleElement.Button.CheckBox.UncheckedHot;
                                    if (NodRes.GetColumnValue(iLoop) == "1")
                                        vse = VisualStyleElement.Button.CheckBox.CheckedHot;

                                    rec1 = NodRes.GetColumnRectanlge(iLoop);
                                }
                                else if (this._ColumnCollection[iLoop].ColumnType == TreeListColumn.TreeListColumnType.ComboBox)
                                {
                                    vse = VisualStyleElement.ComboBox.DropDownButton.Hot;
                                    Rectangle ClRec = NodRes.GetColumnRectanlge(iLoop);
                                    rec1 = new Rectangle(ClRec.Left + NodRes.GetColumnRectanlge(iLoop).Width - 18,
                                        NodRes.GetColumnRectanlge(iLoop).Top + NodRes.GetColumnRectanlge(iLoop).Height / 2 - 8, 18, 16);
                                }

                                if (vse != null)
                                {
                                    if (VisualStyleRenderer.IsElementDefined(vse))
                                    {
                                        VisualStyleRenderer visualStyleRenderer =
                                                    new VisualStyleRenderer(
                                                        vse);
                                        visualStyleRenderer.DrawBackground(
                                            e1.Graphics, rec1);

                                        e1.Dispose();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Shows the horizontal bar only when the columns are wider than the client width minus the
        /// vertical bar, with a range of 0 to the total column width. The vertical range comes from
        /// the rows reachable through expanded nodes times _NodeHeight, and the bar hides when
        /// everything fits below the header.
        /// </summary>
        private void SetScrollBarVisibility()
        {
            int iMaxVScrolVal;
            if(this.ClientRectangle.Width- this._vScroll.Width > this._ColumnCollection.TotalColumnWidth)
            {
                this._hScroll.Visible = false;
                // Hidden bars are reset to 0 so the content is not left shifted when the bar
                // disappears.
                this._hScroll.Value = 0;
            }
            else
            {
                this._hScroll.Minimum = 0;
                _hScroll.Maximum = this._ColumnCollection.TotalColumnWidth;
                // One page equals the client width minus the vertical bar (0 while the control is
                // narrower than the bar), and a small step is one pixel.
                this._hScroll.LargeChange = Math.Max(0, this.ClientRectangle.Width - this._vScroll.Width);
                this._hScroll.SmallChange = 1;
                this._hScroll.Visible = true;
            }

            // Horizontal visibility is settled first because the vertical range and page size both
            // depend on whether the horizontal bar shows.
            int iMaxVal = 0;
            FindVScrollMaxVal(_NodeCollection, ref iMaxVal);

            // With 30 rows, a visible 17-pixel bar and a 32-pixel header this gives 660 - (17 -
            // 32) = 675; the bar then hides only when the client is taller than 675 + 32 = 707.
            iMaxVScrolVal = ((iMaxVal) * _NodeHeight) -
                            ((_hScroll.Visible == true ? _hScroll.Height : 0) - _HeaderHeight);

            if (ClientRectangle.Height > iMaxVScrolVal + _HeaderHeight)
            {
                this._vScroll.Visible = false;
                this._vScroll.Value = 0;
            }
            else
            {
                _vScroll.Minimum = 0;
                _vScroll.Maximum = iMaxVScrolVal;
                // The page is the client height below the header and the horizontal bar, never
                // negative; a small step is 4 pixels, or 1 when the page is 4 pixels or less.
                int iHLarge = this.ClientRectangle.Height - (this._HeaderHeight +
                            (this._hScroll.Visible == true ? this._hScroll.Height : 0));
                if (iHLarge < 0)
                    iHLarge = 0;

                _vScroll.LargeChange = iHLarge;
                _vScroll.SmallChange = iHLarge > 4 ? 4 : 1;

                this._vScroll.Visible = true;
            }
        }

        /// <summary>
        /// Adds each collection's size and recurses into expanded nodes with children, giving the
        /// row count a full paint lays out: 3 roots, one expanded with 4 children, make 7.
        /// </summary>
        private void FindVScrollMaxVal(TreeListNodeCollection Coll , ref int MaxVal)
        {
            MaxVal = MaxVal + Coll.Count;
            foreach (TreeListNode Nod in Coll)
            {
                if (Nod.Expand == true && Nod.ChildNode.Count > 0)
                {
                    FindVScrollMaxVal(Nod.ChildNode, ref MaxVal);
                }
            }
        }

        /// <summary>
        /// Clamps to 0 and to the highest value a user can reach, Maximum - LargeChange + 1, and
        /// only when the value changes sets it and runs the scroll handler, which repaints; Maximum
        /// 675 with LargeChange 251 tops out at 425.
        /// </summary>
        private void SetVScrollValue(int value)
        {
            if (value < 0)
                value = 0;

            int ScrMaxVal = _vScroll.Maximum - _vScroll.LargeChange + 1;

            if (value > ScrMaxVal)
                value = ScrMaxVal;

            if (value >= 0 && value <= ScrMaxVal && value != _vScroll.Value)
            {
                ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.ThumbPosition,
                                    _vScroll.Value, value, ScrollOrientation.VerticalScroll);
                _vScroll.Value = value;
                _vScroll_Scroll(_vScroll, e);
            }

        }

        /// <summary>
        /// Same clamping for the horizontal bar: Maximum 800 with LargeChange 600 allows at most
        /// 201.
        /// </summary>
        private void SetHScrollValue(int value)
        {
            if (value < 0)
                value = 0;

            int ScrMaxVal = _hScroll.Maximum - this._hScroll.LargeChange +1;

            if (value > ScrMaxVal)
                value = ScrMaxVal;

            if (value >= 0 && value <= ScrMaxVal && value != _hScroll.Value)
            {
                ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.ThumbPosition,
                                    _hScroll.Value, value, ScrollOrientation.HorizontalScroll);
                _hScroll.Value = value;
                _hScroll_Scroll(_hScroll, e);
            }
        }
        #endregion
        #region Mouse Wheel.
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_vScroll.Visible == true)
            {
                // A positive Delta scrolls up: one 120 notch with 3 wheel lines moves (120 * 3) /
                // 60 = 6 pixels. The result is clamped like SetVScrollValue and applied only when
                // it changes.
                int ScrollVal = _vScroll.Value - ((e.Delta * SystemInformation.MouseWheelScrollLines) / 60);

                if (ScrollVal < 0)
                    ScrollVal = 0;

                int ScrMaxVal = _vScroll.Maximum - _vScroll.LargeChange + 1;

                if (ScrollVal > ScrMaxVal)
                    ScrollVal = ScrMaxVal;

                if (ScrollVal >= 0 && ScrollVal <= ScrMaxVal && ScrollVal != _vScroll.Value)
                {
                    _vScroll.Value = ScrollVal;
                    ScrollEventArgs se = new ScrollEventArgs(ScrollEventType.ThumbPosition, _vScroll.Value, ScrollVal, ScrollOrientation.VerticalScroll);
                    _vScroll_Scroll(null, se);
                }
                // Editors are hidden and focus taken even when the value did not change.
                this._PaintCallBy = TreelistVew.PaintCallBy.MouseWheel;
                this.Focus();
                _TxtEditor.Visible = false;
                _NumTxtEditor.Visible = false;

            }
        }
        #endregion
        /// <summary>
        /// Shift moves are ignored. During a left drag with a split cursor the column is resized;
        /// with no button held the cursor is re-evaluated for column edges. Every move then updates
        /// HotPoint and redraws the hover highlight directly.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (ModifierKeys == Keys.Shift)
                return;

            base.OnMouseMove(e);

            if (this.Cursor == Cursors.HSplit || this.Cursor == Cursors.VSplit)
            {
                if (this._bLeftBtnClick)
                {
                    this.ResizeColumnOnMouseMove(e);
                }
            }
            if (!this._bLeftBtnClick)
            {
                this.FindColumnResizePos(e);
            }
            this.HotPoint = e.Location;
            this.MakeControlHot();
        }

        private void MarkSelection(Point EndPoint)
        { 
        }

        //auto highlighting or glow effect ofo the control
        private void MakeControlHot()
        {
            // Draws hover feedback straight to the screen, outside OnPaint: first the previous hot
            // cell in its normal state, then the cell under HotPoint in its hot state, which
            // becomes the new HotNode. Only check box, drop-down and button cells get feedback,
            // and only with visual styles; an empty tree returns at once.
            if (this.Nodes.Count == 0)
                return;

            if (Application.RenderWithVisualStyles)
            {
                using (Graphics gHot = this.CreateGraphics())
                {
                PaintEventArgs e1 = new PaintEventArgs(gHot, this.ClientRectangle);
                VisualStyleElement vse = null;
                Rectangle rec1 = new System.Drawing.Rectangle();

                VisualStyleRenderer visualStyleRenderer;
                    
                if (HotNode != null)
                {
                    // Disabled nodes get no hover feedback at all, and the method returns before
                    // checking the cell under the mouse.
                    if (HotNode.EnableNode == false)
                    {
                        return;
                    }
                    Rectangle rec = HotNode.GetColumnRectanlge(iHotColIndex);

                    // Rows whose cell top is at or above the header line minus 2 are skipped, so
                    // nothing is drawn over the header.
                    if (rec.Y > _HeaderHeight - 2)
                    {
                        if (_ColumnCollection[iHotColIndex].ColumnType == TreeListColumn.TreeListColumnType.ComboBox)
                        {
                            vse = VisualStyleElement.Spin.Down.Normal;
                            Rectangle tempRec = this.HotNode.GetColumnRectanlge(this.iHotColIndex);
                            // The spin arrow is 14x14 at the cell's right edge, centred: a 22-high
                            // cell with top 54 puts it at 54 + 11 - 7 = 58.
                            rec1 = new Rectangle(tempRec.Left +
                                                HotNode.GetColumnRectanlge(iHotColIndex).Width -
                                                14,
                                                HotNode.GetColumnRectanlge(iHotColIndex).Top
                                                + HotNode.GetColumnRectanlge(iHotColIndex).Height / 2 - 7,
                                                14, 14);
                        }
                        else if (this._ColumnCollection[iHotColIndex].ColumnType == TreeListColumn.TreeListColumnType.CheckBox)
                        {
                            vse = VisualStyleElement.Button.CheckBox.UncheckedNormal;
                            if (this.HotNode.GetColumnValue(this.iHotColIndex) == "1")
                                vse = VisualStyleElement.Button.CheckBox.CheckedNormal;

                            rec1 = this.HotNode.GetColumnRectanlge(iHotColIndex);
                        }
                        else if (this._ColumnCollection[iHotColIndex].ColumnType == TreeListColumn.TreeListColumnType.Button)
                        {
                            vse = VisualStyleElement.Button.PushButton.Normal;
                            rec1 = this.HotNode.GetColumnRectanlge(iHotColIndex);
                        }
                        else
                        {
                            return;
                        }

                        if (vse != null)
                        {
                            if (VisualStyleRenderer.IsElementDefined(vse))
                            {
                                // For a Button cell the themed background is not redrawn; only its
                                // caption is drawn again with DrawCellText.
                                if (vse != VisualStyleElement.Button.PushButton.Normal)
                                {
                                    visualStyleRenderer = new VisualStyleRenderer(vse);
                                    visualStyleRenderer.DrawBackground(e1.Graphics, rec1);
                                }
                                if (this._ColumnCollection[iHotColIndex].ColumnType == TreeListColumn.TreeListColumnType.Button)
                                {
                                    this.DrawCellText(e1.Graphics, this.HotNode, this.iHotColIndex, rec1);
                                }
                            }
                        }
                    }
                }

                TreeListNode NodRes = FindNodeAtTheMousePoint(this.HotPoint);

                // loop to give glowing effect for headers
                if (NodRes != null)
                {
                    if (NodRes.EnableNode == false)
                    {
                        return;
                    }

                    if (NodRes.TreeListColumnCount == 0)
                        return;
                    // Column 1's rectangle stands in for the row's top in the header-overlap test.
                    Rectangle ClkLoc = NodRes.GetColumnRectanlge(1);
                    if (ClkLoc.Y > _HeaderHeight - 2 && NodRes.TreeListColumnCount > 0)
                    {
                        for (int iLoop = 0; iLoop < NodRes.TreeListColumnCount; iLoop++)
                        {
                            Rectangle Col = NodRes.GetColumnRectanlge(iLoop);
                            if (Col.Contains(HotPoint))
                            {

                                if (_ColumnCollection[iLoop].ColumnType == TreeListColumn.TreeListColumnType.CheckBox)
                                {
                                    vse = vse = VisualStyleElement.Button.CheckBox.UncheckedHot;
                                    if (NodRes.GetColumnValue(iLoop) == "1")
                                        vse = VisualStyleElement.Button.CheckBox.CheckedHot;

                                    rec1 = NodRes.GetColumnRectanlge(iLoop);
                                }
                                else if (this._ColumnCollection[iLoop].ColumnType == TreeListColumn.TreeListColumnType.ComboBox)
                                {
                                    vse = VisualStyleElement.Spin.Down.Hot;
                                    Rectangle ClRec = NodRes.GetColumnRectanlge(iLoop);

                                    rec1 = new Rectangle(ClRec.Left + NodRes.GetColumnRectanlge(iLoop).Width - 14,
                                                        NodRes.GetColumnRectanlge(iLoop).Top + 
                                                        NodRes.GetColumnRectanlge(iLoop).Height / 2 - 7,
                                                        14,
                                                        14);
                                }
                                else if (this._ColumnCollection[iLoop].ColumnType == TreeListColumn.TreeListColumnType.Button)
                                {
                                    vse = VisualStyleElement.Button.PushButton.Hot;
                                    rec1 = NodRes.GetColumnRectanlge(iLoop);
                                }
                                else
                                {
                                    return;
                                }

                                if (vse != null)
                                {
                                    if (VisualStyleRenderer.IsElementDefined(vse))
                                    {

                                        // Hot buttons are drawn by the Painter with the header
                                        // colours and the node's EnableButton flag; other elements
                                        // use the theme renderer.
                                        if (vse == VisualStyleElement.Button.PushButton.Hot)
                                        {
                                            _Painter.drawbutton(e1.Graphics, rec1,
                                                this._HeaderFirstColor, this._HeaderSecondColor, NodRes.EnableButton);
                                        }
                                        else
                                        {
                                            visualStyleRenderer = new VisualStyleRenderer(vse);
                                            visualStyleRenderer.DrawBackground(e1.Graphics, rec1);
                                        }

                                        // Remembering the cell lets the next move redraw it in its
                                        // normal state before a new cell is highlighted.
                                        this.iHotColIndex = iLoop;
                                        HotNode = NodRes;
                                        if (this._ColumnCollection[iLoop].ColumnType == TreeListColumn.TreeListColumnType.Button)
                                        {
                                            this.DrawCellText(e1.Graphics, NodRes, iLoop, rec1);
                                        }
                                        e1.Dispose();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                }
            }
        }

        /// <summary>
        /// OnMouseClick assigns only Header and TreeView.
        /// </summary>
        public enum HitArea
        {
            Header,
            TreeView,
            Cell,
            Border
        }
        #endregion
        #endregion

        /// <summary>
        /// Takes focus and comes to the front. A left press records the start point and sets
        /// _bLeftBtnClick for column resizing and MouseUp. A press on a cell without Shift clears
        /// the copied text and selected nodes and makes that cell the anchor; with Shift the old
        /// anchor stays, so MouseUp extends from it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            this.BringToFront();
            if (e.Button == MouseButtons.Left)
            {
                this._bLeftBtnClick = true;
                this.m_SelectionStartPoint = new System.Drawing.Point(e.X, e.Y);

                if (e.Y <= _HeaderHeight)
                {
                    this._bLeftBtnClick = true;
                }
                else
                {
                    TreeListNode node = FindNodeAtTheMousePoint(e.Location);

                    if (node != null)
                    {
                        if (node.TreeListColumnCount > 0)
                        {
                            for (int i = 0; i < node.TreeListColumnCount; i++)
                            {
                                if (node.GetColumnRectanlge(i).Contains(e.Location))
                                {
                                    if (ModifierKeys != Keys.Shift)
                                    {
                                        m_SelectedCellContents.Remove(0, m_SelectedCellContents.Length);
                                        this.m_SelectionStartNode = node;
                                        m_iSelectionStartColIndex = i;
                                        m_SelectedNodes.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Handler signatures for the public events; every raise in this class passes the control
        /// itself as the sender.
        /// </summary>
        public delegate void delAfterSelect(object Sender, TreeListNodeEvent evnts);
        public delegate void delBeforeDropDown(object sender, DropDownIndexChangeArg e);
        public delegate void delButtonClick(object Sender, ButtonClickArg evnts);
        public delegate void delCheckedChange(object Sender, CheckChangeEventArg evnts);
        public delegate void delDropDownSelectedIndexChanged(object sender, DropDownIndexChangeArg e);
        public delegate void delSelectIndexChange(object Sender, SelectIndexChangeArg evnts);
        public delegate void delTextBoxEndEdit(object sender, EndEditEvent e);
    }
}
