using System.Xml.Serialization;

namespace F6InterComm
{
	/// <summary>
	/// A timer for state simulation tests, enabled when its start state is reached.
	/// </summary>
	public class StateSimulationTimer : TimerBase
	{
		private StateSimulationState m_oStartState = null;
		private System.Guid m_oStartStateId = System.Guid.Empty;

		[XmlIgnore]
		public StateSimulationState StartState
		{
			get { return m_oStartState; }
			set
			{
				m_oStartState = value;
				m_oStartStateId = (value == null) ? System.Guid.Empty : value.Id;
			}
		}

		[XmlAttribute]
		public System.Guid StartStateId
		{
			get { return m_oStartStateId; }
			set { m_oStartStateId = value; }
		}

		/// <summary>
		/// Sets the start state to the state identified by StartStateId.
		/// </summary>
		public override void PostProcessDeserialization(BusinessBase oRoot, BusinessBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);

			StartState = ((TestBase)oParent).FindState(StartStateId) as StateSimulationState;
		}
	}
}
