/*
 * Defines serializable data types for per-source state and for source errors, each with a typed
 * list built on CollectionBase. F6xSourceState holds a source label, an on flag, and amplitude,
 * phase and harmonic values, each paired with a value type. SourceStateCollection adds lookup by
 * label: GetSourceState scans in order, returns the first match and throws ArgumentException when
 * none exists. Each Set method finds its state through GetSourceState and changes that object in
 * place. SourceError pairs a label with a 16-bit error mask, and SourceErrorCollection only stores
 * SourceError items.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using log4net;

namespace F6InterComm
{
    #region F6xSourceState
	[Serializable] 
	public class F6xSourceState
	{
		public F6xSourceState()
		{
		}


        #region public properties

		private string _SourceLabel;
        public string SourceLabel
        {
            get { return _SourceLabel; }
            set { _SourceLabel = value; }
        }

        private bool _SourceOn;
        public bool SourceOn
        {
            get { return _SourceOn; }
            set { _SourceOn = value; }
        }

        private ObsaroColF6000Constants.F6xValueType _AmplitudeValueType;
        public ObsaroColF6000Constants.F6xValueType AmplitudeValueType
        {
            get { return _AmplitudeValueType; }
            set { _AmplitudeValueType = value; }
        }

        /// <summary>
        /// Read together with AmplitudeValueType; the class itself applies no units or limits, and
        /// the same holds for Phase and Harmonic.
        /// </summary>
        private int _Amplitude;
        public int Amplitude
        {
            get { return _Amplitude; }
            set { _Amplitude = value; }
        }

        private ObsaroColF6000Constants.F6xValueType _PhaseValueType;
        public ObsaroColF6000Constants.F6xValueType PhaseValueType
        {
            get { return _PhaseValueType; }
            set { _PhaseValueType = value; }
        }

        private int _Phase;
        public int Phase
        {
            get { return _Phase; }
            set { _Phase = value; }
        }

        private ObsaroColF6000Constants.F6xValueType _HarmonicValueType;
        public ObsaroColF6000Constants.F6xValueType HarmonicValueType
        {
            get { return _HarmonicValueType; }
            set { _HarmonicValueType = value; }
        }

        private int _Harmonic;
        public int Harmonic
        {
            get { return _Harmonic; }
            set { _Harmonic = value; }
        }
        #endregion
	}
    #endregion

    #region SourceStateCollection
	[Serializable]
    public class SourceStateCollection : CollectionBase
    {
		public SourceStateCollection()
        { }
        
		public F6xSourceState this[int index]
		{
			get{ return (F6xSourceState)this.List[index]; }
            // Replacing an entry through the setter keeps its position in the list.
            set{ this.List[index] = value; }
        }

        /// <summary>
        /// Returns the new item's index; CollectionBase rejects null with ArgumentNullException.
        /// </summary>
        public int Add(F6xSourceState newF6xSourceState)
        {  return this.List.Add(newF6xSourceState) ; }
                  
        public void Insert(int index, F6xSourceState newF6xSourceState)
        {  this.List.Insert(index, newF6xSourceState); }
        
        /// <summary>
        /// Matches by reference, because F6xSourceState does not override Equals; CollectionBase
        /// throws ArgumentException when the item is absent.
        /// </summary>
        public void Remove(F6xSourceState f6xSourceState)
        {  this.List.Remove(f6xSourceState); }
        
        /// <summary>
        /// Also compares by reference, so a separate object with the same values is not found.
        /// </summary>
        public Boolean Contains(F6xSourceState testF6xSourceState)
        {  return this.List.Contains(testF6xSourceState); }

        /// <summary>
        /// Linear search; when labels are duplicated, the earliest entry wins.
        /// </summary>
        public F6xSourceState GetSourceState(string sourceLabel)
        {
            foreach (F6xSourceState sourceState in this)
            {
                // String == compares by value and is case-sensitive, so "a" does not match "A".
                if (sourceState.SourceLabel == sourceLabel)
                {
                    return sourceState;
                }
            }

            // Logs before throwing, so a missing label shows up in the log even if the caller
            // catches the exception.
            ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            string message = "Error";
            ArgumentException ex = new ArgumentException(message);
            logger.Error(ex.ToString());
            throw ex;
        }

        /// <summary>
        /// Throws through GetSourceState when the label is absent; the same holds for every setter
        /// below.
        /// </summary>
        public void SetSourceOn(string sourceLabel, bool sourceOn)
        {
            F6xSourceState sourceState = GetSourceState(sourceLabel);
            // The object found is the one stored in the list, so the change is visible to anyone
            // holding the collection.
            sourceState.SourceOn = sourceOn;
        }

        public void SetAmplitudeValueType(string sourceLabel, 
            ObsaroColF6000Constants.F6xValueType valueType)
        {
            F6xSourceState sourceState = GetSourceState(sourceLabel);
            sourceState.AmplitudeValueType = valueType;
        }

        public void SetAmplitude(string sourceLabel, int amplitude)
        {
            F6xSourceState sourceState = GetSourceState(sourceLabel);
            sourceState.Amplitude = amplitude;
        }

        public void SetPhaseValueType(string sourceLabel, 
            ObsaroColF6000Constants.F6xValueType valueType)
        {
            F6xSourceState sourceState = GetSourceState(sourceLabel);
            sourceState.PhaseValueType = valueType;
        }

        public void SetPhase(string sourceLabel, int phase)
        {
            F6xSourceState sourceState = GetSourceState(sourceLabel);
            sourceState.Phase = phase;
        }

        public void SetHarmonicValueType(string sourceLabel, 
            ObsaroColF6000Constants.F6xValueType valueType)
        {
            F6xSourceState sourceState = GetSourceState(sourceLabel);
            sourceState.HarmonicValueType = valueType;
        }

        public void SetHarmonic(string sourceLabel, int harmonic)
        {
            F6xSourceState sourceState = GetSourceState(sourceLabel);
            sourceState.Harmonic = harmonic;
        }
   }
    #endregion
    #region SourceError
	[Serializable] 
	public class SourceError
	{
		public SourceError()
		{
		}
		#region Private members
		// Private members
		private string _SourceLabel;
		/// <summary>
		/// A 16-bit bitmap whose bits this class does not interpret.
		/// </summary>
		private short _SourceErrorsMask;     // Source restrictions mask
        
        #region public properties
		
        #region SourceLabel
        public string SourceLabel
        {
            get {
                    return _SourceLabel; 
                }
            set { 
                    _SourceLabel = value; 
                }
        }
        #endregion

        #region SourceErrorsMask
        public short SourceErrorsMask
        {
            get {
                    return _SourceErrorsMask; 
                }
            set { 
                    _SourceErrorsMask = value; 
                }
        }
        #endregion
        #endregion
		#endregion
	}
    #endregion

    #region SourceErrorCollection
	[Serializable]
    public class SourceErrorCollection : CollectionBase
    {
		public SourceErrorCollection() {}
        
		public SourceError this[int index]
		{
			get{ return (SourceError)this.List[index]; }
            set{ this.List[index] = value; }
        }

        /// <summary>
        /// The same CollectionBase rules apply as in SourceStateCollection: null is rejected, and
        /// Remove and Contains compare by reference.
        /// </summary>
        public int Add(SourceError newSourceError)
        {  return this.List.Add(newSourceError) ; }
                  
        public void Insert(int index, SourceError newSourceError)
        {  this.List.Insert(index, newSourceError); }
        
        public void Remove(SourceError sourceError)
        {  this.List.Remove(sourceError); }
        
        public Boolean Contains(SourceError testSourceError)
        {  return this.List.Contains(testSourceError); }
   }
    #endregion
}
