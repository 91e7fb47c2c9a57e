/*
 * Handles selection changes in the widget configuration property grid. It keeps the per-cell
 * reference strings in m_WidgetItemsColl in step with the data-item objects inside m_WidgetCntnr.
 * Choosing a SourceMAC entry opens frmAccMACEdit. A confirmed address is written into the
 * container, rebuilt into the cell's pipe-delimited string, and registered through
 * setUIDisplayValue in m_GlobalVars.UIDisplayConfiguration. Choosing a data-item node instead
 * parses that string back into the container. Both directions use the cell chosen by
 * m_iWidgetRowPos and m_iWidgetColPos, so those indices must point at the edited widget before the
 * grid raises this event.
 */
namespace Obsaro
{
    using Syncfusion.Windows.Forms.Grid;
    using System;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms;

    public partial class frmWidgetConf : Form
    {
        /// <summary>
        /// Columns 19, 20, 21 and 22 of the selected cell hold the references for the widget's own
        /// item and for Display Val1 to Val3. Column 4 mirrors column 19. Each is written as
        /// ControlBlockRef|DatasetRef|ApplicationID|IndexInDataset|SourceMAC.
        /// </summary>
        private void propertyGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            try
            {
                // The file check runs only while a file is loaded and the call does not come from
                // clearing messages. An empty file box, or the create-new entry, shows the prompt
                // and stops before any flag or container field changes.
                if (fileLoaded && !m_GlobalVars.FromClearMessages)
                {
                    if (cmbFileName.Text == "")
                    {
                        MessageBox.Show(sSelectFileMsg + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else if (cmbFileName.Text == sCreateNewConfig)
                    {
                        MessageBox.Show(sSelectFileMsg + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // This flag is recomputed on every selection that passes the file check, whichever
                // branch runs below.
                if (e.NewSelection.Label.Equals("Data Item for Widget"))
                    m_IsWidgetDataitemPropertySel = true;
                else
                    m_IsWidgetDataitemPropertySel = false;

                // SourceMAC edits are skipped while loadingWidget is set. Filling the grid can
                // move the selection, and without this guard a dialog would open for every widget
                // load.
                if (e.NewSelection.Label.Equals("SourceMAC") && !loadingWidget)
                {
                    string temp = string.Empty;
                    // The widget's own SourceMAC sits directly under its data-item node. The
                    // Display Val entries sit one level deeper, so their owner is found on the
                    // grandparent node.
                    if (e.NewSelection.Parent.Label.Equals("Data Item for Widget"))
                    {
                        // The dialog receives the current grid value and a context string. That
                        // string joins ControlBlockRef, the result of removeCommon on the two
                        // references, and ApplicationID.
                        string strRefOnDataset = removeCommon(m_WidgetCntnr.WidgetDataItem.ControlBlockRef, m_WidgetCntnr.WidgetDataItem.DatasetRef);
                        temp = m_WidgetCntnr.WidgetDataItem.ControlBlockRef + strRefOnDataset + m_WidgetCntnr.WidgetDataItem.ApplicationID;
                        frmAccMACEdit frmAccMAC = new frmAccMACEdit(e.NewSelection.Value.ToString(), temp, m_GlobalVars);
                        if (frmAccMAC.ShowDialog() == DialogResult.OK)
                        {
                            // The lookup uses the column-19 string before it is rewritten below,
                            // so it still carries the previous MAC.
                            DA _DA = m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][19].ToString(), m_GlobalVars);
                            setUIDisplayValue(frmAccMAC.strMACAddress, _DA);
                            m_WidgetCntnr.WidgetDataItem.SourceMAC = frmAccMAC.strMACAddress;
                            // Example: control block "cb", dataset "ds", application "app", index
                            // 3 and the new MAC m give "cb|ds|app|3|m". This is the five-field
                            // layout that the Data Item branch splits again.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][4] = m_WidgetCntnr.WidgetDataItem.ControlBlockRef + "|" + m_WidgetCntnr.WidgetDataItem.DatasetRef
                                                                                   + "|" + m_WidgetCntnr.WidgetDataItem.ApplicationID + "|" + m_WidgetCntnr.WidgetDataItem.IndexInDataset + "|"
                                                                                   + m_WidgetCntnr.WidgetDataItem.SourceMAC;
                            // Column 19 is set to the same string as column 4. Later lookups and
                            // re-parsing read column 19.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][19] = m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][4];
                        }
                    }
                    else if (e.NewSelection.Parent.Parent.Label.Equals("Display Val1"))
                    {
                        // Same steps as the widget item, applied to Display Val1 and column 20.
                        // Column 4 is left unchanged here.
                        string strRefOnDataset = removeCommon(m_WidgetCntnr.DisplayVal1.DataItem.ControlBlockRef, m_WidgetCntnr.DisplayVal1.DataItem.DatasetRef);
                        temp = m_WidgetCntnr.DisplayVal1.DataItem.ControlBlockRef + strRefOnDataset + m_WidgetCntnr.DisplayVal1.DataItem.ApplicationID;
                        frmAccMACEdit frmAccMAC = new frmAccMACEdit(e.NewSelection.Value.ToString(), temp, m_GlobalVars);
                        if (frmAccMAC.ShowDialog() == DialogResult.OK)
                        {
                            DA _DA = m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20].ToString(), m_GlobalVars);
                            setUIDisplayValue(frmAccMAC.strMACAddress, _DA);
                            m_WidgetCntnr.DisplayVal1.DataItem.SourceMAC = frmAccMAC.strMACAddress;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20] = m_WidgetCntnr.DisplayVal1.DataItem.ControlBlockRef + "|" + 
                                                                                      m_WidgetCntnr.DisplayVal1.DataItem.DatasetRef
                                                                                    + "|" + m_WidgetCntnr.DisplayVal1.DataItem.ApplicationID + "|" + 
                                                                                      m_WidgetCntnr.DisplayVal1.DataItem.IndexInDataset + "|"
                                                                                    + m_WidgetCntnr.DisplayVal1.DataItem.SourceMAC;
                        }
                    }
                    else if (e.NewSelection.Parent.Parent.Label.Equals("Display Val2"))
                    {
                        // Same steps for Display Val2, stored in column 21.
                        string strRefOnDataset = removeCommon(m_WidgetCntnr.DisplayVal2.DataItem.ControlBlockRef, m_WidgetCntnr.DisplayVal2.DataItem.DatasetRef);
                        temp = m_WidgetCntnr.DisplayVal2.DataItem.ControlBlockRef + strRefOnDataset + m_WidgetCntnr.DisplayVal2.DataItem.ApplicationID;
                        frmAccMACEdit frmAccMAC = new frmAccMACEdit(e.NewSelection.Value.ToString(), temp, m_GlobalVars);
                        if (frmAccMAC.ShowDialog() == DialogResult.OK)
                        {
                            DA _DA = m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21].ToString(), m_GlobalVars);
                            setUIDisplayValue(frmAccMAC.strMACAddress, _DA);
                            m_WidgetCntnr.DisplayVal2.DataItem.SourceMAC = frmAccMAC.strMACAddress;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21] = m_WidgetCntnr.DisplayVal2.DataItem.ControlBlockRef + "|" + 
                                                                                      m_WidgetCntnr.DisplayVal2.DataItem.DatasetRef
                                                                                    + "|" + m_WidgetCntnr.DisplayVal2.DataItem.ApplicationID + "|" + 
                                                                                      m_WidgetCntnr.DisplayVal2.DataItem.IndexInDataset + "|"
                                                                                    + m_WidgetCntnr.DisplayVal2.DataItem.SourceMAC;
                        }
                    }
                    else if (e.NewSelection.Parent.Parent.Label.Equals("Display Val3"))
                    {
                        // Same steps for Display Val3, stored in column 22.
                        string strRefOnDataset = removeCommon(m_WidgetCntnr.DisplayVal3.DataItem.ControlBlockRef, m_WidgetCntnr.DisplayVal3.DataItem.DatasetRef);
                        temp = m_WidgetCntnr.DisplayVal3.DataItem.ControlBlockRef + strRefOnDataset + m_WidgetCntnr.DisplayVal3.DataItem.ApplicationID;
                        frmAccMACEdit frmAccMAC = new frmAccMACEdit(e.NewSelection.Value.ToString(), temp, m_GlobalVars);
                        if (frmAccMAC.ShowDialog() == DialogResult.OK)
                        {
                            DA _DA = m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22].ToString(), m_GlobalVars);
                            setUIDisplayValue(frmAccMAC.strMACAddress, _DA);
                            m_WidgetCntnr.DisplayVal3.DataItem.SourceMAC = frmAccMAC.strMACAddress;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22] = m_WidgetCntnr.DisplayVal3.DataItem.ControlBlockRef + "|" + 
                                                                                      m_WidgetCntnr.DisplayVal3.DataItem.DatasetRef
                                                                                    + "|" + m_WidgetCntnr.DisplayVal3.DataItem.ApplicationID + "|" + 
                                                                                      m_WidgetCntnr.DisplayVal3.DataItem.IndexInDataset + "|"
                                                                                    + m_WidgetCntnr.DisplayVal3.DataItem.SourceMAC;
                        }
                    }
                }
                else if (e.NewSelection.Label.Equals("Data Item for Widget"))
                {
                    // Selecting the widget's data-item node always reloads its fields from column
                    // 19. Any value already held in the container is overwritten. Fewer than five
                    // fields, or a non-numeric index, makes the parse throw. Fields assigned
                    // before that point keep their new values, and the error is logged by the
                    // catch below.
                    string[] refParts = m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][19].ToString().Split(new char[] { '|' });
                    m_WidgetCntnr.WidgetDataItem.ControlBlockRef = refParts[0];
                    m_WidgetCntnr.WidgetDataItem.DatasetRef = refParts[1];
                    m_WidgetCntnr.WidgetDataItem.ApplicationID = refParts[2];
                    // Trim lets the index field carry surrounding spaces, so " 3 " still parses to
                    // 3.
                    m_WidgetCntnr.WidgetDataItem.IndexInDataset = int.Parse(refParts[3].Trim());
                    m_WidgetCntnr.WidgetDataItem.SourceMAC = refParts[4];
                    // The resolved item comes from the whole stored string, not from the split
                    // parts.
                    m_WidgetCntnr.WidgetDataItem.DataItem = m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][19].ToString(), m_GlobalVars);
                }
                else if (e.NewSelection.Label.Equals("Display Val1"))
                {
                    // A display value is loaded from its column only when its ControlBlockRef is
                    // still empty and the column holds text. Once set, later selections keep the
                    // container's values instead of reparsing.
                    if (string.IsNullOrEmpty(m_WidgetCntnr.DisplayVal1.DataItem.ControlBlockRef) &&
                        !string.IsNullOrEmpty(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20].ToString()))
                    {
                        string[] refParts = m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20].ToString().Split(new char[] { '|' });
                        m_WidgetCntnr.DisplayVal1.DataItem.ControlBlockRef = refParts[0];
                        m_WidgetCntnr.DisplayVal1.DataItem.DatasetRef = refParts[1];
                        m_WidgetCntnr.DisplayVal1.DataItem.ApplicationID = refParts[2];
                        m_WidgetCntnr.DisplayVal1.DataItem.IndexInDataset = int.Parse(refParts[3].Trim());
                        m_WidgetCntnr.DisplayVal1.DataItem.SourceMAC = refParts[4];
                        m_WidgetCntnr.DisplayVal1.DataItem.DataItem = m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20].ToString(), m_GlobalVars);
                    }
                }
                else if (e.NewSelection.Label.Equals("Display Val2"))
                {
                    // Same conditional load for Display Val2 from column 21.
                    if (string.IsNullOrEmpty(m_WidgetCntnr.DisplayVal2.DataItem.ControlBlockRef) &&
                        !string.IsNullOrEmpty(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21].ToString()))
                    {
                        string[] refParts = m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21].ToString().Split(new char[] { '|' });
                        m_WidgetCntnr.DisplayVal2.DataItem.ControlBlockRef = refParts[0];
                        m_WidgetCntnr.DisplayVal2.DataItem.DatasetRef = refParts[1];
                        m_WidgetCntnr.DisplayVal2.DataItem.ApplicationID = refParts[2];
                        m_WidgetCntnr.DisplayVal2.DataItem.IndexInDataset = int.Parse(refParts[3].Trim());
                        m_WidgetCntnr.DisplayVal2.DataItem.SourceMAC = refParts[4];
                        m_WidgetCntnr.DisplayVal2.DataItem.DataItem = m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21].ToString(), m_GlobalVars);
                    }
                }
                else if (e.NewSelection.Label.Equals("Display Val3"))
                {
                    // Same conditional load for Display Val3 from column 22.
                    if (string.IsNullOrEmpty(m_WidgetCntnr.DisplayVal3.DataItem.ControlBlockRef) &&
                        !string.IsNullOrEmpty(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22].ToString()))
                    {
                        string[] refParts = m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22].ToString().Split(new char[] { '|' });
                        m_WidgetCntnr.DisplayVal3.DataItem.ControlBlockRef = refParts[0];
                        m_WidgetCntnr.DisplayVal3.DataItem.DatasetRef = refParts[1];
                        m_WidgetCntnr.DisplayVal3.DataItem.ApplicationID = refParts[2];
                        m_WidgetCntnr.DisplayVal3.DataItem.IndexInDataset = int.Parse(refParts[3].Trim());
                        m_WidgetCntnr.DisplayVal3.DataItem.SourceMAC = refParts[4];
                        m_WidgetCntnr.DisplayVal3.DataItem.DataItem = m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22].ToString(), m_GlobalVars);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception in the handler ends here. It is written to the log with its
                // stack trace and not rethrown, so the user sees no error, and the handler may
                // have finished only part of its updates.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds _DA with the new MAC to m_GlobalVars.UIDisplayConfiguration unless an entry already
        /// matches it. The match needs all five keys equal: ControlBlockRef, DatasetRef,
        /// ApplicationID, DADOIndex and the dataset's source MAC. The same item under a different
        /// MAC therefore gets its own entry.
        /// </summary>
        private void setUIDisplayValue(string newMACAddress, DA _DA)
        {
            bool alreadyAdded = false;
            // A linear scan that stops at the first full match.
            foreach (DA uiDA in m_GlobalVars.UIDisplayConfiguration)
            {
                if (_DA.ControlBlockRef == uiDA.ControlBlockRef
                    && _DA.DatasetRef == uiDA.DatasetRef && _DA.ApplicationID == uiDA.ApplicationID
                    && _DA.DADOIndex == uiDA.DADOIndex && newMACAddress == uiDA.Dataset.SourceMACAddress)
                {
                    alreadyAdded = true;
                    break;
                }
            }
            if (!alreadyAdded)
            {
                DA tempDA;
                tempDA = _DA;
                // The new MAC is set on tempDA's Dataset before the add, so the stored entry
                // carries the address the duplicate check compared.
                tempDA.Dataset.SourceMACAddress = newMACAddress;
                m_GlobalVars.UIDisplayConfiguration.Add(tempDA);
            }
        }

        /// <summary>
        /// Components are disposed only on an explicit dispose, when disposing is true and the
        /// container exists. base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
