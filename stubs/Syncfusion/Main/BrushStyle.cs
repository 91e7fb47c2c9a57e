// Stand-in for Syncfusion.Drawing.BrushStyle (Syncfusion Essential Studio): the kinds of fill a
// BrushInfo describes.
namespace Syncfusion.Drawing
{
    public enum BrushStyle { Solid, Gradient, Pattern }
}
