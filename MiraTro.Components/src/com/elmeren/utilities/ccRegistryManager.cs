/*
 * Reads product, scanner, SQL Server and shell-folder locations from HKEY_LOCAL_MACHINE, and
 * mirrors the calibration and registration flags into the config file. Every product-key lookup
 * calls getEdition and appends its result to the product path, so the edition decides which key is
 * read. The shading-file helpers build folder paths by appending fixed names to GetScannerPath's
 * result. Every key is opened read-only, and nothing here writes to the registry.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.Win32;
using com.elmeren.utilities;
using MiraTro.Components.Config;
using PeltaBex.SynoNix.SDK.Interop;


namespace com.elmeren.utilities
{
    public class ccRegistryManager
    {
        private const string sMiraTroPath = @"SOFTWARE\The PeltaBex\";
        private const string sVersion = @"Version";
        private const string sInstallDir = @"InstallDir";
        /// <summary>
        /// This name serves both as the config file key and as the registry value name in
        /// checkifRegistered.
        /// </summary>
        private const string sRegistration = "Registration"; //new pieces for registration as per bug791
        private const string sSQLServerInstanceKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\nR2007\Setup";
        private const string sSQLServerInstancePathValueName = @"SQLPath";
        private const string sSQLServerInstallKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\90";
        private const string sSQLServerInstallPathValueName = @"VerSpecificRootDir";
        private const string sShellFoldersKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders";
        private const string sCommonDocumentsPath = @"Common Documents";
        /// <summary>
        /// Like sRegistration, this is used both as a config file key and as a registry value name.
        /// </summary>
        private const string sCalibratedKeyValue = "Calibrated";

        /// <summary>
        /// plustekM12Key and sShadingFilesPath hold the same path, so GetMiraTroScannerKey and
        /// getShadingPath open the same key.
        /// </summary>
        private const string plustekM12Key = @"SOFTWARE\Scanner Information\USB";
        private const string plustekA4Key = @"SOFTWARE\Neat Mobile Scanner 2008\USB";
        private const string plustekAdfKey = @"SOFTWARE\The PeltaBex\Neat ADF Scanner 2008";
        private const string foxlinkMobileKey = @"SOFTWARE\The PeltaBex\Neat Mobile Scanner";
        private const string foxlinkAdfKey = @"SOFTWARE\The PeltaBex\Neat ADF Scanner";

        public const string sShadingFilesPath = @"SOFTWARE\Scanner Information\USB";


        /// <summary>
        /// These are edition names. getEdition returns only ProEd or an empty string, so the others
        /// are never produced by it.
        /// </summary>
        public const string ClaEd = "RunTimeValues";
        public const string ProEd = "SynoNix";
        public const string EntEd = "Enterprise";
        public const string BizCard = "BizCard";

        /// <summary>
        /// Each access reads the registry again; nothing is cached.
        /// </summary>
        public static string Edition
        {
            get
            {
                return getEdition();
            }
        }
        public static string Version
        {
            get
            {
                return getVersion();
            }
        }
        /// <summary>
        /// Returns an empty string when the product key or its Version value is missing (no
        /// installer wrote them, as on Mono), as getVersion does.
        /// </summary>
        public static string getRegistryVersion()
        {
            RegistryKey key = getMiraTroKey();
            if (key == null)
                return "";
            // ToString turns any value type into text, so a DWORD Version reads as its decimal
            // digits.
            Object o = key.GetValue(sVersion);
            if (o != null)
            {
                return o.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Opens read-only. When no edition is found this is the bare "SOFTWARE\The PeltaBex\" key.
        /// </summary>
        public static RegistryKey getMiraTroKey()
        {
            RegistryKey key = Registry.LocalMachine;
            // getEdition opens a registry key of its own, so each call here opens two keys.
            return key.OpenSubKey(sMiraTroPath + getEdition(), false);
        }

        public static string getInstallDir()
        {
            RegistryKey key = Registry.LocalMachine;
            key = key.OpenSubKey(sMiraTroPath + getEdition(), false);
            if (key == null)
                return String.Empty;
            // A value that is not a string, a DWORD for example, makes the as cast yield null
            // rather than throw, so the result can be null as well as empty.
            return (key.GetValue(sInstallDir) != null ? key.GetValue(sInstallDir) as string : String.Empty);
        }

        /// <summary>
        /// Required to replace plustek references.
        /// </summary>
        /// <returns></returns>
        public static RegistryKey GetMiraTroScannerKey()
        {
            // OpenSubKey returns null when the key does not exist.
            RegistryKey key = Registry.LocalMachine;
            return key.OpenSubKey(plustekM12Key, false);
        }

        public static Microsoft.Win32.RegistryKey getShadingPath()
        {
            RegistryKey key = Registry.LocalMachine;
            return key.OpenSubKey(sShadingFilesPath, false);
        }

        public static string GetMiraTroScannerCalibratedValue()
        {
            // The config file takes priority, and the registry is read only when the config value
            // is empty.
            string value = ConfigFileManager.getValue(sCalibratedKeyValue);
            if (value.Length == 0)
            {
                RegistryKey key = GetMiraTroScannerKey();
                //Open your Key.  Keys are like directories.
                if (key != null && key.GetValue(sCalibratedKeyValue) != null)
                    value = key.GetValue(sCalibratedKeyValue).ToString();
                // Whatever was found is written back to the config file, including an empty string
                // when neither the key nor the value exists.
                ConfigFileManager.setValue(sCalibratedKeyValue, value); //back to config file
            }
            return value;
        }

        public static void SetMiraTroScannerCalibratedValue()
        {
            // Only the config file is updated; the registry value that
            // GetMiraTroScannerCalibratedValue falls back on is left as it was.
            ConfigFileManager.setValue(sCalibratedKeyValue, "1"); //[BUG : 986] allways put 1 in the unified config file
        }

        /// <summary>
        /// Only the SynoNix key is checked. When it is missing the result is empty, and every
        /// edition-based path falls back to the parent key.
        /// </summary>
        public static string getEdition()
        {
            RegistryKey key;
            string sEdition = string.Empty;

            key = Registry.LocalMachine;
            // Only the existence of the subkey matters here; none of its values are read.
            key = key.OpenSubKey(sMiraTroPath + ProEd, false);

            if (key != null)
                sEdition = ProEd;

            return sEdition;
        }

        public static string getVersion()
        {
            RegistryKey key = Registry.LocalMachine;
            key = key.OpenSubKey(sMiraTroPath + getEdition(), false);
            //Open your Key.  Keys are like directories.
            if (key == null)
                return string.Empty;
            else if (key.GetValue(sVersion) == null)
                return string.Empty;
            else
                return key.GetValue(sVersion).ToString(); //Read a value off the Key.
        }

        public static string getDefaultBrowser()
        {
            string browser;
            RegistryKey key = null;
            try
            {
                // The default value of this key holds the command line Windows uses to open web
                // links.
                key = Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);

                //trim off quote marks
                browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
                // Example: c:\x\app.exe" -url "%1" loses its quotes to become c:\x\app.exe -url
                // %1, which does not end in exe, so it is cut after the last .exe to c:\x\app.exe.
                // If .exe is absent, LastIndexOf gives -1 and only the first three characters
                // remain.
                if (!browser.EndsWith("exe"))
                {
                    //get rid of everything after the ".exe"
                    browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
                }
            }
            finally
            {
                // The key is closed even when reading throws; with no catch block, that exception
                // then reaches the caller.
                if (key!= null)
                {
                    key.Close();
                }
            }

            return browser;
        }

        public static bool checkifRegistered()
        {
            // The config file is checked first and the registry second. A missing registry value
            // becomes "0", so a non-empty value is written back either way.
            string value = ConfigFileManager.getValue(sRegistration);
            if (value.Length == 0)
            {
                //Registry key for registration was not in Config.xml,
                //check in the registry.
                //if found, add it to Config.xml
                RegistryKey key = Registry.LocalMachine.OpenSubKey(sMiraTroPath + getEdition(), false);

                //Open your Key.  Keys are like directories.
                if (key.GetValue(sRegistration) != null)
                    value = key.GetValue(sRegistration).ToString();//Read a value off the Key.
                else
                    value = "0";
                ConfigFileManager.setValue(sRegistration, value); //back to config file
            }

            // Only the exact string 1 counts as registered; any other value is false.
            if (value.Equals("1"))
                return true;
            return false;
        }

        /// <summary>
        /// Keeps this code in one place. 
        /// Don't use it if we can avoid it.
        /// </summary>
        /// <param name="scannerType">The NeatSmart scanner for which to retrieve the installation path.</param>
        /// <returns></returns>
        public static string GetScannerPath(ScannerType scannerType)
        {
            RegistryKey key = Registry.LocalMachine;
            RegistryKey scannerKey;

            // NeatSmartGeneral shares its key with the shading files path and
            // GetMiraTroScannerKey.
            if (scannerType == ScannerType.NeatSmartGeneral)
                scannerKey = key.OpenSubKey(sShadingFilesPath, false);
            else if (scannerType == ScannerType.MiraTroM12)
                scannerKey = key.OpenSubKey(plustekA4Key, false);
            else if (scannerType == ScannerType.MiraTroPro600)
                scannerKey = key.OpenSubKey(plustekAdfKey, false);
            else if (scannerType == ScannerType.MiraTroFoxlink)
                scannerKey = key.OpenSubKey(foxlinkMobileKey, false);
            else if (scannerType == ScannerType.NeatDeskPro600Foxlink)
                scannerKey = key.OpenSubKey(foxlinkAdfKey, false);
            else
                throw new Exception("Attemping GetScannerPath on unknown scanner " + scannerType.ToString());

            // A missing key gives null, while a key that lacks the expected value throws from
            // ToString.
            if (scannerKey == null)
                return null;

            // The Foxlink keys name the value SystemDirectory, and the others name it SYSTEM
            // DIRECTORY with a space.
            if(scannerType == ScannerType.MiraTroFoxlink || scannerType == ScannerType.NeatDeskPro600Foxlink)
                return scannerKey.GetValue("SystemDirectory").ToString();
            else
                return scannerKey.GetValue("SYSTEM DIRECTORY").ToString();
        }

        public static string GetSQLServerInstancePath()
        {
            RegistryKey key = Registry.LocalMachine;
            RegistryKey sqlaKey = key.OpenSubKey(sSQLServerInstanceKey, false);
            // An absent key throws, with the full HKLM key path in the message.
            if (sqlaKey == null)
                throw new Exception(string.Format("Registry key HKLM\\{0} could not be opened.", sSQLServerInstanceKey));
            string sqlPath = sqlaKey.GetValue(sSQLServerInstancePathValueName).ToString();
            if (sqlPath == null)
                throw new Exception(string.Format("Registry value HKLM\\{0}\\{1} could not be opened.", sSQLServerInstallKey, sSQLServerInstancePathValueName));

            return sqlPath;
        }

        public static string GetSQLServerToolsPath()
        {
            RegistryKey key = Registry.LocalMachine;

            RegistryKey sqlaKey = key.OpenSubKey(sSQLServerInstallKey, false);
            if (sqlaKey == null)
                throw new Exception(string.Format("Registry key HKLM\\{0} could not be opened.", sSQLServerInstallKey));
            string sqlPath = sqlaKey.GetValue(sSQLServerInstallPathValueName).ToString();
            if (sqlPath == null)
                throw new Exception(string.Format("Registry value HKLM\\{0}\\{1} could not be opened.", sSQLServerInstallKey, sSQLServerInstallPathValueName));

            // Example: a VerSpecificRootDir of C:\SQL\90\ yields C:\SQL\90\Tools\binn. No
            // separator is inserted, so the stored value needs its trailing backslash.
            return sqlPath + @"Tools\binn";
        }

        public static string GetCommonDocumentsPath()
        {
            RegistryKey key = Registry.LocalMachine;

            RegistryKey shellFoldersKey = key.OpenSubKey(sShellFoldersKey, false);

            // Mono's registry has no shell folders: there the platform names the folder.
            if (shellFoldersKey == null)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            }

             // When the value is REG_EXPAND_SZ, GetValue expands environment variables in it by
             // default, so the result is a usable path.
             string result = shellFoldersKey.GetValue(sCommonDocumentsPath).ToString();

             return result;
            
        }



        public static string getDefaultShadingFilesPath(ScannerType scannerType)
        {
            // Example: a scanner path of C:\Drivers\Scan gives C:\Drivers\Scan\backup, and each of
            // the four helpers below adds one more folder to that. A null scanner path gives just
            // \backup, because concatenating null yields an empty string.
            return GetScannerPath(scannerType) + @"\backup";
        }

        public static string getDefaultShadingFilesPath_FasterDrivers(ScannerType scannerType)
        {
            return getDefaultShadingFilesPath(scannerType) + @"\TypicalRestoreDefaults";
        }

        public static string getDefaultShadingFilesPath_SlowerDrivers(ScannerType scannerType)
        {
            return getDefaultShadingFilesPath(scannerType) + @"\CustomRestoreDefaults";
        }

        public static string getFasterFilesPath(ScannerType scannerType)
        {
            return getDefaultShadingFilesPath(scannerType) + @"\TypicalDriverFiles";
        }

        public static string getSlowerFilesPath(ScannerType scannerType)
        {
            return getDefaultShadingFilesPath(scannerType) + @"\CustomDriverFiles";
        }



    }

}
