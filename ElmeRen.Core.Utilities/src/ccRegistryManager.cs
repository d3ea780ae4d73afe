using System;
using System.IO;
using Microsoft.Win32;
using ElmeRen.Core.Utilities;

namespace ElmeRen.Core.Utilities
{
	public class ccRegistryManager
	{
		const string sCLASSNAME = "ccRegistryManager";

		private const int iMAX_NAME_COUNTER = 1000;
		public const string sShadingFilesPath = "SOFTWARE\\Scanner Information\\USB";

		// Registry values for Received One Touch Button for C464
		private const string s464_OneTouchKeyPath = "SYSTEM\\CurrentControlSet\\Control\\Class\\{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}\\0000\\Events\\Event3";
		private const string sLaunchApplications = "LaunchApplications";

		// constants strings
		private const string sMiraTroPath = @"SOFTWARE\MiraTro\";
		private const string sFirstTimeStartup = "FirstTimeStartup";
		private const string sNameCounter = "NameCounter";
		private const string sLastRunTimeDate = "LastRunTimeDate";
		private const string sVersion = "Version";
		private const string sSelectedScanner = "SelectedScanner";
		private const string sInstallDir = "InstallDir";
		private const string sTempFolder = @"\exec\bin\temp";

		// constants outlook strings
		private const string s2007OutLookPath = "SOFTWARE\\Microsoft\\Office\\12.0\\Outlook\\InstallRoot";
		private const string s2003OutLookPath = "SOFTWARE\\Microsoft\\Office\\11.0\\Outlook\\InstallRoot";
		private const string s2002OutLookPath = "SOFTWARE\\Microsoft\\Office\\10.0\\Outlook\\InstallRoot";
		private const string s2000OutLookPath = "SOFTWARE\\Microsoft\\Office\\9.0\\Outlook\\InstallRoot";
		
		private const string sPath = "Path";
		
		private const string sRegistration = "Registration";

		private const string sPlustekKeyPath = "SOFTWARE\\Scanner Information\\USB";

		private const string sFirstCalibration = "FIRST CALIBRATION";

		public const string ClaEd = "RunTimeValues";
		public const string ProEd = "Professional";
		public const string EntEd = "Enterprise";
		private static string edition = string.Empty;


		// member functions
		/// <summary>
		///     Creates the required Registry entry if it does not exist.
		/// </summary>
		public static void setup()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			RegistryKey rkTemp = lmRegKey.OpenSubKey(sMiraTroPath + getEdition());
			if (rkTemp == null)
			{
				rkTemp = lmRegKey.CreateSubKey(sMiraTroPath + getEdition());
			}
		} // setup


		/// <summary>
		///     This property is used to retrieve the installed edition
		/// </summary>
		public static string Edition
		{
			get
			{
				return getEdition();				
			}
		} // Edition


		/// <summary>
		///     This property is used to retrieve the installed version
		/// </summary>
		public static string Version
		{
			get { return getVersion(); }
		} // Version

		
		/// <summary>
		///     This function is used to retrieve the machine name
		/// </summary>
		public static string GetMachineName()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			RegistryKey rkTempKey;

			rkTempKey = lmRegKey.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\ComputerName\\ComputerName");

