/*
 * Works on the old program's local SQL Server Express instance through ADO.NET and SQL-DMO, always
 * signing in as sa with the password from CryptKeeper. Each method builds its own connection with
 * GetSQLServerConnection and disposes it before returning. That connection goes either to a named
 * database or to master, which is used for existence checks and drops. The class runs commands and
 * scripts, backs up and restores databases, and installs the instance from a setup the user
 * browses to. It also waits for the databases to accept connections and totals their file sizes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database;
using PeltaBex.SynoNix.MigrationWizard.Views;

namespace PeltaBex.SynoNix.MigrationWizard.Utilities.Sql
{
    /// <summary>
    /// The old program's SQL Server Express instance NR2007 on this machine, signed in as sa: its
    /// metadata database nrprofessional and the image databases ImageDB1 to ImageDB10.
    /// </summary>
    public class SqlExpressUtil : IExpressUtil
    {
        private const string INSTANCE_NAME = "NR2007";
        private const string MAIN_DATABASE = "nrprofessional";
        private const string SA_LOGIN = "sa";

        /// <summary>
        /// The main database comes first, then the ten image databases. ValidateDatabaseConnections
        /// requires all eleven to open.
        /// </summary>
        private static readonly string[] DatabaseNames =
            {
                MAIN_DATABASE, "ImageDB1", "ImageDB2", "ImageDB3", "ImageDB4", "ImageDB5",
                "ImageDB6", "ImageDB7", "ImageDB8", "ImageDB9", "ImageDB10"
            };

        /// <summary>
        /// Separates the batches of a script: a line holding only GO.
        /// </summary>
        private static readonly Regex BatchSeparator = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

        private static string ServerName(string instanceName)
        {
            // The dot names the local machine, so INSTANCE_NAME gives .\NR2007.
            return @".\" + instanceName;
        }

        public SqlConnection GetSQLServerConnection(string dbName, string instanceName)
        {
            // UserID and Password are set and integrated security is left off, so the connection
            // uses SQL Server authentication.
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = ServerName(instanceName),
                InitialCatalog = dbName,
                UserID = SA_LOGIN,
                Password = CryptKeeper.DatabaseConnectionPassword
            };
            // The connection is returned unopened; the caller opens it and disposes it.
            return new SqlConnection(builder.ConnectionString);
        }

        public SQLDMO.SQLServer GetSQLServerInstance()
        {
            var server = new SQLDMO.SQLServer();
            // The server object is already connected when it is returned.
            server.Connect(ServerName(INSTANCE_NAME), SA_LOGIN, CryptKeeper.DatabaseConnectionPassword);
            return server;
        }

        public void BackupNow(SQLDMO._SQLServer srv, string databaseName, string databaseBakFile)
        {
            var backup = new SQLDMO.Backup
            {
                Action = SQLDMO.SQLDMO_BACKUP_TYPE.SQLDMOBackup_Database,
                Database = databaseName,
                Files = "[" + databaseBakFile + "]",
                Initialize = true
            };
            backup.SQLBackup(srv);
        }

        /// <summary>
        /// Restores the database from the backup over any database of that name, placing its data
        /// and log files in databaseDataDirectory as [name]_Data.mdf and [name]_Log.ldf.
        /// </summary>
        public void RestoreNow(SqlConnection conn, DirectoryInfo databaseDataDirectory, string databaseName, string databaseBakFile, bool deleteBackupFileAfterRestore)
        {
            string dataFile = null;
            string logFile = null;
            // RESTORE FILELISTONLY returns one row per file in the backup. The logical names it
            // gives are needed for the MOVE clauses below.
            var fileList = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @file", conn);
            fileList.Parameters.AddWithValue("@file", databaseBakFile);
            using (var reader = fileList.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Type L marks the log file, and every other row is taken as data. If there
                    // are several data files, only the last one read is kept.
                    if ((string)reader["Type"] == "L")
                    {
                        logFile = (string)reader["LogicalName"];
                    }
                    else
                    {
                        dataFile = (string)reader["LogicalName"];
                    }
                }
            }

            // REPLACE lets the restore overwrite an existing database of that name. MOVE places
            // each file in the chosen folder rather than at the path recorded in the backup.
            var restore = new SqlCommand(
                "RESTORE DATABASE @database FROM DISK = @file WITH REPLACE, MOVE @dataFile TO @dataPath, MOVE @logFile TO @logPath",
                conn);
            // A timeout of 0 means no limit, so a long restore is not cut off by the default 30
            // seconds.
            restore.CommandTimeout = 0;
            restore.Parameters.AddWithValue("@database", databaseName);
            restore.Parameters.AddWithValue("@file", databaseBakFile);
            restore.Parameters.AddWithValue("@dataFile", dataFile);
            restore.Parameters.AddWithValue("@dataPath", Path.Combine(databaseDataDirectory.FullName, databaseName + "_Data.mdf"));
            restore.Parameters.AddWithValue("@logFile", logFile);
            restore.Parameters.AddWithValue("@logPath", Path.Combine(databaseDataDirectory.FullName, databaseName + "_Log.ldf"));
            restore.ExecuteNonQuery();

            if (deleteBackupFileAfterRestore)
            {
                // The backup is deleted only after the restore command has returned without error.
                File.Delete(databaseBakFile);
            }
        }

        /// <summary>
        /// Runs an SQL Server Express setup the user picks, installing the instance NR2007.
        /// </summary>
        public bool InstallSQLExpress()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = SqlExpressInstallResources.BrowseForSQLServer;
                dialog.Filter = SqlExpressInstallResources.OpenSQLExpressFileDlgFilter;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // /QS runs setup without prompts while still showing progress. SQL authentication
                // is turned on and sa gets the same password the connections use, so the methods
                // here can sign in afterwards.
                var arguments = "/QS /ACTION=Install /FEATURES=SQLEngine /IACCEPTSQLSERVERLICENSETERMS /INSTANCENAME=" + INSTANCE_NAME +
                                " /SECURITYMODE=SQL /SAPWD=\"" + CryptKeeper.DatabaseConnectionPassword + "\"";
                using (var setup = Process.Start(dialog.FileName, arguments))
                {
                    // The call blocks until setup finishes, and only exit code 0 counts as
                    // success.
                    setup.WaitForExit();
                    return setup.ExitCode == 0;
                }
            }
        }

        public void DropDatabase(string dbName)
        {
            using (var connection = GetSQLServerConnection("master", INSTANCE_NAME))
            {
                connection.Open();
                // The name is passed as a parameter and bracketed with QUOTENAME inside dynamic
                // SQL, because ALTER and DROP DATABASE take no variables. SINGLE_USER WITH
                // ROLLBACK IMMEDIATE ends other sessions first so they cannot block the drop. A
                // database that does not exist is skipped without error.
                var command = new SqlCommand(
                    "IF DB_ID(@name) IS NOT NULL BEGIN DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@name) + " +
                    "N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE ' + QUOTENAME(@name); EXEC(@sql) END",
                    connection) { CommandTimeout = 0 };
                command.Parameters.AddWithValue("@name", dbName);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Tries each database up to attempts times, a second apart.
        /// </summary>
        public bool ValidateDatabaseConnections(int attempts)
        {
            foreach (var dbName in DatabaseNames)
            {
                var connected = false;
                // Retrying stops as soon as one open succeeds. Only a SqlException leads to a
                // retry, after a one-second pause that also follows the last failed attempt; any
                // other exception leaves the method. With attempts 3, a database that never opens
                // costs 3 seconds.
                for (int attempt = 0; attempt < attempts && !connected; attempt++)
                {
                    try
                    {
                        using (var connection = GetSQLServerConnection(dbName, INSTANCE_NAME))
                        {
                            connection.Open();
                            connected = true;
                        }
                    }
                    catch (SqlException)
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!connected)
                {
                    // One database that never opens fails the whole check, and the remaining
                    // databases are not tried. With attempts 0 nothing is tried and the result is
                    // false.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clean means nothing has been filed yet: no documents, no receipts and no contacts.
        /// </summary>
        public bool IsDatabaseClean()
        {
            using (var connection = GetSQLServerConnection(MAIN_DATABASE, INSTANCE_NAME))
            {
                connection.Open();
                // The three counts are added in one query, so the sum is zero only when all three
                // tables are empty.
                var count = new SqlCommand(
                    "SELECT (SELECT COUNT(*) FROM DigitalDoc) + (SELECT COUNT(*) FROM FinancialDoc) + (SELECT COUNT(*) FROM Contact)",
                    connection);
                // COUNT(*) returns int, so the sum comes back as an int.
                return (int)count.ExecuteScalar() == 0;
            }
        }

        public bool DatabasesExist()
        {
            // Only the main database is checked, not the image databases.
            return DoesDatabaseExist(MAIN_DATABASE);
        }

        public void ExecuteNonQueryCommand(string dbName, string commandText)
        {
            using (var connection = GetSQLServerConnection(dbName, INSTANCE_NAME))
            {
                connection.Open();
                // A CommandTimeout of 0 lets the command run without a time limit.
                new SqlCommand(commandText, connection) { CommandTimeout = 0 }.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a script batch by batch, the batches separated by GO lines.
        /// </summary>
        public void ExecuteScript(string script, string dbName)
        {
            using (var connection = GetSQLServerConnection(dbName, INSTANCE_NAME))
            {
                connection.Open();
                // The split removes each GO line, and blank pieces are skipped. Batches run one
                // after another on one connection with no transaction, so if one fails the earlier
                // batches stay applied.
                foreach (var batch in BatchSeparator.Split(script))
                {
                    if (batch.Trim().Length > 0)
                    {
                        new SqlCommand(batch, connection) { CommandTimeout = 0 }.ExecuteNonQuery();
                    }
                }
            }
        }

        public bool DoesDatabaseExist(string nrqueue)
        {
            using (var connection = GetSQLServerConnection("master", INSTANCE_NAME))
            {
                connection.Open();
                var command = new SqlCommand("SELECT DB_ID(@name)", connection);
                command.Parameters.AddWithValue("@name", nrqueue);
                // DB_ID returns NULL for an unknown name, and ExecuteScalar hands that back as
                // DBNull.
                return !(command.ExecuteScalar() is DBNull);
            }
        }

        /// <summary>
        /// Bytes taken by the data and log files of the databases.
        /// </summary>
        public long GetTotalDatabaseSize()
        {
            long size = 0;
            // ExpressDatabaseLocation supplies the file paths for the instance. A path with no
            // file on disk adds nothing to the total.
            foreach (var file in new ExpressDatabaseLocation(INSTANCE_NAME).AllFiles)
            {
                if (File.Exists(file))
                {
                    size += new FileInfo(file).Length;
                }
            }
            return size;
        }
    }
}
