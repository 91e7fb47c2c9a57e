/*
 * Holds three trigger-option flags that serialize as boolean attributes in the SCL namespace.
 */
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class TrgOpsElmBase
    {
        bool _dchg;
        bool _qchg;
        bool _period;

        /// <summary>
        /// Defaults to data change only. When XmlSerializer reads an element, any of the three
        /// attributes that is absent keeps this default instead of becoming false.
        /// </summary>
        public TrgOpsElmBase() {
            dchg = true;
            qchg = false;
            period = false;
        }
        /// <summary>
        /// Sets all three fields directly, with no implied defaults.
        /// </summary>
        public TrgOpsElmBase(bool _dchgval, bool _qchgval, bool _periodval) {
            _dchg = _dchgval;
            _qchg = _qchgval;
            _period = _periodval;
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool dchg {
            get { return _dchg; }
            set { _dchg = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool qchg {
            get { return _qchg; }
            set { _qchg = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool period {
            get { return _period; }
            set { _period = value; }
        }
    }
}
