// Stand-in for Syncfusion.Windows.Forms.ScrollControl and Syncfusion.Windows.Forms.Grid.GridControlBase
// (Syncfusion Essential Studio): the scrollable base the grid derives from, with the update
// bracket and scroll-bar settings the main program sets through these base types.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public enum BeginUpdateOptions { None, Invalidate }

    public enum GridVisualStyles { SystemTheme, Office2007Blue, Office2007Silver, Office2010Blue }

    public class ScrollControl : ScrollableControl
    {
        public bool Office2007ScrollBars { get; set; }
        public bool SmartSizeBox { get; set; }
        public bool HScrollPixel { get; set; }
        public bool VScrollPixel { get; set; }
        public bool VerticalThumbTrack { get; set; }

        // Through this base type the calls reach the derived control's own update bracket.
        public void BeginUpdate() { OnScrollBeginUpdate(); }
        public void EndUpdate() { OnScrollEndUpdate(); }

        protected virtual void OnScrollBeginUpdate() { SuspendLayout(); }
        protected virtual void OnScrollEndUpdate() { ResumeLayout(); Invalidate(); }
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>
    /// Base of the grid. The designer sets the grid's settings through this type, so each one
    /// here reaches the grid's own member.
    /// </summary>
    public class GridControlBase : ScrollControl
    {
        public GridControlBase()
        {
            // Field initialisers of the derived grid have run by now: its parts can be joined.
            OnModelCreated();
        }

        protected virtual void OnModelCreated() { }

        private GridControl Grid { get { return (GridControl)this; } }

        private GridResizeCellsBehavior? _resizeColsBehavior;

        /// <summary>Columns may be resized by dragging unless this is set to None.</summary>
        public GridResizeCellsBehavior ResizeColsBehavior
        {
            get { return _resizeColsBehavior ?? GridResizeCellsBehavior.ResizeAll; }
            set { _resizeColsBehavior = value; }
        }

        public event GridCellPushButtonClickEventHandler PushButtonClick;

        protected void RaisePushButtonClick(GridCellPushButtonClickEventArgs e)
        {
            if (PushButtonClick != null) PushButtonClick(this, e);
        }

        public int RowCount { get { return Grid.RowCount; } set { Grid.RowCount = value; } }
        public int ColCount { get { return Grid.ColCount; } set { Grid.ColCount = value; } }
        public int DefaultRowHeight { get { return Grid.DefaultRowHeight; } set { Grid.DefaultRowHeight = value; } }
        public GridBaseStylesMap BaseStylesMap { get { return Grid.BaseStylesMap; } }
        public GridRangeStyleCollection RangeStyles { get { return Grid.RangeStyles; } }
        public GridColWidthCollection ColWidthEntries { get { return Grid.ColWidthEntries; } }
        public GridRowHeightCollection RowHeightEntries { get { return Grid.RowHeightEntries; } }
        public GridSerializeCellsBehavior SerializeCellsBehavior
        {
            get { return Grid.SerializeCellsBehavior; }
            set { Grid.SerializeCellsBehavior = value; }
        }
        public event GridCellClickEventHandler CheckBoxClick
        {
            add { Grid.CheckBoxClick += value; }
            remove { Grid.CheckBoxClick -= value; }
        }
    }
}
