// Stand-in for Syncfusion.Windows.Forms.Grid.GridCurrentCell, its renderer and cell model, and
// the grid's selection list (Syncfusion Essential Studio): the one cell that has the focus, the
// text being edited in it until it is saved or discarded, and the ranges the user selected.
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCurrentCell
    {
        private readonly GridControl _grid;
        private string _editText;

        internal GridCurrentCell(GridControl grid)
        {
            _grid = grid;
            RowIndex = -1;
            ColIndex = -1;
            Renderer = new GridCellRenderer(this);
        }

        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        internal bool IsActive { get; private set; }

        /// <summary>True while the cell holds edited text not yet saved to the cell.</summary>
        internal bool IsEditing { get; private set; }

        public GridCellRenderer Renderer { get; private set; }
        public GridCellModel Model { get { return Renderer.Model; } }

        /// <summary>Makes row, col the current cell; the cell left behind keeps its edit.</summary>
        public bool Activate(int rowIndex, int colIndex)
        {
            if (IsActive && (rowIndex != RowIndex || colIndex != ColIndex))
                Deactivate(false);
            RowIndex = rowIndex;
            ColIndex = colIndex;
            IsActive = true;
            _grid.Invalidate();
            return true;
        }

        /// <summary>Ends the cell's edit: the edited text is saved unless discardChanges.</summary>
        public bool Deactivate(bool discardChanges)
        {
            if (IsEditing)
            {
                string text = _editText;
                bool modified = text != null && text != _grid[RowIndex, ColIndex].Text;
                IsEditing = false;
                _editText = null;
                _grid.HideEditor();
                if (!discardChanges && modified && _grid[RowIndex, ColIndex].ApplyText(text))
                    _grid.RaiseEditingComplete();
            }
            IsActive = false;
            _grid.Invalidate();
            return true;
        }

        internal void BeginEdit()
        {
            IsEditing = true;
            _editText = _grid[RowIndex, ColIndex].Text;
        }

        internal void SetEditText(string text)
        {
            if (IsEditing) _editText = text;
        }

        /// <summary>The text shown in row, col: the edited text for the current cell while it is edited.</summary>
        internal string GetActiveText(int rowIndex, int colIndex)
        {
            if (IsEditing && rowIndex == RowIndex && colIndex == ColIndex)
                return _editText ?? string.Empty;
            return _grid[rowIndex, colIndex].Text;
        }

        internal object GetValue()
        {
            if (IsEditing) return _editText ?? string.Empty;
            return _grid[RowIndex, ColIndex].CellValue ?? string.Empty;
        }
    }

    /// <summary>Draws and edits the current cell; answers what it shows now.</summary>
    public class GridCellRenderer
    {
        private readonly GridCurrentCell _cell;

        internal GridCellRenderer(GridCurrentCell cell)
        {
            _cell = cell;
            Model = new GridCellModel(cell);
        }

        public GridCellModel Model { get; private set; }
        public object GetCellValue() { return _cell.GetValue(); }
        public string GetDisplayText() { return _cell.GetActiveText(_cell.RowIndex, _cell.ColIndex); }
    }

    public class GridCellModel
    {
        private readonly GridCurrentCell _cell;
        internal GridCellModel(GridCurrentCell cell) { _cell = cell; }
        public string GetActiveText(int rowIndex, int colIndex) { return _cell.GetActiveText(rowIndex, colIndex); }
    }

    /// <summary>Ranges in the order they were selected; the last one is the active range.</summary>
    public class GridRangeInfoList : List<GridRangeInfo>
    {
        public GridRangeInfo ActiveRange { get { return Count == 0 ? null : this[Count - 1]; } }
    }

    public class GridModelSelections
    {
        private readonly GridControl _grid;
        private readonly GridRangeInfoList _ranges = new GridRangeInfoList();

        internal GridModelSelections(GridControl grid) { _grid = grid; }

        public int Count { get { return _ranges.Count; } }

        public void Add(GridRangeInfo range) { _ranges.Add(range); _grid.RaiseSelectionChanged(); }

        public void Clear()
        {
            if (_ranges.Count == 0) return;
            _ranges.Clear();
            _grid.RaiseSelectionChanged();
        }

        /// <summary>Selects the range, or takes it out of the selection when select is false.</summary>
        public void SelectRange(GridRangeInfo range, bool select)
        {
            _ranges.RemoveAll(r => r.Top == range.Top && r.Left == range.Left && r.Bottom == range.Bottom && r.Right == range.Right);
            if (select) _ranges.Add(range);
            _grid.RaiseSelectionChanged();
        }

        /// <summary>
        /// The selected ranges cut to the grid's size; with no selection and considerCurrentCell,
        /// the current cell. False when that leaves nothing.
        /// </summary>
        public bool GetSelectedRanges(out GridRangeInfoList rangeList, bool considerCurrentCell)
        {
            rangeList = new GridRangeInfoList();
            foreach (GridRangeInfo r in _ranges)
                rangeList.Add(r.Clip(_grid.RowCount, _grid.ColCount));
            if (rangeList.Count == 0 && considerCurrentCell && _grid.CurrentCell.RowIndex >= 0)
                rangeList.Add(GridRangeInfo.Cell(_grid.CurrentCell.RowIndex, _grid.CurrentCell.ColIndex));
            return rangeList.Count > 0;
        }
    }
}
