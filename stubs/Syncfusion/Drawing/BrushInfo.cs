// Stand-in for Syncfusion.Drawing.BrushInfo (Syncfusion Essential Studio): a solid or two-colour
// gradient fill description that the grid stand-in paints cells with.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
    public enum GradientStyle { None, Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal, RightToLeft }

    public class BrushInfo
    {
        public BrushInfo() { }
        public BrushInfo(Color color) { BackColor = color; ForeColor = color; }
        public BrushInfo(GradientStyle style, Color foreColor, Color backColor) { GradientStyle = style; ForeColor = foreColor; BackColor = backColor; }

        public GradientStyle GradientStyle { get; private set; }
        /// <summary>Gradient when a gradient style is set, else Solid.</summary>
        public BrushStyle Style { get { return GradientStyle == GradientStyle.None ? BrushStyle.Solid : BrushStyle.Gradient; } }
        public Color ForeColor { get; private set; } = Color.Empty;
        public Color BackColor { get; private set; } = Color.Empty;

        public Brush CreateBrush(Rectangle r)
        {
            if (GradientStyle == GradientStyle.None || r.Width <= 0 || r.Height <= 0)
                return new SolidBrush(BackColor);
            LinearGradientMode mode = GradientStyle == GradientStyle.Vertical ? LinearGradientMode.Vertical
                : GradientStyle == GradientStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal
                : GradientStyle == GradientStyle.BackwardDiagonal ? LinearGradientMode.BackwardDiagonal : LinearGradientMode.Horizontal;
            return new LinearGradientBrush(r, ForeColor, BackColor, mode);
        }
    }
}
