/*
 * Draws a DataGridView whose column header cells are painted by hand: a vertical gradient between
 * two colours, a thin outline, the header text placed by its alignment and, for a column showing a
 * sort direction, a small arrow image. The constructor wires CellPainting to PaintHeaderCell,
 * which handles only visible header cells and calls DrawText. It also wires CellMouseDown to a
 * handler that changes which header shows a sort glyph; DrawText reads that glyph, so a click
 * changes what the next header paint shows. The field iCurSortedColIndex is shared between these
 * and remembers the last column whose glyph was set, so that glyph can be cleared. The colour
 * properties store the header colours and invalidate the grid so the headers repaint.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Obsaro
{
    /// <summary>
    /// Summary description for CustomGrid.
    /// </summary>
    public class CustomGrid : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Releases the designer container only on an explicit dispose; with disposing false the
        /// call goes straight to the base, as in the standard dispose pattern.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets a 40-pixel header row and turns off header visual styles, since with visual styles
        /// on the grid ignores header cell styles in favour of the system theme; Begin/EndInit
        /// apply both settings as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.ColumnHeadersHeight = 40;
            this.EnableHeadersVisualStyles = false;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The header gradient runs from this colour at the top edge to gridHeaderColorBottom at
        /// the bottom edge; both are exposed through the Custom Grid Properties below.
        /// </summary>
        Color gridHeaderColorTop = Color.SteelBlue;
        Color gridHeaderColorBottom = Color.FromArgb(202, 217, 244);
        Color gridColumnHeaderLineColor = Color.Gray;
        Color gridColumnHeaderTextColor = Color.AliceBlue;
        /// <summary>
        /// Index of the column whose header glyph was last set by a mouse click; -1 means none yet.
        /// CustomGrid_CellMouseDown reads it to clear the old glyph before it sets the new one.
        /// </summary>
        int iCurSortedColIndex = -1;

        public CustomGrid()
        {
            this.InitializeComponent();
            // Double buffering reduces flicker from the hand-painted headers, which are redrawn on
            // each paint pass.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.AllowUserToAddRows = false;
            this.AllowUserToOrderColumns = false;
            // Long cell text wraps over several lines; because AllowUserToResizeRows is false
            // below, row heights are left to the grid and to code.
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.GridColor = Color.FromArgb(202, 217, 244);
            this.BackgroundColor = Color.FromArgb(202, 217, 244);
            this.AllowUserToResizeRows = false;
            this.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
            // The header row starts at the 40 pixels set in InitializeComponent, but the user may
            // drag it taller or shorter.
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            // Every cell paint goes through PaintHeaderCell; non-header cells get default painting
            // because e.Handled stays false for them.
            this.CellPainting += new DataGridViewCellPaintingEventHandler(CustomGrid_CellPainting);
            this.CellMouseDown += new DataGridViewCellMouseEventHandler(CustomGrid_CellMouseDown);
            this.CellEndEdit += new DataGridViewCellEventHandler(CustomGrid_CellEndEdit);
            this.ColumnWidthChanged += new DataGridViewColumnEventHandler(CustomGrid_ColumnWidthChanged);
        }

        /// <summary>
        /// Reacts only to clicks on a header cell (RowIndex -1) of a real column whose SortMode is
        /// Automatic. It clears the glyph on the remembered column, swaps the clicked column's
        /// glyph between Ascending and Descending, and records the clicked column. A glyph that is
        /// None stays None here; when the clicked column is the remembered one, its glyph has just
        /// been set to None, so neither swap branch runs.
        /// </summary>
        private void CustomGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1) { return; }
            if (e.ColumnIndex < 0 || this.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.Automatic) { return; }
            GetColumnDisplayRectangle(e.ColumnIndex, true);
            if (iCurSortedColIndex > -1)
            {
                this.Columns[iCurSortedColIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            if (this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Descending)
            {
                this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            else if (this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending)
            {
                this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }
            iCurSortedColIndex = e.ColumnIndex;
        }

        private void CustomGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void CustomGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// The first call stores the cell's value in Tag, so each later call measures and restores
        /// from that stored value rather than from a Value that an earlier call may have shortened.
        /// </summary>
        private void TruncateText(DataGridViewCell cell)
        {
            using (Graphics gr = Graphics.FromHwnd(this.Handle))
            {
                if (cell.Tag == null)
                {
                    cell.Tag = cell.Value;
                }


                // The cast requires the stored value to be a string; its width is measured in the
                // grid's font against the cell's pixel width.
                if (gr.MeasureString((string)cell.Tag, this.Font).Width > cell.Size.Width)
                {
                    String newText = cell.Tag.ToString().Substring(0, cell.Size.Width); ;

                    cell.Value = newText.ToString();
                }
                else
                {
                    // When the full text fits, the stored value is put back, which undoes an
                    // earlier shortening after the column widens.
                    cell.Value = cell.Tag;
                }
            }
        }

        private void CustomGrid_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            PaintHeaderCell(e);
        }

        /// <summary>
        /// Acts only on a cell whose text is wider than its column: it draws the text wrapped
        /// inside the cell bounds in black and marks the paint handled. Null values and narrower
        /// text are left to default painting.
        /// </summary>
        private void WrapHeader(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }

            SizeF size = e.Graphics.MeasureString(e.Value.ToString(), this.Font);
            // For text 250 pixels wide and 15 high in a 100-pixel column, Ceiling(2.5) gives 3
            // lines, so row 0 is set to 45 pixels.
            if (size.Width > this.Columns[e.ColumnIndex].Width)
            {
                using (System.Drawing.SolidBrush gridBrush = new System.Drawing.SolidBrush(this.GridColor))
                {
                    using (System.Drawing.SolidBrush backColorBrush = new System.Drawing.SolidBrush(e.CellStyle.BackColor))
                    {
                        // draw the text
                        e.Graphics.DrawString(e.Value.ToString(), this.Font, Brushes.Black, e.CellBounds, StringFormat.GenericDefault);

                        // adjust the height of the row according to the amount of text
                        this.Rows[0].Height = (int)(size.Height * Math.Ceiling(size.Width / this.Columns[e.ColumnIndex].Width));

                        e.Handled = true;
                    }
                }
            }
        }


        /// <summary>
        /// Each of these four colour setters calls Invalidate so the grid repaints; PaintHeaderCell
        /// reads the top, bottom and line colours on each header paint.
        /// </summary>
        [Category("Custom Grid Properties")]
        public Color GridHeaderColorTop
        {
            get
            {
                return gridHeaderColorTop;
            }
            set
            {
                gridHeaderColorTop = value;
                Invalidate();
            }
        }

        [Category("Custom Grid Properties")]
        public Color GridHeaderColorBottom
        {
            get
            {
                return gridHeaderColorBottom;
            }
            set
            {
                gridHeaderColorBottom = value;
                Invalidate();
            }
        }

        [Category("Custom Grid Properties")]
        public Color ColumnHeaderLineColor
        {
            get
            {
                return gridColumnHeaderLineColor;
            }
            set
            {
                gridColumnHeaderLineColor = value;
                Invalidate();
            }
        }

        [Category("Custom Grid Properties")]
        public Color ColumnHeaderTextColor
        {
            get
            {
                return gridColumnHeaderTextColor;
            }
            set
            {
                gridColumnHeaderTextColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Paints a visible column header cell completely and sets e.Handled so the grid skips its
        /// own header drawing. The layers go in this order: the gradient fill, then the text and
        /// sort arrow, then the outline on top.
        /// </summary>
        private void PaintHeaderCell(DataGridViewCellPaintingEventArgs e)
        {
            // A ColumnIndex of -1 is the top-left corner cell, which is left to the default
            // painting.
            if (e.RowIndex == -1 && e.ColumnIndex > -1 && Columns[e.ColumnIndex].Visible)
            {
                Rectangle r = e.CellBounds;//cell bound

                // The rectangle is shifted so neighbouring headers share one border line. A cell
                // at X 0 keeps its place but loses a pixel of width, e.g. (0,0,100,40) becomes
                // (0,0,99,40); any other cell moves one pixel left, e.g. (100,0,80,40) becomes
                // (99,0,80,40).
                if (r.X == 0)//first cell
                {
                    r.Width -= 1;//subtract 1
                }
                else
                {
                    r.X -= 1;//else subtract by 1
                }

                Pen p = new Pen(ColumnHeaderLineColor);

                // An angle of 90 degrees makes the gradient run top to bottom, with
                // GridHeaderColorTop at the top edge.
                LinearGradientBrush gb = new LinearGradientBrush(r, GridHeaderColorTop, GridHeaderColorBottom, 90);
                e.Graphics.FillRectangle(gb, r);

                DrawText(r, e.ColumnIndex, e.Graphics);


                // The half-pixel solid pen outlines the shifted rectangle in
                // ColumnHeaderLineColor.
                p.Width = 0.5f;
                p.DashStyle = DashStyle.Solid;//line style
                e.Graphics.DrawRectangle(p, r);
                e.Graphics.DrawRectangle(p, r);

                e.Handled = true;

                // The brush and pen are created on each paint and released here, after all drawing
                // with them is done.
                gb.Dispose();
                p.Dispose();

            }
        }


        /// <summary>
        /// Picks text flags from the column's own header alignment when one is set, otherwise from
        /// the grid's default header style. Only MiddleCenter, MiddleRight and MiddleLeft are
        /// mapped, each with an ellipsis for clipped text; any other alignment keeps
        /// TextFormatFlags.Default. Font and colour always come from ColumnHeadersDefaultCellStyle,
        /// not from the column's style.
        /// </summary>
        private void DrawText(Rectangle CellBound, int Index, Graphics g)
        {
            Rectangle tr = CellBound;

            System.Windows.Forms.TextFormatFlags flags = System.Windows.Forms.TextFormatFlags.Default;
            if (this.Columns[Index].HeaderCell.Style.Alignment != System.Windows.Forms.DataGridViewContentAlignment.NotSet)
            {
                if (this.Columns[Index].HeaderCell.Style.Alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter)
                {
                    flags = System.Windows.Forms.TextFormatFlags.EndEllipsis | System.Windows.Forms.TextFormatFlags.VerticalCenter
                            | System.Windows.Forms.TextFormatFlags.HorizontalCenter;
                }

                else if (this.Columns[Index].HeaderCell.Style.Alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleRight)
                {
                    flags = System.Windows.Forms.TextFormatFlags.EndEllipsis | System.Windows.Forms.TextFormatFlags.VerticalCenter
                            | System.Windows.Forms.TextFormatFlags.Right;
                }

                else if (this.Columns[Index].HeaderCell.Style.Alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft)
                {
                    flags = System.Windows.Forms.TextFormatFlags.EndEllipsis | System.Windows.Forms.TextFormatFlags.VerticalCenter;
                }
            }
            else
            {
                if (this.ColumnHeadersDefaultCellStyle.Alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter)
                {
                    flags = System.Windows.Forms.TextFormatFlags.EndEllipsis | System.Windows.Forms.TextFormatFlags.VerticalCenter
                            | System.Windows.Forms.TextFormatFlags.HorizontalCenter;
                }

                else if (this.ColumnHeadersDefaultCellStyle.Alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleRight)
                {
                    flags = System.Windows.Forms.TextFormatFlags.EndEllipsis | System.Windows.Forms.TextFormatFlags.VerticalCenter
                            | System.Windows.Forms.TextFormatFlags.Right;
                }

                else if (this.ColumnHeadersDefaultCellStyle.Alignment == System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft)
                {
                    flags = System.Windows.Forms.TextFormatFlags.EndEllipsis | System.Windows.Forms.TextFormatFlags.VerticalCenter;
                }
            }

            System.Windows.Forms.TextRenderer.DrawText(g, this.Columns[Index].HeaderText,
            this.ColumnHeadersDefaultCellStyle.Font, tr, this.ColumnHeadersDefaultCellStyle.ForeColor, flags);

            // The sort arrow is an 8 by 8 image whose left edge sits 12 pixels in from the cell's
            // right edge and whose top is at half the header height; a cell at X 99 and 80 wide in
            // a 40-pixel header puts it at (167, 20).
            if (this.Columns[Index].HeaderCell.SortGlyphDirection == SortOrder.Descending)
            {
                g.DrawImage(global::Obsaro.Properties.Resources.Down2, new Rectangle((tr.X + tr.Width) - 12,
                    (this.ColumnHeadersHeight) / 2, 8, 8));
            }
            else if (this.Columns[Index].HeaderCell.SortGlyphDirection == SortOrder.Ascending)
            {
                g.DrawImage(global::Obsaro.Properties.Resources.upp2, new Rectangle((tr.X + tr.Width) - 12,
                    (this.ColumnHeadersHeight) / 2, 8, 8));
            }
        }


    }
}
