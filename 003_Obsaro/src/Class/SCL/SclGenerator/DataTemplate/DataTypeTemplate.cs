/*
 * Holds the data type templates of an SCL document (logical node, data object, data attribute and
 * enumeration types) as arrays that XmlSerializer reads and writes, plus a nested Private template
 * of the same shape. AddLNodeTypesFromLeaves turns a flat leaf list into logical node types. It
 * hands one set of DO, DA and enum lists to each node type it builds, and at the end appends all
 * four lists to the stored arrays. Each node type it keeps is registered with its parent logical
 * device, using the prefix and instance that GetActaulLN_InstanceID_Prifix parses from the leaf
 * name. The static helpers strip index digits from names.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class DataTypeTemplate
    {
        private GlobalVariables _globalVars;
        private LNodeType[] lNodeTypeField;
        private DOType[] dOTypeField;
        private DAType[] dATypeField;
        private EnumType[] enumTypeField;
        /// <summary>
        /// Set to the leaves last passed to AddLNodeTypesFromLeaves. The attribute on its property
        /// keeps it out of the XML.
        /// </summary>
        private List<LEAF> _availableLeaves = new List<LEAF>();
        private bool _bypassValidation;
        [XmlIgnore]
        public List<LEAF> AvailableLeaves
        {
            get { return _availableLeaves; }
            set { _availableLeaves = value; }
        }

        /// <summary>
        /// Backing field of Private, which is serialized as a nested element of the same type.
        /// </summary>
        private DataTypeTemplate _privateType;



        public DataTypeTemplate()
        {

        }

        public DataTypeTemplate(bool bypassValidation)
        {
            _bypassValidation = bypassValidation;
        }


        [XmlElement("LNodeType")]
        public LNodeType[] LNodeType
        {
            get
            {
                return this.lNodeTypeField;
            }
            set
            {
                this.lNodeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DOType")]
        public DOType[] DOType
        {
            get
            {
                return this.dOTypeField;
            }
            set
            {
                this.dOTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DAType")]
        public DAType[] DAType
        {
            get
            {
                return this.dATypeField;
            }
            set
            {
                this.dATypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EnumType")]
        public EnumType[] EnumType
        {
            get
            {
                return this.enumTypeField;
            }
            set
            {
                this.enumTypeField = value;
            }
        }

        [XmlElement()]
        public DataTypeTemplate Private
        {
            get
            {
                return this._privateType;
            }
            set
            {
                this._privateType = value;
            }
        }

        [XmlIgnore()]
        public GlobalVariables GlobalVars
        {
            get { return _globalVars; }
            set { _globalVars = value; }
        }




        /// <summary>
        /// Builds logical node types from srcLeaves and appends them to this template's arrays,
        /// together with the DO, DA and enum types gathered along the way; it returns true in every
        /// case. Candidate nodes are leaves whose name without FC has no '$'. The pool handed to
        /// SetDoItems keeps all leaves except those with the LG, RP or BR functional constraint and
        /// those on the listed LLN0 paths.
        /// </summary>
        public bool AddLNodeTypesFromLeaves(List<LEAF> srcLeaves)
        {
            _availableLeaves=srcLeaves;
            var _leaves = srcLeaves.Where(x => (!x._leafNameWithOutFc.Contains('$')));
            LNodeType lNodeType = null;
            List<LNodeType> _listLNodeTypes = new List<LNodeType>(10);
            List<DOType> _listDOTypes = new List<DOType>(10);
            List<DAType> _listDATypes = new List<DAType>(10);
            List<EnumType> _listEnumTypes = new List<EnumType>(10);
            LNodeType existingLNode = null;
            string[] _fcs = null;
            string[] _fcWithLN = null;
            _fcs = new string[] { "LG", "RP", "BR" };
            // A leaf leaves the DO pool if its full LeafName contains any of these substrings,
            // e.g. a name containing "LLN0$GO$".
            _fcWithLN = new string[] { "LLN0$GO$", "LLN0$GS$", "LLN0$MS$", "LLN0$US$", "LLN0$SP$SGCB", "LLN0$RG$" };
            var _daLeavesForDOs = srcLeaves.Where(x => !_fcs.Contains(x._fcVal) && _fcWithLN.Count(f => x.LeafName.Contains(f)) == 0).ToList();

            List<LNodeType> _lnodeTemp = new List<LNodeType>();
            foreach (var leaf in _leaves)
            {
                lNodeType = new LNodeType(leaf, this);
                // A leaf from which LNodeType derives no lnClass produces no type and is
                // registered nowhere.
                if (lNodeType.lnClass == null || lNodeType.lnClass == "")
                    continue;
                // Every node type built in this call gets these same list instances, so the
                // contents of all four lists end up appended to the arrays after the loop.
                lNodeType.doTypes = _listDOTypes;
                lNodeType.daTypes = _listDATypes;
                lNodeType.iedType = leaf.IEDName;
                lNodeType.EnumTypes = _listEnumTypes;
                lNodeType.GlobalVars = _globalVars;
                // GetId only sees the node types built so far in this call, not those already
                // stored in lNodeTypeField.
                lNodeType.id = lNodeType.GetId(lNodeType.lnClass, _listLNodeTypes.ToArray(), leaf.IEDName, leaf._AcInst);
                lNodeType.SetDoItems(_daLeavesForDOs, leaf._leafNameWithOutFc, leaf.LDName, lNodeType);
                // Validation only emits warnings. A node type that fails it still goes through the
                // existence check and can still be added below.
                ValidateLNodeType(lNodeType);
                if (this.lNodeTypeField != null)
                {
                    // This is the comparison set for CheckLNodeExist: the node types already
                    // stored on this template plus those built earlier in this call.
                    _lnodeTemp.AddRange(this.lNodeTypeField.ToArray());
                }
                _lnodeTemp.AddRange(_listLNodeTypes.ToArray());

                existingLNode = lNodeType.CheckLNodeExist(_lnodeTemp);


                // A new type is kept only if it got at least one DO; a type without DOs is dropped
                // and not registered.
                if (existingLNode == null) // Not  exist previously
                {
                    if (lNodeType.DO != null && lNodeType.DO.Length > 0)
                    {
                        _listLNodeTypes.Add(lNodeType);

                        string instID = "1";
                        string prifix = "";
                        GetActaulLN_InstanceID_Prifix(leaf._leafNameWithOutFc, ref instID, ref prifix);

                        lNodeType.AddItemToParentLogicalDeviceList(leaf.IEDName, leaf.LDName, instID, prifix);
                    }
                }
                else
                {
                    // When a matching type exists, the new object is still added to the list. The
                    // leaf is then registered under the first listed node type that has the same
                    // lnClass and id as the match.
                    _listLNodeTypes.Add(lNodeType);
                    AddLnToParentLogicalDeviceList(_listLNodeTypes, existingLNode, leaf);
                }


            }

            // To append, Array.Resize grows the array and Array.Copy then fills its last Count
            // slots, so earlier entries stay in front. E.g. 3 stored and 2 new give length 5, with
            // the new items at indexes 3 and 4. The same pattern repeats for DO, DA and enum
            // types.
            if (this.lNodeTypeField != null)
            {
                Array.Resize(ref this.lNodeTypeField, this.lNodeTypeField.Length + _listLNodeTypes.Count);
                Array.Copy(_listLNodeTypes.ToArray(), 0, this.lNodeTypeField, this.lNodeTypeField.Length - _listLNodeTypes.Count, _listLNodeTypes.Count);
            }
            else
            {
                this.lNodeTypeField = _listLNodeTypes.ToArray();
            }

            if (dOTypeField != null)
            {
                Array.Resize(ref dOTypeField, dOTypeField.Length + _listDOTypes.Count);
                Array.Copy(_listDOTypes.ToArray(), 0, dOTypeField, dOTypeField.Length - _listDOTypes.Count, _listDOTypes.Count);
            }
            else
            {
                dOTypeField = _listDOTypes.ToArray();
            }

            if (dATypeField != null)
            {
                Array.Resize(ref dATypeField, dATypeField.Length + _listDATypes.Count);
                Array.Copy(_listDATypes.ToArray(), 0, dATypeField, dATypeField.Length - _listDATypes.Count, _listDATypes.Count);
            }
            else
            {
                dATypeField = _listDATypes.ToArray();
            }


            if (enumTypeField != null)
            {
                Array.Resize(ref enumTypeField, enumTypeField.Length + _listEnumTypes.Count);
                Array.Copy(_listEnumTypes.ToArray(), 0, enumTypeField, enumTypeField.Length - _listEnumTypes.Count, _listEnumTypes.Count);
            }
            else
            {
                enumTypeField = _listEnumTypes.ToArray();
            }
            return true;
        }
        /// <summary>
        /// Registers the leaf with the first node type in lnodelist whose lnClass and id equal
        /// those of lnode. If none matches, it does nothing.
        /// </summary>
        private void AddLnToParentLogicalDeviceList(List<LNodeType> lnodelist, LNodeType lnode, LEAF _leaf)
        {
            var lnodes = lnodelist.Where(f => f.lnClass.Equals(lnode.lnClass) && f.id.Equals(lnode.id));

            if (lnodes.Count() > 0)
            {
                string instID = "1";
                string prifix = "";
                GetActaulLN_InstanceID_Prifix(_leaf._leafNameWithOutFc, ref instID, ref prifix);

                lnodes.ElementAt(0).AddItemToParentLogicalDeviceList(_leaf.IEDName, _leaf.LDName, instID, prifix);
            }
        }


        /// <summary>
        /// Checks that a non-LPHD node type has each of Mod, Beh, Health and NamPlt exactly once,
        /// and warns through GlobalVars for each missing or repeated name unless
        /// SCLGenerator.m_isSimulation is set. LPHD always passes, and a null DO array returns
        /// false without a message. Example: DOs Mod, Beh, Beh, NamPlt give counts 1, 2, 0, 1. That
        /// produces one repeat warning and one missing warning, and the result is false.
        /// </summary>
        private bool ValidateLNodeType(LNodeType lnode)
        {
            bool _isValid = true;
            if (lnode.lnClass.Equals("LPHD") == false)
            {
                string[] strMandatoryDos = new[] { "Mod", "Beh", "Health", "NamPlt" };
                int[] iMandatoryDos = new int[strMandatoryDos.Length];
                if (lnode.DO == null)
                    return false;
                var leavesDoValFiltered = lnode.DO.Where(f => strMandatoryDos.Contains(f.name));
                int i = 0;
                foreach (var item in leavesDoValFiltered)
                {
                    i = 0;
                    for (; i < strMandatoryDos.Length; i++)
                    {
                        if (item.name.Equals(strMandatoryDos[i]))
                            iMandatoryDos[i]++;

                    }
                }

                i = 0;
                for (; i < strMandatoryDos.Length; i++)
                {
                    if (iMandatoryDos[i] == 0)
                    {
                        if (SCLGenerator.m_isSimulation == false)
                            _globalVars.AddMessageToSclFileGenMsgItems("Logical Node Type " + lnode.id + " (lnClass: " + lnode.lnClass + ") doest not have DO '" + strMandatoryDos[i] + "'. This DO is mandatory for this lnClass", AppLog.LogTypes.Warning);
                        _isValid = false;
                    }
                    if (iMandatoryDos[i] > 1)
                    {
                        if (SCLGenerator.m_isSimulation == false)
                            _globalVars.AddMessageToSclFileGenMsgItems(" DO '" + strMandatoryDos[i] + "'  repeating in  Logical Node Type: " + lnode.id + " (lnClass: " + lnode.lnClass + ") (DO appeared " + iMandatoryDos[i] + " times. Expected 1 time).  This DO is mandatory for this lnClass", AppLog.LogTypes.Warning);
                        _isValid = false;
                    }
                }
            }
            return _isValid;
        }

        /// <summary>
        /// Index Elemination
        /// </summary>
        public static string IndexElimation(string itemName)
        {
            // Regex.Split on non-digit runs yields the digit runs. When the name starts with a
            // non-digit, element 1 is the first digit run, and the name is cut before its first
            // occurrence. E.g. "Ab1Cd1" splits to "", "1", "1", and splitting the name on "1"
            // returns "Ab". A name without digits gives an empty element 1 and comes back
            // unchanged. Digits has a second element only if the name contains a non-digit
            // character.
            string[] Digits = Regex.Split(itemName, @"\D+");
            if (Digits[1] != "")
            {
                string[] strArrTemp = new string[] { Digits[1] };
                string[] names = itemName.Split(strArrTemp, StringSplitOptions.None);
                itemName = names[0];
            }
            return itemName;

        }





        /// <summary>
        /// Index Elemination
        /// </summary>
        public static string GetIndexEliminatedDataName(string itemName)
        {
            // Removes a trailing number of up to three digits by trying the last three, then two,
            // then one character with int.TryParse; shorter names try fewer. E.g. in "Ind12",
            // "d12" fails and "12" parses, giving "Ind"; "Ind1234" loses only "234" and gives
            // "Ind1". TryParse also accepts a leading sign, so "Ab-12" becomes "Ab". A name of one
            // character or an empty name comes back unchanged.
            int id = 0;
            string suffix = "";
            if (itemName.Length > 3)
            {
                suffix = itemName.Substring(itemName.Length - 3, 3);
                if (int.TryParse(suffix, out id))
                {
                    itemName = itemName.Substring(0, itemName.Length - 3);
                }
                else
                {
                    suffix = itemName.Substring(itemName.Length - 2, 2);
                    if (int.TryParse(suffix, out id))
                    {
                        itemName = itemName.Substring(0, itemName.Length - 2);
                    }
                    else
                    {
                        suffix = itemName.Substring(itemName.Length - 1, 1);
                        if (int.TryParse(suffix, out id))
                        {
                            itemName = itemName.Substring(0, itemName.Length - 1);
                        }
                    }
                }
            }
            else if (itemName.Length > 2)
            {
                suffix = itemName.Substring(itemName.Length - 2, 2);
                if (int.TryParse(suffix, out id))
                {
                    itemName = itemName.Substring(0, itemName.Length - 2);
                }
                else
                {
                    suffix = itemName.Substring(itemName.Length - 1, 1);
                    if (int.TryParse(suffix, out id))
                    {
                        itemName = itemName.Substring(0, itemName.Length - 1);
                    }
                }
            }
            else if (itemName.Length == 2)
            {
                suffix = itemName.Substring(itemName.Length - 1, 1);
                if (int.TryParse(suffix, out id))
                {
                    itemName = itemName.Substring(0, itemName.Length - 1);
                }
            }


            return itemName;

        }




        /// <summary>
        /// Drops everything from the first '$' on, and takes a trailing digit run as instID. If
        /// more than four characters remain, all but the last four become prifix and the last four
        /// are returned. Names of four characters or fewer clear both outputs. E.g. "ProtPTOC12$Op"
        /// returns "PTOC" with prifix "Prot" and instID "12". "PTOC1" returns "PTOC" with instID
        /// "1" and leaves prifix as passed in. Callers here use only the ref outputs.
        /// </summary>
        public string GetActaulLN_InstanceID_Prifix(string itemName, ref string instID, ref string prifix)
        {
            if (itemName.Contains('$'))
            {
                itemName = itemName.Substring(0, itemName.IndexOf('$'));
            }
            if (itemName.Length <= 4)
            {
                instID = "";
                prifix = "";
                return itemName;
            }
            int id = 0;
            string suffix = "";

            int index = itemName.Length;
            // Walks back over trailing digits, so index ends at the first digit of that run.
            while (index > 0 && char.IsDigit(itemName[index - 1]))
            {
                index--;
            }
            suffix = itemName.Remove(0, index);


            // A digit run too long for an int fails to parse here, and then only its last digit is
            // stripped.
            if (int.TryParse(suffix, out id))
            {
                itemName = itemName.Substring(0, itemName.Length - (suffix.Length));
            }
            else
            {
                suffix = itemName.Substring(itemName.Length - 1, 1);
                if (int.TryParse(suffix, out id))
                {
                    itemName = itemName.Substring(0, itemName.Length - 1);
                }
            }
            if (itemName.Length > 4)
            {
                prifix = itemName.Substring(0, itemName.Length - 4);
                itemName = itemName.Substring(itemName.Length - 4, 4);
            }

            if (suffix.Length > 0)
            {
                instID = suffix;
            }
            return itemName;
        }
    }
}
