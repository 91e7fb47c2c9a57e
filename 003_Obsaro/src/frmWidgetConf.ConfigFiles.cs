/*
 * Manages the named widget layouts kept in the project's XML. LoadSettings lists every layout
 * element under the first IED's WidGetConf Private section and records each one's largest Row and
 * Col in dictRowCol as "rows,cols". Choosing a name resizes the grid from that entry, pads missing
 * cell entries and loads the widgets. Rename, delete and activate edit the same element and the
 * active-name fields in m_GlobalVars. Documents come from the loaded project file when it exists
 * on disk, otherwise from m_GlobalVars, and the element name follows the static m_bIsGoose shared
 * by every instance of this form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
    /// <summary>
    /// The configuration list of the annunciator configuration: loading the saved layouts,
    /// choosing, creating, renaming, deleting and activating one, selecting a cell, and the
    /// captions.
    /// </summary>
    public partial class frmWidgetConf : Form
    {
        /// <summary>
        /// Kept as the list's first item and refused as a layout name, since selecting it opens the
        /// new-name box instead of loading a layout.
        /// </summary>
        private const string sCreateNewConfig = "Create New Config...";

        /// <summary>
        /// Element name of the layouts in the document; it follows the static m_bIsGoose, which the
        /// container changes on tab switches, so every lookup here reads it anew.
        /// </summary>
        private string WidgetFileElement
        {
            get { return m_bIsGoose ? "GooseWidgetFile" : "RuntimeWidgetFile"; }
        }

        private void frmWidgetConf_Load(object sender, EventArgs e)
        {
            // FillBlankWidgetItems runs first so every cell has an entry before LoadSettings
            // selects the active layout, which raises SelectedIndexChanged and loads that layout
            // into the grid.
            FillBlankWidgetItems();
            SetCultureInfo();
            LoadSettings();
        }

        /// <summary>
        /// Cells beyond the present grid get blank entries copied from the template, so the grid
        /// can grow up to the largest size without a cell lacking its entry.
        /// </summary>
        private void FillBlankWidgetItems()
        {
            // Entry 0 of m_TempWidgetItems is the blank template; with no template nothing is
            // filled.
            ArrayList template = m_TempWidgetItems[0];
            if (template == null)
                return;
            for (int iRow = 0; iRow < m_WidgetItemsColl.GetLength(0); iRow++)
            {
                for (int iCol = 0; iCol < m_WidgetItemsColl.GetLength(1); iCol++)
                {
                    // Only cells without an entry are filled, so entries already set keep their
                    // contents.
                    if (m_WidgetItemsColl[iRow, iCol] == null)
                    {
                        // Clone gives the cell its own list of slots, so setting slots 0 and 1
                        // below leaves the template unchanged; cell (2, 3) gets a copy whose slots
                        // 0 and 1 hold 2 and 3.
                        m_WidgetItemsColl[iRow, iCol] = (ArrayList)template.Clone();
                        m_WidgetItemsColl[iRow, iCol][0] = iRow;
                        m_WidgetItemsColl[iRow, iCol][1] = iCol;
                    }
                }
            }
            // Null slots of the template array itself are filled too, each with its own copy.
            for (int i = 0; i < m_TempWidgetItems.Length; i++)
            {
                if (m_TempWidgetItems[i] == null)
                    m_TempWidgetItems[i] = (ArrayList)template.Clone();
            }
        }

        /// <summary>
        /// The document the layouts are kept in: the loaded project file, or the in-memory
        /// document when none is loaded (null if nothing was saved yet).
        /// </summary>
        private XmlDocument GetWidgetDocument()
        {
            // An empty path, or a set path whose file is missing on disk, falls back to the
            // in-memory document.
            if (GStaticVars.sLoadedGCSFile.Length > 0 && File.Exists(GStaticVars.sLoadedGCSFile))
            {
                XmlDocument doc = new XmlDocument();
                // A fresh document is parsed on every call, so edits made on a returned document
                // persist only if it is passed to SaveWidgetDocument.
                doc.Load(GStaticVars.sLoadedGCSFile);
                return doc;
            }
            return m_bIsGoose ? m_GlobalVars.XmlDocForGooseWidget : m_GlobalVars.XmlDocForRuntimeWidget;
        }

        /// <summary>
        /// As WriteToFile: saved to the project file when one is loaded, and kept in memory.
        /// </summary>
        private void SaveWidgetDocument(XmlDocument doc)
        {
            // Writes to disk only under the same condition GetWidgetDocument reads from it.
            if (GStaticVars.sLoadedGCSFile.Length > 0 && File.Exists(GStaticVars.sLoadedGCSFile))
                doc.Save(GStaticVars.sLoadedGCSFile);
            m_GlobalVars.XmlDocForGooseWidget = doc;
        }

        private XmlNode FindWidgetFileNode(XmlDocument doc, string sName)
        {
            // sName is placed inside single quotes in the XPath; MakeFileName refuses quote
            // characters in names, which keeps the query well formed. local-name() matching
            // ignores namespace prefixes, only the first IED is searched, and the result is null
            // when no element has that FileName.
            return doc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                "/*[local-name()='Private'][@type='WidGetConf'] /*[local-name() = '" + WidgetFileElement + "'][@FileName='" + sName + "']");
        }

        /// <summary>
        /// Fills the configuration list from the saved layouts, with each layout's size, and
        /// selects the active one.
        /// </summary>
        public void LoadSettings()
        {
            try
            {
                // The list and dictRowCol are rebuilt from scratch, so a layout no longer in the
                // document leaves both.
                cmbFileName.Items.Clear();
                dictRowCol.Clear();
                cmbFileName.Items.Add(sCreateNewConfig);
                // Both flags record whether a project path is set, even when the file itself is
                // absent.
                fileLoaded = _fileload = GStaticVars.sLoadedGCSFile.Length > 0;
                oXmlDoc = GetWidgetDocument();
                if (oXmlDoc != null)
                {
                    XmlNodeList fileNodes = oXmlDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                        "/*[local-name()='Private'][@type='WidGetConf'] /*[local-name() = '" + WidgetFileElement + "']");
                    foreach (XmlNode fileNode in fileNodes)
                    {
                        // Elements without a FileName, or with an empty one, are neither listed
                        // nor sized.
                        if (fileNode.Attributes["FileName"] == null || fileNode.Attributes["FileName"].Value == "")
                            continue;
                        string sName = fileNode.Attributes["FileName"].Value;
                        cmbFileName.Items.Add(sName);
                        int nRows = 0, nCols = 0;
                        // The size is the largest Row and Col over the position children: children
                        // at (1,2), (3,1) and (2,4) give "3,4". A non-numeric value makes
                        // int.Parse throw, and the outer catch ends the whole load, leaving later
                        // layouts unlisted.
                        foreach (XmlNode position in fileNode.ChildNodes)
                        {
                            // Child nodes without attributes, such as text or comments, and
                            // children lacking Row or Col are skipped.
                            if (position.Attributes == null || position.Attributes["Row"] == null || position.Attributes["Col"] == null)
                                continue;
                            nRows = Math.Max(nRows, int.Parse(position.Attributes["Row"].Value));
                            nCols = Math.Max(nCols, int.Parse(position.Attributes["Col"].Value));
                        }
                        // A layout with no positioned child gets no size entry, so selecting it
                        // keeps the grid's present size.
                        if (nRows > 0 && nCols > 0)
                            dictRowCol[sName] = nRows + "," + nCols;
                    }
                }
                string sActive = m_bIsGoose ? m_GlobalVars._ActivateGooseWidgetFile : m_GlobalVars._ActivateRuntimeWidgetFile;
                // The active name is restored only if it is still among the listed layouts;
                // otherwise the grid is cleared.
                if (sActive != "" && cmbFileName.Items.Contains(sActive))
                {
                    // Setting SelectedItem raises SelectedIndexChanged, which resizes and loads
                    // the grid before the next two lines read its size.
                    cmbFileName.SelectedItem = sActive;
                    m_GlobalVars.annuciatorRow = grdAnnuanciationView.RowCount;
                    m_GlobalVars.annuciatorColumn = grdAnnuanciationView.ColumnCount;
                }
                else
                    clearAll();
            }
            catch (Exception ex)
            {
                // Errors are only logged; the list keeps whatever was added before the failure.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// "Create New Config..." opens the new-name box. Any other name loads that layout at its
        /// saved size and selects its first cell.
        /// </summary>
        private void cmbFileName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The create item swaps the list group for the new-name box with the button set to OK,
            // so MakeFileName adds rather than renames.
            if (cmbFileName.Text == sCreateNewConfig)
            {
                btnCreateNewFileOK.Text = "OK";
                txtCreateNewFileName.Text = "";
                gBox_List.Visible = false;
                grpBxNewFileName.Visible = true;
                txtCreateNewFileName.Focus();
                return;
            }
            // Index -1 comes from a cleared selection, for example after a delete, and needs no
            // load.
            if (cmbFileName.SelectedIndex == -1 || cmbFileName.Text == "")
                return;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                string sName = cmbFileName.Text;
                clearAll();
                // Without a size entry the grid keeps its current row and column counts.
                int nRows = grdAnnuanciationView.RowCount;
                int nCols = grdAnnuanciationView.ColumnCount;
                if (dictRowCol.ContainsKey(sName))
                {
                    // Entry "3,4" gives 3 rows and 4 columns.
                    nRows = int.Parse(dictRowCol[sName].Split(',')[0]);
                    nCols = int.Parse(dictRowCol[sName].Split(',')[1]);
                }
                setDefDatGrdCells(nRows, nCols);
                // Re-pads any null cell entries before LoadAllWidgets and gridCellClick read them.
                FillBlankWidgetItems();
                txtBoxRow.Value = nRows;
                txtBoxColumn.Value = nCols;
                // The document is read again rather than reusing oXmlDoc, so changes saved since
                // LoadSettings are seen.
                XmlDocument doc = GetWidgetDocument();
                if (doc != null)
                    LoadAllWidgets(doc);
                sLoadedFileName = sName;
                // True only when the layout has a recorded size.
                gridSettingCheck = dictRowCol.ContainsKey(sName);
                grdAnnuanciationView.Rows[0].Cells[0].Selected = true;
                // gridCellClick takes the column first, then the row, as the CellClick handler
                // passes them.
                gridCellClick(0, 0);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // Restores the cursor even when loading fails.
                this.Cursor = Cursors.Default;
            }
        }

        private void btnCreateNewFileOK_Click(object sender, EventArgs e)
        {
            MakeFileName();
        }

        /// <summary>
        /// Takes the name typed in the new-name box: with "Edit" on the button it renames the
        /// selected layout, otherwise it adds an empty layout of the present grid size. Names
        /// must be unique and free of special characters.
        /// </summary>
        private void MakeFileName()
        {
            try
            {
                string sName = txtCreateNewFileName.Text.Trim();
                // The button text is the mode flag: "Edit" means rename, anything else means
                // create.
                bool bRename = btnCreateNewFileOK.Text == "Edit";
                if (sName == "")
                {
                    MessageBox.Show(enterFilename + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtCreateNewFileName.Focus();
                    return;
                }
                // Refuses names containing any listed character, among them both quote characters
                // that surround names in the XPath lookups.
                if (System.Text.RegularExpressions.Regex.IsMatch(sName, @"[/\\$%!@#^&*(){}|""':;,<>.?~`]") || sName == sCreateNewConfig)
                {
                    MessageBox.Show(ValidName + ".", Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCreateNewFileName.Focus();
                    return;
                }
                // Renaming a layout to its own current name is allowed; any other existing name is
                // refused. FindStringExact ignores case, so "Main" and "main" count as the same.
                if (cmbFileName.FindStringExact(sName) > -1 && !(bRename && sName == cmbFileName.Text))
                {
                    MessageBox.Show(AlredyExists + ".", Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCreateNewFileName.SelectAll();
                    txtCreateNewFileName.Focus();
                    return;
                }

                if (bRename)
                {
                    string sOldName = cmbFileName.Text;
                    // Only the FileName attribute changes and the position children stay, so the
                    // layout keeps its widgets; with no element in the document only the list,
                    // size entry and active names are renamed.
                    XmlDocument doc = GetWidgetDocument();
                    XmlNode fileNode = doc == null ? null : FindWidgetFileNode(doc, sOldName);
                    if (fileNode != null)
                    {
                        fileNode.Attributes["FileName"].Value = sName;
                        SaveWidgetDocument(doc);
                    }
                    if (dictRowCol.ContainsKey(sOldName))
                    {
                        // The size entry moves to the new key.
                        dictRowCol[sName] = dictRowCol[sOldName];
                        dictRowCol.Remove(sOldName);
                    }
                    if (m_GlobalVars._ActivateGooseWidgetFile == sOldName)
                        m_GlobalVars._ActivateGooseWidgetFile = sName;
                    if (m_GlobalVars._ActivateRuntimeWidgetFile == sOldName)
                        m_GlobalVars._ActivateRuntimeWidgetFile = sName;
                    int iIndex = cmbFileName.Items.IndexOf(sOldName);
                    // Replacing the item keeps its place in the list, and the selection is then
                    // set to that index.
                    cmbFileName.Items[iIndex] = sName;
                    cmbFileName.SelectedIndex = iIndex;
                }
                else
                {
                    // A new layout's size is the grid's present size, recorded before SelectedItem
                    // raises SelectedIndexChanged, which reads this entry.
                    dictRowCol[sName] = grdAnnuanciationView.RowCount + "," + grdAnnuanciationView.ColumnCount;
                    cmbFileName.Items.Add(sName);
                    cmbFileName.SelectedItem = sName;
                    // writeFile runs after the selection, once cmbFileName.Text holds the new
                    // name.
                    writeFile();
                }
                // The dialog returns to create mode and the list view; on failure the catch skips
                // this, so the box stays open.
                btnCreateNewFileOK.Text = "OK";
                grpBxNewFileName.Visible = false;
                gBox_List.Visible = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the selected layout from the document, after confirmation. A layout that was
        /// active is no longer active.
        /// </summary>
        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            try
            {
                string sName = cmbFileName.Text;
                // An empty selection and the create item are refused.
                if (cmbFileName.SelectedIndex == -1 || sName == "" || sName == sCreateNewConfig)
                {
                    MessageBox.Show(sSelectFileMsg + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(AreUSure, Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                XmlDocument doc = GetWidgetDocument();
                XmlNode fileNode = doc == null ? null : FindWidgetFileNode(doc, sName);
                if (fileNode != null)
                {
                    // Removing the element removes all its position children with it.
                    fileNode.ParentNode.RemoveChild(fileNode);
                    SaveWidgetDocument(doc);
                }
                // Remove on a missing key just returns false, so a layout with no size entry needs
                // no check.
                dictRowCol.Remove(sName);
                // Both active-name fields are cleared if they held this name, whichever tab is
                // shown.
                if (m_GlobalVars._ActivateGooseWidgetFile == sName)
                    m_GlobalVars._ActivateGooseWidgetFile = "";
                if (m_GlobalVars._ActivateRuntimeWidgetFile == sName)
                    m_GlobalVars._ActivateRuntimeWidgetFile = "";
                cmbFileName.Items.Remove(sName);
                cmbFileName.SelectedIndex = -1;
                // Text is emptied as well, so the box shows no name.
                cmbFileName.Text = "";
                clearAll();
                MessageBox.Show(FileDeleted + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnActivateConf_Click(object sender, EventArgs e)
        {
            if (cmbFileName.Text == "" || cmbFileName.Text == sCreateNewConfig)
            {
                MessageBox.Show(sSelectFileMsg + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The layout is written before activation, so the active name refers to the saved
            // contents.
            writeFile();
            activateConfiguration();
            MessageBox.Show(Activted + ".", Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Makes the selected layout the one the annunciator panel shows, at the grid's size.
        /// </summary>
        public void activateConfiguration()
        {
            if (cmbFileName.Text == "" || cmbFileName.Text == sCreateNewConfig)
                return;
            // WriteToFile keeps every layout as a GooseWidgetFile, whatever type of data item was
            // picked last (m_bIsGoose), and the panel draws the active GooseWidgetFile.
            m_GlobalVars._ActivateGooseWidgetFile = cmbFileName.Text;
            m_GlobalVars.annuciatorRow = grdAnnuanciationView.RowCount;
            m_GlobalVars.annuciatorColumn = grdAnnuanciationView.ColumnCount;
            m_GlobalVars._FileSavingPending = true;
        }

        /// <summary>
        /// A grid size in use once a widget is edited is taken as the layout's size.
        /// </summary>
        private void setGridConfiguration()
        {
            // A 4 by 6 grid stores "4,6", which the next selection of this layout reads back.
            dictRowCol[cmbFileName.Text] = grdAnnuanciationView.RowCount + "," + grdAnnuanciationView.ColumnCount;
            m_GlobalVars.annuciatorRow = grdAnnuanciationView.RowCount;
            m_GlobalVars.annuciatorColumn = grdAnnuanciationView.ColumnCount;
            gridSettingCheck = true;
        }

        private void grdAnnuanciationView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            // gridCellClick takes the column before the row.
            gridCellClick(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Builds textual display iDisplayNo (1 to 3) of the selected cell from its stored entry:
        /// the data item (slots 20 to 22), the font (name, size, bold: slots 23 to 31) and the
        /// show flag (slots 34 to 36).
        /// </summary>
        private DisplayVal CreateWidgetTextualVals(int iDisplayNo)
        {
            // m_iWidgetRowPos and m_iWidgetColPos pick the selected cell's entry.
            ArrayList items = m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos];
            DisplayVal displayVal = new DisplayVal();
            // Display 1 reads slot 20 and display 3 slot 22; an empty name, or one
            // GetAssignedDataItem cannot resolve, leaves the data item unset.
            string sDataItem = items[19 + iDisplayNo].ToString();
            if (sDataItem != "")
            {
                DA da = m_GlobalVars.GetAssignedDataItem(sDataItem, m_GlobalVars);
                if (da != null)
                    displayVal.DataItem.DataItem = da;
            }
            // Three font slots per display: display 2 gives iFont 26, so name 26, size 27 and bold
            // flag 28.
            int iFont = 23 + (iDisplayNo - 1) * 3;
            float fSize;
            // The font is set only with a name and a size that parses, otherwise DisplayVal keeps
            // its default; bold is the only style read, and any text other than "True" gives
            // Regular.
            if (items[iFont].ToString() != "" && float.TryParse(items[iFont + 1].ToString(), out fSize))
                displayVal.TextFont = new Font(items[iFont].ToString(), fSize, items[iFont + 2].ToString() == "True" ? FontStyle.Bold : FontStyle.Regular);
            bool bShow;
            // Display 1 reads slot 34; text that is not a boolean leaves DisplayVal's default.
            if (bool.TryParse(items[33 + iDisplayNo].ToString(), out bShow))
                displayVal.Show = bShow;
            return displayVal;
        }

        /// <summary>
        /// The part of str2 after the start it shares with str1: for a control block reference
        /// and a dataset reference of the same logical node, the dataset name.
        /// </summary>
        private string removeCommon(string str1, string str2)
        {
            // Example: str1 "LD/LLN0$GO$gcb" and str2 "LD/LLN0$DS1" share "LD/LLN0$", leaving
            // "DS1". If str2 is a prefix of str1 the result is empty.
            string temp = str2;
            foreach (char letter in str1.ToCharArray())
            {
                if (temp.Length > 0 && temp[0] == letter)
                    temp = temp.Substring(1);
                else
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Empties the configuration list and the grid, as for a new project.
        /// </summary>
        public void ClearAll()
        {
            clearAll();
            // The create item is put back so a new layout can be made, and dictRowCol is emptied
            // with the list so no old size remains.
            cmbFileName.Items.Clear();
            cmbFileName.Items.Add(sCreateNewConfig);
            cmbFileName.Text = "";
            dictRowCol.Clear();
            // Returns from the new-name box to the list view.
            grpBxNewFileName.Visible = false;
            gBox_List.Visible = true;
        }

        public void SetCultureInfo()
        {
            // English texts are set first so messages have text even if resource loading fails.
            enterFilename = "Please enter a configuration name";
            Information = "Information";
            Warning = "Warning";
            ValidName = "Special characters are not allowed";
            AlredyExists = "The configuration name already exists";
            AreUSure = "Do you want to delete the configuration?";
            Confirm = "Confirm";
            FileDeleted = "The configuration is deleted";
            Activted = "The configuration is activated";
            sErrorInSavivng = "Error in saving the configuration";
            clrDest = "A copy can be dropped on an empty cell only";
            sSelectFileMsg = "Please select a configuration";
            sFail = "Failed";
            sCloseMsg1 = "Do you want to close the configuration without saving?";
            try
            {
                string sResourceFile = GStaticVars.GetLanguageResourceFile("frmWidgetConf");
                // A missing resource set makes the first GetString throw; the catch logs it, every
                // caption below stays as designed, and the messages keep the English texts above.
                ResourceManager rm = new ResourceManager(sResourceFile, typeof(frmParent).Assembly);
                lblRows.Text = rm.GetString("lblRows");
                lblCols.Text = rm.GetString("lblCols");
                lblHelp.Text = rm.GetString("lblHelp");
                gBox_Grid.Text = rm.GetString("gBox_Grid");
                btnGridSetOk.Text = rm.GetString("btnGridSetOk");
                btnClearACell.Text = rm.GetString("btnClearACell");
                btnFileNameCancel.Text = rm.GetString("Cancel");
                // sCloseMsg1 is overwritten from resources; sCloseMsg2 gets no English default
                // here.
                sCloseMsg1 = rm.GetString("CloseMsg1");
                sCloseMsg2 = rm.GetString("CloseMsg2");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
}
