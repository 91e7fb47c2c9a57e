using System;


namespace F6InterComm
{
	/// <summary>
	/// The dispatcher base class.
	/// </summary>
	public class DispatcherBase
	{
		#region Events

		public event EventHandler ModelChanged;

		#endregion Events

		#region Public Methods

		public virtual void NotifyModelChanged()   
		{
			// ModelChanged is raised with null event arguments.
			if (ModelChanged!=null)
				ModelChanged(this, null);
		} // NotifyModelChanged

		#endregion Public Methods

	} // DispatcherBase
} // F6InterComm
