/*
 * Reads install details from HKEY_LOCAL_MACHINE: the edition subkey under sMiraTroPath, and from
 * it the version, install directory and registration flag. It also reads a few keys belonging to
 * other software, the default browser command and the common documents folder. Every per-edition
 * read goes through getEdition. When the edition key is absent, these reads open sMiraTroPath with
 * nothing appended. All keys here are opened read-only.
 */
using System;
using Microsoft.Win32;

using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.com.elmeren.utilities {
	public class ccRegistryManager {

		#region public variables

		/// <summary>
		/// The value is recomputed from the registry on every read; nothing is cached.
		/// </summary>
		public static string Edition {
			get {
				return getEdition();
			}
		}

		public static string Version {
			get {
				return getVersion();
			}
		}
		#endregion
		#region private locals

		private const string sMiraTroPath = @"SOFTWARE\The PeltaBex\";
		private const string sVersion = "Version";
		private const string sInstallDir = "InstallDir";

		private const string s2007OutLookPath = @"SOFTWARE\Microsoft\Office\12.0\Outlook\InstallRoot";
		private const string s2003OutLookPath = @"SOFTWARE\Microsoft\Office\11.0\Outlook\InstallRoot";
		private const string s2002OutLookPath = @"SOFTWARE\Microsoft\Office\10.0\Outlook\InstallRoot";
		private const string s2000OutLookPath = @"SOFTWARE\Microsoft\Office\9.0\Outlook\InstallRoot";

		private const string sRegistration = "Registration";

		private const string sSQLServerInstanceKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\nR2007\Setup";
		private const string sSQLServerInstancePathValueName = @"SQLPath";

		private const string sSQLServerInstallKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\90";
		private const string sSQLServerInstallPathValueName = @"VerSpecificRootDir";

		private const string sShellFoldersKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders";
		private const string sCommonDocumentsPath = @"Common Documents";

		private const string sCalibratedKeyValue	= @"Calibrated";

		public const string ClaEd = @"RunTimeValues";
		public const string ProEd = @"NeatWorks";
		public const string EntEd = @"Enterprise";
		public const string BizCard = @"BizCard";

		#endregion

		#region public methods

		public static string getRegistryVersion () {

			// Null when the edition key is missing; an empty string is returned then.
			RegistryKey rootKey = getMiraTroKey ();
			if ( rootKey == null )
				return "";
			// A value of any registry type is returned through ToString.
			object oVersion = rootKey.GetValue ( sVersion );
			if ( oVersion != null )
				return oVersion.ToString ();
			else
				return "";
		}

		public static RegistryKey getMiraTroKey () {

			RegistryKey key = Registry.LocalMachine;
			// When no edition is found, getEdition returns an empty string and this opens
			// sMiraTroPath itself. Null comes back when the key does not exist.
			return key.OpenSubKey ( sMiraTroPath + getEdition (), false );

		}

		public static string getInstallDir () {

			RegistryKey key = Registry.LocalMachine;
			key = key.OpenSubKey ( sMiraTroPath + getEdition (), false );
			if ( key == null ) //we weren't able to find any miratro install keys in the registry
				return string.Empty;
			// A value that exists but is not a string yields null through the as cast, not an
			// empty string.
			if ( key.GetValue ( sInstallDir ) != null )
				return key.GetValue ( sInstallDir ) as string;
			else
				return string.Empty;

		}

		public static string getEdition () {

			RegistryKey key;
			string sEdition = string.Empty;

			#region check premier
			// Only the ProEd key is probed, so the result is either ProEd or an empty string.
			// ClaEd, EntEd and BizCard are never returned here.
			key = Registry.LocalMachine;
			key = key.OpenSubKey ( sMiraTroPath + ProEd, false );
			if ( key != null ) 
				sEdition = ProEd;
			#endregion

			return sEdition;
		} //getEdition

		public static string getVersion () {

			RegistryKey key = Registry.LocalMachine;
			key = key.OpenSubKey ( sMiraTroPath + getEdition (), false );
			if ( key == null ) //we weren't able to find any miratro install keys in the registry
				return string.Empty;
			// A value of any registry type is turned into text. A missing key or value gives
			// string.Empty.
			if ( key.GetValue ( sVersion ) != null )
				return key.GetValue ( sVersion ).ToString ();
			else
				return string.Empty;
		}

		public static bool checkOutlookInstalled () {

			// Keys are checked in list order. The first key that exists and has a "Path" value
			// gives true; a key without that value is skipped.
			string [] oLookPaths = { s2007OutLookPath, s2003OutLookPath, s2002OutLookPath, s2000OutLookPath };
			RegistryKey key = Registry.LocalMachine;
			RegistryKey keyTemp;

			foreach ( string path in oLookPaths ) {
				keyTemp = key.OpenSubKey ( path, false );
				if ( null != keyTemp ) {
					if ( keyTemp.GetValue ( "Path" ) != null )
						return true;
				}
			}

			return false;

		}

		public static string getDefaultBrowser () {
			string command;
			RegistryKey key = null;
			try {
				key = Registry.ClassesRoot.OpenSubKey ( @"HTTP\shell\open\command", false );

				// The default value is lower-cased and stripped of quotes. If it does not end in
				// "exe", it is cut just after the last ".exe", so "C:\B\X.EXE" -- "%1" becomes
				// c:\b\x.exe. A missing key or value throws, while the finally block still closes
				// any key that was opened.
				command = key.GetValue ( null ).ToString ().ToLower ().Replace ( "\"", "" );
				if ( !command.EndsWith ( "exe" ) )
					command = command.Substring ( 0, command.LastIndexOf ( ".exe" ) + 4 );
			}
			finally {
				if ( key != null ) key.Close ();
			}
			return command;
		}

		public static bool checkifRegistered () {

			//try to get the registration value from the cofig file first
			string sRegistered = ConfigFileManager.getValue ( sRegistration );

			//if config file value not found check the registry
			if ( sRegistered.Length == 0 ) {
				// The registry is read only when the config value is empty. The result, or "0" if
				// the value is absent, is then written back to the config file so that later calls
				// read the config file instead.
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey ( sMiraTroPath + getEdition (), false );

				if ( registryKey.GetValue ( sRegistration ) != null )
					sRegistered = registryKey.GetValue ( sRegistration ).ToString ();
				else
					sRegistered = "0";

				ConfigFileManager.setValue ( sRegistration, sRegistered );
			}

			// Only the exact text "1" counts as registered; any other value, including "0", gives
			// false.
			if ( sRegistered.Equals ( "1" ) )
				return true;
			else
				return false;

		}

		public static string GetSQLServerInstancePath () {
			RegistryKey baseKey = Registry.LocalMachine;

			RegistryKey instanceKey = baseKey.OpenSubKey ( sSQLServerInstanceKey, false );
			// Unlike the edition readers, the instance lookup and the tools lookup throw when
			// their key or string value is missing rather than returning an empty string.
			if ( instanceKey == null ) {
				throw new Exception ( string.Format ( "Registry key HKLM\\{0} could not be opened.", sSQLServerInstanceKey ) );
			}

			string instancePath = instanceKey.GetValue ( sSQLServerInstancePathValueName ) as string;
			if ( instancePath == null ) {
				throw new Exception ( string.Format ( "Registry value HKLM\\{0}\\{1} could not be opened.",
					sSQLServerInstanceKey, sSQLServerInstancePathValueName ) );
			}

			return instancePath;
		}

		public static string GetSQLServerToolsPath () {
			RegistryKey baseKey = Registry.LocalMachine;

			RegistryKey installKey = baseKey.OpenSubKey ( sSQLServerInstallKey, false );
			if ( installKey == null ) {
				throw new Exception ( string.Format ( "Registry key HKLM\\{0} could not be opened.", sSQLServerInstallKey ) );
			}

			string installPath = installKey.GetValue ( sSQLServerInstallPathValueName ) as string;
			if ( installPath == null ) {
				throw new Exception ( string.Format ( "Registry value HKLM\\{0}\\{1} could not be opened.", 
					sSQLServerInstallKey, sSQLServerInstallPathValueName ) );
			}

			// The suffix is appended without a separator, so the stored root must end with one:
			// "C:\X\" gives "C:\X\Tools\binn".
			return installPath + @"Tools\binn";
		}

		public static string GetCommonDocumentsPath () {
			RegistryKey baseKey = Registry.LocalMachine;

			RegistryKey foldersKey = baseKey.OpenSubKey(sShellFoldersKey, false); 
			// GetValue expands environment variables in an expandable string value by default, so
			// the text comes back as a usable path. A missing key or value throws here.
			return foldersKey.GetValue ( sCommonDocumentsPath ).ToString ();
		}
		#endregion
	}
}
