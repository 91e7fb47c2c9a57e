/*
 * Extends the WinForms ListView with owner-drawn header, row and cell painting, plus helpers that
 * turn on native extended styles through SendMessage. SetExStyles reads the control's current
 * extended style bits, ORs in new ones and writes them back. The OnDraw overrides do the painting
 * and share one set of colors and fonts. The header painter widens the last column to fill the
 * control, fills a vertical gradient and draws right-edge dividers and aligned text. Row and cell
 * painters draw the selection gradient, an optional icon in a chosen column, and each cell's text.
 * Any exception while painting is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Obsaro
{
    public class CustomListView : ListView
    {
        /// <summary>
        /// Last extended style mask written to the native control by either SetExStyles overload.
        /// </summary>
        private LVS_EX styles;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr handle, int messg, int wparam, int lparam);

        /// <summary>
        /// Reads the existing extended style mask first and ORs in border-select and double-buffer,
        /// so bits already set on the native control are kept. Reading Handle creates the window
        /// handle if it does not exist yet.
        /// </summary>
        public void SetExStyles()
        {
            styles = (LVS_EX)SendMessage(this.Handle, (int)LVM.LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
            styles |= LVS_EX.LVS_EX_BORDERSELECT | LVS_EX.LVS_EX_DOUBLEBUFFER;
            SendMessage(this.Handle, (int)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)styles);         
        }

        /// <summary>
        /// WinForms calls this override only because the constructor sets
        /// ControlStyles.EnableNotifyMessage.
        /// </summary>
        protected override void OnNotifyMessage(Message m)
        {
            //Filter out the WM_ERASEBKGND message so that flickering
            //does not occur.
            if (m.Msg == 0x14)
                return;
            base.OnNotifyMessage(m);
        }
        /// <summary>
        /// Same read-OR-write sequence as the parameterless overload, but adds the caller's bits,
        /// e.g. LVS_EX_GRIDLINES | LVS_EX_FULLROWSELECT sets 0x21 on top of the current mask. Style
        /// bits can only be added this way, never cleared.
        /// </summary>
        public void SetExStyles(LVS_EX exStyle)
        {
            styles = (LVS_EX)SendMessage(this.Handle, (int)LVM.LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
            styles |= exStyle;
            SendMessage(this.Handle, (int)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)styles);
        }
        public enum LVM
        {
            /// <summary>
            /// The two style messages are offsets from this base: 0x1000 + 0x36 sets the styles and
            /// 0x1000 + 0x37 reads them.
            /// </summary>
            LVM_FIRST = 0x1000,
            /// <summary>
            /// Sets extended styles in list-view controls. It is equivalent to the macro ListView_SetExtendedListViewStyle.
            /// </summary>
            LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1036,
            /// <summary>
            /// Retrieves extended styles in list-view controls.
            /// </summary>
            LVM_GETEXTENDEDLISTVIEWSTYLE = 0x1037
        }



        /// <summary>
        /// Each member is a single bit, so values can be OR-combined and passed to
        /// SetExStyles(LVS_EX).
        /// </summary>
        public enum LVS_EX
        {
            LVS_EX_GRIDLINES = 0x00000001,
            LVS_EX_SUBITEMIMAGES = 0x00000002,
            LVS_EX_CHECKBOXES = 0x00000004,
            LVS_EX_TRACKSELECT = 0x00000008,
            LVS_EX_HEADERDRAGDROP = 0x00000010,
            LVS_EX_FULLROWSELECT = 0x00000020,  // applies to report mode only
            LVS_EX_ONECLICKACTIVATE = 0x00000040,
            LVS_EX_TWOCLICKACTIVATE = 0x00000080,
            LVS_EX_FLATSB = 0x00000100,
            LVS_EX_REGIONAL = 0x00000200,
            LVS_EX_INFOTIP = 0x00000400,  // listview does InfoTips for you
            LVS_EX_UNDERLINEHOT = 0x00000800,
            LVS_EX_UNDERLINECOLD = 0x00001000,
            LVS_EX_MULTIWORKAREAS = 0x00002000,
            LVS_EX_LABELTIP = 0x00004000,  // listview unfolds partly hidden labels if it does not have infotip text
            LVS_EX_BORDERSELECT = 0x00008000,  // border selection style instead of highlight
            LVS_EX_DOUBLEBUFFER = 0x00010000,
            LVS_EX_HIDELABELS = 0x00020000,
            LVS_EX_SINGLEROW = 0x00040000,
            LVS_EX_SNAPTOGRID = 0x00080000,  // Icons automatically snap to grid.
            LVS_EX_SIMPLESELECT = 0x00100000  // Also changes overlay rendering to top right for icon mode.

        }

        #region ** ATTRIBUTES **
        /// <summary>
        /// Default row height in pixels. Setting ItemHeight also reuses this number as the font
        /// size.
        /// </summary>
        private int m_iItemHeight = 20;
        /// <summary>
        /// Height of the header cell being painted. It is the bottom y of the column divider line.
        /// </summary>
        private int m_PaintHeight;
        private bool _isDisplayImage = true;
        /// <summary>
        /// Column whose cell receives the row's SmallImageList icon. Out-of-range values simply
        /// draw no icon.
        /// </summary>
        private int _imageColIndex;
        private Font _HeaderFont;
        private Font _ItemFont;
        private Color gridHeaderColorTop = Color.SteelBlue;
        private Color gridHeaderColorBottom = Color.FromArgb(202, 217, 244);
        private Color gridColumnHeaderLineColor = Color.FromArgb(150, 200, 250);
        private Color gridColumnHeaderTextColor = Color.AliceBlue;
        /// <summary>
        /// designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region ** Constructor **
        public CustomListView()
        {
            // inishilized the components
            InitializeComponent();
            // custome all drawing basend on bellow instruction
            this.SetStyle(ControlStyles.AllPaintingInWmPaint| ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
        }
        #endregion

        /// <summary>
        /// Item height of List view
        /// </summary>
        public int ItemHeight
        {
            set
            { m_iItemHeight = value;
                // The new value becomes the font size in points, keeping the family and style. For
                // example, ItemHeight = 20 gives a 20-point font.
                this.Font = new Font(this.Font.FontFamily, value, this.Font.Style);
                this.Invalidate(); }
            get { return m_iItemHeight; }
        }
        /// <summary>
        /// Flag for display image 
        /// </summary>
        public bool IsDisplayImage
        {
            set { _isDisplayImage = value; }
            get { return _isDisplayImage; }
        }
        /// <summary>
        /// uset to specify the column for display image
        /// </summary>
        public int ImageColIndex
        {
            set { _imageColIndex=value; }
            get { return _imageColIndex; }
        }

        #region ** Color Setting Property **
        [CategoryAttribute("Custom Listview Properties")]
        public Font HeaderFont
        {
            get { return this._HeaderFont; }
            set { this._HeaderFont = value; this.Invalidate();
            this.Refresh();}
        }
        [CategoryAttribute("Custom Listview Properties")]
        public Font ItemFont
        {
            get { return this._ItemFont; }
            set { this._ItemFont = value; this.Invalidate(); this.Refresh();}
        }
        [CategoryAttribute("Custom Listview Properties")]
        public Color HeaderColorTop
        {
            get { return this.gridHeaderColorTop; }
            set { this.gridHeaderColorTop = value; this.Invalidate(); }
        }
        [CategoryAttribute("Custom Listview Properties")]
        public Color HeaderColorBottom
        {
            get { return this.gridHeaderColorBottom; }
            set { this.gridHeaderColorBottom = value; this.Invalidate(); }
        }
        [CategoryAttribute("Custom Listview Properties")]
        public Color ColumnHeaderLineColor
        {
            get { return this.gridColumnHeaderLineColor; }
            set { this.gridColumnHeaderLineColor = value; this.Invalidate(); }
        }
        [CategoryAttribute("Custom Listview Properties")]
        public Color ColumnHeaderTextColor
        {
            get { return this.gridColumnHeaderTextColor; }
            set { this.gridColumnHeaderTextColor = value; this.Invalidate(); }
        }
        #endregion

        #region ** Control Events **

        /// <summary>
        /// Repaints after a resize so the header fill and the last-column stretch in
        /// OnDrawColumnHeader run again with the new widths.
        /// </summary>
        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            this.Refresh();
            this.Invalidate();
        }
        /// <summary>
        /// Custom gradient and bevel effects to display the Header Text.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            try
            {

                int cuWidth = 0;
                for (int i = 0; i < Columns.Count; i++)
                {
                    cuWidth += Columns[i].Width;
                }

                // If the columns together are narrower than the control, the last column absorbs
                // the gap. For example, a 500-pixel control with columns of 100 and 150 widens the
                // last column by 250 to 400.
                if (cuWidth < this.Width)
                {
                    Columns[Columns.Count - 1].Width += this.Width - cuWidth;
                }

                SolidBrush editcube;
                System.Drawing.Drawing2D.LinearGradientBrush brush;
                System.Drawing.Drawing2D.LinearGradientBrush brush2 = null;
                Pen borderpen = new Pen(this.ColumnHeaderLineColor);
                
                TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter; 


                editcube = new SolidBrush(gridColumnHeaderTextColor);
                m_PaintHeight= e.Bounds.Height;
                cuWidth = e.Bounds.Width;

                m_PaintHeight = e.Bounds.Height;
                // The gradient rectangle is stretched to the full control width, so every header
                // cell paints the same continuous band.
                RectangleF upperRect = (RectangleF)e.Bounds;
                cuWidth = this.Width;
                upperRect.Width = this.Width; 
                //Creating gradient
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(upperRect, HeaderColorTop, HeaderColorBottom, 90);
                e.Graphics.FillRectangle(brush, upperRect);
                cuWidth = e.Bounds.Width;
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(upperRect, HeaderColorBottom, HeaderColorTop, 90);
                //Drawing border
                Rectangle recBounds = e.Bounds;
                // Shrinking one pixel on each side puts the divider just inside the cell's right
                // edge. For X = 100 and Width = 80, the line is drawn at x = 179 from the top down
                // to m_PaintHeight.
                recBounds.Inflate(-1, 0);
                e.Graphics.DrawLine(borderpen, recBounds.X+recBounds.Width, recBounds.Y, recBounds.X + recBounds.Width, m_PaintHeight);
                Rectangle recSubBounds;
                recSubBounds = e.Bounds;
                recSubBounds.Inflate(-1, -1);
                if (e.Header != null)
                {
                    // Maps the column's alignment to text flags. Every case adds an ellipsis when
                    // text overflows and centers vertically.
                    if (e.Header.TextAlign == HorizontalAlignment.Center)
                        flags = TextFormatFlags.EndEllipsis |
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    else if (e.Header.TextAlign == HorizontalAlignment.Right)
                        flags = TextFormatFlags.EndEllipsis | TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    else if (e.Header.TextAlign == HorizontalAlignment.Left)
                        flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter; 


                    // Header text is drawn in the control's ForeColor with HeaderFont, inside
                    // bounds shrunk by one pixel on every side.
                    TextRenderer.DrawText(e.Graphics, e.Header.Text, HeaderFont, recSubBounds, this.ForeColor, flags);
                }
                if (editcube != null)
                    editcube.Dispose();
                if( brush!= null)
                    brush.Dispose();
                if (brush2 != null)
                    brush2.Dispose();
                borderpen.Dispose();

            }catch(Exception ex)
            {
                // Logging here keeps a painting error from escaping the paint handler, so the
                // header may be left partly drawn.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            try
            {
                System.Drawing.Drawing2D.LinearGradientBrush brush2 = null;

                Image image = null; ;

                // Selected rows get the header gradient reversed, with the bottom color at the
                // top. This fill is drawn before the icon and text so they appear on top of it.
                if (e.Item.Selected)
                {

                    brush2 = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds,
                    HeaderColorBottom, gridHeaderColorTop, 90);
                    e.Graphics.FillRectangle(brush2, e.Bounds);
                }
                // The icon is drawn only when every index is valid: the image column exists as
                // both column and sub-item, and ImageIndex points inside SmallImageList. Otherwise
                // the row gets no icon and no exception is raised.
                if (IsDisplayImage && _imageColIndex < Columns.Count && _imageColIndex >= 0 && _imageColIndex < e.Item.SubItems.Count
                    && SmallImageList != null && e.Item.ImageIndex >= 0 && SmallImageList.Images.Count > e.Item.ImageIndex)
                {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    image = SmallImageList.Images[e.Item.ImageIndex];
                    // Starts from the image column's cell bounds so the icon sits at that cell's
                    // top-left corner.
                    Rectangle rec = e.Item.SubItems[_imageColIndex].Bounds;
                    // The icon is clipped to the image column width and the row height, e.g. a
                    // 32-pixel icon in a 20-pixel row is drawn 20 pixels high.
                    rec.Width = image.Width > Columns[_imageColIndex].Width ? Columns[_imageColIndex].Width : image.Width;
                    rec.Height = image.Height > e.Bounds.Height ? e.Bounds.Height : image.Height;
                    e.Graphics.DrawImage(image, rec);
                }
                // In Details view the cell text is drawn by OnDrawSubItem. Other views draw the
                // item's default text here.
                if (this.View != View.Details)
                    e.DrawText();
                if (brush2 != null)
                    brush2.Dispose();
                if (image != null)
                    image.Dispose();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message +"\t" + ex.StackTrace);

            }
        }
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            try
            {
                // Default is kept only if the header's alignment matches none of the three cases
                // below.
                TextFormatFlags flags = TextFormatFlags.Default;

                if (e.Header.TextAlign == HorizontalAlignment.Center)
                    flags = TextFormatFlags.EndEllipsis |
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                else if (e.Header.TextAlign == HorizontalAlignment.Right)
                    flags = TextFormatFlags.EndEllipsis | TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                else if (e.Header.TextAlign == HorizontalAlignment.Left)
                    flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;

                // The first cell's bounds are clamped to the first header's width so its text is
                // clipped to that column.
                if (e.ColumnIndex == 0)
                {
                    Rectangle rect = e.Bounds;
                    rect.Width = e.Header.Width;
                    TextRenderer.DrawText(e.Graphics, e.Item.SubItems[e.ColumnIndex].Text, ItemFont,
                        rect, this.ForeColor, flags);
                }
                else
                {
                    // Other columns draw their text in their own sub-item bounds, using ItemFont
                    // and the control's ForeColor.
                    TextRenderer.DrawText(e.Graphics, e.Item.SubItems[e.ColumnIndex].Text, ItemFont,
                          e.Item.SubItems[e.ColumnIndex].Bounds, this.ForeColor, flags);
                }
            }catch(Exception ex)
            {
             LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion

        #region ** Components Methos (Generated By Designer) **
        /// <summary>
        /// Only creates the component container. All style setup happens in the constructor after
        /// this call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
