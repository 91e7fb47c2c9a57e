/*
 * Hosts a client view (frmIEDDetails) in the client tab and a server container
 * (frm61850SimContainer) in the server tab, and keeps a separate frm61850SimWindow that can be
 * shown as its own window. Most public methods forward straight to one of these three children.
 * LoadNewSimulator trims the most recently loaded SCL file down to the IEDs in SelectedIEDLst,
 * saves it, and hands it to the embedded container. LoadNewSimulatorWindow shows the same file in
 * the standalone window instead. Both run their work on the UI thread through Invoke. Switching
 * tabs turns the client view's check option on only while the client tab is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Threading;

namespace Obsaro
{
    public partial class frm61850 : Form
    {
        /// <summary>
        /// Shared application state handed to every child form; its SelectedIEDLst decides which
        /// IEDs LoadNewSimulator keeps.
        /// </summary>
        private GlobalVariables _globalVariables = null;
        /// <summary>
        /// Stays null if building it in the constructor threw, in which case every forwarding
        /// method below throws NullReferenceException.
        /// </summary>
        internal frmIEDDetails m_frmIEDDetails;
        public frm61850SimContainer m_61850Container = null;
        /// <summary>
        /// Built in the constructor but not shown there; LoadNewSimulatorWindow fills and shows it,
        /// and rebuilds it once it has been disposed.
        /// </summary>
        private frm61850SimWindow m_61850SimWindow = null;
        private Queue<string> iedLst = new Queue<string>();

        public frm61850(GlobalVariables mGlobalVariable)
        {
            InitializeComponent();
            _globalVariables = mGlobalVariable;

            try
            {
                // A Form can only be added to another control's Controls collection when TopLevel
                // is false, so that property is set before Add; Dock Fill makes the child track
                // the tab page's size.
                m_frmIEDDetails = new frmIEDDetails(mGlobalVariable);
                m_frmIEDDetails.TopLevel = false;
                m_frmIEDDetails.FormBorderStyle = FormBorderStyle.None;
                m_frmIEDDetails.Dock = DockStyle.Fill;
                m_frmIEDDetails.Show();
                this.tabPageClient.Controls.Add(m_frmIEDDetails);

                m_61850Container = new frm61850SimContainer(_globalVariables);
                m_61850Container.TopLevel = false;
                m_61850Container.FormBorderStyle = FormBorderStyle.None;
                m_61850Container.Dock = DockStyle.Fill;
                m_61850Container.Show();
                this.tabPageServer.Controls.Add(m_61850Container);
                // Any exception from the steps above is logged and swallowed, so the form still
                // opens with whichever children were created before the failure.
                m_61850SimWindow = new frm61850SimWindow(_globalVariables);
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        public void ClearClient()
        {
            m_frmIEDDetails.ClearAll();
        }
        public void ClearServer()
        {
            m_61850Container.ClearSimulator();
        }
        public void ClearSimulator()
        {
            // The standalone window is the only child that is null-checked here.
            if (m_61850SimWindow != null)
            {
                m_61850SimWindow.ClearSimulator();
            }
        }
        public void ClearSVWindow()
        {
            if (m_61850SimWindow != null)
            {
                m_61850SimWindow.ClearSVWindow();
            }            
        }
        public void ConnectionStatus(string serverName, int serverIndex, bool connectedState)
        {
            m_frmIEDDetails.ConnectionStatus(serverName, serverIndex, connectedState);
        }
        public void LoadNewSimulator()
        {
            try
            {
                // Closes any open standalone window before loading into the embedded container;
                // errors from this step are ignored.
                if (!m_61850SimWindow.IsDisposed)
                {
                    m_61850SimWindow.RemoveAppContainerControl();
                    m_61850SimWindow.Close();
                }
            }
            catch { }
            // Invoke blocks until the delegate has run on the UI thread, so the caller may be on
            // any thread.
            this.Invoke(new MethodInvoker(() => {
                string scdFile = "";
                // The last entry is used, e.g. with files "a.scd" and "b.scd" loaded it picks
                // "b.scd"; with none loaded the path stays empty, Load throws into the catch
                // below, and AddSimulator is still called with the empty path.
                if (GStaticVars._sLoadedSCLFiles.Length > 0)
                {
                    scdFile = GStaticVars._sLoadedSCLFiles[GStaticVars._sLoadedSCLFiles.Length - 1];
                }
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // A null resolver stops the loader from fetching external DTDs or entities the
                    // file refers to.
                    doc.XmlResolver = null;
                    doc.Load(scdFile);
                    // local-name() matches the SCL and IED elements whatever namespace prefix the
                    // file declares.
                    XmlNodeList iedNodes = doc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']");
                    // The nodes are copied into a list first so that removing them from the
                    // document does not disturb enumeration of the selected node list.
                    List<XmlNode> iedNodeLst = new List<XmlNode>();
                    foreach (XmlNode node in iedNodes)
                    {
                        iedNodeLst.Add(node);
                    }
                    foreach (XmlNode iedNode in iedNodeLst)
                    {
                        try
                        {
                            // An IED without a name attribute throws here; the per-node catch
                            // skips it, so that IED stays in the file.
                            if (!_globalVariables.SelectedIEDLst.Contains(iedNode.Attributes["name"].Value))
                            {
                                iedNode.ParentNode.RemoveChild(iedNode);
                            }
                        }
                        catch { }
                    }
                    // Overwrites the source file in place, so the unselected IEDs are gone from
                    // disk afterwards.
                    doc.Save(scdFile);
                    doc = null;
                }
                catch { }
                // The second argument is true only when exactly one SCL file is loaded.
                m_61850Container.AddSimulator(scdFile, GStaticVars._sLoadedSCLFiles.Length == 1, false);
            }));
        }
        public void externalExeSimTabHide(Boolean lValue)
        {
            tabPageServer.TabVisible = lValue;
        }
        public void RuntimeValueUpdated(int ValItemWindowIndex, int ValItemWatchWindowIndex, int QualWindowIndex, int QualWatchWindowIndex, int TimeWindowIndex, int TimeWatchWindowIndex)
        {
            m_frmIEDDetails.RuntimeValueUpdated(ValItemWindowIndex, ValItemWatchWindowIndex, QualWindowIndex, QualWatchWindowIndex, TimeWindowIndex, TimeWatchWindowIndex);
        }
        /// <summary>
        /// Same file choice as LoadNewSimulator, but the file is not filtered, the embedded
        /// container's app control is removed, and the result is shown in the standalone window.
        /// </summary>
        public void LoadNewSimulatorWindow()
        {
            MethodInvoker methodInvoker = null;
            try
            {
                // The delegate is still null at this point, so it is built on every call.
                if (methodInvoker == null)
                {
                    methodInvoker = new MethodInvoker(() => {
                        string scdFile = "";
                        if (GStaticVars._sLoadedSCLFiles.Length > 0)
                        {
                            scdFile = GStaticVars._sLoadedSCLFiles[GStaticVars._sLoadedSCLFiles.Length - 1];
                        }
                        if (m_61850Container != null)
                        {
                            m_61850Container.RemoveAppContainerControl();
                        }
                        // Closing the window disposes it, so a new instance is needed before it
                        // can be reused.
                        if (m_61850SimWindow.IsDisposed)
                        {
                            m_61850SimWindow = new frm61850SimWindow(_globalVariables);
                        }
                        m_61850SimWindow.AddSimulator_Window(scdFile, GStaticVars._sLoadedSCLFiles.Length == 1, false);
                        m_61850SimWindow.Text = "61850 Test: Server Simulator";
                        Thread.Sleep(1);
                        m_61850SimWindow.Show();
                    });
                }
                this.Invoke(methodInvoker);
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }            
        }
        public void saveIEDDetails(String fileName, String fldrPath)
        {
            m_frmIEDDetails.saveTreeView(fileName, fldrPath);
        }

        public void fillRptXML(String fileName)
        {
            m_frmIEDDetails.fillRptXML(fileName);
        }

        public void loadIEDDetails(String fileName, String fldrPath)
        {
            m_frmIEDDetails.loadTreeView(fileName, fldrPath);
        }

        public void saveIEDConfig(String fileName)
        {
            m_frmIEDDetails.saveRptConfig(fileName);
        }

        public void loadIEDConfig(String fileName)
        {
            m_frmIEDDetails.loadRptConfig(fileName);
        }
        internal bool CheckForTreeNodes()
        {
            return m_frmIEDDetails.CheckForTreeNodes();
        }
        public void fillIEDDetails(IED _ied, bool _OverwriteExisting)
        {
            m_frmIEDDetails.DisplayIEDDetails(_ied.Name, _ied.ServerIndex.ToString(), _ied.IPAddress);
            m_frmIEDDetails.FillReportBlocks(_ied);
        }

        public void SetCultureInfo()
        {
            m_frmIEDDetails.SetCultureInfo();
        }
        public void setRefreshTimer()
        {
            // Same rule as the tab-change handler, applied on demand: the check option is true
            // only while the client tab is selected.
            if (tabControlAdv.SelectedTab == tabPageClient)
                m_frmIEDDetails.setCheckOption(true);
            else
                m_frmIEDDetails.setCheckOption(false);
        }

        public List<String> GetConfigredIEDIP()
        {
            return m_frmIEDDetails.GetConfiguredIEDIP();
        }

        public void startstopClient()
        {
            m_frmIEDDetails.startstopClient();
        }

        /// <summary>
        /// Showing the form once and then hiding it creates it as an MDI child before it is needed;
        /// the zero size keeps it from visibly appearing.
        /// </summary>
        private void InitializeForm(Form form)
        {
            try
            {
                if (form == null)
                    return;
                form.FormBorderStyle = FormBorderStyle.None;
                form.MdiParent = this;
                form.Size = new System.Drawing.Size(0, 0);
                try
                {
                    form.Show();
                }
                catch (Exception ex)
                {
                    // A failure to show is logged but does not stop the Hide and Dock steps that
                    // follow.
                    _globalVariables._ApplicationLog.AddNewLog("Initialize window-" + form.Name, ex.Message, AppLog.LogTypes.AppError);
                }
                form.Hide();
                form.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                _globalVariables._ApplicationLog.AddNewLog("MDI window-Initialize " + form.Name, ex.Message, AppLog.LogTypes.AppError);
            }
        }

        private void tabControlAdv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlAdv.SelectedTab == tabPageClient)
                m_frmIEDDetails.setCheckOption(true);
            else
                m_frmIEDDetails.setCheckOption(false);
        }

        internal void loadWatchWindow()
        {
            this.m_frmIEDDetails.loadWatchWindow();
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument must be a List<string> holding at least the IED name at index 0 and its
            // index at 1; an empty IP address is passed on.
            List<string> args = e.Argument as List<string>;
            String iedName = args[0];
            String index = args[1];
            m_frmIEDDetails.DisplayIEDDetails(iedName, index, "");
        }
        internal void fileCreation()
        {

        }
    }
}
