using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Threading;
using MiraTro.Components.Utilities;

namespace MiraTro.Components.Database
{
    /// <summary>
    /// Keeps one open connection per thread per database, and that connection's transaction.
    /// Transactions nest: only the outermost start opens a real one, and only the matching
    /// commit commits it (see ConnectionInfo). A connection that was closed or disposed since it
    /// was handed out is opened again on the next request.
    /// </summary>
    public static class DBConnection
    {
        private static readonly Dictionary<ConnectionKey, ConnectionInfo> _connections = new Dictionary<ConnectionKey, ConnectionInfo>();
        private static readonly object _lock = new object();

        #region Connections

        /// <summary>
        /// The main database's connection for this thread.
        /// </summary>
        public static IDbConnection GetConnection()
        {
            return GetConnection(DatabaseNames.NeatWorks);
        }

        /// <summary>
        /// The open connection to the named database ("neatworks", "imagedb1" ... "imagedb10")
        /// for this thread. Throws when the file is missing or cannot be opened.
        /// </summary>
        public static IDbConnection GetConnection(string databaseName)
        {
            return GetConnectionInfo(databaseName).SqlConnection;
        }

        /// <summary>
        /// Closes every connection this process holds, on all threads, rolling back any
        /// transaction still open; the next request opens them again.
        /// </summary>
        public static void CloseConnections()
        {
            lock (_lock)
            {
                foreach (ConnectionInfo info in _connections.Values)
                {
                    if (info.SqlConnection != null)
                    {
                        info.SqlConnection.Dispose();
                    }
                }
                _connections.Clear();
            }
        }

        private static ConnectionInfo GetConnectionInfo(string databaseName)
        {
            string dbPath = GetDatabaseFile(DatabaseNames.ValidateDatabaseName(databaseName));
            var key = new ConnectionKey(dbPath, Thread.CurrentThread.ManagedThreadId);

            lock (_lock)
            {
                ConnectionInfo info;
                if (!_connections.TryGetValue(key, out info))
                {
                    info = new ConnectionInfo();
                    _connections[key] = info;
                }

                var connection = info.SqlConnection as NeatConnection;
                if (connection == null || connection.State != ConnectionState.Open || connection.ConnectionString.Length == 0)
                {
                    // A transaction does not outlive its connection.
                    info.CurrentTransaction = null;
                    info.SqlConnection = OpenConnection(dbPath);
                }
                return info;
            }
        }

        private static NeatConnection OpenConnection(string dbPath)
        {
            var connection = new SqlCeConnection("Data Source=" + dbPath + ";Password=" + DatabasePasswords.DatabaseConnectionPassword + ";");
            connection.Open();
            return connection;
        }

        private static string GetDatabaseFile(string databaseName)
        {
            var location = new CompactDatabaseLocation();
            return location.GetFilePath() + location.GetFileName(databaseName);
        }

        #endregion

        #region Transactions

        public static IDbTransaction GetCurrentTransaction()
        {
            return GetCurrentTransaction(DatabaseNames.NeatWorks);
        }

        /// <summary>
        /// The transaction this thread has open on the named database, or null.
        /// </summary>
        public static IDbTransaction GetCurrentTransaction(string databaseName)
        {
            return GetConnectionInfo(databaseName).CurrentTransaction;
        }

        /// <summary>
        /// Starts a transaction on the main database, or joins the one this thread has open. The
        /// delegate is called if the transaction is rolled back (only the outermost one counts).
        /// </summary>
        public static IDbTransaction StartTransaction(TransactionRollbackDelegate rollbackDelegate)
        {
            return GetConnectionInfo(DatabaseNames.NeatWorks).StartTransaction(rollbackDelegate);
        }

        public static void CommitCurrentTransaction()
        {
            GetConnectionInfo(DatabaseNames.NeatWorks).CommitTransaction();
        }

        public static bool RollBackCurrentTransaction()
        {
            return GetConnectionInfo(DatabaseNames.NeatWorks).RollbackTransaction();
        }

        #endregion
    }
}
