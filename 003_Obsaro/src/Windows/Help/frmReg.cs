/*
 * Shows a registration dialog that derives a machine serial key from the network adapters'
 * hardware addresses and accepts a license key in return. On load, GetMacAddress fills
 * arrMacAddress and XORMacAddress turns each address into a hex serial part, shown in txtXorResult
 * for copying. The Register button hands the entered text to LicenseMan.LicenseKey.ApplyLicense
 * and, on success, saves it to sKey.lic and closes with OK. A second path, IsNewLicenseValid
 * feeding writeFile, matches key segments against the adapter-derived values, checks a start/end
 * range carried in the key against the clock, and rewrites an XML file at strFilePath.
 * XORMacAddress reads arrMacAddress, so GetMacAddress must run first.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro.Windows.Help
{
    public partial class frmReg : Form
    {
        #region Variables
        /// <summary>
        /// Distinct hardware-address hex strings of the adapters kept by GetMacAddress; read by
        /// XORMacAddress.
        /// </summary>
        ArrayList arrMacAddress = new ArrayList();
        /// <summary>
        /// Uppercase hex values from XORMacAddress's return list, refreshed by IsNewLicenseValid
        /// and matched against key segments.
        /// </summary>
        ArrayList arrXorResults = new ArrayList();
        String strFilePath = @"C:\ProgramData\Windows32\Win32.dob";
        XmlDocument xMLDoc;
        GlobalVariables mGlobalVariables;
        /// <summary>
        /// Serial text shown to the user: one lowercase hex part per address, joined with " - ".
        /// </summary>
        string m_strSerialKey = "";
        /// <summary>
        /// Lets writeFile show its date-range error box only once per form instance.
        /// </summary>
        bool _fisrtshow = true;
        #endregion
        public frmReg(GlobalVariables gVariables)
        {
            InitializeComponent();
            mGlobalVariables = gVariables;
        }

        private void frmReg_Load(object sender, EventArgs e)
        {
            // Order matters: XORMacAddress works from the list this call fills.
            GetMacAddress();
            // Only the serial-key side effect is used here; the returned list is discarded.
            XORMacAddress();
            txtXorResult.Text = m_strSerialKey;

        }

        #region Functions
        public void GetMacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {

                // Skips loopback and tunnel types, adapters whose description mentions Virtual or
                // Pseudo, empty addresses, and addresses already in the list, so each kept address
                // is unique.
                if (nic.NetworkInterfaceType.ToString() != "Loopback" && nic.NetworkInterfaceType.ToString() != "Tunnel" && !nic.Description.Contains("Virtual") && !nic.Description.Contains("Pseudo") && nic.GetPhysicalAddress().ToString() != "" && !arrMacAddress.Contains(nic.GetPhysicalAddress().ToString()))
                { arrMacAddress.Add(nic.GetPhysicalAddress().ToString()); }
            }
        }

        public ArrayList XORMacAddress()
        {
            ArrayList arrResults = new ArrayList();
            String magicNo1 = "123456789ABC";
            String magicNo2 = "A1B2C3D4E5F6";
            String magicNo3 = "ABC123456789";
            String magicNo4 = "6F5E4D3C2B1A";
            Int64 intResult;
            // Each constant is a 12-digit hex string parsed base 16; 12 hex digits fit in 48 bits,
            // well within Int64.
            Int64 magicNo1Concert = Convert.ToInt64(magicNo1, 16);
            Int64 magicNo2Concert = Convert.ToInt64(magicNo2, 16);
            Int64 magicNo3Concert = Convert.ToInt64(magicNo3, 16);
            Int64 magicNo4Concert = Convert.ToInt64(magicNo4, 16);

            for (int i = 0; i < arrMacAddress.Count; i++)
            {
                if (arrMacAddress[i].ToString() != "")
                {
                    // An address string such as 001A2B3C4D5E (12 hex digits, no separators) parses
                    // directly as base-16.
                    Int64 arrMacConcert = Convert.ToInt64(arrMacAddress[i].ToString(), 16);//Convert into hex value
                    // The returned value mixes in all four constants, while the displayed serial
                    // part below uses only the first two, so the user sees a different number from
                    // the one later matched.
                    intResult = magicNo1Concert ^ arrMacConcert ^ magicNo2Concert ^ magicNo3Concert ^ magicNo4Concert;
                    // The first part is stored bare and later parts are prefixed with " - ",
                    // giving "a - b - c" for three addresses.
                    if (m_strSerialKey == "")
                    {
                        m_strSerialKey = (magicNo1Concert ^ arrMacConcert ^ magicNo2Concert).ToString("x");
                    }
                    else
                    {
                        m_strSerialKey = m_strSerialKey + " - " + (magicNo1Concert ^ arrMacConcert ^ magicNo2Concert).ToString("x");
                    }
                    // Uppercase "X" here versus lowercase "x" for the serial; matching in
                    // IsNewLicenseValid is case-sensitive against these uppercase strings.
                    arrResults.Add(intResult.ToString("X"));
                }
            }
            return arrResults;
        }

        private bool IsNewLicenseValid(string strLicenseKey)
        {
            bool isLisenseValid = false;
            // When no addresses were collected, arrXorResults keeps its previous contents.
            if (arrMacAddress.Count != 0)
            {
                arrXorResults = XORMacAddress();
            }
            string[] separator1 = { "UID:" };
            var strsplit = strLicenseKey.Split(separator1, StringSplitOptions.None);
            if (strsplit.Length < 1) { return isLisenseValid = false; }
            string[] separator2 = { " - " };
            // Each " - " separated segment of the key is tested; a segment matches if it contains
            // any stored uppercase value anywhere in its text.
            var strsplit2 = strLicenseKey.Split(separator2, StringSplitOptions.None);
            foreach (string strKey in strsplit2)
            {
                for (int i = 0; i < arrXorResults.Count; i++)
                {
                    // On the first match for a segment, the key is written through writeFile and
                    // the inner loop stops; the writeFile result becomes the answer.
                    if (strKey.Contains(arrXorResults[i].ToString()))
                    {
                        isLisenseValid = true;
                        string strKeyBuffer = "";
                        if (writeFile(strLicenseKey, strKeyBuffer))
                        {
                            isLisenseValid = true;
                            break;
                        }
                        else
                        {
                            isLisenseValid = false;
                            break;
                        }
                    }
                }
            }
            return isLisenseValid;

        }
        /// <summary>
        /// Returns the start value and field 1 as "start#field1" when the current time lies within
        /// the key's start/end range, otherwise empty. Fields are separated by ":$:"; field 2 is
        /// the start and field 3 the end, each stored as MMddyy digits times 25.
        /// </summary>
        string getDurationID(string strLicenseKey)
        {
            string[] separator2 = { ":$:" };
            var strLisenceSplitTime = strLicenseKey.Split(separator2, StringSplitOptions.None);
            if (strLisenceSplitTime.Length > 1)
            {
                // Dividing by 25, left-padding to six digits and inserting slashes at positions 2
                // and 5 turns the field back into MM/dd/yy text; parse failures throw and are
                // caught in writeFile.
                Int32 intLDATE = Int32.Parse(strLisenceSplitTime[2]);
                intLDATE = intLDATE / 25;
                string strLDATE = intLDATE.ToString().PadLeft(6, '0');
                strLDATE = strLDATE.Insert(2, "/");
                strLDATE = strLDATE.Insert(5, "/");
                DateTime sLicenseStartDate = DateTime.ParseExact(strLDATE.ToString(), "MM/dd/yy", CultureInfo.CreateSpecificCulture("en-US"));
                intLDATE = 0;
                intLDATE = Int32.Parse(strLisenceSplitTime[3]);
                intLDATE = intLDATE / 25;
                strLDATE = intLDATE.ToString().PadLeft(6, '0');
                strLDATE = strLDATE.Insert(2, "/");
                strLDATE = strLDATE.Insert(5, "/");
                DateTime sLicenseEndDate = DateTime.ParseExact(strLDATE.ToString(), "MM/dd/yy", CultureInfo.CreateSpecificCulture("en-US"));
                if (sLicenseStartDate <= DateTime.Now && DateTime.Now <= sLicenseEndDate)
                {
                    // The start is re-encoded the same way (MMddyy times 25) before joining with
                    // field 1.
                    return (Int32.Parse(sLicenseStartDate.ToString("MMddyy")) * 25) + "#" + strLisenceSplitTime[1].ToString();
                }
                else
                {
                    return "";
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the text between the first "UID:" marker and any following one, or empty when
        /// the key has no marker.
        /// </summary>
        string getUniqueID(string strLicenseKey)
        {
            string[] separator2 = { "UID:" };
            var strLisenceSplitTime = strLicenseKey.Split(separator2, StringSplitOptions.None);
            if (strLisenceSplitTime.Length > 1)
            {
                return strLisenceSplitTime[1].ToString();
            }
            return "";
        }
        /// <summary>
        /// Returns true only when the key's range check passes and the XML file at strFilePath was
        /// recreated and filled; any exception is logged and yields false.
        /// </summary>
        public bool writeFile(string strLicenseKey, string strKeyBuffer)
        {
            bool isLisenceValid = false;
            try
            {
                string strDID = getDurationID(strLicenseKey);
                if (strDID == "")
                {
                    // The message starts in English and is replaced by localized resource strings
                    // when they load; lookup failures keep the English text.
                    if (_fisrtshow)
                    {
                        string message = "License Registration failed. License duration is not matching with system time." + "\n" + "Use a valid license file.";
                        try
                        {
                            string resourcefile = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager rm = new ResourceManager(resourcefile, typeof(frmParent).Assembly);
                            message = rm.GetString("frmMainHelpString13") + "\n" + rm.GetString("frmMainHelpString14");
                        }
                        catch { }
                        MessageBox.Show(message, "Error");
                        _fisrtshow = false;
                    }
                    return isLisenceValid;
                }

                if (!Directory.Exists(@"C:\ProgramData\Windows32"))
                {
                    Directory.CreateDirectory(@"C:\ProgramData\Windows32");
                }
                // An existing file is deleted and replaced by a fresh skeleton, so earlier stored
                // values are not carried over.
                if (File.Exists(strFilePath))
                {
                    try
                    {
                        File.Delete(strFilePath);
                        createBaseXML();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                    }
                }
                else
                {
                    createBaseXML();
                }
                xMLDoc = new XmlDocument();
                // With no resolver, loading does not fetch external entities or DTDs.
                xMLDoc.XmlResolver = null;
                xMLDoc.Load(strFilePath);
                // Matches root elements named Win32 in any namespace; GRIDID has no case, so it
                // stays empty.
                XmlNodeList products = xMLDoc.SelectNodes("/*[local-name()='Win32']");
                foreach (XmlNode productNode in products)
                {
                    foreach (XmlNode node in productNode.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "DID":
                                node.InnerText = strDID;
                                break;
                            case "GUID":
                                node.InnerText = strLicenseKey;
                                break;
                            case "UID":
                                node.InnerText = getUniqueID(strLicenseKey);
                                break;
                        }
                    }
                }
                xMLDoc.Save(strFilePath);
                xMLDoc = null;
                isLisenceValid = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                isLisenceValid = false;
            }
            return isLisenceValid;
        }

        /// <summary>
        /// Writes the skeleton writeFile fills: a Win32 root with DID, GRIDID, GUID and UID
        /// children; the GUID placeholder is overwritten with the full key. Write errors are logged
        /// only, so the following Load in writeFile fails and is caught there.
        /// </summary>
        void createBaseXML()
        {
            try
            {
                using (XmlWriter w = XmlWriter.Create(strFilePath))
                {
                    w.WriteStartDocument();
                    w.WriteStartElement("Win32"); // start
                    w.WriteElementString("DID", "");
                    w.WriteElementString("GRIDID", "");
                    w.WriteElementString("GUID", "123a-bcd4-e567");
                    w.WriteElementString("UID", "");
                    w.WriteEndElement();
                    w.Flush();
                    w.WriteEndDocument();
                }
            }
            catch (Exception exw)
            {
                LogUtils.Instance.WriteToLog(exw.Message + "\t" + exw.StackTrace);
            }
        }
        #endregion

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Selecting the text gives visible feedback of what was copied.
            txtXorResult.SelectAll();
            Clipboard.SetText(txtXorResult.Text);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // A shared static flag keeps a second file dialog from opening while one is already
            // shown; it is cleared after the dialog returns.
            if (GStaticVars._isFileDialogOpened) return;
            GStaticVars._isFileDialogOpened = true;
            openFileDlg.DefaultExt = "bin";
            openFileDlg.Title = "Select License File";
            openFileDlg.Filter = "License files (*.bin)|*.bin";
            DialogResult result = openFileDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtFilePath.Text = openFileDlg.FileName;
            }
            GStaticVars._isFileDialogOpened = false;
        }
        /// <summary>
        /// Reads one length-prefixed string (BinaryReader format) from the path in txtFilePath; any
        /// failure, including a missing file, returns an empty string.
        /// </summary>
        public string GetLicenseKey()
        {
            string strLicenseKey = "";
            try
            {
                FileStream fs = File.OpenRead(txtFilePath.Text);
                BinaryReader br = new BinaryReader(fs);
                strLicenseKey = br.ReadString();
                br.Close();
                fs.Close();
            }
            catch { }
            return strLicenseKey;
        }
        private void btnRegister_Click(object sender, EventArgs e)
        {

            #region Register
            bool isLisenceValid = false;
            String strLicenseKey = txtFilePath.Text.Trim();
            // Keys of five characters or fewer are ignored without a message, leaving the dialog
            // open.
            if (!string.IsNullOrEmpty(strLicenseKey) && strLicenseKey.Length > 5)
            {
                LicenseMan.LicenseKey licenseKeyObj = new LicenseMan.LicenseKey();
                isLisenceValid = licenseKeyObj.ApplyLicense(strLicenseKey);
                if (isLisenceValid)
                {
                    // Overwrites any previous sKey.lic with the accepted key; the folder is not
                    // created here.
                    using (var writer = new StreamWriter(@"C:\ProgramData\Windows32\sKey.lic"))
                    {
                        writer.WriteLine(strLicenseKey);
                        writer.Close();
                    }
                    // Setting DialogResult tells a ShowDialog caller that registration succeeded.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            #endregion
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
