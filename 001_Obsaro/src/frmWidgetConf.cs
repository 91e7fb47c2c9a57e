/*
 * Declares static state on a partial form, shared by every instance: global variables, an item
 * display type and two flags.
 */
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmWidgetConf : Form
    {
        /// <summary>
        /// Null until some code assigns it.
        /// </summary>
        public static GlobalVariables m_stcGlobalVars = null;
        public static frmSelectGooseDataItem.DisplayType m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;

        private enum eValueFor { Widget, Display1, Display2, Display3 };
        public static bool m_IsWidgetDataitemPropertySel = false;
        public static bool m_bIsGoose = true;
    }
}
