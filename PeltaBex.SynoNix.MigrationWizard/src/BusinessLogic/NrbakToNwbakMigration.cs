/*
 * Turns an NRBAK backup into an NWBAK backup in five stages on temporary folders: restore to SQL
 * Express, upgrade that database to 4.7.1, convert it to SQL Compact, upgrade the compact copy to
 * 4.7.7, and back it up as a zip. Each stage runs with its ProgressChanged wired to
 * OnProgressChanged. Before each stage starts, _progressStart and _progressEnd are set, and these
 * shared fields map the stage's own 0 to 100 into a slice of the overall progress. Any stage
 * failure becomes an exception caught by Migrate, which reports it through ErrorOccured and
 * returns Failed. The finally block always runs the database cleanup and deletes the temporary
 * folders, then reports 100. MigrateAsync runs the same work on a new thread and raises Completed
 * there.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Cleanup;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Upgrade;
using PeltaBex.SynoNix.MigrationWizard.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Properties;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;
using NeatWorksDatabaseController;
using ccNameFactory = PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding.ccNameFactory;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
	public class NrbakToNwbakMigration : INrbakToNwbakMigration
	{
		private readonly IBackupFileAttributeReader _attributeReader;
		private readonly IServiceController _sqlServiceController;
		private readonly IFileUtilities _fileUtilities;
		private readonly IZipFacade _facade;
		private readonly inErrorLogger _errorLogger;
		private readonly IDatabaseCleanup _databaseCleanup;

		/// <summary>
		/// These hold the source and target paths for the current Migrate call, so one instance
		/// should run only one migration at a time.
		/// </summary>
		private string _backupFile;
		private string _saveToFile;

		/// <summary>
		/// These bound the overall progress slice for whichever stage is running now.
		/// OnProgressChanged reads them.
		/// </summary>
		private int _progressStart;
		private int _progressEnd;

		public NrbakToNwbakMigration(IBackupFileAttributeReader attributeReader, IServiceController sqlServiceController,
			IFileUtilities fileUtilities, IZipFacade facade, inErrorLogger errorLogger, IDatabaseCleanup databaseCleanup)
		{
			if (attributeReader == null)
			{
				throw new ArgumentNullException(@"attributeReader");
			}

			if (sqlServiceController == null)
			{
				throw new ArgumentNullException(@"sqlServiceController");
			}

			if (fileUtilities == null)
			{
				throw new ArgumentNullException(@"fileUtilities");
			}

			if (facade == null)
			{
				throw new ArgumentNullException(@"facade");
			}

			if (errorLogger == null)
			{
				throw new ArgumentNullException(@"errorLogger");
			}

			if (databaseCleanup == null)
			{
				throw new ArgumentNullException(@"databaseCleanup");
			}

			_attributeReader = attributeReader;
			_sqlServiceController = sqlServiceController;
			_fileUtilities = fileUtilities;
			_facade = facade;
			_errorLogger = errorLogger;
			_databaseCleanup = databaseCleanup;
		}

		public string GetTempCompactDBLocation()
		{
			// All three temporary locations sit under the program temp folder, and the finally
			// block in Migrate deletes them.
			var tempDbLocation = Path.Combine(ccNameFactory.PROGRAM_TEMP_FOLDER, @"TempCompactDB");
			return tempDbLocation;
		}

		public string GetTempExpressDBLocation()
		{
			var tempDbLocation = Path.Combine(ccNameFactory.PROGRAM_TEMP_FOLDER, @"TempExpressDB");
			return tempDbLocation;
		}

		public string GetTempIndexLocation()
		{
			var tempDbLocation = Path.Combine(ccNameFactory.PROGRAM_TEMP_FOLDER, ccNameFactory.LUCENE_FOLDER_NAME);
			return tempDbLocation;
		}

		/// <summary>
		/// Empty delegates make raising these events safe with no subscribers.
		/// </summary>
		public event WorkflowProgressEventHandler ProgressChanged = delegate { };
		public event WorkflowCompleteEventHandler Completed = delegate { };
		public event WorkflowErrorOccuredHandler ErrorOccured = delegate { };

		public void MigrateAsync(string backupFileName, string saveToFileName, BackupFileAttributes attributes)
		{
			// Completed and ProgressChanged are raised on this worker thread, so UI subscribers
			// must marshal back to their own thread.
			var thread = new Thread(MigrateAsyncThread);
			thread.Start(new object[] { backupFileName, saveToFileName, attributes });
		}

		private void MigrateAsyncThread(object o)
		{
			var param = o as object[];
			// This exception is thrown on the worker thread, where Completed is never raised.
			if ((param == null)
			    || (param.Length < 3))
			{
				throw new ArgumentException(@"There were not 3 parameters passed into the Migrate thread.");
			}

			// The as casts give null for elements of the wrong type, and Migrate receives those
			// nulls.
			var result = Migrate(param[0] as string, param[1] as string, param[2] as BackupFileAttributes);
			Completed(result);
		}

		/// <summary>
		/// Migrates an NRBAK backup to an NWBAK backup.
		/// </summary>
		public virtual WorkflowResult Migrate(string backupFile, string saveToFile, BackupFileAttributes fileAttributes)
		{
			// The stored paths are read by the later stages. The attributes used for the upgrade
			// source version are read here from the backup file itself, with the backup password.
			_backupFile = backupFile;
			_saveToFile = saveToFile;

			var attributes = _attributeReader.ReadAttributes(_backupFile, CryptKeeper.DatabaseBackupPassword);

			ccMessageLogger.logMessage(ccMessageLogger.INFO, "Start to restore backup file " + backupFile);

			NotifyProgressChanged(0, Properties.Resources.Initializing);

			DirectoryInfo tempDbLocation = null;
			IDatabaseLocation tempCompactDbLocation = null;
			DirectoryInfo tempLuceneLocation = null;

			try
			{
				var sqlUtil = new SqlExpressUtil();

				//The location to which the db will be restored.
				tempDbLocation = new DirectoryInfo(GetTempExpressDBLocation());

				//The location to which compact edition will be created and upgraded.
				tempCompactDbLocation = new CompactDatabaseLocation(GetTempCompactDBLocation());

				//temporary location of lucene files.
				tempLuceneLocation = new DirectoryInfo(GetTempIndexLocation());

				//Restore would be Step 1
				var restorePreReqCheck = new NrbakRestorePreReqCheck(_sqlServiceController, sqlUtil, _fileUtilities, _errorLogger);
				var restoreDb = new NrbakRestore(restorePreReqCheck, _attributeReader, _fileUtilities, sqlUtil, _errorLogger);
				restoreDb.ProgressChanged += OnProgressChanged;

				// The slices run 0 to 29 for restore, 30 to 39 for the Express upgrade, 40 to 69
				// for conversion, 70 to 79 for the compact upgrade, 80 to 94 for backup, and 94 to
				// 99 for cleanup.
				_progressStart = 0;
				_progressEnd = 29;

				var restoreResult = restoreDb.Restore(new FileInfo(_backupFile), tempDbLocation, tempLuceneLocation, new DirectoryInfo(ccNameFactory.TEMP_SQL_RESTORE_FOLDER));
				// A Failed result is turned into an exception so the single catch block handles
				// reporting.
				if (restoreResult.Result == Result.Failed)
				{
					throw new Exception(restoreResult.Message);
				}

				//Update to final version: 4.7.1
				var sqlDbUpgrader = new SqlExpressUpgrader(sqlUtil, _fileUtilities, new DirectoryInfo(ccNameFactory.TEMP_SQL_UPDATE_FOLDER));
				// The start version comes from the backup file's attributes. It throws when the
				// attributes carry no version, which ends in the catch block.
				var upgradeFromVersion = GetVersionFromBackupFile(attributes);
				sqlDbUpgrader.ProgressChanged += OnProgressChanged;
				_progressStart = 30;
				_progressEnd = 39;
				sqlDbUpgrader.UpgradeDatabase(upgradeFromVersion, new Version(4, 7, 1, 0));

				//STEP 3 - Convert and upgrade the SQL Db into a SQL CE
				var sqlCeUtil = new SqlCompactUtil();
				var sqlDbToSqlCeConverter = new SqlExpressToSqlCompactConverter(tempCompactDbLocation, sqlUtil, sqlCeUtil, _fileUtilities);
				sqlDbToSqlCeConverter.ProgressChanged += OnProgressChanged;

				_progressStart = 40;
				_progressEnd = 69;
				sqlDbToSqlCeConverter.ConvertSQLExpressToCE();

				//Upgrade the SQL CE
				var sqlCeUpgrader = new SqlCompactUpgrader(sqlCeUtil, tempCompactDbLocation);
				sqlCeUpgrader.ProgressChanged += OnProgressChanged;

				_progressStart = 70;
				_progressEnd = 79;
				// The converted compact database is treated as 4.7.0 and upgraded to 4.7.7, the
				// version that is then written into the archive's Version.txt.
				sqlCeUpgrader.UpgradeDatabase(new Version(4, 7, 0, 0), new Version(4, 7, 7, 0));

				//===========================
				//     BACKUP TO NWBAK
				//===========================

				var backupReqCheck = new NwbakBackupPreReqCheck(
					new ReadOnlyDatabaseCheck(_fileUtilities),
					new NwbakBackupDiskSpaceCheck(_fileUtilities, new CompactDatabaseLocation(tempCompactDbLocation.GetFilePath()), 1),
					new NoDatabaseActivitiesToStop(),
					_fileUtilities,
					_errorLogger);

				// The backup gets its own pre-requirement check with a disk space check on the
				// temporary compact database. The compact database needs no activity stopped.
				var backup = new NwbakBackup(backupReqCheck, _fileUtilities, _facade, _errorLogger);
				backup.ProgressChanged += OnProgressChanged;
				_progressStart = 80;
				_progressEnd = 94;

				// TempDbBackupPath is the folder that the pre-requirement check empties.
				// BackupFilePath is where the finished zip is moved to.
				var settings = new BackupSettings
				{
					BackupFilePassword = CryptKeeper.DatabaseBackupPassword,
					BackupFilePath = _saveToFile,
					LucenePath = tempLuceneLocation.FullName,
					TempDbBackupPath = ccNameFactory.DB_BACKUP_FOLDER,
					Version = @"4.7.7"
				};

				var workflowResult = backup.Backup(settings, tempCompactDbLocation);
				if (workflowResult.Result == Result.Failed)
				{
					throw new Exception(workflowResult.Message);
				}

				ccMessageLogger.logMessage(ccMessageLogger.INFO, @"NRBACK restore was successful!");
				return new WorkflowResult {Result = Result.Succeeded};
			}
			catch (Exception ex)
			{
				// Every stage failure and any thrown exception ends here. It is logged, its
				// message goes out through ErrorOccured, and Failed is returned with no message.
				LogError(@"Restore", ex);
				DisplayErrorMessage(ex.Message);
				return new WorkflowResult {Result = Result.Failed};
			}
			finally
			{
				// The finally block runs on success and on failure alike, and cleanup progress
				// fills the 94 to 99 slice.
				_progressStart = 94;
				_progressEnd = 99;
				_databaseCleanup.ProgressChanged += OnProgressChanged;
				var result = _databaseCleanup.Cleanup();
				// A cleanup failure is only logged, so it does not change the result already
				// returned.
				if (result.Result == Result.Failed)
				{
					LogError(@"Migrate", new Exception(@"There was an error cleaning up after migration: " + result.Message));
				}

				// Deleting temporary folders is recursive. Errors are logged and swallowed so the
				// final progress report still goes out.
				try
				{
					if (tempDbLocation != null)
					{
						if (tempDbLocation.Exists)
						{
							tempDbLocation.Delete(true);
							tempDbLocation.Refresh();
						}
					}
					if ((tempCompactDbLocation != null) && (Directory.Exists(tempCompactDbLocation.GetFilePath())))
					{
						Directory.Delete(tempCompactDbLocation.GetFilePath(), true);
					}
					if (tempLuceneLocation != null)
					{
						if (tempLuceneLocation.Exists)
						{
							tempLuceneLocation.Delete(true);
							tempLuceneLocation.Refresh();
						}
					}
				}
				catch (Exception ex)
				{
					LogError(@"Restore", ex);
				}

				NotifyProgressChanged(100, @"Backup migration complete");
			}
		}

		private void OnProgressChanged(object sender, WorkflowProgressEventArgs e)
		{
			// A stage's percent is scaled into the current slice and truncated. With slice 30 to
			// 39, an inner 50 gives 30 + 9 × 0.5 = 34.5, reported as 34.
			var adjustedProgressPercent = _progressStart + (_progressEnd - _progressStart) * (e.ProgressPercent/100.0f);
			var outgoingEventArgs = new WorkflowProgressEventArgs((int) adjustedProgressPercent, e.Description);
			ProgressChanged(sender, outgoingEventArgs);
		}

		private static Version GetVersionFromBackupFile(BackupFileAttributes attributes)
		{
			string sql12VersionInfo = attributes.Version;
			if (!String.IsNullOrEmpty(sql12VersionInfo))
			{
				// Underscores become dots before parsing, so "4_5_1" parses as version 4.5.1. A
				// string that is not a valid version makes the Version constructor throw.
				var version = new Version(sql12VersionInfo.Replace("_", "."));
				return version;
			}
			throw new Exception(string.Format(Properties.Resources.NoValidVersionInBackup, Application.ProductName));
		}

		private void NotifyProgressChanged(int progressPercent, string description)
		{
			var args = new WorkflowProgressEventArgs(progressPercent, description);
			ProgressChanged(this, args);
		}

		private void LogError(string methodName, Exception ex)
		{
			// The caller's type name and the given method name tag each logged error.
			ccErrorLogger.logError(GetType().Name, methodName, ex, ex.Message, false, true);
		}

		private void DisplayErrorMessage(string message)
		{
			if (ErrorOccured != null)
			{
				ErrorOccured(message);
			}
		}
	}
}
