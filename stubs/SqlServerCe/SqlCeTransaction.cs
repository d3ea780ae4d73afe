// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe.SqlCeTransaction): a transaction on
// the SQLite connection behind a SqlCeConnection.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed partial class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection _connection;
        private SqliteTransaction _inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            _connection = connection;
            _inner = inner;
        }

        /// <summary>Null once the transaction has been committed or rolled back.</summary>
        internal SqliteTransaction Inner
        {
            get { return _inner; }
        }

        public new SqlCeConnection Connection
        {
            get { return _inner == null ? null : _connection; }
        }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            // Every transaction reports ReadCommitted here, where SQL Server Compact reports the
            // level the transaction was begun with.
            get { return IsolationLevel.ReadCommitted; }
        }

        public override void Commit()
        {
            if (_inner == null)
            {
                throw new InvalidOperationException("This transaction has already been committed or rolled back.");
            }
            try
            {
                _inner.Commit();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e);
            }
            _inner = null;
        }

        public override void Rollback()
        {
            if (_inner == null)
            {
                throw new InvalidOperationException("This transaction has already been committed or rolled back.");
            }
            _inner.Rollback();
            _inner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _inner != null)
            {
                // An open transaction is rolled back when it is disposed.
                _inner.Dispose();
                _inner = null;
            }
            base.Dispose(disposing);
        }
    }
}
