/*
 * Builds and edits the GOOSE dataset trees shown in the substation window, and reports when an IED
 * load has finished. XML leaf nodes are read depth-first into a flat LEAF list. GetLeafStruct then
 * picks the leaves under one dataset entry and, through the recursive GetDODA, turns them into
 * nested DO and DA objects. Each new object is numbered from the shared DADOIndex counter, and
 * each DA gets a type-based starting value from GetDefaultValue. A value picked in the grid
 * dropdown is written to the DA and to every GN and GP config item built from it, with
 * SetTrueFalseVals deriving the GP false/true pair, while AddRemoveGN and AddRemoveGP keep the
 * available lists and config items in step with the grid check boxes.
 */
namespace Obsaro {
	using System;
	using System.Collections;
    using System.Collections.Generic;
	using System.Windows.Forms;
    using System.Xml;
    using System.Linq;
    using System.ComponentModel;
    using System.Diagnostics;
    using Ionic.Zip;
    using Syncfusion.Windows.Forms.Grid;
    public partial class frmSubstation : Form
    {
        #region public members

        /// <summary>
        /// Runs after the background load ends: it closes the status window, marks the worker done
        /// and builds a summary from the static repeat lists and the new-message count. If loading
        /// errors were collected, the summary is shown together with them; otherwise it appears in
        /// an information box and the status bar and grids are reset.
        /// </summary>
        public void DisplayIEDLoadedStatusMessage(frmLoadFileStatus loadFileWindow, BackgroundWorker BgWrkrIEDCapability, string FileName)
        {
            try
            {
                if (loadFileWindow != null)
                {
                    // Setting DialogResult on a form shown modally closes it, so the load-progress
                    // window goes away before any message box appears.
                    loadFileWindow.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                bBgWrkrCompleted = true;
                string msg = "";
                string resultMessage = "";
                // A null value passes the first test and then throws on Length; the outer catch
                // only logs it, so no summary is shown.
                if ((frmGOOSEEditorMain.sRepeatedIEDs != "") && (frmGOOSEEditorMain.sRepeatedIEDs.Length > 0))
                {
                    resultMessage = sRepeatIEDMsg + ": \n\n" + frmGOOSEEditorMain.sRepeatedIEDs;
                    // Because repeatingstations is cleared here, the check below sees it empty, so
                    // the repeated-stations section only appears when no repeated IEDs were
                    // listed.
                    frmGOOSEEditorMain.repeatingstations = "";
                }
                if ((frmGOOSEEditorMain.repeatingstations != "") && (frmGOOSEEditorMain.repeatingstations.Length > 0))
                {
                    resultMessage = resultMessage + "\n\n" + sRepeatMsg + " : \n" + frmGOOSEEditorMain.repeatingstations;
                    frmGOOSEEditorMain.repeatingstations = ""; // To unsert repeted IED in next Loading
                }
                // Puts a blank line between the repeat lists and the message count that is
                // appended below.
                if (resultMessage != "")
                {
                    resultMessage = resultMessage + "\n\n";
                }

                string statusText = "";
                // msg is still empty at this point, so the language switch always runs and fills
                // both texts.
                if (msg == "")
                {
                    // The language code selects the text; any code other than EN, PG, SP or FR
                    // falls back to English.
                    switch (GStaticVars.sSelectedLanguageVal)
                    {
                        case "EN":
                            msg = "GOOSE message(s) added";
                            statusText = "Reading finished.";
                            break;
                        case "PG":
                            msg = "GOOSE message(s) adicionado";
                            statusText = "Leitura concluída.";
                            break;
                        case "SP":
                            msg = "GOOSE mensaje(s) añadido";
                            statusText = "Lectura terminado.";
                            break;
                        case "FR":
                            msg = "GOOSE message(s) ajouté";
                            statusText = "La lecture terminée.";
                            break;
                        default:
                            msg = "GOOSE message(s) added";
                            statusText = "Reading finished.";
                            break;
                    }
                }
                // In the error-dialog paths below, which return early, this finish text stays in
                // the status bar, because only the information-box path reaches the reset near the
                // end.
                this.m_GlobalVars.m_ParentForm.StatusBarText = statusText;
                // resultMessage always ends with the message count, so it is never empty past this line
                // and the else branch below never runs.
                resultMessage = resultMessage + frmGOOSEEditorMain.iNewlyMessageCnt.ToString() + " " + msg + ".";
                // The count is reset so that the next load reports only the messages it adds.
                frmGOOSEEditorMain.iNewlyMessageCnt = 0;
                if (resultMessage.Length != 0)
                {
                    // When errors were gathered during loading, the summary and the errors are
                    // shown in one dialog, split by a dashed line, with the log builder passed
                    // along. The method returns right after, so EnableFileBrowseGrids is not set
                    // on this path.
                    if (sIEDLoadingErrorMessage.Length > 0)
                    {
                        frmSCLMsgDialog frmMessages = new frmSCLMsgDialog(resultMessage + "\n---------------------------------------------\n" + sIEDLoadingErrorMessage, strbldrIEDLoadErrLog);
                        frmMessages.BringToFront();
                        frmMessages.TopMost = true;
                        frmMessages.ShowDialog();
                        return;
                    }
                    else
                    {
                        // check no error
                        System.Windows.Forms.MessageBox.Show(resultMessage, frmParent.informationMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                    }
                }
                else
                {
                    if (sIEDLoadingErrorMessage.Length > 0)
                    {

                        if ((DialogResult.OK == MessageBox.Show(resultMessage + "\n---------------------------------------------\n" + sIEDLoadingErrorMessage, msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Error)))
                        {
                            frmViewDomainConfigLog logviewer = new frmViewDomainConfigLog(strbldrIEDLoadErrLog) { TopMost = true };
                            logviewer.ShowDialog();
                        }
                        return;
                    }
                }

                // Clears the finish text and enables the file browse grids again, once the user
                // has closed the information box.
                this.m_GlobalVars.m_ParentForm.StatusBarText = "";
                this.m_GlobalVars.m_ParentForm.EnableFileBrowseGrids = true;
            }
            catch (Exception exc)
            {
                // Errors here are only written to the log; the user sees nothing.
                LogUtils.Instance.WriteToLog(exc.Message + "\t" + exc.StackTrace);
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Walks the XML depth-first and appends one LEAF per node, so a node always lands in the
        /// list before its own children. Every recursion level has its own try/catch. A missing
        /// required attribute (Leaf, IEC61850type, SCADAtype, drvrName, IED or LD) throws a
        /// NullReferenceException. That ends the loop over that sibling list only; leaves already
        /// added stay, and the caller goes on with its next sibling.
        /// </summary>
        private void fillingLeaves(XmlNodeList childNodes, ref List<LEAF> leafList, string srcIP)
        {
            try
            {
                LEAF Leaf;
                foreach (XmlNode node in childNodes)
                {
                    Leaf = new LEAF();
                    Leaf.AddLEAFValues(node.Attributes["Leaf"].Value, node.Attributes["IEC61850type"].Value, node.Attributes["SCADAtype"].Value, node.Attributes["drvrName"].Value, srcIP);
                    Leaf.IEDName = node.Attributes["IED"].Value;
                    Leaf.LDName = node.Attributes["LD"].Value;
                    // el_tag and el_len are optional. When either one is absent, Tag or Length
                    // keeps whatever value LEAF starts with.
                    try
                    {
                        if (node.Attributes["el_tag"] != null)
                        {
                            Leaf.Tag = node.Attributes["el_tag"].Value;
                        }
                        if (node.Attributes["el_len"] != null)
                        {
                            Leaf.Length = node.Attributes["el_len"].Value;
                        }
                    }
                    catch { }
                    // Example: IED "P1", LD "LD0" and Leaf "GGIO1$ST$Ind1" give
                    // "P1LD0$GGIO1$ST$Ind1". GetDODA compares these paths with every '$' removed.
                    Leaf._fullLeafPath = node.Attributes["IED"].Value + node.Attributes["LD"].Value + "$" + node.Attributes["Leaf"].Value;
                    leafList.Add(Leaf);
                    // The child call adds to the same list, so the final order is pre-order: a
                    // parent first, then all of its descendants.
                    if (node.ChildNodes.Count > 0)
                    {
                        fillingLeaves(node.ChildNodes, ref leafList, srcIP);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// for the given dataset gets the LEAF Structere (which contains the LEAF attribute & children details of the dataset) 
        /// </summary>
        /// <param name="LeafList">list containing LEAV details</param>
        /// <param name="Dataset">dataset for which structure to be filled</param>
        /// <param name="LeafName"></param>
        /// <param name="LDName"></param>
        /// <param name="LDInst"></param>
        /// <param name="LoadingSource"></param>
        /// <param name="IEDName"></param>
        private void GetLeafStruct(List<LEAF> LeafList, DataSet Dataset, string LeafName, string LDName, string LDInst, string LoadingSource,string IEDName)
        {
            // Holds the leaf names already turned into a DO or DA during one GetDODA walk, so a
            // leaf that shows up at several depths is added only once.
            System.Collections.ArrayList TempArrAvailableDOS = new System.Collections.ArrayList();
            try
            {
                // Picks the leaf and all of its descendants in the same LD instance; the IED name
                // is removed from LDInst before comparing. Example: "GGIO1$ST$Ind1" matches itself
                // and "GGIO1$ST$Ind1$stVal", but not "GGIO1$ST$Ind10", thanks to the "$" in the
                // prefix test. The query is lazy and runs again on each Count, ElementAt or
                // enumeration.
                IEnumerable<LEAF> enuContainLeaves = LeafList.Cast<LEAF>().Where(Lf => (Lf.LeafName.StartsWith(LeafName + "$") || Lf.LeafName == LeafName) && Lf._ldInst == LDInst.Replace(IEDName, ""));
                if (enuContainLeaves.Count() > 0)
                {
                    // The exact leaf counts only if one of the dataset's own leaves has the same
                    // SCLDetails once the IED name is removed from it. A dataset with no leaves
                    // therefore matches nothing, and nothing is added.
                    IEnumerable<LEAF> enuMatchingLeaf = enuContainLeaves.Cast<LEAF>().Where(Lf => Lf.LeafName == LeafName && Dataset.Leaves.Count > 0 && Dataset.Leaves.Exists(c => c.SCLDetails.Replace(IEDName, "") == Lf.SCLDetails) && Lf._ldInst == LDInst.Replace(IEDName, ""));
                    if (enuMatchingLeaf.Count() > 0)
                    {
                        // RT_STR_START marks a structure, which becomes a DO holding children. Any
                        // other non-empty type becomes a single DA. An empty type adds nothing.
                        if (enuMatchingLeaf.ElementAt(0).IEC61850_Type.Equals("RT_STR_START"))
                        {
                            //add leaf as DO
                            var newDOName = LeafName;
                            // The DO name uses '.' instead of '$'; for example, "GGIO1$ST$Ind1"
                            // becomes "GGIO1.ST.Ind1".
                            if (LeafName.Contains('$'))
                            {
                                newDOName = LeafName.Replace('$', '.');
                            }
                            DO newDO = new DO(newDOName);
                            // Post-increment of the shared counter: the DO takes its index before
                            // GetDODA numbers its children, so indices follow creation order.
                            newDO.DADOIndex = DADOIndex++;
                            IEnumerable<LEAF> enuChildLeaves = enuContainLeaves;
                            // The full candidate set, including the leaf itself, is passed in;
                            // GetDODA skips the entry whose name equals the parent name.
                            GetDODA(ref newDO, LeafName, ref enuChildLeaves, LDName, Dataset, TempArrAvailableDOS, LDInst, LoadingSource);
                            // Cleared so that leaves used by this DO don't block the next dataset
                            // entry built with this list.
                            TempArrAvailableDOS.Clear();

                            newDO.SclLeaf = enuMatchingLeaf.ElementAt(0);
                            Dataset.AddDO(newDO);
                        }
                        else if (!enuMatchingLeaf.ElementAt(0).IEC61850_Type.Equals(""))
                        {
                            LEAF matchingLeaf = enuMatchingLeaf.ElementAt(0);
                            // Converts the IEC 61850 and SCADA type strings into the DA.DataTypes
                            // value, which then drives the default value and the dropdown choices.
                            DA.DataTypes iecType = m_GlobalVars.GetDataType(enuMatchingLeaf.ElementAt(0).IEC61850_Type, "", LeafName, enuMatchingLeaf.ElementAt(0).SCADA_Type);
                            string sclDetails = GStaticVars.GetSCLDetails(matchingLeaf.LDName, enuMatchingLeaf.ElementAt(0).LeafName);
                            string sName = LeafName;
                            if (sName.Contains('$'))
                            {
                                // The DA keeps only the last path segment; for example,
                                // "GGIO1$ST$Ind1$stVal" becomes "stVal".
                                sName = sName.Substring(sName.LastIndexOf('$') + 1);
                            }
                            DA fetchedDA = new DA(sName, iecType, sclDetails, GetDefaultValue(iecType.ToString()), Dataset);
                            fetchedDA.SclLeaf = matchingLeaf;
                            fetchedDA.DADOIndex = DADOIndex++;
                            // Links the leaf back to every DA made from it, so one leaf can feed
                            // several DAs.
                            matchingLeaf._parentDAForRptItem.Add(fetchedDA);
                            Dataset.AddDA(fetchedDA);
                        }
                       
                    }
                }
                TempArrAvailableDOS = null;
            }
            catch (Exception exc)
            {
                // Whatever was added before an exception stays in the dataset; the error is only
                // logged.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Get leaf structure", exc.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Maps a type name, upper-cased, to the first value shown for a new DA. Callers pass
        /// DA.DataTypes.ToString(), so an enum name like "Boolean" matches the "BOOLEAN" case and
        /// gives "0". Names that are not listed give "0". A null DataType throws in ToUpper, and
        /// the catch then returns that same null.
        /// </summary>
        private string GetDefaultValue(string DataType)
        {
            string returnval = string.Empty;
            try
            {
                string sDefaultValue = string.Empty;
                switch (DataType.ToUpper())
                {
                    case "BOOLEAN":
                        sDefaultValue = "0";
                        break;
                    case "QUALITY":
                        // Encodes a 13-character bit string of all zeros through FormattingBits;
                        // the set-all-bits choices in SetDataItemValueFeild use the same length.
                        sDefaultValue = FormattingBits.EncodeQualityBits("0000000000000");
                        break;
                    case "UTC":
                    case "UTCTIMESTAMP":
                    case "TIMESTAMP":
                        // The current local time, written with a four-digit year and milliseconds,
                        // followed by the fixed suffix " 1F".
                        sDefaultValue = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " 1F";
                        break;
                    case "BITSTRING":
                        sDefaultValue = "00";
                        break;
                    case "INTEGER":
                    case "INT32":
                    case "ENUM":
                    case "CHECK":
                        sDefaultValue = "0";
                        break;
                    case "INT8U":
                        sDefaultValue = "0";
                        break;
                    case "OCTET64":
                        sDefaultValue = "00";
                        break;
                    case "VISSTRING255":
                    case "VISSTRING64":
                        sDefaultValue = "00";
                        break;
                    case "ANALOG":
                    case "FLOAT32":
                    case "FLO":
                        sDefaultValue = "0.0";
                        break;
                    case "CODEDENUM":
                    case "CODED ENUM":
                        sDefaultValue = "1 (01)";
                        break;
                    case "ORIGINATOR":
                        sDefaultValue = "0";
                        break;
                     case "VECTOR":
                        sDefaultValue = "0";
                        break;
                    case "BITPAIR":
                    case "DBPOS":
                        sDefaultValue = "1 (01)";
                        break;
                    // UNIT gets no value, so an empty string is returned.
                    case "UNIT":
                        break;
                    default:
                        sDefaultValue = "0";
                        break;
                }
                returnval = sDefaultValue;
               
            }
            catch (Exception exc)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Get default value", exc.Message, AppLog.LogTypes.AppError);                
                returnval = DataType; 
            }
            return returnval;
        }

        /// <summary>
        /// this function is a recurssive. Starting with Forced Data Objects (AA...) this function
        /// populates DataObject and Data Attribute depending on the arrayList over all LEAF array
        /// </summary>
        /// <param name="Do"></param>
        /// <param name="ParentStructName"></param>
        /// <param name="EnuContainLeaves"></param>
        /// <param name="LDName"></param>
        /// <param name="dataset"></param>
        /// <param name="TempArrAvailableDADOs"></param>
        /// <param name="LDInst"></param>
        /// <param name="LoadingSource"></param>
        private void GetDODA(ref DO Do, string ParentStructName, ref IEnumerable<LEAF> EnuContainLeaves, string LDName, DataSet dataset, System.Collections.ArrayList TempArrAvailableDADOs, string LDInst, string LoadingSource)
        {
            // Recursively fills a DO from the candidate leaves, adding nested DOs for structures
            // and DAs for the rest. Each leaf name is recorded in TempArrAvailableDADOs once used.
            // A grandchild is also in the parent's candidate set, so it would otherwise be added
            // twice. Because a structure leaf comes before its descendants in a list built by
            // fillingLeaves, the recursion records the grandchildren first, and the outer loop
            // skips them when it reaches them.
            try
            {
                string sDAname;
                DO newDO;
                DA newDA;

                DA.DataTypes iecType;
                IEnumerable<LEAF> newEnuContLeaves = null;
                string sclDetails = "";
                bool bFound;
                foreach (LEAF Leaf in EnuContainLeaves)
                {
                    // Skips the parent leaf itself, which is part of the candidate set because of
                    // the exact-name match.
                    if (Leaf.LeafName != ParentStructName)
                    {
                        //if loading source is from discover enters else enters only for non discover scenario circumventing issue of loop back addresses are not allowed to access containing ied as data source thus needed special case for loopback
                        if (LoadingSource != "Discovery")
                        {
                            bFound = false;
                            foreach (LEAF l in dataset.Leaves)
                            {
                                // Both paths are compared with '$' removed, by substring. Example:
                                // dataset leaf "P1LD0$GGIO1$ST" becomes "P1LD0GGIO1ST", which is
                                // found inside "P1LD0GGIO1STInd1stVal". Here LDInst is compared as
                                // given, without removing the IED name.
                                if (Leaf._fullLeafPath.Replace("$", string.Empty).Contains(l._fullLeafPath.Replace("$", string.Empty)) && LDInst == l._ldInst)
                                {
                                    bFound = true;
                                    break;
                                }
                            }
                            if (!bFound)
                                continue;
                        }
                        // The name is what follows the parent name and its '$'. Example: with
                        // parent "GGIO1$ST", "GGIO1$ST$Ind1" gives "Ind1", while a deeper leaf
                        // keeps its inner '$', as in "Ind1$stVal".
                        sDAname = Leaf.LeafName.Substring(ParentStructName.Length + 1);
                        if (Leaf.IEC61850_Type.Equals("RT_STR_START"))
                        {
                            if (!TempArrAvailableDADOs.Contains(Leaf.LeafName))
                            {
                                // Narrows the candidates to this structure and the leaves under
                                // it. Unlike GetLeafStruct, this uses Contains rather than
                                // StartsWith, so the structure name may appear anywhere in a leaf
                                // name.
                                newEnuContLeaves = EnuContainLeaves.Cast<LEAF>().Where(Lf => Lf.LeafName.Contains(Leaf.LeafName + "$") || Lf.LeafName == Leaf.LeafName);
                                newDO = new DO(sDAname);
                                newDO.DADOIndex = DADOIndex++;
                                Do.AddDO(newDO);
                                // The name is recorded before the recursive call, so that deeper
                                // levels and later siblings see it as already used.
                                TempArrAvailableDADOs.Add(Leaf.LeafName);
                                GetDODA(ref newDO, Leaf.LeafName, ref newEnuContLeaves, LDName, dataset, TempArrAvailableDADOs, LDInst, LoadingSource);
                            }

                        }
                        else if (!Leaf.IEC61850_Type.Equals(""))
                        {
                            if (!TempArrAvailableDADOs.Contains(Leaf.LeafName))
                            {
                                // Same type mapping as in GetLeafStruct, but with the child's
                                // relative name.
                                iecType = m_GlobalVars.GetDataType(Leaf.IEC61850_Type, "", sDAname, Leaf.SCADA_Type);
                                sclDetails = GStaticVars.GetSCLDetails(Leaf.LDName, Leaf.LeafName);
                                newDA = new DA(sDAname, iecType, sclDetails, GetDefaultValue(iecType.ToString()), dataset);
                                newDA.SclLeaf = Leaf;
                                newDA.DADOIndex = DADOIndex++;
                                // Links the leaf back to this DA, as GetLeafStruct does for
                                // top-level DAs.
                                Leaf._parentDAForRptItem.Add(newDA);
                                Do.AddDA(newDA);
                                TempArrAvailableDADOs.Add(Leaf.LeafName);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception stops the walk at this level only; an enclosing GetDODA call goes
                // on with its next leaf.
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-Get DODA", exc.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// set value field for the selected data item
        /// determines whether value is edited or set by dropdown
        /// </summary>
        /// <param name="e">dropdown event args</param>
        private void SetDataItemValueFeild(DropDownIndexChangeArg e)
        {
            // Column 1 of the node holds the type name, column 2 the shown value, and Tag holds
            // the DA. The dropdown text picks one of three paths: a set-all-bits shortcut, an
            // editor dialog, or the text used as the value itself.
            string temp = "";
            string sFalseValue = "", sTrueValue = "";
            try
            {
                //check true and false buttons
                if (e.NewValue == "Set All Bits 1 (T)")
                {
                    // Quality gets 13 ones through EncodeQualityBits; any other bit string passes
                    // the old value and "1" to EncodeBitString.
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

                    // The set-all-bits shortcuts return here, so only the DA and the grid cell
                    // change; GN and GP config items using this DA keep their earlier values.
                    return;
                }
                else if (e.NewValue == "Set All Bits 0 (F)")
                {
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
                    return;
                }

                // Both edit choices open an editor chosen by the type name in column 1. If the
                // user cancels, the old value is kept.
                if ((e.NewValue == "Edit") || (e.NewValue == "Edit (Real)"))
                {
                    //get respective edit value if opened respective edit window

                    string strCur = e.OldValue;
                    string sNew = e.NewValue;
                    // For a type name that is not listed, no editor opens and sNew keeps the
                    // selected dropdown text.
                    switch (e.Node.GetColumnValue(1))
                    {
                        case "Quality":
                            frmFormat FormatWin = new frmFormat(strCur);
                            if (FormatWin.ShowDialog() == DialogResult.OK)
                            {
                                // The quality editor hands back its result through the static
                                // GStaticVars.strBitFormat, not through a property of the form.
                                sNew = GStaticVars.strBitFormat;
                            }
                            else
                                sNew = strCur;
                            break;
                        case "BitString":
                        case "Bitstring":
                            frmBitstring BitstringWin = new frmBitstring(strCur);
                            if (BitstringWin.ShowDialog() == DialogResult.OK)
                            {
                                sNew = BitstringWin.sResult;
                            }
                            else
                                sNew = strCur;
                            break;
                        case "Integer":
                            frmInteger IntegerWin = new frmInteger("Integer", strCur);
                            if (IntegerWin.ShowDialog() == DialogResult.OK)
                            {
                                // The integer, unsigned and float editors all share one form and
                                // return their result in GStaticVars.ValueForPopup.
                                sNew = GStaticVars.ValueForPopup;
                            }
                            else
                                sNew = strCur;
                            break;
                        case "UInt":
                            frmInteger UnIntegerWin = new frmInteger("Unsigned Integer", strCur);
                            if (UnIntegerWin.ShowDialog() == DialogResult.OK)
                            {
                                sNew = GStaticVars.ValueForPopup;
                            }
                            else
                                sNew = strCur;
                            break;
                        case "TimeStamp":
                        case "UTCTimeStamp":
                            // This editor is not given the current value, unlike the integer and
                            // bit-string editors.
                            frmUTCEdit UTCEditWin = new frmUTCEdit();
                            if (UTCEditWin.ShowDialog() == DialogResult.OK)
                            {
                                sNew = GStaticVars.ValueForPopup;
                            }
                            else
                                sNew = strCur;
                            break;
                        case "Float":
                            frmInteger FloatWin = new frmInteger("Float", strCur);
                            if (FloatWin.ShowDialog() == DialogResult.OK)
                            {
                                sNew = GStaticVars.ValueForPopup;
                            }
                            else
                                sNew = strCur;
                            break;
                        case "OctetString":
                            frmOctectString OctectWin = new frmOctectString();
                            if (OctectWin.ShowDialog() == DialogResult.OK)
                            {
                                sNew = GStaticVars.OctectString;
                            }
                            else
                                sNew = strCur;
                            break;
                        case "VisibleString":
                            frmVisibleString VisibleWin = new frmVisibleString();
                            if (VisibleWin.ShowDialog() == DialogResult.OK)
                            {
                                sNew = GStaticVars.VisibleString;
                            }
                            else
                                sNew = strCur;
                            break;
                        default:
                            break;
                    }
                    (e.Node.Tag as DA).DefaultValue = sNew;
                    e.Node.SetColumnValue(2, sNew);

                    //change value wherever corresponding DA used in settings
                    try
                    {
                        DA dA = e.Node.Tag as DA;
                        // Every GN config item built from this DA takes the new value as both its
                        // default and its current value.
                        GNConfigItem[] ACDS = m_GlobalVars.IEDColl.GNConfItems.FindByDA(dA);
                        if (ACDS != null)
                        {
                            for (int i = 0; i < ACDS.Length; i++)
                            {
                                ACDS[i].DefaultValue = sNew;
                                ACDS[i].Value = sNew;
                            }
                        }
                        // GP config items keep separate false and true values, so each one gets a
                        // pair derived from the new value.
                        GPConfigItem[] PCMDS = m_GlobalVars.IEDColl.GPConfItems.FindByDA(dA);
                        if (PCMDS != null)
                        {
                            for (int i = 0; i < PCMDS.Length; i++)
                            {
                                PCMDS[i].DefaultValue = sNew;
                                sFalseValue = "";
                                sTrueValue = "";
                                // For "Edit (Real)", the edited number is passed on. For plain
                                // "Edit", the literal text is passed, and SetTrueFalseVals
                                // replaces it with sNew, its last argument.
                                temp = e.NewValue;
                                if (temp == "Edit (Real)") temp = sNew;
                                SetTrueFalseVals(temp, PCMDS[i].Da.DataType, out sFalseValue, out sTrueValue, sNew);
                                // A GP item's current value starts at its false value.
                                PCMDS[i].Value = PCMDS[i].FalseValue = sFalseValue;
                                PCMDS[i].TrueValue = sTrueValue;
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                    }
                }
                else
                {
                    (e.Node.Tag as DA).DefaultValue = e.NewValue;

                    //change value wherever corresponding DA used in settings
                    try
                    {
                        // On this path the dropdown text is itself the value, for example "1 (01)"
                        // for a bit pair.
                        DA dA = e.Node.Tag as DA;
                        GNConfigItem[] ACDS = m_GlobalVars.IEDColl.GNConfItems.FindByDA(dA);
                        if (ACDS != null)
                        {
                            for (int i = 0; i < ACDS.Length; i++)
                            {
                                ACDS[i].DefaultValue = e.NewValue;
                                ACDS[i].Value = e.NewValue;

                            }
                        }
                        GPConfigItem[] PCMDS = m_GlobalVars.IEDColl.GPConfItems.FindByDA(dA);
                        if (PCMDS != null)
                        {
                            for (int i = 0; i < PCMDS.Length; i++)
                            {
                                PCMDS[i].DefaultValue = e.NewValue;
                                sFalseValue = "";
                                sTrueValue = "";
                                // Here the raw text and the default argument are the same, so no
                                // "edit" substitution can happen.
                                SetTrueFalseVals(e.NewValue, PCMDS[i].Da.DataType, out sFalseValue, out sTrueValue, e.NewValue);
                                PCMDS[i].Value = PCMDS[i].FalseValue = sFalseValue;
                                PCMDS[i].TrueValue = sTrueValue;
                            }
                        }
                    }
                    catch(Exception exp)
                    {
                        LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
                    }
                }
            }
            catch (Exception exc)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-set item value field", exc.Message, AppLog.LogTypes.AppError);
            }
        }

        /// <summary>
        /// Derives the false/true pair that a GP item switches between, starting from one value.
        /// Examples: Boolean "0" gives false "0" and true "1". Bit pair "2" gives false "2 (10)"
        /// and true "1 (01)". Integer "0.0" gives "0.0" and "1.0". An integer like "7" gives "7"
        /// for both.
        /// </summary>
        private void SetTrueFalseVals(string newValue, DA.DataTypes dataType, out string sFalseValue, out string sTrueValue, string sDefaultVal)
        {
            try
            {
                // Both outputs start as the value passed in, so a bit-pair value with no case
                // below returns unchanged.
                sTrueValue = newValue;
                sFalseValue = newValue;
                // "edit" in any letter case is replaced by the caller's default, which is the
                // value chosen in the editor.
                if (newValue.ToLower() == "edit") newValue = sDefaultVal;
                if (dataType == DA.DataTypes.Boolean)
                {
                    sTrueValue = (newValue == "0") ? "1" : "0";
                    sFalseValue = newValue;
                }
                else if ((dataType == DA.DataTypes.Quality) || (dataType == DA.DataTypes.Bitstring))
                {
                    // A 13-character input is treated as raw quality bits and encoded first. Any
                    // other length is assumed to be encoded already and is used as it stands.
                    if (newValue.Length == 13)
                    {
                        sTrueValue = FormattingBits.EncodeQualityBits(newValue);
                        sFalseValue = FormattingBits.EncodeQualityBits(newValue);
                        // An encoded all-clear value gets a different fixed true value, so the
                        // false and true values are not the same.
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
                else if ((dataType == DA.DataTypes.Bitstring) || (dataType == DA.DataTypes.BitPair) || (dataType == DA.DataTypes.DNA) || (dataType == DA.DataTypes.Ust) || (dataType == DA.DataTypes.CodedEnum))
                {
                    // Accepts each value in four spellings, such as "1", "1 (01)", "1(01)" and
                    // "01". The output is always the spaced form with the value in parentheses,
                    // and the true value is "2 (10)" unless the false value is already "2 (10)".
                    switch (newValue)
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
                    }
                }
                else if ((dataType == DA.DataTypes.Integer) || (dataType == DA.DataTypes.UInt) || (dataType == DA.DataTypes.Float))
                {
                    // Only the zero values get a distinct true value of one; any other number is
                    // used for both false and true.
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
                    sTrueValue = newValue;
                    sFalseValue = newValue;
                }
            }
            catch
            {
                sTrueValue = newValue;
                sFalseValue = newValue;
            }
        }
        /// <summary>
        /// to set DropDown Collection for selected data item
        /// </summary>
        /// <param name="Datatype"></param>
        /// <returns></returns>
        public string[] GetTypeValues(DA.DataTypes Datatype)
        {

            // The dropdown choices offered for each data type. SetDataItemValueFeild matches these
            // exact strings, so any text changed here has to change there as well. Types not
            // listed (UnRecognized aside) return null.
            string[] DataTypes2;
            try
            {
                DataTypes2 = null;

                switch (Datatype)
                {
                    case DA.DataTypes.Boolean:
                        DataTypes2 = new string[2];
                        DataTypes2[0] = "1";
                        DataTypes2[1] = "0";
                        break;
                    case DA.DataTypes.Bitstring:
                        DataTypes2 = new string[3];
                        DataTypes2[0] = "Set All Bits 1 (T)";
                        DataTypes2[1] = "Set All Bits 0 (F)";
                        DataTypes2[2] = "Edit";
                        break;
                    case DA.DataTypes.BitPair:
                        DataTypes2 = new string[4];
                        DataTypes2[0] = "0 (00)";
                        DataTypes2[1] = "1 (01)";
                        DataTypes2[2] = "2 (10)";
                        DataTypes2[3] = "3 (11)";
                        break;
                    case DA.DataTypes.CodedEnum:
                    case DA.DataTypes.DNA:
                    case DA.DataTypes.Ust:
                        DataTypes2 = new string[4];
                        DataTypes2[0] = "0 (00)";
                        DataTypes2[1] = "1 (01)";
                        DataTypes2[2] = "2 (10)";
                        DataTypes2[3] = "3 (11)";
                        break;
                    case DA.DataTypes.Quality:
                        DataTypes2 = new string[3];
                        DataTypes2[0] = "Set All Bits 1 (T)";
                        DataTypes2[1] = "Set All Bits 0 (F)";
                        DataTypes2[2] = "Edit";
                        break;
                    case DA.DataTypes.Integer:
                        DataTypes2 = new string[2];
                        DataTypes2[0] = "0";
                        DataTypes2[1] = "Edit";
                        break;
                    case DA.DataTypes.UInt:
                        DataTypes2 = new string[1];
                        DataTypes2[0] = "Edit";
                        break;
                    case DA.DataTypes.Float:
                        DataTypes2 = new string[1];
                        DataTypes2[0] = "Edit (Real)";
                        break;
                    case DA.DataTypes.UTCTimeStamp:
                    case DA.DataTypes.TimeStamp:
                        DataTypes2 = new string[1];
                        DataTypes2[0] = "Edit";
                        break;
                    case DA.DataTypes.VisibleString:
                        DataTypes2 = new string[1];
                        DataTypes2[0] = "Edit";
                        break;
                    case DA.DataTypes.OctetString:
                        DataTypes2 = new string[1];
                        DataTypes2[0] = "Edit";
                        break;
                    case DA.DataTypes.UnRecognized:
                        DataTypes2 = new string[1];
                        DataTypes2[0] = "0";
                        break;

                }
            }
            catch (Exception exc)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-GetTypeValues", exc.Message, AppLog.LogTypes.AppError);
                // On error, a list with one empty entry is returned instead of null.
                DataTypes2 = new string[] { "" };
            }
            return DataTypes2;
        }

        /// <summary>
        /// to add or remove GP Configured data item, by adding them to GConfigItem Array
        /// and available list
        /// </summary>
        /// <param name="evnts">using Check Boxes on change GP CheckChangeEventArg </param>
        private void AddRemoveGP(CheckChangeEventArg evnts)
        {
            // Runs when a GP check box changes. The modified flag is set before the null check, so
            // it is raised even when the node holds no DA.
            try
            {
                GPConfigModified = true;
                DA dA = evnts.Node.Tag as DA;
                if (dA == null)
                    return;
                // The check state arrives as the string "True"; any other text means unchecked.
                dA.GPConfigured = evnts.Checked == "True" ? true : false;
                if (evnts.Checked == "True")
                {
                    // The Contains test stops the same DA from being listed twice.
                    if (!m_GlobalVars.IEDColl.GPAvailable.Contains(dA))
                    {
                        m_GlobalVars.IEDColl.GPAvailable.Add(dA);
                    }
                }
                else
                {
                    GPConfigItem[] PCMDs = null;
                    if (m_GlobalVars.IEDColl.GPAvailable.Contains(dA))
                    {
                        // Assigned items are removed from the open output-configuration window
                        // while the config items still exist, because FindByDA must still find
                        // them before RemoveGPConfigItemByDa deletes them below.
                        if (_frmOutputConf != null)
                        {
                            PCMDs = m_GlobalVars.IEDColl.GPConfItems.FindByDA(dA);
                            if (PCMDs != null)
                            {
                                for (int i = 0; i < PCMDs.Length; i++)
                                {
                                    _frmOutputConf.RemoveGPAssignedItems(PCMDs[i]);
                                }
                            }
                        }
                        m_GlobalVars.IEDColl.GPAvailable.Remove(dA);
                        m_GlobalVars.IEDColl.GPConfItems.RemoveGPConfigItemByDa(dA);
                        // Resets grid column 8 to "0" once the GP items for this DA are gone.
                        evnts.Node.SetColumnValue(8, "0");
                       
                    }
                }
            }
            catch (Exception exc)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-AddRemoveGP", exc.Message, AppLog.LogTypes.AppError);
            }
        }
        /// <summary>
        /// copies the test mode of each dataset in the grid to the GP configured items of the same dataset
        /// </summary>
        public void setDefaultValue()
        {
            // Copies each dataset row's TestMode to every GP config item whose dataset has the
            // same ApplicationID, ControlBlockRef and DataSetName. Rows run from 1 up to RowCount
            // inclusive, following the grid's row numbering, and rows whose tag is not a DataSet
            // are skipped.
            try
            {
                for (int lR = 1; lR <= syncGrdDataset.RowCount; lR++)
                {
                    DataSet dset = syncGrdDataset[lR, 0].Tag as DataSet;
                    if (dset != null)
                    {
                        for (int i = 0; i < m_GlobalVars.IEDColl.GPConfItems.Count; i++)
                        {
                            DataSet gpDataset = m_GlobalVars.IEDColl.GPConfItems[i].Da.Dataset;
                            if (dset.ApplicationID.Equals(gpDataset.ApplicationID) && dset.ControlBlockRef.Equals(gpDataset.ControlBlockRef) && dset.DataSetName.Equals(gpDataset.DataSetName))
                            {
                                m_GlobalVars.IEDColl.GPConfItems[i].Da.Dataset.TestMode = dset.TestMode;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtils.Instance.WriteToLog(exp.Message + "\t" + exp.StackTrace);
            }
        }

        /// <summary>
        /// to add or remove GN Configured data item, by adding them to GConfigItem Array and available list
        /// </summary>
        /// <param name="evnts"></param>
        private void AddRemoveGN(CheckChangeEventArg evnts)
        {
            // Runs when a GN check box changes. The dataset's multicast and source IP addresses
            // are copied from a grid row on both check and uncheck.
            try
            {
                int index = lSubStationGrid_RowIndex;
                // A stored row index of 0 is replaced by row 2 whenever the grid has rows.
                if (index == 0 && syncGrdDataset.RowCount > 0)
                {
                    index = 2;
                }
                DA dA = evnts.Node.Tag as DA;
                GNConfigModified = true;
                dA.GNConfigured = evnts.Checked == "True" ? true : false;
                // These grid values overwrite the addresses on the DA's dataset before the check
                // state is examined.
                dA.Dataset.MulticastAddress = syncGrdDataset[index, macroMulticast_Group_Address].CellValue.ToString();
                dA.Dataset.SrcIPAddress = syncGrdDataset[index, macroSource_IP_Address].CellValue.ToString();

                if (evnts.Checked == "True")
                {
                    if (!m_GlobalVars.IEDColl.GNAvailable.Contains(dA))
                    {
                        m_GlobalVars.IEDColl.GNAvailable.Add(dA);
                        // Keeps one F6SrcInfo per dataset. Its key joins ControlBlockRef,
                        // DataSetRef and ApplicationID with no separator, and the addresses copied
                        // from the grid are stored with it. This method only adds entries.
                        bool isF6SrcInfoLstExist = false;
                        foreach (F6SrcInfo srcinfoTmp in m_GlobalVars.F6SrcInfoLst)
                        {
                            if (srcinfoTmp.f6Identifier == dA.Dataset.ControlBlockRef + dA.Dataset.DataSetRef + dA.Dataset.ApplicationID)
                            {
                                isF6SrcInfoLstExist = true;
                                break;
                            }
                        }
                        // The entry keeps the addresses from the first time its dataset was
                        // checked; later checks of other DAs in the same dataset don't change it.
                        if (!isF6SrcInfoLstExist)
                        {
                            F6SrcInfo srcinfo = new F6SrcInfo();
                            srcinfo.f6Identifier = dA.Dataset.ControlBlockRef + dA.Dataset.DataSetRef + dA.Dataset.ApplicationID;
                            srcinfo.multicastAddress = dA.Dataset.MulticastAddress;
                            srcinfo.srcAddress = dA.Dataset.SrcIPAddress;
                            m_GlobalVars.F6SrcInfoLst.Add(srcinfo);
                        }
                    }
                }
                else
                {
                    GNConfigItem[] gACDs = null;
                    if (m_GlobalVars.IEDColl.GNAvailable.Contains(dA))
                    {
                        // Assigned items are taken out of the open input-configuration window
                        // before the GN config items for this DA are deleted, so that FindByDA can
                        // still find them.
                        if (_frmInputConf != null)
                        {
                            gACDs = m_GlobalVars.IEDColl.GNConfItems.FindByDA(dA);
                            if (gACDs != null)
                            {
                                for (int i = 0; i < gACDs.Length; i++)
                                {
                                    _frmInputConf.RemoveGNAssignedItems(gACDs[i]);
                                }
                            }
                        }
                        m_GlobalVars.IEDColl.GNAvailable.Remove(dA);
                        m_GlobalVars.IEDColl.GNConfItems.RemoveGNConfigItemByDa(dA);
                        // Resets grid column 6 to "0" after the GN items for this DA are removed.
                        evnts.Node.SetColumnValue(6, "0");
                        
                    }
                }
            }
            catch (Exception exc)
            {
                m_GlobalVars._ApplicationLog.AddNewLog("Substation window-AddRemoveGN", exc.Message, AppLog.LogTypes.AppError);
            }
        }        
        #endregion
   }
}
