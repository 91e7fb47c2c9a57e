// Stand-in for the cell style model of Syncfusion.Windows.Forms.Grid (Syncfusion Essential Studio):
// a cell's value, text, tag, type, colours, font and alignment.
using System.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridHorizontalAlignment { Left, Center, Right }
    public enum GridVerticalAlignment { Top, Middle, Bottom }
    public enum GridBorderStyle { None, Solid, Standard, Outset, DashDotDot }

    public partial class GridStyleInfo
    {
        private GridFontInfo _font;
        private GridBordersInfo _borders;

        /// <summary>Value of the cell; Text reads and writes it as a string.</summary>
        public object CellValue { get; set; }
        public string Text
        {
            get { return CellValue == null ? string.Empty : CellValue.ToString(); }
            set { CellValue = value; }
        }
        public object Tag { get; set; }
        public string CellType { get; set; }
        public string BaseStyle { get; set; }
        public bool ReadOnly { get; set; }
        public BrushInfo Interior { get; set; }
        public Color BackColor
        {
            get { return Interior == null ? Color.Empty : Interior.BackColor; }
            set { Interior = new BrushInfo(value); }
        }
        public Color TextColor { get; set; } = Color.Empty;
        public GridFontInfo Font
        {
            get { return _font ?? (_font = new GridFontInfo()); }
            set { _font = value; }
        }
        public bool HasFont { get { return _font != null; } }
        public GridBordersInfo Borders { get { return _borders ?? (_borders = new GridBordersInfo()); } }
        public GridHorizontalAlignment? HorizontalAlignment { get; set; }
        public GridVerticalAlignment? VerticalAlignment { get; set; }
    }

    public partial class GridFontInfo
    {
        public GridFontInfo() { }
        public GridFontInfo(Font font) { Facename = font.Name; Size = font.Size; Bold = font.Bold; }

        public string Facename { get; set; }
        public float Size { get; set; }
        public bool Bold { get; set; }

        public Font GetFont(Font fallback)
        {
            return new Font(Facename ?? fallback.Name, Size > 0 ? Size : fallback.Size, Bold ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    public class GridBorder
    {
        public GridBorder(GridBorderStyle style) { Style = style; }
        public GridBorder(GridBorderStyle style, Color color) { Style = style; Color = color; }
        public GridBorderStyle Style { get; private set; }
        public Color Color { get; private set; } = Color.Gray;
    }

    public class GridBordersInfo
    {
        public GridBorder Top { get; set; }
        public GridBorder Bottom { get; set; }
        public GridBorder Left { get; set; }
        public GridBorder Right { get; set; }
    }
}
