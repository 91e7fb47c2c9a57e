using System.Windows.Forms;
using Obsaro.LM.Client ;
using LogicNP.CryptoLicensing;

namespace Obsaro
{
    public partial class frmParent : Form
    {
        /// <summary>
        /// Static, so one restart flag is shared by every frmParent instance for the life of the
        /// process.
        /// </summary>
        public static bool m_IsNeedRestart = false;
        /// <summary>
        /// Variable to check whether the IEDs are currently being discovered
        /// </summary>
        public static bool m_IsDiscovering = false;
        /// <summary>
        /// Common Title for Confirm messages
        /// </summary>
        public static string confirmMsgTitle = "";
        /// <summary>
        /// Common Title for Success messages
        /// </summary>
        public static string successMsgTitle = "";
        /// <summary>
        /// Common Title for Information messages
        /// </summary>
        public static string informationMsgTitle = "";
        /// <summary>
        /// Common Title for Warning messages
        /// </summary>
        public static string WarningMsgMsgTitle = "Warning";
        /// <summary>
        /// Common Title for Failed messages
        /// </summary>
        public static string FailedMsgTitle = "";
        /// <summary>
        /// LanCode is used to maintain the Language when dynamic resource loading takes place
        /// </summary>
        public static string sLanCode = "EN";
        /// <summary>
        /// These message texts start empty and are shown as is until assigned.
        /// </summary>
        public static string sMapErrMsg1 = "";
        public static string sRestMsg1 = "";
        /// <summary>
        /// Parameterless delegate type. Control.Invoke needs a delegate instance, so this lets work
        /// started off the UI thread be marshalled back onto it.
        /// </summary>
        private delegate void DelToInvoke();
    }
}
