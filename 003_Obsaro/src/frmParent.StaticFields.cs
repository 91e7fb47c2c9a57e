/*
 * Declares static fields shared by every frmParent instance, holding restart and discovery flags,
 * message titles and texts, a language code that defaults to "EN", and a parameterless void
 * delegate type.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Obsaro
{
    public partial class frmParent : System.Windows.Forms.Form
    {
        #region [Variables]
        public static bool m_IsNeedRestart = false;
        public static bool m_IsDiscovering = false;
        public static string confirmMsgTitle = "";
        public static string successMsgTitle = "";
        public static string informationMsgTitle = "";
        /// <summary>
        /// Of the title strings, only this one starts non-empty; the others stay empty until
        /// assigned.
        /// </summary>
        public static string WarningMsgMsgTitle = "Warning";
        public static string FailedMsgTitle = "";

        public static string sLanCode = "EN";

        public static string sMapErrMsg1 = "";

        public static string sRestMsg1 = "";
        #endregion

        #region [Delegate]
        delegate void DelToInvoke();
        #endregion
    }
}
