// Stand-in for Syncfusion.Windows.Forms.Tools.MaskedEditBox (Syncfusion Essential Studio WinForms):
// the designer-time initialisation the traffic analyser's designer brackets it with; the box has
// no deferred state, so begin and end have nothing to hold back.
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class MaskedEditBox : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
