// LicenseKey: the licence check of the main program (Program, frmMainHelp, frmReg,
// frmFeatureReq), written from its callers. The licence code stored by frmReg is validated
// through the licence library (LogicNP CryptoLicensing; its stand-in in stubs/ refuses every
// code), so without a valid licence the program does not start.
using System;
using System.Collections.Generic;
using System.IO;
using LogicNP.CryptoLicensing;

namespace LicenseMan
{
    public class LicenseKey
    {
        /// <summary>
        /// Where frmReg stores an applied licence code.
        /// </summary>
        public const string LicenseFilePath = @"C:\ProgramData\Windows32\sKey.lic";

        /// <summary>
        /// Number of licensable features (frmFeatureReq's feature numbers start at 1).
        /// </summary>
        private const int FeatureCount = 32;

        public static License LicType = License.None;

        /// <summary>
        /// Per feature number - 1, whether the licence holds it; empty when unlicensed.
        /// </summary>
        public static List<bool> FeatureList = new List<bool>();

        /// <summary>
        /// Validates the stored licence code; fills FeatureList when it is valid.
        /// </summary>
        public bool IsApplicationLicensed()
        {
            FeatureList.Clear();
            string code = ReadStoredCode();
            if (code.Length == 0)
            {
                LicType = License.None;
                return false;
            }
            CryptoLicense license = new CryptoLicense(code);
            if (!license.Validate())
            {
                LicType = License.None;
                return false;
            }
            for (int i = 1; i <= FeatureCount; i++)
                FeatureList.Add(license.IsFeaturePresent(i));
            LicType = license.IsEvaluationLicense ? License.Evaluation : (license.IsTemporaryLicense ? License.Temporary : License.Valid);
            return true;
        }

        /// <summary>
        /// True when the licence library accepts the code; the caller then stores it.
        /// </summary>
        public bool ApplyLicense(string strLicenseKey)
        {
            if (String.IsNullOrEmpty(strLicenseKey))
                return false;
            return new CryptoLicense(strLicenseKey.Trim()).Validate();
        }

        /// <summary>
        /// Removes the stored licence of a licensed application; false when there is none.
        /// </summary>
        public bool DeactivateLicense()
        {
            if (!IsApplicationLicensed())
                return false;
            try
            {
                File.Delete(LicenseFilePath);
            }
            catch
            {
                return false;
            }
            FeatureList.Clear();
            LicType = License.None;
            return true;
        }

        internal static string ReadStoredCode()
        {
            try
            {
                if (File.Exists(LicenseFilePath))
                    return File.ReadAllText(LicenseFilePath).Trim();
            }
            catch { }
            return "";
        }
    }
}
