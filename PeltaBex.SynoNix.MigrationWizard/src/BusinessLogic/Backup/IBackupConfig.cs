/*
 * Holds the date, folder and file of the last backup, plus whether a reminder is on and its
 * interval in days.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    public interface IBackupConfig
    {
        DateTime LastBackupDate { get; set; }

        string LastBackupDir { get; set; }

        bool ReminderEnabled { get; set; }

        int ReminderIntervalDays { get; set; }

        string LastBackupFile { get; set; }
    }
}
