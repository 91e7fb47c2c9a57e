using System;
using System.IO;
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
