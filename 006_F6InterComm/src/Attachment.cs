using System;
using System.Xml.Serialization;

namespace F6InterComm
{
	/// <summary>
	///		An attachment may be attached to a Notebook.
	/// </summary>
	public class Attachment : BusinessBase
	{
		private string _Path = String.Empty;

		/// <summary>
		///		Path to attachment.
		/// </summary>
		[XmlAttribute]
		public string Path
		{
			get { return _Path; }
			set { _Path = value; }
		}

		/// <summary>
		///		Notebook to which the attachment belongs.
		/// </summary>
		[XmlIgnore]
		public Notebook Notebook
		{
			// This throws InvalidCastException if the parent is not a Notebook.
			get { return (Notebook)_Parent; }
			set { _Parent = value; }
		}
	}
}
