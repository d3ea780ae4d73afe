// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe.SqlCeConnection): a connection to one
// database file, kept by SQLite through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Opens the file named by "Data Source" in the connection string. Like SQL Server Compact it
    /// refuses a file that does not exist (SqlCeEngine.CreateDatabase makes one). The password is
    /// accepted and not used.
    /// </summary>
    public sealed partial class SqlCeConnection : DbConnection
    {
        private string _connectionString = "";
        private SqliteConnection _inner;

        static SqlCeConnection()
        {
            TSqlFunctions.Register();
        }

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            _connectionString = connectionString ?? "";
        }

        internal SqliteConnection Inner
        {
            get
            {
                if (_inner == null || _inner.State != ConnectionState.Open)
                {
                    throw new InvalidOperationException("The connection is not open.");
                }
                return _inner;
            }
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                if (State == ConnectionState.Open)
                {
                    throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
                }
                _connectionString = value ?? "";
            }
        }

        /// <summary>The database file, as given in the connection string.</summary>
        public override string Database
        {
            get { return GetDataSource(_connectionString); }
        }

        public override string DataSource
        {
            get { return GetDataSource(_connectionString); }
        }

        public override string ServerVersion
        {
            get { return "3.5.8080.0"; }
        }

        public override int ConnectionTimeout
        {
            get { return 0; }
        }

        public override ConnectionState State
        {
            get { return _inner == null ? ConnectionState.Closed : _inner.State; }
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            string path = GetFilePath(_connectionString);
            if (path.Length == 0)
            {
                throw new ArgumentException("The connection string has no Data Source.");
            }
            if (!File.Exists(path))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + DataSource + " ]", 25046);
            }
            _inner = new SqliteConnection(GetSqliteConnectionString(path));
            try
            {
                _inner.Open();
                using (var check = _inner.CreateCommand())
                {
                    // A file that is not a database fails here rather than on the first command.
                    check.CommandText = "SELECT COUNT(*) FROM sqlite_master";
                    check.ExecuteScalar();
                }
            }
            catch (SqliteException e)
            {
                _inner.Dispose();
                _inner = null;
                throw new SqlCeException(e);
            }
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (_inner == null) return;
            _inner.Dispose();
            _inner = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("ChangeDatabase is not supported by SQL Server Compact.");
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        #region Connection string

        internal static string GetDataSource(string connectionString)
        {
            var builder = new DbConnectionStringBuilder();
            try
            {
                builder.ConnectionString = connectionString;
            }
            catch (ArgumentException)
            {
                return "";
            }
            object value;
            if (builder.TryGetValue("Data Source", out value) || builder.TryGetValue("DataSource", out value))
            {
                return Convert.ToString(value).Trim();
            }
            return "";
        }

        /// <summary>
        /// The data source as a file path of this machine: the code writes Windows paths, so
        /// backslashes become the directory separator.
        /// </summary>
        internal static string GetFilePath(string connectionString)
        {
            string path = GetDataSource(connectionString);
            if (Path.DirectorySeparatorChar != '\\')
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            }
            return path;
        }

        internal static string GetSqliteConnectionString(string path)
        {
            // Guids are kept as text so that SQL literals and the seed script can name them;
            // a busy connection on another thread is waited for instead of failing at once.
            return "Data Source=" + path + ";Version=3;BinaryGUID=False;Pooling=False;Default Timeout=30";
        }

        #endregion
    }
}
