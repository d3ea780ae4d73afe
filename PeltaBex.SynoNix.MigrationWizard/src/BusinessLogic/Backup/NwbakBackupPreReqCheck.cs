/*
 * Runs the checks that must pass before a backup starts, in a fixed order that stops at the first
 * failure. It cleans the temporary backup folder and deletes any old target file, confirms every
 * database file exists, asks the disk space check whether the target drive has room, and finally
 * rejects read-only databases and stops database activity. Each step returns a WorkflowResult, and
 * its message goes back to the caller unchanged. Progress is raised at 0, 25, 50, 75 and 100
 * percent through ProgressChanged. Errors thrown by the file and stop operations are logged and
 * turned into Failed results instead of escaping.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
	internal class NwbakBackupPreReqCheck : IDataBackupPreReqCheck
	{
		private readonly IReadOnlyDatabaseCheck _readOnlyDatabaseCheck;
		private readonly IBackupDiskSpaceCheck _diskSpaceCheckForBackup;
		private readonly IStopDbActivities _stopDbActivities;
		private readonly IFileUtilities _fileUtilities;
		private readonly inErrorLogger _errorLogger;

		public NwbakBackupPreReqCheck(IReadOnlyDatabaseCheck readOnlyDatabaseCheck, IBackupDiskSpaceCheck diskSpaceCheckForBackup,
			IStopDbActivities stopDbActivities, IFileUtilities fileUtilities, inErrorLogger errorLogger)
		{
			if (readOnlyDatabaseCheck == null)
			{
				throw new ArgumentNullException(@"readOnlyDatabaseCheck");
			}
			if (diskSpaceCheckForBackup == null)
			{
				throw new ArgumentNullException(@"diskSpaceCheckForBackup");
			}
			if (stopDbActivities == null)
			{
				throw new ArgumentNullException(@"stopDbActivities");
			}
			if (fileUtilities == null)
			{
				throw new ArgumentNullException(@"fileUtilities");
			}
			if (errorLogger == null)
			{
				throw new ArgumentNullException(@"errorLogger");
			}

			_readOnlyDatabaseCheck = readOnlyDatabaseCheck;
			_diskSpaceCheckForBackup = diskSpaceCheckForBackup;
			_stopDbActivities = stopDbActivities;
			_fileUtilities = fileUtilities;
			_errorLogger = errorLogger;
		}

		/// <summary>
		/// Starting with an empty delegate lets NotifyProgressChanged raise the event with no null
		/// check when nobody subscribes.
		/// </summary>
		public event WorkflowProgressEventHandler ProgressChanged = delegate { };

		/// <summary>
		/// Each failed step returns its own result right away, so later steps never run. Database
		/// activity is stopped only once cleanup, file presence and free space have all passed.
		/// </summary>
		public WorkflowResult DoesSatisfyRequirements(BackupSettings backupSettings, IDatabaseLocation dbLocation)
		{
			NotifyProgressChanged(0, "Preparing backup resources.");
			var result = CleanAndPrepareBackupResources(backupSettings);
			if (result.Result == Result.Failed)
			{
				return result;
			}

			NotifyProgressChanged(25, "Ensuring database availability.");
			result = EnsureDatabaseAvailability(dbLocation);
			if (result.Result == Result.Failed)
			{
				return result;
			}

			NotifyProgressChanged(50, "Validating free space.");
			result = ValidateFreeSpace(backupSettings);
			if (result.Result == Result.Failed)
			{
				return result;
			}

			NotifyProgressChanged(75, "Preparing database for backup.");
			result = PrepareDatabase(dbLocation);
			if (result.Result == Result.Failed)
			{
				return result;
			}

			NotifyProgressChanged(100, "Backup pre-requirement check complete.");
			return new WorkflowResult {Result = Result.Succeeded, Message = string.Empty};
		}

		private WorkflowResult CleanAndPrepareBackupResources(BackupSettings backupSettings)
		{
			try
			{
				// The temporary backup folder is emptied or created before the archive is built,
				// and an existing file at the target path is deleted.
				_fileUtilities.EnsureCleanDirectoryExists(new DirectoryInfo(backupSettings.TempDbBackupPath));
				if (_fileUtilities.Exists(backupSettings.BackupFilePath))
				{
					_fileUtilities.Delete(backupSettings.BackupFilePath);
				}

				return new WorkflowResult {Result = Result.Succeeded, Message = "Backup resources prepared."};
			}
			catch (Exception ex)
			{
				_errorLogger.logError("DatabaseBackup", "StartBackup", ex, "Failed to check disk space", true);
				return new WorkflowResult {Result = Result.Failed, Message = "Could not determine if there is enough free space."};
			}
		}

		private WorkflowResult EnsureDatabaseAvailability(IDatabaseLocation location)
		{
			var databaseIsComplete = VerifyDatabaseIsComplete(location);
			if (!databaseIsComplete)
			{
				return new WorkflowResult {Result = Result.Failed, Message = "Could not locate all database files."};
			}
			return new WorkflowResult {Result = Result.Succeeded, Message = "Database available."};
		}

		private bool VerifyDatabaseIsComplete(IDatabaseLocation location)
		{
			var completeDatabaseExists = true;
			// The loop stops at the first missing file. An empty file list leaves the flag true,
			// so the database counts as complete.
			foreach (var database in location.AllFiles)
			{
				if (!_fileUtilities.Exists(database))
				{
					completeDatabaseExists = false;
					break;
				}
			}

			return completeDatabaseExists;
		}

		private WorkflowResult PrepareDatabase(IDatabaseLocation dbLocation)
		{
			// Read-only files are checked before Stop, so a read-only database fails without
			// activity ever being stopped. The message names the folder from GetFilePath.
			if (_readOnlyDatabaseCheck.ThereAreReadOnlyDatabaseFiles(dbLocation))
			{
				var message = "Your database located in " + dbLocation.GetFilePath() + @" is marked as read-only.";
				message += "\n\nBackup cannot continue until this problem has been corrected.";
				message += "\n\nIf this problem persists, contact Customer Support.";
				return new WorkflowResult {Result = Result.Failed, Message = message};
			}

			try
			{
				_stopDbActivities.Stop();
			}
			catch (Exception ex)
			{
				_errorLogger.logError(@"NwbakBackupPreReqCheck", @"PrepareDatabase", ex, @"Failed to disconnect from db", true);
				// The user-facing message gets the product name from Application.ProductName.
				var message = String.Format("A serious error happened and database backup cannot continue.\n\n{0} will now exit.\n\nIf this problem persists, contact Customer Support.", Application.ProductName);
				return new WorkflowResult {Result = Result.Failed, Message = message};
			}

			return new WorkflowResult {Result = Result.Succeeded, Message = "Database successfully prepared for backup."};
		}

		private WorkflowResult ValidateFreeSpace(BackupSettings backupSettings)
		{
			try
			{
				long requiredMegabytes = 0;
				var rootDir = string.Empty;
				if (!CheckAvailableDiskSpace(backupSettings.BackupFilePath, ref requiredMegabytes, ref rootDir))
				{
					// The estimate is divided by 1048576 to show whole megabytes, and the cast
					// truncates: 524288000 becomes 500, 1572863 becomes 1.
					var requiredMegabytesReadable = (int) (requiredMegabytes/1048576.0);
					var message = "There is not enough free disk space on " + rootDir + " to execute the backup. Please free at least " + requiredMegabytesReadable + " Megabytes to continue.";

					return new WorkflowResult {Result = Result.Failed, Message = message};
				}

				return new WorkflowResult {Result = Result.Succeeded, Message = "Required disk space exists."};
			}
			catch (Exception ex)
			{
				_errorLogger.logError("DatabaseBackup", "StartBackup", ex, "Failed to check disk space", true);
				return new WorkflowResult {Result = Result.Failed, Message = "Could not determine if there is enough free space."};
			}
		}

		/// <summary>
		/// The ref values are filled only when space is short, so on success the caller's 0 and
		/// empty string stay as they were. Both the check and the root lookup use the directory
		/// that holds the target file.
		/// </summary>
		private bool CheckAvailableDiskSpace(string saveToFile, ref long estimatedSize, ref string rootDir)
		{
			var haveEnoughFreeSpace = _diskSpaceCheckForBackup.EnoughFreeSpaceIsAvailable(Path.GetDirectoryName(saveToFile));
			if (!haveEnoughFreeSpace)
			{
				rootDir = _fileUtilities.GetRootDir(Path.GetDirectoryName(saveToFile));
				estimatedSize = _diskSpaceCheckForBackup.EstimatedSizeRequired;
			}

			return haveEnoughFreeSpace;
		}

		private void NotifyProgressChanged(int progressPercent, string description)
		{
			var args = new WorkflowProgressEventArgs(progressPercent, description);
			ProgressChanged(this, args);
		}
	}
}
