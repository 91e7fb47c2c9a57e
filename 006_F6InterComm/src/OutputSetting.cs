/*
 * Keeps a serializable, typed list of labelled on/off output settings to send to the F6x relay.
 * Callers find a setting or switch it on or off by its label. An unknown label is logged through
 * log4net and then raises an exception.
 */
using System;
using System.Collections;
using log4net;
using System.Reflection;

namespace F6InterComm
{
	/// <summary>
	/// Class containing the settings to be sent to the F6x relay
	/// </summary>
	/// 
	[Serializable()]
	public class F6xOutputSetting
	{
	private string _OutputLabel;
	private bool _OutputOn;

		public F6xOutputSetting()
		{
		}
		public string OutputLabel
		{
			get{ return _OutputLabel; }
			set{ _OutputLabel = value; }
		}
		public bool OutputOn
		{
			get{ return _OutputOn; }
			set{ _OutputOn = value; }
		}
	}
	[Serializable()]
	public class OutputSettingCollection : System.Collections.CollectionBase  
	{
		public OutputSettingCollection()
		{
		}
		public F6xOutputSetting this[int index]  
		{
			get  
			{
				return( (F6xOutputSetting) List[index] );
			}
			set  
			{
				List[index] = value;
			}
		}

		public int Add(F6xOutputSetting newF6xOutputSetting)
		{
			return ( List.Add( newF6xOutputSetting ) );
		}
		
		public void Insert( int index, F6xOutputSetting newF6xOutputSetting)
		{
			List.Insert( index, newF6xOutputSetting );
		}

		public void Remove( F6xOutputSetting f6xOutputSetting )
		{
			List.Remove( f6xOutputSetting );
		}

		public bool Contains( F6xOutputSetting testF6xOutputSetting )
		{
			return List.Contains(  testF6xOutputSetting );
		}

		/// <summary>
		/// Linear search returns the first setting whose label equals outputLabel by string value.
		/// If none matches, the error is logged and an ArgumentException is thrown, so this never
		/// returns null.
		/// </summary>
		public F6xOutputSetting GetOutputSetting(string outputLabel)
		{
			foreach(F6xOutputSetting oSetting in this)
			{
				if(oSetting.OutputLabel==outputLabel) return oSetting;
			}
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			string str = "Error";
			ArgumentException ex = new ArgumentException(str);
			log.Error(ex.ToString());
			throw ex;
		}
		public void SetOutputOn(string outputLabel,bool outputOn)
		{
			// An absent label throws through GetOutputSetting, so no setting is ever created here
			// for an unknown label.
			GetOutputSetting(outputLabel).OutputOn = outputOn;
		}
	}
}
