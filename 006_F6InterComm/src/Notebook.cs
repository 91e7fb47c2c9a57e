using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace F6InterComm
{
    /// <summary>
    /// Description: Encapsulates the operation of the element element type.
    /// Date Created: 5/04/2005
    /// </summary>
    public class Notebook : BusinessBase
    {
        #region Properties

        /// <summary>
        /// Starts as an empty string, never null.
        /// </summary>
        private string _Text = string.Empty;
        /// <summary>
        /// ChildNote text
        /// </summary>
        [XmlAttribute()]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }


        #endregion

        #region Parent Accessors
        /// <summary>
        /// Parent Test object
        /// </summary>
        [XmlIgnore()]
        public TestBase ParentTest
        {
            get { return (TestBase)this._Parent; }
            set { this._Parent = value; }
        }

        #endregion

        #region Child accessors
		/// <summary>
		/// The collection instance is never replaced. The setter copies into it, so references held
		/// elsewhere stay valid.
		/// </summary>
		private AttachmentCollection _Attachment = new AttachmentCollection();
        /// <summary>
        /// Attachments  for this notebook
        /// </summary>
        [XmlElement("Attachment")]
        public AttachmentCollection Attachments
        {
            get { return _Attachment; }
            set
            {
                // Clearing before AddRange makes this a replace, not an append.
                _Attachment.Clear();
                _Attachment.AddRange(value);
            }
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
				// Attachments are listed as a child for generic tree walks.
				return AddChildren(base.Children,
					new object[] { 
						_Attachment, 
					});
			}
		}
        #endregion
    }
}
