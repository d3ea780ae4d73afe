/*
 * Starts a backup from given settings and reports progress, errors and completion through events.
 */
using System;

namespace MiraTro.Components.Backup.Interface
{
	public interface IDatabaseBackup
	{
		event BackupProgressDelegate Progress;
		event BackupErrorDelegate ErrorOccurred;
		event BackupCompleteDelegate Complete;
		string BackupFileName { get; }
		void StartBackup( BackupSettings backupSettings );
	}
}
