// Business Class: SourceConfiguration
// Date Created   : 2006/08/22

using System;

namespace F6InterComm
{
	/// <summary>
	/// Business Class SourceConfiguration provides encapsulation for 
	/// the SourceConfiguration element type.
	/// </summary>
	/// <history>
	/// </history>
	/// <remarks>
	/// Class: SourceConfiguration 
	/// ChildClasses   : 
	/// MasterClass    : 
	/// Garbage Collect: GC Clean
	/// </remarks>
	[Serializable]
	public class SourceConfiguration
	{
		#region Constructor
		#endregion

		#region Private Members

		private string					_SourceLabel;
		/// <summary>
		/// SourceRange and ConfiguredRange are kept apart: ConfiguredRange is written afterwards
		/// through SetConfiguratedRange, keyed by label.
		/// </summary>
		private Int32					_SourceRange;
		private Int32					_ConfiguredRange;
		/// <summary>
		/// Set through SetConfiguratedResolution, keyed by label, like ConfiguredRange.
		/// </summary>
		private Int32					_ConfiguredResolution;
		private ObsaroColF6000Constants.F6xRangeACOrDC	_ACOrDCSource;
		private bool					_UseBaseFrequency;
		private bool					_IsPreset;
		/// <summary>
		/// An integer, unlike the double amplitudes held in SourceStateValues.
		/// </summary>
		private Int32					_SourceAmplitude;

		#endregion
		#region Properties

		/// <summary>
		/// Gets and Sets the SourceLabel property
		/// </summary>
		public string SourceLabel
		{
			get { return this._SourceLabel; }
			set { this._SourceLabel = value; }		
		}
		/// <summary>
		/// Gets and Sets the SourceRange property
		/// </summary>
		public Int32 SourceRange
		{
			get { return this._SourceRange; }
			set { this._SourceRange = value; }		
		}
		/// <summary>
		/// Gets and Sets the ACOrDCSource property
		/// </summary>
		public ObsaroColF6000Constants.F6xRangeACOrDC ACOrDCSource
		{
			get { return this._ACOrDCSource; }
			set { this._ACOrDCSource = value; }		
		}
		/// <summary>
		/// Gets and Sets the UseBaseFrequency property
		/// </summary>
		public bool UseBaseFrequency
		{
			get { return this._UseBaseFrequency; }
			set { this._UseBaseFrequency = value; }		
		}
		/// <summary>
		/// Gets and Sets the IsPreset property
		/// </summary>
		public bool IsPreset
		{
			get { return this._IsPreset; }
			set { this._IsPreset = value; }		
		}
		/// <summary>
		/// Gets and Sets the ConfiguredRange property
		/// </summary>
		public Int32 ConfiguredRange
		{
			get { return this._ConfiguredRange; }
			set { this._ConfiguredRange = value; }		
		}
		/// <summary>
		/// Gets and Sets the ConfiguredResolution property
		/// </summary>
		public Int32 ConfiguredResolution
		{
			get { return this._ConfiguredResolution; }
			set { this._ConfiguredResolution = value; }		
		}
		/// <summary>
		/// Gets and Sets the SourceAmplitude property
		/// </summary>
		public Int32 SourceAmplitude
		{
			get { return this._SourceAmplitude; }
			set { this._SourceAmplitude = value; }		
		}


		#endregion
		#region Parent Accessors

		#endregion
	}
}
