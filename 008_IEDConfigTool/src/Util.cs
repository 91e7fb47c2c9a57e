/*
 * Holds application-wide static state and file helpers: flags and lists shared across the tool,
 * the current user preferences, and routines that save and load those preferences and write the
 * startup configuration file. Preferences go to UserPreferences.usr inside
 * ProjectUtil.UserDataFolder through a generic Serializer, so saving and loading use the same
 * path. SaveStartupcfgFile turns a StartUp object into one tab-separated name and value per line.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace IED_Config_Tool
{
    class Util
    {
        #region Constructor

        public Util()
        {

        }
        #endregion

        #region Static Variables
        /// <summary>
        /// Static fields are shared by the whole process, so every part of the tool that reads or
        /// changes them sees the same instance, and nothing here locks them.
        /// </summary>
        public static bool InvalidStartup = false;
        public static bool InvalidMap = false;
        public static FileCollection fileCollection = new FileCollection();
        public static List<VerificationResult> Result = new List<VerificationResult>();
        /// <summary>
        /// Starts as defaults. Assigning the result of DeSerializePreference replaces it, and
        /// SerializePreference writes whatever object is held here at that moment.
        /// </summary>
        public static UserPreferences preferences = new UserPreferences();
        public static EditTracking editTracking = new EditTracking();
       private static Serializer<UserPreferences> serializeruserPreferences = new Serializer<UserPreferences>();
        #endregion


        #region User Preferences
        public static bool SerializePreference()
        {
            try
            {

                // The folder is created first so the file path below has an existing parent
                // directory.
                if (!Directory.Exists(ProjectUtil.UserDataFolder))
                {
                    Directory.CreateDirectory(ProjectUtil.UserDataFolder);
                }
                    
                // Returns the serializer's own success flag. Any exception, such as a folder that
                // cannot be created, gives false instead.
                if (serializeruserPreferences.Serialize(ProjectUtil.UserDataFolder + "/UserPreferences.usr", preferences))
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }



        }
        public static UserPreferences DeSerializePreference()
        {

            // There is no try here, so any exception the serializer lets through reaches the
            // caller.
            return serializeruserPreferences.DeSerialize(ProjectUtil.UserDataFolder + "/UserPreferences.usr");

        }
        #endregion


        #region Save Config Files

        public static void SaveStartupcfgFile(string  FileName, StartUp objStartUp,bool CRC,ushort ICD_CRC,ushort CID_CRC,ushort MAP_CRC)
        {
          
            // Opened before the try with append set to false, so an existing file is overwritten.
            // A failure to open the file reaches the caller, while later write errors are
            // swallowed.
            StreamWriter sw = new StreamWriter(FileName, false);
            try
            {

                sw.Write("SCLFileName");
                sw.Write('\t');
                // Each entry is the key, a tab, then the value and a newline. With the defaults,
                // for example, the scan rate line is ReportLogScanRate, a tab, then 1000.
                sw.WriteLine(objStartUp.SCLFileName);

                sw.Write("IEDName");
                sw.Write('\t');
                sw.WriteLine(objStartUp.IEDName);

                sw.Write("AccessPointName");
                sw.Write('\t');
                sw.WriteLine(objStartUp.AccessPointName);

                sw.Write("ReportLogScanRate");
                sw.Write('\t');
                sw.WriteLine(objStartUp.ReportLogScanRate);

                sw.Write("ReportBufferSize");
                sw.Write('\t');
                sw.WriteLine(objStartUp.ReportBufferSize);

                sw.Write("NetworkCardID");
                sw.Write('\t');
                sw.WriteLine(objStartUp.NetworkCardID);

                sw.Write("IPAddress");
                sw.Write('\t');
                sw.WriteLine(objStartUp.IPAddress);

                sw.Write("MAX_CALLED_CONNECTIONS");
                sw.Write('\t');
                sw.WriteLine(objStartUp.MAX_CALLED_CONNECTIONS);

                sw.Write("MAX_DYNAMIC_TYPES");
                sw.Write('\t');
                sw.WriteLine(objStartUp.MAX_DYNAMIC_TYPES);

                sw.Write("MAX_LN_VARS");
                sw.Write('\t');
                sw.WriteLine(objStartUp.MAX_LN_VARS);

                sw.Write("MAX_NUM_DATASETS");
                sw.Write('\t');
                sw.WriteLine(objStartUp.MAX_NUM_DATASETS);

                sw.Write("MAX_PDU_SIZE");
                sw.Write('\t');
                sw.WriteLine(objStartUp.MAX_PDU_SIZE);

                sw.Write("MAX_LOG_FILE_SIZE");
                sw.Write('\t');
                // The setting is held in kilobytes, so it is scaled here: the default 60 becomes
                // 60000.
                sw.WriteLine(objStartUp.MAX_LOG_FILE_SIZE*1000);

                sw.Write("LogLevel");
                sw.Write('\t');
                // The enum is written by name, as ERROR or FLOW.
                sw.WriteLine(objStartUp.LogLevel);

                sw.Write("Console");
                sw.Write('\t');
                // Console is always written as FALSE, whatever the StartUp object holds.
                sw.WriteLine("FALSE");

                sw.Write("MAX_NUM_DS_VARS");
                sw.Write('\t');
                sw.WriteLine(objStartUp.MAX_NUM_DS_VARS);

                sw.Write("MAX_SUB_GOOSE");
                sw.Write('\t');
                sw.WriteLine(objStartUp.MAX_SUB_GOOSE);


                return;

            }
            catch
            {
                return;
            }
            finally
            {
                // Closing in finally flushes and releases the file on both the normal path and the
                // swallowed-error path.
                sw.Close();
            }

        }

       
        #endregion
    }
}
