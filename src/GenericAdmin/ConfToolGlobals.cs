/*
 * Holds the settings shared by the whole tool as public static fields. All of them stay null until
 * InitializeValues has run, so it must be called before any form or panel reads them. Data paths
 * are built under the machine's common application data folder. The help file and icon come from
 * the executable's own folder, and the serial number is read from the local machine registry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GenericAdmin
{
    /// <summary>
    /// Values shared by the whole tool: names, paths, registry keys and the service name. Set once by
    /// InitializeValues at start-up.
    /// </summary>
    public static class ConfToolGlobals
    {
        public static string AppTitle;
        public static Icon ApplicationIcon;
        public static string ConfigurationPath;
        public static string ConfigurationFile;
        public static string ServerConfigurationPath;
        public static string DefaultServerAdress;
        public static string EncryptionKey;
        public static string HelpFile;
        public static string ServiceName;
        public static string RegistryKeyPlugin;
        public static string SLCKey;
        public static string CLKKey;
        public static string ProductCode;
        public static string ProductMaintenanceKey;
        public static string SerialNumber;

        public static void InitializeValues()
        {
            string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Examplesoft", "XPA");

            AppTitle = "Examplesoft XPA 2.0 Administrator";
            // Takes the icon embedded in the running executable, so every dialog can show the same
            // one.
            ApplicationIcon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            ConfigurationPath = Path.Combine(dataPath, "Generic");
            ConfigurationFile = "GenericConfiguration.xml";
            ServerConfigurationPath = Path.Combine(dataPath, "AnalyticsServer");
            DefaultServerAdress = "http://localhost/";
            EncryptionKey = "XPA Generic configuration";
            HelpFile = Path.Combine(Application.StartupPath, "GenericAdmin.chm");
            ServiceName = "XPAGeneric";
            RegistryKeyPlugin = @"SOFTWARE\Examplesoft\XPA\Generic";
            SLCKey = VideoOS.Analytics.MilestoneLicenseChecker.SoftwareLicenseCodeValue;
            CLKKey = "ConnectionLicenseKey";
            ProductCode = "XPA-GENERIC-20";
            ProductMaintenanceKey = "InstallationDate";
            // Registry.GetValue returns null when the key is missing, and the given default ""
            // when only the value is missing. The ?? turns both cases into an empty serial number.
            SerialNumber = (Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + RegistryKeyPlugin, "SerialNumber", "") ?? "").ToString();
        }
    }
}
