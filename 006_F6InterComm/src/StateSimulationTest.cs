/*
 * Holds the settings of a state simulation test and keeps each state's per-source values in step
 * with the test's source list. Inserting, removing and clearing sources first change every state's
 * SourceStateValues at the same index and then call the base class, so position i in each state
 * lines up with Sources[i]. Amplitude and L/R time maxima are gathered over all states, and
 * RequiresTransient checks the amplitude maximum against the source's standard range.
 * CalculateBaseFrequencyForState derives a common base frequency from the frequencies in one
 * state.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml.Serialization;
using F6InterComm;

namespace F6InterComm
{
    public class StateSimulationTest : TestBase
    {
        // *** Member Variables ***
        private double m_dfBatteryVoltage;
        private double m_dfBaseFrequency;
        private double m_dfAlternateFrequency;
        private EZeroCrossings m_eZeroCrossing;
        private EClockDrivers m_eAlternateClockDriver;
        private EClockDrivers m_eMainClockDriver;
        private bool m_bUseDefaultFrequencyInAllStates = true;
        private string _AlternateChannelID = string.Empty;

        // *** Properties ***
        [XmlAttribute("zero-crossing")]
        public EZeroCrossings ZeroCrossing
        {
            get { return m_eZeroCrossing; }
            set { m_eZeroCrossing = value; }
        }

        [XmlAttribute("battery-voltage")]
        public double BatteryVoltage
        {
            get { return m_dfBatteryVoltage; }
            set { m_dfBatteryVoltage = value; }
        }

        [XmlAttribute("base-frequency")]
        public double BaseFrequency
        {
            get { return m_dfBaseFrequency; }
            set { m_dfBaseFrequency = value; }
        }

        [XmlAttribute("alternate-frequency")]
        public double AlternateFrequency
        {
            get { return m_dfAlternateFrequency; }
            set { m_dfAlternateFrequency = value; }
        }

        [XmlAttribute("alternate-source-name")]
        public string AlternateChannelID
        {
            get { return _AlternateChannelID; }
            set { _AlternateChannelID = value; }
        }

        [XmlAttribute("alternate-clock-driver")]
        public EClockDrivers AlternateClockDriver
        {
            get { return m_eAlternateClockDriver; }
            set { m_eAlternateClockDriver = value; }
        }

        [XmlAttribute("main-clock-driver")]
        public EClockDrivers MainClockDriver
        {
            get { return m_eMainClockDriver; }
            set { m_eMainClockDriver = value; }
        }

        [XmlAttribute("use-same-source-frequency-in-all-states")]
        public bool UseDefaultFrequencyInAllStates
        {
            get { return m_bUseDefaultFrequencyInAllStates; }
            set { m_bUseDefaultFrequencyInAllStates = value; }
        }

        // *** Methods ***
        /// <summary>
        /// This method finds the highest amplitude configured for a 
        /// source across all states
        /// </summary>
        /// <param name="ixSource">
        /// index of the source for which you want the maximum amplitude
        /// </param>
        public double GetMaximumAmplitudeForSource(int ixSource)
        {
            // Starting at zero means an empty state list, or amplitudes that are all zero or
            // negative, return 0.
            double fMax = 0;
            bool isLRTime = false;

            foreach (StateSimulationState State in States)
            {
                double dCurrentAmplitude = State.SourceStateValues[ixSource].Amplitude;
                if (dCurrentAmplitude > fMax)
                    fMax = dCurrentAmplitude;
                // Any one state with a non-zero L/R time marks the whole test, so current sources
                // get the doubled maximum even if the peak amplitude comes from a state without
                // L/R.
                if(State.LRTime != 0)
                    isLRTime = true;
            }

            // Account for Double Rating with L/R
            if (Sources[ixSource].IsCurrentSource)
                if (isLRTime)
                    fMax *= 2;
            // Example: a current source with peaks 5 and 8 and one state having L/R time gives 16;
            // a voltage source with the same values gives 8.
            return fMax;
        }

        public double GetMaximumLRTime()
        {
            double fMax = 0;
            try
            {
                foreach (StateSimulationState state in States)
                {
                    if (state.LRTime > fMax)
                        fMax = state.LRTime;
                }
            }
            catch (NullReferenceException) 
            {
                //currentState in state.css is null if L/R output is disabled for all states
            }
            // If a null is hit partway through, the largest value found before it is still
            // returned.
            return fMax;
        }

        public override void InsertNewSourceAt(int ixSource)
        {
            foreach (StateSimulationState state in States)
            {
                SourceStateValues values = new SourceStateValues();
                // A fresh value set is inserted at the source's index in every state before the
                // base inserts the source itself, keeping the per-state lists the same length as
                // Sources.
                state.SourceStateValues.Insert(ixSource, values);
                values.Frequency = this.BaseFrequency;
            }

            base.InsertNewSourceAt(ixSource);
            // This runs after the base call because only then does Sources[ixSource] refer to the
            // newly inserted source.
            Sources[ixSource].DefaultFrequency = this.BaseFrequency;
        }

        public override void RemoveSource(int ixSource)
        {
            foreach (StateSimulationState state in States)
            {
                // Removing the same index from each state keeps the remaining per-state values
                // aligned with Sources after the base removes the source.
                state.SourceStateValues.RemoveAt(ixSource);
            }
            base.RemoveSource(ixSource);
        }

        public override void ClearSources()
        {
            foreach (StateSimulationState state in States)
            {
                state.SourceStateValues.Clear();
            }
            base.ClearSources();
        }

        /// <summary>
        /// Checks to see if the current configuration requires the transient range
        /// </summary>
        /// <param name="ixSource">Index of the source that you want to query</param>
        public override bool RequiresTransient(int ixSource)
        {
            Source source = Sources[ixSource];

            // Voltage sources never need the transient range here, whatever their amplitude.
            if (source.IsVoltageSource)
                return false;

            double dMaxValue = GetMaximumAmplitudeForSource(ixSource);
            // A maximum equal to MaxRange still fits; only a strictly larger value, possibly
            // L/R-doubled, selects transient.
            if (dMaxValue <= source.Config.MaxRange)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Calculates the base frequency of the entire state
        /// </summary>
        /// <param name="oState">State to calculate frequency for</param>
        public int CalculateBaseFrequencyForState(StateSimulationState oState)
        {
            // SortedList keeps the distinct frequencies in ascending order, so index 0 is the
            // smallest and Count - 1 the largest.
            System.Collections.SortedList lstFreqs = new System.Collections.SortedList();

            // First, put all frequencies into a list, where only one copy of each
            // frequency exists in the list.
            foreach (SourceStateValues vals in oState.SourceStateValues)
            {
                double dFreq = vals.Frequency;

                if (!lstFreqs.Contains(dFreq))
                    lstFreqs.Add(dFreq, null);
            }

            // Euclid-style reduction: the largest frequency is replaced by its remainder modulo
            // the smallest until one value is left. For values with an exact common divisor, that
            // value is their greatest common divisor. Example: 50 and 60 give {50, 60}; 60 % 50 =
            // 10 gives {10, 50}; 50 % 10 = 0 leaves {10}.
            while (lstFreqs.Count > 1)
            {
                double dFreq1 = (double)lstFreqs.GetKey(lstFreqs.Count - 1);
                double dFreq2 = (double)lstFreqs.GetKey(0);

                lstFreqs.Remove(dFreq1);
                double dMod = dFreq1 % dFreq2;
                if (dMod != 0 && !(lstFreqs.Contains(dMod)))
                    lstFreqs.Add(dMod, null);
            }

            // The remaining frequency is scaled by 1,000,000 and truncated to int, so 10 becomes
            // 10000000. With no source values the list is empty and GetKey(0) throws
            // ArgumentOutOfRangeException.
            return (int)(1000000 * (double)lstFreqs.GetKey(0));
        }
    }
}
