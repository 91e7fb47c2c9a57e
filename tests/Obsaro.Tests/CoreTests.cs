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
        readonly string appDataPath = GStaticVars.AppDataPath;

        public CoreTests()
        {
            Directory.CreateDirectory(tmp);
            GStaticVars.AppDataPath = tmp;
        }

        public void Dispose()
        {
            GStaticVars.AppDataPath = appDataPath;
            try { Directory.Delete(tmp, true); } catch { }
        }

        [Fact]
        public void TheLicenceCheckRefusesAndNoTextAppliesALicence()
        {
            LicenseKey key = new LicenseKey();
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
            GStaticVars._SavedDevices.Remove("SavedDevice,Bench set");
            new AppSettingFileHelper().GetAvailableInstrument();
            Assert.Equal("127.0.0.1", GStaticVars._SavedDevices["SavedDevice,Bench set"]);

            XmlDocument settings = new XmlDocument();
            settings.Load(Path.Combine(tmp, "GlobalSettings.cfg"));
            Assert.Equal("EN", settings.SelectSingleNode("/GlobalSetting/CurLan/@Val").Value);
        }

        // SCLParser is internal to the program; the file browser calls it so.
        static bool ReadSubstationMessages(GlobalVariables gv, string path)
        {
            Type parser = typeof(GlobalVariables).Assembly.GetType("Obsaro.SCLParser");
            return (bool)parser.GetMethod("GetWELLANO2SubstationMessages").Invoke(Activator.CreateInstance(parser, gv), new object[] { path, null });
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

            // As the WELLANO editor's "Save As *.gsx2" writes it (GSXFileCreator is internal).
            string gsx = Path.Combine(tmp, "Station.gsx2");
            Type creator = typeof(GlobalVariables).Assembly.GetType("Obsaro.GSXFileCreator");
            Assert.True((bool)creator.GetMethod("CreateNewSCL").Invoke(Activator.CreateInstance(creator, loaded), new object[] { gsx, loaded, false, false, false, "" }));

            GlobalVariables reread = new GlobalVariables();
            Assert.True(ReadSubstationMessages(reread, gsx));
            foreach (string ied in new[] { "IEDA", "IEDB" })
            {
                DataSet before = loaded.IEDColl[ied].Cast<LogicalDevice>().SelectMany(ld => ld.Datasets.Cast<DataSet>()).Single();
                DataSet after = reread.IEDColl[ied].Cast<LogicalDevice>().SelectMany(ld => ld.Datasets.Cast<DataSet>()).Single();
                Assert.Equal(before.DataSetName, after.DataSetName);
                Assert.Equal(before.DestMACAddress, after.DestMACAddress);
                Assert.Equal(before.ApplicationID, after.ApplicationID);
                Assert.Equal(before.ConfigRev, after.ConfigRev);
                Assert.Equal(new[] { "00-11-22-33-44-55" }, reread.MACList[after.ControlBlockRef + after.DataSetName + after.ApplicationID]);
            }
        }

        [Fact]
        public void ABrokenSettingsFileIsWrittenAgainWithItsDefaults()
        {
            File.WriteAllText(Path.Combine(tmp, "GlobalSettings.cfg"), "<GlobalSetting><CurLan");
            Assert.Equal("", new AppSettingFileHelper().GetDefaultInstrumentName());
            XmlDocument settings = new XmlDocument();
            settings.Load(Path.Combine(tmp, "GlobalSettings.cfg"));
            Assert.Equal("60", settings.SelectSingleNode("/GlobalSetting/LineFrequency/@Val").Value);
        }
    }
}
