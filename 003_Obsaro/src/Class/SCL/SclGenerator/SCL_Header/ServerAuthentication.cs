/*
 * Describes which authentication modes an SCL server offers, as five boolean attributes that
 * XmlSerializer writes in the SCL namespace. The constructor sets the starting combination, and
 * each property reads or writes only its own field. The class therefore enforces no rule among the
 * flags: any mix, including all false or several true at once, can be set and serialized.
 */
using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.SCL_Header
{
    /// <remarks/>
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class AuthenticationElem
    {

        private bool noneField;

        private bool passwordField;

        private bool weakField;

        private bool strongField;

        private bool certificateField;

        /// <remarks/>
        public AuthenticationElem()
        {
            // The starting state has none set to true and every other mode set to false, so a
            // newly built element serializes as offering no authentication until a caller changes
            // the flags.
            this.noneField = true;
            this.passwordField = false;
            this.weakField = false;
            this.strongField = false;
            this.certificateField = false;
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool none
        {
            get
            {
                return this.noneField;
            }
            // Setting none does not clear or set any other flag, so a caller who switches modes
            // has to update each flag itself.
            set
            {
                this.noneField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool weak
        {
            get
            {
                return this.weakField;
            }
            set
            {
                this.weakField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool strong
        {
            get
            {
                return this.strongField;
            }
            set
            {
                this.strongField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool certificate
        {
            get
            {
                return this.certificateField;
            }
            set
            {
                this.certificateField = value;
            }
        }
    }
}
