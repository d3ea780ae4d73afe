/*
 * Finds which registered application is installed within a version range, reading each version
 * from the local machine registry, or which one has a running process. Applications are checked in
 * registration order, and the first match is returned; null means none matched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace PeltaBex.SynoNix.MigrationWizard
{
    public class PreviousApplicationFinder
    {
        public static Version FirstSqlExpressVersion = new Version(2, 8, 1, 289);
        public static Version FirstSqlCompactVersion = new Version(4, 7, 7, 57);

        private readonly List<ApplicationInfo> _applications = new List<ApplicationInfo>();

        public void RegisterApplication(ApplicationInfo application) {
            // Contains compares references, because ApplicationInfo does not override equality.
            // Only the same instance is skipped, so two instances with equal values are both
            // registered.
            if (!_applications.Contains(application)) {
                _applications.Add(application);
            }
        }

        /// <summary>
        /// The range includes fromVersion and excludes priorToVersion: with 3.0 and 4.0, an
        /// installed 3.5 matches but 4.0 does not. InstalledVersion is also set on every
        /// application checked before the match, even those outside the range.
        /// </summary>
        public ApplicationInfo FindInstalledApplication(Version fromVersion, Version priorToVersion) {
            if (fromVersion == null) throw new ArgumentNullException("fromVersion");
            if (priorToVersion == null) throw new ArgumentNullException("priorToVersion");

            foreach (var appInfo in _applications) {
                var appProductVersion = GetProductVersion(appInfo.RegistryPath, appInfo.RegistryVersionKey);
                if (appProductVersion != null) {
                    appInfo.InstalledVersion = appProductVersion;
                    if (appProductVersion.CompareTo(fromVersion) >= 0 &&
                        appProductVersion.CompareTo(priorToVersion) < 0) {
                        return appInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the key or value is missing. Underscores become dots, so 5_1_2 becomes
        /// 5.1.2, and a value that still is not a version makes new Version throw.
        /// </summary>
        private static Version GetProductVersion(string regPath, string regValueKey) {
            RegistryKey regKey = Registry.LocalMachine;
            RegistryKey regSubKey = regKey.OpenSubKey(regPath, false);
            if (regSubKey == null) {
                return null;
            }
            object resultValue = regSubKey.GetValue(regValueKey);
            if (resultValue != null) {
                return new Version(resultValue.ToString().Replace("_", "."));
            }
            return null;
        }

        public ApplicationInfo FindRunningApplication() {
            foreach (var appInfo in _applications) {
                // Every process is scanned for each application in turn, so the first registered
                // application with a running match wins.
                foreach (var process in Process.GetProcesses()) {
                    string moduleFileName = string.Empty;
                    try {
                        // MainModule can throw, for example for another user's process or one that
                        // has exited. Such a process is treated as having an empty file name.
                        moduleFileName = Path.GetFileName(process.MainModule.FileName);
                    }
                    catch
                    {
                        //do nothing
                    }
                    // The comparison is exact and case-sensitive, against the file name without
                    // its folder.
                    if (appInfo.ExecutableName == moduleFileName) {
                        return appInfo;
                    }
                }
            }
            return null;
        }
    }
}
