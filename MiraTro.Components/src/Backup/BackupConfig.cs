/*
 * Reads and writes backup preferences as strings through ConfigFileManager and converts them to
 * dates, booleans or integers on every access. The stored last backup date and the reminder
 * interval decide whether a reminder is due.
 */
using System;
using MiraTro.Components.Backup.Interface;
using MiraTro.Components.Config;

namespace MiraTro.Components.Backup
{
    public class BackupConfig : IBackupConfig
    {
        public bool IntervalPassedWithoutBackup
        {
            get
            {
                // Example: a last backup stored as 1 March with a 30-day interval gives 31 March
                // 00:00, so this is true from then on. With no stored date, the DateTime.MinValue
                // default makes it true.
                return LastBackupDate.AddDays(ReminderIntervalDays) < DateTime.Now;
            }
        }

        public DateTime LastBackupDate
        {
            get
            {
                const string key = "LastBackupDate";
                var defaultValue = DateTime.MinValue;
                // Only the short date is stored, so the time of day is lost and the value reads
                // back as midnight. Both the write and this parse use the current culture's date
                // format.
                var result = ConfigFileManager.getValue(key, defaultValue.ToShortDateString());

                return DateTime.Parse(result);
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
            // A stored value that Boolean.Parse or Int32.Parse cannot read throws FormatException
            // instead of falling back to the default. The defaults apply only when no value is
            // stored: true here and 30 days below.
            get { return Boolean.Parse(ConfigFileManager.getValue("BackupReminder", Boolean.TrueString)); } 
            set { ConfigFileManager.setValue("BackupReminder", value.ToString()); }
        }

        public int ReminderIntervalDays
        {
            get { return Int32.Parse(ConfigFileManager.getValue("BackupReminderDays", "30")); } 
            set { ConfigFileManager.setValue("BackupReminderDays", value.ToString()); }
        }

        public string LastBackupFile
        {
            get { return ConfigFileManager.getValue("LastBackupFile", string.Empty); }
            set { ConfigFileManager.setValue("LastBackupFile", value); }
        }
    }
}
