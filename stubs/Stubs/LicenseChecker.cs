// Stand-in for the licence checker library. It reads what the installer and the program keep in
// the registry, but it has no way to verify a code: every software licence code and connection
// licence key is refused, so the program always runs as a trial.
using System;
using System.Globalization;
using Microsoft.Win32;

namespace VideoOS.Analytics
{
    public class MilestoneLicenseChecker
    {
        /// <summary>Registry value under the product key that holds the software licence code.</summary>
        public const string SoftwareLicenseCodeValue = "SoftwareLicenseCode";

        private const int TrialDays = 30;

        public string GetSoftwareLicenseCode(string registryKey)
        {
            return ReadValue(registryKey, SoftwareLicenseCodeValue);
        }

        /// <summary>
        /// 0 is trial, 1 demo and 2 full. No code is ever accepted, so this is always trial.
        /// </summary>
        public int GetInstallationType(string softwareLicenseCode, string productCode)
        {
            return 0;
        }

        /// <summary>
        /// The installation date the installer wrote (invariant text); with none, the trial counts
        /// as long expired.
        /// </summary>
        public DateTime GetInstallationDate(string registryKey, string valueName)
        {
            DateTime date;
            if (DateTime.TryParse(ReadValue(registryKey, valueName), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return DateTime.MinValue;
        }

        public int GetTrialDuration()
        {
            return TrialDays;
        }

        public bool CheckSoftwareLicenseCode(string softwareLicenseCode, string productCode)
        {
            return false;
        }

        private static string ReadValue(string registryKey, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey))
            {
                object value = key == null ? null : key.GetValue(valueName);
                return value == null ? "" : value.ToString();
            }
        }
    }

    /// <summary>
    /// Connection licence key check: no key grants a connection.
    /// </summary>
    public class Check
    {
        public int LicensCheck(string connectionLicenseKey, string serialNumber)
        {
            return 0;
        }
    }
}
