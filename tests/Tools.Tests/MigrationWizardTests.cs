/*
 * Tests for the migration wizard. xUnit builds a new instance for each test, so every test gets
 * its own temporary folder, created in the constructor and deleted in Dispose. The tests call the
 * private argument parser through reflection and start a real process for the finder to see. They
 * build new and old backups and read them back as password zips, and run a migration that must
 * fail without a database server. They also check that a cut-off config file is kept, and drive
 * the presenter through proxy stubs that record the calls made on them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Ionic.Zip;
using PeltaBex.SynoNix.MigrationWizard;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;
using NeatWorksDatabaseController;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Cleanup;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Restore;
using PeltaBex.SynoNix.MigrationWizard.IO;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;
using PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO;
using PeltaBex.SynoNix.MigrationWizard.Utilities.Sql;
using PeltaBex.SynoNix.MigrationWizard.Views;
using Xunit;

namespace Tools.Tests
{
    public class MigrationWizardTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format gives 32 hex digits without dashes, so no two tests share a
        /// folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));

        public MigrationWizardTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // The delete is recursive and removes everything a test left in its folder.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// ParseArguments is private and static, so it is found by reflection. If its name or
        /// binding flags change, GetMethod returns null and every caller fails with a
        /// NullReferenceException instead of a real assertion.
        /// </summary>
        private static void Parse(string[] args, ref string file, ref bool force)
        {
            var parse = typeof(AppController).GetMethod("ParseArguments", BindingFlags.NonPublic | BindingFlags.Static);
            var parameters = new object[] { args, file, force };
            try
            {
                // Invoke writes the method's ref results back into the parameters array, which is
                // why the values are read from indexes 1 and 2 afterwards.
                parse.Invoke(null, parameters);
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps what the method throws in a TargetInvocationException. Rethrowing
                // the inner exception lets Assert.Throws<ArgumentException> see the real type.
                throw e.InnerException;
            }
            file = (string)parameters[1];
            force = (bool)parameters[2];
        }

        [Fact]
        public void CommandLineTakesForceAndAnOldBackupFile()
        {
            var backup = Path.Combine(_folder, "old.nrbak");
            // The file must exist, since a missing .nrbak is refused.
            File.WriteAllText(backup, "");
            string file = string.Empty;
            bool force = false;

            Parse(new[] { "/force", backup }, ref file, ref force);

            Assert.True(force);
            Assert.Equal(backup, file);
        }

        [Fact]
        public void CommandLineRefusesExtraWrongOrMissingFiles()
        {
            var bak = Path.Combine(_folder, "old.bak");
            var nrbak = Path.Combine(_folder, "old.nrbak");
            File.WriteAllText(bak, "");
            File.WriteAllText(nrbak, "");
            string file = string.Empty;
            bool force = false;

            // Each call must throw ArgumentException: two files after the switch, two files alone,
            // a file with the .bak extension, and an .nrbak path that does not exist.
            Assert.Throws<ArgumentException>(() => Parse(new[] { "/FORCE", nrbak, nrbak }, ref file, ref force));
            Assert.Throws<ArgumentException>(() => Parse(new[] { nrbak, nrbak }, ref file, ref force));
            Assert.Throws<ArgumentException>(() => Parse(new[] { bak }, ref file, ref force));
            Assert.Throws<ArgumentException>(() => Parse(new[] { Path.Combine(_folder, "missing.nrbak") }, ref file, ref force));
        }

        [Fact]
        public void RunningOldProgramIsFound()
        {
            var oldProgram = Path.Combine(_folder, "SynoNix.exe");
            // A copy of sleep under the old program's executable name gives a process with that
            // name. chmod makes the copy executable before it is started.
            File.Copy("/bin/sleep", oldProgram);
            Process.Start("chmod", "+x \"" + oldProgram + "\"").WaitForExit();
            var finder = new PreviousApplicationFinder();
            finder.RegisterApplication(new ApplicationInfo("SynoNix", "SOFTWARE\\The PeltaBex\\SynoNix", "Version", "SynoNix.exe"));
            // The finder must report nothing before the copy is running.
            Assert.Null(finder.FindRunningApplication());

            // The argument 30 keeps sleep alive for thirty seconds, long enough for the check. The
            // finally block kills it even when the assertion fails.
            using (var running = Process.Start(oldProgram, "30"))
            {
                try
                {
                    Assert.Equal("SynoNix", finder.FindRunningApplication().AppName);
                }
                finally
                {
                    running.Kill();
                }
            }
        }

        [Fact]
        public void NoOldInstallIsFoundOnThisMachine()
        {
            var finder = new PreviousApplicationFinder();
            finder.RegisterApplication(new ApplicationInfo("SynoNix", "SOFTWARE\\The PeltaBex\\SynoNix", "Version", "SynoNix.exe"));
            finder.RegisterApplication(new ApplicationInfo("MiraTro Professional", "SOFTWARE\\MiraTro\\Professional", "Version", "MiraTro.exe"));

            // The test passes only on a machine where neither registered program is installed.
            Assert.Null(finder.FindInstalledApplication(PreviousApplicationFinder.FirstSqlExpressVersion, PreviousApplicationFinder.FirstSqlCompactVersion));
        }

        [Fact]
        public void LocalFolderIsNotOnANetworkDriveNorInTheWindowsFolder()
        {
            Assert.False(new FileUtilities().IsDirectoryOnNetworkDrive(_folder));
            Assert.False(new FileUtilities().IsDirectoryInWindowsPath(_folder));
        }

        [Fact]
        public void NwbakBackupWritesPasswordZipOfDatabasesIndexAndVersion()
        {
            // Every database file is created as an empty SQL Compact database. Only the first main
            // data file gets a Descriptor table with one row.
            var databases = new CompactDatabaseLocation(Path.Combine(_folder, "db"));
            Directory.CreateDirectory(databases.GetFilePath());
            var compactUtil = new SqlCompactUtil();
            foreach (var file in databases.AllFiles)
            {
                compactUtil.CreateDatabase(file);
            }
            compactUtil.ExecuteSqlStatementsInTransaction(databases.MainDataFiles[0], new[] { "CREATE TABLE Descriptor (DescriptorId int NOT NULL, IsSystem bit NOT NULL)", "INSERT INTO Descriptor VALUES (1, 1)" });
            var index = Directory.CreateDirectory(Path.Combine(_folder, "idx"));
            // The index folder gets one file, so the zip has an index entry to check.
            File.WriteAllText(Path.Combine(index.FullName, "segments"), "index");
            var fileUtilities = new FileUtilities();
            var logger = new ccErrorLoggerInstance();
            var check = new NwbakBackupPreReqCheck(new ReadOnlyDatabaseCheck(fileUtilities), new NwbakBackupDiskSpaceCheck(fileUtilities, databases, 1),
                                                   new NoDatabaseActivitiesToStop(), fileUtilities, logger);
            var target = Path.Combine(_folder, "migrated.nwbak");
            var settings = new BackupSettings
            {
                BackupFilePassword = CryptKeeper.DatabaseBackupPassword,
                BackupFilePath = target,
                LucenePath = index.FullName,
                TempDbBackupPath = Path.Combine(_folder, "temp"),
                Version = "4.7.7"
            };

            // The database and index paths come from the BackupSettings and the location set up
            // above.
            var result = new NwbakBackup(check, fileUtilities, new ZipFacade(), logger).Backup(settings, databases);

            Assert.Equal(Result.Succeeded, result.Result);
            using (var zip = ZipFile.Read(target))
            {
                // The zip must hold eleven .nwdb entries in its database directory and the index
                // file under idx/. Its Version.txt must reject a wrong password.
                Assert.Equal(11, zip.SelectEntries("*.nwdb", "database").Count);
                Assert.NotNull(zip["idx/segments"]);
                Assert.Throws<BadPasswordException>(() => zip["Version.txt"].ExtractWithPassword(new MemoryStream(), "wrong"));
            }
            // Read back with the right password, the attributes must be valid and carry the
            // version written above. Size must equal the summed on-disk lengths of all database
            // files.
            var attributes = new BackupFileAttributeReader(new ZipFacade(), fileUtilities).ReadAttributes(target, CryptKeeper.DatabaseBackupPassword);
            Assert.True(attributes.Valid);
            Assert.Equal("4.7.7", attributes.Version);
            long size = 0;
            databases.AllFiles.ForEach(file => size += new FileInfo(file).Length);
            Assert.Equal(size, attributes.Size);
        }
    
        [Fact]
        public void MigrationWithoutSqlServerFailsAndWritesNothing()
        {
            // The old backup holds only a Version.txt, which is enough for the migration to reach
            // the point of starting the server.
            var backup = OldBackup("4.5.2");
            var target = Path.Combine(_folder, "old.nwbak");
            var controller = new CommandLineSQLServiceController();
            var fileUtilities = new FileUtilities();
            var zipFacade = new ZipFacade();
            var migration = new NrbakToNwbakMigration(new BackupFileAttributeReader(zipFacade, fileUtilities), controller, fileUtilities, zipFacade,
                                                      new ccErrorLoggerInstance(), new DropDatabasesCleanup(new SqlExpressUtil(), controller));
            string error = null;
            // The handler keeps the last error message raised.
            migration.ErrorOccured += message => error = message;

            var result = migration.Migrate(backup, target, null);

            Assert.Equal(Result.Failed, result.Result);
            Assert.Equal("Could not start the database server.", error);
            // A failed migration must leave no .nwbak behind.
            Assert.False(File.Exists(target));
        }

        /// <summary>
        /// Only three members do anything: GetSQLServerInstance returns a new server object, and
        /// BackupNow writes the database name into the .bak file so the zip gets an entry.
        /// DoesDatabaseExist always answers true. Every other member throws NotSupportedException,
        /// so an unexpected call fails the test.
        /// </summary>
        private class ExpressWithQueue : IExpressUtil
        {
            public System.Data.SqlClient.SqlConnection GetSQLServerConnection(string dbName, string instanceName) { throw new NotSupportedException(); }
            public SQLDMO.SQLServer GetSQLServerInstance() { return new SQLDMO.SQLServer(); }
            public void BackupNow(SQLDMO._SQLServer srv, string databaseName, string databaseBakFile) { File.WriteAllText(databaseBakFile, databaseName); }
            public void RestoreNow(System.Data.SqlClient.SqlConnection conn, DirectoryInfo databaseDataDirectory, string databaseName, string databaseBakFile, bool deleteBackupFileAfterRestore) { throw new NotSupportedException(); }
            public bool InstallSQLExpress() { throw new NotSupportedException(); }
            public void DropDatabase(string dbName) { throw new NotSupportedException(); }
            public bool ValidateDatabaseConnections(int attempts) { throw new NotSupportedException(); }
            public bool IsDatabaseClean() { throw new NotSupportedException(); }
            public bool DatabasesExist() { throw new NotSupportedException(); }
            public void ExecuteNonQueryCommand(string dbName, string commandText) { throw new NotSupportedException(); }
            public void ExecuteScript(string script, string dbName) { throw new NotSupportedException(); }
            public bool DoesDatabaseExist(string nrqueue) { return true; }
        }

        /// <summary>
        /// The check reports success without checking anything. ProgressChanged starts as an empty
        /// delegate, so raising it with no subscribers does not throw.
        /// </summary>
        private class NoPreReqs : IDataBackupPreReqCheck
        {
            public event WorkflowProgressEventHandler ProgressChanged = delegate { };
            public WorkflowResult DoesSatisfyRequirements(BackupSettings backupSettings, IDatabaseLocation dbLocation) { return new WorkflowResult { Result = Result.Succeeded }; }
        }

        [Fact]
        public void NrbakBackupHoldsTheQueueDatabase()
        {
            var target = Path.Combine(_folder, "old.nrbak");
            var settings = new BackupSettings
            {
                BackupFilePassword = CryptKeeper.DatabaseBackupPassword,
                BackupFilePath = target,
                LucenePath = Path.Combine(_folder, "no-index"),
                TempDbBackupPath = Directory.CreateDirectory(Path.Combine(_folder, "temp")).FullName,
                Version = "4.5.2"
            };

            // The database location is null here; the NoPreReqs check ignores it.
            var result = new NrbakBackup(new ExpressWithQueue(), new NoPreReqs(), new FileUtilities(), new ZipFacade(), new ccErrorLoggerInstance()).Backup(settings, null);

            Assert.Equal(Result.Succeeded, result.Result);
            using (var zip = ZipFile.Read(target))
            {
                // The zip must hold both the main database's .bak and the queue database's .bak.
                Assert.NotNull(zip["nrprofessional.bak"]);
                Assert.NotNull(zip["NRQueue.bak"]);
            }
        }

        [Fact]
        public void AnUnreadableConfigFileIsNotOverwritten()
        {
            // This test writes the real shared config file. Its previous contents are saved first
            // and put back in the finally block.
            Directory.CreateDirectory(ccNameFactory.CONFIG_FILE_FOLDER);
            string saved = File.Exists(ccNameFactory.CONFIG_FILE) ? File.ReadAllText(ccNameFactory.CONFIG_FILE) : null;
            // The XML is cut off after the opening tags, so it cannot be parsed.
            File.WriteAllText(ccNameFactory.CONFIG_FILE, "<ConfigFile><Entries>");
            try
            {
                // what the wizard does at its start, with a config file cut off while it was written
                try
                {
                    // Any exception from loading or setting a value is swallowed. The only check
                    // is that the file on disk still has its broken contents.
                    ConfigFileManager.ReloadFile();
                    ConfigFileManager.setValue("Delay", "R");
                }
                catch (Exception)
                {
                }

                Assert.Equal("<ConfigFile><Entries>", File.ReadAllText(ccNameFactory.CONFIG_FILE));
            }
            finally
            {
                // If no config file existed before, it is deleted; otherwise its saved text is
                // written back.
                if (saved == null) File.Delete(ccNameFactory.CONFIG_FILE); else File.WriteAllText(ccNameFactory.CONFIG_FILE, saved);
                ConfigFileManager.resetConfig();
            }
        }

        /// <summary>An old-format backup (.nrbak) that holds only its Version.txt.</summary>
        private string OldBackup(string version)
        {
            // The name is fixed, so a second call in the same test overwrites the first backup.
            var backup = Path.Combine(_folder, "old.nrbak");
            using (var zip = new ZipFile(backup))
            {
                // DotNetZip applies the password to entries added after it is set, so it must come
                // before AddEntry for Version.txt to be encrypted.
                zip.Password = CryptKeeper.DatabaseBackupPassword;
                zip.AddEntry("Version.txt", version);
                zip.Save();
            }
            return backup;
        }

        /// <summary>
        /// A transparent proxy for interface T. Every call made through Object comes to Invoke,
        /// which records the method name and returns a default result.
        /// </summary>
        private class Stub<T> : System.Runtime.Remoting.Proxies.RealProxy
        {
            public readonly System.Collections.Generic.List<string> Calls = new System.Collections.Generic.List<string>();
            public Stub() : base(typeof(T)) { }
            public T Object { get { return (T)GetTransparentProxy(); } }
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                Calls.Add(call.MethodName);
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // A bool result is true, any other value type gets its default (an int gives 0),
                // and references and void give null.
                object result = type == typeof(bool) ? true : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                // The return message carries no out arguments, hence the null array and zero
                // count.
                return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void BackupWithUnreadableVersionAsksTheUserBeforeMigrating()
        {
            // "unknown" is not a version the reader can use.
            var backup = OldBackup("unknown");
            var view = new Stub<IBackupMigrationView>();
            var workflow = new Stub<INrbakToNwbakMigration>();
            var presenter = new BackupMigrationPresenter(view.Object, workflow.Object, new FileUtilities(), new BackupFileAttributeReader(new ZipFacade(), new FileUtilities()),
                                                         new Stub<inErrorLogger>().Object, new PreviousApplicationFinder());
            presenter.SelectBackupFile(backup);

            presenter.StartNrbakMigration();

            // Both calls must be recorded: the view is asked to confirm the unknown version, and
            // the workflow's MigrateAsync is still reached.
            Assert.Contains("ConfirmUserWantsToMigrateBackupWithUnknownVersion", view.Calls);
            Assert.Contains("MigrateAsync", workflow.Calls);
        }
    }
}
