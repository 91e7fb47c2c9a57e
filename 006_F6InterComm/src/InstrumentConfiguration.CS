using System;
using System.Xml.Serialization;

namespace F6InterComm
{
	/// <summary>
	/// Description of Instrument Configuration and its Sources
	/// </summary>
	public class InstrumentConfiguration : BusinessBase
	{
		private string m_sConfigurationName;
		private EInstrument m_eInstrumentType;
		private System.Collections.ArrayList m_cSourceConfigurations = new System.Collections.ArrayList();
		private int m_ixStandardConfiguration = -1;

		[XmlAttribute]
		public string ConfigurationName {
			get { return m_sConfigurationName; }
			set { m_sConfigurationName = value; }
		}

		[XmlAttribute]
		public EInstrument InstrumentType {
			get { return m_eInstrumentType; }
			set { m_eInstrumentType = value; }
		}

		[XmlElement("source-configuration", typeof(SourceConfig))]
		public System.Collections.ArrayList SourceConfigurations {
			get { return m_cSourceConfigurations; }
			set { m_cSourceConfigurations = value; }
		}

		/// <summary>
		/// Non-negative for "standard" configurations; identifies the configuration
		/// index among the setup screen presentation list.
		/// </summary>
		[XmlAttribute]
		public int StandardConfigurationIndex {
			get { return m_ixStandardConfiguration; }
			set { m_ixStandardConfiguration = value; }
		}

		/// <summary>
		/// The parenting <c>TestBase</c>.
		/// </summary>
		[XmlIgnore]
		public TestBase ParentTest {
			get { return (TestBase)_Parent; }
			set { _Parent = value; }
		}

