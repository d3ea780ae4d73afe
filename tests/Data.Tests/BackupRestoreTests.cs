/*
 * Tests the database backup and restore path against a fresh set of test databases. A helper
 * writes a one-file index folder, runs DatabaseBackup with the backup password and collects its
 * Complete and ErrorOccurred events. The tests then open the archive to check its entries and
 * encryption, restore it over changed data, cut a copy in half to fail validation, and back up
 * again after deleting a database file. Two smaller tests cover moving folder contents and the
 * disk-space estimate.
 */
using System;
using System.IO;
using System.Linq;
using Ionic.Zip;
using MiraTro.Components.Backup;
using MiraTro.Components.Database;
using MiraTro.Components.IO;
using MiraTro.Components.Logging;
using MiraTro.Components.Utilities;
using Xunit;

namespace Data.Tests
{
    public class BackupRestoreTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own GUID folder; the
        /// trailing slash lets paths be built by plain concatenation.
        /// </summary>
        private readonly string _work = Path.Combine(Path.GetTempPath(), "DataTests", Guid.NewGuid().ToString("N")) + "/";

        /// <summary>
        /// Runs a full backup and expects it to finish inside StartBackup, since the event results
        /// are asserted right after the call returns.
        /// </summary>
        private string Backup()
        {
            string index = _work + "idx/";
            Directory.CreateDirectory(index);
            // One file in the index folder, so the archive has index content for the entry and
            // restore checks to find.
            File.WriteAllText(index + "segments", "index of the documents");
            var settings = new BackupSettings
            {
                BackupFilePath = _work + "backup.nwbak",
                BackupFilePassword = DatabasePasswords.DatabaseBackupPassword,
                Version = new DatabaseVersion().Version,
                LucenePath = index,
                TempDbBackupPath = _work + "Temp/DB Backup/"
            };
            var backup = new DatabaseBackup(new XceedZipFacade(), new FileUtilities(), new CompactDatabaseLocation(), new ccErrorLoggerInstance());
            // Stays null if Complete never fires, and Assert.True then fails on null as on false.
            bool? success = null;
            string error = null;
            backup.Complete += ok => success = ok;
            backup.ErrorOccurred += message => error = message;

            backup.StartBackup(settings);

            Assert.Null(error);
            Assert.True(success);
            return settings.BackupFilePath;
        }

        /// <summary>
        /// The validator and its attribute reader share one zip facade.
        /// </summary>
        private static bool IsValidBackup(string file)
        {
            var zip = new XceedZipFacade();
            return new BackupFileValidator(zip, new BackupFileAttributeReader(zip, new FileUtilities())).IsValidBackup(file);
        }

        [Fact]
        public void BackupWritesAPasswordZipWithDatabasesIndexAndVersion()
        {
            TestDatabase.Fresh();
            string file = Backup();

            using (var zip = ZipFile.Read(file))
            {
                // Eleven database files under "database/" is the count the fresh test database is
                // expected to produce.
                Assert.Equal(11, zip.Entries.Count(e => e.FileName.StartsWith("database/") && e.FileName.EndsWith(".nwdb")));
                Assert.Contains(zip.Entries, e => e.FileName == "idx/segments");
                // Every entry except folders must be encrypted.
                Assert.True(zip.Entries.All(e => e.IsDirectory || e.UsesEncryption));
                // Reading without the password must fail; reading with it must give back the
                // current version text.
                Assert.Throws<BadPasswordException>(() => zip["Version.txt"].Extract(new MemoryStream()));
            }
            Assert.Equal(new DatabaseVersion().Version, new XceedZipFacade().ReadTextFileFromZip(file, "Version.txt", DatabasePasswords.DatabaseBackupPassword));
        }

