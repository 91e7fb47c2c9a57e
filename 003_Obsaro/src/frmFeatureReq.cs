/*
 * Shows the caller's feature tree with check boxes and turns it into an XML feature list. The list
 * goes either to a temp file that is shown and mailed, or to a file the user picks. Both XML
 * buttons write a FeatureList root with a date attribute and call fillFeature_Xml, which walks the
 * tree recursively and sets each leaf's check from LicenseKey.FeatureList. Sending needs a chosen
 * .bin file, valid addresses and a valid port, and runs asynchronously. The message and smtp
 * fields are shared between the send click and smtp_SendCompleted, which disposes them and
 * re-enables the button.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Net.Mail;
using LicenseMan;

namespace Obsaro
{
    public partial class frmFeatureReq : Form
    {
        /// <summary>
        /// Root node passed in by the caller; it is both displayed in treeFeatureList and walked to
        /// build the XML, so leaf check states set during generation show in the tree.
        /// </summary>
        TreeNode lTreeNode;

        /// <summary>
        /// Held as fields, not locals, so the completion handler can dispose them after the
        /// asynchronous send ends.
        /// </summary>
        MailMessage message;
        SmtpClient smtp;

        /// <summary>
        /// The node is only stored here; it is added to the tree view in Load, after
        /// InitializeComponent has created the controls.
        /// </summary>
        public frmFeatureReq(TreeNode mTreeNode)
        {
            lTreeNode = mTreeNode;
            InitializeComponent();
        }

        private void frmFeatureReq_Load(object sender, EventArgs e)
        {
            
            // The passed node becomes the single top-level node, and ExpandAll makes every feature
            // leaf visible.
            treeFeatureList.Nodes.Add(lTreeNode);
            treeFeatureList.ExpandAll();
        }

        /// <summary>
        /// Writes the XML to a fixed temp file, overwriting any earlier one, and then shows that
        /// file's text in the read-only message box.
        /// </summary>
        private void btnGenXML_Click(object sender, EventArgs e)
        {
            DateTime timestamp;
            timestamp = new DateTime();
            timestamp = DateTime.Now;
            // In a custom format string the T is not a specifier, so it is copied literally
            // between the date and the 24-hour time; no time zone is written.
            string date = string.Format("{0:yyyy-MM-ddTHH:mm:ss}", timestamp);
            string sXMLPath = Path.GetTempPath() + "\\" +"eMailData.xml";
            // The stream is opened before the try, so a failure to open the file is not handled by
            // the catch below.
            FileStream fs = new FileStream(sXMLPath, FileMode.Create);
            try
            {
                // Disposing the writer also closes fs, so the file is complete and released before
                // it is read back below.
                using (XmlTextWriter w = new XmlTextWriter(fs, System.Text.Encoding.UTF8))
                {
                    w.Formatting = Formatting.Indented;
                    w.WriteStartDocument();
                    w.WriteStartElement("FeatureList");
                    // The application attribute differs from the one written by btnFileGen_Click.
                    w.WriteAttributeString("application", "GOOSE V4.0");
                    w.WriteAttributeString("date", date);

                    // Only the root's children are written inside FeatureList; the root node
                    // itself produces no element.
                    fillFeature_Xml(lTreeNode, w);

                    w.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // Removes the partial file and clears the message box, so an incomplete list is
                // neither shown nor found by a later send.
                File.Delete(sXMLPath);
                txtMessageBox.Text = "";
                MessageBox.Show(ex.Message, "GOOSE Configurator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (StreamReader objRead = new StreamReader(sXMLPath))
            {
                txtMessageBox.Text = objRead.ReadToEnd();
            }

        }

        /// <summary>
        /// Each tagged child is a feature leaf, and its Tag is a 1-based index into
        /// LicenseKey.FeatureList. For example, Tag 3 reads FeatureList[2] and is written as an
        /// element named after the node with Checked and text 3. Untagged children become group
        /// elements and are recursed into. The children of tagged nodes are never visited.
        /// </summary>
        private void fillFeature_Xml (TreeNode lTreeNode, XmlTextWriter lXmlWriter)
        {

            try
            {
                // With an empty feature list, nothing is written at any level, leaving the
                // FeatureList element empty.
                if (LicenseMan.LicenseKey.FeatureList.Count > 0)
                {
                    foreach (TreeNode node in lTreeNode.Nodes)
                    {
                        if (node.Tag != null)
                        {
                            // Replaces any check mark the user set on this leaf with the licensed
                            // state.
                            node.Checked = LicenseMan.LicenseKey.FeatureList[Convert.ToInt32(node.Tag) - 1];
                            // node.Text becomes the element name, so it must be a valid XML name.
                            // Otherwise this throws; the catch below logs it and passes it on, so
                            // the caller deletes the unfinished file and shows the error.
                            lXmlWriter.WriteStartElement(node.Text);
                            lXmlWriter.WriteAttributeString("Checked", node.Checked.ToString());
                            // The element text is the Tag number, so the receiver can map the
                            // entry back to its FeatureList index.
                            lXmlWriter.WriteString(node.Tag.ToString());
                            lXmlWriter.WriteEndElement();
                        }
                        else
                        {
                            // A group element is closed once its children are written.
                            lXmlWriter.WriteStartElement(node.Text);

                            // An untagged node with no children still produces an empty element.
                            if (node.Nodes.Count > 0)
                            {
                                fillFeature_Xml(node, lXmlWriter);
                            }
                            lXmlWriter.WriteEndElement();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Each recursion level logs and rethrows, so one failure is logged once per
                // nesting level on its way up.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// The shared flag blocks a second file dialog while one is open. Whatever the dialog
        /// returns, including an empty string, replaces the path text.
        /// </summary>
        private void btnAttachment_Click(object sender, EventArgs e)
        {

            if (GStaticVars._isFileDialogOpened)
            {
                return;
            }
            GStaticVars._isFileDialogOpened = true;
            txtFilePath.Text = DialogBoxHelper.OpenFileDialog("License files (*.bin)|*.bin");
            GStaticVars._isFileDialogOpened = false;

        }

        bool IsValidEmail(string strEmailID)
        {
            bool isMatch = System.Text.RegularExpressions.Regex.IsMatch(strEmailID,
            @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return isMatch;
        }

        private void btnSendMail_Click(object sender, EventArgs e)
        {
            try
            {
                // The placeholder text from the designer counts as no attachment chosen.
                if (txtFilePath.Text == "Attach current license (bin) file with mail" || txtFilePath.Text == "")
                {
                    string msg = "Enter attach the current license file";
                    try
                    {
                        // The English text is the fallback; any failure to load the localized
                        // string is swallowed.
                        string strResFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager res_man = new System.Resources.ResourceManager(strResFile, typeof(frmParent).Assembly);
                        msg = res_man.GetString("frmSubstationMethodsString3");
                    }
                    catch
                    {}
                    MessageBox.Show(msg, "GOOSE Configurator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Stored in the field so that both the catch and smtp_SendCompleted can dispose
                // it.
                message = new MailMessage();
                if (IsValidEmail(txtFromeMail.Text))
                {
                    message.From = new MailAddress(txtFromeMail.Text);
                }
                else
                {
                    string lMsg = "Enter a valid From Email ID";
                    try
                    {
                        string lResourceFile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                        System.Resources.ResourceManager lRes_man = new System.Resources.ResourceManager(lResourceFile, typeof(frmParent).Assembly);
                        lMsg = lRes_man.GetString("frmSubstationMethodsString4");
                    }
                    catch
                    {}
                    MessageBox.Show(lMsg, "GOOSE Configurator", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtFromeMail.Focus();
                    return;
                }
                if (IsValidEmail(txtToeMail.Text))
                {
                    message.To.Add(txtToeMail.Text);
                }
                else
                {
                    MessageBox.Show("Enter a valid To Email ID", "GOOSE Configurator", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtToeMail.Focus();
                    return;
                }

                message.Subject = txtSubject.Text;

                message.Body = "Hi, " + "\n Please verify the attached license (bin) file and attached xml file with required features." + "\n The node attribute Checked = true are the selected features";

                // Both attachments are added only when the chosen file exists; otherwise the mail
                // is sent without any.
                if (txtFilePath.Text.Length > 0 && File.Exists(txtFilePath.Text))
                {
                    message.Attachments.Add(new Attachment(txtFilePath.Text));
                    // This path must be built the same way as in btnGenXML. If the XML was not
                    // generated first, the Attachment constructor throws and the catch reports
                    // the error.
                    message.Attachments.Add(new Attachment(Path.GetTempPath() + "\\" + "eMailData.xml"));
                }

                // The host name is used as typed; only the port is checked.
                smtp = new SmtpClient(txtSMTPClient.Text);
                if (IsValidPort(txtSMTPPort.Text))
                {
                    smtp.Port = Convert.ToInt32(txtSMTPPort.Text);
                }
                else
                {
                    MessageBox.Show("Enter a valid From SMTP Port", "GOOSE Configurator", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    message.Dispose();
                    txtSMTPPort.Focus();
                    return;
                }
                // SSL is always requested, whatever port is entered.
                smtp.EnableSsl = true;
                // Stays disabled until smtp_SendCompleted runs, so a second click cannot replace
                // message and smtp while a send is in progress.
                btnSendMail.Enabled = false;

                smtp.Credentials = new System.Net.NetworkCredential(txtUserID.Text, txtPassword.Text);
                // The subject is passed as the user state token; the completion handler does not
                // read it.
                smtp.SendAsync(message, message.Subject);

                // SendAsync raises its completion on the form's UI thread through the message
                // loop, so this handler is attached before it can be invoked.
                smtp.SendCompleted += new SendCompletedEventHandler(smtp_SendCompleted);


            }
            catch (Exception ex)
            {
                // Disposes whatever was created before the failure and re-enables the button so
                // the user can retry.
                if (message != null)
                {
                    message.Dispose();
                }
                if (smtp != null)
                {
                    smtp.Dispose();
                }
                btnSendMail.Enabled = true;
                MessageBox.Show(ex.Message, "GOOSE Configurator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        bool IsValidPort(string strPort)
        {
            // The pattern matches one or more digits, and the value must be a valid port number.
            bool isMatch = System.Text.RegularExpressions.Regex.IsMatch(strPort,
            @"^[0-9]+$");
            int lPort;
            // Examples: "70000" passes the digit pattern but exceeds MaxPort (65535); "0" fails
            // the > 0 test; a digit string too long for an int fails TryParse instead of throwing.
            isMatch = isMatch && int.TryParse(strPort, out lPort) && lPort > 0 && lPort <= System.Net.IPEndPoint.MaxPort;
            return isMatch;
        }

        /// <summary>
        /// Runs once per send, on success or error. Disposing the message releases the attachment
        /// files, so the .bin and the temp XML can be opened again.
        /// </summary>
        private void smtp_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else
            {
                MessageBox.Show("Email sent sucessfully!");
            }

            message.Dispose();
            smtp.Dispose();
            btnSendMail.Enabled = true;
        }

        /// <summary>
        /// Builds the same XML as btnGenXML_Click but writes it to the chosen save path and does
        /// not read it back. An empty path is rejected before any file is touched.
        /// </summary>
        private void btnFileGen_Click(object sender, EventArgs e)
        {
            DateTime timestamp;
            timestamp = new DateTime();
            timestamp = DateTime.Now;
            string date = string.Format("{0:yyyy-MM-ddTHH:mm:ss}", timestamp);
            string sXMLPath = "";

            if (txtSaveFile.Text == "")
            {
                MessageBox.Show("Enter a valid save file path", "GOOSE Configurator", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            sXMLPath = txtSaveFile.Text;

            // As in btnGenXML_Click, an error while opening the file is not handled by the catch
            // below.
            FileStream fs = new FileStream(sXMLPath, FileMode.Create);
            try
            {
                using (XmlTextWriter w = new XmlTextWriter(fs, System.Text.Encoding.UTF8))
                {
                    w.Formatting = Formatting.Indented;
                    w.WriteStartDocument();
                    w.WriteStartElement("FeatureList");
                    w.WriteAttributeString("application", "GOOSE Configurator");
                    w.WriteAttributeString("date", date);

                    fillFeature_Xml(lTreeNode, w);

                    w.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // Deletes the partial output so no truncated XML is left at the chosen path.
                File.Delete(sXMLPath);
                MessageBox.Show(ex.Message, "GOOSE Configurator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Opens the save dialog in the last saved folder. If reading that setting fails, the error
        /// is logged and the start folder stays empty. A null or empty result, such as a cancel,
        /// keeps the previous path.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string lSSLFileName = "";
            string lSSLXMLFileFilter = ".xml|*.xml";
            string lLastSaveDirectory = "";

            try
            {
                lLastSaveDirectory = GStaticVars.sLastSavedFolder;
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }

            lSSLFileName = DialogBoxHelper.SaveFileDialog(lLastSaveDirectory, lSSLXMLFileFilter);

            if (lSSLFileName != null && lSSLFileName.Length != 0)
            {
                txtSaveFile.Text = lSSLFileName;
            }
        }
    }
}
