using System.Text;

namespace F6InterComm
{
    /// <summary>
    /// This class represents a F6x Quality “word” of thirteen bits.
    /// </summary>
    public class ValueHolderQuality : ValueHolderBitString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueHolderQuality"/> class with
        /// ValidityCode <c>good</c>,  DetailQuality <c>false</c>, Source <c>process</c>, and Test <c>off</c>...
        /// </summary>
        public ValueHolderQuality()
            : base("0000000000000")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueHolderQuality"/> class with specific values provided.
        /// </summary>
        /// <param name="sVal">an arbitrary 13 bit string.</param>
        public ValueHolderQuality(string sVal)
            : base(sVal)
        {
        }

        /// <summary>
        /// Value object as a Validity, Detail, BadSource, and Test combination string.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override object Value
        {
            get
            {
                // The layout is 2 validity bits, then 8 detail bits at position 2, the source bit
                // at position 10, and the test bits from position 11. This assumes a string of at
                // least 13 characters.
                string sValidity = this.m_sValue.Substring(0, 2);
                string sBadSource = this.m_sValue.Substring(10, 1);
                string sVal = (sValidity == "00") ? "G" : ((sValidity == "01") ? "I" : ((sValidity == "10") ? "R" : "Q")); // good, invalid, reserved, questionable
                // Substring(2, 8) covers positions 2 to 9, the detail bits only.
                string sDetailQuality = AsOneZeros(this.m_sValue.Substring(2, 8));
                string sBadSourceF6 = (sBadSource == "0") ? "P" : "S"; // process, supervised
                string sTest = AsOneZeros(this.m_sValue.Substring(11, 2));
                return string.Format("{0}-{1}-{2}-{3}", sVal, sDetailQuality, sBadSourceF6, sTest);
            }
            set
            {
                // The setter takes raw bits, not the formatted string the getter returns, so the
                // two do not round-trip.
                F6Value = (string)value;
            }
        }

        /// <summary>
        /// Mask covering the thirteen quality bits.
        /// </summary>
        public override byte[] Mask
        {
            // This is fixed at 13 bits: 8 + 5 gives FF F8, whatever BitCount holds.
            get { return new byte[] { 0xFF, 0xF8 }; }
        }


        private string AsTF(string sBits)
        {
            var sb = new StringBuilder();
            foreach (char c in sBits)
                sb.Append((c == '1' || c == 't' || c == 'T') ? 'T' : 'F');
            return sb.ToString();
        }

        private string AsOneZeros(string sBits)
        {
            var sb = new StringBuilder();
            foreach (char c in sBits)
                sb.Append((c == '1' || c == 't' || c == 'T') ? '1' : '0');
            return sb.ToString();
        }


    }

}