        [Fact]
        public void RestoreRefusesADamagedBackupAndPutsTheDatabasesBack()
        {
            string folder = TestDatabase.Fresh();
            const string insert = "INSERT INTO CityLookup (CityId, City) VALUES (@Id, @City)";
            // Row 1 exists at backup time; row 2 is added afterwards, so a working restore must
            // drop it.
            TestDatabase.Execute(insert, new Parameter("@Id", 1), new Parameter("@City", "Before"));
            string file = Backup();
            TestDatabase.Execute(insert, new Parameter("@Id", 2), new Parameter("@City", "After"));

            Assert.True(IsValidBackup(file));
            byte[] bytes = File.ReadAllBytes(file);
            // Keeps only the first half of the bytes, e.g. 2000 of 4000, which the validator must
            // reject.
            File.WriteAllBytes(_work + "damaged.nwbak", bytes.Take(bytes.Length / 2).ToArray());
            Assert.False(IsValidBackup(_work + "damaged.nwbak"));

            // Runs before the restore, which replaces the files in the database folder.
            new OnlyDisconnectFromDatabase().Stop();
            var settings = new RestoreSettings
            {
                DbRestorePath = _work + "Temp/DB Restore/",
                IndexRestorePath = _work + "Temp/DB Restore/idx/",
                DbPath = folder,
                IndexPath = _work + "idx/",
                BackupPassword = DatabasePasswords.DatabaseBackupPassword
            };
            var restore = new DatabaseRestore(new XceedZipFacade(), new FileUtilities(), settings, new ccErrorLoggerInstance());
            bool? success = null;
            restore.Complete += ok => success = ok;
            // The restore runs on the intact backup, not the damaged copy.
            restore.StartRestore(file);

            Assert.True(success);
            // Only CityId above zero is counted, and one row means row 2 is gone.
            Assert.Equal(1, TestDatabase.Scalar("SELECT COUNT(*) FROM CityLookup WHERE CityId > 0"));
            Assert.Equal("Before", TestDatabase.Scalar("SELECT City FROM CityLookup WHERE CityId = 1"));
            Assert.Equal(11, Directory.GetFiles(folder).Length);
            Assert.True(File.Exists(_work + "idx/segments"));
        }

        [Fact]
        public void AFailedBackupLeavesThePreviousBackupInPlace()
        {
            string folder = TestDatabase.Fresh();
            string file = Backup();
            byte[] previous = File.ReadAllBytes(file);
            // Connections are closed first so a database file can be deleted.
            DBConnection.CloseConnections();
            File.Delete(Directory.GetFiles(folder)[0]);
            var backup = new DatabaseBackup(new XceedZipFacade(), new FileUtilities(), new CompactDatabaseLocation(), new ccErrorLoggerInstance());
            bool? success = null;
            backup.Complete += ok => success = ok;

            // These settings carry no password, version or index path; the expected result is
            // Complete(false) with the old archive still byte-for-byte the same.
            backup.StartBackup(new BackupSettings { BackupFilePath = file, TempDbBackupPath = _work + "Temp/DB Backup/" });

            Assert.False(success);
            Assert.Equal(previous, File.ReadAllBytes(file));
        }

        [Fact]
        public void MovingFolderContentsTakesSubfoldersAndReplacesFiles()
        {
            Directory.CreateDirectory(_work + "from/sub");
            Directory.CreateDirectory(_work + "to");
            File.WriteAllText(_work + "from/a", "new");
            File.WriteAllText(_work + "from/sub/b", "b");
            File.WriteAllText(_work + "to/a", "old");

            // The target already has "a" ("old"); the source has "a" ("new") and a subfolder.
            new FileUtilities().MoveFolderContents(_work + "from", _work + "to");

            Assert.Equal("new", File.ReadAllText(_work + "to/a"));
            Assert.Equal("b", File.ReadAllText(_work + "to/sub/b"));
            // The source folder itself must still exist, since listing a missing folder would
            // throw.
            Assert.Empty(Directory.GetFileSystemEntries(_work + "from"));
        }

        [Fact]
        public void BackupSpaceNeededCountsTheBytesOfTheDatabaseFiles()
        {
            string folder = TestDatabase.Fresh();
            long databaseBytes = new DirectoryInfo(folder).GetFiles().Sum(f => f.Length);

            // With a factor of 2 and database files of, say, 1 MB in total, the estimate must be
            // at least 2 MB.
            var check = new BackupDiskSpaceCheck(new FileUtilities(), new CompactDatabaseLocation(), 2);
            Assert.True(check.EstimatedSizeRequired >= 2 * databaseBytes);
        }
    }
}
