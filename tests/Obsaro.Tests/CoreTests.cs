/*
 * Checks the licence gate and the files that AppSettingFileHelper, the FTP list loader and the
 * internal SCL parser and writer keep in the application data folder. Each test instance creates
 * its own temp folder and points GStaticVars.AppDataPath at it, and Dispose puts back the value it
 * found, which is why these tests cannot run side by side. The internal types SCLParser and
 * GSXFileCreator are looked up by name and called through reflection, as the program's own forms
 * call them.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using LicenseMan;
using Obsaro;
using Obsaro.Licensing;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The core rules the main window rests on: the licence gate, and the settings and instrument
    /// files that AppSettingFileHelper keeps in the application data folder. Needs MONO_IOMAP=all,
    /// as the program builds its paths with backslashes.
    /// </summary>
    public class CoreTests : IDisposable
    {
        readonly string tmp = Path.Combine(Path.GetTempPath(), "coretest-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The value in place before the test, kept so that Dispose can restore the shared static
        /// setting.
        /// </summary>
        readonly string appDataPath = GStaticVars.AppDataPath;

        public CoreTests()
        {
            Directory.CreateDirectory(tmp);
            GStaticVars.AppDataPath = tmp;
        }

        public void Dispose()
        {
            GStaticVars.AppDataPath = appDataPath;
            // Errors while deleting are swallowed so that a file still held open cannot fail a
            // test that has already passed.
            try { Directory.Delete(tmp, true); } catch { }
        }

        [Fact]
        public void TheLicenceCheckRefusesAndNoTextAppliesALicence()
        {
            LicenseKey key = new LicenseKey();
            // A new key with nothing applied reports no licence, refuses both a made-up key and
            // empty text, cannot be deactivated, and enables no feature.
            Assert.False(key.IsApplicationLicensed());
            Assert.False(key.ApplyLicense("ABCD-1234-EFGH-5678"));
            Assert.False(key.ApplyLicense(""));
            Assert.False(key.DeactivateLicense());
            Assert.False(NewLicensing.IsFeatureEnabled(LicenseFeature.SCL));
            Assert.Empty(LicenseKey.FeatureList);
        }

        [Fact]
        public void SettingsAndInstrumentListAreCreatedAndReadBack()
        {
            new AppSettingFileHelper().SetDefaultInstrument("Bench set", "1", "127.0.0.1");
            new AppSettingFileHelper().SaveAvailableInstrument("Bench set", "127.0.0.1", "1");

            Assert.Equal("Bench set", new AppSettingFileHelper().GetDefaultInstrumentName());
            // Removing the cached entry from the static dictionary forces GetAvailableInstrument
            // to add it again from the file, so the assertion checks the file and not a leftover
            // value; entries are keyed "SavedDevice,<name>".
            GStaticVars._SavedDevices.Remove("SavedDevice,Bench set");
            new AppSettingFileHelper().GetAvailableInstrument();
            Assert.Equal("127.0.0.1", GStaticVars._SavedDevices["SavedDevice,Bench set"]);

            // Each save keeps one declaration, so the file loads again after a second change.
            new AppSettingFileHelper().setLineFrequency("60");
            new AppSettingFileHelper().setLineFrequency("50");
            XmlDocument settings = new XmlDocument();
            settings.Load(Path.Combine(tmp, "GlobalSettings.cfg"));
            // CurLan "EN" is written into the file alongside the line frequency, as a default the
            // test never set.
            Assert.Equal("EN", settings.SelectSingleNode("/GlobalSetting/CurLan/@Val").Value);
            Assert.Equal("50", settings.SelectSingleNode("/GlobalSetting/LineFrequency/@Val").Value);

            // Trimming the recent list keeps the newest entries, which are appended last.
            foreach (string name in new[] { "Set 1", "Set 2", "Set 3" })
                new AppSettingFileHelper().SaveRecentActInstrument(name, "127.0.0.1", "1", name);
            // With three entries saved in order, keeping 2 drops "Set 1", the oldest, and leaves
            // "Set 2" and "Set 3".
            new AppSettingFileHelper().DeleteRecentActInstruments(2);
            XmlDocument list = new XmlDocument();
            list.Load(Path.Combine(tmp, "InstrumentList.xml"));
            // local-name() matches the elements whatever namespace the list file puts them in.
            Assert.Equal(new[] { "Set 2", "Set 3" }, list.SelectNodes("//*[local-name()='RecentlyActiveInstruments']/*/@Name").Cast<XmlNode>().Select(n => n.Value).ToArray());

            // A device named on two lines of the FTP list does not end the load.
            File.WriteAllText(Path.Combine(tmp, "IEDFTPDetails.cfg"), "IED1,127.0.0.1,u,p,/\nIED1,127.0.0.2,u,p,/\nIED2,127.0.0.3,u,p,/\n");
            Obsaro.Class.IEDFTPDetails ftp = new Obsaro.Class.IEDFTPDetails();
            // IED1 appears on two lines with different addresses, yet the load still succeeds and
            // lists IED1 and IED2 once each, in file order.
            Assert.True(ftp.GetIEDFTPDetails());
            Assert.Equal(new[] { "IED1", "IED2" }, ftp.DictIED.Keys.ToArray());
        }

        // SCLParser is internal to the program; the file browser calls it so.
        static bool ReadSubstationMessages(GlobalVariables gv, string path)
        {
            Type parser = typeof(GlobalVariables).Assembly.GetType("Obsaro.SCLParser");
            // Builds the parser around the given GlobalVariables, which it fills, and calls
            // GetGOOSE2SubstationMessages with the path and null, returning its boolean result.
            return (bool)parser.GetMethod("GetGOOSE2SubstationMessages").Invoke(Activator.CreateInstance(parser, gv), new object[] { path, null });
        }

        [Fact]
        public void AConfigurationSavedAsGsx2ReadsBackWithItsMessages()
        {
            string scd = Path.Combine(tmp, "TwoIED.scd");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(CoreTests).Assembly.Location), "SclFiles", "TwoIED.scd"), scd);
            GlobalVariables loaded = new GlobalVariables();
            Assert.True(ReadSubstationMessages(loaded, scd));

            // Each message's source MAC, as the substation view keeps it before a save.
            foreach (DataSet ds in loaded.IEDColl.Cast<IED>().SelectMany(i => i.Cast<LogicalDevice>()).SelectMany(ld => ld.Datasets.Cast<DataSet>()))
                loaded.MACList[ds.ControlBlockRef + ds.DataSetName + ds.ApplicationID] = new System.Collections.Generic.List<string> { "00-11-22-33-44-55" };

            // As the GOOSE editor's "Save As *.gsx2" writes it (GSXFileCreator is internal).
            string gsx = Path.Combine(tmp, "Station.gsx2");
            Type creator = typeof(GlobalVariables).Assembly.GetType("Obsaro.GSXFileCreator");
            Assert.True((bool)creator.GetMethod("CreateNewSCL").Invoke(Activator.CreateInstance(creator, loaded), new object[] { gsx, loaded, false, false, false, "" }));

            GlobalVariables reread = new GlobalVariables();
            Assert.True(ReadSubstationMessages(reread, gsx));
            foreach (string ied in new[] { "IEDA", "IEDB" })
            {
                // Single requires each IED in this file to hold exactly one dataset and throws
                // otherwise.
                DataSet before = loaded.IEDColl[ied].Cast<LogicalDevice>().SelectMany(ld => ld.Datasets.Cast<DataSet>()).Single();
                DataSet after = reread.IEDColl[ied].Cast<LogicalDevice>().SelectMany(ld => ld.Datasets.Cast<DataSet>()).Single();
                Assert.Equal(before.DataSetName, after.DataSetName);
                Assert.Equal(before.DestMACAddress, after.DestMACAddress);
                Assert.Equal(before.ApplicationID, after.ApplicationID);
                Assert.Equal(before.ConfigRev, after.ConfigRev);
                // The source MAC list survives the round trip under the same key built from
                // ControlBlockRef, DataSetName and ApplicationID.
                Assert.Equal(new[] { "00-11-22-33-44-55" }, reread.MACList[after.ControlBlockRef + after.DataSetName + after.ApplicationID]);
            }

            // A bitstring item's default shown as quality text is saved as its 13 bits.
            DataSet dsa = loaded.IEDColl["IEDA"].Cast<LogicalDevice>().SelectMany(ld => ld.Datasets.Cast<DataSet>()).Single();
            dsa.AddDA(new DA("bits", DA.DataTypes.Bitstring, "ST.Ind1.q", "I-00000000-P-TB", dsa));
            // A sampled-value stream is added so that the saved file carries a ConfigType whose
            // SampleSync can be checked after a later save.
            loaded._SVDatasetCollection.Add(new SVDataSet("MU01", 0, "", 0, 3999, 64, "", "00-11-22-33-44-01", 0, 0, (char)1, 1, "", 0, 0));
            Assert.True((bool)creator.GetMethod("CreateNewSCL").Invoke(Activator.CreateInstance(creator, loaded), new object[] { gsx, loaded, false, false, false, "" }));
            XmlDocument saved = new XmlDocument();
            saved.Load(gsx);
            Assert.Equal("0100000000011", saved.SelectSingleNode("//*[local-name()='DataItemInfo']/@DefualtValue").Value);

            // Each item's FCDA names a DO that the private node type declares.
            dsa.AddDA(new DA("mode", DA.DataTypes.Enum, "ST.Ind2.stVal", "1", dsa) { DADOIndex = 1 });
            dsa.AddDA(new DA("qual", DA.DataTypes.Quality, "ST.Ind3.q", "", dsa) { DADOIndex = 2 });
            dsa.AddDA(new DA("orig", DA.DataTypes.Originator, "ST.Ind4.origin", "", dsa) { DADOIndex = 3 });
            Assert.True((bool)creator.GetMethod("CreateNewSCL").Invoke(Activator.CreateInstance(creator, loaded), new object[] { gsx, loaded, false, false, false, "" }));
            saved.Load(gsx);
            // A sampled-value stream's sync is saved as it is on the second save too.
            Assert.Equal("Local", saved.SelectSingleNode("//*[local-name()='ConfigType']/@SampleSync").Value);
            foreach (XmlNode fcda in saved.SelectNodes("//*[local-name()='FCDA'][@lnClass='PRVT']"))
                Assert.True(saved.SelectSingleNode("//*[local-name()='LNodeType'][@id='PRVT1']/*[local-name()='DO'][@name='" + fcda.Attributes["doName"].Value + "']") != null, fcda.Attributes["doName"].Value);
        }

        [Fact]
        public void ABrokenSettingsFileIsWrittenAgainWithItsDefaults()
        {
            File.WriteAllText(Path.Combine(tmp, "GlobalSettings.cfg"), "<GlobalSetting><CurLan");
            // A truncated settings file yields an empty instrument name instead of an exception,
            // and the file is written again with its defaults, among them a line frequency of 60.
            Assert.Equal("", new AppSettingFileHelper().GetDefaultInstrumentName());
            XmlDocument settings = new XmlDocument();
            settings.Load(Path.Combine(tmp, "GlobalSettings.cfg"));
            Assert.Equal("60", settings.SelectSingleNode("/GlobalSetting/LineFrequency/@Val").Value);
        }
    }
}
