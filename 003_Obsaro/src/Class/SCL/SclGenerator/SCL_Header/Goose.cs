/*
 * Builds the GOOSE entry of a subnetwork description for XML serialization. GooseDetails takes a
 * logical device name and a GOOSE control block, copies the block name, wraps the block's
 * addressing in a SubnetworkAddressElelemnt and turns its times into GooseTime values. GooseTime
 * is the shared leaf type: it writes a unit and a multiplier as attributes and the number as
 * element text. Both classes keep parameterless constructors because XmlSerializer needs them to
 * read the XML back.
 */
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.Types;
using System.Xml;
using System.Windows.Forms;

namespace Obsaro.Class.SCL.SclGenerator.SCL_Header
{
    [XmlTypeAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class GooseDetails
    {
        private string _ldInst = "";
        private string _cbName = "";

        private GOCBINFO _gocb;

        private SubnetworkAddressElelemnt _address;

        private GooseTime _minTime;

        private GooseTime _maxTime;

        private GooseTime _multipler;

        /// <summary>
        /// Used by XmlSerializer when reading; each field keeps its initial value, so ldInst and
        /// cbName are empty strings and the address and times are null.
        /// </summary>
        public GooseDetails()
        {
        }

        /// <summary>
        /// Builds the GOOSE entry from a GOOSE control block, using its name as cbName and its
        /// address details.
        /// </summary>
        public GooseDetails(string ldname, GOCBINFO gocb)
        {
            _ldInst = ldname;
            _gocb = gocb;
            _cbName = _gocb.GOCBName;
            _address = new SubnetworkAddressElelemnt(gocb);
            // When MinTime is below MaxTime the two values and their units are swapped in local
            // copies, so the caller's gocb keeps its times. Example: Min 4, Max 1000 becomes Min
            // 1000, Max 4.
            int minTime = gocb.MinTime, maxTime = gocb.MaxTime;
            string minUnit = gocb.MinTimeUnit, maxUnit = gocb.MaxTimeUnit;
            if (minTime < maxTime)
            {
                int _minvalue = maxTime;
                maxTime = minTime;
                minTime = _minvalue;
                string _minunit = maxUnit;
                maxUnit = minUnit;
                minUnit = _minunit;
            }
            // After the swap minTime holds the larger value, so it feeds the MaxTime element.
            // Each unit string goes with its value.
            _maxTime = new GooseTime(minUnit, "m", minTime.ToString());
            // Likewise maxTime, now the smaller value, feeds the MinTime element, with "m" as
            // the multiplier.
            _minTime = new GooseTime(maxUnit, "m", maxTime.ToString());
            // The repetition multiplier is built only for a positive value; with 0 or less,
            // _multipler stays null. It always gets unit "s" and multiplier "m", whatever units
            // the block's times use.
            if (_gocb.Multipler > 0)
            {
                _multipler = new GooseTime("s","m",gocb.Multipler.ToString());
            }
        }

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
        public string cbName
        {
            get
            {
                return this._cbName;
            }
            set
            {
                this._cbName = value;
            }
        }

        [XmlElement(Namespace = "http://www.iec.ch/61850/2003/SCL")]
        public SubnetworkAddressElelemnt Address
        {
            get
            {
                return this._address;
            }
            set
            {
                this._address = value;
            }
        }

        /// <summary>
        /// IsNullable = false means a null MinTime or MaxTime is left out of the XML rather than
        /// written as a nil element.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public GooseTime MinTime
        {
            get
            {
                return this._minTime;
            }
            set
            {
                this._minTime = value;
            }
        }

        [XmlElementAttribute(IsNullable = false)]
        public GooseTime MaxTime
        {
            get
            {
                return this._maxTime;
            }
            set
            {
                this._maxTime = value;
            }
        }

        /// <summary>
        /// Excluded from serialization, so the multiplier built in the constructor stays in memory
        /// and never reaches the XML.
        /// </summary>
        [XmlIgnore]
        public GooseTime Multipler
        {
            get
            {
                return this._multipler;
            }
            set
            {
                this._multipler = value;
            }
        }
    }

    /// <summary>
    /// Holds one time value as text, so whatever string the caller formats, such as an
    /// int.ToString() result, is written unchanged.
    /// </summary>
    [XmlTypeAttribute(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class GooseTime
    {
        private string _unit = "";
        private string _multiplier = "";

        private string _value = "";

        public GooseTime()
        {
        }

        public GooseTime(string unitval, string multilierVal, string val)
        {
            _unit = unitval;
            _multiplier = multilierVal;
            _value = val;
        }

        /// <summary>
        /// Mapped to the XML Schema normalizedString type. Both attributes start as empty strings,
        /// so a GooseTime made by the parameterless constructor still writes unit and multiplier.
        /// </summary>
        [XmlAttributeAttribute(DataType = "normalizedString")]
        public string unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                this._unit = value;
            }
        }

        [XmlAttributeAttribute(DataType = "normalizedString")]
        public string multiplier
        {
            get
            {
                return this._multiplier;
            }
            set
            {
                this._multiplier = value;
            }
        }

        /// <summary>
        /// The number becomes the element's text content rather than an attribute. For example,
        /// Value "4" with unit "s" and multiplier "m" gives an element carrying those two
        /// attributes and the text 4.
        /// </summary>
        [XmlTextAttribute(DataType = "normalizedString")]
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

    }
}
