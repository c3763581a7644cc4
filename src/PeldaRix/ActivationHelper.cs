using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace PeldaRix
{
    /// <summary>
    /// Holds the product key read from the licence file and checks it; the licence library is
    /// reached only through GetHardwareId.
    /// </summary>
    public static class ActivationHelper
    {
        // The key read by the last ReadLicenseKey; null until a licence file has been read.
        private static string licenseKey;

        /// <summary>
        /// Reads the product key from the first line of the licence file and keeps it for
        /// CheckLicense. An empty file gives an empty key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadLicenseKey(string path)
        {
            using (StreamReader reader = new StreamReader(path))
            {
                licenseKey = reader.ReadLine() ?? "";
            }
            return licenseKey;
        }

        /// <summary>
        /// True only when a key has been read and it passes Utility.IsValidOfflineProductKey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckLicense()
        {
            if (licenseKey == null)
            {
                return false;
            }
            return Utility.IsValidOfflineProductKey(licenseKey);
        }

        /// <summary>
        /// The activation date Utility.Activated stored, encrypted, in the LicenseDate setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetLicenseDate()
        {
            return DateTime.Parse(Utility.Decrypt(Properties.Settings.Default.LicenseDate));
        }

        /// <summary>
        /// The machine's hashed fingerprint from the licence library; the flags choose which
        /// machine facts go into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHardwareId(bool first, bool second, bool third, bool fourth)
        {
            return Licensing.ActivationKeyCipher.ColorFormatter.CreateStandardKey(first, second, third, fourth);
        }
    }
}
