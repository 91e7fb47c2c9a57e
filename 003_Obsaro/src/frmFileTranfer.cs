/*
 * Lets the user browse a local folder and a remote FTP folder side by side, and copy or delete
 * files between them through FtpWebRequest. The constructor loads the saved IED entries into the
 * combo box and lists the local folder. Picking an entry fills the server, user, password and path
 * boxes. Each FTP call builds its address with FtpUri and its request with CreateRequest from the
 * current text box values, so edits apply to the next action without reconnecting. Connect lists
 * the remote folder and, when that succeeds, saves the entry; each copy or delete that runs ends
 * by relisting the side it changed.
 */
namespace Obsaro
{
    using Obsaro.Class;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    /// <summary>
    /// File transfer with an IED's FTP server (the FTP page of the Files tab): the local folder
    /// on the left, the IED's folder on the right, with copy and delete both ways. The IEDs'
    /// FTP settings are kept in IEDFTPDetails.cfg (name, server, user, password, path); a
    /// server that connects is added to it.
    /// </summary>
    public class frmFileTranfer : Form
    {
        private IContainer components = null;
        private TableLayoutPanel tblMain;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.Label lblIED;
        private ComboBox cmbIED;
        private System.Windows.Forms.Label lblServer;
        private TextBox txtServer;
        private System.Windows.Forms.Label lblUser;
        private TextBox txtUser;
        private System.Windows.Forms.Label lblPassword;
        private TextBox txtPassword;
        private GlassButton btnConnect;
        private System.Windows.Forms.Label lblLocalPath;
        private TextBox txtLocalPath;
        private System.Windows.Forms.Label lblFTPPath;
        private TextBox txtFTPPath;
        private ListView lstLocal;
        private ListView lstFTP;
        private FlowLayoutPanel pnlButtons;
        private GlassButton btnCopyToFTP;
        private GlassButton btnCopyfromFTP;
        private GlassButton btnDeleteFromFTP;
        private GlassButton btnDeleteFromLocal;
        private GlassButton btnRefresh;
        private System.Windows.Forms.Label lblStatus;

        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Holds the saved entries keyed by IED name; it fills the combo box at startup, and
        /// SaveConnection adds to it so a server is not saved twice.
        /// </summary>
        private IEDFTPDetails m_IEDFTPDetails = new IEDFTPDetails();

        private string sConnectFailedMsg = "Cannot connect to FTP";
        private string sCopyingMsg = "Copying files...";

