/*
 * Holds the sampled-value options of an SCL SMV control as three boolean attributes in the SCL
 * namespace. Because the values are bool rather than string, XmlSerializer writes every attribute,
 * as "true" or "false".
 */
using System.Xml.Serialization;
namespace Obsaro.Class.SCL.SclGenerator.ControlElements.SMVControl
{
    [XmlTypeAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class SmvOptsElem
    {
        /// <summary>
        /// Assigns through the properties, which gives the same result as setting the fields.
        /// sampleRate defaults to true and the other two options default to false.
        /// </summary>
        public SmvOptsElem()
        {
            sampleRate = true;
            refreshTime = false;
            sampleSynchronized = false;
        }
        public SmvOptsElem(bool _sampleRateval, bool _refreshTimeval, bool _sampleSynchronizedval)
        {
            _sampleRate = _sampleRateval;
            _refreshTime = _refreshTimeval;
            _sampleSynchronized = _sampleSynchronizedval;
        }

        [XmlAttribute]
        public bool sampleRate
        {
            get { return _sampleRate; }
            set { _sampleRate = value; }
        }
        [XmlAttribute]
        public bool refreshTime
        {
            get { return _refreshTime; }
            set { _refreshTime = value; }
        }
        [XmlAttribute]
        public bool sampleSynchronized
        {
            get { return _sampleSynchronized; }
            set { _sampleSynchronized = value; }
        }
        #region Variables
        bool _sampleRate;
        bool _refreshTime;
        bool _sampleSynchronized;
        #endregion
    }
}
