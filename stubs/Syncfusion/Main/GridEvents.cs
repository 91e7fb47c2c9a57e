// Stand-in for the event arguments and handlers of Syncfusion.Windows.Forms.Grid and the popup
// close notice of Syncfusion.Windows.Forms (Syncfusion Essential Studio) that the main program's
// grids raise: cell buttons, push buttons, drop-downs, clipboard paste, column resize and hide, selection.
using System;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms
{
    public enum PopupCloseType { None, Done, Canceled, Deactivated }

    public class PopupClosedEventArgs : EventArgs
    {
        public PopupClosedEventArgs(PopupCloseType popupCloseType) { PopupCloseType = popupCloseType; }
        public PopupCloseType PopupCloseType { get; private set; }
    }

    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);
}

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>A button drawn in a cell was clicked.</summary>
    public class GridCellButtonClickedEventArgs : CancelEventArgs
    {
        public GridCellButtonClickedEventArgs(int rowIndex, int colIndex, int buttonIndex, object button)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
    }

    public delegate void GridCellButtonClickedEventHandler(object sender, GridCellButtonClickedEventArgs e);

    /// <summary>A push-button cell was clicked.</summary>
    public class GridCellPushButtonClickEventArgs : EventArgs
    {
        public GridCellPushButtonClickEventArgs(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
    }

    public delegate void GridCellPushButtonClickEventHandler(object sender, GridCellPushButtonClickEventArgs e);

    /// <summary>The current cell's drop-down is about to open.</summary>
    public class GridCurrentCellShowingDropDownEventArgs : EventArgs
    {
    }

    public delegate void GridCurrentCellShowingDropDownEventHandler(object sender, GridCurrentCellShowingDropDownEventArgs e);

    /// <summary>Text is pasted into the grid. Handled skips the grid's own paste; Result tells whether it succeeded.</summary>
    public class GridCutPasteEventArgs : EventArgs
    {
        public bool Handled { get; set; }
        public bool Result { get; set; }
    }

    public delegate void GridCutPasteEventHandler(object sender, GridCutPasteEventArgs e);

    /// <summary>A column is being resized by the user.</summary>
    public class GridResizingColumnsEventArgs : CancelEventArgs
    {
    }

    public delegate void GridResizingColumnsEventHandler(object sender, GridResizingColumnsEventArgs e);

    /// <summary>Columns are about to be hidden; Cancel keeps them shown.</summary>
    public class GridRowColHidingEventArgs : CancelEventArgs
    {
    }

    public delegate void GridRowColHidingEventHandler(object sender, GridRowColHidingEventArgs e);

    /// <summary>The selection changed.</summary>
    public class GridSelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    /// <summary>A cell's style is asked for (virtual grids).</summary>
    public class GridQueryCellInfoEventArgs : EventArgs
    {
    }

    /// <summary>A cell's style is to be saved (virtual grids).</summary>
    public class GridSaveCellInfoEventArgs : EventArgs
    {
    }
}
