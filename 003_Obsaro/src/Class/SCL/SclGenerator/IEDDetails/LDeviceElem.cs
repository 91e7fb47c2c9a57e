/*
 * Builds the XML form of one logical device from a data type template. LDeviceElem turns the
 * template's LNodeTypes into the LN0 element and the LN array, and FCDAElem holds the seven
 * attributes of one FCDA reference. The constructor copies the device name into inst, then scans
 * every LNodeType and keeps only parent entries whose IED and device names match this device. LLN0
 * types feed LN0 and all other classes feed LN; each match becomes an LnElemBase built with the
 * same template, device, IED and global variables. Errors in either scan are logged and swallowed,
 * and that part stays null.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails
{
    /// <summary>
    /// XmlSerializer ignores the private fields, so only inst, LN0 and LN appear in the XML. The
    /// parameterless constructor exists because XmlSerializer needs one.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class LDeviceElem
    {
        private LogicalDevice _actLd;
        private IED _actIED;
        private string _inst;
        private LnElemBase _LN0;
        private LnElemBase[] _LN;

        public LDeviceElem()
        {
        }

        public LDeviceElem(LogicalDevice ld, IED ied, DataTypeTemplate datatypeTemplate, GlobalVariables _GlobalVar)
        {
            _actLd = ld;
            _actIED = ied;
            _inst = ld.LDName;
            CreateLN0Elem(datatypeTemplate, ld, ied, _GlobalVar);
            CreateLNElem(datatypeTemplate, ld, ied, _GlobalVar);
        }

        [XmlAttribute(DataType = "normalizedString")]
        public string inst
        {
            get
            {
                return this._inst;
            }
            set
            {
                this._inst = value;
            }
        }
        /// <summary>
        /// Because IsNullable is false, a null LN0, as when no LLN0 entry matched, is left out
        /// instead of being written as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = false)]
        public LnElemBase LN0
        {
            get
            {
                return this._LN0;
            }
            set
            {
                this._LN0 = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = false)]
        public LnElemBase[] LN
        {
            get
            {
                return this._LN;
            }
            set
            {
                this._LN = value;
            }
        }
        void CreateLN0Elem1(DataTypeTemplate datatypeTemplate, LogicalDevice ld, IED ied, GlobalVariables _GlobalVar)
        {
            _LN0 = new LnElemBase("LLN0", ied.Name + "LLN01",
                "",
                null,
                "Virtual Elements Logical Node Information", datatypeTemplate, ld, ied, _GlobalVar);
        }
        /// <summary>
        /// This collects a candidate for every matching LLN0 type and instance but keeps only the
        /// first. With several matches, the LNodeType earliest in the template wins, then the
        /// lowest InstID.
        /// </summary>
        void CreateLN0Elem(DataTypeTemplate datatypeTemplate, LogicalDevice ld, IED ied, GlobalVariables _GlobalVar)
        {
            try
            {
                List<LnElemBase> lst = new List<LnElemBase>();
                IEnumerable<LNodeInstIdInIED> instIDs = null;
                IEnumerable<LNodeType> lns = datatypeTemplate.LNodeType
                    .Where(x => x.lnClass.Equals("LLN0"));
                foreach (LNodeType lln0 in lns)
                {
                    if (lln0.lnClass.Equals("LLN0"))
                    {
                        List<LNodeInstIdInIED> inss = lln0.ParentLogicalDeviceList;
                        instIDs =
                        inss
                        .Where(x => x.IEDName.Equals(ld.IEDName) && x.LDName.Equals(ld.LDName)).OrderBy(x => x.InstID);
                        foreach (var iII in instIDs)
                        {
                            // An empty InstID is rewritten to "0" on the shared LNodeInstIdInIED
                            // entry itself, and "0" is then written out as an empty inst. The sort
                            // has already run on the original values, since OrderBy buffers its
                            // source on first enumeration.
                            if (iII.InstID == "")
                                iII.InstID = "0";
                            lst.Add(new LnElemBase(lln0.lnClass, lln0.id, iII.InstID.Equals("0") ? "" : iII.InstID.ToString(),
                        null, "", datatypeTemplate, ld, ied, _GlobalVar));
                        }
                    }
                }
                if (lst.Count > 0)
                    _LN0 = lst.ElementAt<LnElemBase>(0);
            }
            catch (System.Exception ex)
            {
                // Only the message and stack trace are logged; the constructor carries on and
                // CreateLNElem still runs.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Unlike LN0, every matching instance of every non-LLN0 type is kept. Its InstID and
        /// prefix are taken as they are, with no "0" handling.
        /// </summary>
        void CreateLNElem(DataTypeTemplate datatypeTemplate, LogicalDevice ld, IED ied, GlobalVariables _GlobalVar)
        {
            try
            {
                List<LnElemBase> lst = new List<LnElemBase>();
                IEnumerable<LNodeInstIdInIED> instIDs = null;
                IEnumerable<LNodeType> lns = datatypeTemplate.LNodeType
                    .Where(x => !x.lnClass.Equals("LLN0"));
                foreach (var ln in lns)
                {
                    var inss = ln.ParentLogicalDeviceList;

                    // InstID is compared as a string, so within one type "10" sorts before "2";
                    // the types themselves keep template order.
                    instIDs =
                    inss
                    .Where(
                    x => x.IEDName.Equals(ld.IEDName) && x.LDName.Equals(ld.LDName)).OrderBy(x => x.InstID);
                    foreach (var iIDs in instIDs)
                    {
                        lst.Add(new LnElemBase(ln.lnClass, ln.id, iIDs.InstID, iIDs.Prifix,
                        "", datatypeTemplate, ld, ied, _GlobalVar));
                    }
                }
                // _LN stays null when nothing matched, so no LN element is serialized.
                if (lst.Count > 0)
                    _LN = lst.ToArray();
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
    }
    /// <summary>
    /// Holds one FCDA reference. Each non-null property is written as an XML attribute, and a null
    /// one is left out.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class FCDAElem
    {
        private string _ldInst;
        private string _lnClass;
        private string _fc;
        private string _prefix;
        private string _lnInst;
        private string _doName;
        private string _daName;

        public FCDAElem()
        {
        }
        /// <summary>
        /// Arguments run ldInst, lnClass, fc, prefix, lnInst, doName, daName, so fc comes third,
        /// before prefix, and callers must keep that order.
        /// </summary>
        public FCDAElem
            (string _ldInstval,
            string _lnClassval, string _fcval, string _prefixval, string _lnInstval, string _doNameval, string _daNameval)
        {
            _ldInst = _ldInstval;
            _lnClass = _lnClassval;
            _fc = _fcval;
            _prefix = _prefixval;
            _lnInst = _lnInstval;
            _doName = _doNameval;
            _daName = _daNameval;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ldInst
        {
            get
            {
                return this._ldInst;
            }
            set
            {
                this._ldInst = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lnClass
        {
            get
            {
                return this._lnClass;
            }
            set
            {
                this._lnClass = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fc
        {
            get
            {
                return this._fc;
            }
            set
            {
                this._fc = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string prefix
        {
            get
            {
                return this._prefix;
            }
            set
            {
                this._prefix = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string lnInst
        {
            get
            {
                return this._lnInst;
            }
            set
            {
                this._lnInst = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string doName
        {
            get
            {
                return this._doName;
            }
            set
            {
                this._doName = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string daName
        {
            get
            {
                return this._daName;
            }
            set
            {
                this._daName = value;
            }
        }
    }

}
