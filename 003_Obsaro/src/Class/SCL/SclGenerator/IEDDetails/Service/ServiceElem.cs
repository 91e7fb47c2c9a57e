/*
 * Builds the service-capability element of an IED description for XML serialization. It derives
 * each entry from three inputs: an IED model enumerated as logical devices, a data type template
 * whose leaves carry names and FC values, and access point elements with their logical devices.
 * The full constructor stores those inputs and then runs CreateServiceList. Its helpers either
 * always create an entry, create one only when a matching leaf or control block exists, or also
 * fill in max counts. XmlSerializer skips entries left null, so the output lists only what was
 * created here or assigned through the setters.
 */
namespace Obsaro.Class.SCL.SclGenerator.IEDDetails.Service
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using Obsaro.Class.SCL.SclGenerator.DataTemplate;
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
   public class ServiceElem
    {
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; it runs no derivation, so every entry
        /// stays null until it is set through the properties.
        /// </summary>
        public ServiceElem() { }

        public ServiceElem(IED ied, DataTypeTemplate datatypeTemplate, AccessPointElem[] accessPoints)
        {
            // The three inputs are stored first because every helper called from CreateServiceList
            // reads them.
            _accessPoints = accessPoints;
            _ied = ied;
            _datatypeTemplate = datatypeTemplate;
            CreateServiceList();
        }

        /// <summary>
        /// Entries created here with new ServiceYesNo() are always present, and the Create helpers
        /// decide the rest. SetDataSetValue, DynDataSet, the four settings entries and FileHandling
        /// are not touched, so they stay null unless assigned later.
        /// </summary>
        private void CreateServiceList()
        {
            //Static - Dynamic
            dynAssociationField = new ServiceYesNo();
            CreateSettingGroupService();
            getDirectoryField = new ServiceYesNo();
            getDataObjectDefinitionField = new ServiceYesNo();
            dataObjectDirectoryField = new ServiceYesNo();
            getDataSetValueField = new ServiceYesNo();
            dataSetDirectoryField = new ServiceYesNo();            
            CreateConfigDataSetAndConfReportControlService();
            readWriteField = new ServiceYesNo();
            CreateTimerActivatedControlService();           
            CreateGetCBValuesService();            
            CreateLogControlService();            
            CreateGSEDirService();            
            CreateGOOSEService();            
            CreateGSSEService();
            CreateConfLNService();                     
        }

        /// <summary>
        /// Creates ConfLNs with its own defaults as soon as any logical device under any access
        /// point has an LN0 or at least one LN, and stops searching there. With null access points
        /// or no such device the entry stays null.
        /// </summary>
        private void CreateConfLNService()
        {
            if (_accessPoints == null)
                return;

            foreach (AccessPointElem ap in _accessPoints)
            {
                foreach (LDeviceElem ld in ap.Server.LDevice)
                {
                    if (ld.LN0 != null)
                    {
                        confLNsField = new ServiceConfLNs();
                        return;
                    }
                    if (ld.LN != null && ld.LN.Length > 0)
                    {
                        confLNsField = new ServiceConfLNs();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// GSSE is created without a max when any template leaf has FC "GS"; otherwise it stays
        /// null.
        /// </summary>
        private void CreateGSSEService()
        {
            if (CheckLeafFoundWithGivenFC("GS"))
                gSSEField = new ServiceWithMax();            
        }


        /// <summary>
        /// GOOSE max is the total GOCB count over all logical devices of the IED, counted from _ied
        /// rather than from the access points. For example, devices with 3 and 1 GOCBs give max
        /// "4", and with no GOCBs the entry stays null.
        /// </summary>
        private void CreateGOOSEService()
        {
            int count = 0;
            foreach (LogicalDevice ld in _ied)
            {
                count += ld.GOCBs.Count;
            }
            if (count > 0)
            {
                gOOSEField = new ServiceWithMax();
                gOOSEField.max = count.ToString();
            }
        }

        /// <summary>
        /// GSEDir appears when any leaf has FC "GS" or "GO".
        /// </summary>
        private void CreateGSEDirService()
        {
            if (CheckLeafFoundWithGivenFC("GS", "GO"))
                gseDirField = new ServiceYesNo();
        }

        private void CreateLogControlService()
        {
            // ConfLogControl is created whenever a leaf with FC "LG" exists, independent of
            // whether any LogControl entries are found below.
            if (CheckLeafFoundWithGivenFC("LG"))
            {
                confLogControlField = new ServiceWithMax();

                // With null or empty access points the entry is kept but max is never assigned.
                if (_accessPoints == null)
                    return;

                if (_accessPoints.Length == 0)
                    return;

                //calculate no of logs
                int noOfLogs = 0;
                // Counts LogControl entries of every LN0 and every LN in every logical device of
                // every access point; for example, an LN0 with 2 and one LN with 1 give max "3".
                foreach (AccessPointElem ap in _accessPoints)
                {
                    foreach (LDeviceElem ld in ap.Server.LDevice)
                    {
                        if (ld.LN0 != null && ld.LN0.LogControl != null)
                            noOfLogs += ld.LN0.LogControl.Length;

                        if (ld.LN != null)
                        {
                            foreach (LnElemBase ln in ld.LN)
                            {
                                if (ln.LogControl != null)
                                    noOfLogs += ln.LogControl.Length;
                            }
                        }
                    }
                }
                confLogControlField.max = noOfLogs.ToString();
            }
        }

        /// <summary>
        /// Shared test for the FC-driven helpers: it returns true when at least one template leaf's
        /// _fcVal exactly equals one of the given codes. The params array lets callers pass one
        /// code or several.
        /// </summary>
        private bool CheckLeafFoundWithGivenFC(params string[] fcs)
        {
            if (_datatypeTemplate.AvailableLeaves.Count(x => fcs.Contains(x._fcVal)) > 0)
                return true;

            return false;
        }         
      
        private void CreateGetCBValuesService()
        {
            // GetCBValues appears when any leaf has one of these FCs, or has a name containing
            // "$SP$SGCB" at any position.
            string[] cbFcs = new string[] { "LG", "BR", "RP", "GO", "GS" ,"MS","US"};
            if (_datatypeTemplate.AvailableLeaves.Count(x => cbFcs.Contains(x._fcVal) ||
                x.LeafName.Contains("$SP$SGCB")) > 0)
                getCBValuesField = new ServiceYesNo();
        }

        private void CreateTimerActivatedControlService()
        {
            // Substring match, so any leaf whose name contains "$CO$operTm" anywhere enables
            // TimerActivatedControl.
            if (_datatypeTemplate.AvailableLeaves.Count(x => x.LeafName.Contains("$CO$operTm")) > 0)
                timerActivatedControlField = new ServiceYesNo();            
        }

        /// <summary>
        /// Walks every logical device of the IED once. It sums the data sets and the report control
        /// blocks, and it keeps the leaf count of the largest single data set as maxAttributes
        /// rather than a total.
        /// </summary>
        private void CreateConfigDataSetAndConfReportControlService()
        {
            int noOfDataSets = 0;
            int noOfDataSetElements = 0;
            int noOfRCBs = 0;

            foreach (LogicalDevice ld in _ied)
            {
                noOfDataSets += ld.Datasets.Count;

                foreach (DataSet ds in ld.Datasets)
                {
                    noOfDataSetElements = Math.Max(ds.Leaves.Count, noOfDataSetElements);
                }
                 noOfRCBs += ld.BRCBs.Count + ld.URCBs.Count;
            }

             // For example, data sets with 5 and 8 leaves in one device and 3 in another give max
             // "3" and maxAttributes "8", while two BRCBs and one URCB give ConfReportControl max
             // "3". Zero counts leave both entries null.
             if (noOfDataSets > 0)
             {
                 confDataSetField = new ServiceWithMaxMaxAtrModify();
                 confDataSetField.max = noOfDataSets.ToString();
                 confDataSetField.maxAttributes = noOfDataSetElements.ToString();                 
             }

             if (noOfRCBs > 0)
             {
                 confReportControlField = new ServiceWithMax();
                 confReportControlField.max = noOfRCBs.ToString();
             }     
        }

        private void CreateSettingGroupService()
        {
            // Requires the exact, case-sensitive leaf name "LLN0$SP$SGCB", unlike the substring
            // test in CreateGetCBValuesService. SGEdit is added only in that case, and only when
            // some leaf has FC "SE".
            if (_datatypeTemplate.AvailableLeaves.Count(x => x.LeafName.Equals("LLN0$SP$SGCB")) > 0)
            {
                settingGroupsField = new ServiceSettingGroups();
                if (_datatypeTemplate.AvailableLeaves.Count(x => x._fcVal.Equals("SE")) > 0)
                    settingGroupsField.SGEdit = new ServiceYesNo();
            }
        }

       /// <summary>
       /// Each property maps to a child element named after it. The getters return the created or
       /// null backing fields, and the setters let deserialization or callers fill or replace an
       /// entry after construction.
       /// </summary>
       [XmlElement]
        public ServiceYesNo DynAssociation
        {
            get { return dynAssociationField; }
            set { dynAssociationField = value; }
        }

       [XmlElement]
        public ServiceSettingGroups SettingGroups
        {
            get { return settingGroupsField; }
            set { settingGroupsField = value; }
        }

       [XmlElement]
        public ServiceYesNo GetDirectory
        {
            get { return getDirectoryField; }
            set { getDirectoryField = value; }
        }

       [XmlElement]
        public ServiceYesNo GetDataObjectDefinition
        {
            get { return getDataObjectDefinitionField; }
            set { getDataObjectDefinitionField = value; }
        }

       [XmlElement]
        public ServiceYesNo DataObjectDirectory
        {
            get { return dataObjectDirectoryField; }
            set { dataObjectDirectoryField = value; }
        }

       [XmlElement]
        public ServiceYesNo GetDataSetValue
        {
            get { return getDataSetValueField; }
            set { getDataSetValueField = value; }
        }

       [XmlElement]
        public ServiceYesNo SetDataSetValue
        {
            get { return setDataSetValueField; }
            set { setDataSetValueField = value; }
        }

       [XmlElement]
        public ServiceYesNo DataSetDirectory
        {
            get { return dataSetDirectoryField; }
            set { dataSetDirectoryField = value; }
        }

       [XmlElement]
        public ServiceWithMaxMaxAtrModify ConfDataSet
        {
            get { return confDataSetField; }
            set { confDataSetField = value; }
        }

       [XmlElement]
        public ServiceWithMaxMaxAtr DynDataSet
        {
            get { return dynDataSetField; }
            set { dynDataSetField = value; }
        }

       [XmlElement]
        public ServiceYesNo ReadWrite
        {
            get { return readWriteField; }
            set { readWriteField = value; }
        }

       [XmlElement]
        public ServiceYesNo TimerActivatedControl
        {
            get { return timerActivatedControlField; }
            set { timerActivatedControlField = value; }
        }

       [XmlElement]
        public ServiceWithMax ConfReportControl
        {
            get { return confReportControlField; }
            set { confReportControlField = value; }
        }

       [XmlElement]
        public ServiceYesNo GetCBValues
        {
            get { return getCBValuesField; }
            set { getCBValuesField = value; }
        }

       [XmlElement]
        public ServiceWithMax ConfLogControl
        {
            get { return confLogControlField; }
            set { confLogControlField = value; }
        }

       [XmlElement]
        public ServiceReportSettings ReportSettings
        {
            get { return reportSettingsField; }
            set { reportSettingsField = value; }
        }

       [XmlElement]
        public ServiceLogSettings LogSettings
        {
            get { return logSettingsField; }
            set { logSettingsField = value; }
        }

        [XmlElement]
        public ServiceGSESettings GSESettings
        {
            get { return gseSettingsField; }
            set { gseSettingsField = value; }
        }

        [XmlElement]
        public ServiceSMVSettings SMVSettings
        {
            get { return sMVSettingsField; }
            set { sMVSettingsField = value; }
        }

        [XmlElement]
        public ServiceYesNo GSEDir
        {
            get { return gseDirField; }
            set { gseDirField = value; }
        }

        [XmlElement]
        public ServiceWithMax GOOSE
        {
            get { return gOOSEField; }
            set { gOOSEField = value; }
        }

        [XmlElement]
        public ServiceWithMax GSSE
        {
            get { return gSSEField; }
            set { gSSEField = value; }
        }
        
        [XmlElement]
        public ServiceYesNo FileHandling
        {
            get { return fileHandlingField; }
            set { fileHandlingField = value; }
        }
        
        [XmlElement]
        public ServiceConfLNs ConfLNs
        {
            get { return confLNsField; }
            set { confLNsField = value; }
        }
       
                    
        /// <summary>
        /// Backing fields start null; any that stays null is not written by the serializer.
        /// </summary>
        private ServiceYesNo dynAssociationField = null;
        private ServiceSettingGroups settingGroupsField = null;
        private ServiceYesNo getDirectoryField = null;
        private ServiceYesNo getDataObjectDefinitionField = null;
        private ServiceYesNo dataObjectDirectoryField = null;
        private ServiceYesNo getDataSetValueField = null;
        private ServiceYesNo setDataSetValueField = null;
        private ServiceYesNo dataSetDirectoryField = null;
        private ServiceWithMaxMaxAtrModify confDataSetField = null;
        private ServiceWithMaxMaxAtr dynDataSetField = null;
        private ServiceYesNo readWriteField = null;
        private ServiceYesNo timerActivatedControlField = null;
        private ServiceWithMax confReportControlField = null;
        private ServiceYesNo getCBValuesField = null;
        private ServiceWithMax confLogControlField = null;
        private ServiceReportSettings reportSettingsField = null;
        private ServiceLogSettings logSettingsField = null;
        private ServiceGSESettings gseSettingsField = null;
        private ServiceSMVSettings sMVSettingsField = null;
        private ServiceYesNo gseDirField = null;
        private ServiceWithMax gOOSEField = null;
        private ServiceWithMax gSSEField = null;
        private ServiceYesNo fileHandlingField = null;

        private ServiceConfLNs confLNsField = null;
        /// <summary>
        /// Construction inputs read only by the Create helpers; they are private fields, so the
        /// serializer ignores them.
        /// </summary>
        private AccessPointElem[] _accessPoints = null;

        private IED _ied = null;
        private DataTypeTemplate _datatypeTemplate = null;        
    }
}
