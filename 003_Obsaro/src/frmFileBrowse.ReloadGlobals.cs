/*
 * Rebuilds the shared state held in m_GlobalVar from the files that a project keeps under its
 * temporary Global\GlobalItems folder. It also closes the browse dialog after a load and writes a
 * log entry. It deletes files from disk, asking before it clears a read-only flag. It fills
 * lstFiles with folders and with files of the extensions whose check boxes are ticked. Each list
 * row keeps its full path in Tag, and the copy and cut handlers read those tags into Source while
 * setting bCopyStatus and bCutStatus. Errors are logged to _ApplicationLog or silently swallowed,
 * so these methods never throw to their callers.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Globalization;

namespace Obsaro
{
    public partial class frmFileBrowse : Form
    {
        #region User defined Functions

        /// <summary>
        /// Reloads the stored global items from the project's temporary folder
        /// </summary>
        /// <param name="dpjtTempPath"></param>
        private void reloadGlobalVariables(string dpjtTempPath)
        {
            // Each block below reassigns this one path variable, so it holds only the path of the
            // block currently running.
            string strTempFilePath = string.Empty;
            // Every item gets its own try with an empty catch, so a missing, locked or unreadable
            // file leaves that field unchanged and the next item is still loaded.
            try
            {               
                // The file name is appended to the caller's folder, so "C:\Temp\P1" gives
                // "C:\Temp\P1\Global\GlobalItems\_61850ClientIEDColl.dat"; no separator is trimmed
                // or added.
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_61850ClientIEDColl.dat";
                // When the file is absent the field keeps whatever value it had before, so this
                // method never clears state just because an item was not saved.
                if (File.Exists(strTempFilePath))
                {
                    // This File.Open overload opens for read and write with no sharing, so a
                    // read-only file or one held open elsewhere throws here and the item is
                    // skipped by the catch.
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        // A new formatter is created per file, so the binder setting below applies
                        // only to this one stream.
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        // The binder is consulted for each stored type name during Deserialize,
                        // which lets BindChangerV3 decide which type is actually created.
                        bFormatter.Binder = new BindChangerV3();
                        // The cast uses "as", so a stream holding some other type does not throw
                        // but stores null into the field, replacing its previous value.
                        m_GlobalVar._61850ClientIEDColl = bFormatter.Deserialize(collectionStream) as IEDs;
                    }
                }

            }
            catch
            {
            }

            // Same pattern as above: an absent file keeps the old list, and a read or format
            // failure is swallowed.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_ConfiguredLeafNames.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // A stream that deserializes to something other than
                        // List<ConfiguredLeafInfo> sets the field to null.
                        m_GlobalVar._ConfiguredLeafNames = bFormatter.Deserialize(collectionStream) as List<ConfiguredLeafInfo>;
                    }
                }

            }
            catch
            {
            }

            // Independent of the earlier blocks; it runs even if every item before it failed.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_DatasetCollection.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // The stored object must be a List<DataSet> to be kept; otherwise the
                        // field becomes null.
                        m_GlobalVar._DatasetCollection = bFormatter.Deserialize(collectionStream) as List<DataSet>;
                    }
                }

            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_GooseLoggedItems.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a GOOSELogItems, otherwise null is stored.
                        m_GlobalVar._GooseLoggedItems = bFormatter.Deserialize(collectionStream) as GOOSELogItems;
                    }
                }
            }
            catch 
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_InstrumentIPList.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // The IP list is restored as a string-to-string dictionary; any other
                        // stored type yields null.
                        m_GlobalVar._InstrumentIPList = bFormatter.Deserialize(collectionStream) as Dictionary<string, string>;
                    }
                }
            }
            catch 
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_ReportLoggedItems.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a ReportLogItems, otherwise null is stored.
                        m_GlobalVar._ReportLoggedItems = bFormatter.Deserialize(collectionStream) as ReportLogItems;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_SrcMACAddress.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Restored as a string-to-string dictionary, like the IP list and ARP
                        // table.
                        m_GlobalVar._SrcMACAddress = bFormatter.Deserialize(collectionStream) as Dictionary<string, string>;
                    }
                }
            }
            catch 
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_SVChannels.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<StreamChannel>, otherwise null is stored.
                        m_GlobalVar._SVChannels = bFormatter.Deserialize(collectionStream) as List<StreamChannel>;
                    }
                }
            }
            catch 
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_SVDatasetCollection.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<SVDataSet>, otherwise null is stored.
                        m_GlobalVar._SVDatasetCollection = bFormatter.Deserialize(collectionStream) as List<SVDataSet>;
                    }
                }
            }
            catch 
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_SVDelay.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Values are DelaySettings objects keyed by string; each is built by the
                        // formatter through the binder.
                        m_GlobalVar._SVDelay = bFormatter.Deserialize(collectionStream) as Dictionary<string, DelaySettings>;
                    }
                }
            }
            catch 
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\_SVMapping.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<SVMapping>, otherwise null is stored.
                        m_GlobalVar._SVMapping = bFormatter.Deserialize(collectionStream) as List<SVMapping>;
                    }
                }
            }
            catch 
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\ARPTable.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Restored as a string-to-string dictionary; a mismatched type gives null.
                        m_GlobalVar.ARPTable = bFormatter.Deserialize(collectionStream) as Dictionary<string, string>;
                    }
                }

            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\clientTreeNodeLst.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // The tree nodes come back as fresh objects with no parent TreeView, so
                        // they must be added to a view before they appear anywhere.
                        m_GlobalVar.clientTreeNodeLst = bFormatter.Deserialize(collectionStream) as List<TreeNode>;
                    }
                }

            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\DestMACFltrLst.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<string>, otherwise null is stored.
                        m_GlobalVar.DestMACFltrLst = bFormatter.Deserialize(collectionStream) as List<string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\enumCollection.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Keys are strings and values EnumHandler objects; a mismatched stored
                        // type yields null.
                        m_GlobalVar.enumCollection = bFormatter.Deserialize(collectionStream) as Dictionary<string, EnumHandler>;
                    }
                }
            }
            catch
            {
            }

            // This block and the tgrLst block differ from the others by resetting the stream
            // position before reading.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\gooseTgrLst.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();                        
                        // With Simple assembly style the formatter matches stored assemblies by
                        // simple name rather than requiring the full identity, including version,
                        // to match.
                        bFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                        bFormatter.Binder = new BindChangerV3();
                        // Moves the stream to its start before reading; a freshly opened file
                        // stream is already there.
                        collectionStream.Position = 0;
                        m_GlobalVar.gooseTgrLst = bFormatter.Deserialize(collectionStream) as Dictionary<string, gooseTriggerSet>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\m_CnfiguredDeviceList.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a string-to-string dictionary, otherwise null is stored.
                        m_GlobalVar.m_CnfiguredDeviceList = bFormatter.Deserialize(collectionStream) as Dictionary<string, string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\m_DomStructColl.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a DomainStructCollection, otherwise null is stored.
                        m_GlobalVar.m_DomStructColl = bFormatter.Deserialize(collectionStream) as DomainStructCollection;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\m_GNChannelItems.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Restored as a System.Collections.Specialized.StringCollection, hence
                        // that using directive.
                        m_GlobalVar.m_GNChannelItems = bFormatter.Deserialize(collectionStream) as StringCollection;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\m_GPChannelItems.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Same as the GN channel block, but stored into m_GPChannelItems.
                        m_GlobalVar.m_GPChannelItems = bFormatter.Deserialize(collectionStream) as StringCollection;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\m_GooseIEDList.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<string>, otherwise null is stored.
                        m_GlobalVar.m_GooseIEDList = bFormatter.Deserialize(collectionStream) as List<string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\m_LiveDataItems.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Fills m_LiveDataItems from m_LiveDataItems.dat.
                        m_GlobalVar.m_LiveDataItems = bFormatter.Deserialize(collectionStream) as LiveDataItems;
                    }
                }
            }
            catch
            {
            }

            // Reads the same m_LiveDataItems.dat file a second time, into a different field.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\m_LiveDataItems.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Each Deserialize call builds a new object graph, so m_tempLiveDataItems
                        // and m_LiveDataItems end up holding separate instances with equal
                        // content.
                        m_GlobalVar.m_tempLiveDataItems = bFormatter.Deserialize(collectionStream) as LiveDataItems;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\m_WidgetDataItems.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<WidgetDataItem>, otherwise null is stored.
                        m_GlobalVar.m_WidgetDataItems = bFormatter.Deserialize(collectionStream) as List<WidgetDataItem>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\MACList.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Each key maps to a list of strings; the whole nested structure is
                        // rebuilt in one call.
                        m_GlobalVar.MACList = bFormatter.Deserialize(collectionStream) as Dictionary<string, List<string>>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\macUpdateCollection.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a string-to-string dictionary, otherwise null is stored.
                        m_GlobalVar.macUpdateCollection = bFormatter.Deserialize(collectionStream) as Dictionary<string, string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\selectedIED.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<string>, otherwise null is stored.
                        m_GlobalVar.selectedIED = bFormatter.Deserialize(collectionStream) as List<string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\SmplCollectionDisplay.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Values are ints keyed by string; a mismatched type yields null.
                        m_GlobalVar.SmplCollectionDisplay = bFormatter.Deserialize(collectionStream) as Dictionary<string, int>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\SmplRateCollection.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Same shape as SmplCollectionDisplay: a string-to-int dictionary.
                        m_GlobalVar.SmplRateCollection = bFormatter.Deserialize(collectionStream) as Dictionary<string, int>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\splitterIEDCollection.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a string-to-string dictionary, otherwise null is stored.
                        m_GlobalVar.splitterIEDCollection = bFormatter.Deserialize(collectionStream) as Dictionary<string, string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\SrcMACFltrLst.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<string>, otherwise null is stored.
                        m_GlobalVar.SrcMACFltrLst = bFormatter.Deserialize(collectionStream) as List<string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\SVIDFltrLst.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<string>, otherwise null is stored.
                        m_GlobalVar.SVIDFltrLst = bFormatter.Deserialize(collectionStream) as List<string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\SVItemLst.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<string>, otherwise null is stored.
                        m_GlobalVar.SVItemLst = bFormatter.Deserialize(collectionStream) as List<string>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\tgrLst.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // As in the gooseTgrLst block, the position is set to zero before reading,
                        // which is where a newly opened stream already sits.
                        collectionStream.Position = 0;
                        m_GlobalVar.tgrLst = bFormatter.Deserialize(collectionStream) as Dictionary<string, TriggerStruct>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\UIDisplayConfiguration.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<DA>, otherwise null is stored.
                        m_GlobalVar.UIDisplayConfiguration = bFormatter.Deserialize(collectionStream) as List<DA>;
                    }
                }
            }
            catch
            {
            }

            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\displayTextList.dat";
                if (File.Exists(strTempFilePath))
                {
                    using (Stream collectionStream = File.Open(strTempFilePath, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bFormatter.Binder = new BindChangerV3();
                        // Result must be a List<displayTextConfig>, otherwise null is stored.
                        m_GlobalVar.displayTextList = bFormatter.Deserialize(collectionStream) as List<displayTextConfig>;
                    }
                }

            }
            catch
            {
            }

            // The remaining items are read as XML text, not with the binary formatter, even though
            // their files also end in .dat.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\XmlDocForGooseTrend.dat";
                if (File.Exists(strTempFilePath))
                {
                    // Load is called on the object already held in the field, so that object must
                    // exist beforehand; if it is null, the exception is swallowed and nothing is
                    // loaded.
                    m_GlobalVar.XmlDocForGooseTrend.Load(strTempFilePath);
                }
            }
            catch
            {
            }
            // Loads the runtime trend XML in place, with the same rules as the goose trend
            // document.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\XmlDocForRuntimeTrend.dat";
                if (File.Exists(strTempFilePath))
                {
                    m_GlobalVar.XmlDocForRuntimeTrend.Load(strTempFilePath);
                }

            }
            catch
            {
            }
            // Loads the runtime widget XML in place; a parse error leaves the document as the
            // catch finds it.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\XmlDocForRuntimeWidget.dat";
                if (File.Exists(strTempFilePath))
                {
                    m_GlobalVar.XmlDocForRuntimeWidget.Load(strTempFilePath);
                }
            }
            catch
            {
            }
            // Loads the goose widget XML in place into the existing document object.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\XmlDocForGooseWidget.dat";
                if (File.Exists(strTempFilePath))
                {
                    m_GlobalVar.XmlDocForGooseWidget.Load(strTempFilePath);
                }

            }
            catch
            {
            }
            // Loads the SV trend XML in place into the existing document object.
            try
            {
                strTempFilePath = dpjtTempPath + @"\Global\GlobalItems\XmlDocForSVTrend.dat";
                if (File.Exists(strTempFilePath))
                {
                    m_GlobalVar.XmlDocForSVTrend.Load(strTempFilePath);
                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Does nothing unless frmParent.m_frmSVMain is set, and swallows any exception raised
        /// while reading folders.
        /// </summary>
        private void loadServer_SVSimulator()
        {
            try
            {
                // When the SV main form is null the whole body is skipped.
                if (frmParent.m_frmSVMain != null)
                {
                    // Directory.GetDirectories throws if the SVSimulation folder under the user's
                    // Personal folder does not exist; the empty catch absorbs that.
                    string[] dirs = Directory.GetDirectories(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\SVSimulation");
                    foreach (string dir in dirs)
                    {
                        string strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Obsaro\\IED Simulator\\Projects\\SVSimulation\\" + dir;
                        string[] strReadFiles = Directory.GetFiles(@"Z:\My Documents\", "*.csv");
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Ends a load: it restores the cursor, re-enables the parent's grids, clears the status
        /// bar, hides the form, logs the result and sets DialogResult.
        /// </summary>
        private void DisplayStatusMessage()
        {
            try
            {
                // Restores the normal cursor first, so it is reset even when a later step throws.
                this.Cursor = Cursors.Default;
                // Re-enables the grids in the parent form; done at the start so the parent becomes
                // usable even if logging fails.
                m_GlobalVar.m_ParentForm.EnableFileBrowseGrids = true;

                // sMsg stays empty, so the first line of the repeated-IED text starts with ": ".
                string sMessage = "", sMsg = "";

                // The second test repeats the first for any non-null string; a null value would
                // throw on the comparison of Length and go to the catch.
                if (frmGOOSEEditorMain.sRepeatedIEDs != "" && frmGOOSEEditorMain.sRepeatedIEDs.Length > 0)
                {
                    // With sRepeatedIEDs equal to "A, B" this gives ": \n\nA, B".
                    sMessage = sMsg + ": \n\n" + frmGOOSEEditorMain.sRepeatedIEDs;
                    // Clearing repeatingstations here means the next block adds nothing whenever
                    // repeated IEDs were reported.
                    frmGOOSEEditorMain.repeatingstations = "";
                }

                // Only reached with content when no repeated IEDs were reported, because the block
                // above empties this string.
                if (frmGOOSEEditorMain.repeatingstations != "" && frmGOOSEEditorMain.repeatingstations.Length > 0)
                {
                    // Appends the station list under the sRepeatMsg heading, then clears it so it
                    // is not reported twice.
                    sMessage += "\n\n" + sRepeatMsg + " : \n" + frmGOOSEEditorMain.repeatingstations;
                    frmGOOSEEditorMain.repeatingstations = "";
                }

                // Adds a blank line at the end only when some text was collected.
                if (sMessage != "")
                {
                    sMessage += "\n\n";
                }

                // Hiding the form happens before logging, so the window disappears even if the log
                // write throws.
                this.Hide();

                // Clears the parent's status bar text left over from the load.
                m_GlobalVar.m_ParentForm.StatusBarText = "";

                string strCurrentFile = "";
               
                // strCurrentFile is empty, so the entry reads, for example, "File  loaded with 3
                // Substation messages" with two spaces.
                m_GlobalVar._ApplicationLog.AddNewLog("New File Loaded", "File " + strCurrentFile + " loaded with " + frmGOOSEEditorMain.iNewlyMessageCnt + " Substation messages", AppLog.LogTypes.Info);
            }
            catch (Exception e)
            {
                // Any failure in the steps above is logged under this name and the method goes on
                // to the lines after the catch.
                m_GlobalVar._ApplicationLog.AddNewLog("New File Loaded-bgWorkerLoadFiles_RunWorkerCompleted", e);
            }
            // Runs after the try and catch, so the message counter is reset to zero on success and
            // on failure alike.
            frmGOOSEEditorMain.iNewlyMessageCnt = 0;
            // Always reports OK; if the form was shown with ShowDialog, setting DialogResult ends
            // that dialog.
            this.DialogResult = DialogResult.OK;
            
           
        }

        /// <summary>
        /// Deletes each path in turn; a read-only file is deleted only after the user answers Yes,
        /// and a failed delete does not stop the rest.
        /// </summary>
        private void DeleteFiles(String[] Files)
        {
            try
            {
                // A null array throws on Length and goes straight to the outer catch.
                for (int i = 0; i < Files.Length; i++)
                {
                    FileInfo info = new FileInfo(Files[i]);
                    // A read-only file would make File.Delete throw, so the flag is handled before
                    // deleting.
                    if (info.IsReadOnly)
                    {
                        // Answering No skips only this file; the loop carries on with the next
                        // path.
                        if (MessageBox.Show(strReadDelete + ".", frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                        {
                            continue;
                        }
                        // Clears the read-only attribute on disk so the delete below can succeed.
                        info.IsReadOnly = false;

                    }
                    // The inner try swallows a failed delete, for example a locked file, so that
                    // file stays and the loop continues.
                    try
                    {
                        File.Delete(Files[i]);
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                // Reached only by errors outside the inner try, such as an invalid path in the
                // FileInfo constructor, which stops the remaining deletions.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-DeleteFiles", e);
            }


        }

        /// <summary>
        /// Replaces the contents of lstFiles with rows for the folders and/or filtered files of one
        /// directory, each row holding name, size, type, folder and modified time.
        /// </summary>
        private void AddDirectoriesAndFilesToListView(String Path, Boolean ShowFiles, Boolean ShowDirectories)
        {
            // The wait cursor is reset at the end, after both catches, so it is always restored.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Both constructors only parse the path; a missing directory fails later, at
                // GetDirectories or GetFiles.
                DirectoryInfo dir = new DirectoryInfo(Path);
                FileInfo fi = new FileInfo(Path);

                // The list is cleared before enumeration, so if the directory cannot be read the
                // view ends up empty or with only the rows added before the error.
                lstFiles.Items.Clear();
                ListViewItem item = null;
                try
                {
                    // Folders are added before files, so they appear first in insertion order.
                    if (ShowDirectories)
                    {
                        foreach (DirectoryInfo drv in dir.GetDirectories())
                        {
                            // The folder's own name is the text after the last backslash.
                            int iLength = drv.FullName.Length;
                            int ilastIndex = drv.FullName.LastIndexOf('\\');
                            // For "C:\Proj\Sub", length is 11 and the last backslash is at 7, so
                            // Substring(8, 3) gives "Sub".
                            item = lstFiles.Items.Add((drv.FullName.Substring(ilastIndex + 1, iLength - ilastIndex - 1)));
                            item.SubItems.Add("");
                            // Folders have an empty size column and the fixed type text "File
                            // Folder".
                            item.SubItems.Add("File Folder");
                            item.SubItems.Add(drv.FullName);
                            // Folder times use the current culture's default format, unlike the
                            // fixed format used for files below.
                            item.SubItems.Add(drv.LastWriteTime.ToString());
                            // Tag holds the full path; the copy and cut handlers read it from
                            // here.
                            item.Tag = drv.FullName;

                        }
                    }
                    // Files are listed only when the caller asks and their extension's check box
                    // is ticked.
                    if (ShowFiles)
                    {
                        foreach (FileInfo drv in dir.GetFiles())
                        {
                            // Extensions are lowercased before comparing, so ".SCD" matches
                            // ".scd"; .gcx and .gcx2 share ckbTestConf, and .gsx and .gsx2 share
                            // ckbSubMsgs.
                            if ((drv.Extension.ToLower() == ".cid" && this.ckbCID.Checked) || (drv.Extension.ToLower() == ".gcx" && this.ckbTestConf.Checked) ||
                                (drv.Extension.ToLower() == ".gsx" && this.ckbSubMsgs.Checked) || (drv.Extension.ToLower() == ".icd" && this.ckbICD.Checked) ||
                                (drv.Extension.ToLower() == ".scd" && this.ckbscd.Checked) || (drv.Extension.ToLower() == ".gcx2" && this.ckbTestConf.Checked) ||
                                (drv.Extension.ToLower() == ".gsx2" && this.ckbSubMsgs.Checked) || (drv.Extension.ToLower() == ".iid" && this.ckbiid.Checked) ||
                                (drv.Extension.ToLower() == ".sed" && this.ckbsed.Checked) || (drv.Extension.ToLower() == ".dpjt" && this.chkdpjt.Checked))
                            {
                                // Length / 1000 is integer division done before the conversion to
                                // double, so 2500 bytes gives 2, not 2.5.
                                double size = drv.Length / 1000;
                                // Any non-empty file under 1024 bytes shows as 1 KB, so 500 bytes
                                // gives 1 instead of 0; an empty file still shows 0 KB.
                                if (drv.Length < 1024 && drv.Length > 0)
                                    size = 1d;

                                item = lstFiles.Items.Add((drv.Name));

                                item.SubItems.Add(size.ToString() + " KB");
                                // The type column is the extension without its dot, uppercased, so
                                // ".scd" shows as "SCD".
                                item.SubItems.Add(drv.Extension.Substring(1).ToUpper());
                                item.SubItems.Add(drv.DirectoryName);
                                // Uses a fixed pattern with en-US culture, so for example
                                // "2021/03/05 14:07:09" appears the same on every machine.
                                item.SubItems.Add(drv.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US")));
                                // Tag holds the full path that the copy and cut handlers store in
                                // Source.
                                item.Tag = drv.FullName;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Catches enumeration errors such as a missing or access-denied directory;
                    // rows already added stay in the list.
                    m_GlobalVar._ApplicationLog.AddNewLog("Browse window-AddDirectoriesAndFilesToListView", e);
                }
            }
            catch (Exception e)
            {
                // Catches errors from the DirectoryInfo or FileInfo constructors, for example an
                // invalid path.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-AddDirectoriesAndFilesToListView", e);
            }
            // Runs after both catches, so the wait cursor is always replaced.
            this.Cursor = Cursors.Default;
        }
        #endregion


        #region ContextMenu(Right Click) events
        /// <summary>
        /// Records the selected rows' full paths in Source and marks the operation as copy.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection, Source is emptied and the user is told to pick a file; the
                // copy and cut flags keep their earlier values.
                if (lstFiles.SelectedItems.Count > 0)
                {
                    // Source is replaced rather than extended, so only the latest selection is
                    // kept.
                    Source = new String[lstFiles.SelectedItems.Count];
                    // Copy and cut are set as opposites, so after this click only the copy flag is
                    // raised.
                    bCopyStatus = true;
                    bCutStatus = false;
                    for (int i = 0; i < lstFiles.SelectedItems.Count; i++)
                    {
                        // Reads the full path kept in Tag; a row with a null Tag throws and is
                        // logged by the catch.
                        Source[i] = lstFiles.SelectedItems[i].Tag.ToString();
                    }
                }
                else
                {
                    // An empty array rather than null, so code that reads Source sees zero
                    // entries.
                    Source = new String[0];
                    MessageBox.Show(SelectAFile  + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null Tag, is logged; Source may then be only partly
                // filled.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-copyToolStripMenuItem_Click", ex);
            }


        }

        /// <summary>
        /// Same as copy, but marks the operation as cut.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstFiles.SelectedItems.Count > 0)
                {
                    // Sets the flags opposite to the copy handler, so only cut is raised after
                    // this click.
                    bCutStatus = true;
                    bCopyStatus = false;
                    Source = new String[lstFiles.SelectedItems.Count];
                    for (int i = 0; i < lstFiles.SelectedItems.Count; i++)
                    {

                        // Stores each selected row's full path from Tag, in selection order.
                        Source[i] = lstFiles.SelectedItems[i].Tag.ToString();
                    }
                }
                else
                {
                    // Empties Source and warns the user; the cut and copy flags keep their earlier
                    // values.
                    Source = new String[0];
                    MessageBox.Show(SelectAFile + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Logs the failure under the cut handler's name; Source may then be only partly
                // filled.
                m_GlobalVar._ApplicationLog.AddNewLog("Browse window-cutToolStripMenuItem_Click", ex);
            }
        }

       
        #endregion

      


    }

}
