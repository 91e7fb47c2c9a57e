/*
 * Loads the widget saved at one cell of grdAnnuanciationView into a new WidgetContainer preview
 * and into the property grid. Each cell's entry in m_WidgetItemsColl is an array of text slots:
 * the type and arrangement come first, then colours and flags, a pipe-separated data reference and
 * type-specific settings. The reference is resolved against m_GlobalVars.IEDColl, with source MAC
 * values swapped through macUpdateCollection and MACList, and the result is bound as the widget's
 * data item. A switch on the type then applies the settings, fills defaults and writes the
 * normalised values back into the same slots. Form fields such as m_ItemDisplayType and
 * sDisplay1DataItem are left set for the rest of the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Collections.Generic;
using Syncfusion.Drawing;
using System.Linq;

namespace Obsaro
{
	public partial class frmWidgetConf : System.Windows.Forms.Form
	{

         /// <summary>
         /// Shows the widget stored at the given grid position. When that cell holds no entry, the
         /// method only updates m_iWidgetColPos and m_iWidgetRowPos. It returns nothing. Its result
         /// is the new m_WidgetCntnr, the property grid object and the rewritten slot array. Two
         /// nested catch blocks log any exception through LogUtils. A bad slot therefore stops the
         /// load part way and does not reach the caller.
         /// </summary>
         void gridCellClick(int eColumnIndex, int eRowIndex)
        {
            // The outer try wraps the whole load so that the finally block can always clear the
            // loading flag and enable the disabled grid again.
            try
            {
                // This flag is raised for the whole load and cleared in the finally block. It is
                // therefore reset on every exit path, including the early return for a None widget
                // and any logged exception.
                loadingWidget = true;
                // A disabled WinForms control takes no mouse or keyboard input, so no other cell
                // can be clicked while this one is loading. The finally block enables the grid
                // again.
                grdAnnuanciationView.Enabled = false;
                // The position is saved before the null check, so it changes even for an empty
                // cell. The switch below writes settings back through these two fields. For the
                // rest of this call they hold the same values as eRowIndex and eColumnIndex.
                m_iWidgetColPos = eColumnIndex;
                m_iWidgetRowPos = eRowIndex;
                // A null entry means the cell has no widget. The whole load is skipped, and the
                // current preview and property grid stay as they are.
                if (m_WidgetItemsColl[eRowIndex, eColumnIndex] != null)
                {
                    // Takes the previous preview off the group box before a new container replaces
                    // it. Removing a control that is not in the collection does nothing, so this
                    // step also works on the first click.
                    grpBxPreview.Controls.Remove(m_WidgetCntnr);
                    m_WidgetCntnr = new WidgetContainer();
                    // Starting at None means the container still reports no widget if the type
                    // slot then fails to parse.
                    m_WidgetCntnr.WidgetModel = WidgetContainer.eWidgetType.None;

                    // The inner try covers every step that parses slot text. A failure is logged
                    // here, and the load stops with the new container usually built but not yet
                    // added to the preview.
                    try
                    {
                        // Slots 0 and 1 are overwritten with the row and column. After each load,
                        // the entry therefore records the cell it was last loaded from.
                        m_WidgetItemsColl[eRowIndex, eColumnIndex][0] = eRowIndex.ToString();
                        m_WidgetItemsColl[eRowIndex, eColumnIndex][1] = eColumnIndex.ToString();
                        // Slot 2 holds the widget type as integer text. The enum cast accepts any
                        // integer. A number with no matching member passes through and matches no
                        // case in the switch. Non-numeric text throws and is logged by the inner
                        // catch.
                        m_WidgetCntnr.WidgetModel = (WidgetContainer.eWidgetType)Int32.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][2].ToString());
                        // A None type ends the load here. The method returns without adding the
                        // new container to grpBxPreview, so the container removed above is not
                        // replaced in the preview. The finally block still restores the grid and
                        // the flag.
                        if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.None)
                        {
                            m_WidgetCntnr.Invalidate();
                            m_WidgetCntnr.Refresh();
                            // SetPropertyGridObj receives None, so the property grid shows the
                            // state of an empty cell, not the settings of the previous widget.
                            SetPropertyGridObj(m_WidgetCntnr.WidgetModel);
                            return;
                        }
                        // Slot 2 is parsed again into iLastSelectedWidget. That field keeps the
                        // numeric type of the most recent widget that was not None.
                        iLastSelectedWidget = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][2].ToString());
                        // Slot 3 holds the arrangement as integer text. Parsing it here means a
                        // bad value stops the load before any data lookup. The value is applied to
                        // WidgetSide after the data items are set.
                        int iWidgetSide = System.Convert.ToInt32(m_WidgetItemsColl[eRowIndex, eColumnIndex][3].ToString());

                        m_GlobalVars.GetAssignedDataItem(m_WidgetItemsColl[eRowIndex, eColumnIndex][18].ToString(), m_GlobalVars);
                        // Slot 18 is shown as the header text. The same slot is passed again to
                        // SetValues as one of its arguments when no leaf is found.
                        m_WidgetCntnr.HeaderText = m_WidgetItemsColl[eRowIndex, eColumnIndex][18].ToString();
                        // Slots 6 to 9 hold colour text, each converted by GStaticVars.GetColor:
                        // the header back colour, the two panel gradient colours and the value
                        // back colour, in that order.
                        m_WidgetCntnr.HeaderBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][6].ToString());
                        m_WidgetCntnr.WidgetPanelGradientColor1 = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][7].ToString());
                        m_WidgetCntnr.WidgetPanelGradientColor2 = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][8].ToString());
                        m_WidgetCntnr.TextValueBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][9].ToString());
                        // Boolean.Parse accepts only True or False, in any letter case and with
                        // surrounding white space. Anything else, including an empty slot 42 or
                        // 43, throws, and the load stops with a log entry.
                        m_WidgetCntnr.ShowWidget = Boolean.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][42].ToString());
                        m_WidgetCntnr.ShowTextualVals = Boolean.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][43].ToString());
                        // Slot 19 is the data reference. Its pipe-separated fields are, in order:
                        // the three keys passed to FindDataSet, a data attribute index and a
                        // source MAC value, as used below. The reference may be rewritten with a
                        // newer MAC before it is stored back.
                        string strWidgetRef = m_WidgetItemsColl[eRowIndex, eColumnIndex][19].ToString();
                        // An empty catch swallows every failure in the MAC resolution below.
                        // strWidgetRef then keeps whatever value it had reached, and that value is
                        // still written back to slot 19.
                        try
                        {
                            // dsData stays null when the reference has too few fields or every
                            // lookup fails. The reference rewrite step after the lookup is then
                            // skipped.
                            DataSet dsData = null;
                            // For example, the reference a|b|c|2|M splits into five fields: fields
                            // 0 to 2 are a, b and c, field 3 is 2, and field 4 is M.
                            string[] dataSetRef = strWidgetRef.Split('|');
                            string sourceMac = string.Empty;
                            // The source MAC is looked up in two tables only when the reference
                            // contains the text AB-CD-EF somewhere. Otherwise field 4 is used as
                            // it stands.
                            if (strWidgetRef.Contains("AB-CD-EF"))
                            {
                                // removeCommon is given fields 0 and 1. Its result becomes the
                                // middle part of the MACList key tried when no update entry
                                // exists.
                                string deviceName = removeCommon(dataSetRef[0], dataSetRef[1]);
                                // macUpdateCollection is checked first, keyed here by field 1
                                // alone. Its value is text of the form old|new. With the value A|B
                                // and field 4 equal to A, sourceMac becomes B. With field 4 equal
                                // to anything else, field 4 is kept.
                                if (m_GlobalVars.macUpdateCollection.Count > 0 && m_GlobalVars.macUpdateCollection.ContainsKey(dataSetRef[1]))
                                {
                                    string[] mac = m_GlobalVars.macUpdateCollection[dataSetRef[1]].Split('|');
                                    // The string == comparison is ordinal and case sensitive, so
                                    // field 4 must match the old value exactly for the new MAC to
                                    // be taken.
                                    if (mac[0] == dataSetRef[4])
                                        sourceMac = mac[1];
                                    else
                                        sourceMac = dataSetRef[4];
                                }
                                else if (m_GlobalVars.MACList.ContainsKey(dataSetRef[0] + deviceName + dataSetRef[2]))
                                {
                                    // Without an update entry, MACList is tried with the key field
                                    // 0, then the removeCommon result, then field 2, joined with
                                    // no separator. The first element of the stored value becomes
                                    // the source MAC. When both tables miss, field 4 is used.
                                    sourceMac = m_GlobalVars.MACList[dataSetRef[0] + deviceName + dataSetRef[2]][0];
                                }
                                else
                                    sourceMac = dataSetRef[4];
                            }
                            else
                                sourceMac = dataSetRef[4];

                            // The lookup needs more than three fields. With three or fewer, dsData
                            // stays null and no data set is looked up.
                            if (dataSetRef.Length > 3)
                            {
                                try
                                {
                                    // The first lookup includes the chosen source MAC, so a data
                                    // set already registered under that MAC is reused.
                                    dsData = m_GlobalVars.IEDColl.FindDataSet(dataSetRef[0], dataSetRef[1], dataSetRef[2], sourceMac);
                                    // When nothing matches under the MAC, the lookup without a MAC
                                    // is cloned, and the chosen MAC is stamped on the clone. If
                                    // that lookup also returns null, calling Clone throws. The
                                    // catch then repeats the same lookup, which leaves dsData
                                    // null.
                                    if (dsData == null)
                                    {
                                        dsData = (DataSet)m_GlobalVars.IEDColl.FindDataSet(dataSetRef[0], dataSetRef[1], dataSetRef[2]).Clone();
                                        // Both the data set and each attribute's Dataset reference
                                        // receive the MAC, so the value is the same whichever path
                                        // is used to read it.
                                        dsData.SourceMACAddress = sourceMac;
                                        // These are the attributes held directly by the cloned
                                        // data set.
                                        foreach (DA sda in dsData.DAs)
                                            sda.Dataset.SourceMACAddress = sourceMac;
                                        // Each DO contributes its own attributes and those of
                                        // every DO in its InnerDO collection. Levels deeper than
                                        // that are not visited by these loops.
                                        foreach (DO sdo in dsData.DOs)
                                        {
                                            foreach (DA sdda in sdo.DAs)
                                                sdda.Dataset.SourceMACAddress = sourceMac;
                                            foreach (DO ssdo in sdo.InnerDO)
                                                foreach (DA sdda in ssdo.DAs)
                                                    sdda.Dataset.SourceMACAddress = sourceMac;
                                        }
                                    }
                                }
                                catch
                                { dsData = m_GlobalVars.IEDColl.FindDataSet(dataSetRef[0], dataSetRef[1], dataSetRef[2]); }
                                if (dsData != null && dataSetRef.Length > 3 && dataSetRef[3].Length > 0)
                                {
                                    dsData.FindDA(int.Parse(dataSetRef[3]));
                                }
                            }
                            // With a data set found, the stored reference itself is brought up to
                            // date. Here the key is ControlBlockRef, DataSetName and ApplicationID
                            // joined together, unlike the field-1 key used for the source MAC.
                            if (dsData != null)
                            {
                                // An update entry old|new changes the data set's MAC only when
                                // that MAC currently equals old. String.Replace, however, swaps
                                // every occurrence of old in the reference text regardless. With
                                // the reference a|b|c|2|A and the entry A|B, the reference becomes
                                // a|b|c|2|B.
                                if (m_GlobalVars.macUpdateCollection.ContainsKey(dsData.ControlBlockRef + dsData.DataSetName + dsData.ApplicationID))
                                {
                                    string[] updateMac = m_GlobalVars.macUpdateCollection[dsData.ControlBlockRef + dsData.DataSetName + dsData.ApplicationID].Split('|');
                                    if (dsData.SourceMACAddress == updateMac[0])
                                        dsData.SourceMACAddress = updateMac[1];
                                    strWidgetRef = strWidgetRef.Replace(updateMac[0], updateMac[1]);
                                }
                                else if (m_GlobalVars.MACList.ContainsKey(dsData.ControlBlockRef + dsData.DataSetName + dsData.ApplicationID) && dataSetRef[4].Substring(0, 8) == "AB-CD-EF")
                                {
                                    // This branch runs when there is no update entry, a MACList
                                    // entry exists under the same key, and field 4 begins with
                                    // AB-CD-EF. The reference is then rebuilt from fields 0 to 3
                                    // plus the first MACList element. Fields after field 4 are
                                    // dropped, so a|b|c|2|F|x becomes a|b|c|2|M.
                                    strWidgetRef = dataSetRef[0] + "|" + dataSetRef[1] + "|" + dataSetRef[2] + "|" + dataSetRef[3] + "|" + m_GlobalVars.MACList[dsData.ControlBlockRef + dsData.DataSetName + dsData.ApplicationID][0];
                                }                                
                            }
                        }
                        catch { }
                        // The possibly rewritten reference is saved to slot 19. The next load of
                        // this cell therefore starts from the resolved MAC, not the one first
                        // stored.
                        m_WidgetItemsColl[eRowIndex, eColumnIndex][19] = strWidgetRef;

                        // The data attribute is resolved from the updated reference, not from the
                        // original slot text. The MAC substitutions above therefore decide which
                        // attribute is bound.
                        DA da = m_GlobalVars.GetAssignedDataItem(strWidgetRef, m_GlobalVars);
                        {
                            // WidgetDataItem always gets a new SelectedItem at this point. It is
                            // left without a DataItem when the attribute lookup returns null.
                            m_WidgetCntnr.WidgetDataItem = new SelectedItem();
                            if (da != null)
                            {
                                // The same old|new update is applied through the attribute's own
                                // Dataset, keyed by its ControlBlockRef, DataSetName and
                                // ApplicationID. Its MAC changes only while it still equals old.
                                if (m_GlobalVars.macUpdateCollection.ContainsKey(da.Dataset.ControlBlockRef + da.Dataset.DataSetName + da.Dataset.ApplicationID))
                                {
                                    string[] updateMac = m_GlobalVars.macUpdateCollection[da.Dataset.ControlBlockRef + da.Dataset.DataSetName + da.Dataset.ApplicationID].Split('|');
                                    if (da.Dataset.SourceMACAddress == updateMac[0])
                                        da.Dataset.SourceMACAddress = updateMac[1];
                                }
                                m_WidgetCntnr.WidgetDataItem.DataItem = da;
                            }
                            // When _61850ClientIEDColl is not empty, the item built above is
                            // replaced by another new SelectedItem, so the attribute bound above
                            // is not kept on this path. A leaf found from slot 19 is used instead.
                            if (m_GlobalVars._61850ClientIEDColl.Count != 0)
                            {
                                // This lookup reads slot 19 again, which already holds the
                                // reference rewritten above.
                                LEAF saveLeaf = m_GlobalVars.GetAssignedLeafItem(m_WidgetItemsColl[eRowIndex, eColumnIndex][19].ToString(), m_GlobalVars);
                                m_WidgetCntnr.WidgetDataItem = new SelectedItem();
                                if (saveLeaf != null)
                                    m_WidgetCntnr.WidgetDataItem.DataItem = saveLeaf;
                                else
                                {
                                    // Without a leaf, the item is filled from the reference text
                                    // when it has more than three fields. The arguments are fields
                                    // 0 and 1, three empty values, field 2, slot 32, field 2 with
                                    // each $ turned into a dot, slot 18 and two more empty values.
                                    // For a field 2 of x$y$z, the eighth argument is x.y.z.
                                    string[] data = m_WidgetItemsColl[eRowIndex, eColumnIndex][19].ToString().Split('|');
                                    if (data.Length > 3)
                                        m_WidgetCntnr.WidgetDataItem.SetValues(data[0], data[1], "", "", "", data[2], m_WidgetItemsColl[eRowIndex, eColumnIndex][32].ToString(),
                                            data[2].Replace('$', '.'),
                                            m_WidgetItemsColl[eRowIndex, eColumnIndex][18].ToString(), "", "");
                                }
                            }

                            // CreateWidgetTextualVals builds the items for textual positions 1 to
                            // 3. Their DataItem.DisplayText becomes the matching tooltip. Each
                            // result therefore needs a DataItem; otherwise the access throws, and
                            // the inner catch logs it and stops the load.
                            m_WidgetCntnr.DisplayVal1 = CreateWidgetTextualVals(1);
                            m_WidgetCntnr.DisplayVal2 = CreateWidgetTextualVals(2);
                            m_WidgetCntnr.DisplayVal3 = CreateWidgetTextualVals(3);

                            m_WidgetCntnr.DisplayVal1ToolTip = m_WidgetCntnr.DisplayVal1.DataItem.DisplayText;
                            m_WidgetCntnr.DisplayVal2ToolTip = m_WidgetCntnr.DisplayVal2.DataItem.DisplayText;
                            m_WidgetCntnr.DisplayVal3ToolTip = m_WidgetCntnr.DisplayVal3.DataItem.DisplayText;

                            // Applies the arrangement parsed from slot 3 before the type-specific
                            // settings. After the repaint at the end, WidgetSide is set again from
                            // the same slot.
                            m_WidgetCntnr.WidgetSide = (WidgetContainer.eWidgetArrange)iWidgetSide;

                            // Each case reads its type's settings from slots 13 to 17 and, for
                            // some types, from 37 to 40 and 44 to 47. It fills a default where a
                            // slot is empty, sets m_ItemDisplayType, and writes the resulting
                            // values back into the same slots. Colours are written back as
                            // Color.Name, so a default such as Color.Lime is stored as the text
                            // Lime.
                            switch (m_WidgetCntnr.WidgetModel)
                            {
                                case WidgetContainer.eWidgetType.None:
                                    propertyGrid1.SelectedObject = new WidgetEmptyPropertyWindow(m_WidgetCntnr);
                                    break;
                                // A round LED takes its on and off colours from slots 13 and 14,
                                // defaulting to Lime and DarkGreen, and sets the Bool display
                                // type.
                                case WidgetContainer.eWidgetType.Led:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.LED.OnColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.LED.OnColor = Color.Lime;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.LED.OffColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.LED.OffColor = Color.DarkGreen;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                                    // The write-back goes through m_iWidgetRowPos and
                                    // m_iWidgetColPos, which equal the clicked cell here. After
                                    // the first load, an empty slot holds the name of its default,
                                    // so later loads take the GetColor branch.
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LED.OnColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LED.OffColor.Name;
                                    break;
                                // The square LED adds slot 15 for its back colour, default
                                // DarkGray, and slot 16 for ShowText, default false. A non-empty
                                // slot 16 must read True or False, or Boolean.Parse throws.
                                case WidgetContainer.eWidgetType.SquareLed:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.LEDSwitch.OnColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.LEDSwitch.OnColor = Color.Lime;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.LEDSwitch.OffColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.LEDSwitch.OffColor = Color.DarkGreen;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.LEDSwitch.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.LEDSwitch.BackColor = Color.DarkGray;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.LEDSwitch.ShowText = Boolean.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    else
                                        m_WidgetCntnr.LEDSwitch.ShowText = false;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LEDSwitch.OnColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LEDSwitch.OffColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.LEDSwitch.BackColor.Name;
                                    // ShowText is stored back through bool.ToString, which gives
                                    // True or False, the same forms Boolean.Parse reads on the
                                    // next load.
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LEDSwitch.ShowText.ToString();
                                    break;
                                // The LED bar has no defaults. An empty slot leaves the value the
                                // new container's LEDBar already has, and the write-back then
                                // stores that value, so all five slots are filled after one load.
                                // Slot 17 is Max, read as a float.
                                case WidgetContainer.eWidgetType.LEDBar:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.LEDBar.OuterBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.LEDBar.ColorLower = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.LEDBar.ColorMiddle = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.LEDBar.ColorUpper = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    // Single.Parse and the later Max.ToString both use the current
                                    // culture. The stored text therefore has the form that Parse
                                    // expects under that same culture.
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString() != "")
                                        m_WidgetCntnr.LEDBar.Max = Single.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString());
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LEDBar.OuterBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LEDBar.ColorLower.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.LEDBar.ColorMiddle.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LEDBar.ColorUpper.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.LEDBar.Max.ToString();
                                    break;
                                // An arrow reads its on and off colours from slots 13 and 14,
                                // defaulting to LimeGreen and DarkGreen. Slot 15 holds the integer
                                // value of Arrow.TypeArrow, defaulting to Left, and must be
                                // integer text. The type is written back as that integer.
                                case WidgetContainer.eWidgetType.Arrow:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.Arrow.OnColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.Arrow.OnColor = Color.LimeGreen;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.Arrow.OffColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.Arrow.OffColor = Color.DarkGreen;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.Arrow.ArrowType = (Arrow.TypeArrow)int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.Arrow.ArrowType = Arrow.TypeArrow.Left;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Arrow.OnColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Arrow.OffColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((int)m_WidgetCntnr.Arrow.ArrowType).ToString();
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                                    break;
                                // The digital display uses slot 13 for the inner colour and slot
                                // 14 for the digit colour, defaulting to SlateGray and Green. It
                                // sets the All display type, not a single data type.
                                case WidgetContainer.eWidgetType.DigitalDisplay:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.DigitalDisplay.InnerColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.DigitalDisplay.InnerColor = Color.SlateGray;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.DigitalDisplay.DigitColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.DigitalDisplay.DigitColor = Color.Green;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.DigitalDisplay.InnerColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.DigitalDisplay.DigitColor.Name;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.All;
                                    break;
                                // Both contacts and the push button share one slot layout. Slots
                                // 13 and 14 are the mode 1 back and fore colours, and slots 15 and
                                // 16 are the mode 2 back and fore colours. Each case sets the Bool
                                // display type. Contacts default to a MediumBlue back and a
                                // LightBlue fore for both modes.
                                case WidgetContainer.eWidgetType.Contact1:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.Contact1.Mode1Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.Contact1.Mode1Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.Contact1.Mode1Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.Contact1.Mode1Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.Contact1.Mode2Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.Contact1.Mode2Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.Contact1.Mode2Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    else
                                        m_WidgetCntnr.Contact1.Mode2Settings.ForeColor = Color.LightBlue;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Contact1.Mode1Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Contact1.Mode1Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.Contact1.Mode2Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.Contact1.Mode2Settings.ForeColor.Name;
                                    break;
                                // Contact2 uses the same four slots, defaults and Bool display
                                // type as Contact1.
                                case WidgetContainer.eWidgetType.Contact2:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.Contact2.Mode1Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.Contact2.Mode1Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.Contact2.Mode1Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.Contact2.Mode1Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.Contact2.Mode2Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.Contact2.Mode2Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.Contact2.Mode2Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    else
                                        m_WidgetCntnr.Contact2.Mode2Settings.ForeColor = Color.LightBlue;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Contact2.Mode1Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Contact2.Mode1Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.Contact2.Mode2Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.Contact2.Mode2Settings.ForeColor.Name;
                                    break;
                                // The push button differs from the contacts only in its mode 2
                                // defaults: a Black back and a Red fore colour.
                                case WidgetContainer.eWidgetType.PushButton:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.PushButton.Mode1Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.PushButton.Mode1Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.PushButton.Mode1Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.PushButton.Mode1Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.PushButton.Mode2Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.PushButton.Mode2Settings.BackColor = Color.Black;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.PushButton.Mode2Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    else
                                        m_WidgetCntnr.PushButton.Mode2Settings.ForeColor = Color.Red;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.PushButton.Mode1Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.PushButton.Mode1Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.PushButton.Mode2Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.PushButton.Mode2Settings.ForeColor.Name;
                                    break;
                                // Circuit breakers use four modes. Slots 13 to 16 hold modes 1 and
                                // 2 as in the contacts, and slots 37 to 40 hold the back and fore
                                // colours of modes 3 and 4. Every default is a MediumBlue back and
                                // a LightBlue fore, and the display type is Ana_CodedEnum.
                                case WidgetContainer.eWidgetType.CircuitBreaker1:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker1.Mode1Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker1.Mode1Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker1.Mode1Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker1.Mode1Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker1.Mode2Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker1.Mode2Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker1.Mode2Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker1.Mode2Settings.ForeColor = Color.LightBlue;
                                    // Modes 3 and 4 live in slots 37 to 40, past slots 18 to 22
                                    // and slot 32, which this method reads for the header, the
                                    // reference and the display items.
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker1.Mode3Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker1.Mode3Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker1.Mode3Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker1.Mode3Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker1.Mode4Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker1.Mode4Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker1.Mode4Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker1.Mode4Settings.ForeColor = Color.LightBlue;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Ana_CodedEnum;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircuitBreaker1.Mode1Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircuitBreaker1.Mode1Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.CircuitBreaker1.Mode2Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.CircuitBreaker1.Mode2Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.CircuitBreaker1.Mode3Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.CircuitBreaker1.Mode3Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.CircuitBreaker1.Mode4Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = m_WidgetCntnr.CircuitBreaker1.Mode4Settings.ForeColor.Name;
                                    break;
                                // CircuitBreaker2 follows the same eight-slot layout, defaults and
                                // display type as CircuitBreaker1.
                                case WidgetContainer.eWidgetType.CircuitBreaker2:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker2.Mode1Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker2.Mode1Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker2.Mode1Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker2.Mode1Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker2.Mode2Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker2.Mode2Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker2.Mode2Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker2.Mode2Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker2.Mode3Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker2.Mode3Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker2.Mode3Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker2.Mode3Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker2.Mode4Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker2.Mode4Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString() != "")
                                        m_WidgetCntnr.CircuitBreaker2.Mode4Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString());
                                    else
                                        m_WidgetCntnr.CircuitBreaker2.Mode4Settings.ForeColor = Color.LightBlue;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Ana_CodedEnum;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircuitBreaker2.Mode1Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircuitBreaker2.Mode1Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.CircuitBreaker2.Mode2Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.CircuitBreaker2.Mode2Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.CircuitBreaker2.Mode3Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.CircuitBreaker2.Mode3Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.CircuitBreaker2.Mode4Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = m_WidgetCntnr.CircuitBreaker2.Mode4Settings.ForeColor.Name;
                                    break;
                                // User text has the same four-mode colour layout and defaults as
                                // the breakers. It adds the display text for modes 1 to 4 in slots
                                // 44 to 47.
                                case WidgetContainer.eWidgetType.UserText:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.UserText.Mode1Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.UserText.Mode1Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.UserText.Mode1Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.UserText.Mode1Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.UserText.Mode2Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.UserText.Mode2Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.UserText.Mode2Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    else
                                        m_WidgetCntnr.UserText.Mode2Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.UserText.Mode3Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString());
                                    else
                                        m_WidgetCntnr.UserText.Mode3Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString() != "")
                                        m_WidgetCntnr.UserText.Mode3Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString());
                                    else
                                        m_WidgetCntnr.UserText.Mode3Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString() != "")
                                        m_WidgetCntnr.UserText.Mode4Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString());
                                    else
                                        m_WidgetCntnr.UserText.Mode4Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString() != "")
                                        m_WidgetCntnr.UserText.Mode4Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString());
                                    else
                                        m_WidgetCntnr.UserText.Mode4Settings.ForeColor = Color.LightBlue;
                                    // An empty text slot becomes the mode's zero-based number.
                                    // With slots 44 to 47 all empty, the four modes show 0, 1, 2
                                    // and 3, and those texts are then stored back.
                                    m_WidgetCntnr.UserText.Mode1DisplayText = m_WidgetItemsColl[eRowIndex, eColumnIndex][44].ToString().Length == 0 ? "0" : m_WidgetItemsColl[eRowIndex, eColumnIndex][44].ToString();
                                    m_WidgetCntnr.UserText.Mode2DisplayText = m_WidgetItemsColl[eRowIndex, eColumnIndex][45].ToString().Length == 0 ? "1" : m_WidgetItemsColl[eRowIndex, eColumnIndex][45].ToString();
                                    m_WidgetCntnr.UserText.Mode3DisplayText = m_WidgetItemsColl[eRowIndex, eColumnIndex][46].ToString().Length == 0 ? "2" : m_WidgetItemsColl[eRowIndex, eColumnIndex][46].ToString();
                                    m_WidgetCntnr.UserText.Mode4DisplayText = m_WidgetItemsColl[eRowIndex, eColumnIndex][47].ToString().Length == 0 ? "3" : m_WidgetItemsColl[eRowIndex, eColumnIndex][47].ToString();
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Ana_CodedEnum;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.UserText.Mode1Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.UserText.Mode1Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.UserText.Mode2Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.UserText.Mode2Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.UserText.Mode3Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.UserText.Mode3Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.UserText.Mode4Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = m_WidgetCntnr.UserText.Mode4Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][44] = m_WidgetCntnr.UserText.Mode1DisplayText;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][45] = m_WidgetCntnr.UserText.Mode2DisplayText;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][46] = m_WidgetCntnr.UserText.Mode3DisplayText;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][47] = m_WidgetCntnr.UserText.Mode4DisplayText;
                                    break;
                                // The disconnect switch uses the same four-mode slot layout and
                                // defaults as the breakers and sets the Ana_CodedEnum display
                                // type.
                                case WidgetContainer.eWidgetType.DisconnectSwitch:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.DisconnectSwitch.Mode1Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    else
                                        m_WidgetCntnr.DisconnectSwitch.Mode1Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.DisconnectSwitch.Mode1Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    else
                                        m_WidgetCntnr.DisconnectSwitch.Mode1Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.DisconnectSwitch.Mode2Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    else
                                        m_WidgetCntnr.DisconnectSwitch.Mode2Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.DisconnectSwitch.Mode2Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    else
                                        m_WidgetCntnr.DisconnectSwitch.Mode2Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.DisconnectSwitch.Mode3Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString());
                                    else
                                        m_WidgetCntnr.DisconnectSwitch.Mode3Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString() != "")
                                        m_WidgetCntnr.DisconnectSwitch.Mode3Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString());
                                    else
                                        m_WidgetCntnr.DisconnectSwitch.Mode3Settings.ForeColor = Color.LightBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString() != "")
                                        m_WidgetCntnr.DisconnectSwitch.Mode4Settings.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString());
                                    else
                                        m_WidgetCntnr.DisconnectSwitch.Mode4Settings.BackColor = Color.MediumBlue;
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString() != "")
                                        m_WidgetCntnr.DisconnectSwitch.Mode4Settings.ForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString());
                                    else
                                        m_WidgetCntnr.DisconnectSwitch.Mode4Settings.ForeColor = Color.LightBlue;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Ana_CodedEnum;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.DisconnectSwitch.Mode1Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.DisconnectSwitch.Mode1Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.DisconnectSwitch.Mode2Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.DisconnectSwitch.Mode2Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.DisconnectSwitch.Mode3Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.DisconnectSwitch.Mode3Settings.ForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.DisconnectSwitch.Mode4Settings.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = m_WidgetCntnr.DisconnectSwitch.Mode4Settings.ForeColor.Name;
                                    break;
                                // The value display box has no colour defaults: empty slots 13 and
                                // 14 keep the new control's colours. Slots 15 to 17 are always
                                // passed to GStaticVars.CreateFont as the font name, size and bold
                                // text, whether or not they are empty.
                                case WidgetContainer.eWidgetType.DisplayString:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.ValueDisplayBox.DisplayBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.ValueDisplayBox.DisplayForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    m_WidgetCntnr.ValueDisplayBox.FontSettings = GStaticVars.CreateFont(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString(), m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString(), m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString());
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.ValueDisplayBox.DisplayBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.ValueDisplayBox.DisplayForeColor.Name;
                                    // The font is stored back as its name, size and bold flag in
                                    // slots 15 to 17, the same three slots CreateFont read.
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.ValueDisplayBox.FontSettings.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.ValueDisplayBox.FontSettings.Size;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.ValueDisplayBox.FontSettings.Bold.ToString();
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.All;
                                    break;
                                // The linear gauge takes four colours from slots 13 to 16, Min
                                // from 17 and Max from 37 as floats, and the division count from
                                // 38 as an integer. Empty slots keep the control's own values,
                                // which are then stored back.
                                case WidgetContainer.eWidgetType.LinearGuage:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.LinearGauge.InnerBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.LinearGauge.OuterBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.LinearGauge.LabelColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.LinearGauge.GaugeInnerForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString() != "")
                                        m_WidgetCntnr.LinearGauge.Min = Single.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.LinearGauge.Max = Single.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString() != "")
                                        m_WidgetCntnr.LinearGauge.NoOfDivisions = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString());
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LinearGauge.InnerBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LinearGauge.OuterBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.LinearGauge.LabelColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LinearGauge.GaugeInnerForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.LinearGauge.Min.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.LinearGauge.Max.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.LinearGauge.NoOfDivisions.ToString();
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                                    break;
                                // The circular gauge reads five colours from slots 13 to 17, then
                                // Min, Max and the outer subdivision count from 37 to 39 as
                                // integers. Text such as 1.5 in those slots throws in int.Parse
                                // and is logged.
                                case WidgetContainer.eWidgetType.CircularGauge:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.CircularGauge.InnerBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.CircularGauge.OuterBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.CircularGauge.InnerLabelColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.CircularGauge.OuterLabelColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString() != "")
                                        m_WidgetCntnr.CircularGauge.NeedleColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.CircularGauge.Min = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString() != "")
                                        m_WidgetCntnr.CircularGauge.Max = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString() != "")
                                        m_WidgetCntnr.CircularGauge.OuterNoOfSubDivisions = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString());
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircularGauge.InnerBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircularGauge.OuterBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.CircularGauge.InnerLabelColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.CircularGauge.OuterLabelColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.CircularGauge.NeedleColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.CircularGauge.Min.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.CircularGauge.Max.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.CircularGauge.OuterNoOfSubDivisions.ToString();
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                                    break;
                                // The angular gauge has the circular gauge's layout plus slot 40,
                                // the integer value of AngularGauge.GagugeType, which is stored
                                // back as an integer.
                                case WidgetContainer.eWidgetType.AngularGauge:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.InnerBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.OuterBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.InnerLabelColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.OuterLabelColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.NeedleColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.Min = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.Max = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][38].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.OuterNoOfSubDivisions = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][39].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString() != "")
                                        m_WidgetCntnr.AngularGauge.TypeofGaguge = (AngularGauge.GagugeType)int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][40].ToString());
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.AngularGauge.InnerBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.AngularGauge.OuterBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.AngularGauge.InnerLabelColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.AngularGauge.OuterLabelColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.AngularGauge.NeedleColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.AngularGauge.Min.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.AngularGauge.Max.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.AngularGauge.OuterNoOfSubDivisions.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = ((int)m_WidgetCntnr.AngularGauge.TypeofGaguge).ToString();
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                                    break;
                                // The knob reads two colours and a label colour from slots 13 to
                                // 15, integer Min and Max from 16 and 17, and the subdivision
                                // count from 37.
                                case WidgetContainer.eWidgetType.Knob:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.Knob.Color1 = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.Knob.Color2 = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.Knob.LabelColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.Knob.Min = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString() != "")
                                        m_WidgetCntnr.Knob.Max = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.Knob.NoOfSubDivisions = int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString());
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Knob.Color1.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Knob.Color2.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.Knob.LabelColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.Knob.Min.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.Knob.Max.ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.Knob.NoOfSubDivisions.ToString();
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                                    break;
                                // The four-way LED reads its back, active, inactive and value
                                // colours from slots 13 to 16, and ShowValue from slot 17. When
                                // slot 17 is present, it must read True or False.
                                case WidgetContainer.eWidgetType.FourWayLED:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.FourWayLED.BackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.FourWayLED.ActiveColor1 = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.FourWayLED.InactiveColor1 = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.FourWayLED.ValueColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString() != "")
                                        m_WidgetCntnr.FourWayLED.ShowValue = Boolean.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString());
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.FourWayLED.BackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.FourWayLED.ActiveColor1.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.FourWayLED.InactiveColor1.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.FourWayLED.ValueColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.FourWayLED.ShowValue.ToString();
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Ana_CodedEnum;
                                    break;
                                // The three-way indicator reads its fill, upper, middle and lower
                                // colours from slots 13 to 16. All four are written back by name.
                                case WidgetContainer.eWidgetType.ThreeWayLED:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.ThreeWayLEDIndicator.FillColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.ThreeWayLEDIndicator.UpperColorLight = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.ThreeWayLEDIndicator.MiddleColorLight = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.ThreeWayLEDIndicator.LowerColorLight = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString());
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.ThreeWayLEDIndicator.FillColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.ThreeWayLEDIndicator.UpperColorLight.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.ThreeWayLEDIndicator.MiddleColorLight.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.ThreeWayLEDIndicator.LowerColorLight.Name;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Ana_CodedEnum;
                                    break;
                                // The selector switch reads its LED back and switch fore colours
                                // from slots 13 and 14, and its type from slot 15. Position texts
                                // 1 to 3 come from slots 16, 17 and 37. An empty position slot
                                // keeps the control's own text.
                                case WidgetContainer.eWidgetType.SelectorSwitch:
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString() != "")
                                        m_WidgetCntnr.SelectorSwitch.LEDBackColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][13].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString() != "")
                                        m_WidgetCntnr.SelectorSwitch.SwitchForeColor = GStaticVars.GetColor(m_WidgetItemsColl[eRowIndex, eColumnIndex][14].ToString());
                                    // Slot 15 holds the switch type as an integer or an enum
                                    // name, and it is written back as an integer.
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString() != "")
                                        m_WidgetCntnr.SelectorSwitch.SwitchType = (SelectorSwitch.Switch)Enum.Parse(typeof(SelectorSwitch.Switch), m_WidgetItemsColl[eRowIndex, eColumnIndex][15].ToString());
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString() != "")
                                        m_WidgetCntnr.SelectorSwitch.Position1Text = m_WidgetItemsColl[eRowIndex, eColumnIndex][16].ToString();
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString() != "")
                                        m_WidgetCntnr.SelectorSwitch.Position2Text = m_WidgetItemsColl[eRowIndex, eColumnIndex][17].ToString();
                                    if (m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString() != "")
                                        m_WidgetCntnr.SelectorSwitch.Position3Text = m_WidgetItemsColl[eRowIndex, eColumnIndex][37].ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.SelectorSwitch.LEDBackColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.SelectorSwitch.SwitchForeColor.Name;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((int)m_WidgetCntnr.SelectorSwitch.SwitchType).ToString();
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.SelectorSwitch.Position1Text;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.SelectorSwitch.Position2Text;
                                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.SelectorSwitch.Position3Text;
                                    m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Ana_CodedEnum;
                                    break;
                            }

                            // Slots 20 to 22 are copied into the form's display item fields for
                            // every type, including a number that matched no case.
                            sDisplay1DataItem = m_WidgetItemsColl[eRowIndex, eColumnIndex][20].ToString();
                            sDisplay2DataItem = m_WidgetItemsColl[eRowIndex, eColumnIndex][21].ToString();
                            sDisplay3DataItem = m_WidgetItemsColl[eRowIndex, eColumnIndex][22].ToString();

                            // The new container is added only when the group box is empty after
                            // the earlier removal. If any other control is still there, the
                            // container is not added.
                            if (grpBxPreview.Controls.Count == 0)
                                grpBxPreview.Controls.Add(m_WidgetCntnr);
                            // The property grid is pointed at the chosen type before the repaint.
                            // Invalidate followed by Refresh makes the container redraw at once
                            // rather than on a later paint.
                            SetPropertyGridObj(m_WidgetCntnr.WidgetModel);
                            m_WidgetCntnr.Invalidate();
                            m_WidgetCntnr.Refresh();
                            // WidgetSide is set once more from slot 3, this time with int.Parse
                            // and after the repaint. It is the same value Convert.ToInt32 read
                            // earlier.
                            m_WidgetCntnr.WidgetSide = (WidgetContainer.eWidgetArrange)int.Parse(m_WidgetItemsColl[eRowIndex, eColumnIndex][3].ToString());
                        }
                    }
                    catch (Exception ex) { LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace); }
                }

            }
            catch (Exception ex)
            {
                // The outer catch handles failures outside the inner try. For example, a row or
                // column outside the array throws in the null check and is logged here. Both
                // catches log the message and the stack trace, separated by a tab.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
            finally
            {
                // Runs after either catch and after the early return, so loadingWidget is false
                // and the grid accepts input again whenever the method exits.
                loadingWidget = false;
                grdAnnuanciationView.Enabled = true;
            }

        }
    }
}