        public frmFileTranfer(GlobalVariables GlobalVars)
        {
            m_GlobalVars = GlobalVars;
            // The controls must exist before the local path box is set and the lists are filled
            // below.
            InitializeComponent();
            txtLocalPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // If the saved entries cannot be read, the error is only logged and the form opens
            // with whatever DictIED holds, possibly nothing.
            try
            {
                m_IEDFTPDetails.GetIEDFTPDetails();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            foreach (string iedName in m_IEDFTPDetails.DictIED.Keys)
            {
                cmbIED.Items.Add(iedName);
            }
            FillLocalFiles();
        }

        private void cmbIED_SelectedIndexChanged(object sender, EventArgs e)
        {
            IEDFTPDetail detail;
            // The lookup uses the combo text; text that matches no saved name leaves the four
            // boxes unchanged.
            if (m_IEDFTPDetails.DictIED.TryGetValue(cmbIED.Text, out detail))
            {
                txtServer.Text = detail.strFTPServer;
                txtUser.Text = detail.strFTPUser;
                txtPassword.Text = detail.strFTPPassword;
                txtFTPPath.Text = detail.strFTPPath;
            }
        }

        private string FtpUri(string fileName)
        {
            string path = txtFTPPath.Text.Trim().Trim('/');
            return "ftp://" + txtServer.Text.Trim() + "/" + (path.Length > 0 ? path + "/" : "") + fileName;
        }

        private FtpWebRequest CreateRequest(string uri, string method)
        {
            // A new request is built for every operation because an FtpWebRequest serves only one
            // call. Binary mode keeps file bytes unchanged in transfer, and passive mode has the
            // client open the data connection.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Credentials = new NetworkCredential(txtUser.Text.Trim(), txtPassword.Text);
            request.UseBinary = true;
            request.UsePassive = true;
            return request;
        }

        private void FillLocalFiles()
        {
            // The list is cleared first, so a missing folder or a read error leaves it empty
            // rather than stale.
            lstLocal.Items.Clear();
            try
            {
                if (!Directory.Exists(txtLocalPath.Text))
                {
                    return;
                }
                foreach (string file in Directory.GetFiles(txtLocalPath.Text))
                {
                    FileInfo info = new FileInfo(file);
                    ListViewItem item = new ListViewItem(info.Name);
                    // The sub-items follow the column order Name, Size (in bytes), Modified set up
                    // by InitList.
                    item.SubItems.Add(info.Length.ToString());
                    item.SubItems.Add(info.LastWriteTime.ToString());
                    lstLocal.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private bool FillFTPFiles()
        {
            lstFTP.Items.Clear();
            try
            {
                // The listing is read one name per line from the folder address; blank lines are
                // skipped, and Path.GetFileName keeps only the last part of any name the server
                // returns with a directory prefix.
                FtpWebRequest request = CreateRequest(FtpUri(""), WebRequestMethods.Ftp.ListDirectory);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim().Length > 0)
                        {
                            lstFTP.Items.Add(new ListViewItem(Path.GetFileName(line.Trim())));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The returned flag lets Connect decide whether to save the entry; on failure the
                // reason is shown in the status label.
                lblStatus.Text = sConnectFailedMsg + ": " + ex.Message;
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return false;
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (FillFTPFiles())
                {
                    lblStatus.Text = "Connected to " + txtServer.Text.Trim();
                    SaveConnection();
                }
            }
            finally
            {
                // The cursor is restored in finally, so it does not stay busy if listing or saving
                // throws.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A server that connected is kept in IEDFTPDetails.cfg under the IED name (the server
        /// address when no name is given), unless that name is already there.
        /// </summary>
        private void SaveConnection()
        {
            try
            {
                // Nothing is written when the name is already present, so connecting again to a
                // saved entry leaves the file alone.
                string iedName = cmbIED.Text.Trim().Length > 0 ? cmbIED.Text.Trim() : txtServer.Text.Trim();
                if (m_IEDFTPDetails.DictIED.ContainsKey(iedName))
                {
                    return;
                }
                IEDFTPDetail detail = new IEDFTPDetail();
                detail.strIEDName = iedName;
                detail.strFTPServer = txtServer.Text.Trim();
                detail.strFTPUser = txtUser.Text.Trim();
                detail.strFTPPassword = txtPassword.Text;
                detail.strFTPPath = txtFTPPath.Text.Trim();
                // One comma-separated line is appended in the order name, server, user, password,
                // path. The dictionary and combo box are updated only after the write succeeds, so
                // a failed write is simply retried on the next connect.
                File.AppendAllText(GStaticVars.AppDataPath + @"\IEDFTPDetails.cfg", string.Join(",", new string[] { detail.strIEDName, detail.strFTPServer, detail.strFTPUser, detail.strFTPPassword, detail.strFTPPath }) + Environment.NewLine);
                m_IEDFTPDetails.DictIED.Add(iedName, detail);
                cmbIED.Items.Add(iedName);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnCopyToFTP_Click(object sender, EventArgs e)
        {
            lblStatus.Text = sCopyingMsg;
            // Refresh paints the status text at once, because the transfers below block the UI
            // thread until they finish.
            lblStatus.Refresh();
            foreach (ListViewItem item in lstLocal.SelectedItems)
            {
                try
                {
                    FtpWebRequest request = CreateRequest(FtpUri(item.Text), WebRequestMethods.Ftp.UploadFile);
                    // The whole file is read into memory so ContentLength can be set before the
                    // upload stream is opened.
                    byte[] content = File.ReadAllBytes(Path.Combine(txtLocalPath.Text, item.Text));
                    request.ContentLength = content.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(content, 0, content.Length);
                    }
                    // The server's reply to the upload arrives only through GetResponse, so a
                    // rejected transfer throws here and is reported for that file alone while the
                    // loop goes on.
                    using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    {
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to copy " + item.Text + ": " + ex.Message, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            FillFTPFiles();
            lblStatus.Text = "";
        }

        private void btnCopyfromFTP_Click(object sender, EventArgs e)
        {
            lblStatus.Text = sCopyingMsg;
            lblStatus.Refresh();
            foreach (ListViewItem item in lstFTP.SelectedItems)
            {
                try
                {
                    string localFile = Path.Combine(txtLocalPath.Text, item.Text);
                    // Declining the overwrite skips only this file; the remaining selected files
                    // are still copied.
                    if (File.Exists(localFile) && MessageBox.Show("The file " + item.Text + " already exists. Do you want to overwrite it?", frmParent.WarningMsgMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        continue;
                    }
                    FtpWebRequest request = CreateRequest(FtpUri(item.Text), WebRequestMethods.Ftp.DownloadFile);
                    // The local file is created only after the server has answered the request, so
                    // a failed request leaves an existing local copy untouched.
                    using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    using (Stream stream = response.GetResponseStream())
                    using (FileStream file = File.Create(localFile))
                    {
                        stream.CopyTo(file);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to copy " + item.Text + ": " + ex.Message, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            FillLocalFiles();
            lblStatus.Text = "";
        }

        private void btnDeleteFromFTP_Click(object sender, EventArgs e)
        {
            // A single confirmation covers all selected files, and nothing is asked when none are
            // selected.
            if (lstFTP.SelectedItems.Count == 0 || MessageBox.Show("Delete the selected files from FTP?", frmParent.WarningMsgMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            foreach (ListViewItem item in lstFTP.SelectedItems)
            {
                try
                {
                    FtpWebRequest request = CreateRequest(FtpUri(item.Text), WebRequestMethods.Ftp.DeleteFile);
                    // GetResponse sends the delete command, and the empty block only disposes the
                    // reply; a failure is reported and the loop moves to the next file.
                    using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    {
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to delete " + item.Text + ": " + ex.Message, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            FillFTPFiles();
        }

        private void btnDeleteFromLocal_Click(object sender, EventArgs e)
        {
            // Files are removed directly with File.Delete; a file that cannot be deleted is
            // reported, and the rest are still tried.
            if (lstLocal.SelectedItems.Count == 0 || MessageBox.Show("Delete the selected local files?", frmParent.WarningMsgMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            foreach (ListViewItem item in lstLocal.SelectedItems)
            {
                try
                {
                    File.Delete(Path.Combine(txtLocalPath.Text, item.Text));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to delete " + item.Text + ": " + ex.Message, frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            FillLocalFiles();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FillLocalFiles();
            // The remote list is skipped when no server is entered, since FtpUri would otherwise
            // build an address with no host.
            if (txtServer.Text.Trim().Length > 0)
            {
                FillFTPFiles();
            }
        }

        private void txtLocalPath_Leave(object sender, EventArgs e)
        {
            // The local list is refreshed when focus leaves the path box, so a typed folder takes
            // effect without pressing Refresh.
            FillLocalFiles();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void InitLabel(System.Windows.Forms.Label label, string name, string text)
        {
            label.BackColor = Color.Transparent;
            label.Dock = DockStyle.Fill;
            label.Name = name;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
        }

        private static void InitButton(GlassButton button, string name, string text, EventHandler handler)
        {
            button.Name = name;
            button.Size = new Size(130, 28);
            button.Text = text;
            button.Click += handler;
        }

        /// <summary>
        /// Details view is required for the columns to show; each column starts 160 pixels wide,
        /// and full row selection lets a click anywhere on a row select that file.
        /// </summary>
        private static void InitList(ListView list, string name, params string[] columns)
        {
            list.Dock = DockStyle.Fill;
            list.FullRowSelect = true;
            list.Name = name;
            list.UseCompatibleStateImageBehavior = false;
            list.View = View.Details;
            foreach (string column in columns)
            {
                list.Columns.Add(column, 160);
            }
        }

        /// <summary>
        /// The top band alternates fixed-width label columns with four 25 percent field columns
        /// that share the remaining width. The main grid puts the connection band, the path row,
        /// the two lists, the buttons and the status line in five rows, with only the list row
        /// stretching. Layout is suspended while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblMain = new TableLayoutPanel();
            this.gradientTableLayoutPanel1 = new GradientTableLayoutPanel();
            this.lblIED = new System.Windows.Forms.Label();
            this.cmbIED = new ComboBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new TextBox();
            this.btnConnect = new GlassButton();
            this.lblLocalPath = new System.Windows.Forms.Label();
            this.txtLocalPath = new TextBox();
            this.lblFTPPath = new System.Windows.Forms.Label();
            this.txtFTPPath = new TextBox();
            this.lstLocal = new ListView();
            this.lstFTP = new ListView();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnCopyToFTP = new GlassButton();
            this.btnCopyfromFTP = new GlassButton();
            this.btnDeleteFromFTP = new GlassButton();
            this.btnDeleteFromLocal = new GlassButton();
            this.btnRefresh = new GlassButton();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tblMain.SuspendLayout();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTableLayoutPanel1 (connection settings)
            // 
            this.gradientTableLayoutPanel1.ColumnCount = 9;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.gradientTableLayoutPanel1.Controls.Add(this.lblIED, 0, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.cmbIED, 1, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblServer, 2, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.txtServer, 3, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblUser, 4, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.txtUser, 5, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.lblPassword, 6, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.txtPassword, 7, 0);
            this.gradientTableLayoutPanel1.Controls.Add(this.btnConnect, 8, 0);
            this.gradientTableLayoutPanel1.Dock = DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = Color.FromArgb(157, 185, 235);
            this.gradientTableLayoutPanel1.GradientSecondColor = Color.WhiteSmoke;
            this.gradientTableLayoutPanel1.Margin = new Padding(0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            InitLabel(this.lblIED, "lblIED", "IED");
            this.cmbIED.Dock = DockStyle.Fill;
            this.cmbIED.Name = "cmbIED";
            this.cmbIED.SelectedIndexChanged += new EventHandler(this.cmbIED_SelectedIndexChanged);
            InitLabel(this.lblServer, "lblServer", "Server");
            this.txtServer.Dock = DockStyle.Fill;
            this.txtServer.Name = "txtServer";
            InitLabel(this.lblUser, "lblUser", "User");
            this.txtUser.Dock = DockStyle.Fill;
            this.txtUser.Name = "txtUser";
            InitLabel(this.lblPassword, "lblPassword", "Password");
            this.txtPassword.Dock = DockStyle.Fill;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            InitButton(this.btnConnect, "btnConnect", "Connect", new EventHandler(this.btnConnect_Click));
            this.btnConnect.Dock = DockStyle.Fill;
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 4;
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblMain.Controls.Add(this.gradientTableLayoutPanel1, 0, 0);
            this.tblMain.SetColumnSpan(this.gradientTableLayoutPanel1, 4);
            this.tblMain.Controls.Add(this.lblLocalPath, 0, 1);
            this.tblMain.Controls.Add(this.txtLocalPath, 1, 1);
            this.tblMain.Controls.Add(this.lblFTPPath, 2, 1);
            this.tblMain.Controls.Add(this.txtFTPPath, 3, 1);
            this.tblMain.Controls.Add(this.lstLocal, 0, 2);
            this.tblMain.SetColumnSpan(this.lstLocal, 2);
            this.tblMain.Controls.Add(this.lstFTP, 2, 2);
            this.tblMain.SetColumnSpan(this.lstFTP, 2);
            this.tblMain.Controls.Add(this.pnlButtons, 0, 3);
            this.tblMain.SetColumnSpan(this.pnlButtons, 4);
            this.tblMain.Controls.Add(this.lblStatus, 0, 4);
            this.tblMain.SetColumnSpan(this.lblStatus, 4);
            this.tblMain.Dock = DockStyle.Fill;
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 5;
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            InitLabel(this.lblLocalPath, "lblLocalPath", "Local folder");
            this.txtLocalPath.Dock = DockStyle.Fill;
            this.txtLocalPath.Name = "txtLocalPath";
            this.txtLocalPath.Leave += new EventHandler(this.txtLocalPath_Leave);
            InitLabel(this.lblFTPPath, "lblFTPPath", "FTP folder");
            this.txtFTPPath.Dock = DockStyle.Fill;
            this.txtFTPPath.Name = "txtFTPPath";
            InitList(this.lstLocal, "lstLocal", "Name", "Size", "Modified");
            InitList(this.lstFTP, "lstFTP", "Name");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCopyToFTP);
            this.pnlButtons.Controls.Add(this.btnCopyfromFTP);
            this.pnlButtons.Controls.Add(this.btnDeleteFromFTP);
            this.pnlButtons.Controls.Add(this.btnDeleteFromLocal);
            this.pnlButtons.Controls.Add(this.btnRefresh);
            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.Name = "pnlButtons";
            InitButton(this.btnCopyToFTP, "btnCopyToFTP", "Copy to FTP", new EventHandler(this.btnCopyToFTP_Click));
            InitButton(this.btnCopyfromFTP, "btnCopyfromFTP", "Copy from FTP", new EventHandler(this.btnCopyfromFTP_Click));
            InitButton(this.btnDeleteFromFTP, "btnDeleteFromFTP", "Delete from FTP", new EventHandler(this.btnDeleteFromFTP_Click));
            InitButton(this.btnDeleteFromLocal, "btnDeleteFromLocal", "Delete from local", new EventHandler(this.btnDeleteFromLocal_Click));
            InitButton(this.btnRefresh, "btnRefresh", "Refresh", new EventHandler(this.btnRefresh_Click));
            InitLabel(this.lblStatus, "lblStatus", "");
            // 
            // frmFileTranfer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 560);
            this.Controls.Add(this.tblMain);
            this.Name = "frmFileTranfer";
            this.Text = "File Transfer";
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
