// Stand-in for Syncfusion.Windows.Forms.Office2007Theme (Syncfusion Essential Studio): colour scheme names.
namespace Syncfusion.Windows.Forms
{
    public enum Office2007Theme { Blue, Silver, Black, Managed }
}
