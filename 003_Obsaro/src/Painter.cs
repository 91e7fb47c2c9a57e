/*
 * Paints the rows, tree connector lines and column headers of a tree-list view onto a supplied
 * Graphics, and moves a shared text box, numeric text box and list box over cells for in-place
 * editing. DrawCells is the per-row entry: it walks the columns from index 1, records each cell's
 * rectangle on the node, fills backgrounds and selection, then hands each cell to a private helper
 * chosen by the column type. DrawTextBox and DrawComBox use those stored rectangles to hit-test
 * clicks, then show, reposition, commit or hide the editor controls held by the constructor. They
 * report which node and column own the editor through ref parameters, so that state lives in the
 * caller's variables across paints. DrawHeader lays out columns left to right, marks scrolled-out
 * columns as not visible and draws merged group captions above grouped columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Obsaro;

namespace Obsaro
{
    /// <summary>
    /// Keeps no drawing state of its own: every position, scroll offset and colour arrives as a
    /// parameter on each call, and only the three editor controls persist between calls.
    /// </summary>
    public class Painter
    {
        /// <summary>
        /// Plain text editor placed over TextBox cells when editing starts; DrawTextBox sets its
        /// bounds, text, alignment and visibility.
        /// </summary>
        private TextBox _TxtEditor;
        /// <summary>
        /// Numeric editor used in place of the plain one for NumericTextBox columns, driven by the
        /// same DrawTextBox code path.
        /// </summary>
        private NumTextBox.NumericTextBox _NumTxtEditor;
        /// <summary>
        /// ListBox that serves as the drop-down for ComboBox cells; DrawComBox positions, sizes,
        /// shows and hides it.
        /// </summary>
        private ListBox _ComboBxList;
        /// <summary>
        /// Stores references to controls created elsewhere; nothing is created or parented here.
        /// The commit path later reaches the owning TreelistVew through each editor's Parent.
        /// </summary>
        public Painter(TextBox Editor, NumTextBox.NumericTextBox NumEditor, ListBox ComboBxList)
        {
            this._TxtEditor = Editor;
            this._ComboBxList = ComboBxList;
            this._NumTxtEditor = NumEditor;
        }

        /// <summary>
        /// Draws tree lines connecting nodes with there siblings.
        /// </summary>
        public void DrawTreeHLine(Graphics g, TreeListNode Node, int TabSize, int HScrollVal, int HeaderHeight, bool RenderWithVisualStyles, int IndexInNodeColl)
        {
            // Only the horizontal extent depends on the node's depth; the vertical position comes
            // from the node's row rectangle at the end.
            int iStartX;
            int iEndX;
            // Root-level nodes get a fixed 8 px stub starting 4 px from the left edge, shifted by
            // the horizontal scroll: with no scroll it runs from x 4 to x 12.
            if (Node._Level == 0)
            {
                iStartX = 4 - HScrollVal;
                iEndX = iStartX + 8;
            }
            else if (Node.ParentNode._Level == 0)
            {
                if (IndexInNodeColl == 0)
                {
                    iStartX = 6 - HScrollVal;
                    iEndX = (HeaderHeight) - HScrollVal;
                }
                else
                {
                    iStartX = (Node._Level) * TabSize + 8 - HScrollVal;
                    iEndX = (Node._Level) * TabSize + 14 - HScrollVal;
                }
                // For nested nodes the range kept is Level*TabSize+8 to Level*TabSize+14 less the
                // scroll: with TabSize 16, level 2 and no scroll that is x 40 to x 46.
                iStartX = (Node._Level) * TabSize + 8 - HScrollVal;
                iEndX = (Node._Level) * TabSize + 14 - HScrollVal;
            }
            else
            {
                if (IndexInNodeColl == 0)
                {
                    iStartX = (Node.ParentNode._Level) * TabSize + 8 - HScrollVal;
                    iEndX = (Node._Level) * TabSize + 14 - HScrollVal;
                }
                else
                {
                    iStartX = (Node._Level) * TabSize + 8 - HScrollVal;
                    iEndX = (Node._Level) * TabSize + 14 - HScrollVal;
                }
                iStartX = (Node._Level) * TabSize + 8 - HScrollVal;
                iEndX = (Node._Level) * TabSize + 14 - HScrollVal;
            }
            // Dotted gray pen, 1 px on and 2 px off; it is disposed before returning.
            Pen p = new Pen(Color.Gray, 1);
            float[] dashValues = { 1, 2, 1, 2 };
            p.DashPattern = dashValues;
            // The line is horizontal: y is the row top plus 10 with visual styles or plus 11
            // without, matching the 5 and 6 px x offsets used by DrawTreeVLine.
            g.DrawLine(p, iStartX, Node.ClientRect.Y + (RenderWithVisualStyles ? 10 : 11), iEndX, Node.ClientRect.Y + (RenderWithVisualStyles ? 10 : 11));
            p.Dispose();
            return;
        }

        /// <summary>
        /// Draws tree lines connecting parent node to its first child and its last child.
        /// </summary>
        public void DrawTreeVLine(Graphics g, TreeListNode Node, int TabSize, int NodeIndex, int LastIndexInNodeColl, int HScrollVal, bool RenderWithVisualStyles)
        {
            int iX;
            int iY1 = 0;
            int iY2 = 0;
            // One dotted pen serves every vertical segment drawn in the loop below, and it is
            // disposed after the loop.
            Pen p = new Pen(Color.Gray, 1);
            float[] dashValues = { 1, 2, 1, 2 };
            p.DashPattern = dashValues;

            // Draws one vertical segment per level from 0 up to the node's own level, so the guide
            // lines of outer levels pass through this row unbroken.
            for (int LevelIndex = 0; LevelIndex <= Node._Level; LevelIndex++)
            {
                // x is 1 for level 0 and LevelIndex*TabSize for deeper levels, plus 5 with visual
                // styles or 6 without, less the scroll: TabSize 16, level 2 and visual styles
                // gives 32+5 = 37.
                iX = ((LevelIndex == 0 ? 1 : LevelIndex * TabSize)) + (RenderWithVisualStyles ? 5 : 6) - HScrollVal;

                // Only the segment at the node's own level is trimmed; outer levels always span
                // the full row height.
                if (LevelIndex == Node._Level)
                {
                    // The first sibling's line starts above the row top by Height/2-2, reaching up
                    // toward the parent's row: for a 20 px row it starts 8 px above.
                    if (NodeIndex == 0)
                        iY1 = Node.ClientRect.Y - (Node.ClientRect.Height / 2 - 2);
                    else
                        iY1 = Node.ClientRect.Y;

                    // The last sibling's line stops at the row's middle so nothing trails below
                    // it; when a node is both first and last, both trims apply.
                    if (NodeIndex == LastIndexInNodeColl)
                        iY2 = Node.ClientRect.Y + (Node.ClientRect.Height / 2);
                    else
                        iY2 = (Node.ClientRect.Y + Node.ClientRect.Height);
                }
                else
                {
                    iY1 = Node.ClientRect.Y;
                    iY2 = Node.ClientRect.Y + Node.ClientRect.Height;
                }

                g.DrawLine(p, iX, iY1, iX, iY2);
            }

            p.Dispose();
        }

        /// <summary>
        /// Draw highlighted rectangle around a selected node.
        /// </summary>
        public void DrawSelectedNode(Graphics g, int X, int Y, int Width, int Height, Color FirstColor, Color SecondColor)
        {
            // The light gray outline covers the full rectangle, and the gradient fills a copy
            // inset by 1 px on every side so the outline stays visible around it.
            Pen p = new Pen(Color.LightGray, 1);
            Rectangle TempRect = new Rectangle(X, Y, Width, Height);
            g.DrawRectangle(p, TempRect);
            TempRect.Inflate(-1, -1);
            // An angle of 90 degrees makes the gradient run top to bottom, from FirstColor at the
            // top edge to SecondColor at the bottom.
            LinearGradientBrush LGBrush = new LinearGradientBrush(TempRect, FirstColor, SecondColor, 90);
            g.FillRectangle(LGBrush, TempRect);
            p.Dispose();
            LGBrush.Dispose();
        }

        /// <summary>
        /// Private Draw Check box in cell.
        /// </summary>
        private void DrawCheckBox(Graphics g, TreeListNode nod, int iYLoc, int HScrollValue, int VScrollValue, System.Drawing.Point HotPoint, int iColWidth, int iNodHeight, int iColX, int iColIndex, bool LeftButtonClicked)
        {
            System.Windows.Forms.VisualStyles.VisualStyleRenderer VSR = null;
            // The checked state comes only from the column value being exactly "1"; any other
            // string, including null or empty, draws unchecked.
            System.Windows.Forms.VisualStyles.VisualStyleElement VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.Button.CheckBox.UncheckedNormal;
            Rectangle TempRect;
            // Themed drawing uses VisualStyleRenderer; otherwise the classic ControlPaint check
            // box is drawn.
            if (System.Windows.Forms.Application.RenderWithVisualStyles)
            {
                if (nod.GetColumnValue(iColIndex) == "1")
                {
                    VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.Button.CheckBox.CheckedNormal;
                }
                else
                {
                    VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.Button.CheckBox.UncheckedNormal;
                }

                // If the current theme does not define the element, nothing at all is drawn for
                // the cell.
                if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(VSE))
                {
                    // Cell bounds in control coordinates are the column's X less the horizontal
                    // scroll and the row's Y less the vertical scroll, with the column width and
                    // row height.
                    TempRect = new System.Drawing.Rectangle(iColX - HScrollValue, iYLoc - VScrollValue, iColWidth, iNodHeight);

                    // The hot variant is chosen when the mouse point lies inside the cell, keeping
                    // the checked or unchecked state.
                    if (TempRect.Contains(HotPoint))
                    {
                        if (nod.GetColumnValue(iColIndex) == "1")
                        {
                            VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.Button.CheckBox.CheckedHot;
                        }
                        else
                        {
                            VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.Button.CheckBox.UncheckedHot;
                        }
                    }
                    VSR = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(VSE);
                    VSR.DrawBackground(g, TempRect);
                }
            }
            else
            {
                // The classic box is the cell shrunk by 4 px on each side: a 100x24 cell gives a
                // 92x16 box at offset 4,4.
                TempRect = new System.Drawing.Rectangle(iColX - HScrollValue, iYLoc - VScrollValue, iColWidth, iNodHeight);
                TempRect.Inflate(-4, -4);
                if (nod.GetColumnValue(iColIndex) == "1")
                {
                    ControlPaint.DrawCheckBox(g, TempRect, ButtonState.Checked);
                }
                else
                {
                    ControlPaint.DrawCheckBox(g, TempRect, ButtonState.Normal);
                }
            }
        }

        /// <summary>
        /// draw Button cell. Subcall from DrawButton
        /// </summary>
        public void drawbutton(Graphics g, Rectangle Rect, Color GradientFirstColor, Color GradientSecondColor,
                                      bool Enable)
        {
            // Rectangle is a struct passed by value, so these Inflate calls change only the local
            // copy and never the caller's rectangle.
            Rect.Inflate(-2, -2);
            Rectangle TempRect1 = Rect;
            Pen BordPen = new Pen(Color.Gray);
            System.Drawing.Rectangle TopHalf = new System.Drawing.Rectangle(Rect.X, Rect.Y, Rect.Width, (Rect.Height / 2));
            // The full face is filled with a FirstColor-to-SecondColor vertical gradient, then the
            // top half is painted over with the reverse gradient, giving the two-tone face.
            LinearGradientBrush TopClr = new LinearGradientBrush(TempRect1, GradientFirstColor,
                                                                              GradientSecondColor, LinearGradientMode.Vertical);

            LinearGradientBrush BottomClr = new LinearGradientBrush(TopHalf, GradientSecondColor,
                                                                                 GradientFirstColor, LinearGradientMode.Vertical);
            // Disabled buttons get a flat fill in GradientFirstColor instead of the gradients.
            System.Drawing.SolidBrush BlackClr = new System.Drawing.SolidBrush(GradientFirstColor);
            if (Enable)
            {
                g.FillRectangle(TopClr, TempRect1);
                g.FillRectangle(BottomClr, TopHalf);
            }
            else
            {
                g.FillRectangle(BlackClr, TempRect1);
            }
            // Growing back by 1 px puts the border just outside the fill: a 100x24 cell gives a
            // 96x20 fill at +2 and a border at +1 drawn over 98x22.
            Rect.Inflate(1, 1);
            g.DrawRectangle(BordPen, Rect);
            BordPen.Dispose();
            BottomClr.Dispose();
            TopClr.Dispose();
            BlackClr.Dispose();

        }

        /// <summary>
        /// Private Draw button cell.
        /// </summary>
        private void DrawButton(Graphics g, TreeListNode nod, int iYLoc, int HScrollValue, int VScrollValue, System.Drawing.Point HotPoint, int iColWidth, int iNodHeight, int iColX, int iColIndex, bool LeftButtonClicked, Color FirstColor, Color SecondColor)
        {
            // Builds the same cell rectangle as the check box and delegates; the node's
            // EnableButton decides between gradient and flat fill.
            System.Drawing.Rectangle TempRect = new System.Drawing.Rectangle(iColX - HScrollValue, iYLoc - VScrollValue, iColWidth, iNodHeight);

            drawbutton(g, TempRect, FirstColor, SecondColor, nod.EnableButton);
        }

        /// <summary>
        /// Private Draw text in cell.
        /// </summary>
        private void DrawText(Graphics g, TreeListNode nod, string Value, System.Drawing.Font Font,
                       System.Windows.Forms.HorizontalAlignment TextAlign, System.Drawing.Rectangle Rect,
                       System.Drawing.Color ForeColor, int iColIndex, TreeListColumns ColColl)
        {
            System.Windows.Forms.TextFormatFlags TextFalgs;
            // Maps the column alignment to TextRenderer flags; Left uses no horizontal flag, which
            // TextRenderer treats as left-aligned. EndEllipsis cuts over-long text with an
            // ellipsis.
            if (TextAlign == HorizontalAlignment.Center)
            {
                TextFalgs = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                       System.Windows.Forms.TextFormatFlags.HorizontalCenter |
                                       System.Windows.Forms.TextFormatFlags.VerticalCenter;
            }
            else if (TextAlign == HorizontalAlignment.Right)
            {
                TextFalgs = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                       System.Windows.Forms.TextFormatFlags.Right |
                                       System.Windows.Forms.TextFormatFlags.VerticalCenter;
            }
            else
            {
                TextFalgs = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                       System.Windows.Forms.TextFormatFlags.VerticalCenter;
            }
            // A null or empty cell value falls back to the column's DefaultText.
            string DrawString = ColColl[iColIndex].DefaultText;
            if (Value != null && Value.Length > 0)
            {
                DrawString = Value;
            }
            System.Windows.Forms.TextRenderer.DrawText(g, DrawString, Font,
                                          Rect, ForeColor,
                                          TextFalgs);
            // The text is measured with Graphics.MeasureString after drawing, and that width feeds
            // the column's running text-width extremes.
            float sizeOfString = g.MeasureString(DrawString, Font).Width;
            // The column keeps running extremes over every cell painted: a paint can only raise
            // the maximum or lower the minimum, never move them back.
            if (ColColl[iColIndex]._iFillMaxWidthToCellText < sizeOfString)
            {
                ColColl[iColIndex]._iFillMaxWidthToCellText = sizeOfString;
            }
            if (ColColl[iColIndex]._iFillMinWidthToCellText > sizeOfString)
            {
                ColColl[iColIndex]._iFillMinWidthToCellText = sizeOfString;
            }
        }

        /// <summary>
        /// Private Draw Text box when cell is in edit mode.
        /// </summary>
        private void DrawTextBox(Graphics g, TreeListNode nod, int iYLoc, int HScrollValue, int VScrollValue, System.Drawing.Point HotPoint, int iColWidth, int iNodHeight, int iColX, int iColIndex, bool LeftButtonClicked,
            TreelistVew.PaintCallBy CallBy, int _HeaderHeight, bool bIsEnterFromTextBox, System.Drawing.Size TreeViewSize, int HScrollBarHeight, int VScrollBarWidth,
            bool HScrollVisible, bool VScrollVisible, System.Windows.Forms.HorizontalAlignment TextAlign, bool IsNumeric, ref TreeListNode TextBxNode, ref int TextBxColIndex)
        {
            // A 2 px gold pen outlines the cell whose editor is being shown. It is disposed on
            // every return path.
            System.Drawing.Pen p = new System.Drawing.Pen(Color.Gold, 2);

            // Exactly one of three causes runs: a mouse click, an Enter coming back from an
            // editor, or any other paint.
            if (LeftButtonClicked)
            {
                // Hit-tests against the rectangle DrawCells stored on the node just before calling
                // here, not against the recomputed cell bounds.
                Rectangle TempRect = nod.GetColumnRectanlge(iColIndex);
                if (TempRect.Contains(HotPoint))
                {
                    // A node with its text box disabled opens no editor, even if the click landed
                    // on the cell.
                    if (!nod.EnableTextBox) { p.Dispose(); return; }
                    // Opens only for rows lying wholly between the header and the top of a visible
                    // horizontal scroll bar. For a 300 px view with a 17 px bar and a 20 px row,
                    // the row top must be between the header height and 263.
                    if (nod.ClientRect.Y + iNodHeight <= TreeViewSize.Height - (HScrollVisible ? HScrollBarHeight : 0))
                    {
                        if (nod.ClientRect.Y >= _HeaderHeight)
                        {
                            if (!IsNumeric)
                            {
                                _TxtEditor.Left = iColX - HScrollValue;
                                // Centres the editor vertically in the row: a 24 px row with a 20
                                // px editor puts it 2 px below the row top.
                                _TxtEditor.Top = nod.ClientRect.Y + (iNodHeight - _TxtEditor.Height) / 2;
                                // Clips the editor so it stops at the vertical scroll bar: a 400
                                // px view with a 17 px bar, left at 350 and a 100 px column give
                                // 450 > 383, so the width becomes 33.
                                if (_TxtEditor.Left + iColWidth > TreeViewSize.Width - (VScrollVisible ? VScrollBarWidth : 0))
                                {
                                    _TxtEditor.Width = TreeViewSize.Width - (VScrollVisible ? VScrollBarWidth : 0) - _TxtEditor.Left;
                                }
                                else
                                {
                                    _TxtEditor.Width = iColWidth;
                                }
                                _TxtEditor.TextAlign = TextAlign;
                                _TxtEditor.Text = nod.GetColumnValue(iColIndex);
                                // Tag keeps a copy of the value as it was when editing began.
                                _TxtEditor.Tag = _TxtEditor.Text;
                                _TxtEditor.Visible = true;
                                _TxtEditor.Focus();
                                // The ref outputs record which node and column the editor now
                                // belongs to, so later paints can match on them.
                                TextBxNode = nod;
                                TextBxColIndex = iColIndex;
                                g.DrawRectangle(p, nod.GetColumnRectanlge(iColIndex));
                                p.Dispose();
                                return;
                            }
                            else
                            {
                                _NumTxtEditor.Left = iColX - HScrollValue;
                                _NumTxtEditor.Top = nod.ClientRect.Y + (iNodHeight - _NumTxtEditor.Height) / 2;
                                if (_NumTxtEditor.Left + iColWidth > TreeViewSize.Width - (VScrollVisible ? VScrollBarWidth : 0))
                                {
                                    _NumTxtEditor.Width = TreeViewSize.Width - (VScrollVisible ? VScrollBarWidth : 0) - _NumTxtEditor.Left;
                                }
                                else
                                {
                                    _NumTxtEditor.Width = iColWidth;
                                }
                                _NumTxtEditor.TextAlign = TextAlign;
                                _NumTxtEditor.Text = nod.GetColumnValue(iColIndex);
                                _NumTxtEditor.Tag = _NumTxtEditor.Text;
                                _NumTxtEditor.Visible = true;
                                // Only the numeric editor selects all of its text before taking
                                // focus; the plain editor keeps its default caret.
                                _NumTxtEditor.SelectAll();
                                _NumTxtEditor.Focus();
                                g.DrawRectangle(p, nod.GetColumnRectanlge(iColIndex));
                                TextBxNode = nod;
                                TextBxColIndex = iColIndex;
                                p.Dispose();
                                return;
                            }
                        }
                    }
                }
            }
            else if (bIsEnterFromTextBox)
            {
                // Re-shows the editor only on the node recorded earlier. This path skips the
                // visibility and header checks and uses the full column width without clipping at
                // the scroll bar.
                if (TextBxNode == nod)
                {
                    if (!nod.EnableTextBox) { p.Dispose(); return; }
                    if (!IsNumeric)
                    {
                        _TxtEditor.Left = iColX - HScrollValue;
                        _TxtEditor.Top = nod.ClientRect.Y + (iNodHeight - _TxtEditor.Height) / 2;
                        _TxtEditor.Width = iColWidth;
                        _TxtEditor.Text = nod.GetColumnValue(iColIndex);
                        _TxtEditor.TextAlign = TextAlign;
                        _TxtEditor.Visible = true;
                        _TxtEditor.Focus();
                        g.DrawRectangle(p, nod.GetColumnRectanlge(iColIndex));

                        TextBxNode = nod;
                        TextBxColIndex = iColIndex;
                    }
                    else
                    {
                        _NumTxtEditor.Left = iColX - HScrollValue;
                        _NumTxtEditor.Top = nod.ClientRect.Y + (iNodHeight - _NumTxtEditor.Height) / 2;
                        _NumTxtEditor.Width = iColWidth;
                        _NumTxtEditor.Text = nod.GetColumnValue(iColIndex);
                        _NumTxtEditor.TextAlign = TextAlign;
                        _NumTxtEditor.Visible = true;
                        g.DrawRectangle(p, nod.GetColumnRectanlge(iColIndex));
                        _NumTxtEditor.Focus();
                        TextBxNode = nod;
                        TextBxColIndex = iColIndex;
                    }
                }
            }
            else if (CallBy != TreelistVew.PaintCallBy.MouseMove)
            {
                if (_TxtEditor.Visible)
                {
                    (_TxtEditor.Parent as TreelistVew).SetTextBoxValToCol(_TxtEditor.Text);
                }
                else if (_NumTxtEditor.Visible)
                {
                    (_NumTxtEditor.Parent as TreelistVew).SetTextBoxValToCol(_NumTxtEditor.Text);
                }
            }
            p.Dispose();
        }

        /// <summary>
        /// Private Draw combo box when cell is in edit mode.
        /// </summary>
        private void DrawComBox(Graphics g, TreeListNode nod, int iYLoc,
                                    int HScrollValue, int VScrollValue, System.Drawing.Point HotPoint,
                                    int iColWidth, int iNodHeight, int iColX, int iColIndex,
                                    bool LeftButtonClicked, TreelistVew.PaintCallBy CallBy, int _HeaderHeight, bool bIsEnterFromTextBox,
                                    Size TreeViewSize, int HScrollBarHeight, int VScrollBarWidth,
                                    bool HScrollVisible, bool VScrollVisible, ref TreeListNode ComboBxNode, ref int ComboBxColIndex, string[] DropDownVals)
        {
            System.Windows.Forms.VisualStyles.VisualStyleRenderer VSR = null;
            // Starts as the stored cell rectangle for the click hit-test, then is replaced by the
            // arrow button's rectangle for drawing.
            Rectangle TmpRect = nod.GetColumnRectanlge(iColIndex);
            // This element is used only to test whether the theme defines combo parts; the arrow
            // itself is drawn with Spin.Down elements.
            System.Windows.Forms.VisualStyles.VisualStyleElement VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox.DropDownButton.Hot;
            // White background and gray frame are used only while the list is open over this cell.
            SolidBrush BrushBack = new SolidBrush(Color.White);
            Pen GrayPen = new Pen(Color.Gray, 1);

            if (LeftButtonClicked)
            {
                if (TmpRect.Contains(HotPoint))
                {
                    // The brush and pen are disposed before this early return, as at the end of
                    // the method.
                    if (!nod.EnableDropDownBox) { GrayPen.Dispose(); BrushBack.Dispose(); return; }
                    // Same visibility rule as the text editor: the row must sit wholly between the
                    // header and the horizontal scroll bar.
                    if (nod.ClientRect.Y + iNodHeight <= TreeViewSize.Height - (HScrollVisible ? HScrollBarHeight : 0))
                    {
                        if (nod.ClientRect.Y >= _HeaderHeight)
                        {
                            _ComboBxList.Left = iColX - HScrollValue;
                            // The list opens just below the row, overlapping its bottom edge by 4
                            // px.
                            _ComboBxList.Top = nod.ClientRect.Y + iNodHeight - 4;
                            // Clips the width at the vertical scroll bar, leaving 2 more pixels of
                            // margin than the text editor does.
                            if (_ComboBxList.Left + iColWidth > TreeViewSize.Width - (VScrollVisible ? VScrollBarWidth : 0))
                            {
                                _ComboBxList.Width = TreeViewSize.Width - (VScrollVisible ? VScrollBarWidth : 0) - _ComboBxList.Left - 2;
                            }
                            else
                            {
                                _ComboBxList.Width = iColWidth;
                            }

                            // When the list would pass the bottom of the visible area, it opens
                            // above the row instead, overlapping the row top by 4 px.
                            if (_ComboBxList.Height + _ComboBxList.Location.Y > TreeViewSize.Height - (HScrollVisible ? HScrollBarHeight : 0))
                            {
                                _ComboBxList.Top = nod.ClientRect.Y - _ComboBxList.Height + 4;
                            }
                            // Up to 10 items the height is (count+1)*ItemHeight: 4 items of 13 px
                            // give 65. With more items it is fixed at 100.
                            if (_ComboBxList.Items.Count <= 10)
                            {
                                _ComboBxList.Height = (_ComboBxList.Items.Count + 1) * _ComboBxList.ItemHeight;
                            }
                            else
                            {
                                _ComboBxList.Height = 100;
                            }
                            // Setting Text on a ListBox selects the item whose text matches the
                            // cell value, when one exists.
                            _ComboBxList.Text = nod.GetColumnValue(iColIndex);
                            _ComboBxList.Visible = true;
                            _ComboBxList.Focus();
                            ComboBxNode = nod;
                            ComboBxColIndex = iColIndex;

                        }
                    }
                }
            }
            else if (bIsEnterFromTextBox)
            {
                // Reopens only for the node recorded earlier, under the row at the full column
                // width, without flipping above or clipping. Here the height uses Font.Height per
                // item instead of ItemHeight.
                if (ComboBxNode == nod)
                {
                    if (!nod.EnableDropDownBox) { return; }
                    _ComboBxList.Left = iColX - HScrollValue;
                    _ComboBxList.Top = nod.ClientRect.Y + iNodHeight - 4;
                    _ComboBxList.Width = iColWidth;
                    _ComboBxList.Text = nod.GetColumnValue(iColIndex);
                    if (_ComboBxList.Items.Count <= 10)
                    {
                        _ComboBxList.Height = (_ComboBxList.Items.Count + 1) * _ComboBxList.Font.Height;
                    }
                    else
                    {
                        _ComboBxList.Height = 100;
                    }
                    _ComboBxList.Visible = true;
                    _ComboBxList.Focus();
                    ComboBxNode = nod;
                    ComboBxColIndex = iColIndex;
                }
            }
            else if (CallBy != TreelistVew.PaintCallBy.MouseMove && CallBy != TreelistVew.PaintCallBy.Scrolling)
            {
                // Any other paint that is not a mouse move or a scroll closes the list, clears the
                // owning node and gives focus back to the parent control. The scroll handlers hide
                // the list themselves; the scroll that each mouse-up nudges is repainted again after
                // the click's own paint under Mono, which closed the list just opened.
                ComboBxNode = null;
                // Focus goes back to the parent only when a visible list is actually being closed.
                if (_ComboBxList.Visible == true)
                {
                    _ComboBxList.Visible = false;
                    _ComboBxList.Parent.Focus();
                }
            }

            // The drawing below runs after every branch above, so the arrow button is painted on
            // every call for an enabled combo cell.
            if (System.Windows.Forms.Application.RenderWithVisualStyles)
            {
                if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(VSE))
                {
                    // While the list is open for this exact node and column, the cell turns white
                    // and a gray frame is drawn tall enough to enclose both the cell and the list,
                    // so they read as one box.
                    if (_ComboBxList.Visible == true && nod == ComboBxNode)
                    {
                        if (ComboBxColIndex == iColIndex)
                        {
                            Rectangle TempRect = nod.GetColumnRectanlge(iColIndex);
                            g.FillRectangle(BrushBack, TempRect);
                            g.DrawRectangle(GrayPen, TempRect.X, TempRect.Y, TempRect.Width, TempRect.Height + _ComboBxList.Height);
                        }
                    }

                    // A 14x14 arrow sits against the cell's right edge and is centred vertically:
                    // a 24 px row puts its top 5 px below the row top.
                    TmpRect = new Rectangle(iColX - HScrollValue + iColWidth - 14, iYLoc - VScrollValue + iNodHeight / 2 - 7, 14, 14);
                    // Under the mouse the arrow is drawn hot, or pressed when the click flag is
                    // also set; otherwise it is drawn normal.
                    if (TmpRect.Contains(HotPoint))
                    {
                        VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Hot;
                        if (LeftButtonClicked)
                        {
                            VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Pressed;
                        }
                    }
                    else
                    {
                        VSE = System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Normal;
                    }
                    VSR = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(VSE);
                    VSR.DrawBackground(g, TmpRect);
                }
            }
            else
            {
                // The classic arrow sits 1 px higher than the themed one. Under the mouse it is
                // drawn only while clicked, in the pushed state.
                TmpRect = new Rectangle(iColX - HScrollValue + iColWidth - 14, iYLoc - VScrollValue + iNodHeight / 2 - 8, 14, 14);
                if (TmpRect.Contains(HotPoint))
                {
                    if (LeftButtonClicked)
                    {
                        System.Windows.Forms.ControlPaint.DrawComboButton(g, TmpRect, System.Windows.Forms.ButtonState.Pushed);
                    }
                }
                else
                {
                    System.Windows.Forms.ControlPaint.DrawComboButton(g, TmpRect, System.Windows.Forms.ButtonState.Normal);
                }
            }
            BrushBack.Dispose();
            GrayPen.Dispose();
        }

        /// <summary>
        /// Draw normal cell.
        /// </summary>
        public void DrawCells(Graphics g, TreeListNode nod, int iYLoc, int HScrollValue, int VScrollValue,
                                     TreeListColumns _ColumnCollection, Size TreeViewSize, bool IsSelectedNode, Point HotPoint,
                                     bool LeftButtonClicked, TreelistVew.PaintCallBy CallBy, int _HeaderHeight, bool bIsEnterFromTextBox,
                                     Size HScrollBarSize, Size VScrollBarSize, bool HScrollVisible, bool VScrollVisible,
                                     ref TreeListNode ComboBxNode, ref int ComboBxColIndex, ref TreeListNode TextBxNode, ref int TextBxColIndex, string[] DropDownVals,
                                    Color FirstColor, Color SecondColor, int iSelStartColIndex, int iSelEndColIndex, List<TreeListNode> SelNodes)
        {
            Rectangle TempRec, HighligtedRect;
            // Dotted light gray pen, 1 px on and 1 px off, used for the grid border around each
            // cell.
            Pen p = new Pen(System.Drawing.Color.LightGray, 1);
            float[] dashValues = { 1, 1, 1, 1 };
            p.DashPattern = dashValues;
            // The node's own background colour fills cells that are neither selected nor in the
            // selected row.
            SolidBrush BackgrBrush = new SolidBrush(nod.BackColor);
            int RenderCount = 1;
            int ColX, ColW, ColH;
            TextFormatFlags SelTextFalgs;
            #region Draw Cells
            float sizeOfString = 0;
            string DrawString = "";
            string GetString = "";
            // Column 0 is not drawn by this loop; cells start at column index 1.
            for (int ColIndex = 1; ColIndex < _ColumnCollection.Count; ColIndex++)
            {
                sizeOfString = 0;
                ColX = _ColumnCollection[ColIndex].ClientRect.X; ColW = _ColumnCollection[ColIndex].ClientRect.Width; ColH = nod.ClientRect.Height;
                // TempRec is the full cell in control coordinates. HighligtedRect is 18 px
                // narrower, so combo text stops short of the 14 px arrow button.
                TempRec = new System.Drawing.Rectangle(ColX - HScrollValue, iYLoc - VScrollValue, ColW, ColH);
                HighligtedRect = new System.Drawing.Rectangle(ColX - HScrollValue, iYLoc - VScrollValue, ColW - 18, ColH);
                // Stores the cell rectangle on the node before the helpers run, because
                // DrawTextBox and DrawComBox hit-test clicks against the stored rectangle.
                nod.SetColumnRectanlge(ColIndex, TempRec);
                // In a selected node, columns inside the start to end range get a very light tint
                // of SecondColor. Other columns get the node background, except on the selected
                // node, where they are left unfilled.
                if (SelNodes.Contains(nod))
                {
                    if (ColIndex <= iSelEndColIndex && ColIndex >= iSelStartColIndex)
                    {
                        g.FillRectangle(new SolidBrush(System.Windows.Forms.ControlPaint.LightLight(SecondColor)), TempRec);
                    }
                    else if (!IsSelectedNode)
                    {
                        g.FillRectangle(BackgrBrush, TempRec);
                    }
                }
                else if (!IsSelectedNode)
                {
                    g.FillRectangle(BackgrBrush, TempRec);
                }

                // CheckBox, ComboBox, TextBox and NumericTextBox cells draw nothing beyond
                // background and border when the node is disabled; Button cells are drawn either
                // way.
                switch (_ColumnCollection[ColIndex].ColumnType)
                {
                    case TreeListColumn.TreeListColumnType.CheckBox:
                        if (nod.EnableNode)
                        {
                            DrawCheckBox(g, nod, iYLoc, HScrollValue, VScrollValue, HotPoint, ColW, ColH, ColX, ColIndex, LeftButtonClicked);
                        }
                        break;
                    case TreeListColumn.TreeListColumnType.Button:
                        DrawButton(g, nod, iYLoc, HScrollValue, VScrollValue, HotPoint, ColW, ColH, ColX, ColIndex, LeftButtonClicked,
                            FirstColor, SecondColor);
                        // Button cells draw their caption text over the button face using the full
                        // cell rectangle.
                        DrawText(g, nod, nod.GetColumnValue(ColIndex), _ColumnCollection[ColIndex].Font, _ColumnCollection[ColIndex].TextHAlign, TempRec,
                            _ColumnCollection[ColIndex].ForeColor, ColIndex, _ColumnCollection);
                        break;
                    case TreeListColumn.TreeListColumnType.ComboBox:
                        if (nod.EnableNode)
                        {
                            DrawComBox(g, nod, iYLoc, HScrollValue, VScrollValue, HotPoint, ColW, ColH, ColX, ColIndex, LeftButtonClicked, CallBy, _HeaderHeight, bIsEnterFromTextBox,
                                        TreeViewSize, HScrollBarSize.Height, VScrollBarSize.Width, HScrollVisible, VScrollVisible, ref ComboBxNode, ref ComboBxColIndex, DropDownVals);
                            // Combo text is drawn into the narrower rectangle so it does not run
                            // under the arrow.
                            DrawText(g, nod, nod.GetColumnValue(ColIndex), _ColumnCollection[ColIndex].Font, _ColumnCollection[ColIndex].TextHAlign,
                                        HighligtedRect, _ColumnCollection[ColIndex].ForeColor, ColIndex, _ColumnCollection);
                        }
                        break;
                    case TreeListColumn.TreeListColumnType.TextBox:
                        if (nod.EnableNode)
                        {
                            // Editors are considered only when exactly one node is selected and
                            // the selected column range is a single column. Otherwise the cell
                            // shows text only.
                            if (SelNodes.Count == 1 && iSelStartColIndex == iSelEndColIndex)
                            {
                                // False selects the plain text editor; the NumericTextBox case
                                // passes true to use the numeric one.
                                DrawTextBox(g, nod, iYLoc, HScrollValue, VScrollValue, HotPoint, ColW, ColH, ColX, ColIndex, LeftButtonClicked, CallBy, _HeaderHeight, bIsEnterFromTextBox,
                                            TreeViewSize, HScrollBarSize.Height, VScrollBarSize.Width, HScrollVisible, VScrollVisible, _ColumnCollection[ColIndex].TextHAlign, false, ref TextBxNode, ref TextBxColIndex);
                            }
                            DrawText(g, nod, nod.GetColumnValue(ColIndex), _ColumnCollection[ColIndex].Font, _ColumnCollection[ColIndex].TextHAlign,
                                   TempRec, _ColumnCollection[ColIndex].ForeColor, ColIndex, _ColumnCollection);
                        }
                        break;
                    case TreeListColumn.TreeListColumnType.NumericTextBox:
                        if (nod.EnableNode)
                        {
                            if (SelNodes.Count == 1 && iSelStartColIndex == iSelEndColIndex)
                            {
                                DrawTextBox(g, nod, iYLoc, HScrollValue, VScrollValue, HotPoint, ColW, ColH, ColX, ColIndex, LeftButtonClicked, CallBy, _HeaderHeight,
                                            bIsEnterFromTextBox, TreeViewSize, HScrollBarSize.Height, VScrollBarSize.Width, HScrollVisible, VScrollVisible, _ColumnCollection[ColIndex].TextHAlign, true, ref TextBxNode, ref TextBxColIndex);
                            }
                            DrawText(g, nod, nod.GetColumnValue(ColIndex), _ColumnCollection[ColIndex].Font, _ColumnCollection[ColIndex].TextHAlign,
                                   TempRec, _ColumnCollection[ColIndex].ForeColor, ColIndex, _ColumnCollection);
                        }
                        break;
                    // Other column types draw text inline, with the same alignment flags,
                    // DefaultText fallback and width tracking as DrawText.
                    default:
                        if (_ColumnCollection[ColIndex].TextHAlign == System.Windows.Forms.HorizontalAlignment.Center)
                        {
                            SelTextFalgs = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                                   System.Windows.Forms.TextFormatFlags.HorizontalCenter |
                                                   System.Windows.Forms.TextFormatFlags.VerticalCenter;
                        }
                        else if (_ColumnCollection[ColIndex].TextHAlign == System.Windows.Forms.HorizontalAlignment.Right)
                        {
                            SelTextFalgs = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                                   System.Windows.Forms.TextFormatFlags.Right |
                                                   System.Windows.Forms.TextFormatFlags.VerticalCenter;
                        }
                        else
                        {
                            SelTextFalgs = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                                   System.Windows.Forms.TextFormatFlags.VerticalCenter;
                        }
                        GetString = nod.GetColumnValue(ColIndex);
                        DrawString = _ColumnCollection[ColIndex].DefaultText;
                        if (GetString != null && GetString.Length > 0)
                        {
                            DrawString = GetString;
                        }
                        System.Windows.Forms.TextRenderer.DrawText(g, DrawString,
                            _ColumnCollection[ColIndex].Font, TempRec,
                            _ColumnCollection[ColIndex].ForeColor,
                            SelTextFalgs);
                        sizeOfString = g.MeasureString(DrawString, _ColumnCollection[ColIndex].Font).Width;
                        if (_ColumnCollection[ColIndex]._iFillMaxWidthToCellText < sizeOfString)
                        {
                            _ColumnCollection[ColIndex]._iFillMaxWidthToCellText = sizeOfString;
                        }
                        if (_ColumnCollection[ColIndex]._iFillMinWidthToCellText > sizeOfString)
                        {
                            _ColumnCollection[ColIndex]._iFillMinWidthToCellText = sizeOfString;
                        }
                        break;
                }

                // The dotted border is drawn last, over whatever each cell type painted.
                g.DrawRectangle(p, TempRec);
            }
            #endregion
            iYLoc += nod.ClientRect.Height;
            if (RenderCount++ >= 10)
            {
                RenderCount = 1;
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
            p.Dispose();
            BackgrBrush.Dispose();
        }

        /// <summary>
        /// Draw header.
        /// </summary>
        public void DrawHeader(Graphics g, TreeListColumns _Columns, int HScrollVal, int ControlWidth, Point HotPoint, int HeaderHeight, MergeColumns MeregeCols, Color FirstColor, Color SecondColor)
        {
            // ColX walks the columns in collection order in unscrolled coordinates, starting 2 px
            // from the left.
            int ColX = 2, ColW, i;
            Rectangle ColRect, MergedCell = default(Rectangle);
            LinearGradientBrush LGBrush = null;
            TextFormatFlags TextFlags;
            IEnumerable<MergeColumn> Query;
            int iTempSC, iTempEndC; string iTempText; int iMergedColWidth = 0;
            Color cTxtcolor;
            foreach (TreeListColumn thecol in _Columns)
            {
                // A column whose right edge lies left of the view is marked not visible and
                // skipped, while ColX still advances by its width.
                if (ColX + thecol.Width - HScrollVal < 0)
                {
                    ColX += thecol.Width; thecol.ColVisible = false; continue;
                }
                // On the right, a column is skipped only when its left edge less its own width,
                // after scrolling, passes the control width.
                if (ColX - thecol.Width - HScrollVal > ControlWidth)
                {
                    ColX += thecol.Width; thecol.ColVisible = false; continue;
                }
                // Each header cell starts at y 2 and takes the full header height, unless a merge
                // group splits it below.
                ColRect = new Rectangle(ColX - HScrollVal, 2, thecol.Width, HeaderHeight);
                ColX += thecol.Width;
                // Zero-width columns draw nothing, but the following columns still line up because
                // ColX has already advanced.
                if (ColRect.Width > 0)
                {
                    cTxtcolor = thecol.ForeColor;
                    if (thecol.HeaderHAlign == HorizontalAlignment.Center)
                    {
                        TextFlags = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                    System.Windows.Forms.TextFormatFlags.HorizontalCenter |
                                    System.Windows.Forms.TextFormatFlags.VerticalCenter;
                    }
                    else if (thecol.HeaderHAlign == HorizontalAlignment.Right)
                    {
                        TextFlags = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                    System.Windows.Forms.TextFormatFlags.Right |
                                    System.Windows.Forms.TextFormatFlags.VerticalCenter;
                    }
                    else
                    {
                        TextFlags = System.Windows.Forms.TextFormatFlags.EndEllipsis |
                                    System.Windows.Forms.TextFormatFlags.VerticalCenter;
                    }
                    // Finds merge groups whose start to end index range holds this column's
                    // ColIndex; only the first match is used below.
                    Query = MeregeCols.Cast<MergeColumn>().Where(mCol => thecol.ColIndex >= mCol.StartIndex && thecol.ColIndex <= mCol.EndIndex);

                    if (Query.Count<MergeColumn>() > 0)
                        if (Query.ElementAt<MergeColumn>(0).StartIndex == thecol.ColIndex)
                        {
                            iTempSC = Query.ElementAt<MergeColumn>(0).StartIndex;
                            iTempEndC = Query.ElementAt<MergeColumn>(0).EndIndex;
                            iTempText = Query.ElementAt<MergeColumn>(0).Text;
                            // The group end is clamped to the last column; if the start then lies
                            // past the end, this column draws no header at all.
                            if (iTempEndC >= _Columns.Count) iTempEndC = _Columns.Count - 1;
                            if (iTempSC <= iTempEndC)
                            {
                                iMergedColWidth = 0;
                                for (i = iTempSC; i <= iTempEndC; i++)
                                {
                                    // The caption width sums each group column's ClientRect width:
                                    // widths 80, 60 and 50 give a 190 px caption.
                                    iMergedColWidth += _Columns[i].ClientRect.Width;
                                }

                                // The caption takes the top half of the header: a 24 px header
                                // gives a 12 px caption row.
                                MergedCell = new Rectangle(ColRect.X, ColRect.Y, iMergedColWidth, ColRect.Height / 2);
                                {
                                    // A Transparent column back colour skips the gradient, leaving
                                    // only the border and text. Otherwise the fill uses FirstColor
                                    // and SecondColor, not the column's own colour.
                                    if (thecol.BackColor != Color.Transparent)
                                    {
                                        LGBrush = new LinearGradientBrush(MergedCell, FirstColor, SecondColor, 90);
                                        g.FillRectangle(LGBrush, MergedCell);
                                    }
                                    g.DrawRectangle(Pens.Black, MergedCell);
                                    System.Windows.Forms.TextRenderer.DrawText(g, iTempText, thecol.Font,
                                                    MergedCell, cTxtcolor,
                                                    TextFlags);
                                }
                                // The column's own label moves under the caption and keeps half
                                // the height. Integer division makes a 25 px header into a 12 px
                                // caption and a 12 px label.
                                ColRect.Y = MergedCell.Y + MergedCell.Height;
                                ColRect.Height = ColRect.Height / 2;
                                if (thecol.BackColor != Color.Transparent)
                                {
                                    LGBrush = new LinearGradientBrush(ColRect, FirstColor, SecondColor, 90);
                                    g.FillRectangle(LGBrush, ColRect);
                                }
                                g.DrawRectangle(Pens.Black, ColRect);
                                System.Windows.Forms.TextRenderer.DrawText(g, thecol.HeaderText, thecol.Font,
                                                ColRect, cTxtcolor,
                                                TextFlags);
                            }
                        }
                        else
                        {
                            // The other columns of a group reuse MergedCell from the group's first
                            // column when it was drawn earlier in this same loop; otherwise the
                            // group caption is laid out and drawn here first. They draw only the
                            // lower half.
                            if (MergedCell.IsEmpty)
                            {
                                iTempSC = Query.ElementAt<MergeColumn>(0).StartIndex;
                                iTempEndC = Query.ElementAt<MergeColumn>(0).EndIndex;
                                iTempText = Query.ElementAt<MergeColumn>(0).Text;
                                if (iTempEndC >= _Columns.Count) iTempEndC = _Columns.Count - 1;
                                // Steps back from this column's left edge by the widths of the
                                // earlier group columns: column 4 at x 300 with columns 2 and 3 of
                                // 80 and 60 gives a group start of 160.
                                int iGroupX = ColRect.X;
                                for (i = iTempSC; i < thecol.ColIndex; i++)
                                {
                                    iGroupX -= _Columns[i].Width;
                                }
                                iMergedColWidth = 0;
                                for (i = iTempSC; i <= iTempEndC; i++)
                                {
                                    iMergedColWidth += _Columns[i].ClientRect.Width;
                                }
                                MergedCell = new Rectangle(iGroupX, ColRect.Y, iMergedColWidth, ColRect.Height / 2);
                                if (thecol.BackColor != Color.Transparent)
                                {
                                    LGBrush = new LinearGradientBrush(MergedCell, FirstColor, SecondColor, 90);
                                    g.FillRectangle(LGBrush, MergedCell);
                                }
                                g.DrawRectangle(Pens.Black, MergedCell);
                                System.Windows.Forms.TextRenderer.DrawText(g, iTempText, thecol.Font,
                                                MergedCell, cTxtcolor,
                                                TextFlags);
                            }
                            ColRect.Y = MergedCell.Y + MergedCell.Height;
                            ColRect.Height = ColRect.Height / 2;
                            if (thecol.BackColor != Color.Transparent)
                            {
                                LGBrush = new LinearGradientBrush(ColRect, FirstColor, SecondColor, 90);
                                g.FillRectangle(LGBrush, ColRect);
                            }
                            g.DrawRectangle(Pens.Black, ColRect);
                            System.Windows.Forms.TextRenderer.DrawText(g, thecol.HeaderText, thecol.Font,
                                            ColRect,
                                            cTxtcolor, TextFlags);
                            // The group width is reset after each non-first group column;
                            // MergedCell itself is kept for the rest of the loop.
                            iMergedColWidth = 0;
                        }
                    else
                    {
                        // Columns in no group get a full-height header. Only these columns show a
                        // sort arrow.
                        if (thecol.BackColor != Color.Transparent)
                        {
                            LGBrush = new LinearGradientBrush(ColRect, FirstColor, SecondColor, 90);
                            g.FillRectangle(LGBrush, ColRect);
                        }
                        g.DrawRectangle(Pens.Black, ColRect);
                        System.Windows.Forms.TextRenderer.DrawText(g, thecol.HeaderText, thecol.Font, ColRect, cTxtcolor, TextFlags);
                        if (thecol.EnableSorting)
                        {
                            // Descending shows Down2 and Ascending shows upp2, as 8x8 images 12 px
                            // in from the right edge. Any other sort order shows no image.
                            if (thecol.SortingOrder == TreeListColumn.SortOrder.Descending)
                            {
                                // The image's y is half the header height as an absolute position,
                                // so a 24 px header puts it at y 12.
                                g.DrawImage(Obsaro.Properties.Resources.Down2, new Rectangle(ColRect.X + ColRect.Width - 12, ColRect.Height / 2, 8, 8));
                            }
                            else if (thecol.SortingOrder == TreeListColumn.SortOrder.Ascending)
                            {
                                g.DrawImage(Obsaro.Properties.Resources.upp2, new Rectangle(ColRect.X + ColRect.Width - 12, ColRect.Height / 2, 8, 8));
                            }
                        }
                    }
                }
            }
            if (LGBrush != null) LGBrush.Dispose();
        }
    }
}
