/*
 * Provides a small dialog that collects one value of the type given at construction (Integer,
 * Float or TimeStamp) and hands it back through the shared GStaticVars.ValueForPopup field. The
 * Load handler loads localized strings, copies the public Value into the text box, then shows
 * either the text box or the date picker with its quality list and resizes the form to fit. Each
 * key typed in the text box goes through ValidateTextBox, which filters characters and treats
 * Enter as Ok. The Ok handler checks and formats the input, stores it and sets DialogResult to OK,
 * while Cancel sets it to Cancel. The Ok handler reads messages from the resource manager created
 * during Load, so Load must run before Ok can show them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace Obsaro
{
    public class frmInteger : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox txtValue;
        private GlassButton btnOk;
        private GlassButton btnCancel;
        private Panel panel1;
        /// <summary>
        /// Shown instead of txtValue only for TimeStamp; its value, not the text box, supplies the
        /// result for that type.
        /// </summary>
        private DateTimePicker dtpValue;
        /// <summary>
        /// The list order matters: btnOk_Click maps each SelectedIndex to a quality code and
        /// frmInteger_Load maps codes back to indexes, so reordering items breaks both mappings.
        /// </summary>
        private ComboBox cmbTimeQlty;
        private Label lblTimeQlty;

        /// <summary>
        /// Frees the designer container's components when disposing explicitly, then lets the base
        /// Form release its handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout places the buttons at y=39 and the quality combo at y=44.
        /// frmInteger_Load moves the buttons and resizes the panel and form for each type, so edits
        /// here can be overridden at load time.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtValue = new TextBox();
            this.btnOk = new GlassButton();
            this.btnCancel = new GlassButton();
            this.panel1 = new Panel();
            this.cmbTimeQlty = new ComboBox();
            this.dtpValue = new DateTimePicker();
            this.lblTimeQlty = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Integer Value";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValue.Location = new System.Drawing.Point(128, 18);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(171, 20);
            this.txtValue.TabIndex = 0;
            this.txtValue.KeyPress += new KeyPressEventHandler(this.txtInteger_KeyPress);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Image = null;
            this.btnOk.Location = new System.Drawing.Point(144, 39);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Image = null;
            this.btnCancel.Location = new System.Drawing.Point(225, 39);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.cmbTimeQlty);
            this.panel1.Controls.Add(this.dtpValue);
            this.panel1.Controls.Add(this.txtValue);
            this.panel1.Controls.Add(this.lblTimeQlty);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(307, 78);
            this.panel1.TabIndex = 0;
            // 
            // cmbTimeQlty
            // 
            this.cmbTimeQlty.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTimeQlty.FormattingEnabled = true;
            this.cmbTimeQlty.Items.AddRange(new object[] {
            "– (unspecified)",
            "10 ms (performance class T0)",
            "1 ms (performance class T1)",
            "100 µs (performance class T2)",
            "25 µs (performance class T3)",
            "4 µs (performance class T4)",
            "1 µs (performance class T5)"});
            this.cmbTimeQlty.Location = new System.Drawing.Point(128, 44);
            this.cmbTimeQlty.Name = "cmbTimeQlty";
            this.cmbTimeQlty.Size = new System.Drawing.Size(171, 21);
            this.cmbTimeQlty.TabIndex = 6;
            // 
            // dtpValue
            // 
            this.dtpValue.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtpValue.Format = DateTimePickerFormat.Custom;
            this.dtpValue.Location = new System.Drawing.Point(63, -1);
            this.dtpValue.Name = "dtpValue";
            this.dtpValue.Size = new System.Drawing.Size(171, 20);
            this.dtpValue.TabIndex = 5;
            // 
            // lblTimeQlty
            // 
            this.lblTimeQlty.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeQlty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeQlty.Location = new System.Drawing.Point(8, 47);
            this.lblTimeQlty.Name = "lblTimeQlty";
            this.lblTimeQlty.Size = new System.Drawing.Size(115, 13);
            this.lblTimeQlty.TabIndex = 3;
            this.lblTimeQlty.Text = "Quality";
            this.lblTimeQlty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmInteger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(314, 85);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmInteger";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter Integer Value";
            this.Load += new EventHandler(this.frmInteger_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Selects validation, formatting and layout. The parameterless constructor keeps the
        /// default "Integer".
        /// </summary>
        private string strDataType = "Integer";
        /// <summary>
        /// Initial text, copied into txtValue on Load. For TimeStamp it is parsed to preset the
        /// picker and the quality.
        /// </summary>
        public string Value = "";
        private string confirmcap = "";
        private string successcap = "";
        private string informationcap = "";
        private string Failedcap = "";
        /// <summary>
        /// strDataType is assigned before InitializeComponent, so the Load handler and key filter
        /// see the chosen type from the start.
        /// </summary>
        public frmInteger(string DataType)
        {
            strDataType = DataType;
            InitializeComponent();
            GStaticVars.SetTheme(this);
        }

        /// <summary>
        /// As frmInteger(DataType), with CurrentValue as the starting text when it is a number; a
        /// placeholder such as "Edit" is not shown.
        /// </summary>
        public frmInteger(string DataType, string CurrentValue) : this(DataType)
        {
            double dValue;
            if (double.TryParse(CurrentValue, out dValue))
                Value = CurrentValue;
        }

        /// <summary>
        /// Leaves strDataType at "Integer", so this dialog behaves as the integer entry form.
        /// </summary>
        public frmInteger()
        {
            InitializeComponent();
            GStaticVars.SetTheme(this);
        }
        /// <summary>
        /// Builds two resource managers: one for this form's own texts and one for shared message
        /// captions. Any failure is only logged, which leaves rm null so later rm.GetString calls
        /// throw inside their handlers' catch blocks.
        /// </summary>
        public void SetCultureInfo(string Value)
        {
            try
            {
                String rmBaseName = GStaticVars.GetLanguageResourceFile("frmInteger");
                String rmBaseNameCap = GStaticVars.GetLanguageResourceFile("Message_Labels");
                rm = new System.Resources.ResourceManager(rmBaseName, typeof(frmParent).Assembly);
                rmcap = new System.Resources.ResourceManager(rmBaseNameCap, typeof(frmParent).Assembly);
                successcap = rmcap.GetString("successcap");
                confirmcap = rmcap.GetString("confirmcap");
                informationcap = rmcap.GetString("informationcap");
                Failedcap = rmcap.GetString("Failedcap");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Per-form strings (titles, labels, validation messages). Set in SetCultureInfo, which
        /// runs from frmInteger_Load.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private System.Resources.ResourceManager rmcap;
        /// <summary>
        /// Setting Handled to true suppresses the typed character, so the validator's true result
        /// means reject.
        /// </summary>
        private void txtInteger_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = ValidateTextBox(e.KeyChar, strDataType);
        }

        /// <summary>
        /// Returns true to block a character and false to let it through. Digits (codes 48–57) and
        /// Backspace (8) always pass. A minus sign (45) passes only into an empty box, which makes
        /// it a leading sign. Anything else is judged by Datatype.
        /// </summary>
        private bool ValidateTextBox(int KeyValue, string Datatype)
        {
            try
            {
                // Enter (13) runs the Ok logic directly, so pressing Enter in the box submits the
                // dialog.
                if (KeyValue == 13)
                {
                    btnOk_Click(null, null);
                    return false;
                }

                if ((KeyValue > 47 && KeyValue < 58) || KeyValue == 8 || (KeyValue == 45 && txtValue.Text.IndexOf("-") == -1 && txtValue.Text.Length == 0))
                {
                    return false;
                }
                else if (Datatype == "Integer")
                {
                    return true;
                }
                else if (Datatype == "Float")
                {
                    // A period (46) is accepted only when the text has no period yet, which keeps
                    // at most one decimal point.
                    if ((KeyValue == 46) && (txtValue.Text.IndexOf(".") == -1))
                    {
                        // Typing "." into an empty box writes "0." and moves the caret to the end,
                        // then blocks the key itself so the period is not added twice.
                        if (txtValue.Text.Length == 0)
                        {
                            txtValue.Text = "0.";
                            txtValue.SelectionStart = txtValue.Text.Length;
                            return true;
                        }
                        return false;
                    }
                    return true;

                }
                else if (Datatype == "TimeStamp")
                {
                    // TimeStamp input comes from the picker, so typed text is not used.
                    return true;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                // On any error the key is blocked rather than let through.
                return true;
            }
        }


        /// <summary>
        /// Validates by type, writes the result to GStaticVars.ValueForPopup and sets DialogResult
        /// to OK. Each rejection shows a message, focuses the box and returns without closing.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {

            try
            {
                // This check runs for every type except TimeStamp, whose value comes from the
                // picker while the hidden text box still holds the initial Value.
                if (txtValue.Text == "" && strDataType != "TimeStamp")
                {
                    MessageBox.Show(GStaticVars.plsentervalue, frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                   
                    
                    txtValue.Focus();
                    return;
                }
                if (strDataType == "Integer")
                {
                    try
                    {
                        // Parsed as long so values just outside the int range can be reported by
                        // the range checks. For example "2147483648" parses and then triggers the
                        // String1 message. Text that is not a number, or that overflows long,
                        // falls to the catch and shows String6.
                        long lngresult = long.Parse(txtValue.Text);
                        if (lngresult > int.MaxValue)
                        {
                            MessageBox.Show(rm.GetString("String1") + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtValue.Focus();
                            txtValue.SelectAll();
                            return;
                        }
                        else if (lngresult < int.MinValue)
                        {
                            MessageBox.Show(rm.GetString("String4") + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtValue.Focus();
                            txtValue.SelectAll();
                            return;
                        }
                        else
                        {
                            // The accepted text is stored as typed, not reformatted.
                            GStaticVars.ValueForPopup = txtValue.Text;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(rm.GetString("String6") + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtValue.Focus();
                        txtValue.SelectAll();
                        return;
                    }

                }
                else if (strDataType == "Float")
                {
                    try
                    {
                        // Float values are also limited to the int range, so for example 3e9 is
                        // rejected with String3.
                        double bResult = double.Parse(txtValue.Text);
                        if (bResult > int.MaxValue)
                        {
                            MessageBox.Show(rm.GetString("String3") + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtValue.Focus();
                            txtValue.SelectAll();
                            return;
                        }
                        else if (bResult < int.MinValue)
                        {
                            MessageBox.Show(rm.GetString("String5") + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtValue.Focus();
                            txtValue.SelectAll();
                            return;
                        }
                        else
                        {
                            // Re-parsed and converted to text in the current culture, so "0." is
                            // stored as "0".
                            GStaticVars.ValueForPopup = double.Parse(txtValue.Text).ToString();
                        }

                    }
                    catch
                    {
                        MessageBox.Show(rm.GetString("String6") + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtValue.Focus();
                        txtValue.SelectAll();
                        return;
                    }

                }
                else if (strDataType == "TimeStamp")
                {
                    // The default " 55" applies when no item is selected and to index 6, the last
                    // item, which has no case of its own. Each code keeps its leading space
                    // because it is appended after the timestamp.
                    string Quallty = " 55";
                    switch (cmbTimeQlty.SelectedIndex)
                    {
                        case 0:
                            Quallty = " 1F";
                            break;
                        case 1:
                            Quallty = " 7";
                            break;
                        case 2:
                            Quallty = " 0A";
                            break;
                        case 3:
                            Quallty = " 0E";
                            break;
                        case 4:
                            Quallty = " 12";
                            break;
                        case 5:
                            Quallty = " 14";
                            break;
                    }

                    // The output format is the picker's text plus milliseconds and the quality
                    // code. frmInteger_Load parses this same layout back.
                    GStaticVars.ValueForPopup = dtpValue.Value.ToString("yyyy/MM/dd HH:mm:ss.fff") + Quallty;
                }
                else
                {

                    // Any type other than the three handled above returns the text unchanged.
                    GStaticVars.ValueForPopup = txtValue.Text;
                }
                // Setting DialogResult closes the form when it was opened with ShowDialog and
                // tells the caller the result.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Errors outside the per-type checks are only logged, and DialogResult is not set,
                // so the dialog stays open.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Does not touch GStaticVars.ValueForPopup, so the caller must check DialogResult
            // before reading the value.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs SetCultureInfo first because every branch below reads rm.
        /// </summary>
        private void frmInteger_Load(object sender, EventArgs e)
        {
            try
            {
                string[] rqte = null;
                SetCultureInfo(frmParent.sLanCode);
                txtValue.Text = Value;
                if (strDataType == "TimeStamp")
                {
                    // The inner try keeps a parse failure from skipping the layout changes that
                    // follow. An empty or malformed Value leaves the picker unchanged and quality
                    // at index 0.
                    try
                    {
                        cmbTimeQlty.SelectedIndex = 0;
                        this.Text = rm.GetString("String51");
                        label1.Text = rm.GetString("String61");

                        txtValue.Visible = false;
                        dtpValue.Visible = true;
                        // Keeps only the text before the first ".", dropping milliseconds and the
                        // quality suffix, so ParseExact sees the exact "yyyy/MM/dd HH:mm:ss"
                        // pattern.
                        if (Value.Contains("."))
                            dtpValue.Value = DateTime.ParseExact(Value.Substring(0, Value.IndexOf(".")), "yyyy/MM/dd HH:mm:ss", null);
                        else
                            dtpValue.Value = DateTime.ParseExact(Value, "yyyy/MM/dd HH:mm:ss", null);

                        // The last space-separated token is taken as the quality code. A Value
                        // such as "yyyy/MM/dd HH:mm:ss.fff 0A" yields "0A".
                        if (Value.Contains(' '))
                            rqte = Value.Split(' ');

                        if (rqte != null)
                        {
                            // This is the reverse of the mapping in btnOk_Click. The single-digit
                            // forms "A" and "E" are accepted as well, and unknown codes leave
                            // index 0.
                            switch (rqte[rqte.Length - 1].ToUpper())
                            {
                                case "1F":
                                    cmbTimeQlty.SelectedIndex = 0;
                                    break;
                                case "7":
                                    cmbTimeQlty.SelectedIndex = 1;
                                    break;
                                case "A":
                                case "0A":
                                    cmbTimeQlty.SelectedIndex = 2;
                                    break;
                                case "E":
                                case "0E":
                                    cmbTimeQlty.SelectedIndex = 3;
                                    break;
                                case "12":
                                    cmbTimeQlty.SelectedIndex = 4;
                                    break;
                                case "14":
                                    cmbTimeQlty.SelectedIndex = 5;
                                    break;
                                case "55":
                                    cmbTimeQlty.SelectedIndex = 6;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }

                    // Shown even when parsing failed, so the TimeStamp layout is always complete.
                    cmbTimeQlty.Visible = true;
                    lblTimeQlty.Visible = true;

                    // The buttons move down to y=71, below the quality row at y=44. The panel
                    // grows to 101 and the form to 131 to make room.
                    System.Drawing.Point myPoint = new System.Drawing.Point();


                    myPoint.X = 144;
                    myPoint.Y = 71;
                    btnOk.Location = myPoint;
                    myPoint.X = 225;
                    myPoint.Y = 71;
                    btnCancel.Location = myPoint;

                    System.Drawing.Size mySize = new System.Drawing.Size();

                    mySize.Width = 307;
                    mySize.Height = 101;
                    panel1.Size = mySize;

                    mySize.Width = 320;
                    mySize.Height = 131;
                    this.Size = mySize;
                }
                else if (strDataType == "Float")
                {
                    // Float and Integer share one layout: buttons at y=40 just under the text box,
                    // with the panel at 72 and the form at 103.
                    this.Text = rm.GetString("String11");
                    label1.Text = rm.GetString("String31");
                    txtValue.Visible = true;
                    dtpValue.Visible = false;
                    cmbTimeQlty.Visible = false;
                    lblTimeQlty.Visible = false;
                    System.Drawing.Point myPoint = new System.Drawing.Point();
                    myPoint.X = 144;
                    myPoint.Y = 40;
                    btnOk.Location = myPoint;
                    myPoint.X = 225;
                    myPoint.Y = 40;
                    btnCancel.Location = myPoint;

                    System.Drawing.Size mySize = new System.Drawing.Size();

                    mySize.Width = 307;
                    mySize.Height = 72;
                    panel1.Size = mySize;

                    mySize.Width = 320;
                    mySize.Height = 103;
                    this.Size = mySize;
                }
                else
                {
                    // Any type other than TimeStamp and Float gets the integer title and label.
                    this.Text = rm.GetString("String21");
                    label1.Text = rm.GetString("String13");
                    txtValue.Visible = true;
                    dtpValue.Visible = false;
                    cmbTimeQlty.Visible = false;
                    lblTimeQlty.Visible = false;
                    System.Drawing.Point myPoint = new System.Drawing.Point();
                    myPoint.X = 144;
                    myPoint.Y = 40;
                    btnOk.Location = myPoint;
                    myPoint.X = 225;
                    myPoint.Y = 40;
                    btnCancel.Location = myPoint;

                    System.Drawing.Size mySize = new System.Drawing.Size();

                    mySize.Width = 307;
                    mySize.Height = 72;
                    panel1.Size = mySize;

                    mySize.Width = 320;
                    mySize.Height = 103;
                    this.Size = mySize;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


    }
}
