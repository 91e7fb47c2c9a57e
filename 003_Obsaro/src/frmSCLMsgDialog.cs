/*
 * Shows a small fixed dialog with a message and an option to view the accumulated error details.
 * Both constructors set the checkbox and button text from the selected language code. Codes other
 * than the four handled keep the designer's English text. The message is copied into the label on
 * Load. On Continue, if the box is ticked, the error details are written to a log file under the
 * application data folder and shown in a separate viewer before the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Obsaro
{
    public class frmSCLMsgDialog : Form
    {
        /// <summary>
        /// Message text copied into lblErrorDesc when the form loads.
        /// </summary>
        public string strMessageText;
        /// <summary>
        /// Error details that are written to the log file and passed to the viewer. They are read
        /// only when the checkbox is ticked.
        /// </summary>
        public StringBuilder strErrLogDetails;
        private IContainer components;
        private Button btnContinue;
        private CheckBox chkViewErrLog;
        private System.Windows.Forms.Label lblErrorDesc;

        /// <summary>
        /// Leaves both public fields null. Callers must assign strMessageText before showing the
        /// dialog, or Load throws on its ToString call.
        /// </summary>
        public frmSCLMsgDialog()
        {
            this.InitializeComponent();
            if (GStaticVars.sSelectedLanguageVal.Equals("EN"))
            {
                this.chkViewErrLog.Text = "View Errors or warnings";
                this.btnContinue.Text = "Continue";
            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("PG"))
            {
                this.chkViewErrLog.Text = "Exibir erro na waring";
                this.btnContinue.Text = "continuar";
            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("FR"))
            {
                this.chkViewErrLog.Text = "Voir les erreurs ou les avertissements";
                this.btnContinue.Text = "Continuer";
            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("SP"))
            {
                this.chkViewErrLog.Text = "Ver errores y advertencias";
                this.btnContinue.Text = "Continuar";
            }

        }
        /// <summary>
        /// Stores the StringBuilder reference itself, so text appended to it later still reaches
        /// the log file and the viewer when Continue is clicked.
        /// </summary>
        public frmSCLMsgDialog(string strMessageContent, StringBuilder strErrorContent)
        {
            this.InitializeComponent();
            if (GStaticVars.sSelectedLanguageVal.Equals("EN"))
            {
                this.chkViewErrLog.Text = "View Errors or warnings";
                this.btnContinue.Text = "Continue";
            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("PG"))
            {
                this.chkViewErrLog.Text = "Exibir erro na waring";
                this.btnContinue.Text = "continuar";
            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("FR"))
            {
                this.chkViewErrLog.Text = "Voir les erreurs ou les avertissements";
                this.btnContinue.Text = "Continuer";
            }
            else if (GStaticVars.sSelectedLanguageVal.Equals("SP"))
            {
                this.chkViewErrLog.Text = "Ver errores y advertencias";
                this.btnContinue.Text = "Continuar";
            }
            strMessageText = strMessageContent;
            strErrLogDetails = strErrorContent;
        }

        private void frmSCLMsgDialog_Load(object sender, EventArgs e)
        {
            lblErrorDesc.Text = strMessageText.ToString();
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkViewErrLog.Checked)
                {
                    if (!Directory.Exists(GStaticVars.AppDataPath + "\\IEC61850"))
                        Directory.CreateDirectory(GStaticVars.AppDataPath + "\\IEC61850");

                    // Any earlier log is deleted first, so the file holds only this dialog's
                    // details.
                    string strFileName = GStaticVars.AppDataPath + "\\IEC61850\\ErrorLogFile.log";
                    if (File.Exists(strFileName))
                    {
                        File.Delete(strFileName);
                    }
                    StreamWriter writer = new StreamWriter(strFileName);
                    writer.AutoFlush = true;
                    writer.Write(strErrLogDetails.ToString());
                    writer.Flush();
                    writer.Close();
                    writer.Dispose();
                    // The dialog hides before the viewer opens modally, so only the viewer is
                    // visible until the user closes it. Close below then runs.
                    this.Hide();
                    frmViewDomainConfigLog frmViewErrLog = new frmViewDomainConfigLog(strErrLogDetails);
                    frmViewErrLog.TopMost = true;
                    frmViewErrLog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            // Runs after the try block whether the box was ticked, unticked, or an error was
            // logged, so Continue ends the dialog in each of these cases.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSCLMsgDialog));
            this.btnContinue = new Button();
            this.chkViewErrLog = new CheckBox();
            this.lblErrorDesc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new Point(74, 118);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(144, 30);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            // 
            // chkViewErrLog
            // 
            this.chkViewErrLog.AutoSize = true;
            this.chkViewErrLog.Location = new Point(15, 95);
            this.chkViewErrLog.Name = "chkViewErrLog";
            this.chkViewErrLog.Size = new Size(136, 17);
            this.chkViewErrLog.TabIndex = 1;
            this.chkViewErrLog.Text = "View Errors or warnings";
            this.chkViewErrLog.UseVisualStyleBackColor = true;
            // 
            // lblErrorDesc
            // 
            this.lblErrorDesc.AutoSize = true;
            this.lblErrorDesc.Location = new Point(12, 21);
            this.lblErrorDesc.Name = "lblErrorDesc";
            this.lblErrorDesc.Size = new Size(33, 13);
            this.lblErrorDesc.TabIndex = 2;
            this.lblErrorDesc.Text = "Label";
            // 
            // frmSCLMsgDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 160);
            this.Controls.Add(this.lblErrorDesc);
            this.Controls.Add(this.chkViewErrLog);
            this.Controls.Add(this.btnContinue);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSCLMsgDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "GOOSE Message";
            this.Load += new EventHandler(this.frmSCLMsgDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
