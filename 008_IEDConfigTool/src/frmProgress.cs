/*
 * Runs a project load or save on the UI thread behind a small wait window and reports the outcome
 * through DialogResult. The caller sets mode and the public fields, then calls ShowDialog. The
 * Shown handler does the work once the window is up, sets OK, or Abort after logging the
 * exception, and closes itself. Loading replaces ProjectUtil.project with the saved or a new
 * project and adds IEDs from the folder's SCL files. Saving serializes the project, updates the
 * recent-projects preference and exports each IED.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    /// <summary>
    /// Modal progress window that does the work it is opened for:
    /// LoadFromFile reads the project folder IEDPath (the saved project, *.simprj, then every IED
    /// of the SCL files in the folder and its SimFiles folder that the project does not hold yet)
    /// and raises EventUtill.ProjectOpened; SaveProject writes projectDetails to FileName and
    /// raises EventUtill.evntExportCID for every IED, so that each mapping file is written too.
    /// </summary>
    public class frmProgress : Form
    {
        public enum Mode
        {
            LoadFromFile,
            SaveProject
        }

        /// <summary>
        /// These are caller-set inputs: IEDPath is the folder, FileName the project file, and a
        /// non-empty ProjectName overrides the loaded ID.
        /// </summary>
        public Mode mode = Mode.LoadFromFile;
        public string IEDPath = "";
        public string ProjectName = "";
        public string FileName = "";
        public Project projectDetails;
        /// <summary>
        /// Set by the mapping-file callers (frmMain.loadProject / saveMapProject), which only
        /// prepare the dialog.
        /// </summary>
        private bool mappingOnly;
        private Label lblStatus;
        private ProgressBar progressBar;
        private Serializer<Project> serializer = new Serializer<Project>();

        public frmProgress()
        {
            this.lblStatus = new Label();
            this.progressBar = new ProgressBar();
            this.lblStatus.SetBounds(12, 12, 300, 20);
            this.progressBar.SetBounds(12, 40, 300, 20);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressBar);
            this.ClientSize = new System.Drawing.Size(324, 72);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Please wait";
            this.Shown += new EventHandler(this.frmProgress_Shown);
        }

        public frmProgress(bool mapping) : this()
        {
            this.mappingOnly = mapping;
        }

        private void frmProgress_Shown(object sender, EventArgs e)
        {
            // Forces a paint so the label and bar show before the blocking work starts.
            this.Refresh();
            try
            {
                if (mode == Mode.LoadFromFile)
                {
                    lblStatus.Text = "Loading project " + ProjectName + " ...";
                    lblStatus.Refresh();
                    LoadProject();
                }
                else
                {
                    lblStatus.Text = "Saving project ...";
                    lblStatus.Refresh();
                    SaveProject();
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Errors go to the output log as the mode name followed by the exception message,
                // for example SaveProject, and the caller then sees Abort.
                EventUtill.AddMessage(mode.ToString() + " : " + ex.Message, OutPut.Type.Error);
                this.DialogResult = DialogResult.Abort;
            }
            this.Close();
        }

        private void LoadProject()
        {
            Project project = null;
            string projectFile = FileName;
            // Without a given file, the first *.simprj found in the folder is used.
            if (projectFile == "" && Directory.Exists(IEDPath))
            {
                string[] saved = Directory.GetFiles(IEDPath, "*.simprj");
                if (saved.Length > 0)
                {
                    projectFile = saved[0];
                }
            }
            if (projectFile != "" && File.Exists(projectFile))
            {
                project = serializer.DeSerialize(projectFile);
            }
            // A missing or unreadable project file gives a new, empty project instead of failing.
            if (project == null)
            {
                project = new Project();
            }
            if (ProjectName != "")
            {
                project.ID = ProjectName;
            }
            // The project is installed before the folder scan, so the IEDs added below go straight
            // into the live project.
            ProjectUtil.project = project;

            List<string> files = new List<string>();
            foreach (string folder in new string[] { IEDPath, Path.Combine(IEDPath, "SimFiles") })
            {
                if (!Directory.Exists(folder))
                    continue;
                foreach (string file in Directory.GetFiles(folder))
                {
                    // Extensions are compared in lower case, so .CID and .cid both match.
                    string ext = Path.GetExtension(file).ToLower();
                    if (ext == ".cid" || ext == ".icd" || ext == ".scd" || ext == ".iid")
                    {
                        files.Add(file);
                    }
                }
            }
            // Sorting fixes the order, so when two files define the same IED name, the first in
            // ordinal order is loaded and later ones are skipped.
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
            {
                foreach (string iedName in ProjectUtil.GetIEDs(file))
                {
                    // IEDs already in the saved project are not loaded again and keep their saved
                    // settings.
                    if (project.IEDs.Contains(iedName))
                        continue;
                    IED ied = SCLParsing.LoadIED(iedName, iedName, file, file);
                    if (ied == null)
                        continue;
                    // The simulated IEDs of the folder are the project's own (Local) devices,
                    // each with eight SMV streams to subscribe, as frmMain gives them.
                    ied.Type = IED.IEDType.Local;
                    for (int i = 1; i <= 8; i++)
                    {
                        ied.smvStream.Add(new SMVStream { Name = "SMV Stream " + i });
                    }
                    project.IEDs.Add(ied);
                }
            }
            // The event is raised only after every file is read, so listeners see the complete
            // project.
            EventUtill.OpenProject();
        }

        private void SaveProject()
        {
            if (projectDetails == null)
            {
                // Without explicit details, the current project is saved.
                projectDetails = ProjectUtil.project;
            }
            string folder = Path.GetDirectoryName(FileName);
            // A bare file name gives an empty folder, and no directory is created. Otherwise any
            // missing folders are created first.
            if (folder != "" && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            if (!serializer.Serialize(FileName, projectDetails))
            {
                // The exception lets the Shown handler log it and return Abort, and no mapping
                // file is exported then.
                throw new IOException("The project could not be saved to " + FileName);
            }
            // A path is added once, and the preferences are written only when the list changed.
            if (!Util.preferences.RecentProjects.Contains(FileName))
            {
                Util.preferences.RecentProjects.Add(FileName);
                Util.SerializePreference();
            }
            for (int i = 0; i < projectDetails.IEDs.Count; i++)
            {
                // Mapping files are exported only after the project itself was written.
                EventUtill.ExportCID(projectDetails.IEDs[i].IEDName);
            }
        }
    }
}
