// Stand-in for the column and row entries of Syncfusion.Windows.Forms.Grid (Syncfusion Essential
// Studio): hidden columns, column widths and row heights.
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridColHidden
    {
        public GridColHidden(int col) { Col = col; }
        public GridColHidden(int col, bool hide) { Col = col; Hide = hide; }
        public int Col { get; private set; }
        public bool Hide { get; private set; } = true;
    }

    public class GridColHiddenCollection
    {
        private readonly List<int> _cols = new List<int>();
        public int Count { get { return _cols.Count; } }
        public void Add(GridColHidden entry) { if (!_cols.Contains(entry.Col)) _cols.Add(entry.Col); }
        public void AddRange(GridColHidden[] entries) { foreach (GridColHidden e in entries) Add(e); }
        public void Remove(GridColHidden entry) { _cols.Remove(entry.Col); }
        public bool Contains(GridColHidden entry) { return _cols.Contains(entry.Col); }
        public bool IsHidden(int col) { return _cols.Contains(col); }
    }

    public class GridColWidth
    {
        public GridColWidth(int col, int width) { Col = col; Width = width; }
        public int Col { get; private set; }
        public int Width { get; private set; }
    }

    public class GridColWidthCollection
    {
        private readonly Dictionary<int, int> _widths = new Dictionary<int, int>();
        public void AddRange(GridColWidth[] entries) { foreach (GridColWidth e in entries) _widths[e.Col] = e.Width; }
        public int this[int col, int fallback] { get { int w; return _widths.TryGetValue(col, out w) ? w : fallback; } }
    }

    public class GridRowHeight
    {
        public GridRowHeight(int row, int height) { Row = row; Height = height; }
        public int Row { get; private set; }
        public int Height { get; private set; }
    }

    public class GridRowHeightCollection
    {
        private readonly Dictionary<int, int> _heights = new Dictionary<int, int>();
        public void AddRange(GridRowHeight[] entries) { foreach (GridRowHeight e in entries) _heights[e.Row] = e.Height; }
        public int this[int row, int fallback] { get { int h; return _heights.TryGetValue(row, out h) ? h : fallback; } }
    }
}
