using System.Xml.Serialization;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    /// <summary>
    /// SettingGroups service. SGEdit is written as a child element only when it is set.
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceSettingGroups
    {
        private ServiceYesNo _sgEdit = null;

        public ServiceSettingGroups()
        {
        }

        [XmlElement(IsNullable = false)]
        public ServiceYesNo SGEdit
        {
            get { return _sgEdit; }
            set { _sgEdit = value; }
        }
    }

    /// <summary>
    /// ReportSettings service element.
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceReportSettings
    {
        public ServiceReportSettings()
        {
        }
    }

    /// <summary>
    /// GSESettings service element (the GOOSE control block settings).
    /// </summary>
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServiceGSESettings
    {
        public ServiceGSESettings()
        {
        }
    }
}
