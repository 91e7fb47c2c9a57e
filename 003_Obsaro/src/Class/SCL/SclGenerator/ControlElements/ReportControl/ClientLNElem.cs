/*
 * Describes one client logical node for XML serialization in the SCL namespace: seven string
 * fields, each exposed as a same-named attribute through a plain getter and setter with no checks.
 * Callers either fill every value at once through the seven-argument constructor or create an
 * empty instance and set properties one by one. A property left null is omitted from the output
 * rather than written as an empty attribute.
 */
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements.ReportControl
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ClientLNElem {
        string _iedName;
        string _apRef;
        string _ldInst;
        string _prefix;
        string _lnClass;
        string _lnInst;
        string _desc;

        /// <summary>
        /// Arguments are stored in declaration order, so swapping two string arguments at a call
        /// site still compiles and silently swaps the attributes.
        /// </summary>
        public ClientLNElem(string _iedNameval, string _apRefval, string _ldInstval, string _prefixval, string _lnClassval, string _lnInstval, string _descval) {
            _iedName = _iedNameval;
            _apRef = _apRefval;
            _ldInst = _ldInstval;
            _prefix = _prefixval;
            _lnClass = _lnClassval;
            _lnInst = _lnInstval;
            _desc = _descval;
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to build instances when
        /// reading SCL.
        /// </summary>
        public ClientLNElem() { }

        [System.Xml.Serialization.XmlAttribute]
        public string iedName {
            get { return _iedName; }
            set { _iedName = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string apRef {
            get { return _apRef; }
            set { _apRef = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string ldInst {
            get { return _ldInst; }
            set { _ldInst = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string prefix {
            get { return _prefix; }
            set { _prefix = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string lnClass {
            get { return _lnClass; }
            set { _lnClass = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string lnInst {
            get { return _lnInst; }
            set { _lnInst = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string desc {
            get { return _desc; }
            set { _desc = value; }
        }
    }
}
