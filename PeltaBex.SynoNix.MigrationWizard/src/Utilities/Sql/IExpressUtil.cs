/*
 * Works with a SQL Server Express instance: opening connections, backing up and restoring,
 * installing, dropping databases, running commands and scripts, and checking whether databases
 * exist or are clean. Backup and the server instance use SQLDMO objects, while connections and
 * restore use SqlClient.
 */
using System.Data.SqlClient;
using System.IO;

namespace PeltaBex.SynoNix.MigrationWizard.Utilities.Sql
{
    public interface IExpressUtil
    {
        SqlConnection GetSQLServerConnection(string dbName, string instanceName);
        SQLDMO.SQLServer GetSQLServerInstance();
        void BackupNow(SQLDMO._SQLServer srv, string databaseName, string databaseBakFile);

        void RestoreNow(SqlConnection conn, DirectoryInfo databaseDataDirectory, 
                        string databaseName, string databaseBakFile, bool deleteBackupFileAfterRestore);
        bool InstallSQLExpress();
        void DropDatabase(string dbName);
        /// <summary>
        /// Takes the number of attempts to use when validating connections.
        /// </summary>
        bool ValidateDatabaseConnections(int attempts);

        bool IsDatabaseClean();

        bool DatabasesExist();

        void ExecuteNonQueryCommand(string dbName, string commandText);

        void ExecuteScript(string script, string dbName);

        bool DoesDatabaseExist(string nrqueue);
    }
}
