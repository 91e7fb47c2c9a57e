/*
 * Holds the two values numOfSGs and actSG, which XmlSerializer writes as attributes of one
 * element; both are kept as plain strings, with no check on range or format.
 */
using Obsaro.Class.SCL.SclGenerator.DataModel.IEC61850;
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.ControlElements
{
    [XmlType()]
    public class SettingControlElem
    {
        private string _numOfSGs;
        private string _actSG;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object when it
        /// reads XML.
        /// </summary>
        public SettingControlElem()
        { }

        [XmlAttribute()]
        public string numOfSGs
        {
            get
            {
                return _numOfSGs;
            }
            set
            {
                _numOfSGs = value;
            }
        }

        [XmlAttribute()]
        public string actSG
        {
            get
            {
                return _actSG;
            }
            set
            {
                _actSG = value;
            }

        }
    }
}
