// Stand-in for the behaviour enums of Syncfusion.Windows.Forms.Grid (Syncfusion Essential Studio).
using System;

namespace Syncfusion.Windows.Forms.Grid
{
    [Flags]
    public enum GridSelectionFlags { None = 0, Row = 1, Column = 2, Table = 4, Cell = 8, Multiple = 16, Shift = 32, Keyboard = 64, AlphaBlend = 128, MixRangeType = 256, Alt = 512, Any = 1023 }

    public enum GridResizeCellsBehavior { None, OnlyHeader, ResizeAll, ResizeSingle, InsideGrid, IgnoreHeaders, OnDoubleClick, OutlineHeaders, OutlineBounds, AutoFitLargestSeen, ProportionalColResizing, ExtendToRight }

    public enum GridSerializeCellsBehavior { SerializeIntoCode, SerializeAsRangeStylesIntoCode, SerializeCellTypeName }

    public enum GridCellActivateAction { None, SetCurrent, SelectAll, DblClickOnCell, ClickOnCell, PositionCaret }
}
