/*
 * Offers three kinds of message to add. Each choice hides this dialog and opens a matching editor
 * in new-item mode with the shared IED collection. On OK, the editor's dataset is copied into
 * _datset and this dialog closes with OK; any other result closes it with Cancel. The Load handler
 * then swaps in localized texts.
 */
using System;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

namespace Obsaro
{
    public partial class frmMessageType : Form
    {
        private GlobalVariables _glbVrs = null;
        /// <summary>
        /// Null until an editor returns OK, so callers should read it only after this dialog's
        /// ShowDialog returns OK.
        /// </summary>
        public DataSet _datset;
        /// <summary>
        /// Taken from glbVrs.IEDColl once, then handed to every editor opened here.
        /// </summary>
        private IEDs _ieds;

        public frmMessageType(GlobalVariables glbVrs)
        {
            _glbVrs = glbVrs;
            InitializeComponent();
            _ieds = glbVrs.IEDColl;
            GStaticVars.SetTheme(this);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Hidden so the editor is the only visible window; setting DialogResult below ends
                // this dialog's ShowDialog with the editor's OK or Cancel; Mono re-enables the windows
                // a ShowDialog disabled only when it ends with a DialogResult, not when hidden.
                this.Hide();
                // The third argument is true here and false in btnRGOOSE_Click, which is how the
                // same editor is put in GOOSE rather than R-GOOSE mode.
                frmGooseMsgEdit frm = new frmGooseMsgEdit(_glbVrs, false, true);
                frm._IEds = _ieds;
                frm.bIsNew = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _datset = frm.dataset;
                    this.DialogResult = DialogResult.OK;
                }
                else
                    this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                // On an exception DialogResult is left unset, and the error is only logged.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Closing a modal form without setting DialogResult returns Cancel to the caller, so
            // _datset stays untouched.
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
                // The GSSE editor is built without GlobalVariables but its result is handled
                // exactly as in the GOOSE path.
                frmGSEMsgConf frm = new frmGSEMsgConf();
                frm.bIsNew = true;
                frm._IEds = _ieds;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _datset = frm.dataset;
                    this.DialogResult = DialogResult.OK;
                }
                else
                    this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

        }

        private void frmMessageType_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs on Load, after InitializeComponent has created the controls whose texts
                // SetCultureInfo replaces.
                SetCultureInfo(frmParent.sLanCode);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        public void SetCultureInfo(string Value)
        {
            try
            {
                // Only the title, label and Cancel button get resource strings; the three
                // message-type buttons keep their designer text.
                string sResourceFile = GStaticVars.GetLanguageResourceFile("frmMessageTypefrmGooseEdit");
                ResourceManager _ResourceManager = new ResourceManager(sResourceFile, typeof(frmParent).Assembly);
                this.Text = _ResourceManager.GetString("String1");
                label1.Text = _ResourceManager.GetString("String2");


                btnClose.Text = _ResourceManager.GetString("String3");

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnRGOOSE_Click(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
                // Passing false as the third argument opens the editor for R-GOOSE instead of
                // GOOSE.
                frmGooseMsgEdit frm = new frmGooseMsgEdit(_glbVrs, false,false);
                frm._IEds = _ieds;
                frm.bIsNew = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _datset = frm.dataset;
                    this.DialogResult = DialogResult.OK;
                }
                else
                    this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

    }
}
