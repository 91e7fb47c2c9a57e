using System;
using System.Collections.Generic;
using System.IO;
using System.Collections; //Please include this namespace.
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Linq;

namespace COMFEDE
{
    public class CFDGenClass
    {
        Location m_locObj;
        List<Entry> m_entryCollection;

        /// <summary>
        /// This method creates the COMFEDE file.
        /// </summary>
        /// <param name="dirName">The path and name of the file to be created.</param>
        public void Save(string dirName)
        {//V#5.16.00.04 : Added if statement for empty COMFEDE file generation.
            try
            {
                // SetHeaderDetails must run first, because it creates both the location and the
                // entry list. With no entries nothing is written; the user only sees a warning.
                if (m_locObj == null || m_entryCollection.Count == 0)
                {
                   //V#5.16.00.04 : Added warning message for empty COMFEDE file.
                    System.Windows.Forms.MessageBox.Show("Some of the entries for generating Comfede file is either invalid or missing.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // The entries are copied into an array because the serializer writes Log.m_entry
                // as repeated Entry elements.
                Log comfedeObj = new Log(m_locObj, m_entryCollection.ToArray());


                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // The declaration must be the first child, added before the root element, or the
                // saved file would not start with it.
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                //V#5.15.00.03 : Removed unwanted nodes and attributes from XML
                System.Xml.XmlNode elem = doc.AppendChild(doc.CreateElement("COMFEDE"));
                // These namespace declarations sit on the COMFEDE root so that the default
                // namespace and the SC-H_ComTypes prefix are declared at the top of the saved
                // file.
                doc.DocumentElement.SetAttribute("xmlns", "http://www.pes-psrc.org/Subcommittee/H/COMFEDE");
                doc.DocumentElement.SetAttribute("xmlns:SC-H_ComTypes", "www.pes-psrc.org/Subcommittee/H/CommonTypes");
                doc.DocumentElement.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                //V#5.15.00.08 : Fixed xsd schema path
                doc.DocumentElement.SetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", @"http://www.pes-psrc.org/Subcommittee/H/COMFEDE/Comfede.xsd");
                // The serializer writes into the document through this navigator, so the Log
                // element becomes a child of the COMFEDE root rather than a second root.
                XPathNavigator nav = elem.CreateNavigator();
                using (XmlWriter writer = nav.AppendChild())
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // An empty prefix-to-namespace mapping stops XmlSerializer from adding its own
                    // xsi and xsd declarations to Log.
                    ns.Add(System.Xml.XmlQualifiedName.Empty.Name, System.Xml.XmlQualifiedName.Empty.Namespace);
                    // Writing whitespace first puts the writer into content mode before
                    // serialization starts.
                    writer.WriteWhitespace("");
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(Log));
                    xmlSerializer.Serialize(writer, comfedeObj, ns);
                    writer.Close();
                }

                //V#5.16.00.08 : Added check to skip Save As dialog box when cancel is clicked in Save COMFEDE file dialog box.
                if (dirName.Trim().Length == 0)
                {
                    // When no path is passed in, this default file in the user's Documents folder
                    // is kept only if the dialog is accepted without a file name.
                    dirName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "//ComfedeGenFile.xml";
                    //V#5.16.00.08 - Changed Save As dialog box to Save COMFEDE file dialog box with file name
                    System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog() { Filter = "COMFEDE file (*.xml)|*.xml", Title = "Save COMFEDE File", OverwritePrompt = true, InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) };
                    // A cancelled dialog leaves no path, so nothing is written below.
                    if (saveDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        dirName = "";
                    }
                    else if (!saveDialog.FileName.Trim().Equals(""))
                    {
                        dirName = saveDialog.FileName;
                    }
                }
                //V#5.15.00.08 : Added schemaLocation attribtes to Log node, so that resultant xml can be validated individually using xsd schema file
                XmlNodeList logNodeList = doc.GetElementsByTagName("Log");
                // The Log element gets the same namespace and schemaLocation attributes as the
                // root, so a Log subtree cut out of the file can be validated against the schema
                // on its own.
                foreach (XmlElement logElement in logNodeList)
                {
                    logElement.SetAttribute("xmlns", "http://www.pes-psrc.org/Subcommittee/H/COMFEDE");
                    logElement.SetAttribute("xmlns:SC-H_ComTypes", "www.pes-psrc.org/Subcommittee/H/CommonTypes");
                    logElement.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                    logElement.SetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", @"http://www.pes-psrc.org/Subcommittee/H/COMFEDE/Comfede.xsd");
                }
               //V#5.15.00.10 : Added if condition to avoid creation of empty file if 'Save As' is cancelled
                if (dirName.Trim().Length > 0)
                {
                    doc.Save(dirName);
                }
                else
                    doc.RemoveAll();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// This method set the values for Location tag of comfede file
        /// </summary>
        /// <param name="companyName">This is mandatory field</param>
        /// <param name="companyIdentificationCode">This is mandatory field</param>
        /// <param name="stationName">This is mandatory field</param>
        /// <param name="voltageLevel">This is optional</param>
        /// <param name="bayName">This is optional</param>
        /// <param name="timezoneDiffInMin">This is optional</param>
        /// <param name="IedName">This is IED Nameplate mandatory field</param>
        /// <param name="IedVendor">This is IED Nameplate mandatory field</param>
        /// <param name="IedModel">This is IED Nameplate mandatory field</param>
        /// <param name="serNum">This is optional</param>
        public void SetHeaderDetails(string companyName, string companyIdentificationCode, string stationName, string voltageLevel, string bayName, string timezoneDiffInMin, string IedName, string IedVendor, string IedModel, string serNum)
        {
            try
            {//V#5.15.00.05 : Added try catch for displaying warning message during comfede file generation
                // This creates a new entry list, so entries added before this call are dropped. If
                // construction throws, the error is shown and the previous state is kept.
                m_locObj = new Location(companyName, companyIdentificationCode, stationName, voltageLevel, bayName, timezoneDiffInMin, new IEDNameplate(IedName, IedVendor, IedModel, serNum));
                m_entryCollection = new List<Entry>();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will add the entry for comfede file
        /// </summary>
        /// <param name="entryId">This is mandatory field</param>
        /// <param name="entryTime">This is mandatory field</param>
        /// <param name="faultTrigger">This is optional</param>
        /// <param name="dataRef">This is mandatory field</param>
        /// <param name="dataValue">This is mandatory field</param>
        /// <param name="eventOccurTime">This is mandatory field</param>
        /// <param name="qualityValidity">This is mandatory field</param>
        /// <param name="payLoadType">This is mandatory field</param>
        /// <param name="sGroupNum">This is mandatory field</param>
        /// <param name="faultType">This is optional</param>
        /// <param name="trip">This is optional</param>
        /// <param name="comtradeFileName">This is optional</param>
        /// <param name="faultedCircuit">This is optional</param>
        /// <param name="dtfMultiplier">This is optional</param>
        /// <param name="dtfUnit">This is optional</param>
        /// <param name="dtfValue">This is optional</param>
        public void AddEntry(string entryId, DateTime entryTime, bool faultTrigger, string dataRef, string dataValue, DateTime eventOccurTime, string qualityValidity, string payLoadType, string sGroupNum, string faultType, bool trip, string comtradeFileName, string faultedCircuit, string dtfMultiplier, string dtfUnit, string dtfValue)
        {
            try
            {//'V#5.15.00.05 : Added try catch for displaying warning message during comfede file generation
                // If the Entry constructor throws, for example on an invalid fault type, the entry
                // is not added and only a message box reports it.
                m_entryCollection.Add(new Entry(entryId, entryTime, faultTrigger, dataRef, dataValue, eventOccurTime, qualityValidity, payLoadType, sGroupNum, faultType, trip, comtradeFileName, faultedCircuit, dtfMultiplier, dtfUnit, dtfValue));
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
    [Serializable]
    public class Log
    {
        [XmlElement("Location")]
        public Location m_location;

        [XmlElement("Entry")]
        public Entry[] m_entry;

        [XmlAttribute("version")]
        public string m_version = "2010";

        [XmlAttribute("revision")]
        public string m_revision = "A";

        public Log(Location tempLoc,Entry[] tempEntry)
        {
            m_location = tempLoc;
            // The array is copied, so later changes to the caller's array do not change the
            // serialized log.
            m_entry = tempEntry.ToArray();
        }
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. The same applies to every
        /// serializable class below.
        /// </summary>
        public Log(){}
    }

    [Serializable]
    public class Entry
    {//V#5.15.00.03: Removed DataElement tag
        [XmlAttribute("entryId")]
        public string m_entryId;

        [XmlAttribute("timeOfEntry")]
        public string m_timeOfEntry;

        [XmlElement("EntryData")]
        public EntryData m_entryData;

        public Entry(string entryId, DateTime entryTime,
        bool faultTrigger, string dataRef, string dataValue, DateTime eventOccurTime, string qualityValidity, string payLoadType, string sGroupNum, string faultType, bool trip, string comtradeFileName, string faultedCircuit, string dtfMultiplier, string dtfUnit, string dtfValue)
        {
            m_entryId = entryId;
            // The time is formatted as given, with a literal Z appended and no conversion to UTC.
            // For example, 20 June 2015 14:05:09.123 becomes "2015-06-20T14:05:09.123Z". The
            // quoted separators keep the output from depending on the culture.
            m_timeOfEntry = entryTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.fff'Z'"); //'V#5.15.00.05 : Used ToString() instead of ToShortTimeString() which has DateTime format like 20-06-2015
            //V#5.15.00.03: Removed DataElement tag
            m_entryData = new EntryData(faultTrigger, dataRef, dataValue, new Timestamp(eventOccurTime), new Quality(qualityValidity), new PayloadData(payLoadType, sGroupNum, faultType, trip, comtradeFileName, new FaultReport(new DistanceToFault(dtfMultiplier, dtfUnit, dtfValue), faultedCircuit)));
        }

        public Entry()
        {}
    }

    [Serializable]
    public class EntryData
    {
        [XmlAttribute("eventType")]
        public string m_eventType;

        [XmlAttribute("faultTrigger")]
        public string m_faultTrigger;

        [XmlElement("DataRef")]
        public string m_dataRef;

        [XmlElement("Value")]
        public string m_value;

        [XmlElement("Timestamp")]
        public Timestamp m_timestamp;

        [XmlElement("Quality")]
        public Quality m_quality;

        [XmlElement("PayloadData")]
        public PayloadData m_payloadData;

        public EntryData(bool faultTrigger,string dataRef,string value,Timestamp time,Quality quality,PayloadData payload)
        {
            // Every entry built here is tagged as a system event.
            m_eventType = "SysEvt";
            // Lower-casing gives "true" or "false", the form an XML Schema boolean accepts.
            // Boolean.ToString would give "True" or "False".
            m_faultTrigger = faultTrigger.ToString().ToLower();
            m_dataRef = dataRef;
            m_value = value;
            m_timestamp = time;
            m_quality = quality;
            m_payloadData = payload;
        }
        public EntryData(){}
    }

    [Serializable]
    public class Timestamp
    {
        [XmlText]
        public string TimeTxt;

        /// <summary>
        /// Unless it is changed after construction, every timestamp reports a locked clock.
        /// </summary>
        [XmlAttribute("timeQualityCode")]
        public string TimeQualityCode = "clockLocked";

        public Timestamp(DateTime time)
        {//'V#5.15.00.05 : Added Z tag in Timestamp. Also, Used ToString() instead of ToShortTimeString() which has DateTime format like 20-06-2015
            // This uses the same literal-Z format as timeOfEntry, so both times in an entry are
            // written alike.
            TimeTxt = time.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.fff'Z'");
        }
        public Timestamp(){}
    }

    [Serializable]
    public class Quality
    {
        [XmlAttribute("validity")] 
        public string Validity = "good";

        public Quality(string validity)
        {
            Validity = validity;
        }

        public Quality()
        { }
    }

    [Serializable]
    public class PayloadData
    {
        [XmlAttribute("payloadType")]
        public string m_payloadType;

        [XmlAttribute("sGroup")]
        public string m_sGroup;

        [XmlAttribute("faultType")]
        public string m_faultType;

        [XmlAttribute("trip")]
        public string m_trip;

        [XmlElement("ComtradeFileName")]
        public ComtradeFileName[] m_comtradeFileNames;

        [XmlElement("FaultReport")]
        public FaultReport m_faultReport;

        public PayloadData(string payLoadType, string group, string faultType, bool trip, string comtradeFilename, FaultReport faultReport)
        {
            // The fault type must match one of these strings exactly, case included. An empty
            // string is accepted, and so is "unknown". Anything else, null included, throws.
            string[] acceptedFault = { "AG", "BG", "CG", "AB", "BC", "CA", "ABG", "BCG", "CAG", "ABC","unknown","" };
            //V#5.15.00.07: Accepting empty string as faultType
            if (!acceptedFault.Contains(faultType))
            {
                throw new Exception("Invalid fault type");
            }
            m_payloadType = payLoadType;
            m_sGroup = group;
            m_faultType = faultType;
            // The trip flag is lower-cased for the same XML boolean form as faultTrigger.
            m_trip = trip.ToString().ToLower();
            // One base name always yields two file elements. For example, "rec1" gives "rec1.cfg"
            // tagged cfg and "rec1.dat" tagged dat. A null or empty base still produces ".cfg" and
            // ".dat".
            m_comtradeFileNames = new ComtradeFileName[] 
            {
                new ComtradeFileName("cfg",comtradeFilename+".cfg"),
                new ComtradeFileName("dat",comtradeFilename+".dat")
            };
            m_faultReport = faultReport;
        }
        public PayloadData()
        {}
    }

    [Serializable]
    public class ComtradeFileName
    {
        [XmlAttribute("extensionName")]
        public string ExtensionName;

        [XmlText]
        public string FileNameEle;

        public ComtradeFileName(string extName, string filName)
        {
            ExtensionName = extName;
            FileNameEle = filName;
        }

        public ComtradeFileName()
        { }
    }

    [Serializable]
    public class FaultReport
    {
        [XmlElement("DistanceToFault")]
        public DistanceToFault DistanceToFaultEle;

        [XmlElement("FaultedCircuit")]
        public string FaultedCircuitEle;

        public FaultReport(DistanceToFault distance,string faultedCir)
        {
            DistanceToFaultEle = distance;
            FaultedCircuitEle = faultedCir;
        }
        public FaultReport(){}
    }

    [Serializable]
    public class DistanceToFault
    {
        [XmlAttribute("multiplier")]
        public string Multiplier;

        [XmlAttribute("unit")]
        public string Unit;

        [XmlText]
        public string ValueTxt;

        public DistanceToFault(string multiplier,string unit,string value)
        {
            Multiplier = multiplier;
            Unit = unit;
            ValueTxt = value;
        }

        public DistanceToFault(){}
    }

    [Serializable]
    public class Location
    {
        [XmlAttribute("companyName")]
        public string m_companyName;

        [XmlAttribute("companyIdentificationCode")]
        public string m_companyIdentificationCode;

        [XmlAttribute("stationName")]
        public string m_stationName;

        [XmlAttribute("voltageLevelInkV")]
        public string m_voltageLevelInkV;

        [XmlAttribute("bayName")]
        public string m_bayName;

        [XmlAttribute("tmOfsTmm")]
        public string m_tmOfsTmm;
        
        /// <summary>
        /// IEDNameplate is written in the CommonTypes namespace, so it takes the SC-H_ComTypes
        /// prefix declared on the root, while its siblings stay in the COMFEDE namespace.
        /// </summary>
        [XmlElement(ElementName="IEDNameplate",Namespace="www.pes-psrc.org/Subcommittee/H/CommonTypes")]
        public IEDNameplate m_IEDNameplate;

        public Location(string companyName, string identificationCode, string stationName, string voltageLevel, string bayName, string tmmTime, IEDNameplate iedNamplat)
        {
            m_companyName = companyName;
            m_companyIdentificationCode = identificationCode;
            m_stationName = stationName;
            m_voltageLevelInkV = voltageLevel;
            m_bayName = bayName;
            m_tmOfsTmm = tmmTime;
            m_IEDNameplate = iedNamplat;
        }
        public Location()
        {}
    }
    [Serializable]
    public class IEDNameplate
    {
        [XmlAttribute("name")]
        public string m_name;

        [XmlAttribute("vendor")]
        public string m_vendor;

        [XmlAttribute("model")]
        public string m_model;

        [XmlAttribute("serNum")]
        public string m_serNum;

        public IEDNameplate(string name,string vendor,string model,string serNum)
        {
            m_name = name;
            m_vendor = vendor;
            m_model = model;
            m_serNum = serNum;
        }
        public IEDNameplate(){}
    }

    public class COMFEDEParser
    {
        string m_logFilePath = "";
        
        public XmlDocument ParseFile(string xmlFilePath,out bool isSuccess)
        {
            try
            {
                isSuccess = false;
                //V#5.15.00.09 :  Change the directory for the COMFEDE log file creation
                m_logFilePath = Path.GetDirectoryName(xmlFilePath) + @"\COMFEDE_parse_log.txt";
                if (File.Exists(m_logFilePath))
                {
                    File.Delete(m_logFilePath);
                }

                XmlReaderSettings xmlFileSettings = new XmlReaderSettings();
                
                // The schema path is relative, so COMFEDE.xsd is looked up from the process's
                // current directory. If it is not found, Add throws, and the user sees the error
                // in the catch below.
                xmlFileSettings.Schemas.Add("http://www.pes-psrc.org/Subcommittee/H/COMFEDE", "COMFEDE.xsd");
                xmlFileSettings.ValidationType = System.Xml.ValidationType.Schema;

                System.Xml.Schema.ValidationEventHandler handler = new System.Xml.Schema.ValidationEventHandler(xmlFileSettings_ValidationEventHandler);

                // With schema validation on, the reader already validates while Load reads the
                // file. Problems found then go to no handler and stop the load with an exception.
                XmlReader reader = XmlReader.Create(xmlFilePath, xmlFileSettings);
                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.Load(reader);
                //Added for COMFEDE log functionality
                File.AppendAllText(m_logFilePath, "\t\t Parse log for file " + xmlFilePath + Environment.NewLine);
                // Validate sends each warning and error to the handler instead of throwing, so the
                // handler decides whether parsing fails.
                xmlDoc.Validate(handler);
               
                reader.Close();
                // Success is reported only when loading and validation both finish without an
                // exception.
                isSuccess = true;
                return xmlDoc;
               

            }
            catch (Exception e)
            {
                isSuccess = false;
                // Any failure is shown to the user, and null comes back with isSuccess false.
                System.Windows.Forms.MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }

        }

        void xmlFileSettings_ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            try
            {
                // Any validation event that carries a message is rethrown here. It is then logged
                // as fatal, and the call ends in ParseFile's catch with a null result.
                if (e.Exception.Message.Trim().Length > 0)
                    throw e.Exception;
                if (e.Severity == System.Xml.Schema.XmlSeverityType.Warning)
                    File.AppendAllText(m_logFilePath, Environment.NewLine + "Warning: " + e.Message);
                else if (e.Severity == System.Xml.Schema.XmlSeverityType.Error)
                    File.AppendAllText(m_logFilePath, Environment.NewLine + "Error: " + e.Message);
            }
            catch (Exception ex)
            {
                // The fatal line is appended before rethrowing, so the log records why parsing
                // stopped.
                File.AppendAllText(m_logFilePath, Environment.NewLine + "Fatal Error: " + ex.Message);
                throw ex;
            }
        }
    }   
}
