// NewLicensing: the feature and expiry queries on the installed licence (Program, frmMainHelp,
// frmParent's licence timer), written from their callers. It asks the licence library
// (LogicNP CryptoLicensing; its stand-in in stubs/ refuses every code) about the licence code
// that frmReg stored.
using LogicNP.CryptoLicensing;

namespace Obsaro.Licensing
{
    /// <summary>
    /// Features the program gates on; the value is the feature number in the licence.
    /// </summary>
    public enum LicenseFeature
    {
        SCL = 1
    }

    /// <summary>
    /// Editions; the value is the feature number in the licence.
    /// </summary>
    public enum Feature
    {
        BasicVersion = 2,
        ProVersion = 3
    }

    public static class NewLicensing
    {
        private static CryptoLicense License
        {
            get
            {
                CryptoLicense license = new CryptoLicense(LicenseMan.LicenseKey.ReadStoredCode());
                license.Validate();
                return license;
            }
        }

        public static bool IsFeatureEnabled(LicenseFeature feature)
        {
            return IsFeatureEnabled((int)feature);
        }

        public static bool IsFeatureEnabled(Feature feature)
        {
            return IsFeatureEnabled((int)feature);
        }

        private static bool IsFeatureEnabled(int feature)
        {
            CryptoLicense license = License;
            return license.IsValid && license.IsFeaturePresent(feature);
        }

        /// <summary>
        /// Days left of an evaluation or temporary licence; 0 when none is valid.
        /// </summary>
        public static int DaysLeft
        {
            get
            {
                CryptoLicense license = License;
                return license.IsValid ? license.RemainingUsageDays : 0;
            }
        }

        public static bool IsEval
        {
            get
            {
                CryptoLicense license = License;
                return license.IsValid && license.IsEvaluationLicense;
            }
        }

        public static bool IsTemporaryLicense
        {
            get
            {
                CryptoLicense license = License;
                return license.IsValid && license.IsTemporaryLicense;
            }
        }

        public static string ExpirationText
        {
            get { return "(" + DaysLeft + " days left)"; }
        }

        /// <summary>
        /// The licence code in use, empty when none is stored.
        /// </summary>
        public static string ActivationKey
        {
            get { return LicenseMan.LicenseKey.ReadStoredCode(); }
        }
    }
}
