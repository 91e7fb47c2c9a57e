/*
 * A button that, when clicked, shows or hides a checked list box just below it on its parent form,
 * and copies the list's check states into a matching collection of items. DropButtonItemColl adds
 * and removes each entry in its own list and in the list box at the same index, so both stay
 * aligned by position. The click handler repositions and toggles the list box, clears every item's
 * Checked flag and sets it again from the list box's checked indices, then raises DropDownEvent
 * with the new visibility. Painting puts a themed up/down scroll-bar arrow, or a classic combo
 * button, in the right part of the button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Collections;


namespace Obsaro
{
    /// <summary>
    /// Button whose drop-down list lives on the containing form rather than inside the button, so
    /// it can extend past the button's bounds.
    /// </summary>
    public class DropDownAdv : Button
    {
        /// <summary>
        /// Must stay index-aligned with CheckListBox.Items, because the click handler indexes this
        /// collection with list box indices.
        /// </summary>
        private DropButtonItemColl _DropButtonItems;
        /// <summary>
        /// Form found by FIndParentForm that hosts the list box; stays null if no Form ancestor
        /// exists.
        /// </summary>
        private Control Ctl;

        /// <summary>
        /// InitializeComponent runs first so CheckListBox exists before any item can be added
        /// through the collection.
        /// </summary>
        public DropDownAdv()
        {
            InitializeComponent();
            _DropButtonItems = new DropButtonItemColl(this);
            this.MouseClick += new MouseEventHandler(Dropbtn_MouseClick);
        }

        public DropButtonItemColl DropButtonItems
        {
            get { return _DropButtonItems; }
        }

        //Event for dropdown open and close
        public delegate void DelDropDown(object sender, bool IsOpened);
        /// <summary>
        /// Backing delegate for DropDownEvent; the accessors combine into it under a lock on this
        /// instance.
        /// </summary>
        private DelDropDown _DropDownHandler;

        public event DelDropDown DropDownEvent
        {
            add
            {
                lock (this)
                {
                    _DropDownHandler += new DelDropDown(value);
                }
            }
            remove
            {
                lock (this)
                {
                    _DropDownHandler -= new DelDropDown(value);
                }
            }
        }

        /// <summary>
        /// Last pointer position in client coordinates; OnPaint picks the hot arrow style while it
        /// lies inside ClientRectangle.
        /// </summary>
        private Point _HotPoint;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When false, OnPaint returns before doing anything, so not even the base button is drawn.
        /// </summary>
        private bool bVisibleButton = true;

        public bool VisibleButton
        {
            get { return bVisibleButton; }
            set { bVisibleButton = value; }
        }

        //Add Item with out CheckBox
        public void AddItem(string Item)
        {
            // Adds only to the list box; callers going through DropButtonItemColl keep the item
            // collection in step.
            CheckListBox.Items.Add(Item);
        }

        //Add Item with CheckBox
        public void AddItem(string Item, bool IsChecked)
        {
            CheckListBox.Items.Add(Item, IsChecked);
        }


        // RemoveItem of string type
        public void RemoveItem(string Item)
        {
            CheckListBox.Items.Remove(Item);
        }

        // Remove Item by Index
        public void RemoveItemAt(int Index)
        {
            CheckListBox.Items.RemoveAt(Index);
        }

        // Find out Position of Button control on Parent Form 
        public Point GetPositionInForm(Control ctrl)
        {
            // Adds each ancestor's Location up to, not including, the first Form; e.g. a button at
            // (10,5) in a panel at (100,40) on a form gives (110,45). Requires a Form ancestor,
            // since the loop follows Parent without a null check.
            Point Pnt = ctrl.Location;
            Control parent;
            for (parent = ctrl.Parent; !(parent is Form); parent = parent.Parent)
            {
                Pnt.Offset(parent.Location.X, parent.Location.Y);
            }
            return Pnt;
        }


        //Mouse Event
        private void Dropbtn_MouseClick(object sender, MouseEventArgs e)
        {
            if (!(CheckListBox.Visible))
            {
                // The list box is attached to the form only on the first opening, then reused.
                if (CheckListBox.Parent == null)
                {
                    FIndParentForm(this);
                    if (!(Ctl == null))
                    {
                        Ctl.Controls.Add(CheckListBox);
                    }
                }
                Point pntLoc = GetPositionInForm(this);
                // Placed just under the button's bottom edge, with the same left and width, in
                // form coordinates because the form is its parent.
                CheckListBox.Top = pntLoc.Y + this.Height;
                CheckListBox.Left = pntLoc.X;
                CheckListBox.Width = this.Width;
                // Brings the list box above sibling controls on the form so it is not hidden
                // behind them.
                CheckListBox.BringToFront();
            }
            // Toggled only after positioning, so it appears already in place.
            CheckListBox.Visible = !(CheckListBox.Visible);

            // Resets every item, then sets only those at CheckListBox.CheckedIndices; the
            // collection needs at least as many entries as the list box.
            for (int i = 0; i < CheckListBox.Items.Count; i++)
            {
                _DropButtonItems[i].Checked = false;
            }

            for (int i = 0; i < CheckListBox.CheckedIndices.Count; i++)
            {
                _DropButtonItems[CheckListBox.CheckedIndices[i]].Checked = true;
            }

            // The bool passed is the new state: true means the list has just opened.
            if (!(_DropDownHandler == null))
            {
                _DropDownHandler.Invoke(this, CheckListBox.Visible);
            }
        }

        //Find out the Parent Form of Button Control
        private void FIndParentForm(Control ctrl)
        {
            // Recurses up the parent chain and stops at the first Form or at a control with no
            // parent.
            if (ctrl.Parent is Form)
            {
                Ctl = ctrl.Parent;
                return;
            }

            if (!(ctrl.Parent == null))
            {
                FIndParentForm(ctrl.Parent);
            }
        }

        /// <summary>
        /// Draws a gradient triangle at the right edge; e.g. Width 80, Height 24 gives x0 66, x1
        /// 76, y1 10, y0 15, so points (66,10), (76,10), (71,15).
        /// </summary>
        protected void OnPaint1(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            Point[] pnts = new Point[3];
            pnts[0] = new Point(10, 10);
            pnts[1] = new Point(20, 10);
            pnts[2] = new Point(15, 15);

            //Down Arrow
            int x0 = this.Width - 14;
            int x1 = this.Width - 4;
            int y0 = 15;
            int y1 = this.Height / 2 - 2;
            y0 = y1 + 5;

            pnts[0] = new Point(x0, y1);
            pnts[1] = new Point(x1, y1);
            pnts[2] = new Point(x1 - 5, y0);

            LinearGradientBrush Fill = new LinearGradientBrush(pnts[0], pnts[2], Color.Black, System.Drawing.Color.LightGray);
            pevent.Graphics.FillPolygon(Fill, pnts);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (!(VisibleButton))
            {
                return;
            }

            // Arrow box is 18 px wide, 2 px from the right, 12 px shorter than the control and
            // centered; e.g. 100x30 gives rectangle (80,6,18,18).
            int internalBoarder = 18;
            int x = this.Width - internalBoarder - 2;

            int itemHeight = this.Height;
            itemHeight -= 12;
            int y2 = (Height - itemHeight) / 2;

            // The base button is painted first so the arrow is drawn over it.
            base.OnPaint(pevent);
            // Check if themes are enabled
            VisualStyleElement VisualStyle = null;
            VisualStyleRenderer VisualStyleRender = null;
            Rectangle r = new Rectangle(x, y2, internalBoarder, itemHeight);

            // Up arrow while the list is open, down while closed, each in its hot form when the
            // pointer is over the control.
            if (Application.RenderWithVisualStyles)
            {
                if (CheckListBox.Visible)
                {
                    VisualStyle = VisualStyleElement.ScrollBar.ArrowButton.UpNormal;
                }
                else
                {
                    VisualStyle = VisualStyleElement.ScrollBar.ArrowButton.DownNormal;
                }
                if (ClientRectangle.Contains(_HotPoint))
                {
                    if (CheckListBox.Visible)
                    {
                        VisualStyle = VisualStyleElement.ScrollBar.ArrowButton.UpHot;
                    }
                    else
                    {
                        VisualStyle = VisualStyleElement.ScrollBar.ArrowButton.DownHot;
                    }
                }

                // If the current theme lacks the element, no arrow is drawn.
                if (VisualStyleRenderer.IsElementDefined(VisualStyle))
                {
                    VisualStyleRender = new VisualStyleRenderer(VisualStyle);
                    VisualStyleRender.DrawBackground(pevent.Graphics, r);
                    return;
                }
            }
            else
            {
                // Without visual styles a classic combo button is drawn in the same rectangle,
                // always in the normal state.
                ControlPaint.DrawComboButton(pevent.Graphics, r, ButtonState.Normal);
            }
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            _HotPoint = mevent.Location;
            // Repaints on every move so the hot arrow follows the pointer.
            this.Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // A point off the control, so the arrow returns to its normal style.
            _HotPoint = new Point(-100, -100);
            this.Invalidate();
        }
        protected virtual Point GetDropDownLocation()
        {
            // Screen coordinates of the button's bottom-left corner; requires a non-null Parent.
            return this.Parent.PointToScreen(new Point(this.Bounds.X, this.Bounds.Bottom));
        }


        /// <summary>
        /// Draws a push button, or a white fill when themed button drawing is unavailable, then the
        /// arrow, then the text with a word ellipsis.
        /// </summary>
        protected void OnPaint2(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Application.RenderWithVisualStyles &&
                VisualStyleInformation.IsSupportedByOS &&
                VisualStyleInformation.IsEnabledByUser && ButtonRenderer.RenderMatchingApplicationState)
            {
                ButtonRenderer.DrawButton(e.Graphics, this.ClientRectangle,
                System.Windows.Forms.VisualStyles.PushButtonState.Normal);
                DrawDropDownArrow(e.Graphics);
            }
            else
            {
                e.Graphics.FillRectangle(System.Drawing.Brushes.White, this.ClientRectangle);
                DrawDropDownArrow(e.Graphics);
            }
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle,
            this.ForeColor, TextFormatFlags.WordEllipsis);
        }

        private void DrawDropDownArrow(Graphics canvas)
        {
            try
            {
                //Draw triangle
                Rectangle bounds = this.ClientRectangle;
                System.Drawing.Drawing2D.GraphicsPath downArrow = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
                int width = 6;
                int height = 3;
                // Triangle 6 wide and 3 high near the right edge; e.g. a 100x24 client area gives
                // (88,11), (94,11), (91,14).
                int x = bounds.Width - width - 6;
                int y = bounds.Height / 2 - width / 2 + 2;
                downArrow.AddLine(x, y, x + width, y);
                downArrow.AddLine(x + width, y, x + width / 2, y + height);
                downArrow.AddLine(x + width / 2, y + height, x, y);
                downArrow.CloseFigure();
                canvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                Color fillColor = Color.Black;
                SolidBrush brush = new SolidBrush(fillColor);
                canvas.FillPath(brush, downArrow);
                Pen outline = new Pen(fillColor);
                canvas.DrawPath(outline, downArrow);
                canvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                outline.Dispose();
                brush.Dispose();
                downArrow.Dispose();

            }
            catch (Exception ex)
            {
                // Drawing errors are logged with message and stack trace and not rethrown, so
                // painting goes on.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Created hidden in InitializeComponent and parented to the form on first click.
        /// </summary>
        private CheckedListBox CheckListBox;

        /// <summary>
        /// CheckOnClick lets one click toggle an entry's check instead of first selecting it.
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckListBox = new CheckedListBox();
            this.SuspendLayout();
            //
            //CheckListBox
            //
            this.CheckListBox.BorderStyle = BorderStyle.FixedSingle;
            this.CheckListBox.CheckOnClick = true;
            this.CheckListBox.FormattingEnabled = true;
            this.CheckListBox.Location = new System.Drawing.Point(0, 0);
            this.CheckListBox.Name = "CheckListBox";
            this.CheckListBox.Size = new System.Drawing.Size(120, 92);
            this.CheckListBox.TabIndex = 0;
            this.CheckListBox.Visible = false;
            this.ResumeLayout(false);
        }
    }


    /// <summary>
    /// Holds display text, an optional hidden value and a checked flag for one drop-down entry.
    /// </summary>
    public class DropButtonItem
    {
        private string _DisplayValue;
        private object _HiddenValue;
        private bool _Checked;

        public DropButtonItem(string DisplayValue, object HiddenValue)
        {
            this.HiddenValue = HiddenValue;
            this.DisplayValue = DisplayValue;
        }

        public DropButtonItem(string DisplayValue)
        {
            // HiddenValue is assigned to itself, so it stays null.
            HiddenValue = HiddenValue;
            this.DisplayValue = DisplayValue;
        }

        public DropButtonItem(string DisplayValue, bool IsChecked)
        {
            HiddenValue = HiddenValue;
            this.DisplayValue = DisplayValue;
            Checked = IsChecked;
        }

        public DropButtonItem(string DisplayValue, object HiddenValue, bool IsChecked)
        {
            this.HiddenValue = HiddenValue;
            this.DisplayValue = DisplayValue;
            Checked = IsChecked;
        }


        public string DisplayValue
        {
            get { return _DisplayValue; }
            set { _DisplayValue = value; }
        }

        public object HiddenValue
        {
            get { return _HiddenValue; }
            set { _HiddenValue = value; }
        }
        public bool Checked
        {
            get { return _Checked; }
            set { _Checked = value; }
        }
    }


    /// <summary>
    /// Item list whose add and remove operations are applied to the owning DropDownAdv's list box
    /// at the same position.
    /// </summary>
    public class DropButtonItemColl : System.Collections.CollectionBase
    {
        private DropDownAdv ParentControl;

        public DropButtonItemColl(DropDownAdv Parent)
        {
            ParentControl = Parent;
        }

        // Add item Collection 
        public void AddItem(string Item)
        {
            List.Add(new DropButtonItem(Item));
            ParentControl.AddItem(Item);
        }

        // Add Item with Check Box 
        public void AddItem(string Item, bool IsChecked)
        {
            List.Add(new DropButtonItem(Item, IsChecked));
            ParentControl.AddItem(Item, IsChecked);
        }

        //Remove From  Cellection Coll and DropDown 
        public void RemoveItem(string Item)
        {
            // Removes only the first case-insensitive match, at the same index in both lists, and
            // returns at once so enumeration does not continue over the changed list.
            foreach (DropButtonItem item in List)
            {
                if (item.DisplayValue.Equals(Item, StringComparison.InvariantCultureIgnoreCase))
                {
                    int index = List.IndexOf(item);
                    List.RemoveAt(index);
                    ParentControl.RemoveItemAt(index);
                    return;
                }
            }
            // With no match, the list box is still asked to remove the string, which uses its own
            // equality rather than the case-insensitive test.
            ParentControl.RemoveItem(Item);
        }

        //Remove by Index
        public void RemoveItemAt(int Index)
        {
            // An out-of-range index throws here, before the list box is touched.
            List.RemoveAt(Index);
            ParentControl.RemoveItemAt(Index);
        }

        // Get the Item Object from Index
        public DropButtonItem this[int Index]
        {
            get { return List[Index] as DropButtonItem; }
            // Replaces only the collection entry; the list box text is not changed.
            set { List[Index] = value; }
        }

        // Get record  by DisplayValue Property
        public DropButtonItem this[string Item]
        {
            get
            {
                // Returns the first case-insensitive DisplayValue match, or null when none
                // matches.
                foreach (DropButtonItem _item in List)
                {
                    if (_item.DisplayValue.Equals(Item, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return _item;
                    }
                }
                return null;
            }
        }
    }
}
