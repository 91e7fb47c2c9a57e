/*
 * Describes one log control block for XML serialization, with name, datSet, intgPd, logName and
 * logEna written as attributes and the trigger options as a child TrgOps element. Values come from
 * the five-string constructor or the properties, and neither constructor sets TrgOps.
 */
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements.LogControl
{
    public class LogControlElem
    {
        /// <summary>
        /// Each backing field stays null until set, and XmlSerializer leaves a null attribute or
        /// element out of the output.
        /// </summary>
        string _name;
        string _dataset;
        string _intgPd;
        string _logname;
        string _logEna;
        TrgOpsElmBase _TrgOps;
        /// <summary>
        /// The parameterless constructor is what XmlSerializer uses when reading this type back.
        /// </summary>
        public LogControlElem()
        {
        }

        public LogControlElem(LEAF[] leaves)
        {
        }

        public LogControlElem(string _nameval, string _datasetval, string _intgPdval, string _lognameval, string _logEnaval)
        {
            this._name = _nameval;
            this._dataset = _datasetval;
            this._intgPd = _intgPdval;
            this._logname = _lognameval;
            this._logEna = _logEnaval;
        }

        [XmlAttribute]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// The field _dataset is exposed under the attribute name datSet.
        /// </summary>
        [XmlAttribute]
        public string datSet
        {
            get
            {
                return _dataset;
            }
            set
            {
                this._dataset = value;
            }
        }

        [XmlAttribute]
        public string intgPd
        {
            get
            {
                return _intgPd;
            }
            set
            {
                this._intgPd = value;
            }
        }

        [XmlAttribute]
        public string logName
        {
            get
            {
                return _logname;
            }
            set
            {
                this._logname = value;
            }
        }

        [XmlAttribute]
        public string logEna
        {
            get
            {
                return _logEna;
            }
            set
            {
                this._logEna = value;
            }
        }

        [XmlElement]
        public TrgOpsElmBase TrgOps
        {
            get
            {
                return _TrgOps;
            }
            set
            {
                _TrgOps = value;
            }
        }

        private void CreateTrgOpts()
        {
        }
    }
}
