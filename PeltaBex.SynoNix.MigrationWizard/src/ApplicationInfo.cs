/*
 * Describes one application by the registry key and value that hold its version, plus its
 * executable name. Every field is fixed at construction except InstalledVersion, which
 * PreviousApplicationFinder fills in from the registry.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard
{
	public class ApplicationInfo
	{
		public ApplicationInfo(string appName, string regPath, string versionKey, string execName) {
			AppName = appName;
			RegistryPath = regPath;
            RegistryVersionKey = versionKey;
			ExecutableName = execName;
		}

		public string AppName { get; private set; }
		public string RegistryPath { get; private set; }
        public string RegistryVersionKey { get; private set; }
		public string ExecutableName { get; private set; }
		public Version InstalledVersion { get; set; }
	}
}
