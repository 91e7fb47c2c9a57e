/*
 * Two tolerance kinds share an abstract base that reports which kind it is. Absolute limits are
 * whole-number longs, and percent limits are doubles. Each kind keeps separate plus and minus
 * limits that start at zero and are serialized as XML attributes.
 */
using System.Xml.Serialization;

namespace F6InterComm
{
	public abstract class Tolerance
	{
		public abstract ETolerance ToleranceType { get; }
	}

	public class ToleranceAbsolute : Tolerance
	{
		private long m_lMinusTolerance = 0;
		private long m_lPlusTolerance = 0;

		public override ETolerance ToleranceType { get { return ETolerance.Absolute; } }
		[XmlAttribute]
		public long PlusTolerance
		{
			get {return m_lPlusTolerance;}
			set {m_lPlusTolerance = value;}
		}
		[XmlAttribute]
		public long MinusTolerance
		{
			get {return m_lMinusTolerance;}
			set {m_lMinusTolerance = value;}
		}
	}

	public class TolerancePercent : Tolerance
	{
		private double m_dfMinusTolerance = 0;
		private double m_dfPlusTolerance = 0;

		public override ETolerance ToleranceType { get { return ETolerance.Percent; } }
		[XmlAttribute]
		public double PlusTolerance
		{
			get {return m_dfPlusTolerance;}
			set {m_dfPlusTolerance = value;}
		}
		[XmlAttribute]
		public double MinusTolerance
		{
			get {return m_dfMinusTolerance;}
			set {m_dfMinusTolerance = value;}
		}
	}
}
