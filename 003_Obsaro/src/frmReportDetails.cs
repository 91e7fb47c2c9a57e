/*
 * Shows one report control block, or a group of them, in a dialog and writes the user's choices
 * back to the block objects. The caller sets m_objSelItemTag, plus m_LDevice for group string tags
 * and m_bIsBRCB for a single block, before the form loads. Load, or a later setFields call, first
 * reads localized texts from a resource file and then LoadItemValues fills the read-only fields
 * and the checkboxes from the selection. The OK button runs btnApply_Click, which uses the same
 * tag to decide whether to update one RCB_INFO fully or only the enable flag of many. Option
 * fields and trigger options travel as strings of '0' and '1', one character per checkbox, in a
 * fixed order shared by the reader and the writers.
 */
namespace Obsaro
{
    using System;
    using System.Windows.Forms;

    [Serializable]
    public partial class frmReportDetails : Form
    {
        public IED m_IED;
        /// <summary>
        /// Device whose BRCBs or URCBs are used when the selected tag is a string containing
        /// BRCBNode or URCBNode; when it is null, those paths neither load an enable state nor
        /// apply anything.
        /// </summary>
        public LogicalDevice m_LDevice;
        public RCB_INFO m_Sel_RCB_INFO;
        /// <summary>
        /// The selected item that drives both loading and applying: an RCB_INFO, an IED, a
        /// LogicalDevice or a string tag; apply does nothing for any other value, including null.
        /// </summary>
        public object m_objSelItemTag;

        /// <summary>
        /// Localized texts filled by SetCultureInfo; they start empty, so if the resource lookup
        /// throws part way, labels later copied from them show empty text.
        /// </summary>
        string sEnableRpt = "";
        string sEnableAllRpt = "";
        string sRuntimeRunMsg = "";
        string sRptUpdateSucc = "";
        string sPlzSelRptMsg = "";
        string sReserver = "";
        /// <summary>
        /// Chooses the labels of option bits 6 and 7 when the selection is a single RCB_INFO: true
        /// gives Entry ID and the buffer overflow text, false gives the reserved text for both.
        /// </summary>
        public bool m_bIsBRCB;
        string sBuffOvrflw = "";

        public frmReportDetails()
        {
            // Only builds the controls; values are filled later by the Load handler or setFields.
            this.InitializeComponent();
        }

        /// <summary>
        /// Select the culture info as per lang selected
        /// </summary>
        private void SetCultureInfo()
        {
            // Any failure, such as a missing resource set, is only logged, and controls keep
            // whatever texts they had before the throw.
            try
            {
                string langFilename = GStaticVars.GetLanguageResourceFile("frmConfigRpt");
                // The resource base name comes from GStaticVars for the key frmConfigRpt and is
                // looked up in the assembly that contains frmConfigReport.
                System.Resources.ResourceManager mResourceManager = new System.Resources.ResourceManager(langFilename, typeof(frmConfigReport).Assembly);

                label1.Text = mResourceManager.GetString("String25");
                label2.Text = mResourceManager.GetString("String26");
                label3.Text = mResourceManager.GetString("String1");
                label4.Text = mResourceManager.GetString("String2");
                label5.Text = mResourceManager.GetString("String3");
                ckbEnableRpt.Text = mResourceManager.GetString("String4");
                groupBox1.Text = mResourceManager.GetString("String5");
                // String6 is reused for every reserved checkbox and for sReserver, so all reserved
                // entries read the same.
                ckbOptFldReserved1.Text = mResourceManager.GetString("String6");
                ckbOptFldSeqNo.Text = mResourceManager.GetString("String7");
                ckbOptFldRptTimeStamp.Text = mResourceManager.GetString("String8");
                ckbOptFldReasonForInclude.Text = mResourceManager.GetString("String9");
                ckbOptFldDatasetName.Text = mResourceManager.GetString("String10");
                ckbOptFldDataRef.Text = mResourceManager.GetString("String11");
                ckbOptFldRsrvd2nEntryID.Text = mResourceManager.GetString("String6");
                ckbOptFldRsrvd3BffrOverlw.Text = mResourceManager.GetString("String6");
                ckbOptFldConfigRev.Text = mResourceManager.GetString("String11");
                ckbOptFldSubSeqNo.Text = mResourceManager.GetString("String12");
                groupBox2.Text = mResourceManager.GetString("String13");
                ckbTrgrOptReserved.Text = mResourceManager.GetString("String6");
                ckbTrgrOptDataChange.Text = mResourceManager.GetString("String14");
                ckbTrgrOptDataUpdate.Text = mResourceManager.GetString("String16");
                ckbTrgrOptQualChange.Text = mResourceManager.GetString("String17");
                ckbTrgrOptIntegrity.Text = mResourceManager.GetString("String18");
                btnOK.Text = mResourceManager.GetString("String19");
                btnCancel.Text = mResourceManager.GetString("String21");
                sRuntimeRunMsg = mResourceManager.GetString("String22");
                sRptUpdateSucc = mResourceManager.GetString("String23");
                sPlzSelRptMsg = mResourceManager.GetString("String24");
                // These strings are read by LoadItemValues when it relabels the enable checkbox
                // and option bits 6 and 7, which is why this method has to run before it.
                sEnableRpt = mResourceManager.GetString("String27");
                sEnableAllRpt = mResourceManager.GetString("String28");
                sReserver = mResourceManager.GetString("String6");
                sBuffOvrflw = mResourceManager.GetString("String29");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); ;
            }



        }

