/*
 * Copies each edit made in the widget property grid into two places: the widget container
 * m_WidgetCntnr, which receives the new value directly, and the settings row
 * m_WidgetItemsColl[row, column] for the selected cell, where numbered slots keep the value mostly
 * as text. The handler first checks that a usable config file is chosen and that a cell is
 * selected. It then clears bCanClose and dispatches on the display label of the changed grid item.
 * The same slot number is reused by different widget models, so what a slot holds depends on the
 * widget's model. A few labels are passed on to helper methods, and any exception is logged rather
 * than allowed to escape the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using Ionic.Zip;

namespace Obsaro
{
    public partial class frmWidgetConf : Form
    {
        #region Implementation

        /// <summary>
        /// PropertyGrid raises this after an edit, with the edited entry in e.ChangedItem. Two
        /// pieces of form state choose where results go: m_iWidgetRowPos and m_iWidgetColPos pick
        /// the cell in m_WidgetItemsColl, and m_WidgetCntnr is the container whose properties are
        /// set. The work is split in two: guards that may return early, then one switch whose cases
        /// each set a container property and store the matching slot. A label that no case matches
        /// changes nothing except bCanClose.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // The single try covers the guards and every case, so a bad cast or a null reference
            // in any branch goes to the log. Assignments made before the failing line stay in
            // place. For example, the container property may already hold the new value while its
            // slot still holds the old one.
            try
            {
                // The file-name checks run only while a file is loaded and the change did not come
                // from the clear-messages path. If either condition is false, the handler goes
                // straight to the cell check below without warning the user.
                if (fileLoaded && !m_GlobalVars.FromClearMessages)
                {
                    // An empty file name shows the warning and leaves the handler before bCanClose
                    // or any slot is touched. The grid has already applied the edit by the time
                    // this event fires, so this return skips only the copying into the container
                    // and the settings row.
                    if (cmbFileName.Text == "")
                    {
                        MessageBox.Show(sSelectFileMsg + ".", Information,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The placeholder entry "Create New Config..." in the combo box is treated
                    // like an empty name: same message, same early return. A real file must be
                    // picked before edits are copied.
                    if (cmbFileName.Text == "Create New Config...")
                    {
                        MessageBox.Show(sSelectFileMsg + ".", Information,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // setGridConfiguration runs only while gridSettingCheck is false. Because it
                    // sits in this block, it happens only on the guarded path, and always before
                    // any slot of the selected cell is written.
                    if (!gridSettingCheck)
                    {
                        setGridConfiguration();
                    }

                }

                // A value of -1 in either position means no widget cell is selected. Returning
                // here, before bCanClose is cleared, means an edit made with no selection neither
                // reaches a cell nor changes the close flag.
                if (m_iWidgetColPos == -1 || m_iWidgetRowPos == -1)
                    return;

                // bCanClose is cleared for every edit that passes the guards. This happens even
                // when the label matches no case below, or when the case does nothing because the
                // widget model does not fit.
                bCanClose = false;

                // The cases match on the label text the grid shows, not on property names. If a
                // display name on a property class changes, its edits fall through silently and
                // nothing is stored. The comments on each case give the slot index written in the
                // selected cell's row.
                switch (e.ChangedItem.Label)
                {
                    //For all widgets
                    case "Annunciator Type":
                        {
                            // The full event args go to WidgetModelPropChange, so this label gets
                            // no container assignment or slot write in this method.
                            WidgetModelPropChange(e);
                            break;
                        }

                    case "Show Widget":
                        {
                            // The unboxing cast needs the grid value to be a bool. Any other type
                            // throws InvalidCastException, which the catch logs, and nothing is
                            // stored.
                            m_WidgetCntnr.ShowWidget = (bool)e.ChangedItem.Value;

                            // Booleans are saved through ToString, so the slot holds "True" or
                            // "False". Slot 42 holds the show-widget flag, and slot 43 just below
                            // holds the textual-display flag.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][42] = e.ChangedItem.Value.ToString();
                            break;
                        }

                    case "Show Textual Display":
                        {
                            m_WidgetCntnr.ShowTextualVals = (bool)e.ChangedItem.Value;

                            // Same pattern as Show Widget: the bool goes onto the container, and
                            // its "True" or "False" text goes into slot 43.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][43] = e.ChangedItem.Value.ToString();
                            break;
                        }

                    case "Arrange Widget":
                        {
                            // The value is cast straight to the container's eWidgetArrange enum.
                            m_WidgetCntnr.WidgetSide = (WidgetContainer.eWidgetArrange)e.ChangedItem.Value;
                            // The enum is saved as its underlying integer in text form, not as its
                            // name. For example, a member whose value is 2 is stored as "2", so
                            // reading the slot back means parsing an int and casting it to
                            // eWidgetArrange.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][3] = ((int)m_WidgetCntnr.WidgetSide).ToString();
                            break;
                        }

                    case "Data Item for Widget":
                        {
                            // The container is assigned before the null check. A cleared selection
                            // therefore leaves WidgetDataItem null on the container, while slots
                            // 4, 18, 19, 32 and 33 keep their earlier values.
                            m_WidgetCntnr.WidgetDataItem = (SelectedItem)e.ChangedItem.Value;
                            // The null check covers both the SelectedItem and its inner DataItem.
                            // Only a fully populated selection is serialised.
                            if (m_WidgetCntnr.WidgetDataItem != null && m_WidgetCntnr.WidgetDataItem.DataItem != null)
                            {
                                // m_bIsGoose picks one of two pipe-joined layouts for slot 4. With
                                // it set, five fields are joined:
                                // ControlBlockRef|DatasetRef|ApplicationID|IndexInDataset|SourceMAC.
                                // Otherwise four are joined:
                                // IEDName|LDName|DataItemName|IndexInDataset. An index of 3 thus
                                // ends either layout's fourth field as "3". The same two layouts
                                // are reused for slots 20 to 22 of the display values.
                                if (m_bIsGoose)
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][4] = m_WidgetCntnr.WidgetDataItem.ControlBlockRef + "|" + m_WidgetCntnr.WidgetDataItem.DatasetRef + "|" + m_WidgetCntnr.WidgetDataItem.ApplicationID + "|" + m_WidgetCntnr.WidgetDataItem.IndexInDataset + "|" + m_WidgetCntnr.WidgetDataItem.SourceMAC;
                                else
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][4] = m_WidgetCntnr.WidgetDataItem.IEDName + "|" + m_WidgetCntnr.WidgetDataItem.LDName + "|" + m_WidgetCntnr.WidgetDataItem.DataItemName + "|" + m_WidgetCntnr.WidgetDataItem.IndexInDataset;

                                // Slot 19 gets an exact copy of the key just built in slot 4. The
                                // two slots hold the same string after every successful selection
                                // here.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][19] = m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][4];
                                // Slot 32 gets the item's DataType and slot 33 its DisplayText,
                                // both taken from the same selection as the key.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][32] = m_WidgetCntnr.WidgetDataItem.DataType;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][33] = m_WidgetCntnr.WidgetDataItem.DisplayText;                                

                                // The DisplayText is written a second time, into slot 18, and is
                                // also set as the container's header text. Choosing a data item
                                // therefore renames the widget header, replacing any header set
                                // before.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][18] = m_WidgetCntnr.WidgetDataItem.DisplayText;
                                m_WidgetCntnr.HeaderText = m_WidgetCntnr.WidgetDataItem.DisplayText;
                            }
                            break;
                        }

                    //ValueDisplayBox widgets -- Calculation widget
                    case "Show":
                        {
                            // Each Display Val case reads the parent grid entry's label to find
                            // which of the three DisplayVal objects owns the edited sub-property.
                            // The three tests are separate ifs, but the labels differ, so at most
                            // one body runs. A parent with any other label stores nothing.
                            if (e.ChangedItem.Parent.Label.Equals("Display Val1"))
                            {
                                // The parent's value is assigned back to the container with the as
                                // operator. If the parent is not a DisplayVal, the property
                                // becomes null, and the next line throws into the catch.
                                m_WidgetCntnr.DisplayVal1 = (e.ChangedItem.Parent.Value) as DisplayVal;
                                m_WidgetCntnr.DisplayVal1.Show = (bool)e.ChangedItem.Value;

                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][34] = e.ChangedItem.Value.ToString();
                            }

                            if (e.ChangedItem.Parent.Label.Equals("Display Val2"))
                            {
                                m_WidgetCntnr.DisplayVal2 = (e.ChangedItem.Parent.Value) as DisplayVal;
                                m_WidgetCntnr.DisplayVal2.Show = (bool)e.ChangedItem.Value;

                                // Display Val1 stores the edited value's text, while Val2 and Val3
                                // store the object's Show flag after assignment; both give "True"
                                // or "False". Slots 34, 35 and 36 belong to Val1, Val2 and Val3 in
                                // that order.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][35] = m_WidgetCntnr.DisplayVal2.Show.ToString();
                            }

                            if (e.ChangedItem.Parent.Label.Equals("Display Val3"))
                            {
                                m_WidgetCntnr.DisplayVal3 = (e.ChangedItem.Parent.Value) as DisplayVal;
                                m_WidgetCntnr.DisplayVal3.Show = (bool)e.ChangedItem.Value;

                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][36] = m_WidgetCntnr.DisplayVal3.Show.ToString();
                            }

                            break;
                        }

                    case "TextFont":
                        {
                            // Font sub-edits use three consecutive slots per display value,
                            // starting at 23 + 3 × (n − 1): name, size, bold. Val1 uses 23 to 25,
                            // Val2 26 to 28, and Val3 29 to 31.
                            if (e.ChangedItem.Parent.Label.Equals("Display Val1"))
                            {
                                m_WidgetCntnr.DisplayVal1 = (e.ChangedItem.Parent.Value) as DisplayVal;

                                m_WidgetCntnr.DisplayVal1.TextFont = (e.ChangedItem.Value) as Font;
                                // If the grid value is not a Font, the as cast gives null and
                                // reading Name throws. The catch then logs it, with the DisplayVal
                                // already replaced on the container.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][23] = m_WidgetCntnr.DisplayVal1.TextFont.Name;
                                // Size and Bold are stored as the float and bool themselves, with
                                // no ToString, unlike most slots in this method. A 9.75-point bold
                                // font thus leaves the float 9.75 in slot 24 and true in slot 25.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][24] = m_WidgetCntnr.DisplayVal1.TextFont.Size;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][25] = m_WidgetCntnr.DisplayVal1.TextFont.Bold;
                            }

                            // Val2's font fills slots 26 (name), 27 (size) and 28 (bold),
                            // following the 23 + 3 × (n − 1) rule with n = 2.
                            if (e.ChangedItem.Parent.Label.Equals("Display Val2"))
                            {
                                m_WidgetCntnr.DisplayVal2 = (e.ChangedItem.Parent.Value) as DisplayVal;

                                m_WidgetCntnr.DisplayVal2.TextFont = (e.ChangedItem.Value) as Font;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][26] = m_WidgetCntnr.DisplayVal2.TextFont.Name;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][27] = m_WidgetCntnr.DisplayVal2.TextFont.Size;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][28] = m_WidgetCntnr.DisplayVal2.TextFont.Bold;
                            }

                            // Val3's font fills slots 29, 30 and 31, which is the rule with n = 3.
                            if (e.ChangedItem.Parent.Label.Equals("Display Val3"))
                            {
                                m_WidgetCntnr.DisplayVal3 = (e.ChangedItem.Parent.Value) as DisplayVal;

                                m_WidgetCntnr.DisplayVal3.TextFont = (e.ChangedItem.Value) as Font;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][29] = m_WidgetCntnr.DisplayVal3.TextFont.Name;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][30] = m_WidgetCntnr.DisplayVal3.TextFont.Size;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][31] = m_WidgetCntnr.DisplayVal3.TextFont.Bold;
                            }

                            break;
                        }

                    case "Data Item":
                        {
                            // Only this case checks Parent for null before reading its label. An
                            // entry with no parent skips all three branches and stores nothing.
                            if (e.ChangedItem.Parent != null)
                            {
                                if (e.ChangedItem.Parent.Label.Equals("Display Val1"))
                                {
                                    m_WidgetCntnr.DisplayVal1 = (e.ChangedItem.Parent.Value) as DisplayVal;
                                    // The SelectedItem is set on the DisplayVal before the key is
                                    // built, and then read back through DataItem. A null selection
                                    // therefore throws on the first field access below, and no
                                    // slot for this value changes.
                                    m_WidgetCntnr.DisplayVal1.DataItem = (e.ChangedItem.Value) as SelectedItem;

                                    if (m_bIsGoose)
                                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20] = m_WidgetCntnr.DisplayVal1.DataItem.ControlBlockRef + "|" + m_WidgetCntnr.DisplayVal1.DataItem.DatasetRef + "|" + m_WidgetCntnr.DisplayVal1.DataItem.ApplicationID + "|" + m_WidgetCntnr.DisplayVal1.DataItem.IndexInDataset + "|" + m_WidgetCntnr.DisplayVal1.DataItem.SourceMAC;
                                    else
                                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20] = m_WidgetCntnr.DisplayVal1.DataItem.IEDName + "|" + m_WidgetCntnr.DisplayVal1.DataItem.LDName + "|" + m_WidgetCntnr.DisplayVal1.DataItem.DataItemName + "|" + m_WidgetCntnr.DisplayVal1.DataItem.IndexInDataset;

                                    // For display value n, the key goes to slot 19 + n, the
                                    // DisplayText to 9 + n, and the Show flag to 33 + n. So Val1
                                    // writes 20, 10 and 34.
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][10] = m_WidgetCntnr.DisplayVal1.DataItem.DisplayText;

                                    // Show is saved again when the data item changes. This keeps
                                    // slot 34 matching the DisplayVal object just assigned from
                                    // the parent entry.
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][34] = m_WidgetCntnr.DisplayVal1.Show.ToString();
                                }

                                // Val2 writes slots 21 (key), 11 (DisplayText) and 35 (Show),
                                // which is n = 2 in the 19 + n, 9 + n, 33 + n pattern.
                                if (e.ChangedItem.Parent.Label.Equals("Display Val2"))
                                {
                                    m_WidgetCntnr.DisplayVal2 = (e.ChangedItem.Parent.Value) as DisplayVal;
                                    m_WidgetCntnr.DisplayVal2.DataItem = (e.ChangedItem.Value) as SelectedItem;

                                    if (m_bIsGoose)
                                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21] = m_WidgetCntnr.DisplayVal2.DataItem.ControlBlockRef + "|" + m_WidgetCntnr.DisplayVal2.DataItem.DatasetRef + "|" + m_WidgetCntnr.DisplayVal2.DataItem.ApplicationID + "|" + m_WidgetCntnr.DisplayVal2.DataItem.IndexInDataset + "|" + m_WidgetCntnr.DisplayVal2.DataItem.SourceMAC;
                                    else
                                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21] = m_WidgetCntnr.DisplayVal2.DataItem.IEDName + "|" + m_WidgetCntnr.DisplayVal2.DataItem.LDName + "|" + m_WidgetCntnr.DisplayVal2.DataItem.DataItemName + "|" + m_WidgetCntnr.DisplayVal2.DataItem.IndexInDataset;

                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][11] = m_WidgetCntnr.DisplayVal2.DataItem.DisplayText;

                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][35] = m_WidgetCntnr.DisplayVal2.Show.ToString();
                                }

                                // Val3 writes slots 22, 12 and 36, which is n = 3 in the same
                                // pattern.
                                if (e.ChangedItem.Parent.Label.Equals("Display Val3"))
                                {
                                    m_WidgetCntnr.DisplayVal3 = (e.ChangedItem.Parent.Value) as DisplayVal;
                                    m_WidgetCntnr.DisplayVal3.DataItem = (e.ChangedItem.Value) as SelectedItem;

                                    if (m_bIsGoose)
                                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22] = m_WidgetCntnr.DisplayVal3.DataItem.ControlBlockRef + "|" + m_WidgetCntnr.DisplayVal3.DataItem.DatasetRef + "|" + m_WidgetCntnr.DisplayVal3.DataItem.ApplicationID + "|" + m_WidgetCntnr.DisplayVal3.DataItem.IndexInDataset + "|" + m_WidgetCntnr.DisplayVal3.DataItem.SourceMAC;
                                    else
                                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22] = m_WidgetCntnr.DisplayVal3.DataItem.IEDName + "|" + m_WidgetCntnr.DisplayVal3.DataItem.LDName + "|" + m_WidgetCntnr.DisplayVal3.DataItem.DataItemName + "|" + m_WidgetCntnr.DisplayVal3.DataItem.IndexInDataset;

                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][12] = m_WidgetCntnr.DisplayVal3.DataItem.DisplayText;

                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][36] = m_WidgetCntnr.DisplayVal3.Show.ToString();
                                }
                            }

                            break;
                        }

                    // When the whole DisplayVal object is replaced, its data item is stored in the
                    // layout chosen by m_bIsGoose, as for "Data Item". A null DataItem
                    // throws here.
                    case "Display Val1":
                        {
                            m_WidgetCntnr.DisplayVal1 = (DisplayVal)e.ChangedItem.Value;

                            if (m_bIsGoose)
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20] = m_WidgetCntnr.DisplayVal1.DataItem.ControlBlockRef + "|" + m_WidgetCntnr.DisplayVal1.DataItem.DatasetRef + "|" + m_WidgetCntnr.DisplayVal1.DataItem.ApplicationID + "|" + m_WidgetCntnr.DisplayVal1.DataItem.IndexInDataset + "|" + m_WidgetCntnr.DisplayVal1.DataItem.SourceMAC;
                            else
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][20] = m_WidgetCntnr.DisplayVal1.DataItem.IEDName + "|" + m_WidgetCntnr.DisplayVal1.DataItem.LDName + "|" + m_WidgetCntnr.DisplayVal1.DataItem.DataItemName + "|" + m_WidgetCntnr.DisplayVal1.DataItem.IndexInDataset;

                            // Slot 10 gets the display text and slot 34 the Show flag. These are
                            // the same slots the "Data Item" case writes for Display Val1, so both
                            // ways of editing leave the row in the same state.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][10] = m_WidgetCntnr.DisplayVal1.DataItem.DisplayText;

                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][34] = m_WidgetCntnr.DisplayVal1.Show.ToString();
                            break;
                        }

                    // Replacing the whole Display Val2 object writes slots 21, 11 and 35, as the
                    // "Data Item" case does for Val2.
                    case "Display Val2":
                        {
                            m_WidgetCntnr.DisplayVal2 = (DisplayVal)e.ChangedItem.Value;

                            if (m_bIsGoose)
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21] = m_WidgetCntnr.DisplayVal2.DataItem.ControlBlockRef + "|" + m_WidgetCntnr.DisplayVal2.DataItem.DatasetRef + "|" + m_WidgetCntnr.DisplayVal2.DataItem.ApplicationID + "|" + m_WidgetCntnr.DisplayVal2.DataItem.IndexInDataset + "|" + m_WidgetCntnr.DisplayVal2.DataItem.SourceMAC;
                            else
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][21] = m_WidgetCntnr.DisplayVal2.DataItem.IEDName + "|" + m_WidgetCntnr.DisplayVal2.DataItem.LDName + "|" + m_WidgetCntnr.DisplayVal2.DataItem.DataItemName + "|" + m_WidgetCntnr.DisplayVal2.DataItem.IndexInDataset;

                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][11] = m_WidgetCntnr.DisplayVal2.DataItem.DisplayText;

                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][35] = m_WidgetCntnr.DisplayVal2.Show.ToString();
                            break;
                        }

                    // Replacing Display Val3 writes slots 22, 12 and 36, as the "Data Item" case
                    // does for Val3.
                    case "Display Val3":
                        {
                            m_WidgetCntnr.DisplayVal3 = (DisplayVal)e.ChangedItem.Value;

                            if (m_bIsGoose)
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22] = m_WidgetCntnr.DisplayVal3.DataItem.ControlBlockRef + "|" + m_WidgetCntnr.DisplayVal3.DataItem.DatasetRef + "|" + m_WidgetCntnr.DisplayVal3.DataItem.ApplicationID + "|" + m_WidgetCntnr.DisplayVal3.DataItem.IndexInDataset + "|" + m_WidgetCntnr.DisplayVal3.DataItem.SourceMAC;
                            else
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][22] = m_WidgetCntnr.DisplayVal3.DataItem.IEDName + "|" + m_WidgetCntnr.DisplayVal3.DataItem.LDName + "|" + m_WidgetCntnr.DisplayVal3.DataItem.DataItemName + "|" + m_WidgetCntnr.DisplayVal3.DataItem.IndexInDataset;

                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][12] = m_WidgetCntnr.DisplayVal3.DataItem.DisplayText;

                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][36] = m_WidgetCntnr.DisplayVal3.Show.ToString();
                            break;
                        }

                    case "Widget Top Background Color":
                        {
                            // The four background colours each go to a fixed slot whatever the
                            // widget model: top gradient 7, bottom gradient 8, header 6, value box
                            // 9.
                            m_WidgetCntnr.WidgetPanelGradientColor1 = (Color)e.ChangedItem.Value;
                            // Color.Name gives the known-colour name for named colours, such as
                            // "Red", and lower-case ARGB hex otherwise. For example,
                            // Color.FromArgb(255, 0, 128, 0) is stored as "ff008000". Every colour
                            // slot in this method uses this form.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][7] = m_WidgetCntnr.WidgetPanelGradientColor1.Name;
                            break;
                        }

                    case "Widget Bottom Background Color":
                        {
                            m_WidgetCntnr.WidgetPanelGradientColor2 = (Color)e.ChangedItem.Value;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][8] = m_WidgetCntnr.WidgetPanelGradientColor2.Name;
                            break;
                        }

                    case "Header Background Color":
                        {
                            // The header colour goes to slot 6, which is lower than the gradient
                            // slots 7 and 8.
                            m_WidgetCntnr.HeaderBackColor = (Color)e.ChangedItem.Value;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][6] = m_WidgetCntnr.HeaderBackColor.Name;
                            break;
                        }

                    case "Value Background Color":
                        {
                            // The value text box background goes to slot 9.
                            m_WidgetCntnr.TextValueBackColor = (Color)e.ChangedItem.Value;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][9] = m_WidgetCntnr.TextValueBackColor.Name;
                            break;
                        }

                    case "DisplayFont":
                        {
                            // The new Font is set on ValueDisplayBox. The stored values are then
                            // read back from its FontSettings, not from the event value.
                            m_WidgetCntnr.ValueDisplayBox.Font = (Font)e.ChangedItem.Value;
                            // Slots 15, 16 and 17 hold the font name, size text and style. The
                            // same three slots are reused by other widget types for colours,
                            // switch text and flags.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.ValueDisplayBox.FontSettings.Name;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.ValueDisplayBox.FontSettings.Size.ToString();
                            // FontStyle is a flags enum, so its integer keeps every combined flag.
                            // Bold (1) plus Italic (2) is stored as "3", and Regular as "0".
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = ((int)m_WidgetCntnr.ValueDisplayBox.FontSettings.Style).ToString();
                            break;
                        }

                    //For LED and SquableLED widgets
                    case "On Color":
                        {
                            // The colour goes to whichever of three members matches the model: LED
                            // for Led, LEDSwitch for SquareLed, Arrow for Arrow. Any other model
                            // leaves all three unchanged.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Led)
                                m_WidgetCntnr.LED.OnColor = (Color)e.ChangedItem.Value;
                            else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SquareLed)
                                m_WidgetCntnr.LEDSwitch.OnColor = (Color)e.ChangedItem.Value;
                            else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Arrow)
                                m_WidgetCntnr.Arrow.OnColor = (Color)e.ChangedItem.Value;

                            // Slot 13 is written after the if chain, so it records the colour even
                            // when the model is none of the three types above.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = ((Color)e.ChangedItem.Value).Name;
                            break;
                        }

                    case "Off Color":
                        {
                            // Off Color follows the same three-way model test as On Color.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Led)
                                m_WidgetCntnr.LED.OffColor = (Color)e.ChangedItem.Value;
                            else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SquareLed)
                                m_WidgetCntnr.LEDSwitch.OffColor = (Color)e.ChangedItem.Value;
                            else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Arrow)
                                m_WidgetCntnr.Arrow.OffColor = (Color)e.ChangedItem.Value;

                            // Like slot 13 for On Color, slot 14 is written whatever the model is.
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = ((Color)e.ChangedItem.Value).Name;
                            break;
                        }

                    //For Arrow widget
                    case "Arrow Type":
                        {
                            // The arrow type is applied and stored only for the Arrow model. The
                            // enum's integer text goes to slot 15.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Arrow)
                            {
                                m_WidgetCntnr.Arrow.ArrowType = (Arrow.TypeArrow)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((int)m_WidgetCntnr.Arrow.ArrowType).ToString();
                            }

                            break;
                        }
                    //For Disconnect Switch widget.
                    case "BackColor":
                        {
                            // The event args go to WidgetBackColorPropChange. This label is not
                            // handled in this method, so the container and the row are updated
                            // only as far as that helper does.
                            WidgetBackColorPropChange(e);
                            break;
                        }

                    case "Mode1 BackColor":
                        {
                            // Each widget type that has mode settings gets its own if, and every
                            // one writes the same slot. For Mode1 and Mode2 the types are
                            // UserText, CircuitBreaker1, CircuitBreaker2, PushButton, Contact1,
                            // Contact2 and DisconnectSwitch. For any other model, neither the
                            // container nor the slot changes.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode1Settings.BackColor = (Color)e.ChangedItem.Value;
                                // Mode colour slots: Mode1 back 13 and fore 14, Mode2 back 15 and
                                // fore 16, Mode3 back 37 and fore 38, Mode4 back 39 and fore 40.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = ((Color)e.ChangedItem.Value).Name;
                            }
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                            {
                                m_WidgetCntnr.CircuitBreaker1.Mode1Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                            {
                                m_WidgetCntnr.CircuitBreaker2.Mode1Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.PushButton)
                            {
                                m_WidgetCntnr.PushButton.Mode1Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact1)
                            {
                                m_WidgetCntnr.Contact1.Mode1Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact2)
                            {
                                m_WidgetCntnr.Contact2.Mode1Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                            {
                                m_WidgetCntnr.DisconnectSwitch.Mode1Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = ((Color)e.ChangedItem.Value).Name;
                            }
                            break;
                        }

                    // Mode1 ForeColor checks the same seven models as Mode1 BackColor and writes
                    // slot 14 for each of them.
                    case "Mode1 ForeColor":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode1Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = ((Color)e.ChangedItem.Value).Name;
                            }
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                            {
                                m_WidgetCntnr.CircuitBreaker1.Mode1Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                            {
                                m_WidgetCntnr.CircuitBreaker2.Mode1Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.PushButton)
                            {
                                m_WidgetCntnr.PushButton.Mode1Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact1)
                            {
                                m_WidgetCntnr.Contact1.Mode1Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact2)
                            {
                                m_WidgetCntnr.Contact2.Mode1Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                            {
                                m_WidgetCntnr.DisconnectSwitch.Mode1Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = ((Color)e.ChangedItem.Value).Name;
                            }
                            break;
                        }

                    // Mode2 BackColor updates Mode2Settings on the seven mode-capable models. The
                    // order of the if tests differs from Mode1, but the result does not, because
                    // only one model can match.
                    case "Mode2 BackColor":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                            {
                                m_WidgetCntnr.CircuitBreaker1.Mode2Settings.BackColor = (Color)e.ChangedItem.Value;
                                // Slot 15 is the Mode2 back colour here. For other models, the
                                // same slot holds the display font name, the arrow type, the
                                // inactive colour or the switch type.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((Color)e.ChangedItem.Value).Name;
                            }
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                            {
                                m_WidgetCntnr.CircuitBreaker2.Mode2Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode2Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.PushButton)
                            {
                                m_WidgetCntnr.PushButton.Mode2Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact1)
                            {
                                m_WidgetCntnr.Contact1.Mode2Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact2)
                            {
                                m_WidgetCntnr.Contact2.Mode2Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                            {
                                m_WidgetCntnr.DisconnectSwitch.Mode2Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((Color)e.ChangedItem.Value).Name;
                            }
                            break;
                        }

                    case "Mode2 ForeColor":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                            {
                                m_WidgetCntnr.CircuitBreaker1.Mode2Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = ((Color)e.ChangedItem.Value).Name;
                            }
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                            {
                                m_WidgetCntnr.CircuitBreaker2.Mode2Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode2Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.PushButton)
                            {
                                m_WidgetCntnr.PushButton.Mode2Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact1)
                            {
                                m_WidgetCntnr.Contact1.Mode2Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact2)
                            {
                                m_WidgetCntnr.Contact2.Mode2Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                            {
                                m_WidgetCntnr.DisconnectSwitch.Mode2Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = ((Color)e.ChangedItem.Value).Name;
                            }
                            break;
                        }

                    // Mode3 and Mode4 settings are handled only for CircuitBreaker1,
                    // CircuitBreaker2, UserText and DisconnectSwitch. PushButton, Contact1 and
                    // Contact2 are not tested in these cases, so for them both the container and
                    // the slot are left as they were.
                    case "Mode3 BackColor":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                            {
                                m_WidgetCntnr.CircuitBreaker1.Mode3Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = ((Color)e.ChangedItem.Value).Name;
                            }
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                            {
                                m_WidgetCntnr.CircuitBreaker2.Mode3Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode3Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                            {
                                m_WidgetCntnr.DisconnectSwitch.Mode3Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = ((Color)e.ChangedItem.Value).Name;
                            }
                            break;
                        }

                    case "Mode3 ForeColor":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                            {
                                m_WidgetCntnr.CircuitBreaker1.Mode3Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = ((Color)e.ChangedItem.Value).Name;
                            }
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                            {
                                m_WidgetCntnr.CircuitBreaker2.Mode3Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode3Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                            {
                                m_WidgetCntnr.DisconnectSwitch.Mode3Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = ((Color)e.ChangedItem.Value).Name;
                            }
                            break;
                        }

                    // Mode4 BackColor goes to slot 39 for the same four models.
                    case "Mode4 BackColor":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                            {
                                m_WidgetCntnr.CircuitBreaker1.Mode4Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = ((Color)e.ChangedItem.Value).Name;
                            }
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                            {
                                m_WidgetCntnr.CircuitBreaker2.Mode4Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode4Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                            {
                                m_WidgetCntnr.DisconnectSwitch.Mode4Settings.BackColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = ((Color)e.ChangedItem.Value).Name;
                            }
                            break;
                        }

                    // The four mode texts are applied only for UserText, into slots 44 to 47 in
                    // mode order. A null grid value makes ToString throw, which the catch logs.
                    case "Mode1 Text":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                // The text is written twice, once to the UserText control and once
                                // to the slot, and both come from the same ToString call on the
                                // grid value.
                                m_WidgetCntnr.UserText.Mode1DisplayText = e.ChangedItem.Value.ToString();
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][44] = e.ChangedItem.Value.ToString();
                            }

                            break;
                        }

                    case "Mode2 Text":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode2DisplayText = e.ChangedItem.Value.ToString();
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][45] = e.ChangedItem.Value.ToString();
                            }

                            break;
                        }

                    case "Mode3 Text":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode3DisplayText = e.ChangedItem.Value.ToString();
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][46] = e.ChangedItem.Value.ToString();
                            }

                            break;
                        }

                    case "Mode4 Text":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode4DisplayText = e.ChangedItem.Value.ToString();
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][47] = e.ChangedItem.Value.ToString();
                            }
                            break;
                        }

                    // Mode4 ForeColor goes to slot 40 for the four Mode4 models. Slot 40 is also
                    // written by the GaugeType case.
                    case "Mode4 ForeColor":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                            {
                                m_WidgetCntnr.CircuitBreaker1.Mode4Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = ((Color)e.ChangedItem.Value).Name;
                            }
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                            {
                                m_WidgetCntnr.CircuitBreaker2.Mode4Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.UserText)
                            {
                                m_WidgetCntnr.UserText.Mode4Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = ((Color)e.ChangedItem.Value).Name;
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                            {
                                m_WidgetCntnr.DisconnectSwitch.Mode4Settings.ForeColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = ((Color)e.ChangedItem.Value).Name;
                            }
                            break;
                        }

                    //LED Switch
                    case "ShowText":
                        {
                            // One label drives two different members: ShowText on the LEDSwitch
                            // for SquareLed, and ShowValue on FourWayLED. Both end up in slot 17
                            // as "True" or "False".
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SquareLed)
                            {
                                m_WidgetCntnr.LEDSwitch.ShowText = (bool)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = (m_WidgetCntnr.LEDSwitch.ShowText).ToString();
                            }

                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.FourWayLED)
                            {
                                m_WidgetCntnr.FourWayLED.ShowValue = (bool)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.FourWayLED.ShowValue.ToString();
                            }
                            break;
                        }

                    case "Digit Color":
                        {
                            // The digit colour is applied only for DigitalDisplay and goes to slot
                            // 14.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DigitalDisplay)
                            {
                                m_WidgetCntnr.DigitalDisplay.DigitColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.DigitalDisplay.DigitColor.Name;
                            }
                            break;
                        }

                    //Four Way LED Widget
                    case "ForeColor":
                        {
                            // ForeColor is handed to WidgetForeColorPropChange. This is separate
                            // from the "Mode1 ForeColor" style labels above.
                            WidgetForeColorPropChange(e);
                            break;
                        }

                    case "ActiveColor":
                        {
                            // For FourWayLED, the active colour, inactive colour and value display
                            // colour go to slots 14, 15 and 16.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.FourWayLED)
                            {
                                m_WidgetCntnr.FourWayLED.ActiveColor1 = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.FourWayLED.ActiveColor1.Name;
                            }

                            break;
                        }

                    case "InactiveColor":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.FourWayLED)
                            {
                                m_WidgetCntnr.FourWayLED.InactiveColor1 = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.FourWayLED.InactiveColor1.Name;
                            }

                            break;
                        }

                    case "Value Display Color":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.FourWayLED)
                            {
                                m_WidgetCntnr.FourWayLED.ValueColor = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.FourWayLED.ValueColor.Name;
                            }
                            break;
                        }

                    //Three Way LED widget - Upper, Middle and Lower LED Color
                    case "Upper LED Color":
                        {
                            // For ThreeWayLED, the upper, middle and lower LED colours go to slots
                            // 14, 15 and 16.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.ThreeWayLED)
                            {
                                m_WidgetCntnr.ThreeWayLEDIndicator.UpperColorLight = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.ThreeWayLEDIndicator.UpperColorLight.Name;
                            }
                            break;
                        }

                    case "Middle LED Color":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.ThreeWayLED)
                            {
                                m_WidgetCntnr.ThreeWayLEDIndicator.MiddleColorLight = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.ThreeWayLEDIndicator.MiddleColorLight.Name;
                            }

                            break;
                        }

                    case "Lower LED Color":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.ThreeWayLED)
                            {
                                m_WidgetCntnr.ThreeWayLEDIndicator.LowerColorLight = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.ThreeWayLEDIndicator.LowerColorLight.Name;
                            }

                            break;
                        }

                    //ULED Widget - Lower,Middle and Upper LED Color
                    case "Lower Sec Color":
                        {
                            // For LEDBar, the lower, middle and upper section colours go to slots
                            // 14, 15 and 16, in that order.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LEDBar)
                            {
                                m_WidgetCntnr.LEDBar.ColorLower = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LEDBar.ColorLower.Name;
                            }

                            break;
                        }

                    case "Middle Sec Color":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LEDBar)
                            {
                                m_WidgetCntnr.LEDBar.ColorMiddle = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.LEDBar.ColorMiddle.Name;
                            }

                            break;
                        }

                    case "Upper Sec Color":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LEDBar)
                            {
                                m_WidgetCntnr.LEDBar.ColorUpper = (Color)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LEDBar.ColorUpper.Name;
                            }

                            break;
                        }


                    case "SwitchType":
                        {
                            // For SelectorSwitch, the switch type is stored as integer text in
                            // slot 15.
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SelectorSwitch)
                            {
                                m_WidgetCntnr.SelectorSwitch.SwitchType = (SelectorSwitch.Switch)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((int)m_WidgetCntnr.SelectorSwitch.SwitchType).ToString();
                            }

                            break;
                        }

                    case "Position1 Text":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SelectorSwitch)
                            {
                                // The (string) cast passes null through unchanged, so clearing the
                                // text stores null rather than an empty string. Position1 uses
                                // slot 16 and Position2 slot 17.
                                m_WidgetCntnr.SelectorSwitch.Position1Text = (string)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.SelectorSwitch.Position1Text;
                            }
                            break;

                        }

                    case "Position2 Text":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SelectorSwitch)
                            {
                                m_WidgetCntnr.SelectorSwitch.Position2Text = (string)e.ChangedItem.Value;
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.SelectorSwitch.Position2Text;
                            }
                            break;

                        }

                    case "Position3 Text":
                        {
                            if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SelectorSwitch)
                            {
                                m_WidgetCntnr.SelectorSwitch.Position3Text = (string)e.ChangedItem.Value;
                                // Position3 does not follow on from slot 17. It uses slot 37,
                                // which other models use for the Mode3 back colour.
                                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.SelectorSwitch.Position3Text;
                            }
                            break;

                        }
                    
                    case "Inner BackColor":
                        {
                            // The five gauge colour labels are each passed with the full event
                            // args to their own helper method. None of them sets a container
                            // property or writes a slot in this method.
                            WidgetGaugeInnerBackColorPropChange(e);
                            break;
                        }

                    case "Outer BackColor":
                        {
                            WidgetGaugeOuterBackColorPropChange(e);
                            break;
                        }

                    case "Inner LabelColor":
                        {
                            WidgetGaugeInnerLabelColorPropChange(e);
                            break;
                        }

                    case "Outer LabelColor":
                        {
                            WidgetGaugeOuterLabelColorPropChange(e);
                            break;
                        }

                    case "Needle Color":
                        {
                            WidgetGaugeNeedleColorPropChange(e);
                            break;
                        }

                    // MinValue, MaxValue and Number Of Divs are handled entirely by
                    // MinValPropChange, MaxValPropChange and NumOfDivPropChange.
                    case "MinValue":
                        {
                            MinValPropChange(e);
                            break;
                        }

                    case "MaxValue":
                        {
                            MaxValPropChange(e);
                            break;
                        }

                    case "Number Of Divs":
                        {
                            NumOfDivPropChange(e);
                            break;
                        }

                    // This case does not check WidgetModel. AngularGauge is used for whatever
                    // model is current, and the enum's integer text goes to slot 40.
                    case "GaugeType":
                        {
                            m_WidgetCntnr.AngularGauge.TypeofGaguge = (AngularGauge.GagugeType)e.ChangedItem.Value;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = ((int)m_WidgetCntnr.AngularGauge.TypeofGaguge).ToString();
                            break;
                        }

                    // The three Knob cases also skip the model check. They set Knob.Color1, Color2
                    // and LabelColor, and store them in slots 13, 14 and 15.
                    case "BackColor1":
                        {
                            m_WidgetCntnr.Knob.Color1 = (Color)e.ChangedItem.Value;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Knob.Color1.Name;
                            break;
                        }

                    case "BackColor2":
                        {
                            m_WidgetCntnr.Knob.Color2 = (Color)e.ChangedItem.Value;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Knob.Color2.Name;
                            break;
                        }

                    case "LabelColor":
                        {
                            m_WidgetCntnr.Knob.LabelColor = (Color)e.ChangedItem.Value;
                            m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.Knob.LabelColor.Name;

                            break;
                        }
                }
            }

            catch (Exception ex)
            {
                // The exception message and stack trace are joined with a tab into one log entry.
                // No message box is shown, so a failed edit is visible only in the log.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #endregion
    }
}
