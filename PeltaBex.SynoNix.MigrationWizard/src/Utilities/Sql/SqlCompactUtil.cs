/*
 * Creates SQL Server Compact database files and runs statements against them. Each call opens its
 * own connection, whose connection string holds only the file path.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace PeltaBex.SynoNix.MigrationWizard.Utilities.Sql
{
    /// <summary>
    /// The new program's SQL Server Compact database files (.nwdb).
    /// </summary>
    public class SqlCompactUtil : ICompactUtil
    {
        public string GetConnectionString(string dbFileName)
        {
            // Only Data Source is set, so the file opens with the provider's default settings.
            return "Data Source=" + dbFileName;
        }

        public SqlCeConnection GetSqlCeConnection(string dbFileName)
        {
            // The connection is returned unopened; the caller opens it and must dispose it.
            return new SqlCeConnection(GetConnectionString(dbFileName));
        }

        /// <summary>
        /// Makes a new, empty database file.
        /// </summary>
        public void CreateDatabase(string dbFileName)
        {
            using (var engine = new SqlCeEngine(GetConnectionString(dbFileName)))
            {
                // SqlCeEngine.CreateDatabase throws if the file already exists.
                engine.CreateDatabase();
            }
        }

        public void ExecuteSqlStatementsInTransaction(string dbFileName, IEnumerable<String> statements)
        {
            using (var connection = GetSqlCeConnection(dbFileName))
            {
                connection.Open();
                // All statements share one transaction, so they take effect together or not at
                // all.
                var transaction = connection.BeginTransaction();
                try
                {
                    foreach (var statement in statements)
                    {
                        new SqlCeCommand(statement, connection, transaction).ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                catch
                {
                    // Any failure rolls back the statements already run, then rethrows the
                    // original exception to the caller.
                    transaction.Rollback();
                    throw;
                }
            }
        }
    }
}
