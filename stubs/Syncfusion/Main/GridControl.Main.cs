// Stand-in for the parts of Syncfusion.Windows.Forms.Grid.GridControl (Syncfusion Essential Studio)
// that the main program uses besides those of GridControl.cs: the current cell with its text and
// drop-down editors, selections, row insert/remove/sort, column widths, and the cell, button,
// drop-down, key, paste and column events raised from the user's mouse and keys.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace Syncfusion.Windows.Forms.Grid
{
    public partial class GridControl
    {
        private GridCurrentCell _currentCell;
        private GridModelSelections _selections;
        private TextBox _textEditor;
        private ComboBox _comboEditor;
        private Control _editor;
        private bool _raising;
        private int _resizeCol = -1;

        protected override void OnModelCreated()
        {
            _currentCell = new GridCurrentCell(this);
            _selections = new GridModelSelections(this);
            Model.Owner = this;
            Model.Rows.Owner = this;
            // A text cell goes into editing on a double click unless the designer says otherwise.
            ActivateCurrentCellBehavior = GridCellActivateAction.DblClickOnCell;
            MouseDown += OnCellMouseDown;
        }

        protected override void OnScrollBeginUpdate() { BeginUpdate(); }
        protected override void OnScrollEndUpdate() { EndUpdate(); }

        public void BeginUpdate(BeginUpdateOptions options) { BeginUpdate(); }

        public GridCurrentCell CurrentCell { get { return _currentCell; } }
        public GridModelSelections Selections { get { return _selections; } }
        public GridColWidths ColWidths { get { return new GridColWidths(this); } }
        public GridData Data { get { return new GridData(this); } }
        public GridVisualStyles GridVisualStyles { get; set; }
        public Color AlphaBlendSelectionColor { get; set; }

        public event GridCellClickEventHandler CellClick;
        public event GridCellClickEventHandler CellDoubleClick;
        public event GridCellButtonClickedEventHandler CellButtonClicked;
        public event KeyEventHandler CurrentCellKeyDown;
        public event PopupClosedEventHandler CurrentCellCloseDropDown;
        public event GridCurrentCellShowingDropDownEventHandler CurrentCellShowingDropDown;
        public event EventHandler CurrentCellEditingComplete;
        public event GridCutPasteEventHandler ClipboardPaste;
        public event GridResizingColumnsEventHandler ResizingColumns;
        public event GridRowColHidingEventHandler ColsHiding;
        public event GridSelectionChangedEventHandler SelectionChanged;

        #region Effective style of a cell (the cell's own settings over the range styles)
        private bool IsHeaderCell(int row, int col)
        {
            return row < HeaderRows || col == 0 || this[row, col].CellType == "Header";
        }

        private GridStyleInfo LastRangeStyle(int row, int col, Func<GridStyleInfo, bool> has)
        {
            GridStyleInfo found = null;
            foreach (GridRangeStyle rs in RangeStyles)
                if (rs.Range != null && rs.Range.Contains(row, col) && has(rs.StyleInfo))
                    found = rs.StyleInfo;
            return found;
        }

        private bool IsCellEnabled(int row, int col)
        {
            bool? own = this[row, col].EnabledSetting;
            if (own.HasValue) return own.Value;
            GridStyleInfo range = LastRangeStyle(row, col, s => s.EnabledSetting.HasValue);
            return range == null || range.Enabled;
        }

        private bool IsCellReadOnly(int row, int col)
        {
            return this[row, col].ReadOnly || LastRangeStyle(row, col, s => s.ReadOnly) != null;
        }

        private string CellTypeOf(int row, int col)
        {
            string type = this[row, col].CellType;
            if (type != null) return type;
            GridStyleInfo range = LastRangeStyle(row, col, s => s.CellType != null);
            return range != null ? range.CellType : null;
        }

        private System.Collections.Specialized.StringCollection ChoicesOf(int row, int col)
        {
            if (this[row, col].ChoiceList != null) return this[row, col].ChoiceList;
            GridStyleInfo range = LastRangeStyle(row, col, s => s.ChoiceList != null);
            return range != null ? range.ChoiceList : null;
        }

        private bool IsExclusiveChoice(int row, int col)
        {
            bool? own = this[row, col].ExclusiveChoiceListSetting;
            if (own.HasValue) return own.Value;
            GridStyleInfo range = LastRangeStyle(row, col, s => s.ExclusiveChoiceListSetting.HasValue);
            return range != null && range.ExclusiveChoiceList;
        }
        #endregion

        #region Mouse
        private void OnCellMouseDown(object sender, MouseEventArgs e)
        {
            int row, col;
            PointToRowCol(e.Location, out row, out col);
            if (row < 0 || !Enabled || _resizeCol >= 0 || IsHeaderCell(row, col) || !IsCellEnabled(row, col)) return;
            _currentCell.Activate(row, col);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_resizeCol >= 0) { _resizeCol = -1; Cursor = Cursors.Default; return; }
            int row, col;
            PointToRowCol(e.Location, out row, out col);
            if (row < 0 || !Enabled) return;
            GridCellClickEventArgs args = new GridCellClickEventArgs(row, col, e);
            Raise(() => { if (CellClick != null) CellClick(this, args); });
            if (args.Cancel || e.Button != MouseButtons.Left || IsHeaderCell(row, col) || !IsCellEnabled(row, col)) return;

            string type = CellTypeOf(row, col);
            if (type == "PushButton")
            {
                RaisePushButtonClick(new GridCellPushButtonClickEventArgs(row, col));
                GridCellButtonClickedEventArgs buttonArgs = new GridCellButtonClickedEventArgs(row, col, 0, null);
                Raise(() => { if (CellButtonClicked != null) CellButtonClicked(this, buttonArgs); });
            }
            else if (type == "ComboBox" || ActivateCurrentCellBehavior != GridCellActivateAction.DblClickOnCell)
                BeginEditAt(row, col);
        }

        /// <summary>Opens the editor of the current cell when it is row, col and may be edited.</summary>
        private void BeginEditAt(int row, int col)
        {
            if (!CanEdit(row, col)) return;
            if (!_currentCell.IsActive || _currentCell.RowIndex != row || _currentCell.ColIndex != col || _currentCell.IsEditing) return;
            ShowEditor(row, col, CellTypeOf(row, col) == "ComboBox");
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int row, col;
            PointToRowCol(e.Location, out row, out col);
            if (row < 0) return;
            GridCellClickEventArgs args = new GridCellClickEventArgs(row, col, e);
            Raise(() => { if (CellDoubleClick != null) CellDoubleClick(this, args); });
            if (!args.Cancel && e.Button == MouseButtons.Left && !IsHeaderCell(row, col) && IsCellEnabled(row, col))
                BeginEditAt(row, col);
        }

        /// <summary>Typing on the current cell starts its edit with the key typed.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || !_currentCell.IsActive || _currentCell.IsEditing) return;
            int row = _currentCell.RowIndex, col = _currentCell.ColIndex;
            if (CellTypeOf(row, col) == "ComboBox") return;
            BeginEditAt(row, col);
            if (_editor == _textEditor && _currentCell.IsEditing)
            {
                _textEditor.Text = e.KeyChar.ToString();
                _textEditor.SelectionStart = 1;
                e.Handled = true;
            }
        }

        /// <summary>Dragging the right edge of a header cell resizes that column.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && _resizeCol >= 0)
            {
                int width = e.X - AutoScrollPosition.X - ColLeft(_resizeCol);
                if (width < 3)
                {
                    // Dragged shut: the column is hidden unless a handler refuses.
                    GridRowColHidingEventArgs hiding = new GridRowColHidingEventArgs();
                    if (ColsHiding != null) ColsHiding(this, hiding);
                    if (!hiding.Cancel)
                    {
                        ColHiddenEntries.Add(new GridColHidden(_resizeCol));
                        _resizeCol = -1;
                        UpdateLayout();
                        return;
                    }
                    width = 3;
                }
                GridResizingColumnsEventArgs args = new GridResizingColumnsEventArgs();
                int old = ColWidths[_resizeCol];
                ColWidths[_resizeCol] = width;
                if (ResizingColumns != null) ResizingColumns(this, args);
                if (args.Cancel) ColWidths[_resizeCol] = old;
                return;
            }
            if (e.Button != MouseButtons.None) return;
            _resizeCol = -1;
            if (e.Y < RowTop(HeaderRows) && ResizeColsBehavior != GridResizeCellsBehavior.None)
                for (int c = 0; c <= ColCount; c++)
                {
                    int right = ColLeft(c + 1) + AutoScrollPosition.X;
                    if (GetColWidth(c) > 0 && Math.Abs(e.X - right) <= 2) { _resizeCol = c; break; }
                }
            Cursor = _resizeCol >= 0 ? Cursors.VSplit : Cursors.Default;
        }
        #endregion

        #region Keys
        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled) HandleCellKey(e);
        }

        private void HandleCellKey(KeyEventArgs e)
        {
            if (!_currentCell.IsActive && !_currentCell.IsEditing) return;
            Raise(() => { if (CurrentCellKeyDown != null) CurrentCellKeyDown(this, e); });
            if (e.Handled) return;
            int row = _currentCell.RowIndex, col = _currentCell.ColIndex;
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    _currentCell.Deactivate(true);
                    _currentCell.Activate(row, col);
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    _currentCell.Deactivate(false);
                    _currentCell.Activate(row, col);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    if (!_currentCell.IsEditing && CanEdit(row, col)) { this[row, col].Text = string.Empty; Invalidate(); }
                    break;
                case Keys.V:
                    if (e.Control) { Paste(); e.Handled = true; }
                    break;
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                    if (_currentCell.IsEditing) break;
                    int r = row + (e.KeyCode == Keys.Down ? 1 : e.KeyCode == Keys.Up ? -1 : 0);
                    int c = col + (e.KeyCode == Keys.Right ? 1 : e.KeyCode == Keys.Left ? -1 : 0);
                    if (r >= HeaderRows && r <= RowCount && c >= 1 && c <= ColCount) _currentCell.Activate(r, c);
                    e.Handled = true;
                    break;
            }
        }

        private bool CanEdit(int row, int col)
        {
            string type = CellTypeOf(row, col);
            return ActivateCurrentCellBehavior != GridCellActivateAction.None && !IsHeaderCell(row, col) && IsCellEnabled(row, col) && !IsCellReadOnly(row, col)
                && type != "Static" && type != "PushButton" && type != "CheckBox";
        }

        /// <summary>Ctrl+V: the handlers of ClipboardPaste first; else the clipboard's first field goes into the current cell.</summary>
        private void Paste()
        {
            GridCutPasteEventArgs args = new GridCutPasteEventArgs();
            Raise(() => { if (ClipboardPaste != null) ClipboardPaste(this, args); });
            if (args.Handled) { Invalidate(); return; }
            string text = Clipboard.GetText();
            int row = _currentCell.RowIndex, col = _currentCell.ColIndex;
            if (string.IsNullOrEmpty(text) || !CanEdit(row, col)) return;
            text = text.Split('\n', '\r', '\t')[0];
            _currentCell.Deactivate(true);
            this[row, col].ApplyText(text);
            _currentCell.Activate(row, col);
        }
        #endregion

        #region Editors
        private Rectangle CellBounds(int row, int col)
        {
            GridRangeInfo cover = CoveredRanges.Find(row, col);
            int top = cover != null ? cover.Top : row, left = cover != null ? cover.Left : col;
            int bottom = cover != null ? cover.Bottom : row, right = cover != null ? cover.Right : col;
            int y = RowTop(top) + (top < HeaderRows ? 0 : AutoScrollPosition.Y);
            return new Rectangle(ColLeft(left) + AutoScrollPosition.X, y,
                ColLeft(right + 1) - ColLeft(left), RowTop(bottom + 1) - RowTop(top));
        }

        private void ShowEditor(int row, int col, bool dropDown)
        {
            Rectangle bounds = CellBounds(row, col);
            if (dropDown)
            {
                Raise(() => { if (CurrentCellShowingDropDown != null) CurrentCellShowingDropDown(this, new GridCurrentCellShowingDropDownEventArgs()); });
                if (_comboEditor == null)
                {
                    _comboEditor = new ComboBox { Visible = false };
                    _comboEditor.SelectionChangeCommitted += (s, e) => _currentCell.SetEditText(_comboEditor.Text);
                    _comboEditor.TextUpdate += (s, e) => _currentCell.SetEditText(_comboEditor.Text);
                    _comboEditor.DropDownClosed += (s, e) => OnEditorDropDownClosed();
                    HookEditor(_comboEditor);
                }
                _comboEditor.DropDownStyle = IsExclusiveChoice(row, col) ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                _comboEditor.Items.Clear();
                System.Collections.Specialized.StringCollection choices = ChoicesOf(row, col);
                if (choices != null)
                    foreach (string choice in choices) _comboEditor.Items.Add(choice);
                _currentCell.BeginEdit();
                _comboEditor.SelectedIndex = _comboEditor.Items.IndexOf(this[row, col].Text);
                if (_comboEditor.DropDownStyle == ComboBoxStyle.DropDown) _comboEditor.Text = this[row, col].Text;
                _editor = _comboEditor;
            }
            else
            {
                if (_textEditor == null)
                {
                    _textEditor = new TextBox { Visible = false, BorderStyle = BorderStyle.None };
                    _textEditor.TextChanged += (s, e) => _currentCell.SetEditText(_textEditor.Text);
                    HookEditor(_textEditor);
                }
                _currentCell.BeginEdit();
                _textEditor.Text = this[row, col].Text;
                _editor = _textEditor;
            }
            _editor.Font = Font;
            _editor.Bounds = bounds;
            _editor.Visible = true;
            _editor.Focus();
            if (_editor == _textEditor) _textEditor.SelectAll();
            else _comboEditor.DroppedDown = true;
        }

        private void HookEditor(Control editor)
        {
            Controls.Add(editor);
            editor.KeyDown += (s, e) => HandleCellKey(e);
            // Leaving the editor for another control saves its text.
            editor.Leave += (s, e) => { if (!_raising && _currentCell.IsEditing) _currentCell.Deactivate(false); };
        }

        private void OnEditorDropDownClosed()
        {
            if (!_currentCell.IsEditing) return;
            int row = _currentCell.RowIndex, col = _currentCell.ColIndex;
            bool changed = _currentCell.GetActiveText(row, col) != this[row, col].Text;
            PopupClosedEventArgs args = new PopupClosedEventArgs(changed ? PopupCloseType.Done : PopupCloseType.Canceled);
            Raise(() => { if (CurrentCellCloseDropDown != null) CurrentCellCloseDropDown(this, args); });
        }

        internal void HideEditor()
        {
            if (_editor == null) return;
            Control editor = _editor;
            _editor = null;
            if (editor.Focused || editor.ContainsFocus) Focus();
            editor.Visible = false;
        }

        internal void RaiseSelectionChanged()
        {
            Invalidate();
            Raise(() => { if (SelectionChanged != null) SelectionChanged(this, new GridSelectionChangedEventArgs()); });
        }

        internal void RaiseEditingComplete()
        {
            Raise(() => { if (CurrentCellEditingComplete != null) CurrentCellEditingComplete(this, EventArgs.Empty); });
        }

        /// <summary>Runs a handler of the program; focus moving to its dialogs does not end the edit.</summary>
        private void Raise(Action raise)
        {
            bool was = _raising;
            _raising = true;
            try { raise(); }
            finally { _raising = was; }
        }
        #endregion

        #region Overlay: push-button captions, selection and current cell over the painted cells
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            if (m.Msg == WM_PAINT && IsHandleCreated && Visible)
                using (Graphics g = CreateGraphics()) PaintOverlay(g);
        }

        private void PaintOverlay(Graphics g)
        {
            int headerHeight = RowTop(HeaderRows);
            g.SetClip(new Rectangle(0, headerHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - headerHeight)));
            int firstRow = HeaderRows, lastRow = RowCount;
            int y = RowTop(firstRow) + AutoScrollPosition.Y;
            for (int row = firstRow; row <= lastRow; y += GetRowHeight(row), row++)
            {
                if (y > ClientSize.Height) break;
                if (y + GetRowHeight(row) < headerHeight) continue;
                for (int col = 1; col <= ColCount; col++)
                {
                    if (CellTypeOf(row, col) != "PushButton" || this[row, col].Text.Length > 0) continue;
                    Rectangle r = CellBounds(row, col);
                    if (r.Width <= 2 || r.Height <= 2) continue;
                    r.Inflate(-1, -1);
                    ControlPaint.DrawButton(g, r, IsCellEnabled(row, col) ? ButtonState.Normal : ButtonState.Inactive);
                    string caption = this[row, col].Description ?? (LastRangeStyle(row, col, st => st.Description != null) ?? new GridStyleInfo()).Description;
                    if (!string.IsNullOrEmpty(caption))
                        TextRenderer.DrawText(g, caption, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
            GridRangeInfoList ranges;
            if (_selections.Count > 0 && _selections.GetSelectedRanges(out ranges, false))
            {
                Color color = AlphaBlendSelectionColor.IsEmpty || AlphaBlendSelectionColor.A == 255 ? Color.FromArgb(64, 51, 153, 255) : AlphaBlendSelectionColor;
                using (Brush b = new SolidBrush(color))
                    foreach (GridRangeInfo range in ranges)
                    {
                        Rectangle first = CellBounds(Math.Max(range.Top, firstRow), Math.Max(range.Left, 1));
                        Rectangle last = CellBounds(range.Bottom, range.Right);
                        g.FillRectangle(b, Rectangle.Union(first, last));
                    }
            }
            if (_currentCell.IsActive && !_currentCell.IsEditing && _currentCell.RowIndex >= firstRow && _currentCell.RowIndex <= RowCount)
            {
                Rectangle r = CellBounds(_currentCell.RowIndex, _currentCell.ColIndex);
                using (Pen pen = new Pen(Color.Black, 2)) g.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
            }
            g.ResetClip();
        }
        #endregion

        #region Rows
        /// <summary>Moves the cells of rows from..RowCount by delta rows (delta may be negative).</summary>
        internal void ShiftRows(int from, int delta)
        {
            List<KeyValuePair<long, GridStyleInfo>> moved = new List<KeyValuePair<long, GridStyleInfo>>();
            foreach (KeyValuePair<long, GridStyleInfo> cell in _cells)
                if ((int)(cell.Key >> 32) >= from) moved.Add(cell);
            foreach (KeyValuePair<long, GridStyleInfo> cell in moved)
                _cells.Remove(cell.Key);
            foreach (KeyValuePair<long, GridStyleInfo> cell in moved)
            {
                long row = (cell.Key >> 32) + delta;
                if (row >= 0) _cells[(row << 32) | (cell.Key & 0xffffffff)] = cell.Value;
            }
        }

        /// <summary>Drops the cells of count rows from row from; the rows below move up.</summary>
        internal void DeleteRows(int from, int count)
        {
            List<long> gone = new List<long>();
            foreach (long key in _cells.Keys)
            {
                int row = (int)(key >> 32);
                if (row >= from && row < from + count) gone.Add(key);
            }
            foreach (long key in gone)
                _cells.Remove(key);
            ShiftRows(from + count, -count);
        }

        /// <summary>Rows of the body (below the header rows) sorted by the text of column col.</summary>
        internal void SortRows(int col, ListSortDirection direction)
        {
            int first = HeaderRows;
            List<int> rows = new List<int>();
            for (int r = first; r <= RowCount; r++) rows.Add(r);
            rows.Sort((a, b) =>
            {
                int cmp = CompareCellText(this[a, col].Text, this[b, col].Text);
                if (cmp == 0) cmp = a.CompareTo(b);
                return direction == ListSortDirection.Ascending ? cmp : -cmp;
            });
            Dictionary<long, GridStyleInfo> old = new Dictionary<long, GridStyleInfo>(_cells);
            for (int i = 0; i < rows.Count; i++)
            {
                int from = rows[i], to = first + i;
                for (int c = 0; c <= ColCount; c++)
                {
                    GridStyleInfo style;
                    long key = ((long)from << 32) | (uint)c;
                    if (old.TryGetValue(key, out style)) _cells[((long)to << 32) | (uint)c] = style;
                    else _cells.Remove(((long)to << 32) | (uint)c);
                }
            }
            Invalidate();
        }

        private static int CompareCellText(string a, string b)
        {
            double x, y;
            if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                return x.CompareTo(y);
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        internal void SetColWidth(int col, int width)
        {
            ColWidthEntries.AddRange(new[] { new GridColWidth(col, width) });
            UpdateLayout();
        }
        #endregion

        /// <summary>
        /// Loads the grid from an XML file: the root's RowCount and ColCount attributes and a Cell
        /// element (Row, Col, Text) for each filled cell.
        /// </summary>
        public void InitializeFromXml(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlElement root = doc.DocumentElement;
            BeginUpdate();
            try
            {
                int count;
                if (int.TryParse(root.GetAttribute("ColCount"), out count)) ColCount = count;
                if (int.TryParse(root.GetAttribute("RowCount"), out count)) RowCount = count;
                foreach (XmlElement cell in root.GetElementsByTagName("Cell"))
                {
                    int row, col;
                    if (int.TryParse(cell.GetAttribute("Row"), out row) && int.TryParse(cell.GetAttribute("Col"), out col)
                        && row <= RowCount && col <= ColCount)
                        this[row, col].Text = cell.GetAttribute("Text");
                }
            }
            finally { EndUpdate(); }
        }
    }

    /// <summary>The grid's column widths by column index.</summary>
    public class GridColWidths
    {
        private readonly GridControl _grid;
        internal GridColWidths(GridControl grid) { _grid = grid; }

        public int this[int col]
        {
            get { return _grid.ColWidthEntries[col, _grid.DefaultColWidth]; }
            set { _grid.SetColWidth(col, value); }
        }
    }

    /// <summary>The grid's cell data.</summary>
    public class GridData
    {
        private readonly GridControl _grid;
        internal GridData(GridControl grid) { _grid = grid; }

        /// <summary>Orders the rows below the headers by the text of column col (numbers by value).</summary>
        public void SortByColumn(int col, ListSortDirection direction) { _grid.SortRows(col, direction); }
    }

    public partial class GridModel
    {
        internal GridControl Owner { get; set; }

        /// <summary>Gives each cell of the range (cut to the grid) the value.</summary>
        public void ChangeCells(GridRangeInfo range, object value)
        {
            GridControl grid = Owner;
            GridRangeInfo cells = range.Clip(grid.RowCount, grid.ColCount);
            if (grid.CurrentCell.IsEditing && cells.Contains(grid.CurrentCell.RowIndex, grid.CurrentCell.ColIndex))
                grid.CurrentCell.Deactivate(true);
            for (int r = cells.Top; r <= cells.Bottom; r++)
                for (int c = cells.Left; c <= cells.Right; c++)
                    grid[r, c].CellValue = value;
            grid.Invalidate();
        }

        /// <summary>Saves the current cell's edit.</summary>
        public void EndEdit()
        {
            if (Owner.CurrentCell.IsEditing) Owner.CurrentCell.Deactivate(false);
        }
    }

    public partial class GridModelRowColOperations
    {
        internal GridControl Owner { get; set; }

        /// <summary>Inserts count empty rows before row at; the rows below move down.</summary>
        public void InsertRange(int at, int count)
        {
            if (count <= 0) return;
            Owner.RowCount += count;
            Owner.ShiftRows(at, count);
            Owner.Invalidate();
        }

        /// <summary>Removes rows from..to; the rows below move up.</summary>
        public void RemoveRange(int from, int to)
        {
            if (to < from || from > Owner.RowCount) return;
            to = Math.Min(to, Owner.RowCount);
            int count = to - from + 1;
            if (Owner.CurrentCell.IsEditing && Owner.CurrentCell.RowIndex >= from) Owner.CurrentCell.Deactivate(true);
            Owner.DeleteRows(from, count);
            Owner.RowCount -= count;
            Owner.Invalidate();
        }
    }
}
