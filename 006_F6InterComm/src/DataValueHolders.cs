/*
 * Typed signal values are held in two forms: an F6x text form in F6Value, which is what XML
 * serialization keeps because Value is ignored, and a typed Value for code. Each holder also has a
 * byte Mask and a three-letter DataTypeSymbol, and the bit-pair and bit-string holders pack their
 * value into raw bytes with GetRawValue. The bool and bit-pair string constructors parse through
 * the F6Value setter, so its parsing rules apply to them too. The AsDefault properties each return
 * a new holder to compare against or to use as a true or false value, leaving the original
 * untouched.
 */
using System.Text;
using System.Xml.Serialization;

namespace F6InterComm
{
    /// <summary>
    /// XmlInclude registers these derived types with XmlSerializer so that a member declared as
    /// ValueHolderBase can be written and read back as any of them.
    /// </summary>
    [XmlInclude(typeof (ValueHolderBool))]
    [XmlInclude(typeof (ValueHolderQuality))]
    [XmlInclude(typeof (ValueHolderBitPair))]
    [XmlInclude(typeof (ValueHolderBitString))]
    public abstract class ValueHolderBase
    {
        #region ValueHolderBase Members

        /// <summary>
        /// Returns Value unchanged unless a subclass overrides it.
        /// </summary>
        public virtual object PicValue
        {
            get { return Value; }
        }

        /// <summary>
        /// The three AsDefault properties return a shallow copy with the same value by default;
        /// ValueHolderBool and ValueHolderBitPair override them to return an inverted or fixed
        /// value.
        /// </summary>
        public virtual ValueHolderBase AsDefaultCompareValue
        {
            get { return (ValueHolderBase) MemberwiseClone(); }
        }

        public virtual ValueHolderBase AsDefaultTrueValue
        {
            get { return (ValueHolderBase) MemberwiseClone(); }
        }

        public virtual ValueHolderBase AsDefaultFalseValue
        {
            get { return (ValueHolderBase) MemberwiseClone(); }
        }

        /// <summary>
        /// Shallow copy via MemberwiseClone: value-type fields are copied and reference fields are
        /// shared with the original.
        /// </summary>
        public ValueHolderBase Clone()
        {
            return (ValueHolderBase) this.MemberwiseClone();
        }

        /// <summary>
        /// Value is XmlIgnore'd, so this text form is what XML serialization stores, and each
        /// subclass's setter decides how text is parsed.
        /// </summary>
        public abstract string F6Value { get; set; }

        public abstract byte[] Mask { get; }

        [XmlIgnore]
        public abstract object Value { get; set; }

        public abstract string DataTypeSymbol { get; }

        #endregion
    }

    // Holds a boo value.
    public class ValueHolderBool : ValueHolderBase
    {
        /// <summary>
        /// The stored enum is the inverse of the boolean it stands for: ETrueFalse.False means true
        /// and ETrueFalse.True means false, in F6Value, BoolValue and Invert alike.
        /// </summary>
        private ETrueFalse m_eValue;

        public ValueHolderBool()
        {
            // nothing
        }

        /// <summary>
        /// Parses through the F6Value setter, so "true" stores ETrueFalse.False, and unparseable
        /// text also ends up as ETrueFalse.False.
        /// </summary>
        public ValueHolderBool(string sVal)
        {
            this.F6Value = sVal;
        }

        public ValueHolderBool(ETrueFalse eValue)
        {
            this.m_eValue = eValue;
        }

        /// <summary>
        /// Returns a new holder with the opposite enum value; any value other than False becomes
        /// False.
        /// </summary>
        public ValueHolderBool Invert()
        {
            return new ValueHolderBool(this.m_eValue == ETrueFalse.False ? ETrueFalse.True : ETrueFalse.False);
        }

        /// <summary>
        /// Unlike the base copy, the compare value is the inverse of the current value.
        /// </summary>
        public override ValueHolderBase AsDefaultCompareValue
        {
            get { return this.Invert(); }
        }

        /// <summary>
        /// These build fixed holders from the enum directly, so AsDefaultTrueValue holds
        /// ETrueFalse.True, which F6Value renders as "false" under the inverted mapping.
        /// </summary>
        public override ValueHolderBase AsDefaultTrueValue
        {
            get { return new ValueHolderBool(ETrueFalse.True); }
        }

        public override ValueHolderBase AsDefaultFalseValue
        {
            get { return new ValueHolderBool(ETrueFalse.False); }
        }

        /// <summary>
        /// One full byte: all eight bits count for a boolean.
        /// </summary>
        public override byte[] Mask
        {
            get { return new byte[] {0xff}; }
        }

        public override string DataTypeSymbol
        {
            get { return "Boo"; }
        }

