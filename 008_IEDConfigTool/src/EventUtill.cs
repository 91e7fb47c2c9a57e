using System;

namespace IED_Config_Tool
{
    /// <summary>
    /// Events that tie the loaders and dialogs to the main window: an IED joins the project, a
    /// project has been opened, an IED's mapping file is to be exported. Messages are kept in the
    /// project's output list.
    /// </summary>
    public static class EventUtill
    {
        public delegate void IEDAdded(IED ied);
        public delegate void ProjectOpen();
        public delegate void delExportCID(string IEDName);

        public static event IEDAdded IEDAddedToProject;
        public static event ProjectOpen ProjectOpened;
        public static event delExportCID evntExportCID;

        public static void AddMessage(string Message, OutPut.Type MessageType)
        {
            ProjectUtil.project.OutputMessages.Add(new OutPut(Message, MessageType));
        }

        public static void AddIEDToProject(IED ied)
        {
            if (IEDAddedToProject != null)
            {
                IEDAddedToProject(ied);
            }
        }

        public static void OpenProject()
        {
            if (ProjectOpened != null)
            {
                ProjectOpened();
            }
        }

        public static void ExportCID(string IEDName)
        {
            if (evntExportCID != null)
            {
                evntExportCID(IEDName);
            }
        }
    }
}
