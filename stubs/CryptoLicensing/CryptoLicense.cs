// Stand-in for the LogicNP CryptoLicensing licence library (not available): a licence code is
// held, but no code, stored licence or date ever validates. Only what Obsaro's LicenseMan and
// Obsaro.Licensing use is here.
namespace LogicNP.CryptoLicensing
{
    public class CryptoLicense
    {
        public CryptoLicense(string licenseCode)
        {
            LicenseCode = licenseCode;
        }

        public string LicenseCode { get; set; }

        /// <summary>
        /// Checks the licence code; the stand-in refuses every code.
        /// </summary>
        public bool Validate()
        {
            return false;
        }

        public bool IsValid
        {
            get { return false; }
        }

        public bool IsEvaluationLicense
        {
            get { return false; }
        }

        public bool IsTemporaryLicense
        {
            get { return false; }
        }

        public int RemainingUsageDays
        {
            get { return 0; }
        }

        public bool IsFeaturePresent(int featureIndex)
        {
            return false;
        }
    }
}
