/*
 * A labelled state of a test that holds its transitions. The transitions are serialized as
 * transition elements and listed among Children, so the post-deserialization walk reaches them
 * with this state as parent.
 */
namespace F6InterComm
{
    using System;
    using System.Xml.Serialization;

    public class State : LabelledBusinessBase
    {
        protected StateTransitionCollection m_cTransitions =
                new StateTransitionCollection();

        [XmlElement("transition")]
        public StateTransitionCollection Transitions
        {
            get
            {
                return this.m_cTransitions;
            }
            set
            {
                this.m_cTransitions = value;
            }
        }

        [XmlIgnore]
        public TestBase ParentTest
        {
            get
            {
                return (TestBase) _Parent;
            }
            set
            {
                _Parent = value;
            }
        }

        /// <summary>
        /// Recomputed on every read from the parent test's States list; ParentTest must be set
        /// first.
        /// </summary>
        public int Index
        {
            get
            {
                return this.ParentTest.States.IndexOf(this);
            }
        }

        /// <summary>
        /// Defaults to the state's own position; subclasses can override it.
        /// </summary>
        public virtual int RecordingTriggerIndex
        {
            get
            {
                return this.Index;
            }
        }
        
        public string Description
        {
            get
            {
                return string.Format("{0} ({1})", "error", this.Label);
            }
        }

        [XmlIgnore]
        public override object[] Children
        {
            get
            {
                // Chains onto the base list, so any base children come first.
                return AddChildren(
                    base.Children,
                    this.m_cTransitions);
            }
        }
    }
}
