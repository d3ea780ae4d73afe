/*
 * Keeps one lazily loaded, process-wide copy of the settings file named by
 * ccNameFactory.CONFIG_FILE and exposes string get and set by key. Reads use only the cached copy;
 * each set updates the cache and then rewrites the whole file. Disk access is retried at 250 ms
 * intervals, and a file that can't be read yields an empty configuration. resetConfig and
 * ReloadFile drop or refresh the cache so that the next read reflects what is on disk.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using ElmeRen.Core.Utilities;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Branding;

namespace MiraTro.Components.Config
{
	public class ConfigFileManager
	{
        #region Key Values
        public const string
			sKEYVALUE_TaxUpdateFileUri = "TaxUpdateFileUri",
			sKEYVALUE_BackupDirectory = "LastBackupDirectory",
			sKEYVALUE_LastBackupDate = "LastBackupDate",
            sKEYVALUE_BackupReminder = "BackupReminder",
            sKEYVALUE_BackupReminderDays = "BackupReminderDays",
			sKEYVALUE_BackupFile = "LastBackupFile",
			sKEYVALUE_SelectedScanner = "SelectedScanner",
			sKEYVALUE_Registration = "Registration",
			sKEYVALUE_Calibrated = "Calibrated",
			sKEYVALUE_OneTouchSaveAsRO = "OneTouchSaveAsRO",
			sKEYVALUE_OneTouchSaveAsBCO = "OneTouchSaveAsBCO",
			sKEYVALUE_OneTouchSaveAsDO = "OneTouchSaveAsDO",
			sKEYVALUE_OneTouchOpenAfterSave = "OneTouchOpenAfterSave",
			sKEYVALUE_ScannerLoadTimeout = "ScannerLoadTimeout",
            sKEYVALUE_ActivationURL = "ActivationURL",
            sKEYVALUE_MaxProcessImages = "MaxProcessImages",
            sKEYVALUE_MaxPDFImages = "MaxPDFImages",
            sKEYVALUE_MaxPrintImages = "MaxPrintImages",
            sKEYVALUE_PrintingResolution = "PrintingResolution",
            sKEYVALUE_SelectedDriverConfiguration = "SelectedDriverConfiguration",
            sKEYVALUE_NoNewVersionReminderUntil = "NoNewVersionReminderUntil",
            sKEYVALUE_UserHasSeenWelcomeWizard = "UserHasSeenWelcomeWizard",
            sKEYVALUE_QueryLogTime = "QueryLogTime",
            sKEYVALUE_DatabaseLocation = "DatabaseLocation",
            sKEYVALUE_ShowQuickScanUI = "ShowQuickScanUI";
        
        private const string TAX_UPDATE_FILE_URI_DEFAULT = "http://update.vendor.example/NeatWorks/NeatWorksTaxDataFileInfo.xml";
        public const string TAX_XML_VERSION_DEFAULT = "0.0.0";
        public const string MAX_PROCESS_IMAGES_DEFAULT = "200";
        public const string MAX_PDF_IMAGES_DEFAULT = "100";
        public const string MAX_PRINT_IMAGES_DEFAULT = "5";
        public const string PRINTING_RESOLUTION_DEFAULT = "96";
        public const string BACKUPREMINDERDAYS_DEFAULT = "30";

		#endregion

		/// <summary>
		/// Shared by every caller in the process; null means not yet loaded, and the property below
		/// fills it on first access.
		/// </summary>
		private static ConfigFile _configFile;
		private static ConfigFile configFile
		{
			get
			{
				if (_configFile == null)
				{
					_configFile = LoadOrCreateNewConfigFile();
				}
				return _configFile;
			}
		}

        #region LOAD / CREATENEW / RELOAD
        private static ConfigFile LoadOrCreateNewConfigFile()
        {
            return LoadOrCreateNewConfigFile(true);
        }

        /// <summary>
        /// A missing file gives a new empty configuration without retrying. An existing file is
        /// read once, then up to three more times at 250 ms intervals while the read returns null.
        /// If all four reads fail, the result is a new empty configuration, or null when
        /// createNewIfUnableToLoad is false.
        /// </summary>
        private static ConfigFile LoadOrCreateNewConfigFile(bool createNewIfUnableToLoad)
        {
            ConfigFile localCopy = null;

            // Created here because this folder is not among those that ccNameFactory creates.
            if (!Directory.Exists(ccNameFactory.CONFIG_FILE_FOLDER))
            {
                Directory.CreateDirectory(ccNameFactory.CONFIG_FILE_FOLDER);
            }

            if (!File.Exists(ccNameFactory.CONFIG_FILE))
            {
                localCopy = new ConfigFile();
            }
            else
            {
				int iRetry = 0;
                localCopy = ReadConfigFile();
                iRetry++;
				while (localCopy == null && iRetry < 4)
				{
					System.Threading.Thread.Sleep(250);
					localCopy = ReadConfigFile();
                    iRetry++;
				}

                if (localCopy == null)
                {
                    if (createNewIfUnableToLoad)
                    {
                        localCopy = new ConfigFile();
                    }
                }
            }

            return localCopy;
        }


        /// <summary>
        /// Loads right away and replaces the cache; if every read fails, an empty configuration
        /// takes the place of the previous values.
        /// </summary>
        public static void ReloadFile()
        {
            _configFile = LoadOrCreateNewConfigFile();
        }
        
        #endregion


        #region Set Value

        /// <summary>
        /// The cache is updated before the first write. After each failed write the file is read
        /// again without falling back to an empty copy. When that read works, the fresh copy
        /// replaces the cache and gets the value again, so values written to disk in the meantime
        /// are kept. After up to three further tries an Exception is thrown. If no reload
        /// succeeded, the cache still holds the new value.
        /// </summary>
        public static void setValue(string sKey, string sValue)
		{
			configFile.setValue(sKey, sValue);
			int iRetry = 0;
			bool bSuccessful = WriteConfigFile();
            iRetry++;
			while (!bSuccessful && iRetry < 4)
			{
                System.Threading.Thread.Sleep(250);
				ConfigFile newConfigFile = LoadOrCreateNewConfigFile(false);
				if (newConfigFile != null)
				{
					_configFile = newConfigFile;
					configFile.setValue(sKey, sValue);
					bSuccessful = WriteConfigFile();
				}
                iRetry++;
            }

            if (!bSuccessful)
            {
                throw new Exception("Unable to write a value to the config file.");
            }
		}

        /// <summary>
        /// Opened with FileShare.ReadWrite so it can be read while another handle has it open. Only
        /// an IOException becomes null, which the callers take as the cue to retry.
        /// </summary>
        private static ConfigFile ReadConfigFile()
        {
            ConfigFile diskVersion;
            try
            {
                using (var fs = new FileStream(ccNameFactory.CONFIG_FILE, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    diskVersion = Serialization<ConfigFile>.Deserialize(fs, SerializationMode.Plain);
                }

                return diskVersion;
            }
            catch(IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// FileMode.Create truncates the file before writing. The serialized text is written as
        /// UTF-16 little-endian bytes with no byte-order mark, since GetBytes adds none. An
        /// IOException returns false so setValue can retry.
        /// </summary>
        private static bool WriteConfigFile()
        {
            try
            {
                using (FileStream tempDataFile = new FileStream(ccNameFactory.CONFIG_FILE, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    string sEncryptedString = Serialization<ConfigFile>.Serialize(configFile, SerializationMode.Plain);
                    UnicodeEncoding encoding = new UnicodeEncoding();
                    tempDataFile.Write(encoding.GetBytes(sEncryptedString), 0, encoding.GetByteCount(sEncryptedString));
                }

                    return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
		#endregion


		#region Get Value

		public static string getValue(string sKey)
		{
			return configFile.getValue(sKey);
		}

		/// <summary>
		/// Falls back to sDefault when the stored value is null or empty and sDefault is not. A
		/// missing key reads as empty, so it also gets the default.
		/// </summary>
		public static string getValue(string sKey, string sDefault)
		{
			string sRetValue = configFile.getValue(sKey);
			if ((sRetValue == null || sRetValue == string.Empty) && (sDefault != string.Empty && sDefault != null))
			{
				sRetValue = sDefault;
			}
			return sRetValue;
		}
		#endregion

		#region Reset Config

		/// <summary>
		/// Only drops the cache; the file is read again on the next get or set.
		/// </summary>
		public static void resetConfig()
		{
			_configFile = null;
		}
		#endregion

		#region Helper Methods

        public static bool IsBizCard
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Each helper writes a default only where the key reads as empty, so existing values are
        /// kept. Every setValue rewrites the file, so a first run can write it up to nine times.
        /// </summary>
        public static void WriteDefaultValues()
        {
            WriteDefaultDatabaseBackupSettings();

            WriteDefaultPrintingAndPdfSettings();

            WriteDefaultTaxDataUpdateSettings();
        }

        private static void WriteDefaultTaxDataUpdateSettings()
        {
            if (getValue(sKEYVALUE_TaxUpdateFileUri) == String.Empty)
            {
                setValue(sKEYVALUE_TaxUpdateFileUri, TAX_UPDATE_FILE_URI_DEFAULT);
            }
        }

        private static void WriteDefaultPrintingAndPdfSettings()
        {
            if (getValue(sKEYVALUE_MaxProcessImages) == String.Empty)
            {
                setValue(sKEYVALUE_MaxProcessImages, MAX_PROCESS_IMAGES_DEFAULT);
            }

            if (getValue(sKEYVALUE_MaxPDFImages) == String.Empty)
            {
                setValue(sKEYVALUE_MaxPDFImages, MAX_PDF_IMAGES_DEFAULT);
            }

            if (getValue(sKEYVALUE_MaxPrintImages) == String.Empty)
            {
                setValue(sKEYVALUE_MaxPrintImages, MAX_PRINT_IMAGES_DEFAULT);
            }

            if (getValue(sKEYVALUE_PrintingResolution) == String.Empty)
            {
                setValue(sKEYVALUE_PrintingResolution, PRINTING_RESOLUTION_DEFAULT);
            }

            if (getValue(sKEYVALUE_UserHasSeenWelcomeWizard) == String.Empty)
            {
                setValue(sKEYVALUE_UserHasSeenWelcomeWizard, Boolean.FalseString);
            }
        }

        /// <summary>
        /// A missing backup date is set to the current date in the current culture's short format,
        /// and the reminder flag is stored as True.
        /// </summary>
        private static void WriteDefaultDatabaseBackupSettings()
        {
            if (getValue(sKEYVALUE_LastBackupDate) == string.Empty) 
            {
				setValue(sKEYVALUE_LastBackupDate, System.DateTime.Now.ToShortDateString());
			}

            if (getValue(sKEYVALUE_BackupReminderDays) == string.Empty)
            {
                setValue(sKEYVALUE_BackupReminderDays, BACKUPREMINDERDAYS_DEFAULT);
            }

            if (getValue(sKEYVALUE_BackupReminder) == string.Empty)
            {
				setValue(sKEYVALUE_BackupReminder, true.ToString());
            }
        }
        #endregion
    }
}
