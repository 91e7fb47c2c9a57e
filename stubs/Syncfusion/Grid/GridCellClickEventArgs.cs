// Stand-in for Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs and its handler (Syncfusion
// Essential Studio): the row and column of a clicked cell, with Cancel to stop the default action.
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCellClickEventArgs : EventArgs
    {
        public GridCellClickEventArgs(int rowIndex, int colIndex, MouseEventArgs mouseEventArgs)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
            MouseEventArgs = mouseEventArgs;
        }
        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        public MouseEventArgs MouseEventArgs { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void GridCellClickEventHandler(object sender, GridCellClickEventArgs e);
}
