/*
 * Stores backup preferences as strings in the shared config file through ConfigFileManager. Each
 * getter reads and parses on every call, passing a fallback value, and each setter writes straight
 * back. No value is cached.
 */
using System;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    public class BackupConfig : IBackupConfig
    {
        /// <summary>
        /// With the default interval of 30 days, a last backup 10 days ago gives false and one 31
        /// days ago gives true. The MinValue fallback date always gives true.
        /// </summary>
        public bool IntervalPassedWithoutBackup { get { return LastBackupDate.AddDays(ReminderIntervalDays) < DateTime.Now; } }

        public DateTime LastBackupDate 
        {
            get
            {
                const string KEY = "LastBackupDate";
                // Dates are stored as short date strings, so the time of day is lost, and they are
                // parsed with the current culture.
                var defaultDate = DateTime.MinValue.ToShortDateString();
                return DateTime.Parse(ConfigFileManager.getValue(KEY, defaultDate));
            }
            set
            {
                ConfigFileManager.setValue("LastBackupDate", value.ToShortDateString());
            }
        }

        public string LastBackupDir
        {
            get { return ConfigFileManager.getValue("LastBackupDirectory", string.Empty); }
            set { ConfigFileManager.setValue("LastBackupDirectory", value); }
        }

        public bool ReminderEnabled
        {
            get
            {
                const string key = "BackupReminder";
                var val = ConfigFileManager.getValue(key, bool.TrueString);

                // bool.Parse accepts "True" or "False" in any case and throws on other text.
                return bool.Parse(val);
            }
            set
            {
                ConfigFileManager.setValue("BackupReminder", value.ToString());
            }
        }

        public int ReminderIntervalDays
        {
            get
            {
                const string key = "BackupReminderDays";
                const string defaultVal = "30";
                var val = ConfigFileManager.getValue(key,  defaultVal);

                // int.Parse throws if the stored text is not a number. The fallback is 30.
                return int.Parse(val);
            }
            set
            {
                ConfigFileManager.setValue("BackupReminderDays", value.ToString());
            }
        }

        public string LastBackupFile
        {
            get { return ConfigFileManager.getValue("LastBackupFile", string.Empty); }
            set { ConfigFileManager.setValue("LastBackupFile", value); }
        }
    }
}
