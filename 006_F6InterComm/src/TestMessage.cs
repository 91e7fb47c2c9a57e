using System;
using System.Xml.Serialization;

namespace F6InterComm
{
	/// <summary>
	/// One message logged against a test object while the test was built or run.
	/// </summary>
	public class TestMessage : BusinessBase
	{
		[XmlAttribute]
		public ESeverity Severity { get; set; }

		[XmlAttribute]
		public string ExceptionMessageText { get; set; }

		[XmlAttribute]
		public string FieldName { get; set; }

		[XmlAttribute]
		public Guid AssociatedObject { get; set; }

		[XmlAttribute]
		public EStatus Status { get; set; }

		[XmlAttribute]
		public DateTime TimeStamp { get; set; }
	}
}
