/*
 * Runs a borderless splash form that mirrors startup progress. Each status, whether raised by the
 * GlobalVariables event or passed to ChangeStatus, is marshalled onto the form's thread. There it
 * sets the progress panel's width and the status label's text. A timer counts ticks and closes the
 * form by setting DialogResult to OK.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmSplashScrn : Form
    {
        private Timer tmrLiveTime;
        GlobalVariables m_GlobalVars;
        /// <summary>
        /// Tick counter for tmrLiveTime_Tick; starts at 0.
        /// </summary>
        private int iTime;

        public frmSplashScrn(GlobalVariables _GlobalVars)
        {
            InitializeComponent();
            tmrLiveTime = new Timer();
            m_GlobalVars = _GlobalVars;
            m_GlobalVars.OnNewStatusFound += new GlobalVariables.SendNewStatusEventHandler(m_GlobalVars_OnNewStatusFound);
        }

        /// <summary>
        /// Ticks one to three raise iTime from 0 to 3. The fourth tick stops the timer and sets
        /// DialogResult, which closes a form shown modally.
        /// </summary>
        private void tmrLiveTime_Tick(object sender, EventArgs e)
        {
            try
            {
                if (iTime == 3)
                {
                    tmrLiveTime.Enabled = false;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    iTime++;
                }
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Invoke runs the update on the thread that owns the form and blocks the reporting thread
        /// until the update finishes. Failures, such as calling before the form's handle exists,
        /// are logged rather than thrown.
        /// </summary>
        void m_GlobalVars_OnNewStatusFound(int ProgressVal, string Status)
        {
            MethodInvoker myConvertDataMethod = null;
            try
            {
                if (myConvertDataMethod == null)
                {
                    myConvertDataMethod = delegate
                    {
                        // ProgressVal is taken directly as a pixel width, so 250 makes the panel
                        // 250 pixels wide on the 503-pixel form.
                        lblProgressBar.Width = ProgressVal;
                        lblStatus.Text = Status;
                    };
                }
                this.Invoke(myConvertDataMethod);
            }
            catch (Exception Ex)
            {
                LogUtils.Instance.WriteToLog(Ex.Message + "\t" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Called from the main window's thread while the splash runs on its own, so the update
        /// goes through Invoke as a status event does.
        /// </summary>
        public void ChangeStatus(int ProgressVal, string Status)
        {
            m_GlobalVars_OnNewStatusFound(ProgressVal, Status);
        }
    }
}