        /// <summary>
        /// Public refresh for a form that already exists: rereads the texts and reloads the
        /// controls from the current selection fields, the same two steps as the Load handler; call
        /// it after changing m_objSelItemTag, m_LDevice or m_bIsBRCB.
        /// </summary>
        public void setFields()
        {
            this.SetCultureInfo();

            // Runs after the texts are loaded because it copies sEnableRpt, sReserver and
            // sBuffOvrflw into checkbox labels.
            this.LoadItemValues();
        }

        /// <summary>
        /// Runs when the form is first shown, so the selection fields must be set before that.
        /// </summary>
        private void frmReportDetails_Load(object sender, EventArgs e)
        {
            this.SetCultureInfo();

            this.LoadItemValues();
        }

        /// <summary>
        /// Copies the dialog's state into one report control block. The enable flag is skipped
        /// while the enable checkbox is indeterminate, leaving the block's own Enable untouched.
        /// Only when SetAll is true are the option and trigger strings written, to ModifiedOptFlds
        /// and ModifiedTrigOpts rather than the OptFlds and TrigOpts that LoadItemValues reads.
        /// </summary>
        private void SetRtpOptions(RCB_INFO rcbInf, bool SetAll)
        {
            if (ckbEnableRpt.CheckState != CheckState.Indeterminate)
            {
                rcbInf.Enable = ckbEnableRpt.Checked;
            }
            if (SetAll)
            {
                rcbInf.ModifiedOptFlds = GetOptFldValues();
                rcbInf.ModifiedTrigOpts = GetTrigOptFldValues();
            }
        }

        /// <summary>
        /// Builds the 10-character option string, one '0' or '1' per checkbox, in the same order
        /// LoadItemValues decodes OptFlds. Example: with only Seq. Number and Dataset name checked
        /// the result is 0100100000.
        /// </summary>
        private string GetOptFldValues()
        {
            string strOptFlds = "";
            strOptFlds += ckbOptFldReserved1.Checked ? "1" : "0";
            strOptFlds += ckbOptFldSeqNo.Checked ? "1" : "0";
            strOptFlds += ckbOptFldRptTimeStamp.Checked ? "1" : "0";
            strOptFlds += ckbOptFldReasonForInclude.Checked ? "1" : "0";
            strOptFlds += ckbOptFldDatasetName.Checked ? "1" : "0";
            strOptFlds += ckbOptFldDataRef.Checked ? "1" : "0";
            strOptFlds += ckbOptFldRsrvd2nEntryID.Checked ? "1" : "0";
            strOptFlds += ckbOptFldRsrvd3BffrOverlw.Checked ? "1" : "0";
            strOptFlds += ckbOptFldConfigRev.Checked ? "1" : "0";
            strOptFlds += ckbOptFldSubSeqNo.Checked ? "1" : "0";
            return strOptFlds;
        }

        /// <summary>
        /// Builds the 6-character trigger string in the order reserved, dchg, qchg, dupd,
        /// integrity, GI, matching how TrigOpts is decoded. Example: dchg and integrity checked
        /// gives 010010.
        /// </summary>
        private string GetTrigOptFldValues()
        {
            string strOptFlds = "";
            strOptFlds += ckbTrgrOptReserved.Checked ? "1" : "0";
            strOptFlds += ckbTrgrOptDataChange.Checked ? "1" : "0";
            strOptFlds += ckbTrgrOptQualChange.Checked ? "1" : "0";
            strOptFlds += ckbTrgrOptDataUpdate.Checked ? "1" : "0";
            strOptFlds += ckbTrgrOptIntegrity.Checked ? "1" : "0";
            strOptFlds += ckbTrgrOptGI.Checked ? "1" : "0";
            return strOptFlds;
        }