        public override string F6Value
        {
            get
            {
                // Returns "true" only when the field is ETrueFalse.False, matching the setter's
                // inverted mapping.
                return (this.m_eValue == ETrueFalse.False) ? "true" : "false";
            }
            set
            {
                // bool.Parse accepts "true" and "false" in any letter case with surrounding white
                // space; other text and null throw, and the catch turns that into
                // ETrueFalse.False, which reads back as "true".
                try
                {
                    var bTemp = bool.Parse(value);
                    this.m_eValue = bTemp ? ETrueFalse.False : ETrueFalse.True; // normally here should be True True; however unfortunately DC Sourse uses a buggy true value
                }
                catch
                {
                    this.m_eValue = ETrueFalse.False; // default value for a boolean type
                }
            }
        }

        [XmlIgnore]
        public override object Value
        {
            // Value exposes the raw enum, not the boolean, so its meaning follows the inverted
            // mapping.
            get { return this.m_eValue; }
            set { this.m_eValue = (ETrueFalse) value; }
        }

        public bool BoolValue
        {
            get { return this.m_eValue == ETrueFalse.False; }
            // Setting BoolValue and reading it back give the same result, following how the
            // stored field is mapped.
            set { this.m_eValue = value ? ETrueFalse.False : ETrueFalse.True; }
        }
    }

    // an undefined value which as default Value.
    // Otherwise the same as a bool type.
    public class ValueHolderUndefined : ValueHolderBool
    {
        /// <summary>
        /// Leaves the field at the enum's default, as the parameterless ValueHolderBool constructor
        /// does.
        /// </summary>
        public ValueHolderUndefined()
        {
        }
    }

    // Hold a bit pair enum value.
    public class ValueHolderBitPair : ValueHolderBase
    {
        /// <summary>
        /// Defaults to b01, which F6Value shows as "O".
        /// </summary>
        private EBitPairState m_eValue = EBitPairState.b01;

        public ValueHolderBitPair()
        {
        }

        public ValueHolderBitPair(string sValue)
        {
            this.F6Value = sValue;
        }

        public ValueHolderBitPair(EBitPairState eValue)
        {
            this.m_eValue = eValue;
        }

        /// <summary>
        /// b10 ("C") compares against b01, and every other state, b00 included, compares against
        /// b10.
        /// </summary>
        public override ValueHolderBase AsDefaultCompareValue
        {
            get
            {
                switch (this.m_eValue)
                {
                    case EBitPairState.b00:
                    case EBitPairState.b01:
                    case EBitPairState.b11:
                        return new ValueHolderBitPair(EBitPairState.b10);
                }

                return new ValueHolderBitPair(EBitPairState.b01);
            }
        }

        /// <summary>
        /// Same mapping as AsDefaultCompareValue; AsDefaultFalseValue is not overridden, so it
        /// returns a copy of the current state.
        /// </summary>
        public override ValueHolderBase AsDefaultTrueValue
        {
            get
            {
                switch (this.m_eValue)
                {
                    case EBitPairState.b00:
                    case EBitPairState.b01:
                    case EBitPairState.b11:
                        return new ValueHolderBitPair(EBitPairState.b10);
                }

                return new ValueHolderBitPair(EBitPairState.b01);
            }
        }

        public override string F6Value
        {
            get
            {
                // b00 and any value outside the four named states print as "-".
                switch (this.m_eValue)
                {
                    case EBitPairState.b10:
                        return "C";
                    case EBitPairState.b01:
                        return "O";
                    case EBitPairState.b11:
                        return "T";
                    default:
                        return "-";
                }
            }
            set
            {
                // Only the first character counts, in any case: "close" sets b10, "t" sets b11,
                // and anything else, "-" included, sets b00; an empty string throws
                // IndexOutOfRangeException before the state changes.
                switch (value.ToUpper()[0])
                {
                    case 'C':
                        this.m_eValue = EBitPairState.b10;
                        break;
                    case 'O':
                        this.m_eValue = EBitPairState.b01;
                        break;
                    case 'T':
                        this.m_eValue = EBitPairState.b11;
                        break;
                    default:
                        this.m_eValue = EBitPairState.b00;
                        break;
                }
            }
        }

        /// <summary>
        /// GetRawValue() returns a single byte that is bit encoded with 4 bit pair data 
        /// values.
        /// </summary>
        public byte GetRawValue()
        {
            // Repeats the two-bit pattern across all four pairs of the byte: b01 gives 01010101 =
            // 0x55 and b10 gives 10101010 = 0xaa; an unnamed enum value is treated as b01.
            switch (this.m_eValue)
            {
                case EBitPairState.b00:
                    return 0x00;
                case EBitPairState.b01:
                    return 0x55;
                case EBitPairState.b10:
                    return 0xaa;
                case EBitPairState.b11:
                    return 0xff;
                default:
                    return 0x55;
            }
        }

        public override byte[] Mask
        {
            get
            {
                var bytes = new byte[1];
                bytes[0] = 0x0;
                return bytes;
            }
        }

