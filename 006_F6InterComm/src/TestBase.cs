/*
 * Abstract base for a test (rulebook) that owns its states, sources, wired inputs and outputs,
 * timers, messages, notes, recording model and instrument configuration, all mapped to XML by
 * attributes. InitializeSources builds one source per configured source, names it through
 * NextVoltageSourceName or NextCurrentSourceName from the parent plan's session preferences, and
 * InitializeChannelColors later colours every channel. GetChannelID may rewrite a current source's
 * ID to its transient form, combining ForceTransient, AutoUpgradeToTransient and the subclass's
 * RequiresTransient; MaxRange follows that ID. Wired inputs are referenced from state transitions,
 * timer triggers and the recording trigger, and UsageCount, Usage and RemoveWhereUsed all scan
 * those same places. Result arrays are sized by AllocateResults and released by ClearResults.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using log4net;
using System.Drawing;

namespace F6InterComm
{
	// *********************************************************
	// * 
    // * BASE CLASS FOR DIFFERENT TYPES OF TESTS (Rulebooks)
	// *
	// *********************************************************

	/// <summary>
	/// A Rulebook is just a collection of (ordered) States. 
	/// </summary>
	public abstract class TestBase : LabelledBusinessBase
    {
        /// <summary>
        /// Palette shared by all channels. InitializeChannelColors takes its running index modulo
        /// the 12 entries, so the 13th channel wraps back to Red.
        /// </summary>
        protected static Color[] s_CUSTOM_COLORS = new Color[] {
            Color.Red, Color.Blue, Color.Green, 
            Color.Magenta, Color.Cyan, Color.DarkRed,
            Color.Teal, Color.Purple, Color.SpringGreen, 
            Color.Orange, Color.Brown, Color.Plum };

		// **********************************************
		// * MEMBERS
		// **********************************************
		protected NotebookCollection	m_cNotebooks	  = new NotebookCollection();
        protected WiredInputCollection  m_cWiredInputs    = new WiredInputCollection();
        protected WiredOutputCollection m_cWiredOutputs   = new WiredOutputCollection();
		protected TimerCollection	    m_cTimers	      = new TimerCollection();
		protected TestMessageCollection m_cTestMessages   = new TestMessageCollection();
		protected SourceCollection	    m_cSources		  = new SourceCollection();
		protected StateCollection	    m_cStates		  = new StateCollection();
        protected RecordingModel        m_oRecordingModel = new RecordingModel();
        protected string                m_oPlanNotes;
        protected string                m_oResultNotes;

        /// <summary>
        /// Set by InitializeSources or by deserialization. FindSourceConfig reads its
        /// SourceConfigurations, so it must be non-null before that call.
        /// </summary>
        protected InstrumentConfiguration m_oConfig;
        protected bool                    m_bForceTransient;
        protected bool                    m_bAutoUpgradeToTransient;
        protected ERunMode                m_eRunMode;
        protected DateTime                m_oRunTime;

        protected EPhaseNaming            m_ePhaseNaming;




        // **********************************************
        // * METHODS
        // **********************************************
		protected TestBase()
		{}

        public abstract bool RequiresTransient(int ixSource);

        [XmlIgnore]
        public TestPlanBase ParentPlan
        {
            // The cast throws if the parent is not a TestPlanBase. InitializeChannelColors and
            // both source-naming methods dereference this without a null check.
            get { return (TestPlanBase)_Parent; }
            set { _Parent = value; }
        }

		/// <summary>
		/// Notebook annotations
		/// </summary>
		[XmlElement("note")]
		public NotebookCollection Notebooks {
			// The setter empties and refills the existing collection rather than replacing it, so
			// the instance created with the test stays the one listed in Children.
			get { return m_cNotebooks; }
            set
            {
                m_cNotebooks.Clear(); 
                m_cNotebooks.AddRange(value);
            }
		}

		[XmlElement("test-message")]
		public TestMessageCollection TestMessages {
			// Same copy-in setter as Notebooks.
			get { return m_cTestMessages; }
            set
            {
                m_cTestMessages.Clear();
                m_cTestMessages.AddRange(value);
            }
		}

		/// <summary>
		/// Two element names map to the two timer subtypes, so the XML keeps each timer's concrete
		/// type.
		/// </summary>
		[XmlElement("playback-timer", typeof(PlaybackTimer))]
        [XmlElement("state-simulation-timer", typeof(StateSimulationTimer))]
		public TimerCollection Timers {
			get { return m_cTimers; }
            set
            {
                m_cTimers.Clear(); 
                m_cTimers.AddRange(value);
            }
		}

        [XmlElement("wired-input-channel")]
		public WiredInputCollection WiredInputs {
			get { return m_cWiredInputs; }
            set { m_cWiredInputs.Clear(); m_cWiredInputs.AddRange(value); }
		}
        [XmlElement("wired-outputs")]
        public WiredOutputCollection WiredOutputs
        {
            get { return m_cWiredOutputs; }
            // Unlike the copy-in setters, this replaces the reference. A null value would make the
            // WiredOutputs loop in InitializeChannelColors throw.
            set { m_cWiredOutputs = value; }
        }

		[XmlElement("source")]
		public SourceCollection Sources {
			get { return m_cSources; }
            // Replaces the reference outright, so the object listed in Children is whichever
            // collection was assigned last.
            set { m_cSources = value; }
		}

		/// <summary>
		/// Two element names map to the two state subtypes, so each state deserializes as its
		/// concrete type.
		/// </summary>
		[XmlElement("playback-state", typeof(PlaybackState))]
        [XmlElement("simulation-state", typeof(StateSimulationState))]
		public StateCollection States {
			get { return m_cStates; }
            set { m_cStates.Clear(); m_cStates.AddRange(value); }
		}

        [XmlElement("instrument-configuration")]
        public InstrumentConfiguration Configuration
        {
            get { return m_oConfig; }
            set { m_oConfig = value; }
        }

        /// <summary>
        /// Specifies whether this test should run as transient modules even if
        /// current results are positive.
        /// </summary>
        [XmlAttribute("force-transient")]
        public bool ForceTransient
        {
            get { return m_bForceTransient; }
            set { m_bForceTransient = value; }
        }

        /// <summary>
        /// Specifies whether or not the test should use transient modules if 
        /// current source results are negative.
        /// </summary>
        [XmlAttribute("auto-upgrade-to-transient")]
        public bool AutoUpgradeToTransient
        {
            get { return m_bAutoUpgradeToTransient; }
            set { m_bAutoUpgradeToTransient = value; }
        }

        [XmlIgnore]
        public bool IsValid
        {
            get 
            {
                return true;
            }
        }

		[XmlElement("recording")]
		public RecordingModel RecordingModel {
			get { return m_oRecordingModel; }
            set { m_oRecordingModel = value; }
		}

		[XmlElement("test-plan-notes")]
		public string PlanNotesRTF
		{
			get { return m_oPlanNotes; }
            set { m_oPlanNotes = value; }
		}

		[XmlElement("test-result-notes")]
		public string ResultNotesRTF
		{
			get { return m_oResultNotes; }
            set { m_oResultNotes = value; }
		}

		[XmlAttribute("run-mode")]
		public ERunMode RunMode
		{
			get { return m_eRunMode; }
            set { m_eRunMode = value; }
		}

		[XmlAttribute("run-time")]
		public DateTime RunTime
		{
			get { return m_oRunTime; }
            set { m_oRunTime = value; }
		}

        /// <summary>
        /// Returns the first input whose ChannelID matches by string value, or null when none does.
        /// </summary>
        public WiredInput FindWiredInput(string sChannelID)
        {
            foreach (WiredInput oInput in m_cWiredInputs)
            {
                if (oInput.ChannelID == sChannelID) return oInput;
            }
            return null;
        }

        public void AddLogicInput(WiredInput oLogicInput)
        {
            // The collection starts non-null; this only matters if it was nulled elsewhere.
            if (m_cWiredInputs == null) m_cWiredInputs = new WiredInputCollection();
            // The parent link is set before adding, so the input belongs to this test as soon as
            // it is in the collection.
            oLogicInput.ParentTest = this;
            m_cWiredInputs.Add(oLogicInput);
        }

        public void RemoveWiredInput(WiredInput oLogicInput)
        {
            // Only detaches the input. Transitions, timers and the recording trigger that use it
            // keep their references until RemoveWhereUsed is called.
            m_cWiredInputs.Remove(oLogicInput);
            oLogicInput.ParentTest = null;
        }

        public virtual void InsertNewSourceAt(int ixSource)
        {
            // Inserts at ixSource and shifts later sources up by one; InitializeSources assigns
            // ChannelID and Config after this call.
            Source oSource = new Source();
            oSource.ParentTest = this;
            oSource.RecordingEnabled = true;
            Sources.Insert(ixSource, oSource);
        }

        public virtual void RemoveSource(int ixSource)
        {
            Sources.RemoveAt(ixSource);
        }

        public virtual void ClearSources()
        {
            Sources.Clear();
        }

        public void SetPhaseNaming(EPhaseNaming ePhaseNaming)
        {
            m_ePhaseNaming = ePhaseNaming;
        }

        public virtual void InitializeChannelColors()
        {
            int iColor = 0;

            // Colouring follows the parent plan's session preferences, so ParentPlan must be set.
            EPhaseNaming ePhaseNaming = ParentPlan.SessionPreferences.PhaseNaming;
            bool bUseCustomChannelColors = ParentPlan.SessionPreferences.UseCustomChannelColors;

            foreach (Source oSource in Sources)
            {
                oSource.UseCustomColor = bUseCustomChannelColors;
                // iColor runs across sources, then inputs, then outputs. With 3 sources, the first
                // input gets index 3 (Magenta) and the second gets 4 (Cyan).
                oSource.CustomColor   = s_CUSTOM_COLORS[iColor++ % s_CUSTOM_COLORS.Length];
                // A source derives its default colour from the phase naming, while inputs and
                // outputs below take their custom colour as their default.
                oSource.SetDefaultSourceColor(ePhaseNaming);
            }
            foreach (WiredInput oInput in WiredInputs)
            {
                oInput.UseCustomColor = bUseCustomChannelColors;
                oInput.CustomColor    = s_CUSTOM_COLORS[iColor++ % s_CUSTOM_COLORS.Length];
                oInput.DefaultColor   = oInput.CustomColor;
            }
            foreach(WiredOutput output in WiredOutputs)
            {
                output.UseCustomColor = bUseCustomChannelColors;
                output.CustomColor = s_CUSTOM_COLORS[iColor++ % s_CUSTOM_COLORS.Length];
                output.DefaultColor = output.CustomColor;
            }
        }

        public string GetChannelID(int ixSource)
        {
            string sChannelID = Sources[ixSource].ChannelID;

            // Only current sources can be upgraded; voltage source IDs are returned unchanged.
            if (Sources[ixSource].IsCurrentSource)
            {
                // && binds tighter than ||, so ForceTransient alone upgrades, while
                // AutoUpgradeToTransient also needs RequiresTransient for this source.
                if (ForceTransient || AutoUpgradeToTransient && RequiresTransient(ixSource))
                {
                    // Swaps the first character for T, turning IA into TA. The ID must have at
                    // least one character.
                    sChannelID = "T" + sChannelID.Substring(1);
                }
            }
            return sChannelID;
        }

        public double MaxRange(int ixSource)
        {
            Source s = Sources[ixSource];

            // Chooses the range from the ID GetChannelID produces, so it follows the same upgrade
            // rule.
            if (GetChannelID(ixSource)[0] == 'T') return s.Config.MaxTransientRange;
            else                                  return s.Config.MaxRange;
        }

        public double MaxAllowableRange(int ixSource)
        {
            Source s = Sources[ixSource];

            // Ignores RequiresTransient: with AutoUpgradeToTransient set, a current source is
            // allowed its transient range even when GetChannelID would leave it unchanged.
            if (s.IsCurrentSource && ( ForceTransient || AutoUpgradeToTransient)) return s.Config.MaxTransientRange;
            else                                                                  return s.Config.MaxRange;
        }


        public void AddResultToTimer(F6xTimerResult timerResult)
        {
            if(Timers != null)
            {
                foreach (TimerBase timer in Timers)
                {
                    WiredInput winput = timer.Trigger;
                    // A timer is matched when its trigger input's channel ID equals the relay's
                    // sense source; timers without a trigger are skipped.
                    if (winput != null && winput.ChannelID == timerResult.SenseSource)
                    {
                        if (timer.Results == null) timer.Results = new TimerResultCollection();
                        TimerResult tr = new TimerResult();
                        tr.Timer = timer;
                        tr.ActualValueLocalTime = DateTime.Now.ToString();
                        tr.ActualValueUTCTime = DateTime.UtcNow.ToString();
                        tr.ActualValue = timerResult.TimerValue;
                        // Stopped maps to Fail, Reset to NoOperation and Running to Operation. Any
                        // other state leaves ResultType at its default.
                        switch (timerResult.TimerState)
                        {
                            case F6xTimerResult.FTimerState.TimerStopped:
                                tr.ResultType = EResult.Fail;
                                break;
                            case F6xTimerResult.FTimerState.TimerReset:
                                tr.ResultType = EResult.NoOperation;
                                break;
                            case F6xTimerResult.FTimerState.TimerRunning:
                                tr.ResultType = EResult.Operation;
                                break;
                        }
                        timer.Results.Add(tr);
                        // Evaluation runs right after each result is appended, so it sees the new
                        // result.
                        timer.EvaluateTimerResult();
                        // Only the first matching timer receives the result, even if later timers
                        // share the same trigger.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends a NoOperation result with value 0 to every timer that has a trigger. Unlike
        /// AddResultToTimer, it does not call EvaluateTimerResult.
        /// </summary>
        public void AddNoOperationResultToTimers()
        {
            if (Timers != null)
            {
                foreach (TimerBase timer in Timers)
                {
                    WiredInput winput = timer.Trigger;
                    if (winput != null)
                    {
                        if (timer.Results == null) timer.Results = new TimerResultCollection();
                        TimerResult tr = new TimerResult();
                        tr.Timer = timer;
                        tr.ActualValueLocalTime = DateTime.Now.ToString();
                        tr.ActualValueUTCTime = DateTime.UtcNow.ToString();
                        tr.ActualValue = 0;
                        tr.ResultType = EResult.NoOperation;
                        timer.Results.Add(tr);
                    }
                }
            }
        }

        /// <summary>
        /// Determines the number of locations within the test that the specified logic
        /// input channel is used.
        /// </summary>
        public int UsageCount(WiredInput oInput)
        {
            // Counts the three places an input can be used: the first transition of each state,
            // each timer trigger and the recording trigger. Transitions after the first are not
            // examined.
            int iCount = 0;

            foreach (State oState in States)
            {
                if (oState.Transitions.Count > 0
                      && oState.Transitions[0] != null
                      && oState.Transitions[0].Trigger == oInput)
                { 
                    iCount++;
                }
            }
            foreach (TimerBase oTimer in Timers)
            {
                if (oTimer.Trigger == oInput) iCount++;
            }
            // The as-cast yields null for other trigger kinds, which are then not counted.
            RecordingTriggerWiredInput oTrigger = this.RecordingModel.Trigger as RecordingTriggerWiredInput;
            if (oTrigger != null && oTrigger.WiredInput == oInput) iCount++;

            return iCount;
        }

        /// <summary>
        /// Builds one phrase per use, in the same order and with the same checks as UsageCount. Two
        /// uses give "A, B" when bMultiLine is false, or "A\nB" when it is true.
        /// </summary>
        public string Usage(WiredInput oInput, bool bMultiLine)
        {
            string sUsage = "";

            foreach (State oState in States)
            {
                if (oState.Transitions.Count > 0
                      && oState.Transitions[0] != null
                      && oState.Transitions[0].Trigger == oInput)
                {
                    sUsage = AddUsage(sUsage, "Transition from power state " + oState.Label, bMultiLine);
                }
            }
            foreach (TimerBase oTimer in Timers)
            {
                if (oTimer.Trigger == oInput)
                {
                    sUsage = AddUsage(sUsage, "Stop event for timer " + oTimer.Label, bMultiLine);
                }
            }
            RecordingTriggerWiredInput oTrigger = this.RecordingModel.Trigger as RecordingTriggerWiredInput;
            if (oTrigger != null && oTrigger.WiredInput == oInput)
            {
                sUsage = AddUsage(sUsage, string.Format("Trigger for Recording (Recording is {0})", 
                    this.RecordingModel.RecordingEnabled ? "enabled" : "disabled"), bMultiLine);
            }
            return sUsage;
        }

        public void RemoveWhereUsed(WiredInput oInput)
        {
            foreach (State oState in States)
            {
                if (oState.Transitions.Count > 0
                      && oState.Transitions[0] != null
                      && oState.Transitions[0].Trigger == oInput)
                {
                    // Removes the first transition; any later transitions shift down one place.
                    oState.Transitions.RemoveAt(0);
                }
            }
            foreach (TimerBase oTimer in Timers)
            {
                if (oTimer.Trigger == oInput)
                {
                    // The timer is kept but loses its trigger, so AddResultToTimer and
                    // AddNoOperationResultToTimers skip it afterwards.
                    oTimer.Trigger = null;
                }
            }
            {
                RecordingTriggerWiredInput oTrigger = this.RecordingModel.Trigger as RecordingTriggerWiredInput;
                if (oTrigger != null && oTrigger.WiredInput == oInput)
                {
                    // Falls back to an immediate trigger so the recording model no longer refers
                    // to the removed input.
                    this.RecordingModel.Trigger = new RecordingTriggerImmediate();
                }
            }
        }
        public WiredInput FindWiredInput(Guid oChannelID)
        {
            // Guid.Empty returns null at once, even if some input has an empty Id.
            if (oChannelID != Guid.Empty)
            {
                foreach (WiredInput oInput in m_cWiredInputs)
                {
                    if (oInput.Id == oChannelID) return oInput;
                }
            }
            return null;
        }

        public State FindState(Guid oStateId)
        {
            // Same Guid.Empty short-circuit as FindWiredInput.
            if (oStateId != Guid.Empty)
            {
                foreach (State oState in States)
                {
                    if (oState.Id == oStateId) return oState;
                }
            }
            return null;
        }

        public Source FindSource(Guid oSourceID)
        {
            // There is no Guid.Empty check here, so a source whose Id is empty can be found by
            // passing Guid.Empty.
            foreach (Source oSource in Sources)
            {
                if (oSource.Id == oSourceID) return oSource; 
            }
            return null;
        }

        public Source FindSourceAtTerminalPosition(int iPosition)
        {
            foreach (Source oSource in Sources)
            {
                // Each source covers a half-open range; TerminalPosition 4 with TerminalSpan 3
                // matches positions 4, 5 and 6. The first source in list order wins when ranges
                // overlap.
                if (iPosition >= oSource.Config.TerminalPosition && iPosition < oSource.Config.TerminalPosition + oSource.Config.TerminalSpan) return oSource;
            }
            return null;
        }

        public SourceConfig FindSourceConfig(string sChannelID)
        {
            // A null ID returns null without touching Configuration.
            if (sChannelID != null)
            {
                foreach (SourceConfig oConfig in Configuration.SourceConfigurations)
                {
                    if (oConfig.ChannelID == sChannelID) return oConfig;
                }
            }
            return null;
        }

		[XmlIgnore]
		public override object[] Children {
			// Appends this test's owned collections and models to the base class's children.
			get { return AddChildren(base.Children, new object[] 
			{
				m_cNotebooks, m_cTimers, m_cTestMessages, m_cWiredInputs, m_cSources, m_cStates, m_oRecordingModel, m_oConfig
			}); }
		}

        public void InitializeSources(InstrumentConfiguration oConfig)
        {
            // The configuration is stored first, so it is in place while sources are created.
            Configuration = oConfig;
            int iSource = 0;

            foreach (SourceConfig oSourceConfig in oConfig.SourceConfigurations)
            {
                string sName;
                if (oSourceConfig.SourceType == ESource.Voltage)
                {
                    // The name is computed before the new source is inserted, so it is checked
                    // only against the sources already present.
                    sName = NextVoltageSourceName(oConfig.VoltageSourceCount);
                }
                else
                {
                    sName = NextCurrentSourceName(oConfig.CurrentSourceCount);
                }
                // Inserting at an index that grows from 0 places the new sources in configuration
                // order, ahead of any sources already present.
                InsertNewSourceAt(iSource);
                Sources[iSource].ChannelID = sName;
                Sources[iSource].Config = oSourceConfig;
                iSource++;
            }
        }

        public string NextVoltageSourceName(int icSource)
        {
            // Used as a set of taken voltage channel IDs.
            Hashtable hVSourceNames = new Hashtable();
            foreach (Source s in Sources)
            {
                if (s.IsVoltageSource) hVSourceNames[s.ChannelID] = true;
            }

            string sPhaseNaming = InstrumentConfiguration.GetDefaultSourceNames(
                icSource, ParentPlan.SessionPreferences.PhaseNaming, ParentPlan.SessionPreferences.PhaseRotation);

            // Returns V plus the first character of the default name string that is not yet taken;
            // if all are taken, returns null.
            for (int i = 0; i < sPhaseNaming.Length; ++i)
            {
                string sName = "V" + sPhaseNaming[i];
                if (!hVSourceNames.ContainsKey(sName)) return sName;
            }
            return null;
        }

        public string NextCurrentSourceName(int icSource)
        {
            Hashtable hISourceNames = new Hashtable();
            foreach (Source s in Sources)
            {
                if (!s.IsVoltageSource) hISourceNames[s.ChannelID] = true;
            }

            string sSourceNaming;
            bool bUseNumbersForISources = ParentPlan.SessionPreferences.UseNumbersForISources;
            if (bUseNumbersForISources)
            {
                // Numeric naming yields I1 through I9, and after nine current sources the method
                // returns null.
                sSourceNaming = "123456789";
            }
            else
            {
                sSourceNaming = InstrumentConfiguration.GetDefaultSourceNames(
                    icSource, ParentPlan.SessionPreferences.PhaseNaming, ParentPlan.SessionPreferences.PhaseRotation);
            }


            for (int i = 0; i < sSourceNaming.Length; ++i)
            {
                string sName = "I" + sSourceNaming[i];
                if (!hISourceNames.ContainsKey(sName)) return sName;
            }
            return null;
        }

		public void AllocateResults()
		{
            // The sample count will be derived from the recording configuration and the
            // current powering history scheduled for this test.
            RecordingModel.HasResults = true;
            // Arrays are sized from the sample count, and the runtime fills them with zeros or
            // false.
            int icSample = RecordingModel.SampleCount;
            foreach (WiredInput input in m_cWiredInputs)
            {
                // Only the enabled recording kinds get fresh arrays; a disabled kind keeps
                // whatever array it already had.
                if (input.AnalogRecordingEnabled) input.AnalogResults = new int[icSample];
                if (input.DigitalRecordingEnabled) input.DigitalResults = new bool[icSample];
            }
            foreach (Source src in Sources)
            {
                // Every source gets a new array regardless of its RecordingEnabled flag.
                src.Results = new int[icSample];
            }
		}

        public void ClearResults()
        {
            // Resets the flag and nulls every result array, including those of disabled recording
            // kinds.
            RecordingModel.HasResults = false;
            foreach (WiredInput input in m_cWiredInputs)
            {
                input.AnalogResults = null;
                input.DigitalResults = null;
            }
            foreach (Source src in Sources)
            {
                src.Results = null;
            }
        }

        protected string AddUsage(string sUsage, string sAdd, bool bMultiLine)
        {
            // Adds the separator only after the first entry, so the result never starts with ", "
            // or a newline.
            if (sUsage.Length > 0) sUsage += bMultiLine ? "\n" : ", ";
            sUsage += sAdd;
            return sUsage;
        }
	}
}
