/*
 * Persisted backup bookkeeping: when and where the last backup was written, and whether and how
 * often the user is reminded.
 */
using System;

namespace MiraTro.Components.Backup.Interface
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