        public override string DataTypeSymbol
        {
            get { return "BPa"; }
        }

        [XmlIgnore]
        public override object Value
        {
            get { return this.m_eValue; }
            set { this.m_eValue = (EBitPairState) value; }
        }
    }

    // Holds a bit string object.
    public class ValueHolderBitString : ValueHolderBase
    {
        /// <summary>
        /// The bit count and bit text go together: the string constructor sets both, and the
        /// F6Value setter pads or cuts text to m_icBits.
        /// </summary>
        private int m_icBits = 1;
        protected string m_sValue = "0";

        public ValueHolderBitString()
        {
        }

        /// <summary>
        /// Takes the bit count from the string length, so "101" gives three bits; a null string
        /// throws.
        /// </summary>
        public ValueHolderBitString(string sVal)
        {
            this.m_icBits = sVal.Length;
            this.m_sValue = sVal;
        }

        /// <summary>
        /// the byte array is created from left to right									<br/>
        /// The Bit value is <c>1</c> if the checked char is <b><c>1</c></b> other wise <c>0</c>.
        /// </summary>
        public virtual byte[] GetRawValue()
        {
            // Bits go most significant first: for "101" the inner loop shifts eight times into one
            // byte, giving 1010 0000 = 0xA0; positions past m_icBits and characters other than '1'
            // become 0.
            int icByteCount = this.GetByteCount();
            var bytes = new byte[icByteCount];
            int i = 0;
            for (int iBy = 0; iBy < icByteCount; ++iBy)
            {
                bytes[iBy] = 0;
                for (int iBit = 0; iBit < 8; ++iBit)
                {
                    bytes[iBy] <<= 1;
                    if (i < this.m_icBits && this.m_sValue[i] == '1')
                    {
                        bytes[iBy] |= 0x01;
                    }

                    ++i;
                }
            }

            return bytes;
        }

        [XmlAttribute("bit-count")]
        public int BitCount
        {
            get { return this.m_icBits; }
            set { this.m_icBits = value; }
        }

        public virtual int GetByteCount()
        {
            // Rounds up to whole bytes: 8 bits give 1, 9 give 2 and 13 give 2; a count of 0 also
            // gives 1 because -1 / 8 is 0 in integer division.
            return 1 + ((this.m_icBits - 1) / 8);
        }

        public override string DataTypeSymbol
        {
            get { return "BSt"; }
        }

        public override byte[] Mask
        {
            get
            {
                // Leading bytes are all ones and the last byte gets one high bit per remaining
                // bit: for 13 bits the first byte is 0xff and the last gets 13 - 8 = 5 bits, 0xF8.
                int icByteCount = this.GetByteCount();
                var bytes = new byte[icByteCount];
                for (int i = 0; i < icByteCount - 1; i++)
                {
                    bytes[i] = 0xff;
                }

                byte bMask = 0x80;
                for (int i = 0; i < this.m_icBits - (bytes.Length - 1) * 8; i++)
                {
                    bytes[bytes.Length - 1] |= bMask;
                    bMask >>= 1;
                }

                return bytes;
            }
        }

        /// <summary>
        /// Both fill helpers build exactly m_icBits characters, so after BitCount changes they also
        /// resize the text.
        /// </summary>
        public void SetAllZeros()
        {
            this.m_sValue = this.MakeNBits('0');
        }

        public void SetAllOnes()
        {
            this.m_sValue = this.MakeNBits('1');
        }

        private string MakeNBits(char c)
        {
            var ret = new StringBuilder();
            for (int i = 0; i < this.m_icBits; i++)
            {
                ret.Append(c);
            }

            return ret.ToString();
        }

        /// <summary>
        /// Text longer than m_icBits is cut from the right and shorter text is padded on the right
        /// with c: with 4 bits, "11" becomes "1100" and "101101" becomes "1011".
        /// </summary>
        private string MakeNBits(string s, char c)
        {
            if (s.Length > this.m_icBits)
            {
                return s.Substring(0, this.m_icBits);
            }
            else if (s.Length < this.m_icBits)
            {
                var buf = new StringBuilder(s);
                for (int i = s.Length; i < this.m_icBits; i++)
                {
                    buf.Append(c);
                }

                return buf.ToString();
            }

            return s;
        }

        [XmlIgnore]
        public override object Value
        {
            // Value is the same bit text as F6Value, so setting it also pads or cuts; a non-string
            // argument throws InvalidCastException.
            get { return this.F6Value; }
            set { this.F6Value = (string) value; }
        }

        public override string F6Value
        {
            get { return this.m_sValue; }
            // Padding and cutting use the current BitCount, so BitCount has to be set before
            // F6Value for the text to keep its full length.
            set { this.m_sValue = this.MakeNBits(value, '0'); }
        }
    }
}