		public static InstrumentConfigCollection BuildPreDefinedSourceConfigurations()
		{
			string[] asConfigNames = {
				"4 Voltages and 4 Currents",
				"4 Voltages and 4 Currents (6150A)",
				"4 Voltages and 2 150 VA Currents (6150A)",
				"4 Voltages and 1 300 VA Currents (6150A)",
				"3 Voltages and 3 Currents",
				"3 Voltages and 1 450VA Current",
				"3 Voltages and 3 450VA Currents - F6300 Required",
				"3 Voltages and 9 150VA Currents - F6300 Required",
				"6 Voltages and 6 Currents",
				"6 Voltages and 1 450VA Current",
				"6 Currents (Current Sources)",
				"6 Voltages (V/I Sources)",
				"6 Low Range Currents (V/I Sources)",
				"2 Voltages and 2 Currents",
				"2 Voltages and 1 300 VA Current",
				"1 Voltage and 2 Low Range Currents",
			};
			EInstrument[] aeInstruments = {
				EInstrument.F6150,
				EInstrument.F6150A,
				EInstrument.F6150A,
				EInstrument.F6150A,
				EInstrument.F6150,
				EInstrument.F6150,
				EInstrument.F6300,
				EInstrument.F6300,
				EInstrument.F6150,
				EInstrument.F6150,
				EInstrument.F6150,
				EInstrument.F6150,
				EInstrument.F6150,
				EInstrument.F6150,
				EInstrument.F6150,
				EInstrument.F6150,
			};

			//{"2F6 type","chan idx","terminal","span"},
			object[][][] aConfigSources = {
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",2,1},
					new object[] {"V","N",8,1},
					new object[] {"I","1",3,1},
					new object[] {"I","2",4,1},
					new object[] {"I","3",5,1},
					new object[] {"I","N",11,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",7,1},
					new object[] {"V","N",6,1},
					new object[] {"I","1",3,1},
					new object[] {"I","2",4,1},
					new object[] {"I","N",10,1},
					new object[] {"I","3",9,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",7,1},
					new object[] {"V","N",6,1},
					new object[] {"I","1",3,1},
					new object[] {"I","2",4,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",7,1},
					new object[] {"V","N",6,1},
					new object[] {"I","1",3,2},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",2,1},
					new object[] {"I","1",3,1},
					new object[] {"I","2",4,1},
					new object[] {"I","3",5,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",2,1},
					new object[] {"I","1",3,3},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",2,1},
					new object[] {"I","1",3,3},
					new object[] {"I","2",6,3},
					new object[]  {"I","3",9,3},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",2,1},
					new object[] {"I","1",3,1},
					new object[] {"I","2",4,1},
					new object[] {"I","3",5,1},
					new object[] {"I","4",6,1},
					new object[] {"I","5",7,1},
					new object[] {"I","6",8,1},
					new object[] {"I","7",9,1},
					new object[] {"I","8",10,1},
					new object[] {"I","9",11,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",2,1},
					new object[] {"V","R",6,1},
					new object[] {"V","S",7,1},
					new object[] {"V","T",8,1},
					new object[] {"I","1",3,1},
					new object[] {"I","2",4,1},
					new object[] {"I","3",5,1},
					new object[] {"I","4",9,1},
					new object[] {"I","5",10,1},
					new object[] {"I","6",11,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"V","C",2,1},
					new object[] {"V","R",6,1},
					new object[] {"V","S",7,1},
					new object[] {"V","T",8,1},
					new object[] {"I","1",3,3},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"I","1",3,1},
					new object[] {"I","2",4,1},
					new object[] {"I","3",5,1},
					new object[] {"I","4",9,1},
					new object[] {"I","5",10,1},
					new object[] {"I","6",11,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","1",0,1},
					new object[] {"V","2",1,1},
					new object[] {"V","3",2,1},
					new object[] {"V","4",6,1},
					new object[] {"V","5",7,1},
					new object[] {"V","6",8,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"I","1",0,1},
					new object[] {"I","2",1,1},
					new object[] {"I","3",2,1},
					new object[] {"I","4",6,1},
					new object[] {"I","5",7,1},
					new object[] {"I","6",8,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"I","1",3,1},
					new object[] {"I","2",4,1},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"V","A",0,1},
					new object[] {"V","B",1,1},
					new object[] {"I","1",3,2},
				},
				//--------------------------------------------------
				new object[][] {
					new object[] {"I","1",0,1},
					new object[] {"I","2",1,1},
					new object[] {"V","A",2,1},
				},
			};

			InstrumentConfigCollection cIC = new InstrumentConfigCollection();
			string sConfigurationName;
			for (int ixConfig = 0; ixConfig < asConfigNames.Length; ixConfig++)
			{
				sConfigurationName = asConfigNames[ixConfig];
				InstrumentConfiguration oIC = new InstrumentConfiguration();
				oIC.ConfigurationName = sConfigurationName;
				oIC.InstrumentType = aeInstruments[ixConfig];
				oIC.StandardConfigurationIndex = ixConfig;

				object[][] aSources = aConfigSources[ixConfig];
				for (int ixSource = 0; ixSource < aSources.Length; ixSource++)
				{
					SourceConfig oSC = new SourceConfig();
					object[] aSource = aSources[ixSource];
					oSC.ChannelID = String.Format("{0}{1}", aSource[0], aSource[1]);
					oSC.TerminalPosition = (int)aSource[2];
					oSC.TerminalSpan = (int)aSource[3];
					oIC.m_cSourceConfigurations.Add(oSC);
				}
				oIC.SetupRangesAndRatings();
				cIC.Add(oIC);
			}
			return cIC;
		}

		/// <summary>
		/// Index of the default configuration.
		/// </summary>
		static public int DefaultConfigurationIndex {
			get { return 4; }
		}

		/// <summary>
		/// Overridden to also copy the source configuration list and reset the cached capabilities.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			InstrumentConfiguration oIC = (InstrumentConfiguration)base.Clone();
			oIC.SourceConfigurations = (System.Collections.ArrayList)this.SourceConfigurations.Clone();
			oIC.m_aoSourceConfigCaps = null;
			oIC.m_oOverallConfigCap = null;
			return oIC;
		}

		/// <summary>
		/// Builds an <c>InstrumentConvfiguration</c> based on the inputs of 
		/// a <c>SourceCollection</c>.
		/// </summary>
		/// <param name="cSources"></param>
		/// <returns></returns>
		static public InstrumentConfiguration BuildFromSources(SourceCollection cSources)
		{
			InstrumentConfiguration oIC = new InstrumentConfiguration();
			oIC.ConfigurationName = "Imported";
			oIC.InstrumentType = EInstrument.F6150;

			int[] aiVoltagePositions = {0, 1, 2, 8, 7, 6};
			int[] aiCurrentPositions = {3, 4, 5, 11, 10, 9, 8, 7, 6, 0, 1, 2};
			bool[] abCurrentPositionsUsed = new bool[aiCurrentPositions.Length];

			int ixVoltage = 0;
			int ixCurrent = 0;

			SourceConfig oPrevSC = null;
			foreach (Source oSource in cSources)
			{
				if (oPrevSC != null && oSource.ChannelID == oPrevSC.ChannelID)
				{
					oPrevSC.TerminalSpan++;
					continue;
				}
				SourceConfig oSC = new SourceConfig();
				oSC.ChannelID = oSource.ChannelID;
				oSource.Config = oSC;
				if ((oSC.SourceType != ESource.Undefined))
				{
					int iPosition = -1;
					if (oSource.IsVoltageSource)
					{
						if (ixVoltage < aiVoltagePositions.Length)
						{
							iPosition = aiVoltagePositions[ixVoltage++];
						}
					}
					else
					{
						do
						{
							iPosition = -1;
							if (ixCurrent < aiCurrentPositions.Length)
							{
								iPosition = aiCurrentPositions[ixCurrent++];
							}
						} while (iPosition >= 0 && abCurrentPositionsUsed[iPosition]);

					}

					oSC.TerminalPosition = iPosition;
					abCurrentPositionsUsed[iPosition] = true;
					oIC.SourceConfigurations.Add(oSC);
					oPrevSC = oSC;
				}
			}

			//
			// Remove any sources that didn't get configured - it won't be legit!
			//
			for (int ix = cSources.Count - 1; ix > 0; ix--)
			{
				if (cSources[ix].Config == null)
				{
					cSources.RemoveAt(ix);
				}
			}

			oIC.SetupRangesAndRatings();
			return oIC;
		}

		/// <summary>
		/// Number of voltage sources configured.
		/// </summary>
		public int VoltageSourceCount {
			get {
				int iCnt = 0;
				foreach (SourceConfig oSC in this.SourceConfigurations)
				{
					if (oSC.SourceType == ESource.Voltage)
					{
						iCnt++;
					}
				}
				return iCnt;
			}
		}

		/// <summary>
		/// Number of current sources configured.
		/// </summary>
		public int CurrentSourceCount {
			get { return this.SourceConfigurations.Count - this.VoltageSourceCount; }
		}

		public void SetupRangesAndRatings()
		{
			foreach (SourceConfig oSC in this.SourceConfigurations)
			{
				SetupSource(oSC);
			}
		}

		public void SetupSource(SourceConfig oSource)
		{
			double fStandardRating = 150;
			double fTransientRating = 0;
			if (this.IsSplit(oSource.TerminalPosition))
			{
				fStandardRating /= 2;
			}
			if (oSource.SourceType != ESource.Voltage)
			{
				if (this.IsConvertibleBank(oSource.TerminalPosition))
				{
					fTransientRating = fStandardRating * 1.3;
				}
				else
				{
					fTransientRating = fStandardRating * 1.5;
				}

			}

			double fBaseStandardRange;
			double fBaseTransientRange;
			if (oSource.SourceType == ESource.Voltage)
			{
				fBaseStandardRange = 75;
				fBaseTransientRange = 0;
			}
			else if (this.IsConvertibleBank(oSource.TerminalPosition))
			{
				fBaseStandardRange = .5;
				fBaseTransientRange = fBaseStandardRange * 1.5;
			}
			else
			{
				fBaseStandardRange = 7.5;
				fBaseTransientRange = fBaseStandardRange * 2;
			}

			int[] aiRanges = s_aiNormalRanges;
			if (this.IsSplit(oSource.TerminalPosition))
			{
				aiRanges = s_aiSplitRanges;
			}
			else if (oSource.TerminalSpan == 2)
			{
				aiRanges = s_aiDoubleRanges;
			}
			else if (oSource.TerminalSpan == 3)
			{
				aiRanges = (this.InstrumentType == EInstrument.F6300) ? s_aiDoubleRanges : s_aiTripleRanges;
			}

			fStandardRating *= oSource.TerminalSpan;
			fTransientRating *= oSource.TerminalSpan;
			oSource.StandardRating = String.Format("{0} VA", fStandardRating);
			oSource.StandardRanges = this.MakeRangeString(fBaseStandardRange, aiRanges, oSource.SourceType);
			oSource.MaxRange = fBaseStandardRange * aiRanges[aiRanges.Length - 1];
			if (oSource.SourceType == ESource.Voltage)
			{
				oSource.TransientRating = "--";
				oSource.TransientRanges = "--";
				oSource.MaxTransientRange = 0;
			}
			else
			{
				oSource.TransientRating = String.Format("{0} VA", fTransientRating);
				oSource.TransientRanges = this.MakeRangeString(fBaseTransientRange, aiRanges, oSource.SourceType);
				oSource.MaxTransientRange = fBaseTransientRange * aiRanges[aiRanges.Length - 1];
			}
		}

		private string MakeRangeString(double fBaseRange, int[] aiRanges, ESource eSource)
		{
			System.Text.StringBuilder oBuf = new System.Text.StringBuilder();
			bool bFirst = true;
			foreach (int iRange in aiRanges)
			{
				if (!bFirst)
				{
					oBuf.Append(",");
				}
				oBuf.Append(fBaseRange * iRange);
				bFirst = false;
			}
			oBuf.Append(" ");
			oBuf.Append(((eSource == ESource.Voltage) ? "V" : "A"));
			return oBuf.ToString();
		}

		static public string GetDefaultSourceNames(int icSource, EPhaseNaming eNaming, ERotation eRotation)
		{
			bool bNormal = (eRotation == ERotation.Normal);
			if (icSource != 4)
			{
				switch (eNaming)
				{
					case EPhaseNaming.P123:
						return (bNormal) ? "123456789ABC" : "132465798ACB";

					case EPhaseNaming.RST:
						return (bNormal) ? "RST123456789" : "RTS132465798";

					case EPhaseNaming.RYB:
						return (bNormal) ? "RYB123456789" : "RBY132465798";

					default:
						return (bNormal) ? "ABC123456789" : "ACB132465798";
				}
			}
			else
			{
				switch (eNaming)
				{
					case EPhaseNaming.P123:
						return (bNormal) ? "123N" : "132N";

					case EPhaseNaming.RST:
						return (bNormal) ? "RSTN" : "RTSN";

					case EPhaseNaming.RYB:
						return (bNormal) ? "RYBN" : "RBYN";

					default:
						return (bNormal) ? "ABCN" : "ACBN";
				}
			}
		}

		static int MAX_PINS = 12;
		static int[] s_aiNormalRanges = {1,2,4};
		static int[] s_aiSplitRanges = {1,2};
		static int[] s_aiDoubleRanges = {1,2,4,8};
		static int[] s_aiTripleRanges = {1,2,3,6,12};

		/// <summary>
		/// Capability computation for whether sources can be added,
		/// removed, or combined in various positions.
		/// </summary>
		[XmlIgnore]
		public SourceConfigCap[] SourceConfigCaps {
			get {
				if (m_aoSourceConfigCaps == null)
				{
					m_aoSourceConfigCaps = new SourceConfigCap[MAX_PINS];
					for (int ix = 0; ix < MAX_PINS; ix++)
					{
						m_aoSourceConfigCaps[ix] = new SourceConfigCap();
					}
				}

				for (int ix = 0; ix < MAX_PINS; ix++)
				{
					SourceConfigCap oSCC = m_aoSourceConfigCaps[ix];
					oSCC.CanRemove = this.IsInUse(ix);
					oSCC.CanUse = this.CanUse(ix);
					oSCC.CanAddCurrent = this.CanAdd(ix);
					oSCC.CanAddVoltage = oSCC.CanAddCurrent && this.IsConvertibleBank(ix);
					oSCC.CanGrow = this.IsGrowable(ix);
					oSCC.CanMerge = this.IsMergeable(ix);
					oSCC.CanUncombine = this.IsCombined(ix);
				}

				return m_aoSourceConfigCaps;
			}
		}
		private SourceConfigCap[] m_aoSourceConfigCaps;

		/// <summary>
		/// Capability computation of what sources can still be added.
		/// </summary>
		[XmlIgnore]
		public OverallConfigCap OverallConfigCap {
			get {
				if (m_oOverallConfigCap == null)
				{
					m_oOverallConfigCap = new OverallConfigCap();
				}

				System.Collections.ArrayList cConvertible = new System.Collections.ArrayList();
				System.Collections.ArrayList cNonConvertible = new System.Collections.ArrayList();

				int icBank = (this.m_eInstrumentType == EInstrument.F6300) ? 4 : 2;
				int icPosPerBank = (this.m_eInstrumentType == EInstrument.F6300) ? 3 : (this.m_eInstrumentType == EInstrument.F6150A) ? 4 : 6;

				for (int ixBank = 0; ixBank < icBank; ixBank++)
				{
					for (int ix = 0; ix < icPosPerBank; ix++)
					{
						int iIndex = ixBank * 3 + this.OrdinalToPosition(ix);
						if (CanUse(iIndex) && CanAdd(iIndex))
						{
							if (IsConvertibleBank(iIndex))
							{
								cConvertible.Add(iIndex);
							}
							else
							{
								cNonConvertible.Add(iIndex);
							}
						}
					}
				}

				m_oOverallConfigCap.AvailableConvertiblePins = (int[])cConvertible.ToArray(typeof(int));
				m_oOverallConfigCap.AvailableNonConvertiblePins = (int[])cNonConvertible.ToArray(typeof(int));

				return m_oOverallConfigCap;
			}
		}
		private OverallConfigCap m_oOverallConfigCap;

		private SourceConfig FindConfig(int iPosition)
		{
			foreach (SourceConfig oSC in this.SourceConfigurations)
			{
				if (iPosition >= oSC.TerminalPosition && iPosition < oSC.TerminalPosition + oSC.TerminalSpan)
				{
					return oSC;
				}
			}
			return null;
		}

		private bool CanAdd(int iPosition)
		{
			int ixNext = this.NextUsableInBank(iPosition);
			int ixFirstBank = this.FirstInBank(iPosition);
			if (ixNext < 0)
			{
				return false;
			}
			if (this.PositionToOrdinal(iPosition - ixFirstBank) > this.PositionToOrdinal(ixNext - ixFirstBank))
			{
				return false;
			}
			SourceConfig oSC = this.FindConfig(iPosition);
			if (oSC != null && oSC.TerminalSpan > 1)
			{
				return false;
			}
			return true;
		}

		private bool IsGrowable(int iPosition)
		{
			SourceConfig oSC = this.CombinableSource(iPosition);
			if (oSC == null)
			{
				return false;
			}
			int iPositionToCheck;
			if (this.m_eInstrumentType == EInstrument.F6150A)
			{
				iPositionToCheck = iPosition + 1;
			}
			else if (this.m_eInstrumentType == EInstrument.F6300 || oSC.TerminalSpan == 2)
			{
				iPositionToCheck = iPosition + 2;
			}
			else
			{
				iPositionToCheck = iPosition + 8;
			}
			return !this.IsInUse(iPositionToCheck);
		}

		private bool IsMergeable(int iPosition)
		{
			SourceConfig oSC = this.CombinableSource(iPosition);
			if (oSC == null)
			{
				return false;
			}
			return this.IsInUse(iPosition + 1);
		}

		private SourceConfig CombinableSource(int iPosition)
		{
			SourceConfig oSC = this.FindConfig(iPosition);
			if (oSC == null)
			{
				return null;
			}
			if (oSC.TerminalPosition != FirstInBank(oSC.TerminalPosition))
			{
				return null;
			}
			if (oSC.SourceType == ESource.Voltage)
			{
				return null;
			}
			if (oSC.TerminalSpan == 3)
			{
				return null;
			}
			if (this.m_eInstrumentType == EInstrument.F6150A && oSC.TerminalSpan == 2)
			{
				return null;
			}
			return oSC;
		}

		private int FirstInBank(int iPosition)
		{
			int ixBank = iPosition / 3;
			if (this.m_eInstrumentType != EInstrument.F6300)
			{
				ixBank %= 2;
			}
			return ixBank * 3;
		}

		private bool IsConvertibleBank(int iPosition)
		{
			return (iPosition % 6) < 3;
		}
		private bool IsSplit(int iPosition) {
			if (this.InstrumentType == EInstrument.F6300)
			{
				return false;
			}
			if (iPosition >= 6)
			{
				return true;
			}
			return this.IsInUse(iPosition + 6);
		}

		private int NextUsableInBank(int iPosition)
		{
			iPosition = this.FirstInBank(iPosition);
			int i;
			for (i = iPosition; i < iPosition + 3; i++)
			{
				if (this.m_eInstrumentType != EInstrument.F6150A || i % 3 != 2)
				{
					if (!IsInUse(i))
					{
						return i;
					}
				}
			}
			if (this.m_eInstrumentType == EInstrument.F6300)
			{
				return -1;
			}
			for (i = iPosition + 8; i >= iPosition + 6; i--)
			{
				if (this.m_eInstrumentType != EInstrument.F6150A || i % 3 != 2)
				{
					if (!IsCombined(i - 6) && !IsInUse(i))
					{
						return i;
					}
				}
			}
			return -1;
		}

		private bool IsInUse(int iPosition)
		{
			SourceConfig oSC = this.FindConfig(iPosition);
			return (oSC != null);
		}

		private bool CanUse(int iPosition)
		{
			SourceConfig oSC = this.FindConfig(iPosition);
			if (oSC == null)
			{
				return iPosition == this.NextUsableInBank(iPosition);
			}
			return iPosition == oSC.TerminalPosition;
		}

		private bool IsCombined(int iPosition)
		{
			SourceConfig oSC = this.FindConfig(iPosition);
			return (oSC != null && oSC.TerminalSpan > 1);
		}

		public void AdjustSourceLocations(int iPosition, int iDelta)
		{
			int ixFirstBank = this.FirstInBank(iPosition);
			int ixOrdinal = this.PositionToOrdinal(iPosition - ixFirstBank);

			foreach (SourceConfig oSC in this.SourceConfigurations)
			{
				if (this.FirstInBank(oSC.TerminalPosition) == ixFirstBank)
				{
					int ixThisOrdinal = this.PositionToOrdinal(oSC.TerminalPosition - ixFirstBank);
					if (ixThisOrdinal >= ixOrdinal)
					{
						ixThisOrdinal += iDelta;
						oSC.TerminalPosition = ixFirstBank + this.OrdinalToPosition(ixThisOrdinal);
					}
				}
			}
		}

		private int PositionToOrdinal(int i)
		{
			if (i >= 3)
			{
				if (this.m_eInstrumentType == EInstrument.F6150A)
				{
					i = 9 - i;
				}
				else
				{
					i = 11 - i;
				}
			}
			return i;
		}

		private int OrdinalToPosition(int i)
		{
			if (this.m_eInstrumentType == EInstrument.F6150A)
			{
				if (i >= 2)
				{
					i = 9 - i;
				}
			}
			else if (i >= 3)
			{
				i = 11 - i;
			}
			return i;
		}

		public override void PostProcessDeserialization(BusinessBase oRoot, BusinessBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			this.SetupRangesAndRatings();
		}
	}
}
