/*
 * Serializes the trigger options of a report control block as XML attributes in the SCL namespace,
 * adding dupd and gi to the flags kept by TrgOpsElmBase. The parameterless constructor gives the
 * default set: dchg and gi on, the rest off.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using Obsaro.Class.SCL.SclGenerator.SCL_Header;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements.ReportControl
{
    [XmlTypeAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class TrgOpsElem : TrgOpsElmBase
    {
        /// <summary>
        /// Backing fields for the dupd and gi attributes; both stay false until a constructor or
        /// setter assigns them.
        /// </summary>
        private bool _dupd;
        private bool _gi;

        public TrgOpsElem()
        {
            dchg = true;
            qchg = false;
            _dupd = false;
            period = false;
            gi = true;
        }

        public TrgOpsElem(bool _dchgval, bool _qchgval, bool _dupdval, bool _periodval, bool _gival)
        {
            this.dchg = _dchgval;
            this.qchg = _qchgval;
            this._dupd = _dupdval;
            this.period = _periodval;
            _gi = _gival;
        }

        /// <summary>
        /// gi is not assigned here, so it stays false, unlike the parameterless constructor, which
        /// turns it on.
        /// </summary>
        public TrgOpsElem(bool _dchgval, bool _qchgval, bool _dupdval, bool _periodval)
        {
            this.dchg = _dchgval;
            this.qchg = _qchgval;
            this._dupd = _dupdval;
            this.period = _periodval;
        }

        [XmlAttributeAttribute()]
        public bool dupd
        {
            get
            {
                return _dupd;
            }
            set
            {
                _dupd = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool gi
        {
            get
            {
                return _gi;
            }
            set
            {
                _gi = value;
            }
        }
    }
}