			return rkTempKey.GetValue("ComputerName").ToString();
		} // GetMachineName


		/// <summary>
		///     This function is used to retrieve the last DateTime
		///     that the Neat application was run.
		/// </summary>
		public static DateTime getLastRunTime(bool bPerformDateUpdate)
		{
			DateTime dtLastRunDateTime = DateTime.Now;

			RegistryKey rkNeat = getMiraTroKey();

			try
			{
				rkNeat = getMiraTroKey();

				if (rkNeat.GetValue(sLastRunTimeDate) == null)
				{
					dtLastRunDateTime = DateTime.Now;
					rkNeat.SetValue(sLastRunTimeDate, dtLastRunDateTime.ToString());
				}
				else
				{
					object o = rkNeat.GetValue(sLastRunTimeDate);
					dtLastRunDateTime = DateTime.Parse(o.ToString());
				}

				// perform the update
				if (bPerformDateUpdate == true)
				{
					rkNeat.SetValue(sLastRunTimeDate, DateTime.Now.ToString());
				}
				return dtLastRunDateTime;
			}
			catch (Exception)
			{
				rkNeat.SetValue(sLastRunTimeDate, dtLastRunDateTime.ToString());
				return dtLastRunDateTime;
			}
		} // getLastRunTime


		public static void setLastRunTime()
		{
			RegistryKey rkNeat = getMiraTroKey();
			rkNeat.SetValue(sLastRunTimeDate, DateTime.Now.ToString());
		}


		/// <summary>
		///     This function is used to check if the application is being
		///     executed for the first time.
		/// </summary>
		public static bool getFirstTimeStartupStatus(bool bResetStatus)
		{
			RegistryKey rkNeat = getMiraTroKey();
			if (null == rkNeat.GetValue(sFirstTimeStartup))
			{
				if (bResetStatus)
				{
					rkNeat.SetValue(sFirstTimeStartup, "T");
				} // if bResetStatus

				return true;
			}

			return false;
		} // getFirstTimeStartupStatus


		/// <summary>
		///     This function is used to retrieve the current name counter. A
		///     name counter of 0 is returned in the event of an error.
		/// </summary>
		public static uint getNameCounter(bool bResetStatus)
		{
			RegistryKey rkNeat = getMiraTroKey();
			if (null == rkNeat.GetValue(sNameCounter))
			{
				// if name counter does not exist then set it to 1 and exit with a return value of 1
				rkNeat.SetValue(sNameCounter, 1);
				return 1;
			}
			else
			{
				try
				{
					uint current = Convert.ToUInt32(rkNeat.GetValue(sNameCounter));

					if (bResetStatus && ((current + 1) > iMAX_NAME_COUNTER))
					{
						current = 0;
					}

					rkNeat.SetValue(sNameCounter, ++current);
					return current;
				}
				catch (Exception)
				{
					return 0;
				}
			}
		} // getNameCounter


		public static string getRegistryVersion()
		{
			RegistryKey rkNeat = getMiraTroKey();
			if (rkNeat == null)
				return "";
			object o = rkNeat.GetValue(sVersion);
			if (o != null)
			{
				return o.ToString();
			}
			else
			{
				return "";
			}
		} // getRegistryVersion


		public static void Setup464OneTouchRegKey()
		{
			RegistryKey lmRegKey = getOneTouchScannerKey();
			if (lmRegKey == null)
				return;
			String launchApplications = lmRegKey.GetValue(sLaunchApplications) as string;
			if (launchApplications != null)
			{
				if (launchApplications.IndexOf("MiraTro") < 0)
				{
					launchApplications = "MiraTro," + launchApplications;
				}
				else
				{
					return;
				}

			}
			else
			{
				launchApplications = "MiraTro";
			}

			lmRegKey.SetValue(sLaunchApplications, launchApplications);
		}

		
		public static RegistryKey getMiraTroKey()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			return lmRegKey.OpenSubKey(sMiraTroPath + getEdition(), true);
		} // getMiraTroKey


		private static RegistryKey getOneTouchScannerKey()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			return lmRegKey.OpenSubKey(s464_OneTouchKeyPath, true);
		} // getOneTouchScannerKey


		public static string getSelectedScanner()
		{
			RegistryKey rkNeat = getMiraTroKey();
			if (rkNeat.GetValue(sSelectedScanner) != null)
			{
				return rkNeat.GetValue(sSelectedScanner) as string;
			}
			else
			{
				return string.Empty;
			}
		} // getSelectedScanner

		public static void setSelectedScanner(String oSelectedScanner)
		{
			RegistryKey rkNeat = getMiraTroKey();
			rkNeat.SetValue(sSelectedScanner, oSelectedScanner);
		} // setSelectedScanner


		public static string getInstallDir()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			lmRegKey = lmRegKey.OpenSubKey(sMiraTroPath + getEdition(), false);
			if (lmRegKey == null)
			{
				return string.Empty;
			}

			if (lmRegKey.GetValue(sInstallDir) != null)
			{
				return lmRegKey.GetValue(sInstallDir) as string;
			}
			else
			{
				return string.Empty;
			}
		} // getInstallDir


		public static RegistryKey getPlustekKey()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			return lmRegKey.OpenSubKey(sPlustekKeyPath, true);
		}


		public static RegistryKey getShadingPath()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			return lmRegKey.OpenSubKey(sPlustekKeyPath, true);
		}


		public static string getFirstCalibrationM12()
		{
			RegistryKey lmRegKey = getPlustekKey();
			if (lmRegKey != null && lmRegKey.GetValue(sFirstCalibration) != null)
			{
				return lmRegKey.GetValue(sFirstCalibration).ToString();
			}
			else
			{
				return string.Empty;
			}
		} // getFirstCalibrationM12


		public static void setFirstCalibrationM12()
		{
			RegistryKey lmRegKey = getPlustekKey();
			if (lmRegKey != null && lmRegKey.GetValue(sFirstCalibration) != null)
			{
				lmRegKey.SetValue(sFirstCalibration, 1);
			}
		} // setFirstCalibrationM12


		/// <summary>
		///     This function is used to retrieve the current edition on
		///     Neat that has been installed on the system.
		/// </summary>
		private static string getEdition()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			lmRegKey = lmRegKey.OpenSubKey("SOFTWARE\\MiraTro\\Professional", false);
			if (lmRegKey != null)
			{
				return ProEd;
			}
			
			lmRegKey = Registry.LocalMachine;
			lmRegKey = lmRegKey.OpenSubKey("SOFTWARE\\MiraTro\\Enterprise", false);
			if (lmRegKey != null)
			{
				return EntEd;
			}

			lmRegKey = Registry.LocalMachine;
			lmRegKey = lmRegKey.OpenSubKey("SOFTWARE\\MiraTro\\RunTimeValues", false);
			if (lmRegKey != null)
			{
				return ClaEd;
			}

			return string.Empty;
		} // getEdition


		/// <summary>
		///     This function is used to retrieve the current version of
		///     Neat that has been installed on the system.
		/// </summary>
		private static string getVersion()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			lmRegKey = lmRegKey.OpenSubKey(sMiraTroPath + getEdition(), false);
			if (lmRegKey == null)
			{
				return string.Empty;
			}

			if (lmRegKey.GetValue(sVersion) == null)
			{
				return string.Empty;
			}
			else
			{
				return (lmRegKey.GetValue(sVersion)).ToString();
			}
		} // getVersion


		/// <summary>
		///     This function is used to retrieve the temp folder path of
		///     Neat, creating the folder if it does not exist.
		/// </summary>
		public static string getTempFolderPath()
		{
			RegistryKey lmRegKey = Registry.LocalMachine;
			lmRegKey = lmRegKey.OpenSubKey(sMiraTroPath + getEdition(), false);
			if (lmRegKey == null)
			{
				return string.Empty;
			}

			if (lmRegKey.GetValue(sInstallDir) == null)
			{
				return string.Empty;
			}

			DirectoryInfo diFolder = new DirectoryInfo(lmRegKey.GetValue(sInstallDir) + sTempFolder);
			if (diFolder.Exists == false)
			{
				diFolder.Create();
			}

			return lmRegKey.GetValue(sInstallDir) + sTempFolder;
		} // getTempFolderPath


		public static bool checkOutlookInstalled()
		{
			string[] asRegkeys = {
				s2007OutLookPath,
				s2003OutLookPath,
				s2002OutLookPath,
				s2000OutLookPath
				};

			RegistryKey rk = Registry.LocalMachine;
			foreach (string sRegkey in asRegkeys)
			{
				RegistryKey rkOutlook = rk.OpenSubKey(sRegkey);
				if (rkOutlook != null)
				{
					if (rkOutlook.GetValue(sPath) != null)
						return true;
				}
			}
			return false;
		} // checkOutlookInstalled

		public static bool checkifRegistered()
		{
			RegistryKey rkProEdition = Registry.LocalMachine.OpenSubKey(sMiraTroPath + getEdition(),true);
			if (rkProEdition.GetValue(sRegistration) != null)
			{
				string sTemp = rkProEdition.GetValue(sRegistration).ToString();
				if (sTemp == "1")
				{					
					return true;
				}
				else
				{					
					return false;
				}
			}
			else
			{
				return false;
			}
			
		}

		public static string getDefaultBrowser()
		{
			string browser = string.Empty;
			RegistryKey key = null;
			try
			{
				key = Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);

				//trim off quotes
				browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
				if (!browser.EndsWith("exe"))
				{
					//get rid of everything after the ".exe"
					browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
				}
			}
			finally
			{
				if (key != null) key.Close();
			}
			return browser;
		}

	} // ccRegistryManager class
} // ElmeRen.Core.Utilities
