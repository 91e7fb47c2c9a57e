// Stand-in for the parts of the Syncfusion.Windows.Forms.Grid cell style model (Syncfusion Essential
// Studio) that the main program sets: choice lists and drop-down style, enabled state, tips,
// button captions, wrapping, the rest of the font, range styles made from a cell, and the value
// type that typed text is converted to, and the grid-line and button settings of GridProperties.
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridDropDownStyle { Exclusive, Editable, AutoSuggest }

    public enum GridCellAppearance { Flat, Raised, Sunken, Standard }

    public enum GridShowButtons { Hide, Show, ShowCurrentRow, ShowCurrentCell }

    /// <summary>Names of the cell types a style's CellType takes.</summary>
    public static class GridCellTypeName
    {
        public const string ComboBox = "ComboBox";
        public const string PushButton = "PushButton";
    }

    /// <summary>The values a check-box cell stores for checked and unchecked.</summary>
    public class GridCheckBoxCellInfo
    {
        public object CheckedValue { get; set; } = "1";
    }

    public partial class GridStyleInfo
    {
        private bool? _enabled, _exclusiveChoiceList;
        private GridCheckBoxCellInfo _checkBoxOptions;

        /// <summary>Entries the cell's drop-down offers.</summary>
        public StringCollection ChoiceList { get; set; }

        /// <summary>True when only an entry of ChoiceList may be chosen.</summary>
        public bool ExclusiveChoiceList
        {
            get { return _exclusiveChoiceList ?? false; }
            set { _exclusiveChoiceList = value; }
        }

        /// <summary>A disabled cell takes neither focus nor edits.</summary>
        public bool Enabled
        {
            get { return _enabled ?? true; }
            set { _enabled = value; }
        }

        internal bool? EnabledSetting { get { return _enabled; } }
        internal bool? ExclusiveChoiceListSetting { get { return _exclusiveChoiceList; } }

        /// <summary>Caption of a push-button cell.</summary>
        public string Description { get; set; }
        public string CellTipText { get; set; }
        public GridDropDownStyle DropDownStyle { get; set; }
        public GridCellAppearance CellAppearance { get; set; }
        public GridShowButtons ShowButtons { get; set; }
        public bool WrapText { get; set; } = true;
        public bool AutoSize { get; set; }
        public bool VerticalScrollbar { get; set; }
        public bool Themed { get; set; } = true;
        public ImageList ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
        public RightToLeft RightToLeft { get; set; }
        public Type CellValueType { get; set; }

        public GridCheckBoxCellInfo CheckBoxOptions
        {
            get { return _checkBoxOptions ?? (_checkBoxOptions = new GridCheckBoxCellInfo()); }
        }

        /// <summary>
        /// Stores text as the cell's value, converted to CellValueType when one is set; false when
        /// the text does not convert (the value is then left as it was).
        /// </summary>
        public bool ApplyText(string text)
        {
            if (CellValueType == null || CellValueType == typeof(string) || CellValueType == typeof(object))
            {
                CellValue = text;
                return true;
            }
            try
            {
                CellValue = Convert.ChangeType(text, CellValueType);
                return true;
            }
            catch (FormatException) { return false; }
            catch (InvalidCastException) { return false; }
            catch (OverflowException) { return false; }
        }
    }

    public partial class GridProperties
    {
        public bool Buttons3D { get; set; } = true;
        public Color GridLineColor { get; set; } = SystemColors.ControlDark;
    }

    public partial class GridFontInfo
    {
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }
        public GraphicsUnit Unit { get; set; } = GraphicsUnit.Point;

        public FontStyle FontStyle
        {
            get
            {
                return (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0)
                    | (Underline ? FontStyle.Underline : 0) | (Strikeout ? FontStyle.Strikeout : 0);
            }
            set
            {
                Bold = (value & FontStyle.Bold) != 0;
                Italic = (value & FontStyle.Italic) != 0;
                Underline = (value & FontStyle.Underline) != 0;
                Strikeout = (value & FontStyle.Strikeout) != 0;
            }
        }
    }

    public partial class GridRangeStyle : IDisposable
    {
        public GridRangeStyle() { }

        /// <summary>A style for the one cell at row, col.</summary>
        public GridRangeStyle(int row, int col) { Range = GridRangeInfo.Cell(row, col); }

        /// <summary>A range style holds no unmanaged resources; the grid keeps using it after this.</summary>
        public void Dispose() { }
    }

    public partial class GridRangeInfo
    {
        // Whole rows and columns reach to the end of the grid, whatever its size.
        private const int End = int.MaxValue;

        public static GridRangeInfo Row(int row) { return Cells(row, 0, row, End); }
        public static GridRangeInfo Col(int col) { return Cells(0, col, End, col); }
        public static GridRangeInfo Cols(int from, int to) { return Cells(0, from, End, to); }
        public static GridRangeInfo Table() { return Cells(0, 0, End, End); }

        /// <summary>The part of this range inside a grid of the given size.</summary>
        internal GridRangeInfo Clip(int rowCount, int colCount)
        {
            return Cells(Top, Left, Math.Min(Bottom, rowCount), Math.Min(Right, colCount));
        }
    }
}
