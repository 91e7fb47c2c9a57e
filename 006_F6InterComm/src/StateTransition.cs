using System;
using System.Xml.Serialization;
using System.Xml;

namespace F6InterComm
{
	/// <summary>
	///		State Transition correlates a wired input with a state.  When the specified trigger event 
	///		occurs, the test will transition to the specified state.
	/// </summary>
	public class StateTransition : BusinessBase
	{
		private WiredInput		m_oTrigger = null;
		private Guid			m_oTriggerId = Guid.Empty;
		private ETriggerEvent	m_eEvent = ETriggerEvent.OffOpen_OnClose;
		private Guid			m_oNextStateId = Guid.Empty;
		private State			m_oNextState = null;

		/// <summary>
		///		Trigger is the wired input whose event will cause the trigger to occur.
		/// </summary>
		[XmlIgnore]
		public WiredInput Trigger
		{
			get { return m_oTrigger; }
			set 
			{
				m_oTrigger = value;
				// The ID is kept in step with the object so that serialization, which writes only
				// TriggerId, records the current trigger.
				m_oTriggerId = ( value == null ) ? Guid.Empty : value.Id;
			}
		}

		/// <summary>
		///		TriggerId is the ID of the wired input
		/// </summary>
		[XmlAttribute]
		public Guid TriggerId
		{
			get { return m_oTriggerId; }
			// Setting the ID alone does not update Trigger; the two are reconciled only in
			// PostProcessDeserialization.
			set { m_oTriggerId = value; }
		}

		/// <summary>
		///		Event is the event to which the trigger transition will occur
		/// </summary>
		[XmlAttribute]
		public ETriggerEvent Event
		{
			get { return m_eEvent; }
			set { m_eEvent = value; }
		}

		/// <summary>
		///		NextState is the state to which the transition is made
		/// </summary>
		[XmlIgnore]
		public State NextState
		{
			get { return m_oNextState; }
			set 
			{
				m_oNextState = value;
				// NextStateId is the only form written to XML, so it must follow the object
				// reference.
				m_oNextStateId = ( value == null ) ? Guid.Empty : value.Id;
			}
		}

		/// <summary>
		///		NextStateId is the ID of the next state
		/// </summary>
		[XmlAttribute]
		public Guid NextStateId
		{
			get { return m_oNextStateId; }
			set { m_oNextStateId = value; }
		}

		/// <summary>
		///		ParentState returns the state that contains this transition as one of its contained transitions.
		/// </summary>
		[XmlIgnore]
		public State ParentState
		{
			get { return (State)_Parent; }
			set { _Parent = value; }
		}

		public override void PostProcessDeserialization(BusinessBase oRoot, BusinessBase oParent)
		{
			base.PostProcessDeserialization (oRoot, oParent);
			// The parent must be a State that already belongs to a test; any other parent throws
			// InvalidCastException.
			State	oParentState = (State)oParent;
			// The trigger and next state are looked up by ID only after deserialization, since the
			// XML holds only the Guids. An ID with no match leaves a null reference, and the
			// setter then resets the ID to Guid.Empty.
			Trigger = oParentState.ParentTest.FindWiredInput(TriggerId);
			NextState = oParentState.ParentTest.FindState(NextStateId);
		}
	}
}
