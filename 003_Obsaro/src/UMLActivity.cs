using System.Collections.Generic;

namespace Obsaro
{
    /// <summary>
    /// The activities of a UML sequence file (.tsq), in file order, as frmUMLTool reads and runs
    /// them.
    /// </summary>
    public class Activities
    {
        public List<Activity> ActivityCollection = new List<Activity>();
    }

    /// <summary>
    /// One activity block: START, END, GET, SET or DECISION. Process is 0 until the block has
    /// been handled, then -1.
    /// </summary>
    public class Activity
    {
        public int SeqNo;
        public string Type;
        public int Process;
        public ActivityProperties ActivityProperty;
        public ConnectedNodes ActivityConnectedNodes;
    }

    /// <summary>
    /// The attributes of an activity's Properties element.
    /// </summary>
    public class ActivityProperties
    {
        public int ActivitySeqNo;
        public string Mode;
        public string Owner;
        public string Result;
        public string Timestamp;
        public string Title;
        public string Variable;
        public string DataType;
        public string Operator;
        public string Source1;
        public string Source2;
        public string Source1Type;
        public string Source2Type;
        public string Value;
    }

    /// <summary>
    /// The activities an activity passes control to.
    /// </summary>
    public class ConnectedNodes
    {
        public int ParentActivity;
        public List<ConnectedActivity> ChildActivities = new List<ConnectedActivity>();
    }

    /// <summary>
    /// One connection: the target's SeqNo, and for a decision the Case ("Success" or "Failed")
    /// that takes it.
    /// </summary>
    public class ConnectedActivity
    {
        public int SeqNo;
        public string Case;
        public string Type;
    }
}
