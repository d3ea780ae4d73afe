/*
 * Opens SQL Server Compact connections to a database file, and runs a sequence of statements
 * against that file inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace PeltaBex.SynoNix.MigrationWizard.Utilities.Sql
{
    public interface ICompactUtil
    {
        SqlCeConnection GetSqlCeConnection(string dbFileName);
        void ExecuteSqlStatementsInTransaction(string dbFileName, IEnumerable<String> statements);
    }
}
