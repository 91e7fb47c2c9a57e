// Business Class: AnalogChannel
// Date Created:      2/15/2005

using System;

namespace F6InterComm
{
    /// <summary>
    /// Business Class AnalogChannel provides encapsulation for 
    /// the analog_data element type.
    /// </summary>
    /// <history>
    /// </history>
    /// <remarks>
    /// Class: AnalogChannel 
    /// ChildClasses   : 
    /// MasterClass    : 
    /// Garbage Collect: GC Clean
    /// </remarks>
    public class AnalogChannel : ComtradeChannelBase
    {
        #region Private Members

        double _Primary;
        double _Secondary;
        double _TestScaling;

        EUnits m_eUnits;
        string m_sUnits;

        double _Scale;
        double _Offset;
        double _Skew;

        int _SampleRangeMaximum;
        int _SampleRangeMinimum;
        int _RawMaximum;
        int _RawMinimum;

        EScaleType _ScaleType;

        /// <summary>
        /// Null until AllocateSamplePartitions runs. Sample access before then throws.
        /// </summary>
        int[] m_aiData; //data samples

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the primary.
        /// </summary>
        /// <value>The primary.</value>
        [System.Xml.Serialization.XmlAttribute]
        public double Primary
        {
            get { return _Primary; }
            set { _Primary = value; }
        }

        /// <summary>
        /// Gets or sets the xformer ratio.
        /// </summary>
        /// <value>The xformer ratio.</value>
        [System.Xml.Serialization.XmlAttribute]
        public string TransformerRatio
        {
            // Display only, e.g. 1200:5. The setter is empty, so a value read from XML is dropped
            // and the ratio always comes from Primary and Secondary.
            get { return this.Primary + ":" + this.Secondary; }
            set { } //no implementation
        }

        /// <summary>
        /// Gets or sets the secondary.
        /// </summary>
        /// <value>The secondary.</value>
        [System.Xml.Serialization.XmlAttribute]
        public double Secondary
        {
            get { return _Secondary; }
            set { _Secondary = value; }
        }

