/*
 * Runs a modal dialog that edits a timestamp held as text "yyyy/MM/dd HH:mm:ss.fff XX", where XX
 * is a two-digit hex byte. That byte packs three flag check boxes and a 5-bit accuracy code chosen
 * in a combo box. The caller must set Value before the form loads. Load first applies localized
 * captions from SetCultureInfo, then parses Value into the date picker, check boxes and combo
 * selection. Ok packs the controls back into the same text in GStaticVars.ValueForPopup and
 * records the combo index in selindex. Cancel changes neither.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmUTCEdit : Form
    {
        /// <summary>
        /// Localized captions filled by SetCultureInfo. They stay "" if the resource lookup fails,
        /// and Load copies them onto the controls.
        /// </summary>
        private string Cancel = "";
        private string lblClockFail = "";
        private string lblClockNotSync = "";
        private string lblLeapSecKnown = "";
        private string ok = "";
        private string time = "";
        private string TimeAccuracyoffractionsofSecond = "";


        public frmUTCEdit()
        {
            InitializeComponent();

            GStaticVars.SetTheme(this);

        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Stays 0 when SelectedIndex matches no case, that is -1 or the last list entry (index
            // 6).
            int TimeAccy = 0;
            selindex = NumUpDwnAccOfSencd.SelectedIndex;
            string hexstring;
            switch (NumUpDwnAccOfSencd.SelectedIndex)
            {
                case 0:
                    TimeAccy = 31;
                    break;
                case 1:
                    TimeAccy = 7;
                    break;
                case 2:
                    TimeAccy = 10;
                    break;
                case 3:
                    TimeAccy = 14;
                    break;
                case 4:
                    TimeAccy = 18;
                    break;
                case 5:
                    TimeAccy = 20;
                    break;
            }
            hexstring = "";
            // Builds the top three bits of the byte in order leap-second, clock-failure,
            // not-synchronized, each as "0" or "1".
            hexstring = Convert.ToInt32(chkLeapSecKnwn.Checked).ToString() + Convert.ToInt32(chkClockFailure.Checked).ToString() +
                Convert.ToInt32(chkClockNotSync.Checked).ToString();
            // Appends the code as five binary digits, e.g. 7 becomes "00111", giving an
            // eight-digit string.
            hexstring =  hexstring + Convert.ToString(TimeAccy, 2).PadLeft(5,'0');
            // Worked case: leap-second checked, others clear, index 1 gives "100" + "00111" =
            // "10000111", which is 135 and formats below as "87".
            hexstring = Convert.ToInt32(hexstring, 2).ToString();
            hexstring = string.Format("{0:X2}", Convert.ToInt32(hexstring));

            // Milliseconds are written here but discarded again by Load's parse of the part before
            // the dot.
            GStaticVars.ValueForPopup = dtpValue.Value.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + hexstring;
            // Setting DialogResult closes a form shown with ShowDialog, and the caller can then
            // read ValueForPopup.
            this.DialogResult = DialogResult.OK;
        }
        private void frmUTCEdit_Load(object sender, EventArgs e)
        {
            try
            {
                // Captions are applied before any parsing, so a malformed Value still leaves the
                // form localized.
                SetCultureInfo(frmParent.sLanCode);

                chkLeapSecKnwn.Text = lblLeapSecKnown;
                chkClockFailure.Text = lblClockFail;
                chkClockNotSync.Text = lblClockNotSync;
                groupBox3.Text = TimeAccuracyoffractionsofSecond;
                btnCancel.Text = Cancel;
                label1.Text = time;

                string hex = "";
                string[] Valu = null;
                // With a dot, the text before the first dot is parsed, dropping milliseconds and
                // the hex byte. Without one, the first two space-separated tokens form the date
                // and time.
                if (Value.Contains("."))
                {
                    // A null provider means the current culture, whose date separator replaces "/"
                    // in the format string.
                    dtpValue.Value = DateTime.ParseExact(Value.Substring(0, Value.IndexOf(".")), "yyyy/MM/dd HH:mm:ss", null);
                }
                else
                {
                    dtpValue.Value = DateTime.ParseExact(string.Join(" ", Value.Split(' ').Take(2)), "yyyy/MM/dd HH:mm:ss", null);
                }
                // Any space makes the last token the hex byte, so "date time XX" is read the same
                // as "date time.fff XX".
                if (Value.Contains(' '))
                {
                    Valu = Value.Split(' ');
                }
                if (Valu != null)
                {
                    hex = Valu[Valu.Length - 1];
                    hex = Convert.ToInt32(hex, 16).ToString();
                    // Pads to eight binary digits: "87" becomes 135 and then "10000111". Positions
                    // 0 to 2 give the three flags and the rest "00111" gives 7.
                    hex = Convert.ToString(int.Parse(hex), 2).PadLeft(8, '0');
                    chkLeapSecKnwn.Checked = Convert.ToBoolean(int.Parse(hex.Substring(0, 1)));
                    chkClockFailure.Checked = Convert.ToBoolean(int.Parse(hex.Substring(1, 1)));
                    chkClockNotSync.Checked = Convert.ToBoolean(int.Parse(hex.Substring(2, 1)));
                    int Val = Convert.ToInt32(hex.Substring(3), 2);

                    int index = 0;
                    // Inverse of btnOk_Click's mapping. A code not listed here leaves index 0.
                    switch (Val)
                    {
                        case 31:
                            index = 0;
                            break;
                        case 7:
                            index = 1;
                            break;
                        case 10:
                            index = 2;
                            break;
                        case 14:
                            index = 3;
                            break;
                        case 18:
                            index = 4;
                            break;
                        case 20:
                            index = 5;
                            break;
                    }
                    NumUpDwnAccOfSencd.SelectedIndex = index;
                }
            }
            catch (Exception Exp)
            {
                // A parse or conversion error is logged and the remaining assignments are skipped,
                // but the form still opens.
                LogUtils.Instance.WriteToLog(Exp.Message + "\t" + Exp.StackTrace);
            }
        }

        /// <summary>
        /// Loads captions from the resource set that GStaticVars.GetLanguageResourceFile names for
        /// this form, in this assembly. A missing key gives null from GetString, and a missing
        /// resource set throws, which is caught and logged so the fields stay "".
        /// </summary>
        public void SetCultureInfo(string Value)
        {
            try
            {
                
                string pszLangFile = GStaticVars.GetLanguageResourceFile("frmUTCEdit");
                System.Resources.ResourceManager Res = new System.Resources.ResourceManager(pszLangFile, typeof(frmUTCEdit).Assembly);


               
                    Cancel = Res.GetString("Cancel");
                    lblClockFail = Res.GetString("lblClockFail");
                    lblClockNotSync = Res.GetString("lblClockNotSync");
                    lblLeapSecKnown = Res.GetString("lblLeapSecKnown");
                    ok = Res.GetString("ok");
                    time = Res.GetString("time");
                    TimeAccuracyoffractionsofSecond = Res.GetString("TimeAccuracyoffractionsofSecond");

                
            }
            catch (Exception Exp)
            {
                LogUtils.Instance.WriteToLog(Exp.Message + "\t" + Exp.StackTrace);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {

            // Closes the dialog without writing GStaticVars.ValueForPopup or selindex.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
