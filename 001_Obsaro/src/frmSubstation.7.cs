/*
 * Builds the nested DO/DA model of a dataset from its flat list of leaves, and handles edits made
 * to that model in the data-item tree: value picks from the per-type drop-down, and check boxes
 * that add a DA to, or drop it from, the GN and GP pools. GetDODA walks the leaves by name prefix
 * and recurses once per struct, sharing the form's DADOIndex counter and a list of names already
 * placed. A value edit writes the DA's DefaultValue, then copies it into every GN and GP config
 * item found for that DA, with SetTrueFalseVals deriving the GP false and true pair.
 * ClearAllMessages empties the grid, the tree and the global collections, using ClearIEDContnents
 * and ClearInnerDAs to strip each IED down. refillConfigurations re-applies live data for each
 * dataset row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataSetEdit;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using System.Net.NetworkInformation;

namespace Obsaro
{
    public partial class frmSubstation : Form
    {
        #region Data Tree
        /// <summary>
        /// Fills Do with children taken from EnuContainLeaves, a flat list whose LeafNames are full
        /// paths joined by '$'. Leaves of type RT_STR_START become nested DOs and are recursed into
        /// with only the leaves under them. Every other leaf with a non-empty type becomes a DA.
        /// TempArrAvailableDADOs is shared across the whole recursion, so a leaf already placed at
        /// a deeper level is skipped when the outer loop reaches it later.
        /// </summary>
        private void GetDODA(ref DO Do, string ParentStructName,
                                       ref IEnumerable<LEAF> EnuContainLeaves, string LDName, DataSet dataset
                                       , ArrayList TempArrAvailableDADOs)
        {
            // Any exception ends the walk and is logged; children added to Do before the failure
            // stay in place.
            try
            {
                string DADOName;
                DO ItemStructDO;
                DA ElementLeaf;
                DA.DataTypes eDAType;
                // Reassigned for each struct found; it is handed to the recursive call by ref.
                IEnumerable<LEAF> EnuPatternChains = null;
                string strDescr = "";
                // The parent struct's own leaf is also in the list, because the query below
                // includes it, so it is skipped. For every other leaf the name is cut just after
                // ParentStructName and one separator. For example, parent 'X$S' and leaf 'X$S$q'
                // give DADOName 'q'.
                foreach (LEAF Leaf in EnuContainLeaves)
                {
                    //if not parent struct leaf
                    if (Leaf.LeafName != ParentStructName)
                    {
                        //remove LN part
                        DADOName = Leaf.LeafName.Substring((ParentStructName).Length + 1);

                        //leaf is Struct name
                        if (Leaf.IEC61850_Type.Equals("RT_STR_START"))
                        {
                            // A struct already placed by a deeper call is skipped, so it is not
                            // nested twice.
                            if (TempArrAvailableDADOs.Contains(Leaf.LeafName))
                                continue;

                            // Selects the struct leaf itself and every leaf whose name contains
                            // the struct name followed by '$', so descendants at any depth. The
                            // query is deferred: it filters EnuContainLeaves when the recursive
                            // call iterates it.
                            EnuPatternChains = from lf in (from l in EnuContainLeaves
                                                           select l)
                                               where (lf.LeafName.Contains(Leaf.LeafName + "$"))
                                               || (lf.LeafName == Leaf.LeafName)
                                               select lf;

                            ItemStructDO = new DO(DADOName);
                            // DADOIndex is a form-level counter shared by DOs and DAs. Each new
                            // node gets the next number in walk order, and this method never
                            // resets it.
                            ItemStructDO.DADOIndex = DADOIndex++;
                            Do.AddDO(ItemStructDO);
                            // Marks the struct as placed before recursing.
                            TempArrAvailableDADOs.Add(Leaf.LeafName);

                            // The struct's full name becomes the new parent prefix, so its
                            // children are named relative to it.
                            GetDODA(ref ItemStructDO, Leaf.LeafName,
                                    ref EnuPatternChains, LDName, dataset, TempArrAvailableDADOs);
                        }
                        else
                        {
                            // check that leaf is data attribute leaf
                            if (!Leaf.IEC61850_Type.Equals("") && !TempArrAvailableDADOs.Contains(Leaf.LeafName))
                            {
                                // Only leaves with a non-empty type that are not yet placed reach
                                // here. The type text, the DA name and the SCADA type together
                                // choose the DA data type.
                                eDAType = m_GlobalVars.GetDataType(Leaf.IEC61850_Type, "", DADOName, Leaf.SCADA_Type);
                                {
                                    // The description is looked up by logical device and full leaf
                                    // name.
                                    strDescr = GStaticVars.GetSCLDetails(Leaf.LDName, Leaf.LeafName);
                                        // The starting value comes from GetDefaultValue, keyed by
                                        // the data type's enum name. The DA also holds the dataset
                                        // it was built for.
                                        ElementLeaf = new DA(DADOName, eDAType, strDescr, GetDefaultValue(eDAType.ToString()), dataset);
                                    ElementLeaf.SclLeaf = Leaf;
                                    ElementLeaf.DADOIndex = DADOIndex++;
                                    // The leaf collects every DA built from it, one per call that
                                    // places it.
                                    Leaf._parentDAForRptItem.Add(ElementLeaf);
                                    Do.AddDA(ElementLeaf);
                                    // Recorded after the DA is added, so the same name is never
                                    // placed twice in this walk.
                                    TempArrAvailableDADOs.Add(Leaf.LeafName);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under the GetDODA heading.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Get DODA", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        #endregion

        #region Configurations
        /// <summary>
        /// To handle values of DA
        /// </summary>
        /// <param name="e"></param>
        private void SetDataItemValueFeild(DropDownIndexChangeArg e)
        {

            // e.Node.Tag is the DA being edited, column 1 holds its type name and column 2 its
            // value. Every branch sets DA.DefaultValue. Only the 'Set All Bits' and 'Edit'
            // branches also write column 2.
            try
            {
                // For Quality, a fixed 13-character bit pattern is encoded by EncodeQualityBits.
                // Thirteen is also the length that SetTrueFalseVals reads as raw quality bits.
                // Other bit types pass the old value to EncodeBitString with the fill bit '1'.
                if (e.NewValue == "Set All Bits 1 (T)")
                {
                    if (e.Node.GetColumnValue(1).Equals("Quality"))
                    {
                        (e.Node.Tag as DA).DefaultValue = FormattingBits.EncodeQualityBits("1111111111111");
                        e.Node.SetColumnValue(2, (e.Node.Tag as DA).DefaultValue);
                    }
                    else
                    {
                        (e.Node.Tag as DA).DefaultValue = FormattingBits.EncodeBitString(e.OldValue, "1");
                        e.Node.SetColumnValue(2, (e.Node.Tag as DA).DefaultValue);
                    }

                }
                else if (e.NewValue == "Set All Bits 0 (F)")
                {
                    // Same as the branch above, with every bit '0'.
                    if (e.Node.GetColumnValue(1).Equals("Quality"))
                    {
                        (e.Node.Tag as DA).DefaultValue = FormattingBits.EncodeQualityBits("0000000000000");
                        e.Node.SetColumnValue(2, (e.Node.Tag as DA).DefaultValue);
                    }
                    else
                    {
                        (e.Node.Tag as DA).DefaultValue = FormattingBits.EncodeBitString(e.OldValue, "0");
                        e.Node.SetColumnValue(2, (e.Node.Tag as DA).DefaultValue);
                    }

                }
                else if (e.NewValue == "Edit" || e.NewValue == "Edit (Real)")
                {
                    // sNewVal starts as the menu text. For a type name matched by no case below,
                    // that text is what gets stored.
                    string sOldVal = e.OldValue;
                    string sNewVal = e.NewValue;

                    // Each case opens a modal editor. On OK the result is read from where that
                    // editor leaves it: a GStaticVars field, or sResult for the bit-string form.
                    // On any other result the old value is kept.
                    switch (e.Node.GetColumnValue(1))
                    {
                        case "Quality":
                            frmFormat qualityFormat = new frmFormat(sOldVal);
                            if (qualityFormat.ShowDialog() == DialogResult.OK)
                            {
                                sNewVal = GStaticVars.strBitFormat;
                            }
                            else
                                sNewVal = sOldVal;
                            break;
                        case "BitString":
                        case "Bitstring":
                            frmBitstring frmBit = new frmBitstring(sOldVal);
                            if (frmBit.ShowDialog() == DialogResult.OK)
                                sNewVal = frmBit.sResult;
                            else
                                sNewVal = sOldVal;
                            break;

                        case "Integer":
                            frmInteger frmLong = new frmInteger("Integer");
                            if (frmLong.ShowDialog() == DialogResult.OK)
                                sNewVal = GStaticVars.ValueForPopup;
                            else
                                sNewVal = sOldVal;
                            break;

                        case "UInt":
                            // Unsigned values reuse the integer editor, passing 'Unsigned Integer'
                            // in place of 'Integer'.
                            frmInteger frmDefFloat = new frmInteger("Unsigned Integer");
                            if (frmDefFloat.ShowDialog() == DialogResult.OK)
                                sNewVal = GStaticVars.ValueForPopup;
                            else
                                sNewVal = sOldVal;
                            break;

                        case "TimeStamp":
                        case "UTCTimeStamp":
                            frmUTCEdit frmUtc = new frmUTCEdit();
                            if (frmUtc.ShowDialog() == DialogResult.OK)
                                sNewVal = GStaticVars.ValueForPopup;
                            else
                                sNewVal = sOldVal;
                            break;

                        // Float reuses the same editor with 'Float'. Its drop-down entry is 'Edit
                        // (Real)', which is why that text is accepted alongside 'Edit'.
                        case "Float":
                            frmInteger doublePrecFloat = new frmInteger("Float");
                            if (doublePrecFloat.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                sNewVal = GStaticVars.ValueForPopup;
                            else
                                sNewVal = sOldVal;
                            break;

                        case "OctetString":

                            frmOctectString frmOctetString = new frmOctectString();
                            if (frmOctetString.ShowDialog() == DialogResult.OK)
                                sNewVal = GStaticVars.OctectString;
                            else
                                sNewVal = sOldVal;
                            break;

                        case "VisibleString":
                            frmVisibleString frmVsbleStrng = new frmVisibleString();
                            if (frmVsbleStrng.ShowDialog() == DialogResult.OK)
                                sNewVal = GStaticVars.VisibleString;
                            else
                                sNewVal = sOldVal;
                            break;
                    }
                    (e.Node.Tag as DA).DefaultValue = sNewVal;
                    e.Node.SetColumnValue(2, sNewVal);
                    // The edited value is copied into every GN config item for this DA, as both
                    // DefaultValue and Value, and into every GP item's DefaultValue. GP items take
                    // Value and FalseValue from the false half of SetTrueFalseVals and TrueValue
                    // from the true half. Failures in this block are swallowed, so the tree edit
                    // made above still stands.
                    try
                    {
                        DA _da = e.Node.Tag as DA;
                        GNConfigItem[] gnCfgItems = m_GlobalVars.IEDColl.GNConfItems.FindByDA(_da);
                        if (gnCfgItems != null)
                        {
                            for (int nCfg = 0; nCfg < gnCfgItems.Length; nCfg++)
                            {
                                gnCfgItems[nCfg].DefaultValue = sNewVal;
                                gnCfgItems[nCfg].Value = sNewVal;
                            }
                        }
                        GPConfigItem[] gpCfgItems = m_GlobalVars.IEDColl.GPConfItems.FindByDA(_da);
                        if (gpCfgItems != null)
                        {
                            for (int nCfg = 0; nCfg < gpCfgItems.Length; nCfg++)
                            {
                                gpCfgItems[nCfg].DefaultValue = sNewVal;
                                string sFalseValue = "";
                                string sTrueValue = "";
                                // e.NewValue is still 'Edit' or 'Edit (Real)' here. That tells
                                // SetTrueFalseVals to use the last argument, the edited sNewVal,
                                // instead.
                                SetTrueFalseVals(e.NewValue, gpCfgItems[nCfg].Da.DataType, out sFalseValue, out sTrueValue, sNewVal);
                                gpCfgItems[nCfg].Value = gpCfgItems[nCfg].FalseValue = sFalseValue;
                                gpCfgItems[nCfg].TrueValue = sTrueValue;
                                
                            }
                        }
                    }
                    catch { }
                }
                else
                {
                    (e.Node.Tag as DA).DefaultValue = e.NewValue;

                    // A direct pick from the list, such as '1' for Boolean or '2 (10)' for a bit
                    // pair, is stored as is. It is then copied to the GN and GP items in the same
                    // way as above.
                    try
                    {
                        DA _da = e.Node.Tag as DA;
                        GNConfigItem[] gnCfgItems = m_GlobalVars.IEDColl.GNConfItems.FindByDA(_da);
                        if (gnCfgItems != null)
                        {
                            for (int nCfg = 0; nCfg < gnCfgItems.Length; nCfg++)
                            {
                                gnCfgItems[nCfg].DefaultValue = e.NewValue;
                                gnCfgItems[nCfg].Value = e.NewValue;
                            }
                        }
                        GPConfigItem[] gpCfgItems = m_GlobalVars.IEDColl.GPConfItems.FindByDA(_da);
                        if (gpCfgItems != null)
                        {
                            for (int nCfg = 0; nCfg < gpCfgItems.Length; nCfg++)
                            {
                                gpCfgItems[nCfg].DefaultValue = e.NewValue;
                                string sFalseValue = "";
                                string sTrueValue = "";
                                // The picked value is passed twice. Since it is not an Edit text,
                                // SetTrueFalseVals ignores the last argument.
                                SetTrueFalseVals(e.NewValue, gpCfgItems[nCfg].Da.DataType, out sFalseValue, out sTrueValue, e.NewValue);
                                gpCfgItems[nCfg].Value = gpCfgItems[nCfg].FalseValue = sFalseValue;
                                gpCfgItems[nCfg].TrueValue = sTrueValue;
                                
                            }
                        }
                    }
                    catch { }
                }

                // Only a real change marks column 14 of the dataset row given by the form's
                // syncGrdRowIndex. Cancelling an editor restores sOldVal, so nothing is marked.
                if (e.OldValue != (e.Node.Tag as DA).DefaultValue)
                    syncGrdDataset[syncGrdRowIndex, 14].Text = "Select";


            }
            catch (Exception ex)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-set item value field", ex.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// to manage TF combo box option in GP list
        /// </summary>
        /// <param name="newValue">newvalue</param>
        /// <param name="dataType">da type</param>
        /// <param name="sTrueValue">true value</param>
        /// <param name="sFalseValue">false value</param>
        /// <param name="sDefaultVal">da default Value</param>
        private void SetTrueFalseVals(string newValue, DA.DataTypes dataType,out string sFalseValue,out string sTrueValue,string sDefaultVal)
        {
            // Derives the GP pair for a DA. FalseValue is in most cases the chosen value, and
            // TrueValue a different value of the same type.
            try
            {
                // Both outputs are set first, so every path, including the catch, leaves them
                // assigned.
                sTrueValue = newValue;
                sFalseValue = newValue;

                // Edit texts carry no value, so the caller's default is used in their place; the
                // match ignores case.
                if (newValue.ToLower() == "edit" || newValue.ToLower() == "edit (real)")
                {
                    newValue = sDefaultVal;
                }

                // Boolean: '0' gives true '1'; any other value gives true '0'. False is always the
                // value itself, so '1' gives false '1' and true '0'.
                if (dataType == DA.DataTypes.Boolean)
                {
                    sTrueValue = (newValue == "0") ? "1" : "0";
                    sFalseValue = newValue;
                }
                else if (dataType == DA.DataTypes.Quality || dataType == DA.DataTypes.Bitstring)
                {
                    // Thirteen characters are read as raw quality bits and encoded for both
                    // outputs. If the encoded result is 'G-00000000-P-00', true becomes
                    // 'G-00000000-P-10' so that the two differ. Values of any other length are
                    // used as given, with the same substitution for true.
                    if (newValue.Length == 13)
                    {
                        sTrueValue = FormattingBits.EncodeQualityBits(newValue);
                        sFalseValue = FormattingBits.EncodeQualityBits(newValue);
                        if (sTrueValue == "G-00000000-P-00")
                        {
                            sTrueValue = "G-00000000-P-10";
                        }
                    }
                    else
                    {
                        if (newValue == "G-00000000-P-00")
                        {
                            sTrueValue = "G-00000000-P-10";
                        }
                        else
                        {
                            sTrueValue = newValue;
                        }
                        sFalseValue = newValue;
                    }
                }
                else if (dataType == DA.DataTypes.Bitstring ||
                    dataType == DA.DataTypes.BitPair ||
                    dataType == DA.DataTypes.DNA ||
                    dataType == DA.DataTypes.Ust ||
                    dataType == DA.DataTypes.CodedEnum)
                {
                    // Two-bit values in any of four spellings (digit, 'n (bb)', 'n(bb)', bare
                    // bits) are normalised to the 'n (bb)' form for false. True is '2 (10)' unless
                    // false is already '2 (10)', in which case it is '1 (01)'. For example, '01'
                    // gives false '1 (01)' and true '2 (10)'. Unmatched text keeps the value for
                    // both.
                    string sVal = newValue;

                    switch (sVal)
                    {
                        case "0":
                        case "0 (00)":
                        case "0(00)":
                        case "00":
                            sFalseValue = "0 (00)";
                            sTrueValue = "2 (10)";
                            break;
                        case "1":
                        case "1 (01)":
                        case "1(01)":
                        case "01":
                            sFalseValue = "1 (01)";
                            sTrueValue = "2 (10)";
                            break;

                        case "2":
                        case "2 (10)":
                        case "2(10)":
                        case "10":
                            sFalseValue = "2 (10)";
                            sTrueValue = "1 (01)";
                            break;

                        case "3":
                        case "3 (11)":
                        case "3(11)":
                        case "11":
                            sFalseValue = "3 (11)";
                            sTrueValue = "2 (10)";
                            break;

                        default:
                            break;
                    }
                }
                else if (dataType == DA.DataTypes.Integer || dataType == DA.DataTypes.UInt || dataType == DA.DataTypes.Float)
                {
                    // Zero gets a true value of one in the same format, so '0' gives '1' and '0.0'
                    // gives '1.0'. Any other number is used for both.
                    switch (newValue)
                    {
                        case "0":
                            sTrueValue = "1";
                            sFalseValue = "0";
                            break;
                        case "0.0":
                            sTrueValue = "1.0";
                            sFalseValue = "0.0";
                            break;
                        default:
                            sFalseValue = newValue;
                            sTrueValue = newValue;
                            break;
                    }
                }
                else
                {
                    // Strings, timestamps and any other type use the value for both.
                    sTrueValue = newValue;
                    sFalseValue = newValue;
                }
            }
            catch
            {
                // On any exception both outputs fall back to the current newValue.
                sTrueValue = newValue;
                sFalseValue = newValue;
            }
        }


        /// <summary>
        /// Function to show default values in DA values combo box.
        /// </summary>
        /// <param name="Datatype">DA.DataType</param>
        /// <returns>Array of string</returns>
        public string[] GetTypeValues(DA.DataTypes Datatype)
        {
            // Returns the options for a DA's value drop-down. 'Set All Bits 1 (T)', 'Set All Bits
            // 0 (F)', 'Edit' and 'Edit (Real)' are the exact texts SetDataItemValueFeild compares
            // against, so they must match it character for character. A type with no case returns
            // null.
            string[] strTemp = null;
            try
            {
                switch (Datatype)
                {
                    case DA.DataTypes.Boolean:
                        strTemp = new string[2] { "1", "0" };
                        break;
                    case DA.DataTypes.Bitstring:
                        strTemp = new string[3] { "Set All Bits 1 (T)", "Set All Bits 0 (F)", "Edit" };
                        break;
                    case DA.DataTypes.BitPair:
                        strTemp = new string[4] { "0 (00)", "1 (01)", "2 (10)", "3 (11)" };
                        break;
                    case DA.DataTypes.DNA:
                        strTemp = new string[4] { "0 (00)", "1 (01)", "2 (10)", "3 (11)" };
                        break;
                    case DA.DataTypes.Ust:
                        strTemp = new string[4] { "0 (00)", "1 (01)", "2 (10)", "3 (11)" };
                        break;
                    case DA.DataTypes.Quality:
                        strTemp = new string[3] { "Set All Bits 1 (T)", "Set All Bits 0 (F)", "Edit" };
                        break;
                    case DA.DataTypes.CodedEnum:
                        strTemp = new string[4] { "0 (00)", "1 (01)", "2 (10)", "3 (11)" };
                        break;
                    case DA.DataTypes.Integer:
                        strTemp = new string[2] { "0", "Edit" };
                        break;
                    case DA.DataTypes.UInt:
                        strTemp = new string[1] { "Edit" };
                        break;
                    case DA.DataTypes.Float:
                        // Float offers only 'Edit (Real)', which sends the pick to the float
                        // editor.
                        strTemp = new string[] { "Edit (Real)",};
                        break;

                    case DA.DataTypes.UTCTimeStamp:
                    case DA.DataTypes.TimeStamp:
                        strTemp = new string[1] { "Edit" };
                        break;

                    case DA.DataTypes.VisibleString:
                        strTemp = new string[1] { "Edit" };
                        break;

                    case DA.DataTypes.OctetString:
                        strTemp = new string[1] { "Edit" };
                        break;
                    case DA.DataTypes.UnRecognized:
                        strTemp = new string[] { "0" };
                        break;
                }
            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-GetTypeValues", e.Message, AppLog.LogTypes.AppError);
                // On failure a one-entry list holding an empty string is returned, not null.
                strTemp = new string[] { "" };
            }
            return strTemp;
        }

        /// <summary>
        /// To handle GP configurations
        /// </summary>
        /// <param name="evnts"></param>
        private void AddRemoveGP(CheckChangeEventArg evnts)
        {
            try
            {
                // GPConfigModified is set before anything else, even when the node holds no DA.
                GPConfigModified = true;
                DA temp = (evnts.Node.Tag as DA);
                if (temp == null)
                    return;

                // The check state arrives as text, and only 'True' counts as checked.
                temp.GPConfigured = (evnts.Checked == "True") ? true : false;

                // Checking adds the DA to GPAvailable at most once. Unchecking acts only if the DA
                // is there: it removes the DA and all its GP config items and resets column 8 to
                // '0'.
                if (evnts.Checked == "True")
                {
                    if (!m_GlobalVars.IEDColl.GPAvailable.Contains(temp))
                        m_GlobalVars.IEDColl.GPAvailable.Add(temp);
                }
                else
                {
                    GPConfigItem[] gpCfgItems = null;
                    if (m_GlobalVars.IEDColl.GPAvailable.Contains(temp))
                    {
                        // The output configuration window, if open, is told about each item before
                        // RemoveGPConfigItemByDa deletes them, because FindByDA can only return
                        // them while they still exist.
                        if (_frmOutputConf != null)
                        {
                            gpCfgItems = m_GlobalVars.IEDColl.GPConfItems.FindByDA(temp);
                            if (gpCfgItems != null)
                            {
                                for (int nCfg = 0; nCfg < gpCfgItems.Length; nCfg++)
                                {
                                    _frmOutputConf.RemoveGPAssignedItems(gpCfgItems[nCfg]);
                                }
                            }
                        }
                        m_GlobalVars.IEDColl.GPAvailable.Remove(temp);
                        m_GlobalVars.IEDColl.GPConfItems.RemoveGPConfigItemByDa(temp);
                        evnts.Node.SetColumnValue(8, "0");
                    }
                }
            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-AddRemoveGP", e.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Copies each grid dataset's TestMode onto the dataset of every GP config item's DA that
        /// matches it by application ID, control block reference and dataset name. Rows are read
        /// from 1, and rows without a DataSet tag are skipped.
        /// </summary>
        public void setDefaultValue()
        {
            try
            {
                for (int i = 1; i <= syncGrdDataset.RowCount; i++)
                {
                    DataSet dataset = syncGrdDataset[i, 0].Tag as DataSet;
                    if (dataset != null)
                    {
                        for (int dsIndx = 0; dsIndx < m_GlobalVars.IEDColl.GPConfItems.Count; dsIndx++)
                        {
                            DataSet temp = m_GlobalVars.IEDColl.GPConfItems[dsIndx].Da.Dataset;
                            if (dataset.ApplicationID.Equals(temp.ApplicationID) &&
                                dataset.ControlBlockRef.Equals(temp.ControlBlockRef) &&
                                dataset.DataSetName.Equals(temp.DataSetName))
                            {
                                m_GlobalVars.IEDColl.GPConfItems[dsIndx].Da.Dataset.TestMode = dataset.TestMode;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go to LogUtils with the stack trace, not to the application log.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// To handle GN configurations
        /// </summary>
        /// <param name="evnts"></param>
        private void AddRemoveGN(CheckChangeEventArg evnts)
        {

            // Works like AddRemoveGP but for GN, using the input configuration window,
            // GNAvailable, the GN config items and column 6.
            try
            {
                DA temp = (evnts.Node.Tag as DA);
                GNConfigModified = true;

                temp.GNConfigured = (evnts.Checked == "True") ? true : false;

                if (evnts.Checked == "True")
                {
                    if (!m_GlobalVars.IEDColl.GNAvailable.Contains(temp))
                        m_GlobalVars.IEDColl.GNAvailable.Add(temp);
                }
                else
                {
                    GNConfigItem[] gnCfgItems = null;
                    if (m_GlobalVars.IEDColl.GNAvailable.Contains(temp))
                    {
                        if (_frmInputConf != null)
                        {
                            gnCfgItems = m_GlobalVars.IEDColl.GNConfItems.FindByDA(temp);
                            if (gnCfgItems != null)
                            {
                                for (int nCfg = 0; nCfg < gnCfgItems.Length; nCfg++)
                                {
                                    _frmInputConf.RemoveGNAssignedItems(gnCfgItems[nCfg]);
                                }
                            }
                        }

                        m_GlobalVars.IEDColl.GNAvailable.Remove(temp);
                        m_GlobalVars.IEDColl.GNConfItems.RemoveGNConfigItemByDa(temp);
                        evnts.Node.SetColumnValue(6, "0");
                    }
                }
            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-AddRemoveGN", e.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// This method is used for clearing all messages from data grid and
        /// Data beans. PUerpose is to prepare environment each time before
        /// launching relays and IED device.
        /// </summary>
        public void ClearAllMessages()
        {
            // Resets the grid and tree, then empties the GN/GP config items, live data,
            // availability lists, IED contents, MAC list and both check boxes.
            try
            {
                this.tlstvDataItems.Refresh();
                this.syncGrdDataset.Selections.Clear();
                this.tlstvDataItems.SelectedNode = null;
                // Cuts the grid back to one row; the loops in this class read dataset rows from 1.
                this.syncGrdDataset.RowCount = 1;
                this.syncGrdDataset.Refresh();

                this.tlstvDataItems.Nodes.Clear();
                this.tlstvDataItems.RefreshControl();
                m_GlobalVars.IEDColl.GNConfItems.Clear();
                m_GlobalVars.IEDColl.GPConfItems.Clear();


                m_GlobalVars.m_LiveDataItems.Clear();
                m_GlobalVars.IEDColl.GPAvailable.Clear();
                m_GlobalVars.IEDColl.GNAvailable.Clear();
                // Strips each IED's devices and datasets before IEDColl.Clear runs. It removes
                // every IED itself, so IEDColl is already empty by then.
                this.ClearIEDContnents();
                chkEnableMMS.Checked = false;
                m_GlobalVars.IEDColl.Clear();
                ckbRecvNewItem.Checked = false;
                m_GlobalVars.MACList.Clear();


            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Clear all messages", e.Message, AppLog.LogTypes.AppError);
            }
        }

        private void ClearIEDContnents()
        {
            try
            {
                //flush IED contents for live report data
                IED ied = null;
                LogicalDevice ld = null;
                // Always takes element 0 and removes it, so each loop ends only when Remove and
                // RemoveIED really shrink Count.
                while (m_GlobalVars.IEDColl.Count > 0)
                {
                    ied = m_GlobalVars.IEDColl[0];
                    while (ied.Count > 0)
                    {
                        ld = ied[0];
                        ld.Leaves.Clear();
                        ld.URCBs.Clear();
                        ld.BRCBs.Clear();
                        // Each dataset is emptied of DAs and DOs, with nested DOs cleared by
                        // ClearInnerDAs. It is then removed from the global _DatasetCollection
                        // before the device's dataset list is cleared.
                        foreach (DataSet ds in ld.Datasets)
                        {
                            ds.DAs.Clear();
                            foreach (DO d in ds.DOs)
                            {
                                d.DAs.Clear();
                                if (d.InnerDO.Count > 0)
                                {
                                    this.ClearInnerDAs(d);
                                }
                            }
                            ds.DOs.Clear();

                            if (m_GlobalVars._DatasetCollection.Contains(ds))
                                m_GlobalVars._DatasetCollection.Remove(ds);

                        }
                        ld.Datasets.Clear();
                        ied.Remove(ld);
                    }
                    m_GlobalVars.IEDColl.RemoveIED(ied);
                }

            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Clear IED content", e.Message, AppLog.LogTypes.AppError);
            }
            //end of flushing
        }

        /// <summary>
        /// Clears DAs at every depth of the DO tree, depth first, and then drops each child list.
        /// </summary>
        private void ClearInnerDAs(DO parentDO)
        {
            try
            {
                parentDO.DAs.Clear();
                foreach (DO subDO in parentDO.InnerDO)
                {
                    subDO.DAs.Clear();
                    if (subDO.InnerDO.Count > 0)
                    {
                        this.ClearInnerDAs(subDO);
                    }
                }
                parentDO.InnerDO.Clear();
            }
            catch (Exception e)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Clear inner DAs", e.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Refill the all settings once GI issued again for the Device
        /// </summary>
        public void refillConfigurations()
        {
            // For each dataset row from 1 to RowCount, pushes the global live data into the
            // dataset's items according to its ShowLiveData flag. It then hands the dataset to
            // deleteGNGPSettings.
            for (int row = 1; row <= syncGrdDataset.RowCount; row++)
            {
                if (syncGrdDataset[row, 0].Tag != null)
                {
                    DataSet set = syncGrdDataset[row, 0].Tag as DataSet;
                    set.SetLiveDataToItems(set.ShowLiveData, m_GlobalVars.m_LiveDataItems, m_GlobalVars);
                    this.deleteGNGPSettings(set);
                }
            }
        }

        #endregion
    }
}
