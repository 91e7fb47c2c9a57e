// Stand-in for Syncfusion.Windows.Forms.Grid.GridRangeInfo, GridRangeStyle and the covered-range
// list (Syncfusion Essential Studio): rectangular cell ranges, styles given to a range, and
// ranges painted as one merged cell.
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
    public partial class GridRangeInfo
    {
        public int Top { get; private set; }
        public int Left { get; private set; }
        public int Bottom { get; private set; }
        public int Right { get; private set; }

        public static GridRangeInfo Cells(int top, int left, int bottom, int right)
        {
            return new GridRangeInfo { Top = top, Left = left, Bottom = bottom, Right = right };
        }

        public static GridRangeInfo Cell(int row, int col) { return Cells(row, col, row, col); }

        public bool Contains(int row, int col) { return row >= Top && row <= Bottom && col >= Left && col <= Right; }
    }

    public class GridModelCoveredRanges
    {
        private readonly List<GridRangeInfo> _ranges = new List<GridRangeInfo>();
        public void Add(GridRangeInfo range) { _ranges.Add(range); }
        public void Clear() { _ranges.Clear(); }
        public int Count { get { return _ranges.Count; } }

        /// <summary>
        /// Rows from row down are gone: a range starting there goes, and one reaching into them
        /// now ends above them, as the real grid keeps its covered ranges when rows are removed.
        /// </summary>
        internal void RemoveRows(int row)
        {
            _ranges.RemoveAll(r => r.Top >= row);
            for (int i = 0; i < _ranges.Count; i++)
                if (_ranges[i].Bottom >= row)
                    _ranges[i] = GridRangeInfo.Cells(_ranges[i].Top, _ranges[i].Left, row - 1, _ranges[i].Right);
        }

        /// <summary>The covered range holding the cell, or null.</summary>
        public GridRangeInfo Find(int row, int col)
        {
            for (int i = _ranges.Count - 1; i >= 0; i--)
                if (_ranges[i].Contains(row, col))
                    return _ranges[i];
            return null;
        }
    }

    public partial class GridRangeStyle
    {
        public GridRangeInfo Range { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    public class GridRangeStyleCollection : List<GridRangeStyle>
    {
        public void AddRange(GridRangeStyle[] styles) { base.AddRange(styles); }
    }
}