        /// <summary>
        /// Gets or sets the test scaling.
        /// </summary>
        /// <value>The test scaling.</value>
        [System.Xml.Serialization.XmlAttribute]
        public double TestScaling
        {
            get { return _TestScaling; }
            set { _TestScaling = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value used in the test.
        /// </summary>
        /// <value></value>
        [System.Xml.Serialization.XmlAttribute]
        public double TestMaximum
        {
            // Derived value; the empty setter drops whatever XML supplies. For example, a
            // secondary maximum of 100, units kV (1000) and test scaling 0.5 give 50000.
            get { return this.SecondaryMaximum * this.UnitsScale * this.TestScaling; }
            set { }
        }

        /// <summary>
        /// Gets or sets the units.
        /// </summary>
        /// <value>The units.</value>
        [System.Xml.Serialization.XmlAttribute]
        public EUnits Units
        {
            get { return m_eUnits; }
            set { m_eUnits = value; }
        }

        /// <summary>
        /// Gets or sets the units label.
        /// </summary>
        /// <value>The units label.</value>
        [System.Xml.Serialization.XmlAttribute]
        public string UnitsLabel
        {
            get { return m_sUnits; }
            set { m_sUnits = value; }
        }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>The scale.</value>
        [System.Xml.Serialization.XmlAttribute]
        public double Scale
        {
            get { return _Scale; }
            set { _Scale = value; }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        [System.Xml.Serialization.XmlAttribute]
        public double Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }

        /// <summary>
        /// Gets or sets the skew.
        /// </summary>
        /// <value>The skew.</value>
        [System.Xml.Serialization.XmlAttribute]
        public double Skew
        {
            get { return _Skew; }
            set { _Skew = value; }
        }

        /// <summary>
        /// Gets or sets the sample range maximum.
        /// </summary>
        /// <value>The sample range maximum.</value>
        [System.Xml.Serialization.XmlAttribute]
        public int SampleRangeMaximum
        {
            get { return _SampleRangeMaximum; }
            set { _SampleRangeMaximum = value; }
        }

        /// <summary>
        /// Gets or sets the sample range minimum.
        /// </summary>
        /// <value>The sample range minimum.</value>
        [System.Xml.Serialization.XmlAttribute]
        public int SampleRangeMinimum
        {
            get { return _SampleRangeMinimum; }
            set { _SampleRangeMinimum = value; }
        }

        /// <summary>
        /// Gets or sets the raw maximum.
        /// </summary>
        /// <value>The raw maximum.</value>
        [System.Xml.Serialization.XmlAttribute]
        public int RawMaximum
        {
            get { return _RawMaximum; }
            set { _RawMaximum = value; }
        }

        /// <summary>
        /// Gets or sets the raw minimum.
        /// </summary>
        /// <value>The raw minimum.</value>
        [System.Xml.Serialization.XmlAttribute]
        public int RawMinimum
        {
            get { return _RawMinimum; }
            set { _RawMinimum = value; }
        }

        /// <summary>
        /// Gets or sets the max primary value.
        /// </summary>
        /// <value></value>
        [System.Xml.Serialization.XmlAttribute]
        public double PrimaryMaximum
        {
            // Scales the secondary peak back to primary. For example, 100 with a 1200:5 ratio
            // gives 24000. Secondary must be nonzero.
            get { return this.SecondaryMaximum * this.Primary / this.Secondary; }
            set { }
        }

        /// <summary>
        /// Gets or sets the type of the scale.
        /// </summary>
        /// <value>The type of the scale.</value>
        [System.Xml.Serialization.XmlAttribute]
        public EScaleType ScaleType
        {
            get { return _ScaleType; }
            set { _ScaleType = value; }
        }

        /// <summary>
        /// Gets or sets the secondary maximum value.
        /// </summary>
        /// <value></value>
        [System.Xml.Serialization.XmlAttribute]
        public double SecondaryMaximum
        {
            // The peak magnitude over both raw limits after Scale and Offset. For example, raw
            // -32768..32767 with Scale 0.01 and Offset 0 gives 327.68.
            get
            {
                double maxValue;
                double minValue;

                double dValue;

                maxValue = this.RawMaximum;
                minValue = this.RawMinimum;

                maxValue = maxValue * this.Scale + this.Offset;
                minValue = minValue * this.Scale + this.Offset;

                dValue = Math.Max(Math.Abs(maxValue), Math.Abs(minValue));

                // When the scaling yields primary values, the ratio converts them to secondary.
                if (this.ScaleType == EScaleType.Primary)
                {
                    dValue *= this.Secondary / this.Primary;
                }

                return dValue;

            }
            set { }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        [System.Xml.Serialization.XmlElement("a")]
        public int[] Data
        {
            get { return m_aiData; }
            set { m_aiData = value; }
        }

        /// <summary>
        /// Adds the sample.
        /// </summary>
        /// <param name="iValue">The i value.</param>
        /// <param name="ixSample">The ix sample.</param>
        public void AddSample(int iValue, int ixSample)
        {
            m_aiData[ixSample] = iValue;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the sample.
        /// </summary>
        /// <param name="ixSample">The ix sample.</param>
        /// <returns></returns>
        public int GetSample(int ixSample)
        {
            return m_aiData[ixSample];
        }

        private int ShiftBits(byte byteToShift, int numberOfBits)
        {
            return byteToShift << numberOfBits;
        }

        /// <summary>
        /// Allocates the sample partitions.
        /// </summary>
        /// <param name="icSamples">The ic samples.</param>
        public void AllocateSamplePartitions(int icSamples)
        {
            m_aiData = new int[icSamples];
        }

        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Gets the is voltage.
        /// </summary>
        /// <value>The is voltage.</value>
        public bool IsVoltage
        {
            get
            {
                switch (this.m_eUnits)
                {
                    case EUnits.milliV:
                    case EUnits.V:
                    case EUnits.kV:
                    case EUnits.MV:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets the is current.
        /// </summary>
        /// <value>The is current.</value>
        public bool IsCurrent
        {
            get
            {
                // Custom units count as neither voltage nor current. Any other unit that is not a
                // voltage counts as current.
                return !this.IsVoltage && this.m_eUnits != EUnits.Custom;
            }
        }

        /// <summary>
        /// Gets the units scale factor.
        /// </summary>
        /// <value>The units scale.</value>
        public double UnitsScale
        {
            get
            {
                // Milli, kilo and mega units map to 0.001, 1000 and 1000000. Every other unit uses
                // 1.
                double scale = 0;
                switch (this.m_eUnits)
                {
                    case EUnits.milliV:
                    case EUnits.milliA:
                        scale = 0.001;
                        break;
                    case EUnits.kV:
                    case EUnits.kA:
                        scale = 1000;
                        break;
                    case EUnits.MV:
                    case EUnits.MA:
                        scale = 1000000;
                        break;
                    default:
                        scale = 1;
                        break;

                }
                return scale;
            }
        }

        /// <summary>
        /// Gets the test value.
        /// </summary>
        /// <param name="ixSample">The ix sample.</param>
        /// <returns></returns>
        public short GetTestValue(int ixSample)
        {
            // The same scaling as SecondaryMaximum, so the result stays within the ±32767 range
            // that TestMaximum defines.
            double value = this.GetSample(ixSample) * this.Scale + this.Offset; //raw value * Scale + Offset
            if (this.ScaleType == EScaleType.Primary)
            {
                value *= this.Secondary / this.Primary;
            }
            value *= this.UnitsScale * this.TestScaling;
            return (short)Math.Round(32767 / this.TestMaximum * value);
        }
        #endregion
    }


}
