/*
 * Hosts an external editor in the Editor tab and runs activity sequences read from an XML sequence
 * file against runtime tags. The Start Process click calls loadSeqFile, which turns each Activity
 * element into an Activity object through fillActivities, fillProperties and fillConnectedNode.
 * dataProcess then walks that list. loadActivity executes GET, SET and DECISION activities,
 * recursively follows connected nodes by sequence number, and marks handled activities so they do
 * not run twice. Read values and decision operands pass between calls through shared fields, and
 * every outcome is appended to the log box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Syncfusion.Windows.Forms.Tools;
using System.ComponentModel;

namespace Obsaro
{
    /// <summary>
    /// Form level class contains UI for accessibility of UML tool
    /// </summary>
    public partial class frmUMLTool : Form
    {
        /// <summary>
        /// Shared state supplied by the caller; supplies the current file path, the editor-loaded
        /// flag, leaf lookup and the runtime config helper used for tag reads and writes.
        /// </summary>
        private GlobalVariables m_GlobalVars;
        /// <summary>
        /// Replaced wholesale by loadSeqFile; loadActivity indexes its list with SeqNo - 1, so
        /// sequence numbers must equal list positions counted from 1.
        /// </summary>
        private Activities activityCollection;
        /// <summary>
        /// Holds the current file path wrapped in quotes with a leading space, ready to pass as the
        /// hosted editor's argument.
        /// </summary>
        private string strFileName;
        /// <summary>
        /// Receives the handle that HostApp outputs.
        /// </summary>
        private IntPtr intPtr;
        /// <summary>
        /// Set by a START activity and cleared by END; while it is false, loadActivity returns at
        /// once, so activities before START do nothing.
        /// </summary>
        private bool UMLProcessStarted;
        /// <summary>
        /// Last leaf looked up; overwritten by both loadActivity and loadDecision.
        /// </summary>
        private LEAF _leaf;
        private LEAF _Source;
        /// <summary>
        /// Return code of the latest ReadTagValue or WriteValueToServer call; a GET treats nonzero
        /// as success, while a SET treats zero as success.
        /// </summary>
        private int lReslt;
        /// <summary>
        /// Left operand of decision comparisons and the value logged after a GET; it carries over
        /// between activities, since a failed read or a missing leaf leaves it unchanged.
        /// </summary>
        private string _ResultValue = "";
        private string _PrevValue = "";
        /// <summary>
        /// Result of the most recent GET, reset to empty when the read returns zero; decisions use
        /// it for any source whose type is neither Variable nor Manual.
        /// </summary>
        private string _ActivityResult = "";

        /// <summary>
        /// Constructor initialize form of the class
        /// </summary>
        /// <param name="GlobalVars"></param>
        public frmUMLTool(GlobalVariables GlobalVars)
        {
            // The fields are set before InitializeComponent, so they are ready before any
            // designer-wired event can fire.
            strFileName = "";
            intPtr = new IntPtr();
            InitializeComponent();
            this.activityCollection = new Activities();
            m_GlobalVars = GlobalVars;

        }

        /// <summary>
        /// RemoveAppContainerControl function used provide Remove stand alone exe Control
        /// </summary>
        public void RemoveAppContainerControl()
        {
            // Any failure while removing the hosted control is only logged and is not rethrown to
            // the caller.
            try
            {
                if (this.tabPageEditor.Controls.Count > 0)
                {
                    // The lookup uses the name that loadUMLApp gives the container, so other
                    // controls on the Editor tab are left in place.
                    if (this.tabPageEditor.Controls.ContainsKey("appUMLEditor"))
                    {
                        Control cntrl = this.tabPageEditor.Controls["appUMLEditor"];
                        this.tabPageEditor.Controls.Remove(cntrl);
                        // The control is detached first and then disposed, so the hosted editor's
                        // resources are released; the log box is cleared along with it.
                        cntrl.Dispose();
                        cntrl = null;
                        this.umlLogWindow.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// loadUMLApp triggered on UML Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmUMLTool_Load(object sender, EventArgs e)
        {
            // loadUMLApp sets this flag after hosting succeeds, so later loads of the form do not
            // start a second editor.
            if (!m_GlobalVars._UMLFileloaded)
            {
                this.loadUMLApp();
            }
        }

        /// <summary>
        /// loadUMLApp function  used to load UML Editor exe and to assign control
        /// </summary>
        public void loadUMLApp()
        {
            try
            {
                // Any earlier container is removed first, so at most one appUMLEditor control sits
                // on the tab at a time.
                RemoveAppContainerControl();
                string strAppHomeLocation = Application.StartupPath + "\\UML_Tool";
                ApplicationContainer umlcontainer = new ApplicationContainer();
                // This name must match the key that RemoveAppContainerControl searches for.
                umlcontainer.Name = "appUMLEditor";
                umlcontainer.Dock = System.Windows.Forms.DockStyle.Fill;
                this.strFileName = m_GlobalVars._CurrentFilePath;
                // Quoting keeps a path with spaces as one argument, for example my model.xml
                // becomes  "my model.xml" with the leading space.
                this.strFileName = " \"" + this.strFileName + "\"";
                // HostApp is given the jar path and the quoted file argument, and it outputs a
                // handle into intPtr.
                umlcontainer.HostApp(strAppHomeLocation + "\\SNAPSHOT.jar", strFileName, out intPtr);
                this.tabPageEditor.Controls.Add(umlcontainer);
                // The flag is set only after hosting succeeds; if an exception occurs, the flag
                // stays false, so the next form load tries again.
                m_GlobalVars._UMLFileloaded = true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// clearApp function used to clear app control
        /// </summary>
        public void clearApp()
        {
            RemoveAppContainerControl();
        }

        /// <summary>
        /// btnStartProcess_Click function used to load tsq into UML Activity structure after button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartProcess_Click(object sender, EventArgs e)
        {
            // An exception in parsing or processing is logged, and the success message is then not
            // shown.
            try
            {
                string tsqfile = "C:\\Users\\user\\Desktop\\sequence01.tsq";
                // Parsing must come first, because dataProcess walks the collection that
                // loadSeqFile fills.
                loadSeqFile(tsqfile);
                dataProcess();
                MessageBox.Show("Process completed successfully", "UML Tool",
               MessageBoxButtons.OK,
               MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #region dataManipulations

        /// <summary>
        /// dataProcess function used to process UML Activity block based on ActivityType
        /// </summary>
        private void dataProcess()
        {
            // The log is reset on every run, so only the latest run's entries appear.
            this.umlLogWindow.Text = " ------------- UML Data Process Logging -------------  \n  \n";
            // Activities are visited in list order; because loadActivity also recurses into
            // connected nodes, the Process flag is what stops those nodes from running again when
            // this loop reaches them.
            foreach (Activity _SeqActivity in this.activityCollection.ActivityCollection)
            {

                // START only sets the flag and then falls through to loadActivity, so the
                // activities connected to START run from there.
                if (_SeqActivity.Type == "START")
                {
                    this.UMLProcessStarted = true;
                    this.umlLogWindow.Text = this.umlLogWindow.Text + "\n Activity Seq.No: " + _SeqActivity.SeqNo + " Start process...\n";
                }
                // END clears the flag and breaks out, so END's connected nodes and every activity
                // listed after it are never run.
                if (_SeqActivity.Type == "END")
                {
                    this.UMLProcessStarted = false;
                    this.umlLogWindow.Text = this.umlLogWindow.Text + "\n Activity Seq.No: " + _SeqActivity.SeqNo + " Stop process...\n"; 
                    break;
                }

                loadActivity(_SeqActivity);
            }
        }

        /// <summary>
        /// loadActivity function used run activity in sequence wise based on activity type
        /// </summary>
        /// <param name="_Activity">Input activity to for identify for process</param>
        private void loadActivity(Activity _Activity)
        {
            // Stays false unless this is a DECISION that has properties; it chooses the Success or
            // Failed branch below.
            bool bResltDecision = false;

            if (!UMLProcessStarted)
                return;

            // A Process value of -1 means the activity was already run or was suppressed by a
            // decision; it is set before the work starts, so a connection that loops back to this
            // activity returns at once.
            if (_Activity.Process == -1)
                return;
           
            // Only activities that have properties are marked as processed, so an activity without
            // properties is walked again each time it is reached.
            if (_Activity.ActivityProperty != null)
            {
                _Activity.Process = -1;
                ActivityProperties activityProperties = _Activity.ActivityProperty;
                if (_Activity.Type == "DECISION")
                {
                    this.umlLogWindow.Text = this.umlLogWindow.Text + "\n" + "Activity Seq.No: " + activityProperties.ActivitySeqNo + "  " + activityProperties.Title;
                    bResltDecision = loadDecision(activityProperties);
                }
                // A GET runs only with Mode Read and a SET only with Mode Write; any other
                // combination does nothing here.
                if (activityProperties.Mode == "Read" && _Activity.Type == "GET")
                {
                    this._leaf = m_GlobalVars.GetAssignedLeafItem(activityProperties.Variable, m_GlobalVars);
                    if (this._leaf != null)
                    {
                        lReslt = m_GlobalVars.m_RuntimeConfigHelper.ReadTagValue(_leaf);
                        if (lReslt != 0)
                        {
                            // A nonzero read code counts as success; the value comes from the
                            // first entry of _parentDAForRptItem and is stored both as the
                            // decision operand and as the last activity result.
                            this._ResultValue = this._ActivityResult = this._leaf._parentDAForRptItem[0].DefaultValue.ToString();
                        }
                        else
                            this._ActivityResult = "";

                        // After a failed read, this logs whatever _ResultValue held from an
                        // earlier activity.
                        this.umlLogWindow.Text = this.umlLogWindow.Text + "\n" + "Activity Seq.No: " + activityProperties.ActivitySeqNo + "  " + activityProperties.Title + "\n" +
                        "Result : " + this._ResultValue;
                    }
                    else
                    {
                        this.umlLogWindow.Text = this.umlLogWindow.Text + "\n" + "Activity Seq.No: " + activityProperties.ActivitySeqNo + "  " + activityProperties.Title + "\n" +
                        "Result : Not found leaf " + activityProperties.Variable;
                    }
                }
                else if (activityProperties.Mode == "Write" && _Activity.Type == "SET")
                {
                    this._leaf = m_GlobalVars.GetAssignedLeafItem(activityProperties.Variable, m_GlobalVars);
                    if (this._leaf != null)
                    {
                        // The value is placed on the leaf first, because WriteValueToServer takes
                        // only the leaf.
                        this._leaf.DefaultValue = activityProperties.Value;
                        lReslt = m_GlobalVars.m_RuntimeConfigHelper.WriteValueToServer(this._leaf, false);
                        // Here zero means success, which is the opposite of the read check in the
                        // GET branch.
                        if (lReslt == 0)
                        {
                            this.umlLogWindow.Text = this.umlLogWindow.Text + "\n" + "Activity Seq.No: " + activityProperties.ActivitySeqNo + "  " + activityProperties.Title + "\n" +
                            "Result : Write values to server successfully";
                        }
                        else
                        {
                            this.umlLogWindow.Text = this.umlLogWindow.Text + "\n" + "Activity Seq.No: " + activityProperties.ActivitySeqNo + "  " + activityProperties.Title + "\n" +
                               "Result : Found an issue while writing value to server";
                        }
                    }
                    else
                    {
                        this.umlLogWindow.Text = this.umlLogWindow.Text + "\n" + "Activity Seq.No: " + activityProperties.ActivitySeqNo + "  " + activityProperties.Title + "\n" +
                        "Result : Not found leaf " + activityProperties.Variable;
                    }
                }
            }

            if (_Activity.ActivityConnectedNodes != null)
            {
                // A decision follows only one branch: the first child whose Case is Success when
                // the result is true, or Failed when it is false.
                if (_Activity.Type == "DECISION")
                {
                    foreach (ConnectedActivity item in _Activity.ActivityConnectedNodes.ChildActivities)
                    {
                        if (bResltDecision && item.Case == "Success")
                        {
                            // SeqNo is 1-based, so SeqNo 5 maps to list index 4.
                            loadActivity(activityCollection.ActivityCollection[item.SeqNo - 1]);
                            break;
                        }

                        if (!bResltDecision && item.Case == "Failed")
                        {
                            loadActivity(activityCollection.ActivityCollection[item.SeqNo - 1]);
                            break;
                        }
                    }

                    // Every child of the decision, including the branch not taken, is then marked
                    // -1, so when dataProcess reaches the untaken branch in list order it is
                    // skipped.
                    foreach (ConnectedActivity item in _Activity.ActivityConnectedNodes.ChildActivities)
                    {
                        activityCollection.ActivityCollection[item.SeqNo - 1].Process = -1;
                    }
                }
                else
                {
                    // A non-decision activity follows all of its children in order, depth first.
                    foreach (ConnectedActivity item in _Activity.ActivityConnectedNodes.ChildActivities)
                    {
                        loadActivity(activityCollection.ActivityCollection[item.SeqNo - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// loadDecision function used for create decision block and return success or failure result based on opertional
        /// </summary>
        /// <param name="_Properties">Input properties of node</param>
        /// <returns>Bool deicion success or failure</returns>
        private bool loadDecision(ActivityProperties _Properties)
        {
            // Stays false and is returned when no DataType and Operator pair below matches.
            bool bReslt = false;
            string strUMLComparer = "";

            // Source1 is resolved into _ResultValue: Variable reads the tag now, Manual uses the
            // literal text, and any other type uses the last GET result.
            if (_Properties.Source1Type == "Variable")
            {
                _leaf = m_GlobalVars.GetAssignedLeafItem(_Properties.Source1, m_GlobalVars);
                if (_leaf != null)
                {
                _leaf._bConfiguredUML = true;
                lReslt = m_GlobalVars.m_RuntimeConfigHelper.ReadTagValue(_leaf);
                // If the leaf is missing or _parentDAForRptItem is null, _ResultValue keeps its
                // earlier value.
                if (_leaf._parentDAForRptItem != null)
                    this._ResultValue = _leaf._parentDAForRptItem[0].DefaultValue.ToString();
                }
            }
            else if (_Properties.Source1Type == "Manual")
            {
                this._ResultValue = _Properties.Source1;
            }
            else
            {
                this._ResultValue = _ActivityResult;
            }

            // Source2 is resolved the same way into strUMLComparer, which stays empty if a
            // Variable leaf cannot be found.
            if (_Properties.Source2Type == "Variable")
            {
                _leaf = m_GlobalVars.GetAssignedLeafItem(_Properties.Source2, m_GlobalVars);
                if (_leaf != null)
                {
                _leaf._bConfiguredUML = true;
                lReslt = m_GlobalVars.m_RuntimeConfigHelper.ReadTagValue(_leaf);
                if (_leaf._parentDAForRptItem != null)
                    strUMLComparer = _leaf._parentDAForRptItem[0].DefaultValue.ToString();
                }
            }
            else if (_Properties.Source2Type == "Manual")
            {
                strUMLComparer = _Properties.Source2;
            }
            else
            {
                strUMLComparer = _ActivityResult;
            }

            // Boolean and String support only == and !=, while Double and Integer also support
            // ordering; for example, Integer with > on "12" and "7" returns true. Text that
            // Convert cannot parse throws, and that exception reaches the click handler's catch.
            if (_Properties.DataType == "Boolean")
            {
                if (_Properties.Operator == "==")
                {
                    if (Convert.ToBoolean(this._ResultValue) == Convert.ToBoolean(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == "!=")
                {
                    if (Convert.ToBoolean(this._ResultValue) != Convert.ToBoolean(strUMLComparer))
                        return true;
                    else
                        return false;
                }
            }
            else if (_Properties.DataType == "String")
            {
                if (_Properties.Operator == "==")
                {
                    // Plain string equality is ordinal and case-sensitive, so "On" does not equal
                    // "on".
                    if (this._ResultValue == strUMLComparer)
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == "!=")
                {
                    if (this._ResultValue != strUMLComparer)
                        return true;
                    else
                        return false;
                }
            }
            else if (_Properties.DataType == "Double")
            {
                if (_Properties.Operator == "==")
                {
                    if (Convert.ToDouble(this._ResultValue) == Convert.ToDouble(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == "!=")
                {
                    if (Convert.ToDouble(this._ResultValue) != Convert.ToDouble(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == ">")
                {
                    if (Convert.ToDouble(this._ResultValue) > Convert.ToDouble(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == "<")
                {
                    if (Convert.ToDouble(this._ResultValue) < Convert.ToDouble(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == "<=")
                {
                    if (Convert.ToDouble(this._ResultValue) <= Convert.ToDouble(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == ">=")
                {
                    if (Convert.ToDouble(this._ResultValue) >= Convert.ToDouble(strUMLComparer))
                        return true;
                    else
                        return false;
                }
            }
            else if (_Properties.DataType == "Integer")
            {
                if (_Properties.Operator == "==")
                {
                    // Convert.ToInt32 rejects text with a fraction, so "12.5" throws here instead
                    // of rounding.
                    if (Convert.ToInt32(this._ResultValue) == Convert.ToInt32(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == "!=")
                {
                    if (Convert.ToInt32(this._ResultValue) != Convert.ToInt32(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == ">")
                {
                    if (Convert.ToInt32(this._ResultValue) > Convert.ToInt32(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == "<")
                {
                    if (Convert.ToInt32(this._ResultValue) < Convert.ToInt32(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == "<=")
                {
                    if (Convert.ToInt32(this._ResultValue) <= Convert.ToInt32(strUMLComparer))
                        return true;
                    else
                        return false;
                }
                else if (_Properties.Operator == ">=")
                {
                    if (Convert.ToInt32(this._ResultValue) >= Convert.ToInt32(strUMLComparer))
                        return true;
                    else
                        return false;
                }
            }
            // Reached only when the DataType or Operator is not recognised, for example > used
            // with String.
            return bReslt;
        }

        #endregion

        #region XML Parsing

        /// <summary>
        /// loadSeqFile Function used to load the sequence file 
        /// </summary>
        /// <param name="lFilePath">Input sequence file path</param>
        private void loadSeqFile(string lFilePath)
        {
            // A fresh list is built and assigned only at the end, so a parse failure leaves the
            // previous collection in place.
            List<Activity> activityList = new List<Activity>();
            XmlDocument domDoc = new XmlDocument();
            //Loading the xml file by giving the path to the xml file
            domDoc.Load(lFilePath);
            //Getting all the XMLNodes with the given NodeName..
            XmlNodeList transactionNodes = domDoc.SelectNodes("/*[local-name()='Activities']/*[local-name()='Activity']");
            // The query uses local-name(), so namespace prefixes do not matter; activities are
            // added in document order, and that order sets the positions used as SeqNo - 1.
            for (int Index = 0; Index < transactionNodes.Count; Index++)
            {
                activityList.Add(fillActivities(transactionNodes[Index]));
            }
            activityCollection.ActivityCollection = activityList;
        }

        /// <summary>
        /// fillActivities function used load Activity nodes to Activity class structure
        /// </summary>
        /// <param name="ActivityNode">Input Activity node</param>
        /// <returns>Activity class structue form input node</returns>
        private Activity fillActivities(XmlNode ActivityNode)
        {
            Activity activity = new Activity();
            // SeqNo and Type are read without null checks, so an Activity element missing either
            // attribute throws and aborts the whole load.
            activity.SeqNo = Convert.ToInt32(ActivityNode.Attributes["SeqNo"].Value);
            activity.Type = ActivityNode.Attributes["Type"].Value;
            // Every activity starts unprocessed; loadActivity later sets -1.
            activity.Process = 0;
            for (int i = 0; i < ActivityNode.ChildNodes.Count; i++)
            {
                XmlNode childNode = ActivityNode.ChildNodes[i];
                // Properties are taken only when they have attributes, and ConnectedNodes only
                // when they have children; if either element repeats, the last one wins.
                if (childNode.Name == "Properties" && childNode.Attributes.Count > 0)
                {
                    //creat a object instance and assign values from the parsed node
                    activity.ActivityProperty = fillProperties(childNode, activity.SeqNo);
                }
                else if (childNode.Name == "ConnectedNodes" && childNode.ChildNodes.Count > 0)
                {
                    //creat a object instance and assign values from the parsed node
                    activity.ActivityConnectedNodes = fillConnectedNode(childNode, activity.SeqNo);
                }
            }
            return activity;
        }

        /// <summary>
        /// fillConnectedNode function used to load ConnectedNode to Activity class structure
        /// </summary>
        /// <param name="ConnectedNode">Input ConnectedNode</param>
        /// <param name="SeqNo">Input SeqNo</param>
        /// <returns>Activity class structue form input node</returns>
        private ConnectedNodes fillConnectedNode(XmlNode ConnectedNode, int SeqNo)
        {
            ConnectedNodes activity = new ConnectedNodes();
            // The parent's sequence number is stored on the link set.
            activity.ParentActivity = SeqNo;
            List<ConnectedActivity> childActivities = new List<ConnectedActivity>();
            for (int i = 0; i < ConnectedNode.ChildNodes.Count; i++)
            {
                XmlNode childNode = ConnectedNode.ChildNodes[i];
                // Only Activity children that have attributes become links; SeqNo, Case and Type
                // are each set only when present.
                if (childNode.Name == "Activity" && childNode.Attributes.Count > 0)
                {
                    ConnectedActivity childactivity = new ConnectedActivity();
                    if (childNode.Attributes["SeqNo"] != null)
                        childactivity.SeqNo = Convert.ToInt32(childNode.Attributes["SeqNo"].Value);
                    if (childNode.Attributes["Case"] != null)
                        childactivity.Case = childNode.Attributes["Case"].Value;
                    if (childNode.Attributes["Type"] != null)
                        childactivity.Type = childNode.Attributes["Type"].Value;

                    childActivities.Add(childactivity);
                }
            }
            activity.ChildActivities = childActivities;
            return activity;
        }

        /// <summary>
        /// fillProperties function used load Properties nodes of paticular seq No to Activity class structure
        /// </summary>
        /// <param name="PropertyNode">Input Activity node</param>
        /// <param name="SeqNo">Input Activity Seq. Number</param>
        /// <returns></returns>
        private ActivityProperties fillProperties(XmlNode PropertyNode, int SeqNo)
        {
            ActivityProperties actProps = new ActivityProperties();
            // The parent's sequence number is copied so that log lines can show it next to the
            // title.
            actProps.ActivitySeqNo = SeqNo;
            // Every attribute is optional, and a missing one keeps the default from
            // ActivityProperties; loadActivity and loadDecision match Mode, DataType, Operator and
            // the source types by exact, case-sensitive text.
            if (PropertyNode.Attributes["Mode"] != null)
                actProps.Mode = PropertyNode.Attributes["Mode"].Value;
            if (PropertyNode.Attributes["Owner"] != null)
                actProps.Owner = PropertyNode.Attributes["Owner"].Value;
            if (PropertyNode.Attributes["Result"] != null)
                actProps.Result = PropertyNode.Attributes["Result"].Value;
            if (PropertyNode.Attributes["Timestamp"] != null)
                actProps.Timestamp = PropertyNode.Attributes["Timestamp"].Value;
            if (PropertyNode.Attributes["Title"] != null)
                actProps.Title = PropertyNode.Attributes["Title"].Value;
            if (PropertyNode.Attributes["Variable"] != null)
                actProps.Variable = PropertyNode.Attributes["Variable"].Value;
            if (PropertyNode.Attributes["DataType"] != null)
                actProps.DataType = PropertyNode.Attributes["DataType"].Value;
            if (PropertyNode.Attributes["Operator"] != null)
                actProps.Operator = PropertyNode.Attributes["Operator"].Value;
            if (PropertyNode.Attributes["Source1"] != null)
                actProps.Source1 = PropertyNode.Attributes["Source1"].Value;
            if (PropertyNode.Attributes["Source2"] != null)
                actProps.Source2 = PropertyNode.Attributes["Source2"].Value;
            if (PropertyNode.Attributes["Source1Type"] != null)
                actProps.Source1Type = PropertyNode.Attributes["Source1Type"].Value;
            if (PropertyNode.Attributes["Source2Type"] != null)
                actProps.Source2Type = PropertyNode.Attributes["Source2Type"].Value;
            if (PropertyNode.Attributes["Value"] != null)
                actProps.Value = PropertyNode.Attributes["Value"].Value;

            return actProps;
        }
        #endregion





    }
}
