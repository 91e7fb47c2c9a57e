using System;
using System.Xml.Serialization;
using F6InterComm;

namespace F6InterComm
{
    /// <summary>
    /// an abstract object that describes meta data for a recorder object
    /// </summary>
    public abstract class RecordingTrigger : F6InterComm.BusinessBase
    {

        /// <summary>
        /// retrieves the recorder's trigger type
        /// </summary>
        public abstract ERecordingTrigger RecordingTriggerType
        {
            get;
        }

        #region Xml Persistence Section
        [XmlIgnore]
        public RecordingModel ParentModel
        {
            // The cast throws if the parent was set to anything other than a RecordingModel.
            get { return (RecordingModel)_Parent; }
            set { _Parent = value; }
        }
        #endregion
    }

    /// <summary>
    /// a class that describes the metadata for a button trigger
    /// </summary>
    public class RecordingTriggerImmediate : RecordingTrigger
    {
        public override ERecordingTrigger RecordingTriggerType
        {
            get { return ERecordingTrigger.Immediate; }
        }
    }

    /// <summary>
    /// a class that describes the metadata for a state trigger
    /// </summary>
    public class RecordingTriggerState : RecordingTrigger
    {
        #region Member Variable Section
        private System.Guid m_oStateId = System.Guid.Empty;
        private State m_oState;
        #endregion

        #region Property Accessor Section
        /// <summary>
        /// retrieves the trigger type
        /// </summary>
        public override ERecordingTrigger RecordingTriggerType
        {
            get { return ERecordingTrigger.State; }
        }

        [XmlIgnore]
        public State State
        {
            get { return m_oState; }
            set 
            { 
                m_oState = value; 
                // Setting the state also sets the id, and a null state sets Guid.Empty, so the two
                // never disagree.
                m_oStateId = (value==null)?System.Guid.Empty:value.Id;
            }
        }

        [XmlAttribute]
        public System.Guid StateId
        {
            get { return m_oStateId; }
            // Setting only the id leaves State unchanged until it is looked up again after
            // deserialization.
            set { m_oStateId = value; }
        }
        #endregion

        #region xml persistence section
        public override void PostProcessDeserialization(BusinessBase oRoot, BusinessBase oParent)
        {
            // make sure to do the base's code
            base.PostProcessDeserialization (oRoot, oParent);

            // retrieve the state from the parent's parent
            TestBase parentTest = ((RecordingModel)oParent).ParentTest;
            // Reads the id back from XML and finds the state again in the owning test; the oParent
            // cast throws unless the parent is a RecordingModel.
            this.State = parentTest.FindState ( this.StateId );
        }
        #endregion
    }

    /// <summary>
    /// A class that describes the meta data of source threshold trigger
    /// </summary>
    public class RecordingTriggerSource : RecordingTrigger
    {
        #region Member Variable Section
        private System.Guid m_oSourceId = System.Guid.Empty;
        private Source m_oSource;
        private int m_iTriggerThreshold;
        #endregion

        #region Property Accessor Section
        /// <summary>
        /// retrieves the recording trigger type
        /// </summary>
        public override ERecordingTrigger RecordingTriggerType
        {
            get { return ERecordingTrigger.Source; }
        }

        /// <summary>
        /// Retrieves/sets the source of the recording trigger
        /// </summary>
        [XmlIgnore]
        public Source Source
        {
            get { return m_oSource; }
            set 
            { 
                m_oSource = value; 
                // A null source clears the stored id to Guid.Empty.
                m_oSourceId = (value==null)?System.Guid.Empty:value.Id;
            }
        }

        /// <summary>
        /// retrieves/sets the source Id (serialization)
        /// </summary>
        [XmlAttribute]
        public System.Guid SourceId
        {
            get { return m_oSourceId; }
            set { m_oSourceId = value; }
        }

        /// <summary>
        /// retrieves/sets the percentage for the source to step above
        /// to signal the recording to trigger.
        /// </summary>
        [XmlAttribute("trigger-threshold-percent")]
        public int TriggerThreshold
        {
            get { return m_iTriggerThreshold; }
            set { m_iTriggerThreshold = value; }
        }
        #endregion

        #region xml persistence section
        public override void PostProcessDeserialization(BusinessBase oRoot, BusinessBase oParent)
        {
            // make sure to perform the base code first
            base.PostProcessDeserialization (oRoot, oParent);

            // retrieve the source from the parent recording model's parent test
            TestBase t = ((RecordingModel)oParent).ParentTest;
            // The source is looked up by Guid in the test that owns the parent RecordingModel.
            this.Source = t.FindSource(this.SourceId);
        }
        #endregion
    }

    /// <summary>
    /// A abstract class that describes meta data of a Wired Input trigger
    /// </summary>
    public abstract class RecordingTriggerWiredInput : RecordingTrigger
    {
        #region Member Variable Section
        private System.Guid m_oWiredInputId = System.Guid.Empty;
        private WiredInput m_oWiredInput;
        #endregion

        #region Property Accessor Section
        /// <summary>
        /// retrieves/sets the wired input associated with the 
        /// recording trigger source
        /// </summary>
        [XmlIgnore]
        public WiredInput WiredInput
        {
            get { return m_oWiredInput; }
            set 
            { 
                m_oWiredInput = value; 
                // A null input clears the stored id to Guid.Empty.
                m_oWiredInputId = (value==null)?System.Guid.Empty:value.Id;
            }
        }

        /// <summary>
        /// Retrieves/sets the wired input guid for serialization
        /// </summary>
        [XmlAttribute]
        public System.Guid WiredInputId
        {
            get { return m_oWiredInputId; }
            set { m_oWiredInputId = value; }
        }
        #endregion

        #region xml persistence section
        public override void PostProcessDeserialization(BusinessBase oRoot, BusinessBase oParent)
        {
            // make sure to perform the base code first
            base.PostProcessDeserialization (oRoot, oParent);

            // retrieve the wired input from the parent recording model's parent test
            TestBase t = ((RecordingModel)oParent).ParentTest;
            // Finds the wired input again by its stored Guid after loading.
            this.WiredInput = t.FindWiredInput(this.WiredInputId);
        }
        #endregion
    }

    /// <summary>
    /// a class that describes the meta data for an analog wired input trigger
    /// </summary>
    public class RecordingTriggerAnalog : RecordingTriggerWiredInput
    {
        #region Member Variable Section
        private int m_iTriggerThreshold;
        #endregion

        #region Property Accessor Section
        public override ERecordingTrigger RecordingTriggerType
        {
            get { return ERecordingTrigger.Analog; }
        }

        /// <summary>
        /// retrieves/sets the percentage for the Analog trigger
        /// </summary>
        [XmlAttribute("trigger-threshold-percent")]
        public int TriggerThreshold
        {
            set { m_iTriggerThreshold = value; }
            get { return m_iTriggerThreshold; }
        }
        #endregion
    }

    /// <summary>
    /// a class that describes the meta data for a digital wired input trigger
    /// </summary>
    public class RecordingTriggerDigital : RecordingTriggerWiredInput
    {
        #region Member Variable Section
        private ETriggerEvent m_eTriggerTransition;
        #endregion

        #region Property Accessor Section
        public override ERecordingTrigger RecordingTriggerType
        {
            get { return ERecordingTrigger.Digital; }
        }

        /// <summary>
        /// retrieves/sets the event for the digital wired input trigger
        /// </summary>
        [XmlAttribute("trigger-transition")]
        public ETriggerEvent TriggerTransition
        {
            get
            {
                return m_eTriggerTransition;
            }
            set
            {
                m_eTriggerTransition = value;
            }
        }
        #endregion
    }
}
