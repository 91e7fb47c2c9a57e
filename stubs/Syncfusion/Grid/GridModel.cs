// Stand-in for the model side of Syncfusion.Windows.Forms.Grid (Syncfusion Essential Studio):
// row and column settings, grid properties, the undo stack switch and the cell-model list.
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public partial class GridModel
    {
        public GridModelRowColOperations Cols { get; } = new GridModelRowColOperations();
        public GridModelRowColOperations Rows { get; } = new GridModelRowColOperations();
    }

    public partial class GridModelRowColOperations
    {
        public int FrozenCount { get; set; }
        public int HeaderCount { get; set; }
        public void SetFrozenCount(int count, bool rowsOnly) { FrozenCount = count; }
    }

    public partial class GridProperties
    {
        public Color BackgroundColor { get; set; } = SystemColors.AppWorkspace;
        public bool RowHeaders { get; set; } = true;
        public bool ColHeaders { get; set; } = true;
    }

    public class GridCommandStack
    {
        public bool Enabled { get; set; } = true;
    }

    public class GridCellModelBase
    {
        public GridCellModelBase(GridModel model) { Model = model; }
        public GridModel Model { get; private set; }
    }

    public class GridSortColumnHeaderCellModel : GridCellModelBase
    {
        public GridSortColumnHeaderCellModel(GridModel model) : base(model) { }
    }

    public class GridCellModelCollection : Dictionary<string, GridCellModelBase>
    {
    }
}