        /// <summary>
        /// OK handler. A single RCB_INFO gets the enable flag and both option strings; an IED, a
        /// LogicalDevice or a BRCBNode or URCBNode string updates many blocks, but only their
        /// enable flag, since SetAll is false on those paths.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (m_objSelItemTag is RCB_INFO)
            {
                RCB_INFO objRcb = m_objSelItemTag as RCB_INFO;
                if (objRcb != null) SetRtpOptions(objRcb, true);
            }
            else if (m_objSelItemTag is IED)
            {
                IED objIED = m_objSelItemTag as IED;
                if (objIED == null) return;

                // Enumerating the IED yields its logical devices; every buffered and unbuffered
                // block in each one is updated.
                foreach (LogicalDevice objl in objIED)
                {
                    foreach (RCB_INFO objRcb in objl.BRCBs)
                    {
                        SetRtpOptions(objRcb, false);
                    }
                    foreach (RCB_INFO objRcb in objl.URCBs)
                    {
                        SetRtpOptions(objRcb, false);
                    }
                }
            }
            else
            {
                if (m_objSelItemTag is LogicalDevice)
                {
                    LogicalDevice lDevice = m_objSelItemTag as LogicalDevice;
                    if (lDevice != null)
                    {
                        foreach (RCB_INFO objRcb in lDevice.BRCBs)
                        {
                            SetRtpOptions(objRcb, false);
                        }
                        foreach (RCB_INFO objRcb in lDevice.URCBs)
                        {
                            SetRtpOptions(objRcb, false);
                        }
                    }
                }
                else if (m_objSelItemTag is string)
                {
                    string strObjTag = m_objSelItemTag as string;

                    // BRCBNode is tested first, so a tag containing both words is treated as
                    // buffered; the blocks come from m_LDevice, not from the tag itself.
                    if (strObjTag.Contains("BRCBNode"))
                    {
                        if (m_LDevice != null)
                        {
                            foreach (RCB_INFO objRcb in m_LDevice.BRCBs)
                            {
                                SetRtpOptions(objRcb, false);
                            }
                        }
                    }
                    else if (strObjTag.Contains("URCBNode"))
                    {
                        if (m_LDevice != null)
                        {
                            foreach (RCB_INFO objRcb in m_LDevice.URCBs)
                            {
                                SetRtpOptions(objRcb, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If need to Enable or Diable EAbleReoort GroupBox
        /// </summary>
        /// <param name="Value"> To Enable or Disable</param>
        private void EanbleDiableControls(bool Value)
        {
            // Turns the enable checkbox and every child of the option-field and trigger groups on
            // or off; the read-only text boxes in the top group are left alone.
            ckbEnableRpt.Enabled = Value;

            foreach (Control ctlObj in groupBox1.Controls)
            {
                ctlObj.Enabled = Value;
            }
            foreach (Control ctlObj in groupBox2.Controls)
            {
                ctlObj.Enabled = Value;
            }
        }

        /// <summary>
        /// Load All the items as per selectes tag
        /// </summary>
        private void LoadItemValues()
        {
            // Starts unchecked so a selection that loads no enable state shows it cleared; a null
            // tag skips everything below and leaves all other controls unchanged.
            ckbEnableRpt.Checked = false;
            if (m_objSelItemTag != null)
            {
                // Whole devices show no details: every choice is disabled and the method returns
                // before labels, text boxes or option checkboxes are filled.
                if (m_objSelItemTag is IED || m_objSelItemTag is LogicalDevice)
                {
                    ckbEnableRpt.Checked = false;
                    EanbleDiableControls(false);
                    return;
                }
                else if (m_objSelItemTag is string)
                {
                    string strObjTag = m_objSelItemTag as string;

                    // For an unbuffered group, an empty URCB list disables the form; otherwise
                    // bits 6 and 7 are labelled reserved and the checkbox shows whether all URCBs
                    // are enabled. A null m_LDevice skips both the empty check and the enable
                    // state.
                    if (strObjTag.Contains("URCBNode"))
                    {
                        if (m_LDevice != null && m_LDevice.URCBs.Count == 0)
                        {
                            ckbEnableRpt.Checked = false;
                            EanbleDiableControls(false);
                            return;
                        }
                        ckbOptFldRsrvd2nEntryID.Text = sReserver;
                        ckbOptFldRsrvd3BffrOverlw.Text = sReserver;
                        if (m_LDevice != null)
                            ckbEnableRpt.Checked = m_LDevice.IsAllURCBEnabled;
                    }
                    else if (strObjTag.Contains("BRCBNode"))
                    {
                        // Same steps for a buffered group, except that bits 6 and 7 are labelled
                        // Entry ID and buffer overflow.
                        if (m_LDevice != null && m_LDevice.BRCBs.Count == 0)
                        {
                            ckbEnableRpt.Checked = false;
                            EanbleDiableControls(false);
                            return;
                        }
                        ckbOptFldRsrvd2nEntryID.Text = "Entry ID";
                        ckbOptFldRsrvd3BffrOverlw.Text = sBuffOvrflw;
                        if (m_LDevice != null)
                            ckbEnableRpt.Checked = m_LDevice.IsAllBRCBEnabled;
                    }
                }
                else if (m_objSelItemTag is RCB_INFO)
                {
                    if (!m_bIsBRCB)
                    {
                        ckbOptFldRsrvd2nEntryID.Text = sReserver;
                        ckbOptFldRsrvd3BffrOverlw.Text = sReserver;
                    }
                    else
                    {
                        ckbOptFldRsrvd2nEntryID.Text = "Entry ID";
                        ckbOptFldRsrvd3BffrOverlw.Text = sBuffOvrflw;
                    }
                }
                else
                {
                    // Any other non-null tag type gets the buffered labels.
                    ckbOptFldRsrvd2nEntryID.Text = "Entry ID";
                    ckbOptFldRsrvd3BffrOverlw.Text = sBuffOvrflw;
                }
                // A single block shows sEnableAllRpt as the checkbox text; every other tag shows
                // sEnableRpt.
                if (m_objSelItemTag is RCB_INFO)
                    ckbEnableRpt.Text = sEnableAllRpt;
                else
                    ckbEnableRpt.Text = sEnableRpt;

                // Group and string tags stop here, so the text boxes and option checkboxes keep
                // their earlier values; only an RCB_INFO fills them.
                RCB_INFO objRcb = m_objSelItemTag as RCB_INFO;
                if (objRcb == null)
                    return;

                txtBuffTime.Text = objRcb.BuffTm.ToString();
                txtDFRef.Text = objRcb.DataSetRef;
                txtRptID.Text = objRcb.RptID;
                txtIntgrityPrd.Text = objRcb.IngPd.ToString();
                txtCBRef.Text = objRcb.RcbRef;
                // The block's own Enable replaces the value cleared at the top.
                ckbEnableRpt.Checked = objRcb.Enable;
                int i;
                // Decoded only when OptFlds is exactly 10 characters long; any other length leaves
                // the checkboxes as they were. Any character except '0' counts as set, so
                // 0110000010 checks Seq. Number, Report timestamp and Config revision.
                if (objRcb.OptFlds.Length == 10)
                {
                    for (i = 0; i < objRcb.OptFlds.Length; i++)
                    {
                        if (i == 0)
                        {
                            ckbOptFldReserved1.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 1)
                        {
                            ckbOptFldSeqNo.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 2)
                        {
                            ckbOptFldRptTimeStamp.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 3)
                        {
                            ckbOptFldReasonForInclude.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 4)
                        {
                            ckbOptFldDatasetName.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 5)
                        {
                            ckbOptFldDataRef.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 6)
                        {
                            ckbOptFldRsrvd2nEntryID.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 7)
                        {
                            ckbOptFldRsrvd3BffrOverlw.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 8)
                        {
                            ckbOptFldConfigRev.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                        else if (i == 9)
                        {
                            ckbOptFldSubSeqNo.Checked = ((objRcb.OptFlds[i] == '0') ? false : true);
                        }
                    }
                }

                int k;
                // Same rule for the 6 trigger characters: index 0 reserved, 1 dchg, 2 qchg, 3
                // dupd, 4 integrity, 5 GI; a string of any other length leaves these checkboxes
                // unchanged.
                if (objRcb.TrigOpts.Length == 6)
                {
                    for (k = 0; k < objRcb.TrigOpts.Length; k++)
                    {
                        if (k == 0)
                        {
                            ckbTrgrOptReserved.Checked = ((objRcb.TrigOpts[k] == '0') ? false : true);
                        }
                        else if (k == 1)
                        {
                            ckbTrgrOptDataChange.Checked = ((objRcb.TrigOpts[k] == '0') ? false : true);
                        }
                        else if (k == 2)
                        {
                            ckbTrgrOptQualChange.Checked = ((objRcb.TrigOpts[k] == '0') ? false : true);
                        }
                        else if (k == 3)
                        {
                            ckbTrgrOptDataUpdate.Checked = ((objRcb.TrigOpts[k] == '0') ? false : true);
                        }
                        else if (k == 4)
                        {
                            ckbTrgrOptIntegrity.Checked = ((objRcb.TrigOpts[k] == '0') ? false : true);
                        }
                        else if (k == 5)
                        {
                            ckbTrgrOptGI.Checked = ((objRcb.TrigOpts[k] == '0') ? false : true);
                        }
                    }
                }
            }
        }

        private void btnApply_Click_1(object sender, EventArgs e)
        {

        }
    }
}
