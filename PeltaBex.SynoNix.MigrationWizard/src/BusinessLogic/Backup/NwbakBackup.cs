/*
 * Packs a backup into one password-protected zip: the index folder, a virtual version text entry,
 * and each database file under a database folder, all written to a temporary zip that is then
 * moved to the final backup path. BackupDatabase overrides the base class hook and fixes the
 * order: create the archive, then move it. Progress goes out through NotifyProgressChanged at
 * fixed points from 0 to 100. The pre-requirement check, file utilities and error logger are
 * handed to the base class.
 */
using System;
using PeltaBex.SynoNix.MigrationWizard.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
	internal class NwbakBackup : BaseDataBackup
	{
		private readonly IZipFacade _zipFacade;
		private const string VERSION_TEXT_FILE_NAME = "Version.txt";

		public NwbakBackup(IDataBackupPreReqCheck preRestoreReqCheck, IFileUtilities fileUtilities, IZipFacade zipFacade, inErrorLogger errorLogger) :
			base(preRestoreReqCheck, fileUtilities, errorLogger)
		{
			if (zipFacade == null)
			{
				throw new ArgumentNullException(@"zipFacade");
			}
			_zipFacade = zipFacade;
		}

		protected override void BackupDatabase(BackupSettings backupSettings, IDatabaseLocation dbLocation)
		{
			NotifyProgressChanged(0, "Beginning backup");
			CreateBackupFile(backupSettings, dbLocation);
			NotifyProgressChanged(95, "Moving backup file");
			MoveBackupFile(backupSettings);
			NotifyProgressChanged(100, "Backup complete");
		}

		private void CreateBackupFile(BackupSettings backupSettings, IDatabaseLocation dbLocation)
		{
			NotifyProgressChanged(5, "Adding index files to zip.");

			// An empty index folder is created when none exists, so AddFolderToZip always has a
			// folder to add even when the source has no index yet.
			if (!FileUtilities.DirectoryExists(backupSettings.LucenePath))
			{
				FileUtilities.CreateDirectory(backupSettings.LucenePath);
			}

			_zipFacade.AddFolderToZip(backupSettings.TempDbBackupFile, backupSettings.LucenePath, backupSettings.BackupFilePassword);
			NotifyProgressChanged(15, "Adding version information to zip.");
			// The version string is written as an in-archive file named Version.txt, so no
			// temporary file is created on disk.
			_zipFacade.AddVirtualFileToZip(backupSettings.TempDbBackupFile, VERSION_TEXT_FILE_NAME, backupSettings.Version, backupSettings.BackupFilePassword);

			var totalDatabaseFiles = dbLocation.AllFiles.Count;
			// Integer division spreads 75 points over the files: 4 files give step 18 and reports
			// of 18, 36, 54, 72. With more than 75 files step is 0, and an empty file list throws
			// DivideByZeroException.
			var step = 75/totalDatabaseFiles;

			for (var index = 0; index < totalDatabaseFiles; index++)
			{
				NotifyProgressChanged(18 + (index * step), "Archiving database backup file " + (index + 1) + " of " + totalDatabaseFiles);
				// Every database file lands under the database folder inside the archive, whatever
				// its source directory.
				_zipFacade.AddFileToZip(backupSettings.TempDbBackupFile, @"\database\", dbLocation.AllFiles[index], backupSettings.BackupFilePassword);
			}
		}

		private void MoveBackupFile(BackupSettings backupSettings)
		{
			// The move runs only after the whole archive is built, so the final path never holds a
			// half-written zip.
			FileUtilities.Move(backupSettings.TempDbBackupFile, backupSettings.BackupFilePath);
		}
	}
}
