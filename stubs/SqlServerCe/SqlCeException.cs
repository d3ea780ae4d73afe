// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe.SqlCeException, SqlCeError,
// SqlCeErrorCollection): errors of the SQLite engine reported in SQL Server Compact's form.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public partial class SqlCeException : DbException
    {
        private readonly SqlCeErrorCollection _errors = new SqlCeErrorCollection();

        public SqlCeException()
        {
        }

        public SqlCeException(string message) : this(message, 0)
        {
        }

        public SqlCeException(string message, Exception innerException) : base(message, innerException)
        {
            _errors.Add(new SqlCeError(message, 0));
        }

        internal SqlCeException(string message, int nativeError) : base(message)
        {
            _errors.Add(new SqlCeError(message, nativeError));
        }

        internal SqlCeException(SqliteException e) : base(e.Message, e)
        {
            // NativeError here holds SQLite's result code for the failure, unlike SQL Server
            // Compact, where it holds that engine's own error number.
            _errors.Add(new SqlCeError(e.Message, (int)e.ErrorCode));
        }

        public SqlCeErrorCollection Errors
        {
            get { return _errors; }
        }

        public int NativeError
        {
            get { return _errors.Count > 0 ? _errors[0].NativeError : 0; }
        }

        public override string Source
        {
            get { return "SQL Server Compact ADO.NET Data Provider"; }
        }
    }

    [Serializable]
    public sealed partial class SqlCeError
    {
        private readonly string _message;
        private readonly int _nativeError;

        internal SqlCeError(string message, int nativeError)
        {
            _message = message;
            _nativeError = nativeError;
        }

        public string Message
        {
            get { return _message; }
        }

        public int NativeError
        {
            get { return _nativeError; }
        }

        public int HResult
        {
            // Every error gives this same fixed HResult here, whatever its native error, while SQL
            // Server Compact gives each error its own.
            get { return -2147467259; }
        }

        public string Source
        {
            get { return "SQL Server Compact ADO.NET Data Provider"; }
        }

        public override string ToString()
        {
            return "SqlCeError: " + _message;
        }
    }

    [Serializable]
    public sealed partial class SqlCeErrorCollection : ICollection
    {
        private readonly List<SqlCeError> _errors = new List<SqlCeError>();

        internal void Add(SqlCeError error)
        {
            _errors.Add(error);
        }

        public SqlCeError this[int index]
        {
            get { return _errors[index]; }
        }

        public int Count
        {
            get { return _errors.Count; }
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)_errors).CopyTo(array, index);
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        public IEnumerator GetEnumerator()
        {
            return _errors.GetEnumerator();
        }
    }
}
