/*
 * Keeps one lazily loaded settings object for the process, read from the XML file at
 * ccNameFactory.CONFIG_FILE through Serialization<ConfigFile>, and exposes string get and set by
 * key names declared below. Reads are served from the cached object. Each setValue updates that
 * object and then rewrites the whole file. resetConfig and ReloadFile discard the cache, and
 * WriteDefaultValues fills in missing settings through the same getValue and setValue path.
 */
using System;
using System.IO;
using ElmeRen.Core.Utilities;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding;


namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config
{
	public class ConfigFileManager
	{
      //========================================================
      #region constants

      //Standard Config File Element names
      public const string sKEYVALUE_Delay = "Delay";
      public const string sKEYVALUE_TaxUpdateFileUri = "TaxUpdateFileUri";
      
      public const string sKEYVALUE_BackupDirectory = "LastBackupDirectory";
      public const string sKEYVALUE_LastBackupDate =  "LastBackupDate";
      public const string sKEYVALUE_BackupReminder = "BackupReminder";
		  public const string sKEYVALUE_BackupReminderDays = "BackupReminderDays";

      public const string sKEYVALUE_BackupFile = "LastBackupFile";
      public const string sKEYVALUE_SelectedScanner = "SelectedScanner";
      public const string sKEYVALUE_Registration = "Registration";
      public const string sKEYVALUE_Calibrated = "Calibrated";

      public const string sKEYVALUE_OneTouchSaveAsRO = "OneTouchSaveAsRO";
      public const string sKEYVALUE_OneTouchSaveAsBCO = "OneTouchSaveAsBCO";
      public const string sKEYVALUE_OneTouchSaveAsDO = "OneTouchSaveAsDO";
      public const string sKEYVALUE_OneTouchOpenAfterSave = "OneTouchOpenAfterSave";
      public const string sKEYVALUE_ScannerLoadTimeout = "ScannerLoadTimeout";

      public const string sKEYVALUE_ActivationURL = "ActivationURL";

      public const string sKEYVALUE_MaxProcessImages = "MaxProcessImages";
      public const string sKEYVALUE_MaxPDFImages = "MaxPDFImages";
      public const string sKEYVALUE_MaxPrintImages = "MaxPrintImages";
      public const string sKEYVALUE_PrintingResolution = "PrintingResolution";

      public const string sKEYVALUE_SelectedDriverConfiguration = "SelectedDriverConfiguration";
      public const string sKEYVALUE_NoNewVersionReminderUntil = "NoNewVersionReminderUntil";

      public const string sKEYVALUE_QueryLogTime = "QueryLogTime";

      public const string sKEYVALUE_DatabaseLocation = "DatabaseLocation";

      private const string TAX_UPDATE_FILE_URI_DEFAULT = @"http://www.update.example/TaxData/TaxDataFileInfo.xml";

      public const string TAX_XML_VERSION_DEFAULT = "0.0.0";

      /// <summary>
      /// Defaults are kept as strings because setValue accepts only string values; callers parse
      /// them as needed.
      /// </summary>
      public const string MAX_PROCESS_IMAGES_DEFAULT = "200";
      public const string MAX_PDF_IMAGES_DEFAULT = "100";
      public const string MAX_PRINT_IMAGES_DEFAULT = "5";
      public const string PRINTING_RESOLUTION_DEFAULT = "96";

      public const string BACKUPREMINDERDAYS_DEFAULT = "30";

    public const string sKEYVALUE_UserHasSeenWelcomeWizard = "UserHasSeenWelcomeWizard";
    public const string sKEYVALUE_ShowQuickScanUI = "ShowQuickScanUI";

		#endregion

     //===========================================================
      #region static

      //========================================================
      static private ConfigFile _configFile;
      /// <summary>
      /// The first read of this property triggers the load, so every static method here sees a
      /// populated ConfigFile. After resetConfig sets the field to null, the next access loads the
      /// file again.
      /// </summary>
      static private ConfigFile configFile
      {
         get
         {
            if (_configFile == null)
            {
               _configFile = LoadOrCreateNewConfigFile();
            } //if

            return _configFile;
         } //get
      } //property

      /// <summary>
      /// Creates the config folder if it is absent, so that a later setValue can create the file
      /// inside it.
      /// </summary>
      private static ConfigFile LoadOrCreateNewConfigFile()
      {
        ConfigFile configFile = null;
        if(!Directory.Exists(ccNameFactory.CONFIG_FILE_FOLDER))
        {
          Directory.CreateDirectory(ccNameFactory.CONFIG_FILE_FOLDER);
        }
        // When no file exists, an empty in-memory ConfigFile is returned and nothing is written to
        // disk. The file first appears on the first setValue call.
        if(!File.Exists(ccNameFactory.CONFIG_FILE))
        {
          configFile = new ConfigFile();
          return configFile;
        }
        else
        {
            try
            {
                // The read stream is disposed before returning. Any deserialization error is
                // logged by Serialization and rethrown, so the cache stays null and the next
                // access tries the load again.
                using (Stream input_stream = File.OpenRead(ccNameFactory.CONFIG_FILE))
                {
                    configFile = Serialization<ConfigFile>.Deserialize(
                                                              input_stream,
                                                              SerializationMode.XML);
                }
                return configFile; 
            }
            catch (Exception)
            {
                throw;
            }
        }
      }

      /// <summary>
      /// Reload the static config file.
      /// </summary>
      static public void ReloadFile()
      {
        // Unlike resetConfig, which only clears the cache, this loads immediately, so a missing or
        // unreadable file shows up here rather than on the next access.
        _configFile = LoadOrCreateNewConfigFile();
      } //ReloadFile

      //========================================================

      static public void setValue(string sKey, string sValue)
      {
         // Reading configFile first guarantees that the settings are loaded, so the new value is
         // merged into the existing ones instead of replacing them.
         configFile.setValue(sKey, sValue);

         string configData = Serialization<ConfigFile>.Serialize(configFile, SerializationMode.XML);

         // File.Create truncates any existing file, so the full serialized object is written on
         // every call.
         Stream config_stream = File.Create(ccNameFactory.CONFIG_FILE);

         StreamWriter sw = new StreamWriter(config_stream);
         
         sw.Write(configData);
         
         // Closing the writer flushes its buffered text into the stream; without it the file could
         // be left empty or partial.
         sw.Close();
         config_stream.Close();

      } //SetValue

      static public string getValue(string sKey)
      {
         return configFile.getValue(sKey);
      } //getValue

      /// <summary>
      /// Falls back only when the stored value is null or empty and the default is not. For
      /// example, a stored "" with default "30" gives "30", a stored "7" gives "7", and a stored ""
      /// with default "" gives "".
      /// </summary>
      static public string getValue(string sKey, string sDefault)
      {
        string value = configFile.getValue(sKey);
        if((string.IsNullOrEmpty(value))&&(!string.IsNullOrEmpty(sDefault)))
        {
          value = sDefault;
        }
        return value;
      } //getValue
      
      static public void resetConfig()
      {
        // Forces the next access to reread the file, for example after another component has
        // changed it on disk.
        _configFile = null;
      }

      static public bool IsBizCard
      {
        get
        {
          // Returns false in every case.
          return false;
        }
      }

      //Write the default values for any settings for which a default exists
      static public void WriteDefaultValues()
      {
         
        // Each helper saves the file once per missing key, so a fresh install causes several
        // consecutive rewrites.
        WriteDefaultDatabaseBackupSettings();
        WriteDefaultPrintingAndPdfSettings();
        WriteDefaultTaxDataUpdateSettings();
      }

         
      /// <summary>
      /// Write the default values to the config file for the tax data update settings
      ///</summary>
      private static void WriteDefaultTaxDataUpdateSettings()
      {
        // A default is written only when the stored value equals String.Empty exactly; a null
        // result leaves the key unset.
        if (getValue(sKEYVALUE_TaxUpdateFileUri) == string.Empty)
        {
          setValue(sKEYVALUE_TaxUpdateFileUri, TAX_UPDATE_FILE_URI_DEFAULT);
        }
      }
      /// <summary>
      /// Write the default values for the printing and PDF settings, if the values
      /// are not already set
      ///</summary>
      private static void WriteDefaultPrintingAndPdfSettings()
      {
        if (getValue(sKEYVALUE_MaxProcessImages) == string.Empty)
        {
          setValue(sKEYVALUE_MaxProcessImages, MAX_PROCESS_IMAGES_DEFAULT);
        }
        if (getValue(sKEYVALUE_MaxPDFImages) == string.Empty)
        {
          setValue(sKEYVALUE_MaxPDFImages, MAX_PDF_IMAGES_DEFAULT);
        }
        if (getValue(sKEYVALUE_MaxPrintImages) == string.Empty)
        {
          setValue(sKEYVALUE_MaxPrintImages, MAX_PRINT_IMAGES_DEFAULT);
        }
        if (getValue(sKEYVALUE_PrintingResolution) == string.Empty)
        {
          setValue(sKEYVALUE_PrintingResolution, PRINTING_RESOLUTION_DEFAULT);
        }
        if (getValue(sKEYVALUE_UserHasSeenWelcomeWizard) == string.Empty)
        {
          // The welcome-wizard flag starts as "False" and is seeded here together with the
          // printing limits.
          setValue(sKEYVALUE_UserHasSeenWelcomeWizard, bool.FalseString);
        }
      }
      /// <summary>
      /// Write the default values for the database Backup settins, if the values 
      /// are not already set
      ///</summary>
      private static void WriteDefaultDatabaseBackupSettings()
      {
        if (getValue(sKEYVALUE_LastBackupDate) == String.Empty)
        {
          // The date is stored in the current culture's short date format, so any code that parses
          // it back depends on that same culture.
          setValue(sKEYVALUE_LastBackupDate, DateTime.Now.ToShortDateString());
        }

        if (getValue(sKEYVALUE_BackupReminderDays) == String.Empty)
        {
          setValue(sKEYVALUE_BackupReminderDays, BACKUPREMINDERDAYS_DEFAULT);
        }

        if (getValue(sKEYVALUE_BackupReminder) == String.Empty)
        {
          setValue(sKEYVALUE_BackupReminder, bool.TrueString);
        }
      }
		#endregion
	} //class
} //namespace
