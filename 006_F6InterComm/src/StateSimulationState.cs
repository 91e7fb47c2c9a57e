// Business Class: StateSimulationState
// Date Created:      2/7/2005

using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace F6InterComm
{
    /// <summary>
    /// Business Class StateSimulationState provides encapsulation for 
    /// the state element type.
    /// A StateSimulationState defines the sources and logic outputs that will
    /// be applied when this state is played, the length of time that the state
    /// should be played, and any transitions required to move to another state.
    /// A transition defines which input should be monitored (by contact no. and mode)
    /// and what action to take if this event occurs.  The actions include setting the
    /// time that this simulation (change of state) was initiated, TransitionTime;
    /// what the next state to move (jump) to will be, TargetStateId; and a new name for the state, if any,
    /// TransitionStateName.
    /// </summary>
    /// <history>
    /// </history>
    /// <remarks>
    /// Class: State 
    /// ChildClasses   : 
    /// MasterClass    : 
    /// Garbage Collect: GC Clean
    /// </remarks>
    public class StateSimulationState : State
    {
        #region Private members

        long m_lLRTime;
        long m_lTransitionDelay;
        long m_lMaxDuration;

		/// <summary>
		/// Created at construction, so a state loaded without source values has an empty
		/// collection, not null.
		/// </summary>
		private SourceStateValuesCollection m_cSourceStates = new SourceStateValuesCollection();

        /// <summary>
        /// Holds ELogicOut values, matching the XmlElement type declared on the property.
        /// </summary>
        ArrayList m_cLogicOutStates = new ArrayList();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the LR Time for the current state. If 
        /// no new state is selected LR will be cleared at this time
        /// </summary>
        /// <value>The LR Time.</value>
        [XmlAttribute]
        public long LRTime
        {
            get { return m_lLRTime; }
            set { m_lLRTime = value; }
        }

        /// <summary>
        /// Gets or sets the transition delay for the current state. 
        /// if a transition occurs it will not take affect for an additional
        /// this amount of time.
        /// </summary>
        /// <value>The transition delay.</value>
        [XmlAttribute]
        public long TransitionDelay
        {
            get { return m_lTransitionDelay; }
            set { m_lTransitionDelay = value; }
        }

        /// <summary>
        /// Gets or sets the max duration time for the current state. If 
        /// no new state is selected this state timer will end the state at this time
        /// </summary>
        /// <value>The max duration time.</value>
        [XmlAttribute]
        public long MaxDurationTime
        {
            get { return m_lMaxDuration; }
            set { m_lMaxDuration = value; }
        }
        
        /// <summary>
        /// Gets or sets the collection of values associated with sources for the state.
        /// </summary>
        /// <value></value>
        [XmlElement("source-state-values")]
        public SourceStateValuesCollection SourceStateValues
        {
            get { return m_cSourceStates; }
            set { m_cSourceStates = value; }
        }

        /// <summary>
        /// Gets or sets the Logic Out values.
        /// </summary>
        /// <value>The logic outs.</value>
        [XmlElement("logic-out-value", typeof(ELogicOut))]
        public ArrayList LogicOutValues
        {
            get { return m_cLogicOutStates; }
            set { m_cLogicOutStates = value; }
        }

        #endregion

		/// <summary>
		/// Returns a new instance of this one with all child objects cloned with new ids.
		/// </summary>
		/// <returns>A clone of the StateSimulationState</returns>
		public override object Clone()
		{
			// MemberwiseClone shares reference members, so each collection is replaced below to
			// keep the clone independent.
			StateSimulationState state = MemberwiseClone() as StateSimulationState;
			// New ids keep the clone from colliding with the original.
			state.Id = Guid.NewGuid();
            state.SourceStateValues = new SourceStateValuesCollection();
            foreach (SourceStateValues sourcState in this.SourceStateValues)
            {
                SourceStateValues sourceStateClone = (SourceStateValues)sourcState.Clone();
                sourceStateClone.Id = Guid.NewGuid();
                // Each copied source value is pointed at the new state, not the original.
                sourceStateClone.ParentState = state;
                state.SourceStateValues.Add(sourceStateClone);
            }
			// A shallow copy, which is enough since the list holds enum values.
			state.LogicOutValues = (ArrayList)this.LogicOutValues.Clone();
			// Transitions are copied the same way; trigger and next state stay shared with the original.
			state.Transitions = new StateTransitionCollection();
            foreach (StateTransition transition in this.Transitions)
            {
                StateTransition transitionClone = (StateTransition)transition.Clone();
                transitionClone.Id = Guid.NewGuid();
                transitionClone.ParentState = state;
                state.Transitions.Add(transitionClone);
            }

			return state;
		}

		/// <summary>
		/// Gets the children.
		/// </summary>
		/// <value>The children.</value>
		[XmlIgnore]
		public override object[] Children
		{
			get
			{
				// Source values are exposed as children so that generic tree walks reach them.
				return AddChildren(base.Children,
					new object[] { 
						m_cSourceStates
					});
			}
		}
    }

}
